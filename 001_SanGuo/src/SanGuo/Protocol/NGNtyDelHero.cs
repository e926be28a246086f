namespace SanGuo.Protocol
{
    public class NGNtyDelHero
    {
    }
}
