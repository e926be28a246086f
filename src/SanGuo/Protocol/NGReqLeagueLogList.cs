/*
 * Holds a single uint version, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueLogList
    {
        public uint version;
    }
}
