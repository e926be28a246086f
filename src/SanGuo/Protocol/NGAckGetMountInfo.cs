/*
 * Holds byEquip as a byte array that starts zero-length, two byte fields and three uint fields.
 */
namespace SanGuo.Protocol
{
    public class NGAckGetMountInfo
    {
        public byte[] byEquip = new byte[0];
        public byte byGrade;
        public byte byStar;
        public uint grow;
        public uint nskin;
        public uint tid;
    }
}
