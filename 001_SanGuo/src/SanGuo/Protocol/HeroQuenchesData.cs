namespace SanGuo.Protocol
{
    public class HeroQuenchesData
    {
        public uint hero;
    }
}
