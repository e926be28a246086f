namespace SanGuo.Protocol
{
    public class NGNtyChpaterBox
    {
    }
}
