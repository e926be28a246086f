/*
 * Carries monster, a list of InvadeMonster entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeEventInfo
    {
        public List<InvadeMonster> monster = new List<InvadeMonster>();
    }
}
