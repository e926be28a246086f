/*
 * Holds two unsigned counters, a byte byBeAttack and an attacker name string starting empty.
 */
namespace SanGuo.Protocol
{
    public class NGAckUserDead
    {
        public uint dwCountDown;
        public uint dwBuyAliveNum;
        public byte byBeAttack;
        public string strAttackName = "";
    }
}
