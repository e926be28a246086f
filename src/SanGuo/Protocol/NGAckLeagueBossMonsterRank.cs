/*
 * Holds the challengeRank and feedRank lists, each with its own element type and created empty,
 * plus a uint nType.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeagueBossMonsterRank
    {
        public List<NGTChallengeBossMonsterRank> challengeRank = new List<NGTChallengeBossMonsterRank>();
        public List<NGTFeedBossMonsterRank> feedRank = new List<NGTFeedBossMonsterRank>();
        public uint nType;
    }
}
