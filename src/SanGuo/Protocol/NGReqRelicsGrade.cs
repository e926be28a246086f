/*
 * Holds a single uint relicsid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqRelicsGrade
    {
        public uint relicsid;
    }
}
