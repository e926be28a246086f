/*
 * Plain record of two unsigned integers, uid and wincount, with no methods.
 */
namespace SanGuo.Protocol
{
    public class Race1Rank
    {
        public uint uid;
        public uint wincount;
    }
}
