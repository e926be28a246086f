/*
 * Carries relicsBaseList, a list of TRelicsBase entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRelicsBaseInfo
    {
        public List<TRelicsBase> relicsBaseList = new List<TRelicsBase>();
    }
}
