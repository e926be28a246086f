/*
 * Two unsigned integers, dwId and dwCount, the same shape as STLFIdCount, with no logic.
 */
namespace SanGuo.Protocol
{
    public class StEquipIdCount
    {
        public uint dwId;
        public uint dwCount;
    }
}
