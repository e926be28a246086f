/*
 * Holds a name string that starts out empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGReqFindLeague
    {
        public string name = "";
    }
}
