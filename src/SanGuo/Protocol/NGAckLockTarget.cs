/*
 * Holds four uint fields: lockTime, monsterID, pic and uid.
 */
namespace SanGuo.Protocol
{
    public class NGAckLockTarget
    {
        public uint lockTime;
        public uint monsterID;
        public uint pic;
        public uint uid;
    }
}
