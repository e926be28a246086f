namespace SanGuo.Protocol
{
    public class GSTNotifySystem
    {
    }
}
