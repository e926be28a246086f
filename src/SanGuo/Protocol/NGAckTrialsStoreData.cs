/*
 * Pairs a 64-bit user id with a TTrialsAttr list that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckTrialsStoreData
    {
        public ulong unUserID;
        public List<TTrialsAttr> vecAttr = new List<TTrialsAttr>();
    }
}
