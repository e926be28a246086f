// The Unity player's part: it loads the start scene "GameEntry" (a GameObject holding GameEntry with
// its inspector values) and runs frames on the Unity stand-in. Typed lines, from the keyboard or a
// piped file, act as the player:
//   click <object path>          a tap on the object, as NGUI's camera delivers it
//   type <object path> <text>    text typed into a UIInput, then submitted
//   wait <seconds>               run frames for that long (game time)
//   screen                       print the active UI tree: each label's text and sprite name
//   quit
// Object paths are those that `screen` prints. Arguments name GameEntry's inspector switches to
// turn on (e.g. playLocal: replay Assets/FightReportData.bytes with no server; saveBattleReport:
// keep each fight's report there), or TestBattle: start from the battle test hook, which loads
// the level BattleSceneBooter (the start scene with playLocal on).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Player
{
    private static readonly List<string> switches = new List<string>();

    public static void Main(string[] args)
    {
        switches.AddRange(args);
        EngineHost.Levels["GameEntry"] = BuildStartScene;
        EngineHost.Levels["BattleSceneBooter"] = delegate
        {
            switches.Add("playLocal");
            BuildStartScene();
        };
        RegisterLevels();
        if (switches.Contains("TestBattle"))
        {
            new GameObject("TestBattle").AddComponent<TestBattle>();
        }
        else
        {
            BuildStartScene();
        }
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
            // A clicked path is the rest of the line: object names may hold spaces ("Scroll View").
            string[] parts = line.Split(new[] { ' ' }, line.StartsWith("click ") ? 2 : 3, StringSplitOptions.RemoveEmptyEntries);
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
                GameObject go = parts.Length > 1 ? EngineHost.FindByPath(parts[1], parts[0] == "click") : null;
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
    /// What the game's levels hold (no scene files exist): their art is not in this repo, so each is
    /// built of blank placeholders under the roots the code finds, with the behaviours the scenes held.
    /// </summary>
    public static void RegisterLevels()
    {
        // The battle level (the prologue plays in it) holds its art under a root named "Scene"
        // and its scene containers under "SceneResMgr" (BattleSceneSys.Init); the PVE levels hold
        // theirs under the roots their windows find.
        EngineHost.Levels[BattleScene.NAME] = delegate { EngineHost.Placeholder("Scene"); new GameObject("SceneResMgr"); };
        EngineHost.Levels[GetStarScene.NAME] = delegate { EngineHost.Placeholder("Scene"); };
        EngineHost.Levels[HeroTrialScene.NAME] = TrialLevel.Build;
        EngineHost.Levels[TeamStrongholdScene.NAME] = delegate { EngineHost.Placeholder("SceneMainTeamStronghold"); };
        EngineHost.Levels[MainScene.NAME] = MainSceneLevel.Build;
        EngineHost.Levels[TalentChooseCardScene.NAME] = EventLevels.BuildTalentChooseCard;
        EngineHost.Levels[MagicalBoxScene.NAME] = EventLevels.BuildMagicalBox;
        EngineHost.Levels[CampThroughScene.NAME] = CampLevels.BuildCampThrough;
        EngineHost.Levels[CampGrainScene.NAME] = CampLevels.BuildCampGrain;
        EngineHost.Levels[CampResScene.NAME] = CampLevels.BuildCampRes;
        EngineHost.Levels[GuildWarMainScene.NAME] = GuildWarLevels.BuildMap;
        EngineHost.Levels[LegionWarScene.NAME] = GuildWarLevels.BuildCity;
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
        foreach (string name in switches)
        {
            System.Reflection.FieldInfo field = typeof(GameEntry).GetField(name);
            if (field != null && field.FieldType == typeof(bool))
            {
                field.SetValue(entry, true);
            }
        }
        go.SetActive(true);
    }

    private static UIFont NewFont(string name)
    {
        return new GameObject(name).AddComponent<UIFont>();
    }
}
