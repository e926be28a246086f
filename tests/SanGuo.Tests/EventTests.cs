/*
 * Event and draw windows are driven through the game's UI: each test clicks scene objects by path,
 * waits, then reads labels and the log. The log's "<- " lines record requests sent, so each test
 * checks which requests went out, and with which fields. The guard tests assert that a tip or
 * confirmation appeared and that no request was logged. EventTests starts from the main city of
 * its base class. The other three classes each pass a seed file to their base constructor and
 * enter the game as "tester01" before every test, since xUnit builds a new instance per test.
 */
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 74-80: the events and draws, as the sample seed's player reaches them from the main city.</summary>
    public class EventTests : CityTest
    {
        /// <summary>
        /// Each window path is Anchor, the window's folder and its "(Clone)_SanguoWnd" instance.
        /// The trailing slash lets child paths be appended directly.
        /// </summary>
        const string Promotions = Anchor + "PromotionsWnd/PromotionsWnd(Clone)_SanguoWnd/";
        const string Lottery = Anchor + "LotteryWnd/LotteryWnd(Clone)_SanguoWnd/";
        const string Turntable = Anchor + "PlayerTurntableWnd/PlayerTurntableWnd(Clone)_SanguoWnd/";
        const string SnowMan = Anchor + "SnowManWnd/SnowManWnd(Clone)_SanguoWnd/";
        const string WareFare = Anchor + "WareFareWnd/WareFareWnd(Clone)_SanguoWnd/";
        const string TalentCard = Anchor + "TalentChooseCardWnd/TalentChooseCardWnd(Clone)_SanguoWnd/";
        const string MagicalBox = Anchor + "MagicalBoxWnd/MagicalBoxWnd(Clone)_SanguoWnd/";
        const string Confirmation = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
        const string MagicalBook = Anchor + "MagicalBookWnd/MagicalBookWnd(Clone)_SanguoWnd/";
        const string Rank = Anchor + "GuildWarRankWnd/GuildWarRankWnd(Clone)_SanguoWnd/";

        [Fact]
        public void PromotionsListTheEventsAndClaimTheDailyLoginGift()
        {
            // The button's Sprite child is checked first, so a missing button fails here rather
            // than at the click.
            Assert.NotNull(EngineHost.FindByPath(MainCity + "promotionsBtn/Sprite"));
            Click(MainCity + "promotionsBtn");
            Wait(1f);

            // Wrap items are addressed as row/item. Row 2 item 10 is the limited-time exchange
            // that the next test opens.
            Assert.Equal("[b]每日登录有礼", Label(Promotions + "wrapContent/0/0/Name"));
            Assert.Equal("[b]限时兑换", Label(Promotions + "wrapContent/2/10/Name"));
            // "2/3" is the daily login progress; row 1's Acquisition button is the one claimed
            // below.
            Assert.Equal("[b]2/3", Label(Promotions + "dailyWrapContent/2/Schedule/Sum"));
            Click(Promotions + "dailyWrapContent/1/Acquisition");
            Wait(1f);

            // The whole logged line is matched (name, hex id and the fields in braces), so it pins
            // days=2 and type=1 exactly.
            Assert.Contains("<- ReqGetDailyLoginGift (0xD709) NGReqGetDailyLoginGift {days=2, type=1}", Log);
            // After the reply the row shows Acquired and drops its Acquisition button, which the
            // Null check on the next line confirms.
            Find(Promotions + "dailyWrapContent/1/Acquired");
            Assert.Null(EngineHost.FindByPath(Promotions + "dailyWrapContent/1/Acquisition"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AnExchangeWithoutTheTicketsTipsAndSendsNothing()
        {
            Click(MainCity + "promotionsBtn");
            Wait(1f);
            Click(Promotions + "wrapContent/2/10");
            Wait(1f);
            // "3/99" shows 3 tickets held against 99 needed, so the exchange below can only tip.
            Assert.Equal("[b]3/99", Label(Promotions + "exchangeWrapContent/1/CostItemIconPar/BtnIcon/quantity"));

            // No Wait follows the click: the tip must already be showing, and no ReqExchangeItem
            // may be logged, so the check runs before any request.
            Click(Promotions + "exchangeWrapContent/1/ExchangeBtn");

            Assert.Equal("道具不足，无法兑换", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqExchangeItem", Log);
        }

        /// <summary>The recharge total's tier not reached links to the recharge list.</summary>
        [Fact]
        public void ARechargeTierNotReachedLinksToTheRechargeList()
        {
            Click(MainCity + "promotionsBtn");
            Wait(1f);
            // Item 1 of row 0 is the recharge-total event, whose tier 1 stands at 60 of 300.
            Click(Promotions + "wrapContent/0/1");
            Wait(1f);
            Assert.Equal("[b]60/300", Label(Promotions + "prepaidWrapContent/1/Schedule/Sum"));

            // Because that tier is not reached, the button opens the VIP recharge list instead of
            // claiming.
            Click(Promotions + "prepaidWrapContent/1/PrepaidBtn");
            Wait(1f);

            Find(Anchor + "PlayerVIPWnd/PlayerVIPWnd(Clone)_SanguoWnd/VIPRecharge/1/Item");
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheLotteryShowsItsBoxAndOpensIt()
        {
            Click(MainCity + "lotteryBtn");
            Wait(1f);
            Assert.Equal("[b]1", Label(Lottery + "m_day"));
            // The white colour code marks the 100-diamond cost as affordable; compare the red 500
            // below.
            Assert.Equal("[b][FFFFFF]100", Label(Lottery + "m_needDiam"));
            Assert.Equal("[b]Cao Cao", Label(Lottery + "m_rollview/1/nameLabel"));
            Assert.NotNull(EngineHost.FindByPath(Lottery + "bg_day"));

            Click(Lottery + "m_lotteryBtn");
            // Six seconds pass so the opening effect finishes before m_getDiamLabel is read.
            Wait(6f);

            Assert.Contains("<- ReqRequestLottery (0xD00D) NGReqRequestLottery {unCurLottery=2}", Log);
            Assert.Equal("[b]88", Label(Lottery + "m_effectWnd/m_getDiamLabel"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ALotteryBoxDearerThanTheDiamondsAsksToRechargeAndSendsNothing()
        {
            Click(MainCity + "lotteryBtn");
            Wait(1f);
            Click(Lottery + "m_lotteryBtn");
            Wait(6f);
            Click(Lottery + "m_effectWnd/m_close");
            // After one box the next costs 500, shown in red because the diamonds no longer cover
            // it.
            Assert.Equal("[b][ff0000]500", Label(Lottery + "m_needDiam"));

            Click(Lottery + "m_lotteryBtn");
            Wait(1f);

            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Confirmation + "Text"));
            // Assert.Single counts the log's matches: the only ReqRequestLottery is the first
            // open, so the second click only asked to recharge.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqRequestLottery"));
        }

        [Fact]
        public void TheTurntableShowsItsWheelAndTurns()
        {
            Click(MainCity + "activeTableBtn");
            Wait(1f);
            Assert.Equal("[b]12800", Label(Turntable + "awardPondValue"));
            Assert.Equal("[b]8", Label(Turntable + "slotGrid/8/Label"));
            Assert.Equal("近期转动3次", Label(Turntable + "logCount"));

            Click(Turntable + "oneTurnBtn");
            Wait(1f);

            // Only the request name and id are matched here, not its fields.
            Assert.Contains("<- ID_GSTReqRoulette (0xF504)", Log);
            Assert.Equal("[b]2", Label(Turntable + "rewardGrid/3/quantity"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>The snowman in the city, once the login notice is closed (a link opens it the same way).</summary>
        [Fact]
        public void TheSnowmanQuizAsksAndAnswersItsFirstQuestion()
        {
            // The login notice is closed first, then the city's snowman object is clicked
            // directly.
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_Snowman");
            Wait(1f);
            Assert.Equal("第0/10题", Label(SnowMan + "progress"));
            Assert.Equal("积分：0", Label(SnowMan + "score"));

            Click(SnowMan + "startBtn");
            Wait(1f);
            // The question label carries the id 11000001, which comes back as questionid in the
            // request.
            Assert.Equal("第1题（11000001）", Label(SnowMan + "questionPanel/Question"));
            Click(SnowMan + "questionPanel/Answer2");
            Wait(1f);

            // Answer2 maps to anwsid=2.
            Assert.Contains("<- ReqSnowAwsQuestion (0xF105) NGReqSnowAwsQuestion {anwsid=2, questionid=11000001}", Log);
            Assert.Equal("回答正确，积分+10", Label(SnowMan + "result"));
            // A correct answer moves progress from 0/10 to 1/10 and adds 10 to the score.
            Assert.Equal("第1/10题", Label(SnowMan + "progress"));
            Assert.Equal("积分：10", Label(SnowMan + "score"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheSnowmanRankListsItsPlayers()
        {
            // The window is opened through a jump on a new ModuleJumpManager rather than a click.
            new ModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_SNOWMAN);
            Wait(1f);

            Click(SnowMan + "rankBtn");
            Wait(1f);

            Assert.Contains("<- ReqSnowRank (0xF109)", Log);
            Assert.Equal("[b]Cao Cao", Label(Rank + "wrap/0/Item/m_name"));
            // Colour codes wrap the score: [ff7e00] for the number, [-] to close it, [4f392c] for
            // the word after.
            Assert.Equal("[b][ff7e00]90 [-][4f392c]积分", Label(Rank + "wrap/0/Item/m_jifen"));
            Assert.Equal("[b]Sun Quan", Label(Rank + "wrap/1/Item/m_name"));
            // "--" in selfItem shows that the player has no rank.
            Assert.Equal("[b]--", Label(Rank + "selfItem/m_norank"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheChargeWelfareGivesTodaysReward()
        {
            Assert.NotNull(EngineHost.FindByPath(MainCity + "wareFareBtn/Sprite"));
            Click(MainCity + "wareFareBtn");
            Wait(1f);
            Assert.Equal("福利已开通", Label(WareFare + "state"));
            Assert.Equal("剩余25天", Label(WareFare + "leftDays"));

            Click(WareFare + "rewardBtn");
            Wait(1f);

            Assert.Contains("<- ReqWareFareReward (0xD858)", Log);
            // Claiming today's reward takes the days left from 25 to 24 and swaps the button for
            // the rewarded mark.
            Assert.Equal("剩余24天", Label(WareFare + "leftDays"));
            Find(WareFare + "rewarded");
            Assert.Null(EngineHost.FindByPath(WareFare + "rewardBtn"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheTalentCardDrawShootsOnce()
        {
            OpenTalentCards();
            Assert.Equal("[b]30", Label(TalentCard + "talentCoin"));
            Assert.Equal("[b]100", Label(TalentCard + "shooting_OnceCost"));
            // Item 2 of the results shows a count of five.
            Assert.Equal("[b]×5", Label(TalentCard + "showResults/2/Num"));

            Click(TalentCard + "shootingBtn");
            Wait(2f);

            Assert.Contains("<- ID_GSTReqExtractGift (0xF703)", Log);
            Find(TalentCard + "selected/3");
            Assert.Equal("[b][ff0000]400", Label(TalentCard + "shooting_ContinuousCost"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ShootingTheRestWithoutTheDiamondsAsksToRechargeAndSendsNothing()
        {
            OpenTalentCards();
            Assert.Equal("[b][ff0000]500", Label(TalentCard + "shooting_ContinuousCost"));

            Click(TalentCard + "continuousShootingBtn");
            Wait(1f);

            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Confirmation + "Text"));
            // The opening parenthesis only matches a logged request line, where the hex id follows
            // the name.
            Assert.DoesNotContain("<- ID_GSTReqExtractGift (", Log);
        }

        /// <summary>
        /// The magic button opens a menu whose TalentChooseCard entry opens the window. Five
        /// seconds let it load.
        /// </summary>
        private void OpenTalentCards()
        {
            Click(MainCity + "magicBtn");
            Click(MainCity + "magicBtn_TalentChooseCard");
            Wait(5f);
        }

        [Fact]
        public void TheMagicalBoxOpensItsFreeTenRareBoxes()
        {
            OpenMagicalBox();
            Assert.Equal("[b]10000", Label(MagicalBox + "m_oneUseN"));
            Assert.Equal("今日剩余普通开启次数：[9BED53]1", Label(MagicalBox + "m_countDownN"));
            Assert.Equal("[9bed53]首次十连免费", Label(MagicalBox + "m_firstFreeTenR"));

            Click(MagicalBox + "m_tenR");
            Wait(3f);

            // The free first ten rare boxes go out as type=5 with useItem=0.
            Assert.Contains("<- ReqMagicalBox (0xDE03) NGReqMagicalBox {type=5, useItem=0}", Log);
            Assert.Equal("[b]神器碎片", Label(MagicalBox + "m_tenShowWnd/cItem/m_itemPrefab/m_name"));
            // The ten-box window holds one child per box, ten in all.
            Assert.Equal(10, Find(MagicalBox + "m_tenShowWnd/cItem").transform.childCount);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TenNormalBoxesWithOneLeftTodayTipAndSendNothing()
        {
            OpenMagicalBox();

            Click(MagicalBox + "m_tenN");

            Assert.Equal("今日开启次数不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqMagicalBox (", Log);
        }

        [Fact]
        public void TheMagicalBookShowsTheArtifacts()
        {
            OpenMagicalBox();

            Click(MagicalBox + "m_bag");
            Wait(1f);

            Assert.Equal("[ff9400]青龙偃月刀[-]", Label(MagicalBook + "m_itemDetail/name"));
            Assert.Equal("武器", Label(MagicalBook + "m_itemDetail/artifactType"));
            Find(MagicalBook + "wrap/2/Item");
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>
        /// This menu is the same one OpenTalentCards uses, but its Magic entry opens the box
        /// window.
        /// </summary>
        private void OpenMagicalBox()
        {
            Click(MainCity + "magicBtn");
            Click(MainCity + "magicBtn_Magic");
            Wait(5f);
        }
    }

    /// <summary>Job 74 with an equipment-buy event (Data/Event/seed-equipbuy.json) beside the daily login the window opens on.</summary>
    public class PromotionsEquipBuyTests : StandInSession
    {
        /// <summary>
        /// The constant is declared again because this class does not derive from EventTests.
        /// </summary>
        const string Promotions = Anchor + "PromotionsWnd/PromotionsWnd(Clone)_SanguoWnd/";

        /// <summary>
        /// The seed path is passed to the base before EnterGame, so the session starts from that
        /// data.
        /// </summary>
        public PromotionsEquipBuyTests() : base("Event/seed-equipbuy.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void TheEquipmentBuyEventFillsItsOwnTiers()
        {
            Click(MainCity + "promotionsBtn");
            Wait(1f);
            Click(Promotions + "wrapContent/0/1");
            Wait(1f);

            Assert.Equal("购买5件装备", Label(Promotions + "dailyWrapContent/0/Name"));
            // The equipment-buy tier fills the daily rows with its own name and its own 3/5
            // progress.
            Assert.Equal("[b]3/5", Label(Promotions + "dailyWrapContent/0/Schedule/Sum"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>Job 74 with an empty slot (id 0) before each reward (Data/Event/seed-emptyslot.json).</summary>
    public class PromotionsEmptySlotTests : StandInSession
    {
        const string Promotions = Anchor + "PromotionsWnd/PromotionsWnd(Clone)_SanguoWnd/";

        public PromotionsEmptySlotTests() : base("Event/seed-emptyslot.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void ARewardAfterAnEmptySlotShowsInItsRow()
        {
            Click(MainCity + "promotionsBtn");
            Wait(1f);
            // Every reward follows a slot with id 0, yet each row still shows quantity 1.
            Assert.Equal("[b]1", Label(Promotions + "dailyWrapContent/0/IconPar/BtnIcon/quantity"));
            Click(Promotions + "wrapContent/2/10");
            Wait(1f);

            Assert.Equal("[b]1", Label(Promotions + "exchangeWrapContent/0/GetItemIconPar/BtnIcon/quantity"));
            // "3/2" shows 3 held against 2 needed for the exchange.
            Assert.Equal("[b]3/2", Label(Promotions + "exchangeWrapContent/0/CostItemIconPar/BtnIcon/quantity"));
            // [Error] is checked as well as [Exception], so the empty slots must not log errors
            // either.
            Assert.DoesNotContain("[Error]", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>Job 79 at level 20 (Data/Event/seed-level20.json): the city's artifact building opens, and the box looks up its ten-box voucher (item 30002).</summary>
    public class MagicalBoxAtLevel20Tests : StandInSession
    {
        const string MagicalBox = Anchor + "MagicalBoxWnd/MagicalBoxWnd(Clone)_SanguoWnd/";

        public MagicalBoxAtLevel20Tests() : base("Event/seed-level20.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void TheCitysArtifactBuildingOpensTheMagicalBox()
        {
            // The login notice must be closed before the city's artifact building can be clicked.
            // At level 20 the building opens the box window.
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_Artifact");
            Wait(5f);
            Assert.Equal("[b]10000", Label(MagicalBox + "m_oneUseN"));

            Click(MagicalBox + "m_tenR");
            Wait(3f);

            // From the building, the free ten rare boxes send the same request as from the menu.
            Assert.Contains("<- ReqMagicalBox (0xDE03) NGReqMagicalBox {type=5, useItem=0}", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
