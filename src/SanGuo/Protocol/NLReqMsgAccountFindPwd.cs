/*
 * Declares no members, so there is no data to fill.
 */
namespace SanGuo.Protocol
{
    public class NLReqMsgAccountFindPwd
    {
    }
}
