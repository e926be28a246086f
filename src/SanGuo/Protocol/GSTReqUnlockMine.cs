/*
 * Holds two uint fields, mid and type, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class GSTReqUnlockMine
    {
        public uint mid;
        public uint type;
    }
}
