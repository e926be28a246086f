/*
 * Holds a single uint reporttype, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqPraiseCommentInfo
    {
        public uint reporttype;
    }
}
