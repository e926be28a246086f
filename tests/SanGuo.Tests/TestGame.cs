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
        /// The start scene, then ten seconds of frames (or the seconds given).
        /// </summary>
        internal static void Start(float seconds = 10f)
        {
            BuildStartScene();
            EngineHost.RunFor(seconds);
        }

        /// <summary>
        /// The start scene: GameEntry with its inspector values (Chinese and English, as the Player
        /// offers them; errors collected), as the level "GameEntry" holds it.
        /// </summary>
        internal static void BuildStartScene()
        {
            Player.RegisterLevels();
            GameObject go = new GameObject("GameEntry");
            go.SetActive(false);
            GameEntry entry = go.AddComponent<GameEntry>();
            entry.languages = new List<SystemLanguage> { SystemLanguage.Chinese, SystemLanguage.English };
            entry.languageFonts = new List<UIFont> { new GameObject("Font_Chinese").AddComponent<UIFont>(), new GameObject("Font_English").AddComponent<UIFont>() };
            entry.commonFonts = new GameObject("Font_Common").AddComponent<UIFont>();
            entry.isOpenCollectError = true;
            go.SetActive(true);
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
            // The windows close first, while the proxies still hold what their last refresh reads.
            Game.GetUIManager().CloseAllWnd();
            Game.GetNetManager().Reset();
            Game.GetNetManager().ClearProxys();
            Game.GetUIManager().ClearWnds();
            Game.GetScenesManager().ClearMediators();
            Game.GetUIManager().DestoryUIRootObj();
            Game.Instance().DestoryGameObj();
        }
    }
}
