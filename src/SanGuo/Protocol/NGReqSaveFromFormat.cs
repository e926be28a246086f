/*
 * Holds dwGiftId and dwType with a nested NGReqSaveCamp form that is created together with the
 * object.
 */
namespace SanGuo.Protocol
{
    public class NGReqSaveFromFormat
    {
        public uint dwGiftId;
        public uint dwType;
        public NGReqSaveCamp form = new NGReqSaveCamp();
    }
}
