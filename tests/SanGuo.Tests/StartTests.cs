/*
 * Starts the game the way the player build does, with no seeded server and nothing here setting
 * HasPrologue, and checks the first start: the prologue runs with a placeholder battle level, and
 * the login window opens on its account panel.
 */
using System;
using System.IO;
using CALNEREN.Patterns;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// The start, as the Unity player runs it (Player/): the start scene with GameEntry, then frames.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void FirstStartPlaysThePrologueAndOpensTheLoginWindow()
        {
            EngineHost.Reset();
            EngineHost.PrintLog = false;
            EngineHost.DataPath = null;
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "SanGuoStartTests-" + Guid.NewGuid().ToString("N"));
            EngineHost.Levels[BattleScene.NAME] = delegate { EngineHost.Placeholder("Scene"); };
            TestGame.Start();

            // HasPrologue reads 1 once the start has run, and the login mediator reports its
            // window open.
            Assert.Equal(1, PlayerPrefs.GetInt("HasPrologue"));
            Assert.True(((BaseWnd)Facade.Instance.RetrieveMediator(LoginWnd.NAME)).IsOpen());
            Assert.NotNull(EngineHost.FindByPath("UIRoot(Clone)/Camera/Anchor/LoginWnd/LoginWnd(Clone)_SanguoWnd/AccountWnd"));
        }
    }
}
