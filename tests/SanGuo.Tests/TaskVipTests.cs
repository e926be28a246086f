/*
 * Checks the task, VIP, recharge, first-recharge, welfare, online and returning-gift windows from
 * the main city of the city seed. xUnit makes a new instance for each test, so each test starts
 * from the same seed values. A test opens a window from a main-city button and taps a claim or buy
 * button through the inherited helpers. It then checks the request text in Log, the reward tip's
 * quantity and the main city's diamond or silver label. The seed's 300 diamonds show unchanged in
 * the unpaid recharge test, so each test's figures follow from its own reward alone. Tests of
 * locked or refused actions check the tip text and that the matching request never appears in Log.
 */
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 66-73: tasks, VIP and recharge, first recharge, welfare, online and returning gifts.</summary>
    public class TaskVipTests : CityTest
    {
        /// <summary>
        /// Window roots under the UI anchor; TaskRows points into the task list's wrap content,
        /// where each numbered row holds a Child0 cell, and Online points at the left background
        /// panel that holds that window's labels and claim button.
        /// </summary>
        private const string TaskRows = Anchor + "TaskWnd/TaskWnd(Clone)_SanguoWnd/m_taskMgr/m_resultWrapContent/";
        private const string Seven = Anchor + "SevenTaskWnd/SevenTaskWnd(Clone)_SanguoWnd/";
        private const string Carnival = Anchor + "ASevenTaskWnd/ASevenTaskWnd(Clone)_SanguoWnd/";
        private const string Vip = Anchor + "PlayerVIPWnd/PlayerVIPWnd(Clone)_SanguoWnd/";
        private const string First = Anchor + "PlayerFirstWnd/PlayerFirstWnd(Clone)_SanguoWnd/";
        private const string Gift = Anchor + "PlayerGiftWnd/PlayerGiftWnd(Clone)_SanguoWnd/";
        private const string Online = Anchor + "PlayerActiveGiftWnd/PlayerActiveGiftWnd(Clone)_SanguoWnd/UISprbgLeft/";
        private const string Back = Anchor + "PlayerBackGiftWnd/PlayerBackGiftWnd(Clone)_SanguoWnd/";

        /// <summary>Job 66: the daily tasks show first; the done one is claimed and its diamonds are the player's.</summary>
        [Fact]
        public void ADoneDailyTaskIsClaimed()
        {
            Click(MainCity + "taskBtn");
            Wait(2f);
            // Row 0 is the daily login task; row 1 shows 0/1, so it is not done and offers nothing
            // to claim.
            Assert.Equal("每日登录", Label(TaskRows + "0/Child0/m_taskName"));
            Assert.Equal("[b]0/1", Label(TaskRows + "1/Child0/m_finishStateLabel"));

            // Claiming row 0 sends task 200101 and adds its 20 diamonds: 300 + 20 = 320 on the
            // main city label.
            Click(TaskRows + "0/Child0/m_getRewardBtn");
            Wait(0.3f);
            Assert.Contains("NGReqTaskReward {taskID=200101}", Log);
            Assert.Equal("[b]20", Label(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)/quantity"));
            Assert.Equal("[b]320", Label(MainCity + "diamond"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 67: the seven-day task is claimed, the day's first bundle bought; the second asks for VIP 3.</summary>
        [Fact]
        public void SevenDayTaskAndShop()
        {
            // The seven-day window opens from fiveOpenBtn; row 1 shows 12/15, and claiming row 0
            // sends task 300101 and lifts diamonds from 300 to 330.
            Click(MainCity + "fiveOpenBtn");
            Wait(2f);
            Assert.Equal("[b]12/15", Label(Seven + "taskComp/m_taskMgr/m_resultWrapContent/1/Child0/m_finishStateLabel"));
            Click(Seven + "taskComp/m_taskMgr/m_resultWrapContent/0/Child0/m_getRewardBtn");
            Wait(1f);
            Assert.Contains("NGReqTaskReward {taskID=300101}", Log);
            Assert.Equal("[b]330", Label(MainCity + "diamond"));

            // Title 4 switches to the day's shop, priced at 100; buying sends day 1, and the
            // reward tip shows a quantity of 2.
            Click(Seven + "m_titleList/4");
            Assert.Equal("[b]100", Label(Seven + "shopComp/m_price"));
            Click(Seven + "shopComp/m_get");
            Wait(0.5f);
            Assert.Contains("NGReqAckBuyShopDay {day=1}", Log);
            Assert.Equal("[b]2", Label(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)/quantity"));
            Assert.Equal("[b]200", Label(MainCity + "diamond"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 67: a day not yet come tips and shows nothing; a bundle above the VIP level cannot be bought.</summary>
        [Fact]
        public void SevenDayLocksTipAndSendNothing()
        {
            Click(MainCity + "fiveOpenBtn");
            Wait(2f);
            // Tapping m_dayList/2 only tips, and m_dayList/1 keeps its day label, so the locked
            // day is not shown.
            Click(Seven + "m_dayList/2");
            Assert.Equal("活动未开启，敬请期待", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Equal("[b][ffffff]第1天", Label(Seven + "m_dayList/1/label"));

            Click(Seven + "m_titleList/4");
            // One buy request goes out; afterwards the button reads as needing VIP 3 and refuses
            // taps, so the log holds exactly one buy request.
            Click(Seven + "shopComp/m_get");
            Wait(3f);
            Assert.Equal("VIP3可购买", Label(Seven + "shopComp/m_get/UILabel"));
            Assert.False(UICamera.Click(Find(Seven + "shopComp/m_get")));
            Wait(1f);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqBuySevenDayShop"));
        }

        /// <summary>Job 68: the carnival's 50 point box and the thousand gold are claimed; the 100 point box is not reached.</summary>
        [Fact]
        public void CarnivalBoxAndThousandGold()
        {
            Click(MainCity + "aSevenTaskBtn");
            Wait(2f);
            // The carnival shows 60 points: box 1 shows as not reached and has no get button.
            Assert.Equal("当前积分：60", Label(Carnival + "rewardCountLabel"));
            Click(Carnival + "rewardObj/boxItem1");
            Assert.Equal("未达成", Label(Carnival + "aSevenTaskBoxWndComp/getLabel"));
            Assert.Null(EngineHost.FindByPath(Carnival + "aSevenTaskBoxWndComp/getBtn"));

            // Box 0 is claimed with count 50, after which its sprite changes to iconbox0_1 and the
            // reward tip shows a quantity of 2.
            Click(Carnival + "rewardObj/boxItem0");
            Click(Carnival + "aSevenTaskBoxWndComp/getBtn");
            Wait(0.3f);
            Assert.Contains("NGReqASevenTaskReward {count=50}", Log);
            Assert.Equal("Sanguo_UI_BFuben_iconbox0_1", Find(Carnival + "rewardObj/boxItem0/box").GetComponent<UISprite>().spriteName);
            Assert.Equal("[b]2", Label(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)/quantity"));

            Wait(2f);
            // The thousand-gold panel shows 1000/1000 progress, so its get button sends the claim
            // and a reward tip appears.
            Click(Carnival + "qianjin");
            Assert.Equal("[b]1000/1000", Label(Carnival + "aSevenTaskQianJinWndComp/progressLabel"));
            Click(Carnival + "aSevenTaskQianJinWndComp/getBtn");
            Wait(0.3f);
            Assert.Contains("<- ReqASevenDayTaskQianJin", Log);
            Assert.NotNull(Find(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 69: the VIP pages show the level's privileges and progress; the VIP 1 gift is claimed.</summary>
        [Fact]
        public void VipPagesAndGift()
        {
            Click(MainCity + "tVIPBtn");
            Wait(2f);
            // Page 1 shows 150/500 in its progress label and lists VIP 1's privileges in Side3.
            Assert.Equal("[b]150/500", Label(Vip + "mLabelTip3"));
            Assert.Equal("VIP1特权", Label(Vip + "VIPShow/1/Side3/TextTip"));
            Assert.Equal("[b]每日可购买斗酒3次；每日可购买体力3次；每日可点金10次；开启扫荡功能；", Label(Vip + "VIPShow/1/Side3/Text1/Text1"));

            // Side4's Buy1 claims the VIP 1 gift, sent as level 1, and the success tip names that
            // level.
            Click(Vip + "VIPShow/1/Side4/Buy1");
            Wait(0.3f);
            Assert.Contains("NGReqGetVipGift {level=1}", Log);
            Assert.Equal("成功领取VIP1礼包", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.NotNull(Find(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 69: the VIP page's daily gift is claimed.</summary>
        [Fact]
        public void VipDailyGift()
        {
            Click(MainCity + "tVIPBtn");
            Wait(2f);

            // GetDayGift sends ReqGetVipDayGift, logged with code 0xC203, and the tip names the
            // VIP 1 daily gift.
            Click(Vip + "VIPShow/1/Side4/GetDayGift");
            Wait(0.3f);

            Assert.Contains("<- ReqGetVipDayGift (0xC203)", Log);
            Assert.Equal("成功领取VIP1每日礼包", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.NotNull(Find(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 69: a recharge makes its order at the pay center and goes to the store, which does not pay: the window says so.</summary>
        [Fact]
        public void RechargeIsOrderedButNotPaid()
        {
            Click(MainCity + "addDiamondBtn");
            Wait(2f);
            // The diamond button opens the VIP window on its recharge page, where row 1 is the
            // item of 60 diamonds for ¥6.
            Assert.Equal("首充额外赠送60钻石（¥6购买60钻石）", Label(Vip + "VIPRecharge/1/Item/LabelText"));
            // Buying posts an order for item 2 on server 1 and gets 200, but order 1-1 for 6 is
            // logged as not paid, so the window tips and the diamonds stay at the seed's 300.
            Click(Vip + "VIPRecharge/1/Item/BuyRecharge");
            Wait(0.3f);
            Assert.Contains("http POST /pay [account=tester01&serverid=1&itemid=2&channel=pc] -> 200", Log);
            Assert.Contains("order 1-1 (6) is not paid", Log);
            Assert.Equal("支付未完成", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Equal("[b]300", Label(MainCity + "diamond"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 69: a month card with more days left than allowed, and a VIP pack dearer than the diamonds held, tip and send nothing.</summary>
        [Fact]
        public void RechargeAndPackChecksSendNothing()
        {
            Click(MainCity + "tVIPBtn");
            Wait(2f);
            // Side2's Buy1 costs more diamonds than the player holds, so a confirmation offers
            // recharge instead; closing it sends no shop request.
            Click(Vip + "VIPShow/1/Side2/Buy1");
            Wait(0.5f);
            string confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(confirm + "Text"));
            Click(confirm + "CloseBtn");
            Wait(0.5f);
            Assert.DoesNotContain("<- ReqShoping", Log);

            // Row 0 on the recharge page is the month card; with more than five days left, it only
            // tips and no pay order is posted.
            Click(Vip + "BtnGoToCharge");
            Wait(0.5f);
            Click(Vip + "VIPRecharge/0/Item/BuyRecharge");
            Assert.Equal("月卡剩余天数大于5天，暂不能购买", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("POST /pay", Log);
        }

        /// <summary>Job 70: the first recharge gift is claimed; the first-day gift, not recharged for yet, leads to the recharge instead.</summary>
        [Fact]
        public void FirstRechargeGift()
        {
            Click(MainCity + "firstChargeBtn");
            Wait(1f);
            // Icon3 shows 100 diamonds; claiming sends index 1025 with type 2, raises the diamonds
            // 300 + 100 = 400 and removes the main city's first-charge button.
            Assert.Equal("[b]100", Label(First + "Icon3/BtnIcon/quantity"));
            Click(First + "Yes2");
            Wait(0.3f);
            Assert.Contains("NGReqActGetLevelGift {Index=1025, type=2}", Log);
            Assert.NotNull(Find(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)"));
            Assert.Equal("[b]400", Label(MainCity + "diamond"));
            Assert.Null(EngineHost.FindByPath(MainCity + "firstChargeBtn"));

            // The first-day gift has no Yes2 claim because nothing was recharged for it; Yes1
            // leads to the recharge page, and index 1026 is never requested.
            Click(MainCity + "firstChargeDayBtn");
            Wait(1f);
            Assert.Null(EngineHost.FindByPath(First + "Yes2"));
            Click(First + "Yes1");
            Wait(1f);
            Assert.NotNull(Find(Vip + "VIPRecharge/1/Item"));
            Assert.DoesNotContain("Index=1026", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 71: today's sign-in is claimed from the calendar; the welfare window's level 10 gift is claimed.</summary>
        [Fact]
        public void SignInAndLevelGift()
        {
            Click(MainCity + "signBtn");
            Wait(2f);
            // The calendar tip gives today's date and sign count; Item0's Buy sends day 2 with
            // type 0, and its 5000 silver lift the label to 55000, so the seed holds 50000.
            Assert.Equal("[4f392b]今天是1月2日，本月已签到2次", Label(Gift + "PanelBg/WindegetBg/Tips1"));
            Click(Gift + "mGameObjectItems1/0/Item0/Buy");
            Wait(0.3f);
            Assert.Contains("NGReqActGetGift {day=2, type=0}", Log);
            Assert.Equal("[b]5000", Label(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)/quantity"));
            Assert.Equal("[b]55000", Label(MainCity + "silver"));
            Click(Gift + "CloseBtn");
            Wait(2f);

            // tTGift2 opens the welfare window; tab Typ2 lists level gifts, and the level 10 gift
            // is sent as index 10 with type 3, leaving 350 diamonds, 50 above the seed's 300.
            Click(MainCity + "ChatWndComponent/tTGift2");
            Wait(2f);
            Click(Gift + "PanelBg/WindegetBg/GameObject1/Grid/Typ2");
            Assert.Equal("等级达到10级", Label(Gift + "mGameObjectItems/0/Item/Text"));
            Click(Gift + "mGameObjectItems/0/Item/Buy");
            Wait(0.3f);
            Assert.Contains("NGReqActGetLevelGift {Index=10, type=3}", Log);
            Assert.Equal("[b]350", Label(MainCity + "diamond"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 71: the server's daily charge switch shows the login-pay tab; the reached sum is claimed.</summary>
        [Fact]
        public void LoginPaySumClaimed()
        {
            Click(MainCity + "ChatWndComponent/tTGift2");
            Wait(2f);
            // Tab Typ5 lists the accumulated recharge rewards; the first row shows 60/300 in its
            // sum, and claiming it sends id 60.
            Click(Gift + "PanelBg/WindegetBg/GameObject1/Grid/Typ5");
            Assert.Equal("累计充值60钻石", Label(Gift + "mGameObjectItems/0/Item/Text"));
            Assert.Equal("[b]60/300", Label(Gift + "mGameObjectItems/0/Item0/BuyAn/Sum"));

            Click(Gift + "mGameObjectItems/0/Item/Buy");
            Wait(0.3f);

            Assert.Contains("NGReqGetLoginPaySumReward {id=60}", Log);
            Assert.NotNull(Find(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 71: a day signed already takes no tap; the growth fund below level 15 tips and is not bought.</summary>
        [Fact]
        public void SignedDayAndFundBelowLevelSendNothing()
        {
            Click(MainCity + "signBtn");
            Wait(2f);
            // A day already signed refuses the tap, so UICamera.Click returns false.
            Assert.False(UICamera.Click(Find(Gift + "mGameObjectItems1/0/Item/Buy")));
            Click(Gift + "CloseBtn");
            Wait(2f);

            Click(MainCity + "ChatWndComponent/tTGift2");
            Wait(2f);
            // Tab Typ4 is the growth fund; below level 15 its button only tips, and neither a
            // sign-in request nor a fund request appears.
            Click(Gift + "PanelBg/WindegetBg/GameObject1/Grid/Typ4");
            Click(Gift + "STR/BtnFund");
            Assert.Equal("主公等级达到15级才能购买成长基金", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("<- ReqActGetGift", Log);
            Assert.DoesNotContain("<- ReqBuyFund", Log);
        }

        /// <summary>Job 72: the due online gift is claimed; the next one, still counting, offers no claim.</summary>
        [Fact]
        public void OnlineGift()
        {
            Click(MainCity + "ActiveGiftBtn");
            Wait(2f);
            // The online gift window shows its end date; the due gift, gear 1, is claimed for 2000
            // silver, taking the label from 50000 to 52000.
            Assert.Equal("活动截止:2099年12月31日", Label(Online + "LastTime"));
            Click(Online + "BtnGetGift");
            Wait(0.3f);
            Assert.Contains("NGReqGetOnlineReward {unGearID=1}", Log);
            Assert.NotNull(Find(Anchor + "itemAndCoinCollectTipsObj/IconFine(Clone)"));
            Assert.Equal("[b]52000", Label(MainCity + "silver"));
            Wait(2f);

            // Reopened, the window shows a countdown for the next gift ending in the text checked,
            // and no claim button.
            Click(MainCity + "ActiveGiftBtn");
            Wait(2f);
            Assert.EndsWith("后可领取", Label(Online + "Time"));
            Assert.Null(EngineHost.FindByPath(Online + "BtnGetGift"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 73: the second day's returning gift is claimed; a recharge gift not recharged for leads to the recharge.</summary>
        [Fact]
        public void ReturningGifts()
        {
            Click(MainCity + "backRewardBtn");
            Wait(2f);
            // Tab Typ1 lists daily returning gifts; row 0 is day 2, and claiming it sends type 1
            // with npram 2, shows the has-got button and raises silver by 8000 to 58000.
            Click(Back + "PanelBg/Typ1");
            Assert.Equal("回归第2天", Label(Back + "PanelShow/Items/0/Item0/Text"));
            Click(Back + "PanelShow/Items/0/Item0/btnGet");
            Wait(0.3f);
            Assert.Contains("NGReqOPBackAll {npram=2, type=1}", Log);
            Assert.NotNull(Find(Back + "PanelShow/Items/0/Item0/btnHasGet"));
            Assert.Equal("[b]58000", Label(MainCity + "silver"));
            Wait(2f);

            // Tab Typ3 holds recharge gifts; at 0 of 60 only a go-charge button shows, which opens
            // the recharge page, so the single ReqOPBackAll in the log is the day-2 claim.
            Click(Back + "PanelBg/Typ3");
            Assert.Equal("[b]0/60", Label(Back + "PanelShow/Items/0/Item/btnGoCharge/Sum"));
            Assert.Null(EngineHost.FindByPath(Back + "PanelShow/Items/0/Item/btnGet"));
            Click(Back + "PanelShow/Items/0/Item/btnGoCharge");
            Wait(1f);
            Assert.NotNull(Find(Vip + "VIPRecharge/1/Item"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqOPBackAll"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
