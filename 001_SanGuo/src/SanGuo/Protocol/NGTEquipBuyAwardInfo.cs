namespace SanGuo.Protocol
{
    public class NGTEquipBuyAwardInfo
    {
    }
}
