/*
 * HUD action that passes its list of fight results to BattleHudSys.InitTopArenaHud when performed,
 * and reports that it ends immediately.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Battle;
using CALNEREN.Patterns;

namespace Battle
{
    public class TopArenaBattleUI : HudAction
    {
        public TopArenaBattleUI()
        {
            mFightResultList = new List<bool>();
        }
        public List<bool> mFightResultList { get; set; }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.InitTopArenaHud(mFightResultList);
        }
    }
}
