/*
 * Carries kill, a list of InvadeHeroKill entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeHeroDeadList
    {
        public List<InvadeHeroKill> kill = new List<InvadeHeroKill>();
    }
}
