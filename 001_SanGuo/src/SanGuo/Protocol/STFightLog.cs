namespace SanGuo.Protocol
{
    public class STFightLog
    {
    }
}
