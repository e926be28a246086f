/*
 * Holds a newName string that starts out empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGReqModNick
    {
        public string newName = "";
    }
}
