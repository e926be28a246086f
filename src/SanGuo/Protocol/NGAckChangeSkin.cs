/*
 * Holds one uint nskin, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class NGAckChangeSkin
    {
        public uint nskin;
    }
}
