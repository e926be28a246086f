/*
 * Holds cost and count with a 64-bit equipid.
 */
namespace SanGuo.Protocol
{
    public class cosumeforge
    {
        public uint cost;
        public uint count;
        public ulong equipid;
    }
}
