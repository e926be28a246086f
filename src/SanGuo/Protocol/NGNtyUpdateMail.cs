/*
 * Wraps a list of signed 64-bit mail ids that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGNtyUpdateMail
    {
        public List<long> mailsID = new List<long>();
    }
}
