/*
 * Holds cityid and ghostnr, both uint fields that are zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattlePutPhantom
    {
        public uint cityid;
        public uint ghostnr;
    }
}
