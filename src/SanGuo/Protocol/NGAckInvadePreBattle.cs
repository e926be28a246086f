/*
 * Holds three lists, enemy, kill and self, of InvadeMonsterHero, InvadeHeroKill and HeroHP
 * entries, each starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadePreBattle
    {
        public List<InvadeMonsterHero> enemy = new List<InvadeMonsterHero>();
        public List<InvadeHeroKill> kill = new List<InvadeHeroKill>();
        public List<HeroHP> self = new List<HeroHP>();
    }
}
