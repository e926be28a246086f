/*
 * Carries a single byte type, which is zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGreqGetDailyLogin
    {
        public byte type;
    }
}
