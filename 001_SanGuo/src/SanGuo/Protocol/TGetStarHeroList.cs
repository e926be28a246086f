namespace SanGuo.Protocol
{
    public class TGetStarHeroList
    {
    }
}
