/*
 * Holds one byte type, so its value ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class GSTReqRoulette
    {
        public byte type;
    }
}
