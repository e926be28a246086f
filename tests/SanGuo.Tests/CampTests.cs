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
        private const string Tip = Anchor + "textTipsObj/contentLabel";

        [Fact]
        public void TheRecommendedCampIsJoinedAndAFullOneRefused()
        {
            OpenCampChoice();
            Assert.Equal("当前人数：80", Label(Choose + "Case/Show/Text"));
            Assert.True(Find(Choose + "2/Background").activeSelf);
            Click(Choose + "Choose11");
            Wait(1);
            Assert.EndsWith("确定加入蜀国吗？", Label(Confirm + "Text"));
            Click(Confirm + "Btn1");
            Wait(2);
            Assert.Contains("<- ReqCampJoin (0xC403) NGReqCampJoin {campId=2, flag=1}", Log);
            Assert.Equal("蜀", Label(Hall + "Anchor/Tips"));

            // Changing camp: camp 3 holds 200 of the 500, above its share (0.35).
            Click(Hall + "Btn2");
            Wait(2);
            Click(Choose + "3/Choose1");
            Click(Choose + "Choose11");
            Assert.Equal("该阵营人数过多，请选择其他阵营", Label(Tip));
            Assert.Single(Regex.Matches(Log, "<- ReqCampJoin"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheMainHallShowsItsActivitiesOfficesAndShop()
        {
            JoinCamp();
            Assert.Equal("[b][i]过关斩将", Label(Hall + "CampShow/0/SpriteBG1/Label1"));
            Assert.Equal("[b][i]矿场", Label(Hall + "CampShow/1/SpriteBG1/Label1"));
            Assert.Equal("[b][D30900]君主", Label(Hall + "Rank/wrap/0/Label1"));
            Assert.Equal("[b][513B2D]Sun Quan", Label(Hall + "Rank/wrap/0/Label2"));
            Assert.Equal("[b][513B2D]Liu Bei", Label(Hall + "Rank/wrap/1/Label2"));
            Assert.StartsWith("[b][448300]校尉", Label(Hall + "Text2"));

            Click(Hall + "BtnShop");
            Wait(2);
            Assert.Contains("<- ReqShopDataGet (0xBD01) NGReqShopData {nShopType=6}", Log);
            Find(Anchor + "PlayerShopWnd/PlayerShopWnd(Clone)_SanguoWnd/wrap/0/Item/Name");

            // The hall leaves the turntable out of the camp's activities: its link tips and asks nothing.
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_CAMP_TURN);
            Wait(0.1f);
            Assert.Equal("活动尚未开启", Label(Tip));
            Assert.DoesNotContain("<- ReqCampTurnItems", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        private void OpenCampChoice()
        {
            Click(Notice + "sureBtn");
            Wait(1);
            Click("MainScene/procedure_need_team");
            Wait(2);
        }

        /// <summary>The recommended camp (2) joined from the city building: the main hall opens.</summary>
        private void JoinCamp()
        {
            OpenCampChoice();
            Click(Choose + "Choose11");
            Wait(1);
            Click(Confirm + "Btn1");
            Wait(3);
        }
    }
}
