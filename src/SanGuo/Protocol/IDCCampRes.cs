/*
 * Holds an id and a count, both uint, in the same shape as IdCount.
 */
namespace SanGuo.Protocol
{
    public class IDCCampRes
    {
        public uint id;
        public uint count;
    }
}
