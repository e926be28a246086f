/*
 * Holds one uint uid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class GSTReqDelBlack
    {
        public uint uid;
    }
}
