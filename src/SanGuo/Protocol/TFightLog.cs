/*
 * Fight log entry: an szName string plus unID, unLayer, unMonster, unType and unTypeValue.
 */
namespace SanGuo.Protocol
{
    public class TFightLog
    {
        public string szName = "";
        public uint unID;
        public uint unLayer;
        public uint unMonster;
        public uint unType;
        public uint unTypeValue;
    }
}
