/*
 * Holds one broad string, initialized empty so it is never null at start.
 */
namespace SanGuo.Protocol
{
    public class NGAcKLeagueSetBroad
    {
        public string broad = "";
    }
}
