/*
 * Carries vecFihtLogList, a list of TFightLog entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetStarFightLog
    {
        public List<TFightLog> vecFihtLogList = new List<TFightLog>();
    }
}
