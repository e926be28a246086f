/*
 * Keeps, per unit id, the buff ids now on that unit, in one shared instance made on first use.
 * AddBuff makes a unit's list the first time it is needed and skips an id already listed.
 * RemoveBuff leaves an emptied list in place. Clear drops every unit at once.
 */
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// The buff elements each unit carries, for the tips shown on a long press.
    /// </summary>
    public class BattleTipsMgr
    {
        private static BattleTipsMgr msInstance;

        /// <summary>
        /// Unit id to its buff ids in the order first added; each id appears at most once per unit.
        /// </summary>
        private Dictionary<uint, List<uint>> mBuffDic = new Dictionary<uint, List<uint>>();

        public static BattleTipsMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleTipsMgr();
                }
                return msInstance;
            }
        }

        private BattleTipsMgr()
        {
        }

        public void AddBuff(uint uid, uint buffId)
        {
            List<uint> list;
            if (!mBuffDic.TryGetValue(uid, out list))
            {
                list = new List<uint>();
                mBuffDic.Add(uid, list);
            }
            // A repeated add is ignored, so one RemoveBuff takes a buff off however often it was
            // added.
            if (!list.Contains(buffId))
            {
                list.Add(buffId);
            }
        }

        public void RemoveBuff(uint uid, uint buffId)
        {
            List<uint> list;
            if (mBuffDic.TryGetValue(uid, out list))
            {
                // An unknown unit or an id not in the list changes nothing.
                list.Remove(buffId);
            }
        }

        public int GetBuffCountByUID(uint uid)
        {
            List<uint> list;
            return mBuffDic.TryGetValue(uid, out list) ? list.Count : 0;
        }

        /// <summary>
        /// A copy the caller may change; null when the unit has no buff.
        /// </summary>
        public List<uint> GetBuffListByUID(uint uid)
        {
            List<uint> list;
            // An emptied list also gives null, the same as a unit never seen.
            if (mBuffDic.TryGetValue(uid, out list) && list.Count > 0)
            {
                return new List<uint>(list);
            }
            return null;
        }

        public void Clear()
        {
            mBuffDic.Clear();
        }
    }
}
