/*
 * State of one unActID: unRemainFightNum, unState, unTimeOutSec and unWeedDay.
 */
namespace SanGuo.Protocol
{
    public class tActivity
    {
        public uint unActID;
        public uint unRemainFightNum;
        public uint unState;
        public uint unTimeOutSec;
        public uint unWeedDay;
    }
}
