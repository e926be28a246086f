namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleProvocation
    {
    }
}
