/*
 * A uint page number dwCurrentPage with a byte byZoneId.
 */
namespace SanGuo.Protocol
{
    public class NGTopArenaReqRank
    {
        public uint dwCurrentPage;
        public byte byZoneId;
    }
}
