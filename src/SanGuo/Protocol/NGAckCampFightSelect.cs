/*
 * Holds two uint counters and a UserBattleInfo target built at construction.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampFightSelect
    {
        public uint score;
        public uint winNum;
        public UserBattleInfo target = new UserBattleInfo();
    }
}
