/*
 * Has no fields at all; only its type is meaningful.
 */
namespace SanGuo.Protocol
{
    public class NLReqMsgCheckAccount
    {
    }
}
