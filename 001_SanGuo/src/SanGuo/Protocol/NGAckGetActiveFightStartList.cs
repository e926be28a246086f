namespace SanGuo.Protocol
{
    public class NGAckGetActiveFightStartList
    {
        public uint unActID;
    }
}
