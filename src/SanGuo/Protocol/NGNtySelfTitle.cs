/*
 * Carries one unsigned titleId.
 */
namespace SanGuo.Protocol
{
    public class NGNtySelfTitle
    {
        public uint titleId;
    }
}
