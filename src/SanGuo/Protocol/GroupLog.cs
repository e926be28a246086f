/*
 * Holds matching atk and def groups of uid, form and power fields, along with an id, a groupid, a
 * groupsize and a byte win.
 */
namespace SanGuo.Protocol
{
    public class GroupLog
    {
        public uint id;
        public uint groupid;
        public uint groupsize;
        public uint atkuid;
        public uint atkform;
        public uint atkpower;
        public uint defuid;
        public uint defform;
        public uint defpower;
        public byte win;
    }
}
