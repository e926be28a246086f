/*
 * Holds seven single-byte fields including byPage and byMaxPage, an unsigned dwCopyNeedMoeny, and
 * a list of STLFUserInfo starting empty; byte paging caps page values at 255.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckUserList
    {
        public byte byCityId;
        public byte byStrongPoint;
        public byte byStep;
        public byte byAttackOrDefend;
        public byte byMaxPage;
        public byte byPage;
        public byte byCanStand;
        public uint dwCopyNeedMoeny;
        public List<STLFUserInfo> wUserList = new List<STLFUserInfo>();
    }
}
