namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleHit
    {
        public uint defcampid;
    }
}
