/*
 * Combines type and gift ids with an NGReqSaveCamp instance created on construction.
 */
namespace SanGuo.Protocol
{
    public class NGAckSaveForm
    {
        public uint dwType;
        public uint dwGiftId;
        public NGReqSaveCamp heros = new NGReqSaveCamp();
    }
}
