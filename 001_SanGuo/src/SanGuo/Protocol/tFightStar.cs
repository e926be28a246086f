namespace SanGuo.Protocol
{
    public class tFightStar
    {
    }
}
