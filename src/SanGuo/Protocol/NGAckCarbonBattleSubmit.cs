/*
 * Holds one uint sceneID, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class NGAckCarbonBattleSubmit
    {
        public uint sceneID;
    }
}
