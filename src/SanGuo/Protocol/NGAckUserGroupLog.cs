/*
 * Holds four lists that all start empty: GroupLog entries for race1 and race2 and FormInfo entries
 * for each; nothing in the class pairs them by index.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckUserGroupLog
    {
        public List<GroupLog> race1logs = new List<GroupLog>();
        public List<GroupLog> race2logs = new List<GroupLog>();
        public List<FormInfo> race1form = new List<FormInfo>();
        public List<FormInfo> race2form = new List<FormInfo>();
    }
}
