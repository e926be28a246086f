/*
 * Holds a byte type, the uints total and selfscore, and a TRankItem list created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRankList
    {
        public byte type;
        public uint total;
        public uint selfscore;
        public List<TRankItem> listdata = new List<TRankItem>();
    }
}
