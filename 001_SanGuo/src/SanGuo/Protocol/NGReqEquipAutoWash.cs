namespace SanGuo.Protocol
{
    public class NGReqEquipAutoWash
    {
    }
}
