namespace SanGuo.Protocol
{
    public class TRouletteBase
    {
    }
}
