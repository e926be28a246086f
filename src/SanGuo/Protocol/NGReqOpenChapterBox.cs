/*
 * Holds a single uint boxID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqOpenChapterBox
    {
        public uint boxID;
    }
}
