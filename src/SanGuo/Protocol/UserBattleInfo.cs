/*
 * A roleId with its heros list of HeroShowInfo, starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class UserBattleInfo
    {
        public uint roleId;
        public List<HeroShowInfo> heros = new List<HeroShowInfo>();
    }
}
