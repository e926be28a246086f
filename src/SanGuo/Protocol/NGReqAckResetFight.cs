/*
 * Carries one unsigned sceneID.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckResetFight
    {
        public uint sceneID;
    }
}
