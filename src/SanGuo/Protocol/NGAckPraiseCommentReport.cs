/*
 * Carries a single uint field, reporttype, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckPraiseCommentReport
    {
        public uint reporttype;
    }
}
