/*
 * Carries one byte shape.
 */
namespace SanGuo.Protocol
{
    public class NGReqChangeLeagueFlag
    {
        public byte shape;
    }
}
