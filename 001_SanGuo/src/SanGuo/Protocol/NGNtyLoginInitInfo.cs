namespace SanGuo.Protocol
{
    public class NGNtyLoginInitInfo
    {
    }
}
