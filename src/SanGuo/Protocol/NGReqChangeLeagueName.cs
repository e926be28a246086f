/*
 * Carries one string broad, starting empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGReqChangeLeagueName
    {
        public string broad = "";
    }
}
