/*
 * Holds two NGReqActGetGiftBonus lists, bonus and items, both starting empty, plus a uint
 * position.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckCampTurnRoll
    {
        public List<NGReqActGetGiftBonus> bonus = new List<NGReqActGetGiftBonus>();
        public List<NGReqActGetGiftBonus> items = new List<NGReqActGetGiftBonus>();
        public uint position;
    }
}
