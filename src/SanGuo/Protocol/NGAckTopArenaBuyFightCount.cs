/*
 * Carries a single unsigned buycount value.
 */
namespace SanGuo.Protocol
{
    public class NGAckTopArenaBuyFightCount
    {
        public uint buycount;
    }
}
