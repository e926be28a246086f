/*
 * Declares no fields; an instance carries nothing beyond its type.
 */
namespace SanGuo.Protocol
{
    public class NGFriendResetNtf
    {
    }
}
