/*
 * Holds a single unsigned version value.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampTurnItems
    {
        public uint version;
    }
}
