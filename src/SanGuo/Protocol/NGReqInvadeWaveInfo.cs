/*
 * Holds two uint fields, line and waveid, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqInvadeWaveInfo
    {
        public uint line;
        public uint waveid;
    }
}
