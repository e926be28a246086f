namespace SanGuo.Protocol
{
    public class NGCampScore
    {
    }
}
