/*
 * Three unsigned fields, bettype, level and uid, with no checks.
 */
namespace SanGuo.Protocol
{
    public class BetInfo
    {
        public uint bettype;
        public uint level;
        public uint uid;
    }
}
