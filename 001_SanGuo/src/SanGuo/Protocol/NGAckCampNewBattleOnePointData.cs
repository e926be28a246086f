namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleOnePointData
    {
    }
}
