namespace SanGuo.Protocol
{
    public class NGAckSpecialShopReset
    {
    }
}
