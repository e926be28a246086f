/*
 * A uint sceneID with two ushort counters, each capped at 65535.
 */
namespace SanGuo.Protocol
{
    public class NGTSceneReset
    {
        public uint sceneID;
        public ushort curFightCount;
        public ushort curResetCount;
    }
}
