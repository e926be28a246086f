/*
 * Holds a uint amount with NGTMailEntity and PaySum lists, both starting empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckActAccCharge
    {
        public uint amount;
        public List<NGTMailEntity> gifts = new List<NGTMailEntity>();
        public List<PaySum> rewards = new List<PaySum>();
    }
}
