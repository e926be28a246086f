namespace SanGuo.Protocol
{
    public class NGAckDelEquipOneOrMore
    {
    }
}
