/*
 * Holds one byte array, battle, which starts empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class GSTAckBattleCampRes
    {
        public byte[] battle = new byte[0];
    }
}
