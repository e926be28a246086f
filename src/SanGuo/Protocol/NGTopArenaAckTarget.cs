/*
 * Two byte flags together with a TopArenaTargetInfo list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGTopArenaAckTarget
    {
        public byte byFightType;
        public byte byUpgradeFight;
        public List<TopArenaTargetInfo> vecTargetList = new List<TopArenaTargetInfo>();
    }
}
