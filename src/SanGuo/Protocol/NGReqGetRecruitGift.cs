/*
 * Holds a single uint unRecruitCount, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetRecruitGift
    {
        public uint unRecruitCount;
    }
}
