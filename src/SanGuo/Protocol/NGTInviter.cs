/*
 * Holds one NGTFriend, created up front so the field starts non-null.
 */
namespace SanGuo.Protocol
{
    public class NGTInviter
    {
        public NGTFriend inviter = new NGTFriend();
    }
}
