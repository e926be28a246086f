/*
 * Holds a uint leagueID and a byte operation, which is limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueMemberOP
    {
        public uint leagueID;
        public byte operation;
    }
}
