/*
 * Holds the uints dwType and dwGiftId and an NGReqSaveCamp instance built with the object.
 */
namespace SanGuo.Protocol
{
    public class NGAckMatrixFrom
    {
        public uint dwType;
        public uint dwGiftId;
        public NGReqSaveCamp heros = new NGReqSaveCamp();
    }
}
