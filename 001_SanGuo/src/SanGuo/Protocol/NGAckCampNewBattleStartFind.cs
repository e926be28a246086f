namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleStartFind
    {
        public uint formid;
    }
}
