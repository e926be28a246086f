using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 74-80: the events and draws, as the sample seed's player reaches them from the main city.</summary>
    public class EventTests : CityTest
    {
        const string Promotions = Anchor + "PromotionsWnd/PromotionsWnd(Clone)_SanguoWnd/";

        [Fact]
        public void PromotionsListTheEventsAndClaimTheDailyLoginGift()
        {
            Assert.NotNull(EngineHost.FindByPath(MainCity + "promotionsBtn/Sprite"));
            Click(MainCity + "promotionsBtn");
            Wait(1f);

            Assert.Equal("[b]每日登录有礼", Label(Promotions + "wrapContent/0/0/Name"));
            Assert.Equal("[b]限时兑换", Label(Promotions + "wrapContent/1/6/Name"));
            Assert.Equal("[b]2/3", Label(Promotions + "dailyWrapContent/2/Schedule/Sum"));
            Click(Promotions + "dailyWrapContent/1/Acquisition");
            Wait(1f);

            Assert.Contains("<- ReqGetDailyLoginGift (0xD709) NGReqGetDailyLoginGift {days=2, type=1}", Log);
            Find(Promotions + "dailyWrapContent/1/Acquired");
            Assert.Null(EngineHost.FindByPath(Promotions + "dailyWrapContent/1/Acquisition"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AnExchangeWithoutTheTicketsTipsAndSendsNothing()
        {
            Click(MainCity + "promotionsBtn");
            Wait(1f);
            Click(Promotions + "wrapContent/1/6");
            Wait(1f);
            Assert.Equal("[b]3/99", Label(Promotions + "exchangeWrapContent/1/CostItemIconPar/BtnIcon/quantity"));

            Click(Promotions + "exchangeWrapContent/1/ExchangeBtn");

            Assert.Equal("道具不足，无法兑换", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqExchangeItem", Log);
        }
    }
}
