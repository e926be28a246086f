/*
 * Holds a single uint mid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqInvadePreBattle
    {
        public uint mid;
    }
}
