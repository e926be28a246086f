/*
 * Holds three uint fields and an attackName string that starts empty.
 */
namespace SanGuo.Protocol
{
    public class MonsterDead
    {
        public uint monsterID;
        public uint uid;
        public uint pic;
        public string attackName = "";
    }
}
