namespace SanGuo.Protocol
{
    public class NGAckCampTurnEvent
    {
        public uint version;
    }
}
