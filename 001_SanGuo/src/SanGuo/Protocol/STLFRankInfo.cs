namespace SanGuo.Protocol
{
    public class STLFRankInfo
    {
    }
}
