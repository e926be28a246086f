/*
 * Pairs an unsigned item id with an orderID string starting empty.
 */
namespace SanGuo.Protocol
{
    public class NGNtyChargeSuccess
    {
        public uint itemID;
        public string orderID = "";
    }
}
