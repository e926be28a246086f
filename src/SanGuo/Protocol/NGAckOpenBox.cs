/*
 * Carries a single uint field, unBoxID, which defaults to zero.
 */
namespace SanGuo.Protocol
{
    public class NGAckOpenBox
    {
        public uint unBoxID;
    }
}
