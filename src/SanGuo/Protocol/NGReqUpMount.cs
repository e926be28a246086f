/*
 * Holds a byte byPostion, limited to 0–255, and a uint dwItemId.
 */
namespace SanGuo.Protocol
{
    public class NGReqUpMount
    {
        public byte byPostion;
        public uint dwItemId;
    }
}
