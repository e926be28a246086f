/*
 * Holds one uint formid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleFullHp
    {
        public uint formid;
    }
}
