/*
 * Carries one byte shape value with range 0 to 255, zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGTLeagueFlagInfo
    {
        public byte shape;
    }
}
