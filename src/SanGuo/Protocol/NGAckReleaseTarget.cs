/*
 * Holds the uints uid and monsterID and a byte win.
 */
namespace SanGuo.Protocol
{
    public class NGAckReleaseTarget
    {
        public uint uid;
        public uint monsterID;
        public byte win;
    }
}
