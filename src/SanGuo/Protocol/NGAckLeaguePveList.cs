/*
 * Carries LeaguePveList, a list of TLeaguePve entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckLeaguePveList
    {
        public List<TLeaguePve> LeaguePveList = new List<TLeaguePve>();
    }
}
