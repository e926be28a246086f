namespace SanGuo.Protocol
{
    public class NGFriendRefuseNtf
    {
    }
}
