/*
 * Wraps one TChatUser, created at construction so it starts non-null.
 */
namespace SanGuo.Protocol
{
    public class GSTAckChatInfo
    {
        public TChatUser user = new TChatUser();
    }
}
