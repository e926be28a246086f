/*
 * Holds heroID, talentExp and talentLv as unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckTalentLevelUp
    {
        public uint heroID;
        public uint talentExp;
        public uint talentLv;
    }
}
