/*
 * Carries a single byte, shape, which is zero until set.
 */
namespace SanGuo.Protocol
{
    public class NGTLeagueFlag
    {
        public byte shape;
    }
}
