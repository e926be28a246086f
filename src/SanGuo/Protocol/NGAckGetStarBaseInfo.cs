/*
 * Holds two uint fields, unCurLayer and unRemainSweetCount, and three lists, vecGift, vecHeros and
 * vecMonster, each created empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckGetStarBaseInfo
    {
        public uint unCurLayer;
        public uint unRemainSweetCount;
        public List<TGiftList> vecGift = new List<TGiftList>();
        public List<TGetStarHeroList> vecHeros = new List<TGetStarHeroList>();
        public List<TCurMonsterList> vecMonster = new List<TCurMonsterList>();
    }
}
