using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Job 4: the main city, as the sample seed's player enters it.</summary>
    public class MainCityTests : CityTest
    {
        private const string Notice = Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/";

        [Fact]
        public void TheCityShowsTheSeedsPlayer()
        {
            Assert.Equal("[b]Liu Bei", Label(MainCity + "name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ALockedBuildingTipsItsOpenLevelAndSendsNothing()
        {
            CloseNotice();
            Click("MainScene/procedure_need_armyGroup");
            Assert.Equal("军团（20级开启）", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            Assert.Null(EngineHost.FindByPath(Anchor + "GuildPreWnd"));
            Assert.DoesNotContain("<- ReqProLeagueList", Log);
        }

        [Fact]
        public void ATappedNpcIsWalkedToAndOpens()
        {
            CloseNotice();
            Click("MainSceneModel/Post/NPC12");
            Wait(5);
            Find(Anchor + "PlayerRankingWnd");
        }

        // The login notice covers the city (UIManager.mHideMainSceneWnds) until the user closes it.
        private void CloseNotice()
        {
            Click(Notice + "sureBtn");
            Wait(1);
        }
    }
}
