/*
 * Log entry of uint ctime, type, uid and params1 to params4, plus a name that starts empty.
 */
namespace SanGuo.Protocol
{
    public class NGTLeagueLog
    {
        public uint ctime;
        public string name = "";
        public uint params1;
        public uint params2;
        public uint params3;
        public uint params4;
        public uint type;
        public uint uid;
    }
}
