/*
 * Holds three byte fields, each limited to 0–255, plus three uint ids: dwMonsterId, dwTargetCopyId
 * and dwTargetUserId.
 */
namespace SanGuo.Protocol
{
    public class NGReqFightTarget
    {
        public byte byCityId;
        public byte byCityStep;
        public byte byStrongPointId;
        public uint dwMonsterId;
        public uint dwTargetCopyId;
        public uint dwTargetUserId;
    }
}
