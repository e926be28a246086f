/*
 * Holds one byte type, so its value ranges from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class GSTReqLegendRecruit
    {
        public byte type;
    }
}
