namespace SanGuo.Protocol
{
    public class NGAckGetMountInfo
    {
    }
}
