/*
 * Holds a byte nOpType and an unsigned nlevel.
 */
namespace SanGuo.Protocol
{
    public class NGAckUpLeagueFlag
    {
        public byte nOpType;
        public uint nlevel;
    }
}
