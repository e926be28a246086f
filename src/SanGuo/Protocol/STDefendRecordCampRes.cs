/*
 * Holds uint ids, two strings preset to empty and four IdCount objects created at construction, so
 * no reference field starts null.
 */
namespace SanGuo.Protocol
{
    public class STDefendRecordCampRes
    {
        public uint campid;
        public IdCount currency1 = new IdCount();
        public IdCount item1 = new IdCount();
        public IdCount item2 = new IdCount();
        public IdCount item3 = new IdCount();
        public string legionname = "";
        public string name = "";
        public uint nid;
        public uint recordtime;
        public uint uid;
    }
}
