/*
 * Holds five uint fields: index, status, taskid, value1 and value2.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleSelfTaskData
    {
        public uint index;
        public uint status;
        public uint taskid;
        public uint value1;
        public uint value2;
    }
}
