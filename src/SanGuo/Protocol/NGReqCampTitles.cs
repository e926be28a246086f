/*
 * Holds a ushort campId alongside an unsigned version.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampTitles
    {
        public ushort campId;
        public uint version;
    }
}
