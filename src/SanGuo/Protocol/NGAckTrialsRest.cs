/*
 * Declares no fields; the type alone is the whole content.
 */
namespace SanGuo.Protocol
{
    public class NGAckTrialsRest
    {
    }
}
