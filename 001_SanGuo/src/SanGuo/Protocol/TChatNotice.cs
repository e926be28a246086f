namespace SanGuo.Protocol
{
    public class TChatNotice
    {
    }
}
