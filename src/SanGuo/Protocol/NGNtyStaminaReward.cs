/*
 * Pairs a list of NGTPVEDrop drops, starting empty, with an unsigned lucky value.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyStaminaReward
    {
        public List<NGTPVEDrop> drops = new List<NGTPVEDrop>();
        public uint lucky;
    }
}
