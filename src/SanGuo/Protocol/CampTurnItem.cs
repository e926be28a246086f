/*
 * Holds an item id, its count and a position, all unsigned.
 */
namespace SanGuo.Protocol
{
    public class CampTurnItem
    {
        public uint itemCount;
        public uint itemId;
        public uint position;
    }
}
