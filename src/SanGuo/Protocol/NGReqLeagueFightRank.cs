/*
 * Holds a byte byType, limited to 0–255, and a uint dwPage.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeagueFightRank
    {
        public byte byType;
        public uint dwPage;
    }
}
