/*
 * Pairs a position with an Equipment that is created up front, so it starts non-null.
 */
namespace SanGuo.Protocol
{
    public class EquipKV
    {
        public uint pos;
        public Equipment equipment = new Equipment();
    }
}
