/*
 * Trials hero state: unHeroTid, level, npos byte, current and original HP (nCurHp, nOriHp), anger,
 * evolve, awake and arms levels.
 */
namespace SanGuo.Protocol
{
    public class TTrialsAttr
    {
        public uint unHeroTid;
        public ushort nLevel;
        public byte npos;
        public uint nCurHp;
        public uint nOriHp;
        public uint nAnger;
        public uint nevolvoid;
        public uint awakeLv;
        public uint armsLv;
    }
}
