/*
 * Holds a single uint heroID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqTrialsReliveHero
    {
        public uint heroID;
    }
}
