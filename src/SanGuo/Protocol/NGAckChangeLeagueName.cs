/*
 * Holds one name string, initialized empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGAckChangeLeagueName
    {
        public string name = "";
    }
}
