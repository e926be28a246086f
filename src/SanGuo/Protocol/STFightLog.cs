/*
 * Holds a byte, a uint ctime and a name string preset to empty.
 */
namespace SanGuo.Protocol
{
    public class STFightLog
    {
        public byte byType;
        public uint ctime;
        public string strName = "";
    }
}
