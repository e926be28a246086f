using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CALNEREN.Patterns;
using GameServer;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// The login as a player goes through it, against the server stand-in on loopback: the account
    /// panel, the server list, the lobby and game-server logins, the init data, the main city.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private const string Login = "UIRoot(Clone)/Camera/Anchor/LoginWnd/LoginWnd(Clone)_SanguoWnd/";
        private const string MainCity = "UIRoot(Clone)/Camera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/";

        private readonly StandIn server;
        private readonly StringWriter serverLog = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public LoginTests()
        {
            TestGame.Stop();
            Seed seed = Seed.Load(Path.Combine(AppContext.BaseDirectory, "Data", "Login", "seed.json"));
            seed.HttpPort = FreePort();
            seed.LobbyPort = FreePort();
            seed.GamePort = FreePort();
            Console.SetOut(serverLog);
            server = new StandIn(seed);
            server.Start();

            // The client config points at the stand-in's HTTP port.
            EngineHost.DataPath = null;
            string assets = Path.Combine(Path.GetTempPath(), "SanGuoLoginTests-" + Guid.NewGuid().ToString("N"));
            CopyFolder(Application.dataPath, assets);
            string config = Path.Combine(assets, "StreamingAssets", "Config.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8080", "127.0.0.1:" + seed.HttpPort));

            EngineHost.Reset();
            EngineHost.PrintLog = false;
            EngineHost.DataPath = assets;
            EngineHost.PersistentDataPath = Path.Combine(assets, "persistent");
            PlayerPrefs.SetInt("HasPrologue", 1);
            TestGame.Start();
        }

        public void Dispose()
        {
            TestGame.Stop();
            server.Stop();
            Console.SetOut(console);
            Directory.Delete(EngineHost.DataPath, true);
            EngineHost.DataPath = null;
            EngineHost.PersistentDataPath = null;
        }

        [Fact]
        public void NewAccountReachesTheMainCityShowingItsRole()
        {
            UICamera.Type(EngineHost.FindByPath(Login + "AccountWnd/accountInput"), "tester01");
            UICamera.Click(EngineHost.FindByPath(Login + "AccountWnd/okBtn"));
            EngineHost.RunFor(3f);
            UICamera.Click(EngineHost.FindByPath(Login + "LoginWnd/goBtnEnterGame"));
            EngineHost.RunFor(10f);

            Assert.Null(EngineHost.FindByPath(Login));
            Assert.Equal("[b]Cao Cao", Label(MainCity + "name"));
            Assert.Equal("[b]15", Label(MainCity + "level"));
            Assert.Equal("[b]88", Label(MainCity + "diamond"));
            Assert.Equal("[b]1234", Label(MainCity + "silver"));
            Assert.Contains("<- ReqMsgRegisterAccount", serverLog.ToString());
            Assert.Contains("<- ReqCreateRole", serverLog.ToString());
            Assert.Contains(10001UL, ((HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME)).HeroDataDic.Keys);
            Assert.True(PlayerProxy.allInitDataLoaded);
        }

        [Fact]
        public void EmptyAccountShowsItsTipAndSendsNothing()
        {
            UICamera.Click(EngineHost.FindByPath(Login + "AccountWnd/okBtn"));
            EngineHost.Step();

            Assert.Equal("请输入账号", Label("UIRoot(Clone)/Camera/Anchor/textTipsObj/contentLabel"));
            EngineHost.RunFor(2f);
            Assert.NotNull(EngineHost.FindByPath(Login + "AccountWnd"));
            Assert.DoesNotContain("/serverlist", serverLog.ToString());
        }

        private static string Label(string path)
        {
            GameObject go = EngineHost.FindByPath(path);
            Assert.NotNull(go);
            return go.GetComponent<UILabel>().text;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dir.Replace(from, to));
            }
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, file.Replace(from, to));
            }
        }
    }
}
