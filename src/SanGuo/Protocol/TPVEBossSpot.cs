/*
 * Pairs a spotid with its stars, both unsigned 32-bit numbers.
 */
namespace SanGuo.Protocol
{
    public class TPVEBossSpot
    {
        public uint spotid;
        public uint stars;
    }
}
