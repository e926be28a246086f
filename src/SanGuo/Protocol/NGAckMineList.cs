/*
 * Carries list, a set of NewCampResData entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMineList
    {
        public List<NewCampResData> list = new List<NewCampResData>();
    }
}
