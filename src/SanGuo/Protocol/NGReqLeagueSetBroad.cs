/*
 * Holds a broad string that starts out empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueSetBroad
    {
        public string broad = "";
    }
}
