/*
 * Attacker and defender ids and names, with names starting empty, and a byte win.
 */
namespace SanGuo.Protocol
{
    public class FightRecord
    {
        public uint attackerId;
        public string attackerName = "";
        public uint defenderId;
        public string defenderName = "";
        public byte win;
    }
}
