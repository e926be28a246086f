/*
 * Walks the sample seed's player through the camp features, from joining a camp to the hall,
 * turntable, camp through, grain transport, mines, rankings and war map. It clicks controls by
 * scene path and checks labels and the request lines in Log. Every test but the first starts with
 * JoinCamp, which closes the login notice, opens the camp choice from a main scene object and
 * confirms the preselected camp, so each feature is reached from the hall. TapCart finds a grain
 * cart by its owner's label rather than by its position. Refusals are checked as a tip with no
 * matching request in the log.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// Jobs 47-53: the camp as the sample seed's player meets it: choosing a camp (camp 2, the
    /// fewest, recommended; camp 3 too full), the camp main hall with its offices, shop and
    /// turntable, the grain transport, the mines, the camp through, the nation war map and the
    /// brawl.
    /// </summary>
    public class CampTests : CityTest
    {
        private const string Notice = Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/";
        private const string Choose = Anchor + "PlayerCampWnd/PlayerCampWnd(Clone)_SanguoWnd/";
        private const string Hall = Anchor + "PlayerCampMainWnd/PlayerCampMainWnd(Clone)_SanguoWnd/";
        private const string Confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
        private const string Through = Anchor + "NewCampThroughWnd/NewCampThroughWnd(Clone)_SanguoWnd/";
        private const string Grain = Anchor + "CampGrainWnd/CampGrainWnd(Clone)_SanguoWnd/";
        private const string Rank = Anchor + "CampRankWnd/CampRankWnd(Clone)_SanguoWnd/";
        private const string Mines = Anchor + "CampResWnd/CampResWnd(Clone)_SanguoWnd/";
        private const string War = Anchor + "PlayerCampNewBattleWnd/PlayerCampNewBattleWnd(Clone)_SanguoWnd/";
        private const string Tip = Anchor + "textTipsObj/contentLabel";
        private const string Turntable = Anchor + "PlayerCampTurntableWnd/PlayerCampTurntableWnd(Clone)_SanguoWnd/";
        private const string TaskRows = Anchor + "TaskWnd/TaskWnd(Clone)_SanguoWnd/m_taskMgr/m_resultWrapContent/";

        [Fact]
        public void TheRecommendedCampIsJoinedAndAFullOneRefused()
        {
            OpenCampChoice();
            // The choice window opens with camp 2 selected: its count reads 80 and its background
            // is active, so Choose11 confirms camp 2 without a pick.
            Assert.Equal("当前人数：80", Label(Choose + "Case/Show/Text"));
            Assert.True(Find(Choose + "2/Background").activeSelf);
            Click(Choose + "Choose11");
            Wait(1);
            // Only the end of the confirmation text is compared.
            Assert.EndsWith("确定加入蜀国吗？", Label(Confirm + "Text"));
            Click(Confirm + "Btn1");
            Wait(2);
            Assert.Contains("<- ReqCampJoin (0xC403) NGReqCampJoin {campId=2, flag=1}", Log);
            Assert.Equal("蜀", Label(Hall + "Anchor/Tips"));

            // Changing camp: camp 3 holds 200 of the 500, above its share (0.35).
            Click(Hall + "Btn2");
            Wait(2);
            // Worked example: 200 of 500 is 0.4, above the 0.35 share, so the join is refused with
            // the tip.
            Click(Choose + "3/Choose1");
            Click(Choose + "Choose11");
            Assert.Equal("该阵营人数过多，请选择其他阵营", Label(Tip));
            // The log must hold exactly one join line, the accepted camp 2 join, so the refused
            // camp 3 added none.
            Assert.Single(Regex.Matches(Log, "<- ReqCampJoin"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheMainHallShowsItsActivitiesOfficesAndShop()
        {
            JoinCamp();
            // Hall slot 0 leads to the camp through and slot 1 to the mines. The later tests open
            // slot 2 for the grain transport and slot 3 for the war map.
            Assert.Equal("[b][i]过关斩将", Label(Hall + "CampShow/0/SpriteBG1/Label1"));
            Assert.Equal("[b][i]矿场", Label(Hall + "CampShow/1/SpriteBG1/Label1"));
            // Office rows carry colour tags: row 0 holds the top office with Sun Quan, and row 1
            // the player.
            Assert.Equal("[b][D30900]君主", Label(Hall + "Rank/wrap/0/Label1"));
            Assert.Equal("[b][513B2D]Sun Quan", Label(Hall + "Rank/wrap/0/Label2"));
            Assert.Equal("[b][513B2D]Liu Bei", Label(Hall + "Rank/wrap/1/Label2"));
            // StartsWith is used because the player's office label goes on past the office name.
            Assert.StartsWith("[b][448300]校尉", Label(Hall + "Text2"));

            // The camp shop is sent as shop type 6 in the shop data request.
            Click(Hall + "BtnShop");
            Wait(2);
            Assert.Contains("<- ReqShopDataGet (0xBD01) NGReqShopData {nShopType=6}", Log);
            // The lookup alone is the check here; its result is not used.
            Find(Anchor + "PlayerShopWnd/PlayerShopWnd(Clone)_SanguoWnd/wrap/0/Item/Name");
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheTurntableTaskLeadsToTheTurntableWhichRolls()
        {
            // The hall leaves the turntable out of its activities; the daily task's link walks to
            // the camp's NPC and opens the hall, then the turntable on it.
            JoinCamp();
            // The hall is closed first so that the task window opens from the city.
            Click(Hall + "CloseBtn");
            Click(MainCity + "taskBtn");
            Wait(2);
            Assert.Equal("国家转盘", Label(TaskRows + "2/Child0/m_taskName"));
            Click(TaskRows + "2/Child0/m_goBtn");
            Wait(8);
            // Opening the turntable asks for its items with version 0.
            Assert.Contains("<- ReqCampTurnItems (0xC501) NGReqCampTurnItems {version=0}", Log);
            Assert.Equal("[b]8", Label(Turntable + "ItemNum"));
            Assert.Equal("01:00:00", Label(Turntable + "Time"));
            // Slot 1 is checked by its icon's sprite name, not by a label.
            Assert.Equal("SG_Item_20002", Find(Turntable + "wrap/1/Item/Icon/BtnIcon/icon").GetComponent<UISprite>().spriteName);

            // One roll sends the roll request. The turn count then reads 3, and the item count
            // drops from 8 to 7.
            Click(Turntable + "RollBtn");
            Wait(1);
            Assert.Contains("<- ReqCampTurnRoll", Log);
            Assert.Equal("[b]3", Label(Turntable + "TurnCount"));
            Assert.Equal("[b]7", Label(Turntable + "ItemNum"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ACampThroughCardFlippedPassesTheStage()
        {
            JoinCamp();
            // The instruction window opens over the camp through and is closed before its labels
            // are read.
            Click(Hall + "CampShow/0/Choose1");
            Wait(4);
            Assert.Equal("过关斩将", Label(Anchor + "CampInstructionWnd/CampInstructionWnd(Clone)_SanguoWnd/Title"));
            Click(Anchor + "CampInstructionWnd/CampInstructionWnd(Clone)_SanguoWnd/CloseBtn");
            Assert.Equal("第1/3关", Label(Through + "titleLabel"));
            Assert.Equal("免费", Label(Through + "oneCardCostLabel"));
            Assert.Equal("剩余次数：3", Label(Through + "remainTimeLabel"));
            // A reset while flips are left tips and is not sent.
            Click(Through + "resetBtn");
            Assert.Equal("还有翻牌次数，无需重置", Label(Tip));

            // The reward button leads to the card scene. Card object 2 under CampThroughScene is
            // flipped and sent as pos 3.
            Click(Through + "infoWnd/rewardBtn");
            Wait(2);
            Click("CampThroughScene/2");
            Wait(3);
            Assert.Contains("<- ReqStartCampThrough (0xC803) NGReqStartCampThrough {pos=3, tollgateID=1, type=0}", Log);
            Find(Through + "levelWinRewardAttachObj/20001");
            Assert.Equal("[b]20", Label(Through + "nationContributeLabel"));
            // The flip spends a try, taking the count from 3 to 2. Collecting the win then moves
            // to stage 2 of 3, where a card costs 10 instead of nothing.
            Assert.Equal("剩余次数：2", Label(Through + "remainTimeLabel"));
            Click(Through + "levelWinGetRewardBtn");
            Wait(1);
            Assert.Equal("第2/3关", Label(Through + "titleLabel"));
            Assert.Equal("消耗：10", Label(Through + "oneCardCostLabel"));
            // No reset is logged at all: neither the refused one nor one after the flip.
            Assert.DoesNotContain("<- ReqResetCampThrough", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AGrainCartIsRobbedInAFightAndTheRankingsShow()
        {
            JoinCamp();
            Click(Hall + "CampShow/2/Choose1");
            Wait(4);
            // The grain window opens with one rob left.
            Assert.Equal("剩余抢夺次数：1", Label(Grain + "MainWindow/TopLeft/LessTime"));

            // Sun Quan's cart was robbed to its cap: a tip, nothing sent.
            TapCart("Sun Quan");
            Assert.Equal("[b]Sun Quan", Label(Grain + "m_otherCar/m_name"));
            Click(Grain + "m_otherCar/RobBtn");
            Assert.Equal("该粮车被抢次数已满", Label(Tip));
            Click(Grain + "m_otherCar/CloseBtn");

            TapCart("Cao Cao");
            // Cao Cao's cart shows power 5200. Robbing it goes through the defend formation's
            // combat button.
            Assert.Equal("[b]5200", Label(Grain + "m_otherCar/m_fightValue"));
            Click(Grain + "m_otherCar/RobBtn");
            Wait(2);
            Click(Anchor + "EmbattleSceneWnd/EmbattleSceneWnd(Clone)_SanguoWnd/DefendWnd/Lift/CombatBtn");
            Wait(2);
            // Cao Cao's cart is sent as role 10002 in the rob request.
            Assert.Contains("<- ReqCampGrainRob (0xC609) NGReqCampGrainRob {costType=0, roleId=10002}", Log);
            // The HUD lookup confirms the fight started before the long wait lets it play.
            Find("Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)");
            Wait(12);
            // The log must hold one rob only, because the refused tap on Sun Quan's cart sent
            // none.
            Assert.Single(Regex.Matches(Log, "<- ReqCampGrainRob"));

            Click(Grain + "mRankingButton");
            Wait(2);
            // Row 0 of both lists is the player's camp and the player, with self rank 1.
            Assert.Equal("[b]蜀", Label(Rank + "CampWrap/0/Item/Name"));
            Assert.Equal("[b]Liu Bei", Label(Rank + "RoleWrap/0/Item/Name"));
            Assert.Equal("[b]1", Label(Rank + "SelfRank"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>A tap on the grain road's cart whose label names its owner.</summary>
        private void TapCart(string owner)
        {
            // Each cart's name label is compared with the owner wrapped in the [b] tag, and the
            // first match is clicked. UICamera.Click must report true, and an owner with no cart
            // fails the test instead of clicking nothing.
            Transform carts = Find(Grain + "m_carsParent").transform;
            for (int i = 0; i < carts.childCount; i++)
            {
                Transform cart = carts.GetChild(i);
                if (cart.Find("m_name").GetComponent<UILabel>().text == "[b]" + owner)
                {
                    Assert.True(UICamera.Click(cart.gameObject));
                    Wait(1);
                    return;
                }
            }
            Assert.Fail("no cart of " + owner);
        }

        [Fact]
        public void TheMinesAreHarvestedTakenUpgradedAndSpedUp()
        {
            JoinCamp();
            Click(Hall + "CampShow/1/Choose1");
            Wait(4);
            Assert.Equal("银矿 Lv.1", Label(Mines + "CampResMain/Mine/1/Text"));
            // Mine 3 is locked by level: its error button shows the level, and a click only raises
            // the tip.
            Assert.Equal("30级开启", Label(Mines + "CampResMain/Mine/3/BtnError/Text"));
            Click(Mines + "CampResMain/Mine/3/BtnError");
            Assert.Equal("（30级开启）", Label(Tip));

            // Harvesting mine 1 shows the bag tip with one item, which is closed before the next
            // mine is used.
            Click(Mines + "CampResMain/Mine/1/Get");
            Wait(2);
            Assert.Contains("<- ReqMineHarvest (0xC705) NGReqMineHarvest {mineid=1}", Log);
            Assert.Equal("x1", Label(Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd/wrap/0/Item/Count"));
            Click(Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd/SureBtn");

            Click(Mines + "CampResMain/Mine/2/BtnCollect");
            Wait(1);
            Assert.Equal("宝石矿 Lv.1", Label(Mines + "CampResMain/Mine/2/Text"));

            // The menu's first button opens the level-up panel for mine 1. Its hourly output is
            // read before the upgrade is sent.
            Click(Mines + "CampResMain/Mine/1/MoveTest/BtnOpen");
            Click(Mines + "CampResMain/Mine/1/MoveTest/Btn1");
            Assert.Equal("每小时产出3000银币", Label(Mines + "CampResUpLv/Main/TexDate1"));
            Click(Mines + "CampResUpLv/Main/BtnUpLv");
            Wait(1);
            Assert.Contains("<- ReqMineLevelUp (0xC707) NGReqMineLevelUp {mineid=1}", Log);

            // The long speed-up costs 500 diamonds, more than the 300 held: the recharge dialog, nothing sent.
            Click(Mines + "CampResMain/Mine/1/MoveTest/BtnOpen");
            Click(Mines + "CampResMain/Mine/1/MoveTest/Btn2");
            Click(Mines + "CampResSpeed/Main/BtnSpeed2");
            Wait(1);
            Assert.EndsWith("钻石不足，是否前往充值？", Label(Confirm + "Text"));
            Assert.DoesNotContain("<- ReqMineSpeedUp", Log);
            // The short speed-up is sent as type 1, and mine 1's label gains a suffix.
            Click(Mines + "CampResSpeed/Main/BtnSpeed1");
            Wait(1);
            Assert.Contains("<- ReqMineSpeedUp (0xC709) NGReqMineSpeedUp {mineid=1, type=1}", Log);
            Assert.Equal("银矿 Lv.1（加速中）", Label(Mines + "CampResMain/Mine/1/Text"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheWarMapShowsItsCitiesAndTasks()
        {
            JoinCamp();
            Click(Hall + "CampShow/3/Choose1");
            Wait(3);
            // The war map's init request lists form ids 60, 61 and 62.
            Assert.Contains("<- ReqCampNewBattleInitData (0xC915) NGReqCampNewBattleInitData {formid=[60, 61, 62]}", Log);
            Assert.Equal("[b]许昌", Label(War + "PanelBg/Move/AStarPaths/2/Label"));
            // Path node 2's city name is the one the nation task's tip names below.
            Assert.Equal("[b]1/25", Label(War + "PanelBg/TopRight/Num/Num"));

            Click(War + "PanelBg/TopLeft/BtnTask");
            Wait(1);
            Assert.Equal("攻占许昌", Label(War + "PanelTask/Tips"));
            // Taking the nation task's reward sends its gift request.
            Click(War + "PanelTask/PanelReward/Reward/BtnGetReward");
            Wait(1);
            Assert.Contains("<- ReqCampNewBattleNationalTaskGetGift", Log);

            // Changing the own task costs 500 diamonds, more than the 300 held: the recharge dialog, nothing sent.
            Click(War + "PanelTask/BtnCloseTask");
            Click(War + "PanelBg/TopLeft/BtnSelfTask");
            Wait(1);
            Assert.Equal("攻占城池（1/3）", Label(War + "PanelTask/text"));
            Click(War + "PanelTask/BtnGiveUpTask");
            Wait(1);
            Assert.EndsWith("钻石不足，是否前往充值？", Label(Confirm + "Text"));
            // The trailing space limits the search to that exact request name, so a longer name
            // starting the same way does not count.
            Assert.DoesNotContain("<- ReqCampNewBattleSelfTaskGet ", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheMinesRankingListsTheCampsAndPlayers()
        {
            JoinCamp();
            Click(Hall + "CampShow/1/Choose1");
            Wait(4);
            Click(Mines + "RankingButton");
            Wait(2);
            // The mines ranking asks for activity 3 and camp 2, the camp joined in JoinCamp.
            Assert.Contains("<- ReqCampActRoleRank (0xC40B) NGReqCampActRoleRank {actId=3, campId=2, version=0}", Log);
            Assert.Equal("[b]魏", Label(Rank + "CampWrap/1/Item/Name"));
            Assert.Equal("[b]900", Label(Rank + "CampWrap/1/Item/Score"));
            Assert.Equal("[b]Sun Quan", Label(Rank + "RoleWrap/1/Item/Name"));
            Assert.Equal("[b]300", Label(Rank + "SelfScore"));
            Click(Rank + "CloseBtn");
            Wait(1);
            // After the close, FindByPath no longer finds the ranking window.
            Assert.Null(EngineHost.FindByPath(Anchor + "CampRankWnd/CampRankWnd(Clone)_SanguoWnd"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        private void OpenCampChoice()
        {
            // The login notice is closed before the main scene's object is clicked to open the
            // camp choice.
            Click(Notice + "sureBtn");
            Wait(1);
            Click("MainScene/procedure_need_team");
            Wait(2);
        }

        /// <summary>The recommended camp (2) joined from the city building: the main hall opens.</summary>
        private void JoinCamp()
        {
            OpenCampChoice();
            // No camp is picked here: Choose11 confirms the preselected camp 2, and the
            // confirmation's first button sends the join.
            Click(Choose + "Choose11");
            Wait(1);
            Click(Confirm + "Btn1");
            Wait(3);
        }
    }
}
