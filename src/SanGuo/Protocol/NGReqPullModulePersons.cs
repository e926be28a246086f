/*
 * Holds two uint fields, count and module, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqPullModulePersons
    {
        public uint count;
        public uint module;
    }
}
