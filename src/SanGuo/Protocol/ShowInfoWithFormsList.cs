/*
 * Links a user id with a RoleShowInfo and a RoleFormInfoWithPowerStar list, both created at
 * construction.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class ShowInfoWithFormsList
    {
        public uint dwUserId;
        public RoleShowInfo showInfo = new RoleShowInfo();
        public List<RoleFormInfoWithPowerStar> vecFormDetial = new List<RoleFormInfoWithPowerStar>();
    }
}
