/*
 * Holds an NGTActiveShop list that starts empty, plus a uint timeOutSeconds.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckActiveShopInfo
    {
        public List<NGTActiveShop> itemList = new List<NGTActiveShop>();
        public uint timeOutSeconds;
    }
}
