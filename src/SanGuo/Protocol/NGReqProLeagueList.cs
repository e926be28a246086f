/*
 * Holds a single ulong version, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqProLeagueList
    {
        public ulong version;
    }
}
