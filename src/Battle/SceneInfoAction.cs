using System.Collections.Generic;
using SanGuo.DB;

namespace Battle
{
    /// <summary>
    /// Story-guide triggers of the fight being played (FightSet rows) and the flags the attack
    /// builders raise when one fires: a kill by a marked unit (mFightGuideDicHpnone, by attacker),
    /// the death of a marked unit (mFightGuideDicHpnoneBy, by victim), a marked unit falling below
    /// its HP share (mFightGuideDicHpless) and the main list (GuideType 4: the next kill).
    /// NewBattleSign is on while a guide is shown.
    /// </summary>
    public class SceneInfoAction
    {
        public static bool NewBattleSign;

        public static bool NewBattleKillSign;
        public static FightSet mFightGuideKill;
        public static bool NewBattleKillSignBy;
        public static FightSet mFightGuideKillBy;
        public static bool NewBattleHpLessSign;
        public static FightSet NewBattleHpLessSignId;

        public static List<FightSet> mFightGuideListMain = new List<FightSet>();
        public static Dictionary<int, FightSet> mFightGuideDicHpnone = new Dictionary<int, FightSet>();
        public static Dictionary<int, FightSet> mFightGuideDicHpnoneBy = new Dictionary<int, FightSet>();
        public static Dictionary<int, FightSet> mFightGuideDicHpless = new Dictionary<int, FightSet>();

        /// <summary>
        /// Drops every trigger and flag, before a battle starts.
        /// </summary>
        public static void Clear()
        {
            NewBattleSign = false;
            NewBattleKillSign = false;
            mFightGuideKill = null;
            NewBattleKillSignBy = false;
            mFightGuideKillBy = null;
            NewBattleHpLessSign = false;
            NewBattleHpLessSignId = null;
            mFightGuideListMain.Clear();
            mFightGuideDicHpnone.Clear();
            mFightGuideDicHpnoneBy.Clear();
            mFightGuideDicHpless.Clear();
        }

        /// <summary>
        /// The guide row of the first flag raised, which the flag gives up; null when none is.
        /// </summary>
        public static FightSet TakeRaisedGuide()
        {
            FightSet set = null;
            if (NewBattleKillSign)
            {
                NewBattleKillSign = false;
                set = mFightGuideKill;
            }
            else if (NewBattleKillSignBy)
            {
                NewBattleKillSignBy = false;
                set = mFightGuideKillBy;
            }
            else if (NewBattleHpLessSign)
            {
                NewBattleHpLessSign = false;
                set = NewBattleHpLessSignId;
            }
            return set;
        }
    }
}
