/*
 * State of one unPveID: nState byte, time, progress and remainfightnum.
 */
namespace SanGuo.Protocol
{
    public class TLeaguePve
    {
        public uint unPveID;
        public byte nState;
        public uint unTimeSeconds;
        public uint progress;
        public ushort remainfightnum;
    }
}
