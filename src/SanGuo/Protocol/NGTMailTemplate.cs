using System.Collections.Generic;

namespace SanGuo.Protocol
{
    /// <summary>
    /// A uint templateID with its list of name/value parameters, starting empty.
    /// </summary>
    public class NGTMailTemplate
    {
        public uint templateID;
        public List<NGTMailParameter> parameters = new List<NGTMailParameter>();
    }
}
