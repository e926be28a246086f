using System.Collections.Generic;
using UnityEngine;

namespace SanGuo.Tests
{
    /// <summary>
    /// Starts and ends the game in a test, as the Unity player (Player/) and the game's own restart do.
    /// </summary>
    internal static class TestGame
    {
        /// <summary>
        /// The start scene: GameEntry with its inspector values (one language), then ten seconds of frames.
        /// </summary>
        internal static void Start()
        {
            // The battle level holds its art under a root named "Scene", a blank placeholder here (as Player/ has it).
            EngineHost.Levels[BattleScene.NAME] = delegate { EngineHost.Placeholder("Scene"); };
            EngineHost.Levels[GetStarScene.NAME] = delegate { EngineHost.Placeholder("Scene"); };
            EngineHost.Levels[HeroTrialScene.NAME] = delegate { EngineHost.Placeholder("KEY_spotGrp1"); };
            EngineHost.Levels[TeamStrongholdScene.NAME] = delegate { EngineHost.Placeholder("SceneMainTeamStronghold"); };
            GameObject go = new GameObject("GameEntry");
            go.SetActive(false);
            GameEntry entry = go.AddComponent<GameEntry>();
            entry.languages = new List<SystemLanguage> { SystemLanguage.Chinese };
            entry.languageFonts = new List<UIFont> { new GameObject("Font_Chinese").AddComponent<UIFont>() };
            entry.commonFonts = new GameObject("Font_Common").AddComponent<UIFont>();
            go.SetActive(true);
            EngineHost.RunFor(10f);
        }

        /// <summary>
        /// Ends a game that an earlier test started, as the game restarts itself after an update
        /// (ResUpdateWndComponent), so the next start begins afresh.
        /// </summary>
        internal static void Stop()
        {
            if (Game.GetUIManager() == null)
            {
                return;
            }
            Game.GetNetManager().Reset();
            Game.GetNetManager().ClearProxys();
            Game.GetUIManager().CloseAllWnd();
            Game.GetUIManager().ClearWnds();
            Game.GetScenesManager().ClearMediators();
            Game.GetUIManager().DestoryUIRootObj();
            Game.Instance().DestoryGameObj();
        }
    }
}
