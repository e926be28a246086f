/*
 * Holds a uint castlehp and wave, an InvadeWaveInfoBoom list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckInvadeWaveBoom
    {
        public uint castlehp;
        public List<InvadeWaveInfoBoom> wave = new List<InvadeWaveInfoBoom>();
    }
}
