/*
 * Holds a battle buffer starting empty, a battle type, and a ushort buffLen not tied to the
 * array's length.
 */
namespace SanGuo.Protocol
{
    public class NGBattleErrReport
    {
        public byte[] battleBuf = new byte[0];
        public uint battleType;
        public ushort buffLen;
    }
}
