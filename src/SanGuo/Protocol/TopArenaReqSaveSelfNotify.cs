/*
 * Carries one strSelfNotify string, empty until it is set.
 */
namespace SanGuo.Protocol
{
    public class TopArenaReqSaveSelfNotify
    {
        public string strSelfNotify = "";
    }
}
