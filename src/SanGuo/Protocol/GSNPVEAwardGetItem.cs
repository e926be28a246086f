/*
 * Wraps a single unsigned uid and nothing else.
 */
namespace SanGuo.Protocol
{
    public class GSNPVEAwardGetItem
    {
        public uint uid;
    }
}
