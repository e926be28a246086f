/*
 * Carries mails, a list of NGTMailEntity entries that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckMailInfo
    {
        public List<NGTMailEntity> mails = new List<NGTMailEntity>();
    }
}
