/*
 * Carries only one byte, byUpgradeFight, which is zero unless set.
 */
namespace SanGuo.Protocol
{
    public class NGTopArenaReqTarget
    {
        public byte byUpgradeFight;
    }
}
