/*
 * Holds four byte fields (autoAgree, operation, reason and rights), a uint uid, and a nested
 * NGTCondition that is created together with the object.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueLeaderOP
    {
        public byte autoAgree;
        public NGTCondition condition = new NGTCondition();
        public byte operation;
        public byte reason;
        public byte rights;
        public uint uid;
    }
}
