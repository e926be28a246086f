/*
 * Holds a single uint fightnum, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqInvadeGetFightAward
    {
        public uint fightnum;
    }
}
