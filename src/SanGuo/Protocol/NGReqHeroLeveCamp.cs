/*
 * Holds one ushort pos, so its value can only range from 0 to 65535.
 */
namespace SanGuo.Protocol
{
    public class NGReqHeroLeveCamp
    {
        public ushort pos;
    }
}
