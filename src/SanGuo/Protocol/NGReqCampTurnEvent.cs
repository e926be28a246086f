/*
 * Carries one unsigned version.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampTurnEvent
    {
        public uint version;
    }
}
