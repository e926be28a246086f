/*
 * Bundles id, power and speed values with HeroShowInfo and uint lists, both created empty so
 * callers can add items directly.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class RoleFormInfoWithPowerStar
    {
        public uint dwFormId;
        public List<HeroShowInfo> heros = new List<HeroShowInfo>();
        public List<uint> form = new List<uint>();
        public uint dwFormPower;
        public uint dwFormSpeed;
    }
}
