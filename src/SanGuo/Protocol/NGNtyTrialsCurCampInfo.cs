/*
 * Wraps a list of NGTTrialsCurCampInfo entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyTrialsCurCampInfo
    {
        public List<NGTTrialsCurCampInfo> curCampInfoList = new List<NGTTrialsCurCampInfo>();
    }
}
