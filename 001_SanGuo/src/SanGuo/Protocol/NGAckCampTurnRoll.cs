namespace SanGuo.Protocol
{
    public class NGAckCampTurnRoll
    {
        public uint position;
    }
}
