/*
 * Carries one unsigned cityid.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleHit
    {
        public uint cityid;
    }
}
