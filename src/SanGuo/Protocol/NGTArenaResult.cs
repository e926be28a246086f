/*
 * Pairs a bool win, false by default, with attacker and defender RoleFormInfo objects that are
 * created non-null, plus ulong reportID and timeStamp values.
 */
namespace SanGuo.Protocol
{
    public class NGTArenaResult
    {
        public bool win;
        public RoleFormInfo attacker = new RoleFormInfo();
        public RoleFormInfo defender = new RoleFormInfo();
        public ulong reportID;
        public ulong timeStamp;
    }
}
