/*
 * Pairs an unMosterID with its unMosterStatus, both unsigned 32-bit values.
 */
namespace SanGuo.Protocol
{
    public class TCurMonsterList
    {
        public uint unMosterID;
        public uint unMosterStatus;
    }
}
