using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServer;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// The game started against the server stand-in on loopback, as the README's two commands start
    /// them: a seed, the client config pointed at the stand-in's port, the start scene. The game's
    /// log and the stand-in's log (each request and answer) both go to Log.
    /// </summary>
    public abstract class StandInSession : IDisposable
    {
        protected const string Anchor = "UIRoot(Clone)/Camera/Anchor/";
        protected const string Login = Anchor + "LoginWnd/LoginWnd(Clone)_SanguoWnd/";
        protected const string MainCity = Anchor + "MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/";

        private readonly StandIn server;
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter console = Console.Out;

        protected StandInSession(string seedPath)
        {
            TestGame.Stop();
            Seed seed = Seed.Load(Path.Combine(AppContext.BaseDirectory, "Data", seedPath));
            Console.SetOut(TextWriter.Synchronized(log));
            for (int tries = 1; ; tries++)
            {
                // Three free ports held at once, so they differ; one taken between the pick and the
                // bind is picked again.
                TcpListener[] held = { FreePort(), FreePort(), FreePort() };
                seed.HttpPort = ((IPEndPoint)held[0].LocalEndpoint).Port;
                seed.LobbyPort = ((IPEndPoint)held[1].LocalEndpoint).Port;
                seed.GamePort = ((IPEndPoint)held[2].LocalEndpoint).Port;
                foreach (TcpListener one in held) one.Stop();
                server = new StandIn(seed);
                try
                {
                    server.Start();
                    break;
                }
                catch (Exception e) when (tries < 5 && (e is SocketException || e is HttpListenerException))
                {
                    server.Stop();
                }
            }

            // The client config points at the stand-in's HTTP port.
            EngineHost.DataPath = null;
            string assets = Path.Combine(Path.GetTempPath(), "SanGuoTests-" + Guid.NewGuid().ToString("N"));
            CopyFolder(Application.dataPath, assets);
            string config = Path.Combine(assets, "StreamingAssets", "Config.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8080", "127.0.0.1:" + seed.HttpPort));

            EngineHost.Reset();
            EngineHost.PrintLog = true;
            EngineHost.DataPath = assets;
            EngineHost.PersistentDataPath = Path.Combine(assets, "persistent");
            PlayerPrefs.SetInt("HasPrologue", 1);
            TestGame.Start();
        }

        /// <summary>What the game logged and what the stand-in received and answered, so far.</summary>
        protected string Log { get { return log.ToString(); } }

        public void Dispose()
        {
            TestGame.Stop();
            server.Stop();
            Console.SetOut(console);
            Directory.Delete(EngineHost.DataPath, true);
            EngineHost.DataPath = null;
            EngineHost.PersistentDataPath = null;
        }

        /// <summary>The account typed, OK, the server list, enter the game: the main city after the init data.</summary>
        protected void EnterGame(string account)
        {
            Type(Login + "AccountWnd/accountInput", account);
            Click(Login + "AccountWnd/okBtn");
            EngineHost.RunFor(3f);
            Click(Login + "LoginWnd/goBtnEnterGame");
            EngineHost.RunFor(10f);
        }

        /// <summary>A tap on the active object at the path (a missing prefab's button there too), then a frame.</summary>
        protected static void Click(string path)
        {
            GameObject go = EngineHost.FindByPath(path, true);
            Assert.True(go != null, "no active object at " + path + "\n" + UICamera.ScreenText());
            Assert.True(UICamera.Click(go), "not touchable: " + path);
            EngineHost.Step();
        }

        /// <summary>Text typed into the input at the path and submitted, then a frame.</summary>
        protected static void Type(string path, string text)
        {
            Assert.True(UICamera.Type(Find(path), text), "no input at " + path);
            EngineHost.Step();
        }

        protected static void Wait(float seconds)
        {
            EngineHost.RunFor(seconds);
        }

        protected static GameObject Find(string path)
        {
            GameObject go = EngineHost.FindByPath(path);
            Assert.True(go != null, "no active object at " + path + "\n" + UICamera.ScreenText());
            return go;
        }

        protected static string Label(string path)
        {
            return Find(path).GetComponent<UILabel>().text;
        }

        private static TcpListener FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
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

    /// <summary>
    /// A job test: the sample seed (stubs/GameServer/seed.json, the README's own), its account logged
    /// in and standing in the main city, as a user starts each job.
    /// </summary>
    public abstract class CityTest : StandInSession
    {
        protected CityTest() : base("seed.json")
        {
            EnterGame("tester01");
        }
    }
}
