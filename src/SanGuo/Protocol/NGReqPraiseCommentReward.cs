/*
 * Holds a single uint reporttype, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqPraiseCommentReward
    {
        public uint reporttype;
    }
}
