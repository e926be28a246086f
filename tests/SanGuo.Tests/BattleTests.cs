/*
 * Drives the game through its UI from the main city into each kind of fight, then checks the
 * windows that follow and the request lines written to Log. Each test clicks controls by scene
 * path and calls Wait between the steps that need time to pass. It then reads labels and searches
 * Log for the requests that were sent. The window paths are joined onto Anchor and MainCity from
 * the base class, and OpenChapterOne is shared by the two campaign stage tests. OpenInvasionTests
 * runs on its own seed file, which its constructor passes to the base before entering the game.
 */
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
        /// <summary>
        /// The HUD path is rooted at the scene manager object rather than under Anchor like the
        /// window paths below. The skill bar and the blood bar group are looked up under it.
        /// </summary>
        private const string Hud = "Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)/";
        private const string Result = Anchor + "PVEResultWnd/PVEResultWnd(Clone)_SanguoWnd/";
        private const string WorldBoss = Anchor + "PlayerWorldBossWnd/PlayerWorldBossWnd(Clone)_SanguoWnd/";
        private const string Embattle = Anchor + "EmbattleSceneWnd/EmbattleSceneWnd(Clone)_SanguoWnd/";
        private const string Pve = Anchor + "PVEUIWnd/PVEUIWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// Chapter 1's stage points: points1 leads to requests for scene 102 and points0 to
        /// requests for scene 101.
        /// </summary>
        private const string Points = Pve + "chapterPointsWnd/mPointsAttachObj/ChpaterPoints101/";
        private const string Stage = Anchor + "PVESceneWnd/PVESceneWnd(Clone)_SanguoWnd/chapterSceneWnd/";
        private const string Tip = Anchor + "textTipsObj/contentLabel";

        /// <summary>The campaign's world map by its link (as the city building opens it), then chapter 1's stage points.</summary>
        private void OpenChapterOne()
        {
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_PVEMu);
            Wait(2);
            // The chapter's star count is checked before the chapter is entered. Both tests that
            // call this therefore also fail here if the campaign progress differs.
            Assert.Equal("[b]3/9", Label(Pve + "stateWnd/m_PUI/0/1/starLabel/star"));
            Click(Pve + "stateWnd/m_PUI/0/1/bgSprite");
            Wait(2);
        }

        [Fact]
        public void CampaignStageFightEndsWithStarsLevelUpAndLotteryBox()
        {
            OpenChapterOne();
            Click(Points + "points1/bigPointBtn");
            Wait(2);
            Assert.Equal("颍川", Label(Stage + "sceneName"));
            Assert.Equal("[b]6", Label(Stage + "powerUse"));
            Assert.Equal("[b]900", Label(Stage + "fightPower"));

            // The path runs from stage to formation to battle. The formation's combat button sends
            // the battle-ground request, whose scene id 102 ties points1 to that scene.
            Click(Stage + "battleBtn");
            Wait(1);
            Click(Embattle + "MainWnd/Lift/CombatBtn");
            Wait(4);
            Assert.Contains("<- ReqCarbonBattleGround (0xB307) NGReqCarbonBattleGround {type=0, chapterID=1, sceneID=102}", Log);
            // The first hero skill slot is tapped, then a long wait lets playback run until the
            // submit request is logged.
            Click(Hud + "mHeroSkillUI/itemArr0");
            Wait(12);
            Assert.Contains("<- ReqCarbonBattleSubmit", Log);
            // Reward rows are named by item id: row 2 holds 500 and row 20002 holds 2.
            Assert.Equal("[b]500", Label(Result + "rewardAttachObj/2/quantity"));
            Assert.Equal("[b]2", Label(Result + "rewardAttachObj/20002/quantity"));
            // The stars won, and the level the submit's reply raised in the level-up popup.
            Assert.True(Find("BattleResultWin(Clone)/starRoot/Star3").activeSelf);
            Assert.Equal("[b]13", Label(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/Player/Level"));
            // The leader's bar ends on the new level's exp over its new maximum.
            Assert.Equal("[b]300/1500", Label(Result + "leaderAttachObj/leaderExpProgressObj/curProgressLabel"));

            // The next button leads to the lottery window. Its centre item is clicked, and the row
            // named 20001 then shows one.
            Click(Result + "nextCoustomBtn");
            Wait(2);
            Click(Anchor + "BattleLotteryWnd/BattleLotteryWnd(Clone)_SanguoWnd/centerItem");
            Wait(1);
            Assert.Equal("[b]1", Label(Anchor + "BattleLotteryWnd/BattleLotteryWnd(Clone)_SanguoWnd/20001/quantity"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void CampaignSweepNeedsFightsLeftAndStarsResetGivesThemBack()
        {
            OpenChapterOne();
            Click(Points + "points1/bigPointBtn");
            Wait(2);
            // Scene 102 (points1) refuses a sweep with a tip. The tip text is the only check
            // before the stage window is closed.
            Click(Stage + "oneSweepBtn");
            Assert.Equal("三星通关后才能扫荡", Label(Tip));
            Click(Stage + "closeBtn");
            Wait(1);

            // Scene 101 has its fights used up. The 0/3 counter refuses the sweep before any
            // request, so no sweep line may appear in the log.
            Click(Points + "points0/bigPointBtn");
            Wait(2);
            Assert.Equal("[b]0/3", Label(Stage + "resetCountLabel"));
            Click(Stage + "sweepBtn");
            Assert.Equal("今日挑战次数已用完", Label(Tip));
            Assert.DoesNotContain("<- ReqPVESweep", Log);

            // The reset request brings the counter to 3/3. After that, a single sweep goes out
            // with count 1 for scene 101.
            Click(Stage + "resetBtn");
            Wait(1);
            Assert.Contains("<- ReqResetPVEFightCount", Log);
            Assert.Equal("[b]3/3", Label(Stage + "resetCountLabel"));
            Click(Stage + "oneSweepBtn");
            Wait(2);
            Assert.Contains("<- ReqPVESweep (0xB305) NGReqPVESweep {chapterID=1, count=1, sceneID=101}", Log);
            Assert.Equal("[b]72", Label(Anchor + "PVESceneWnd/PVESceneWnd(Clone)_SanguoWnd/chapterSweepWnd(Clone)/tableItems/sweepItem(Clone)/info/RoleExp"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ActivityDungeonFightFromItsListEndsInTheResult()
        {
            const string Act = Anchor + "ActivityWnd/ActivityWnd(Clone)_SanguoWnd/";
            // The activity list is reached by a module jump, not by a city button.
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_ACTIVITY_ACTIVITY);
            Wait(2);
            Assert.Equal("[b]剩余次数：3", Label(Act + "activityWnd/activityItem(Clone)/fightNum"));
            Click(Act + "activityWnd/activityItem(Clone)");
            Wait(1);
            // The hard fight needs level 30: no battle button, its level shown instead.
            Assert.Equal("30级开启", Label(Act + "activityWnd/wrap/0/12/Prompt"));
            // Row 11's button opens the fight window for fight 11, which the battle-ground request
            // later carries as unFightID=11.
            Click(Act + "activityWnd/wrap/0/11/Btn");
            Wait(1);
            Assert.Equal("[b]800", Label(Act + "actFightWnd/coinLabel"));

            Click(Act + "actFightWnd/embattleBtn");
            Wait(1);
            // One hero of two on: the fight is confirmed first, and the activity window under the
            // confirmation refreshes as it closes.
            Click(Embattle + "MainWnd/Right/Scroll View/Items/0/Item");
            Click(Embattle + "MainWnd/Lift/CombatBtn");
            Wait(1);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(12);
            // The form lists six slots, with hero 10001 in the first and zeros elsewhere, matching
            // the one hero placed.
            Assert.Contains("<- ReqAcitivityBattleGround (0xD505) NGReqAcitivityBattleGround {form=[10001, 0, 0, 0, 0, 0], unActID=1, unFightID=11}", Log);
            Assert.Contains("<- ReqAcitivityBattleSubmit", Log);
            // The reward for item 2 equals the 800 that the fight window's coin label showed
            // before the fight.
            Assert.Equal("[b]800", Label(Result + "rewardAttachObj/2/quantity"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void StarTowerEnemyFightIsLostToTheLoseResultAndTheFloorResets()
        {
            const string Tower = Anchor + "PlayerGetStarWnd/PlayerGetStarWnd(Clone)_SanguoWnd/";
            // The tower opens on floor 3, and enemy slot 2's name and power are read off the main
            // panel.
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_GETSTAR);
            Wait(3);
            Assert.Equal("第3层", Label(Tower + "MainPanel/Top/Label"));
            Assert.Equal("[b]张梁", Label(Tower + "MainPanel/2/Name"));
            Assert.Equal("[b]1000", Label(Tower + "MainPanel/2/Power"));

            // The beaten enemy lets the floor reset, after its confirmation.
            Click(Tower + "Bottom/BtnDown2");
            Wait(1);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(2);
            Assert.Contains("<- ReqGetStarReset", Log);

            // Enemy 2's NPC button leads to the formation's TowerWnd sub-window, not the MainWnd
            // the campaign uses.
            Click(Tower + "MainPanel/2/BtnNPC");
            Wait(2);
            Click(Embattle + "TowerWnd/Right/Scroll View/Items/0/Item");
            Click(Embattle + "TowerWnd/Lift/CombatBtn");
            // Two heroes owned, one on: the formation is not full, so its confirmation asks first.
            Wait(1);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(12);
            // The request carries floor 3 and monster 3002 for that enemy, with the same one-hero
            // form as the other fights.
            Assert.Contains("<- ReqGetStarFight (0xF009) NGReqGetStarFight {Form=[10001, 0, 0, 0, 0, 0], unGiftID=0, unLayer=3, unMonsterID=3002}", Log);
            Assert.True(Find("BattleResultLose(Clone)/loseObj").activeSelf);
            Assert.True(Find(Result + "loseGoBtnsPanel").activeSelf);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void CampaignChapterAboveThePlayersLevelTipsAndOpensNothing()
        {
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_PVEMu);
            Wait(2);
            // Chapter slot 2 is above the player's level, so the click only raises the tip. A null
            // from FindByPath shows the stage point window was not created.
            Click(Pve + "stateWnd/m_PUI/0/2/bgSprite");
            Assert.Equal("（20级开启）", Label(Tip));
            Assert.Null(EngineHost.FindByPath(Pve + "chapterPointsWnd"));
        }

        [Fact]
        public void WorldBossFightPlaysTheSeedReportToTheDamageResult()
        {
            // The world boss is entered from the main city's button, not by a module jump.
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
            // Only the active children of the blood bar group are counted, and exactly two must be
            // shown.
            Assert.Equal(2, Enumerable.Range(0, bars.childCount).Count(i => bars.GetChild(i).gameObject.activeSelf));
            Assert.Contains("<- ReqFightwbossBattleGround", Log);
            // The result window must not exist yet: the fight has not ended before the skill tap.
            Assert.Null(EngineHost.FindByPath(Result));

            Click(Hud + "mHeroSkillUI/itemArr0");
            Wait(10);
            // The damage label carries an extra [i] tag. Its 5000 is the same figure the
            // statistics panel later shows as the hero's attack.
            Assert.Equal("[b][i]5000", Label(Result + "worldBossDemageLabel"));
            Assert.Equal("[b]2", Label(Result + "rewardAttachObj/20001/quantity"));
            Assert.Contains("<- ReqFightwbossBattleCommit", Log);
            // The fight's statistics: the hero's damage dealt and taken.
            Click(Result + "statisticsBtn");
            Wait(1);
            Assert.Equal("[b]5000", Label(Result + "statisticsPanel/selfList/itemPrefab/Atk"));
            Assert.Equal("[b]400", Label(Result + "statisticsPanel/selfList/itemPrefab/Hurt"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TeamRoomLobbyListsTheRoomsAndAFullRoomTipsWithoutJoining()
        {
            const string Rooms = Anchor + "TeamPVERoomLobbyWnd/TeamPVERoomLobbyWnd(Clone)_SanguoWnd/RoomWnd/RoomWndPanel/Grid/0/";
            Click(MainCity + "teamPVEBtn");
            Wait(3);
            // Each room row's own label is its room id: row Item is 501 and row Item0 is 502.
            Assert.Equal("501", Label(Rooms + "Item"));
            Assert.Equal("[b]Zhang Fei的队伍", Label(Rooms + "Item/Name"));
            Assert.Equal("502", Label(Rooms + "Item0"));
            Assert.Equal("[b]Guan Yu的队伍", Label(Rooms + "Item0/Name"));

            // Room 502's add button only raises the tip, and no join request may be logged.
            Click(Rooms + "Item0/AddBtn");
            Assert.Equal("队伍已满，无法加入", Label(Tip));
            Assert.DoesNotContain("<- ReqRoomJoin", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void HeroTrialShowsItsRoundAndTheTappedEnemysFightAdvancesTheFloor()
        {
            const string Trial = Anchor + "HeroTrialWnd/HeroTrialWnd(Clone)_SanguoWnd/";
            // The login notice is closed before the trial's main scene object is clicked, as in
            // the camp tests' opening.
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_trial");
            Wait(5);
            Assert.Equal("第1轮", Label(Trial + "degree"));
            Assert.Equal("[b]0/5[-]", Label(Trial + "resurgenceNum"));
            // The first enemy is beaten: the second is the one to fight.
            Assert.Equal("[b]Zhang Jiao[-]", Label(Trial + "trailEnemyName/enemyName1"));
            Assert.Equal("第2关", Label(Trial + "trailEnemyName/enemyNum1"));

            // No reset left today: the tip, nothing sent.
            Click(Trial + "resetBtn");
            Assert.Equal("今日重置次数已用完", Label(Tip));
            Assert.DoesNotContain("<- ReqTrialsRest", Log);

            // The map spot for enemy 1 is a scene object outside Anchor. Clicking it asks for
            // enemy 30002's detail and for the role formation info.
            Click("KEY_spotGrp1/enemyCoord1");
            Wait(2);
            Assert.Contains("<- ReqTrialsItemDetail (0xBF03) NGReqTrialsItemDetail {unEnemyUserID=30002}", Log);
            Assert.Contains("<- ReqRolesFormInfo", Log);

            // The enemy's side on the formation; one hero of two on, so the confirmation first.
            const string Attack = Anchor + "AttackEmbattleWnd/AttackEmbattleWnd(Clone)_SanguoWnd/";
            Assert.Equal("[b]Zhang Jiao[-]", Label(Attack + "defendObj/Name"));
            Click(Attack + "challengeBtn");
            Wait(1);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(12);
            // The battle-ground request names the same enemy id, 30002, as the detail request did.
            Assert.Contains("<- ReqTrialsBattleGround (0xBF15) NGReqTrialsBattleGround {unEnemyUserID=30002}", Log);
            Assert.Contains("<- ReqTrialsBattleSubmit", Log);
            Assert.Equal("[b]600", Label(Result + "rewardAttachObj/2/quantity"));
            // Back in the trial: Zhang Jiao beaten, Dong Zhuo (the third floor) next.
            Click(Result + "nextCoustomBtn");
            Wait(5);
            // The enemy labels move on by one: index 2 now holds the next enemy and stage 3.
            Assert.Equal("[b]Dong Zhuo[-]", Label(Trial + "trailEnemyName/enemyName2"));
            Assert.Equal("第3关", Label(Trial + "trailEnemyName/enemyNum2"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TeamRoomCreatedOpensItsRoomWhereTheLeaderStarts()
        {
            const string Lobby = Anchor + "TeamPVERoomLobbyWnd/TeamPVERoomLobbyWnd(Clone)_SanguoWnd/";
            const string Room = Anchor + "PrepareRoomWnd/PrepareRoomWnd(Clone)_SanguoWnd/";
            Click(MainCity + "teamPVEBtn");
            Wait(3);
            Click(Lobby + "Btns/AddRoom");
            Wait(2);
            // Creating the room with the form as it opens leads to the prepare room, with the
            // player in slot 1.
            Click(Anchor + "TeamEstablishRoomWnd/TeamEstablishRoomWnd(Clone)_SanguoWnd/Information/EstablishBtn");
            Wait(3);
            Assert.Contains("<- ReqRoomCreate", Log);
            Assert.Equal("[b]Liu Bei", Label(Room + "ItemPar/ItemGrid/1/HavePlayer/Name"));
            // The leader's start: ready sent.
            Click(Room + "BG/BottomRight/Ready");
            Assert.Contains("<- ReqRoomReady", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TeamRoomJoinedShowsItsMembers()
        {
            const string Room = Anchor + "PrepareRoomWnd/PrepareRoomWnd(Clone)_SanguoWnd/ItemPar/ItemGrid/";
            Click(MainCity + "teamPVEBtn");
            Wait(3);
            Click(Anchor + "TeamPVERoomLobbyWnd/TeamPVERoomLobbyWnd(Clone)_SanguoWnd/RoomWnd/RoomWndPanel/Grid/0/Item/AddBtn");
            Wait(3);
            // Joining the first row sends roomId 501, the id that row's label shows in the lobby.
            // The room's leader is in slot 1 and the player in slot 2.
            Assert.Contains("<- ReqRoomJoin (0xF805) NGReqRoomJoin {bossid=0, roomId=501}", Log);
            Assert.Equal("[b]Zhang Fei", Label(Room + "1/HavePlayer/Name"));
            Assert.Equal("[b]Liu Bei", Label(Room + "2/HavePlayer/Name"));
            Assert.Equal("[b]900", Label(Room + "2/HavePlayer/Pwor"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void BarbarianInvasionOutOfItsHoursShowsTheTimeToItsOpening()
        {
            const string Closed = Anchor + "PlayerBreakoutWnd/PlayerBreakoutWnd(Clone)_SanguoWnd/PanelBg/State/Close/";
            Click(MainCity + "barbarianBreakoutBtn");
            Wait(3);
            // While the invasion is closed, only the status request goes out, never the basic info
            // request that the open invasion sends.
            Assert.Contains("<- ReqInvadeStatus", Log);
            Assert.Equal("距离蛮族入侵还有", Label(Closed + "TopLeft/sign"));
            // The countdown is checked only by its shape: four colon-separated fields, the first
            // of any length and the other three of two digits.
            Assert.Matches(@"^\d+:\d\d:\d\d:\d\d$", Label(Closed + "LessTime"));
            Assert.DoesNotContain("<- ReqInvadeBasicInfo", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>
    /// The barbarian invasion while it is open (stubs/GameServer/seed-invasion.json): its map from
    /// the seed, a wave's monster fought through the attack formation to its result.
    /// </summary>
    public class OpenInvasionTests : StandInSession
    {
        private const string Breakout = Anchor + "PlayerBreakoutWnd/PlayerBreakoutWnd(Clone)_SanguoWnd/";
        private const string Result = Anchor + "PVEResultWnd/PVEResultWnd(Clone)_SanguoWnd/";

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor loads seed-invasion.json
        /// and enters as tester01 before every test here.
        /// </summary>
        public OpenInvasionTests() : base("seed-invasion.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void AWavesMonsterIsFoughtToItsResultAndTheMapShowsAgain()
        {
            // With the invasion open, the same city button sends the basic info request and the
            // map shows its wave counter.
            Click(MainCity + "barbarianBreakoutBtn");
            Wait(3);
            Assert.Contains("<- ReqInvadeBasicInfo", Log);
            Assert.Equal("第1/1波", Label(Breakout + "PanelBg/TopLeft/Num"));
            Assert.Equal("[b]2", Label(Breakout + "PanelBg/TopLeft/Board/Data1"));

            // The wave marching on the first lane: its monsters.
            Click(Breakout + "PanelBg/Move/List/1/0/busf/OnClick");
            Wait(2);
            Assert.Contains("<- ReqInvadeWaveInfo (0xFB0B) NGReqInvadeWaveInfo {line=1, waveid=1}", Log);
            Assert.Equal("[b]Meng Huo", Label(Breakout + "PanelNPC/popPanel/PanelShow/Items/0/Item/Name"));

            // The monster's attack button sends the pre-battle request for monster 11, and the
            // attack formation's challenge button then starts the fight.
            Click(Breakout + "PanelNPC/popPanel/PanelShow/Items/0/Item/Atk");
            Wait(2);
            Assert.Contains("<- ReqInvadePreBattle (0xFB0D) NGReqInvadePreBattle {mid=11}", Log);
            Click(Anchor + "AttackEmbattleWnd/AttackEmbattleWnd(Clone)_SanguoWnd/challengeBtn");
            // The longer wait covers the ground request, the playback and the commit.
            Wait(15);
            Assert.Contains("<- ReqInvadeGetGround", Log);
            Assert.Contains("<- ReqInvadeCommitGround", Log);
            Assert.Equal("[b]700", Label(Result + "rewardAttachObj/2/quantity"));

            // Leaving the result returns to the invasion map, still on wave 1 of 1.
            Click(Result + "nextCoustomBtn");
            Wait(5);
            Assert.Equal("第1/1波", Label(Breakout + "PanelBg/TopLeft/Num"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
