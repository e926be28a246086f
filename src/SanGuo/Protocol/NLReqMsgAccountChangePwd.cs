/*
 * Has no fields, so it holds nothing beyond its type.
 */
namespace SanGuo.Protocol
{
    public class NLReqMsgAccountChangePwd
    {
    }
}
