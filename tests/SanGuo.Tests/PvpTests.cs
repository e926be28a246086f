/*
 * Drives the game client by tapping UI paths and checks what the arena, top arena and peakedness
 * cup windows show and which requests they send. Each test opens its feature through OpenArena,
 * OpenTopArena or OpenCup, each of which closes the login notice before tapping the entry, then
 * alternates Click, Wait and Label reads. A request counts as sent when its "<- " line appears in
 * Log. A flow that needs a confirmation is checked by asserting the line is absent before the
 * confirm tap and present after it. Every test ends by checking that Log holds no "[Exception]".
 */
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 44-46: the arena, the top arena and the peakedness cup.</summary>
    public class PvpTests : CityTest
    {
        private const string Arena = Anchor + "ArenaWnd/ArenaWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// Each rival is a numbered row under the wrap content, with its labels read through the
        /// row's Child0 entry.
        /// </summary>
        private const string Rivals = Arena + "m_arenaMatch/m_apponentWrapContent/";
        private const string Confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
        private const string Result = Anchor + "PVEResultWnd/PVEResultWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// The floating tip label that refusals write their message to.
        /// </summary>
        private const string Tip = Anchor + "textTipsObj/contentLabel";

        /// <summary>The login notice closed, the city's arena building tapped.</summary>
        private void OpenArena()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_arena");
            // The three-unit wait gives the arena window time to open before its labels are read.
            Wait(3);
        }

        /// <summary>
        /// Returns the name of the UISprite on the object at the path; used where a result is shown
        /// by which image is set rather than by text.
        /// </summary>
        private static string Sprite(string path)
        {
            return Find(path).GetComponent<UISprite>().spriteName;
        }

        [Fact]
        public void ArenaChallengeIsBoughtFirstThenItsFightRaisesTheRank()
        {
            OpenArena();
            Assert.Equal("[b]Cao Cao", Label(Rivals + "0/Child0/m_name"));
            Assert.Equal("[b]3", Label(Rivals + "0/Child0/m_ranking"));
            Assert.Equal("[b]5", Label(Rivals + "2/Child0/m_ranking"));
            Assert.Equal("[b]1200", Label(Arena + "m_shengwang"));
            // The player starts with no challenges left, which is what makes the fight button ask
            // for a purchase below.
            Assert.Equal("剩余挑战次数：[-][5e2e09]0", Label(Arena + "m_promotedValue"));

            // No challenge left: buying one is asked first and nothing is sent.
            Click(Rivals + "0/Child0/m_fightButton");
            Wait(1);
            Assert.Equal("[F9F3C9][b]是否花费20钻石购买1次挑战次数？", Label(Confirm + "Text"));
            // No embattle window opens yet, so the fight path is held back until a challenge
            // exists.
            Assert.Null(EngineHost.FindByPath(Anchor + "AttackEmbattleWnd"));
            Assert.DoesNotContain("<- ReqPayFighttimes", Log);
            Click(Confirm + "Btn1");
            Wait(1);
            Assert.Contains("<- ReqPayFighttimes (0xBE13) NGReqAckPayFighttimes {times=1}", Log);
            // Confirming sends one purchase with times=1, and the remaining count goes from 0 to
            // 1.
            Assert.Equal("剩余挑战次数：[-][5e2e09]1", Label(Arena + "m_promotedValue"));

            Click(Rivals + "0/Child0/m_fightButton");
            Wait(2);
            Assert.Equal("[b]Cao Cao[-]", Label(Anchor + "AttackEmbattleWnd/AttackEmbattleWnd(Clone)_SanguoWnd/defendObj/Name"));
            Click(Anchor + "AttackEmbattleWnd/AttackEmbattleWnd(Clone)_SanguoWnd/challengeBtn");
            // The long wait lets the fight play out before the result window's reward quantity is
            // read.
            Wait(12);
            // The request names the first rival row's rank 3 and Cao Cao's user id 10002.
            Assert.Contains("<- ReqArenaBattle (0xBE05) NGReqArenaBattle {costType=0, rank=3, userID=10002}", Log);
            Assert.Equal("[b]700", Label(Result + "rewardAttachObj/2/quantity"));

            // Back in the arena: the player took Cao Cao's place.
            Click(Result + "nextCoustomBtn");
            Wait(4);
            Assert.Equal("[b]Liu Bei", Label(Rivals + "0/Child0/m_name"));
            Assert.Equal("[b]3", Label(Rivals + "0/Child0/m_ranking"));
            // Prestige rises from 1200 to 1250 after the win, and row 0 now lists Liu Bei at rank
            // 3.
            Assert.Equal("[b]1250", Label(Arena + "m_shengwang"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ArenaRecordReplaysAndAZoneRanksWithItsRewards()
        {
            OpenArena();
            Click(Arena + "m_tabRecordBg");
            Wait(1);
            const string Record = Arena + "m_arenaRecord/m_resultWrapContent/0/Child0/";
            Assert.Equal("[b]Sun Quan", Label(Record + "m_name"));
            Assert.Equal("[b]2小时前", Label(Record + "m_timeTip"));
            // The record's outcome is shown only by the down sprite, so Sprite reads the image
            // name rather than a label.
            Assert.Equal("Sanguo_UI_Bleitai_down", Sprite(Record + "m_UpDownMask"));
            Click(Record + "SeeRecord");
            Wait(2);
            Assert.Contains("<- ReqArenaSingleRecordReport (0xBE09) NGReqSingleRecordReport {reportID=9002}", Log);
            // The battle HUD object appearing is taken as the replay having started.
            Assert.NotNull(Find("Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)"));

            // A replay gives no result of its own: it ends back in the arena.
            Wait(12);
            // The zone tab is tapped right after the replay's wait, which checks that the replay
            // returned to the arena window.
            Click(Arena + "m_tabZoneBg");
            Click(Arena + "m_arenaZone/m_zones2");
            Wait(2);
            const string Ranks = Arena + "m_arenaZone/m_arenaZoneMore/";
            Assert.Equal("[b]名将赛区", Label(Ranks + "m_title"));
            Assert.Equal("[b]Cao Cao", Label(Ranks + "m_rankWrapContent/0/Child0/m_name"));
            Assert.Equal("[b]8000", Label(Ranks + "m_rankWrapContent/0/Child0/m_goldValue"));
            // Zone 2's first and third rows show 8000 and 6000 gold.
            Assert.Equal("[b]6000", Label(Ranks + "m_rankWrapContent/2/Child0/m_goldValue"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AZoneRanksItsRowsWhereNoRewardTierCoversThem()
        {
            OpenArena();
            // Zone 2 has no reward table; zone 1's one tier starts at rank 2, so rank 1 has none.
            SanGuo.DB.DBStore.instance.getArena(2).RankRewardID = -1;
            SanGuo.DB.DBStore.instance.getArenaReward(1).Rank = 2;
            const string Ranks = Arena + "m_arenaZone/m_arenaZoneMore/m_rankWrapContent/";
            Click(Arena + "m_tabZoneBg");
            Click(Arena + "m_arenaZone/m_zones1");
            Wait(2);
            // Rows of zone 1 still show their names though no reward is found for them, and zone 0
            // opened afterwards still reads its own tier, 3000 for row 1.
            Assert.Equal("[b]Cao Cao", Label(Ranks + "0/Child0/m_name"));
            Assert.Equal("[b]Liu Bei", Label(Ranks + "2/Child0/m_name"));
            Click(Arena + "m_arenaZone/m_zones0");
            Wait(2);
            Assert.Equal("[b]3000", Label(Ranks + "1/Child0/m_goldValue"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        private const string Top = Anchor + "TopArenaMainWnd/TopArenaMainWnd(Clone)_SanguoWnd/";

        /// <summary>The login notice closed, the city's top arena building tapped.</summary>
        private void OpenTopArena()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_PeakArena");
            Wait(3);
        }

        [Fact]
        public void TopArenaChallengeOfARivalPlaysItsRoundsAndRaisesTheRank()
        {
            OpenTopArena();
            Assert.Equal("普通赛区", Label(Top + "zoneName"));
            Assert.Equal("[b]8", Label(Top + "rankNum"));
            Assert.Equal("每小时收益：30", Label(Top + "earnings"));
            Assert.Equal("[b]3", Label(Top + "fightCount"));
            // The first team's hero level, 12, is read from its icon before any fight.
            Assert.Equal("[b]12", Label(Top + "oneEmbattleS0/IconPar/IconThick(Clone)/newLv"));

            Click(Top + "challengeBtn");
            Wait(2);
            const string Rival = Anchor + "TopPVPRivalWnd/TopPVPRivalWnd(Clone)_SanguoWnd/m_puiWrap/0/Item/";
            Assert.Equal("[b]Cao Cao", Label(Rival + "m_name"));
            Assert.Equal("[b]5", Label(Rival + "m_rank"));
            Assert.Equal("[b]12", Label(Rival + "m_wins"));
            Click(Rival + "m_challenge");
            Wait(2);
            Assert.Equal("[b]Cao Cao", Label(Anchor + "TopArenaBattleEmbattleWnd/TopArenaBattleEmbattleWnd(Clone)_SanguoWnd/enemyName"));
            Click(Anchor + "TopArenaBattleEmbattleWnd/TopArenaBattleEmbattleWnd(Clone)_SanguoWnd/combatBtn");
            Wait(10);
            // Contains matches only a prefix of the request, so the fields after byUpgradeFight
            // are not pinned.
            Assert.Contains("<- TopArenaReqFightTarget (0xDC09) NGTopArenaReqFightTarget {dwTargetRank=5, dwTargetUserId=10002, byUpgradeFight=1", Log);
            const string Round = Anchor + "TopBattleOneEndWnd/TopBattleOneEndWnd(Clone)_SanguoWnd/";
            Assert.Equal("第一场", Label(Round + "Round"));
            // Round one's win is shown by the win sprite, not by text.
            Assert.Equal("Sanguo_UI_Bleitai_win", Sprite(Round + "Result"));
            // The fight's player plates: the player's portrait is an official avatar, no hero, and his plate still shows him.
            Assert.Equal("[b][b]Liu Bei", Label("Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)/mHeroInfoForTopArenaLeft/Name"));

            // A tap on round one's window plays round two, with its own window.
            Click(Anchor + "TopBattleOneEndWnd/TopBattleOneEndWnd(Clone)_SanguoWnd");
            Wait(5);
            Assert.Equal("第二场", Label(Round + "Round"));

            // The fight over, a tap leaves it for the top arena: the new rank and the fight's result.
            Click(Anchor + "TopBattleOneEndWnd/TopBattleOneEndWnd(Clone)_SanguoWnd");
            Wait(4);
            // The rank moves from 8 to the beaten rival's 5, and challenges left go from 3 to 2.
            Assert.Equal("[b]5", Label(Top + "rankNum"));
            Assert.Equal("[b]2", Label(Top + "fightCount"));
            Assert.Equal("[b]X20", Label(Anchor + "TopArenaEndWnd/TopArenaEndWnd(Clone)_SanguoWnd/reultS0/Num"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TopArenaSwapsNoEmptyTeamAndBuysAChallengeOnlyOnceItsPriceIsConfirmed()
        {
            OpenTopArena();
            // Three of the five teams are empty: swapping is refused and nothing is saved.
            Click(Top + "cutBtn");
            // The tip shows at once, with no Wait, and no save request follows.
            Assert.Equal("有阵容为空，无法调整阵容顺序", Label(Tip));
            Assert.DoesNotContain("<- TopArenaReqSaveTeamInfo", Log);

            // The first challenge bought costs the first row of its price table, asked first.
            Click(Top + "buySumBtn");
            Wait(1);
            Assert.Equal("[F9F3C9][b]是否花费20钻石购买1次挑战次数？", Label(Confirm + "Text"));
            Assert.DoesNotContain("<- ReqTopArenaBuyFightCount", Log);
            Click(Confirm + "Btn1");
            Wait(1);
            Assert.Contains("<- ReqTopArenaBuyFightCount", Log);
            // Buying adds one challenge, so 3 becomes 4.
            Assert.Equal("[b]4", Label(Top + "fightCount"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TopArenaRanksLogAndHeroCoinsShow()
        {
            OpenTopArena();
            Assert.Equal("[b]120", Label(Top + "severEarnings"));
            Click(Top + "getBtn");
            Wait(1);
            Assert.Contains("<- TopArenaReqHeroCoin", Log);
            // Claiming empties the server earnings, from 120 to 0.
            Assert.Equal("[b]0", Label(Top + "severEarnings"));

            Click(Top + "rankBtn");
            Wait(2);
            const string Rank = Anchor + "TopPVPRankWnd/TopPVPRankWnd(Clone)_SanguoWnd/";
            Assert.Equal("[b]Zhou Yu", Label(Rank + "m_puiWarp/0/Item/m_name"));
            // The user's own rank in the rank window matches the 8 shown on the main top arena
            // window.
            Assert.Equal("[b]8", Label(Rank + "m_myrank/m_rank"));
            Click(Rank + "m_closeBtn");

            Click(Top + "fightLogBtn");
            Wait(2);
            const string Log0 = Anchor + "TopPVPRecordWnd/TopPVPRecordWnd(Clone)_SanguoWnd/m_puiwarp1/0/Item/";
            Assert.Equal("[b]Sun Quan", Label(Log0 + "m_name"));
            Assert.Equal("[b]1小时前", Label(Log0 + "m_timeTip"));
            Click(Log0 + "m_seeresult");
            Wait(2);
            // Opening the log's first record asks for report 7001.
            Assert.Contains("<- TopArenaReqFightReport (0xDC13) NGTopArenaReqFightReport {dwIndex=7001}", Log);
            Assert.NotNull(Find("Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)"));

            // The replay's two rounds, a tap on each round's window; the last leaves it for the top arena again.
            Wait(10);
            Click(Anchor + "TopBattleOneEndWnd/TopBattleOneEndWnd(Clone)_SanguoWnd");
            Wait(5);
            Click(Anchor + "TopBattleOneEndWnd/TopBattleOneEndWnd(Clone)_SanguoWnd");
            Wait(4);
            // The zone name is read again to check that the replay's last tap returned to the top
            // arena.
            Assert.Equal("普通赛区", Label(Top + "zoneName"));
            Assert.DoesNotContain("[Exception]", Log);
        }
        private const string Cup = Anchor + "PeakednessLobbyWnd/PeakednessLobbyWnd(Clone)_SanguoWnd/";

        /// <summary>The login notice closed, the main screen's peakedness cup button tapped.</summary>
        private void OpenCup()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            // Unlike the arena entries, the cup is opened from the main city's button, not from a
            // building in MainScene.
            Click(MainCity + "topMatchBtn");
            Wait(3);
        }

        [Fact]
        public void PeakednessCupBetIsPlacedAndABetAboveTheSilverIsNot()
        {
            OpenCup();
            Assert.Equal("竞猜阶段，距离比赛开始：", Label(Cup + "BG/Top/Tips"));
            Click(Cup + "GroupWnd/Bottom/Bet");
            Wait(2);
            const string Bets = Anchor + "PeakednessBetInfoWnd/PeakednessBetInfoWnd(Clone)_SanguoWnd/Logbuch/";
            Assert.Equal("[b][4e320d]Cao Cao", Label(Bets + "1/Name"));
            Assert.Equal("[b][905f34]5000", Label(Bets + "1/CoinNum"));

            Click(Bets + "2/IconPar");
            Wait(2);
            const string Rival = Anchor + "PeakednessBetWnd/PeakednessBetWnd(Clone)_SanguoWnd/Bet/BetPanel/Grid/0/Item0/";
            Assert.Equal("[b][673e25]Sun Quan", Label(Rival + "Name"));
            Assert.Equal("[b][ff3131]60000", Label(Rival + "Down/Big"));
            // The big stake is above the 50000 silver held: the silver purchase is offered instead.
            Click(Rival + "Down/BigBtn");
            Wait(1);
            // No bet request is sent; the coin purchase window opens instead.
            Assert.DoesNotContain("<- ReqBetDo", Log);
            Assert.NotNull(Find(Anchor + "CoinBuyUseTipsWnd/CoinBuyUseTipsWnd(Clone)_SanguoWnd"));

            Click(Rival + "Down/LittleBtn");
            Wait(2);
            // The little stake goes out with betlevel 0 for Sun Quan, user 10003.
            Assert.Contains("<- ReqBetDo (0xEB11) NGReqBetDo {betlevel=0, bettype=1, uid=10003}", Log);
            Assert.Equal("[b][4e320d]Sun Quan", Label(Bets + "2/Name"));
            // Silver drops from 50000 to 45000, so the little stake cost 5000.
            Assert.Equal("[b]45000", Label(MainCity + "silver"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void PeakednessCupSignUpSendsTheLineupAndTheBattleLogReplays()
        {
            OpenCup();
            Click(Cup + "GroupWnd/BottomLeft/Embattle");
            Wait(2);
            const string Lineup = Anchor + "PeakednessEmbattleWnd/PeakednessEmbattleWnd(Clone)_SanguoWnd/";
            Assert.Equal("[b]12", Label(Lineup + "efpOne0/heroItem(Clone)/Btn/newLv"));
            Click(Lineup + "saveBtn");
            Wait(2);
            // Only the start of the forms list is matched: the first two forms carry heroes 10001
            // and 10002 in their id2 slot.
            Assert.Contains("<- ReqSingUp (0xEB03) NGReqSignUp {forms=[{id1=0, id2=10001, id3=0, id4=0, id5=0, id6=0}, {id1=0, id2=10002,", Log);
            // Saving closes the lineup window.
            Assert.Null(EngineHost.FindByPath(Anchor + "PeakednessEmbattleWnd"));

            Click(Cup + "GroupWnd/BottomRight/MyGameBtn");
            Wait(2);
            const string Battle = Cup + "MyBattle/Logbuch/LogbuchPanel/Grid/0/";
            Assert.Equal("[b]Sun Quan", Label(Battle + "Item/PlayerPar/Def/Name"));
            Assert.Equal("[b]1:0", Label(Battle + "Item/PlayerPar/Win"));
            Click(Battle + "Item0/LogPar/Video");
            Wait(1);
            // The battle log's video asks for report 301 and starts a battle HUD.
            Assert.Contains("<- ReqFightReport (0xEB0F) NGReqPeakednessFightReport {reportid=301}", Log);
            Assert.NotNull(Find("Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)"));
            Wait(10);
            // After the replay the same row is read again, which checks that the cup's battle log
            // is back on screen.
            Assert.Equal("[b]Sun Quan", Label(Battle + "Item/PlayerPar/Def/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
