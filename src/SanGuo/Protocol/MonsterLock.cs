/*
 * Holds monsterID, uid, pic and lockTime, all uint fields that are zero by default.
 */
namespace SanGuo.Protocol
{
    public class MonsterLock
    {
        public uint monsterID;
        public uint uid;
        public uint pic;
        public uint lockTime;
    }
}
