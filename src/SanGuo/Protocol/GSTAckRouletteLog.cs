/*
 * Wraps a TGlobalRouletteLog list, created empty so readers never see null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckRouletteLog
    {
        public List<TGlobalRouletteLog> listinfo = new List<TGlobalRouletteLog>();
    }
}
