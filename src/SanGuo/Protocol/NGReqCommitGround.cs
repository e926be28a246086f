/*
 * Holds a monsterID, a ushort buffLen and a buffer starting empty; the @ prefix is only an
 * identifier escape, so the field's name is record.
 */
namespace SanGuo.Protocol
{
    public class NGReqCommitGround
    {
        public uint monsterID;
        public ushort buffLen;
        public byte[] @record = new byte[0];
    }
}
