// The Unity player's part: it loads the start scene "GameEntry" (a GameObject holding GameEntry with
// its inspector values) and runs frames on the Unity stand-in. Typed lines, from the keyboard or a
// piped file, act as the player:
//   click <object path>          a tap on the object, as NGUI's camera delivers it
//   type <object path> <text>    text typed into a UIInput, then submitted
//   wait <seconds>               run frames for that long (game time)
//   screen                       print the active UI tree: each label's text and sprite name
//   quit
// Object paths are those that `screen` prints.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        EngineHost.Levels["GameEntry"] = BuildStartScene;
        // The battle level (the prologue plays in it) holds its art under a root named "Scene"
        // (BattleSceneSys.Init); art is not in this repo, so that root is a blank placeholder.
        EngineHost.Levels[BattleScene.NAME] = delegate { EngineHost.Placeholder("Scene"); };
        BuildStartScene();
        EngineHost.Step();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts[0] == "quit")
            {
                break;
            }
            Run(parts);
        }
    }

    private static void Run(string[] parts)
    {
        switch (parts[0])
        {
            case "wait":
                EngineHost.RunFor(parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
                return;
            case "screen":
                Console.Write(UICamera.ScreenText());
                return;
            case "click":
            case "type":
                GameObject go = parts.Length > 1 ? EngineHost.FindByPath(parts[1]) : null;
                if (go == null)
                {
                    Console.WriteLine("no active object at that path");
                    return;
                }
                bool done = parts[0] == "click" ? UICamera.Click(go) : UICamera.Type(go, parts.Length > 2 ? parts[2] : "");
                if (!done)
                {
                    Console.WriteLine("the object does not take it");
                }
                EngineHost.Step();
                return;
            default:
                Console.WriteLine("commands: click <path>, type <path> <text>, wait <seconds>, screen, quit");
                return;
        }
    }

    /// <summary>
    /// The start scene: GameEntry with its inspector values, the languages it offers and their fonts,
    /// errors collected.
    /// </summary>
    private static void BuildStartScene()
    {
        GameObject go = new GameObject("GameEntry");
        go.SetActive(false);
        GameEntry entry = go.AddComponent<GameEntry>();
        entry.languages = new List<SystemLanguage> { SystemLanguage.Chinese, SystemLanguage.English };
        entry.languageFonts = new List<UIFont> { NewFont("Font_Chinese"), NewFont("Font_English") };
        entry.commonFonts = NewFont("Font_Common");
        entry.isOpenCollectError = true;
        go.SetActive(true);
    }

    private static UIFont NewFont(string name)
    {
        return new GameObject(name).AddComponent<UIFont>();
    }
}
