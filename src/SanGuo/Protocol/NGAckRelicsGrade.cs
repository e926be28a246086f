/*
 * Holds a relics id and its current grade as two unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckRelicsGrade
    {
        public uint relicsid;
        public uint curgrade;
    }
}
