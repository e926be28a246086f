/*
 * Holds one user's values and two TTrialsAttr lists, selfheros and otherheros. The strings and
 * lists all start empty, so none of them is null after construction.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class GSTAckGroundCampRes
    {
        public uint defendSpeed;
        public string gangName = "";
        public List<TTrialsAttr> otherheros = new List<TTrialsAttr>();
        public List<TTrialsAttr> selfheros = new List<TTrialsAttr>();
        public string szName = "";
        public uint unBattlePower;
        public uint unUserID;
    }
}
