/*
 * Carries one redeemCode string, starting empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGReqActCode
    {
        public string redeemCode = "";
    }
}
