namespace SanGuo.Protocol
{
    public class NGTFriendIDName
    {
    }
}
