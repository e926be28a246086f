namespace SanGuo.Protocol
{
    public class NGAckInvadeWaveBoom
    {
        public uint castlehp;
    }
}
