namespace SanGuo.Protocol
{
    public class TChatPrivateMsg
    {
    }
}
