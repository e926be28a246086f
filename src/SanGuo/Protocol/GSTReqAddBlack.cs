/*
 * Holds one uint field, uid, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class GSTReqAddBlack
    {
        public uint uid;
    }
}
