/*
 * A FightRecord created non-null, plus uint score and streakNum.
 */
namespace SanGuo.Protocol
{
    public class NtyCampFightRecord
    {
        public FightRecord records = new FightRecord();
        public uint score;
        public uint streakNum;
    }
}
