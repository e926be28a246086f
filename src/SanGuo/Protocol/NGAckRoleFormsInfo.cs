/*
 * Pairs a session id with a list of ShowInfoWithFormsList entries, initially empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRoleFormsInfo
    {
        public uint dwSessionId;
        public List<ShowInfoWithFormsList> vecShowInfoWithForms = new List<ShowInfoWithFormsList>();
    }
}
