/*
 * Holds one STMineDetail, constructed eagerly so the field starts non-null.
 */
namespace SanGuo.Protocol
{
    public class GSTAckUnlockMine
    {
        public STMineDetail detail = new STMineDetail();
    }
}
