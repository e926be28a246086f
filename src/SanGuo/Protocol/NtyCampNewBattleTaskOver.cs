/*
 * Carries one byte, status, which is zero by default.
 */
namespace SanGuo.Protocol
{
    public class NtyCampNewBattleTaskOver
    {
        public byte status;
    }
}
