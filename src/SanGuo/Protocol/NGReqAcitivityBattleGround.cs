/*
 * Holds a uint form list starting empty with activity and fight ids.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGReqAcitivityBattleGround
    {
        public List<uint> form = new List<uint>();
        public uint unActID;
        public uint unFightID;
    }
}
