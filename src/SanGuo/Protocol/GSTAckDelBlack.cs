/*
 * Wraps a single unsigned uid and nothing else.
 */
namespace SanGuo.Protocol
{
    public class GSTAckDelBlack
    {
        public uint uid;
    }
}
