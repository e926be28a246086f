/*
 * Carries vecList, a list of PkgLimitCharge entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLimitChargeList
    {
        public List<PkgLimitCharge> vecList = new List<PkgLimitCharge>();
    }
}
