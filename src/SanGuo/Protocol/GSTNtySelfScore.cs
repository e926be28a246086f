/*
 * Carries a single signed int score, which stays zero until set.
 */
namespace SanGuo.Protocol
{
    public class GSTNtySelfScore
    {
        public int score;
    }
}
