/*
 * Carries one unsigned formid.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleOneGroupData
    {
        public uint formid;
    }
}
