/*
 * Declares no fields, so an instance carries no data.
 */
namespace SanGuo.Protocol
{
    public class NLReqMsgAccountBindEmail
    {
    }
}
