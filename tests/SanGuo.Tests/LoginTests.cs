using CALNEREN.Patterns;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// The login as a player goes through it, against the server stand-in on loopback: the account
    /// panel, the server list, the lobby and game-server logins, the init data, the main city.
    /// </summary>
    public class LoginTests : StandInSession
    {
        public LoginTests() : base("Login/seed.json")
        {
        }

        [Fact]
        public void NewAccountReachesTheMainCityShowingItsRole()
        {
            EnterGame("tester01");

            Assert.Null(EngineHost.FindByPath(Login));
            Assert.Equal("[b]Cao Cao", Label(MainCity + "name"));
            Assert.Equal("[b]15", Label(MainCity + "level"));
            Assert.Equal("[b]88", Label(MainCity + "diamond"));
            Assert.Equal("[b]1234", Label(MainCity + "silver"));
            Assert.Contains("<- ReqMsgRegisterAccount", Log);
            Assert.Contains("<- ReqCreateRole", Log);
            Assert.Contains(10001UL, ((HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME)).HeroDataDic.Keys);
            Assert.True(PlayerProxy.allInitDataLoaded);
        }

        [Fact]
        public void AccountLongerThanItsFieldStillLogsIn()
        {
            // The account panel takes up to 200 letters; the lobby field holds 64 bytes of them.
            EnterGame(new string('a', 70));

            Assert.Contains("<- ReqMsgLoginLobby", Log);
            Assert.Equal("[b]Cao Cao", Label(MainCity + "name"));
        }

        [Fact]
        public void EmptyAccountShowsItsTipAndSendsNothing()
        {
            Click(Login + "AccountWnd/okBtn");

            Assert.Equal("连接服务器失败，请重试", Label(Login + "TipsWnd/ContentLabel"));
            EngineHost.RunFor(2f);
            Assert.NotNull(EngineHost.FindByPath(Login + "AccountWnd"));
            Assert.DoesNotContain("/serverlist", Log);
        }
    }
}
