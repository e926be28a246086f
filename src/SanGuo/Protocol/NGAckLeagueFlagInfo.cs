/*
 * Carries flag, an NGTLeagueFlagInfo built with the instance rather than left null.
 */
namespace SanGuo.Protocol
{
    public class NGAckLeagueFlagInfo
    {
        public NGTLeagueFlagInfo flag = new NGTLeagueFlagInfo();
    }
}
