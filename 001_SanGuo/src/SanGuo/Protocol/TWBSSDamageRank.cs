namespace SanGuo.Protocol
{
    public class TWBSSDamageRank
    {
        public uint score;
        public uint uid;
    }
}
