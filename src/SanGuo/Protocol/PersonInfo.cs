/*
 * uid, modelid and viplv as uint, with a name that starts empty.
 */
namespace SanGuo.Protocol
{
    public class PersonInfo
    {
        public uint uid;
        public string name = "";
        public uint modelid;
        public uint viplv;
    }
}
