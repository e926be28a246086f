/*
 * Pairs unsigned formid and cityid values.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattlePutPhantom
    {
        public uint formid;
        public uint cityid;
    }
}
