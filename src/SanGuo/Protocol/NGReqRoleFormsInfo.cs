/*
 * vecUserId starts as an empty RoleFormReqForms list, while byShowInfoOnly and dwSessionId are
 * plain numbers.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqRoleFormsInfo
    {
        public byte byShowInfoOnly;
        public uint dwSessionId;
        public List<RoleFormReqForms> vecUserId = new List<RoleFormReqForms>();
    }
}
