/*
 * Holds monsterID, hp and maxHp as uint fields; nothing here bounds hp by maxHp.
 */
namespace SanGuo.Protocol
{
    public class MonsterHP
    {
        public uint monsterID;
        public uint hp;
        public uint maxHp;
    }
}
