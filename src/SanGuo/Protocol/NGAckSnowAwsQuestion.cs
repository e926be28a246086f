/*
 * Holds questionid, anwsstatus and score as three unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckSnowAwsQuestion
    {
        public uint questionid;
        public uint anwsstatus;
        public uint score;
    }
}
