/*
 * Carries one unsigned version value.
 */
namespace SanGuo.Protocol
{
    public class NGReqArenaResult
    {
        public uint version;
    }
}
