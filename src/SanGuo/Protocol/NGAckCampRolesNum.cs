/*
 * Wraps a CampScore list, data, which starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampRolesNum
    {
        public List<CampScore> data = new List<CampScore>();
    }
}
