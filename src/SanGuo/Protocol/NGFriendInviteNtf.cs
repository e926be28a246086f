/*
 * Has no fields, so only the type itself is conveyed.
 */
namespace SanGuo.Protocol
{
    public class NGFriendInviteNtf
    {
    }
}
