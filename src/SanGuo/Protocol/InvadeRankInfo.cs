/*
 * Holds uid, killnum and killtime as uint fields, all zero by default.
 */
namespace SanGuo.Protocol
{
    public class InvadeRankInfo
    {
        public uint uid;
        public uint killnum;
        public uint killtime;
    }
}
