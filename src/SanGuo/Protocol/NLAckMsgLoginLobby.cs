/*
 * Five uint fields; gameServerIP and gameServerPort are held as plain uint values.
 */
namespace SanGuo.Protocol
{
    public class NLAckMsgLoginLobby
    {
        public uint gameServerIP;
        public uint gameServerPort;
        public uint sessionID;
        public uint userID;
        public uint userKey;
    }
}
