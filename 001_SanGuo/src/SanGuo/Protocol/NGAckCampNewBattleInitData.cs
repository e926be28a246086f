namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleInitData
    {
        public byte friendcamp;
        public uint ghostnr;
        public uint killrank;
        public uint killscore;
        public uint open;
    }
}
