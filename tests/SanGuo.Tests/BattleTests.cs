using System.Linq;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// Battle playback and PVE: a fight entered from the main city plays the sample seed's report
    /// through BattleScene to its result window.
    /// </summary>
    public class BattleTests : CityTest
    {
        private const string Hud = "Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)/";
        private const string Result = Anchor + "PVEResultWnd/PVEResultWnd(Clone)_SanguoWnd/";
        private const string WorldBoss = Anchor + "PlayerWorldBossWnd/PlayerWorldBossWnd(Clone)_SanguoWnd/";
        private const string Embattle = Anchor + "EmbattleSceneWnd/EmbattleSceneWnd(Clone)_SanguoWnd/";

        [Fact]
        public void WorldBossFightPlaysTheSeedReportToTheDamageResult()
        {
            Click(MainCity + "worldBossBtn");
            Wait(2);
            Assert.Equal("[b]42000/50000", Label(WorldBoss + "PanelBg/HPLabel"));
            Assert.Equal("南蛮王孟获", Label(WorldBoss + "PanelBg/Right/NameTips"));

            Click(WorldBoss + "battleBtn");
            Wait(1);
            Click(Embattle + "AttackWnd/Lift/CombatBtn");
            Wait(4);
            // Both sides stand with their blood and rage bars; the hero's rage skill waits for a tap.
            Transform bars = Find(Hud + "bloodHudGrpTrans").transform;
            Assert.Equal(2, Enumerable.Range(0, bars.childCount).Count(i => bars.GetChild(i).gameObject.activeSelf));
            Assert.Contains("<- ReqFightwbossBattleGround", Log);
            Assert.Null(EngineHost.FindByPath(Result));

            Click(Hud + "mHeroSkillUI/itemArr0");
            Wait(10);
            Assert.Equal("[b][i]5000", Label(Result + "worldBossDemageLabel"));
            Assert.Equal("[b]2", Label(Result + "rewardAttachObj/20001/quantity"));
            Assert.Contains("<- ReqFightwbossBattleCommit", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
