/*
 * Holds the uints atkuid and defuid and report, a byte array that starts zero-length.
 */
namespace SanGuo.Protocol
{
    public class NGAckPeakednessFightReport
    {
        public uint atkuid;
        public uint defuid;
        public byte[] report = new byte[0];
    }
}
