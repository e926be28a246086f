namespace SanGuo.Protocol
{
    public class NGAckLeveCamp
    {
        public uint fpos;
    }
}
