/*
 * Holds betlevel, bettype and uid as unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGReqBetDo
    {
        public uint betlevel;
        public uint bettype;
        public uint uid;
    }
}
