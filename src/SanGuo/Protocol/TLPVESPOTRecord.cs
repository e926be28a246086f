/*
 * Record for one spot: uid, spotid, stars, level, picid, camptitleid and a name string.
 */
namespace SanGuo.Protocol
{
    public class TLPVESPOTRecord
    {
        public uint uid;
        public uint spotid;
        public uint stars;
        public uint level;
        public uint picid;
        public uint camptitleid;
        public string name = "";
    }
}
