using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// One side's formation: the unit id on each of the six spots, 0 for an empty spot.
    /// </summary>
    [ProtoContract]
    public class Form
    {
        public const int SPOT_COUNT = 6;

        [ProtoMember(1)]
        public List<uint> units = new List<uint>();

        /// <summary>
        /// Pads or cuts the list to six spots.
        /// </summary>
        public void Normalize()
        {
            while (units.Count < SPOT_COUNT)
            {
                units.Add(0);
            }
            if (units.Count > SPOT_COUNT)
            {
                units.RemoveRange(SPOT_COUNT, units.Count - SPOT_COUNT);
            }
        }
    }
}
