/*
 * Holds a uint page and a ulong version, both zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueList
    {
        public uint page;
        public ulong version;
    }
}
