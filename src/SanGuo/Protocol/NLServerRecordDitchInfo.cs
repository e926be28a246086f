/*
 * Two uint user ids around a byte unDitchID, which is at most 255.
 */
namespace SanGuo.Protocol
{
    public class NLServerRecordDitchInfo
    {
        public uint unUserID;
        public byte unDitchID;
        public uint unDitchUserID;
    }
}
