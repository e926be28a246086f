/*
 * Carries one unsigned nskin.
 */
namespace SanGuo.Protocol
{
    public class NGReqChangeSkin
    {
        public uint nskin;
    }
}
