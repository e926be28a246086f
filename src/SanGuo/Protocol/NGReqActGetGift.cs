/*
 * Holds day and type as single bytes.
 */
namespace SanGuo.Protocol
{
    public class NGReqActGetGift
    {
        public byte day;
        public byte type;
    }
}
