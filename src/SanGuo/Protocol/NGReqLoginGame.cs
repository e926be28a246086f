/*
 * Holds three uint fields: sessionID, userID and userKey, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqLoginGame
    {
        public uint sessionID;
        public uint userID;
        public uint userKey;
    }
}
