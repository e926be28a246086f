/*
 * Holds listpaysumstate, a TPPaySum list that starts empty, plus a uint totalpay.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLoginPaySum
    {
        public List<TPPaySum> listpaysumstate = new List<TPPaySum>();
        public uint totalpay;
    }
}
