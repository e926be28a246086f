/*
 * Carries one unsigned value named on.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleChangeSign
    {
        public uint on;
    }
}
