/*
 * Carries monsters, a list of InvadeMonster entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeWaveInfo
    {
        public List<InvadeMonster> monsters = new List<InvadeMonster>();
    }
}
