/*
 * A flat team record. name starts empty rather than null, and the byte fields campid and Phantom
 * range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class CityInfoTeamData
    {
        public uint avatarid;
        public byte campid;
        public ushort camptitle;
        public uint formid;
        public uint hp;
        public string name = "";
        public byte Phantom;
        public uint power;
        public uint teamid;
        public uint uid;
    }
}
