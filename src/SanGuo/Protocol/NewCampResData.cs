/*
 * Five uint fields; ProtocolSerializer reads and writes them in their declaration order.
 */
namespace SanGuo.Protocol
{
    public class NewCampResData
    {
        public uint id;
        public uint leve;
        public uint harvesttime;
        public uint leveluptime;
        public uint speedtime;
    }
}
