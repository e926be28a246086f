/*
 * One arena team: formation id, gift byte, team power and the hero camp, with Clone making a copy
 * that owns its own camp object.
 */
namespace SanGuo.Protocol
{
    public class TopArenaOneTeam
    {
        public uint dwFormId;
        public byte byGiftId;
        public uint dwTeamPower;
        public NGReqSaveCamp vecTeamHero = new NGReqSaveCamp();

        public TopArenaOneTeam Clone()
        {
            TopArenaOneTeam copy = (TopArenaOneTeam)MemberwiseClone();
            // MemberwiseClone alone would leave both teams sharing one camp, so id1 to id6 are
            // copied into a fresh NGReqSaveCamp.
            copy.vecTeamHero = new NGReqSaveCamp
            {
                id1 = vecTeamHero.id1, id2 = vecTeamHero.id2, id3 = vecTeamHero.id3,
                id4 = vecTeamHero.id4, id5 = vecTeamHero.id5, id6 = vecTeamHero.id6,
            };
            return copy;
        }
    }
}
