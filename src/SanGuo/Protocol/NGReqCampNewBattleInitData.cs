/*
 * Wraps a list of signed int formid entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqCampNewBattleInitData
    {
        public List<int> formid = new List<int>();
    }
}
