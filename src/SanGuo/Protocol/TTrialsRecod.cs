/*
 * Record with nState, szName, unCampTitle, unPicID and a 64-bit unUserID.
 */
namespace SanGuo.Protocol
{
    public class TTrialsRecod
    {
        public uint nState;
        public string szName = "";
        public uint unCampTitle;
        public uint unPicID;
        public ulong unUserID;
    }
}
