/*
 * Holds one byte stars, so its value ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGAckCommitCommPveBattle
    {
        public byte stars;
    }
}
