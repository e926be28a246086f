/*
 * Holds a uint mode and a forms list of EmbattleHeros that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqSignUp
    {
        public List<EmbattleHeros> forms = new List<EmbattleHeros>();
        public uint mode;
    }
}
