/*
 * Holds betlevel, bettype and uid, all uint fields that are zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckBetDo
    {
        public uint betlevel;
        public uint bettype;
        public uint uid;
    }
}
