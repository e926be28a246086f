/*
 * Holds five uint fields (act_id, battlePower, camp_id, level and uid) plus a name string that
 * starts empty.
 */
namespace SanGuo.Protocol
{
    public class NGTApplySummary
    {
        public uint act_id;
        public uint battlePower;
        public uint camp_id;
        public uint level;
        public string name = "";
        public uint uid;
    }
}
