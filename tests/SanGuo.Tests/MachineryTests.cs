/*
 * Tests program machinery from a logged-in player's point of view. Each test drives the UI through
 * the StandInSession helpers (Click, Type, Wait, Label), then checks widget labels, sprite names,
 * preference flags and the shared Log, which holds both the game's output and each request the
 * loopback server received. MachineryTests starts in the main city through CityTest. The other
 * classes pick their own seed and either enter the game in their constructor or drive the login
 * window themselves. PrologueTests alone sets up EngineHost directly and stops the game itself.
 * xUnit builds a new instance for each test, so each StandInSession test gets a fresh game, seed
 * and temporary asset copy.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// Program machinery (N5-N8, N11-N13, N16) from the main city, as the sample seed's player
    /// meets it.
    /// </summary>
    public class MachineryTests : CityTest
    {
        /// <summary>
        /// Root of the profile window under the UI anchor; the settings panel (setWnd), the role
        /// info panel (roleInfocomp) and their buttons are all reached below it.
        /// </summary>
        private const string Profile = Anchor + "PlayerInfoWnd/PlayerInfoWnd(Clone)_SanguoWnd/";

        [Fact]
        public void MusicSwitchedOffInTheSettingsIsKeptAndHeardByTheBattle()
        {
            // The settings button lives in the profile window, so the role info window opens
            // first; each one-second wait lets a window finish opening before the next path is
            // looked up.
            Click(MainCity + "showRoleInfo");
            Wait(1f);
            Click(Profile + "systemSettingBtn");
            Wait(1f);
            Assert.Equal("背景音乐", Label(Profile + "setWnd/musicTog/togname"));
            // Before the toggle the music switch shows the kaiguan1 sprite, and after the click it
            // shows kaiguan2; the sprite name is how the test reads the switch state on screen.
            Assert.Equal("SG2_UI_BSet_kaiguan1", Find(Profile + "setWnd/musicTog/toggleSp").GetComponent<UISprite>().spriteName);

            Click(Profile + "setWnd/musicTog");

            Assert.Equal("SG2_UI_BSet_kaiguan2", Find(Profile + "setWnd/musicTog/toggleSp").GetComponent<UISprite>().spriteName);
            // One toggle must clear only the music flag in DjPlayerPrefs and leave effect audio
            // on, and the battle's audio config must read the same setting: background music off,
            // effect sounds still on.
            Assert.False(DjPlayerPrefs.isPlayMusic);
            Assert.True(DjPlayerPrefs.isPlayEffectAudio);
            Assert.False(global::Battle.BattleAudioCfgMgr.Instance.IsTypeOn(global::Battle.AudioSourceType.BkgMusic));
            Assert.True(global::Battle.BattleAudioCfgMgr.Instance.IsTypeOn(global::Battle.AudioSourceType.EffectSound));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void LogoutSendsItAndTheNextLoginPostsTheErrorsCollected()
        {
            // Debug.LogError is caught by the error collection: the message lands in the file at
            // CollectError2.ErrorFileNamePath and in the local store, which GetLocalError returns
            // as Base64 and StringFromBase64String turns back into text.
            Debug.LogError("a collected error");
            Assert.Contains("a collected error", File.ReadAllText(CollectError2.ErrorFileNamePath));
            Assert.Contains("a collected error", CollectError.StringFromBase64String(CollectError.GetLocalError()));

            Click(MainCity + "showRoleInfo");
            Wait(1f);
            // Back-to-login asks for confirmation first; Btn1 confirms, and the three-second wait
            // covers the logout request and the return to the account panel.
            Click(Profile + "roleInfocomp/backLoginBtn");
            Wait(1f);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(3f);
            // The logout request carries the city seed's user ID 10001, and the SDK logout is
            // logged for the same account.
            Assert.Contains("<- ReqMsgLogoutGame (0x1251) NGReqMsgLogoutGame {userID=10001}", Log);
            Assert.Contains("SDKProxy: logout, account tester01", Log);
            Assert.NotNull(Find(Login + "AccountWnd"));

            // Logging in again from the account panel is what posts the collected errors; the
            // extra four seconds give the post time to go out after the main city loads.
            EnterGame("tester01");
            Wait(4f);

            Assert.Contains("http POST /index.php?m=gm&c=index&a=logError", Log);
            // The error text is posted form-encoded, so its spaces arrive as plus signs; once it
            // is posted, the local store reads back empty, so the same error is not posted again.
            Assert.Contains("a+collected+error", Log);
            Assert.Equal("", CollectError.GetLocalError());
        }

        [Fact]
        public void ALogoutDeclinedInItsConfirmationSendsNothing()
        {
            // The confirmation window's root, used both to read its cancel label and to check that
            // the window is gone after cancelling.
            const string Confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
            Click(MainCity + "showRoleInfo");
            Wait(1f);
            Click(Profile + "roleInfocomp/backLoginBtn");
            Wait(1f);
            Assert.Equal("取消", Label(Confirm + "CloseBtn/Text"));

            // Cancelling must close only the confirmation: the main city stays and no logout
            // request reaches the server.
            Click(Confirm + "CloseBtn");
            Wait(1f);

            Assert.Null(EngineHost.FindByPath(Confirm));
            Assert.NotNull(Find(MainCity + "name"));
            Assert.DoesNotContain("<- ReqMsgLogoutGame", Log);
        }

        [Fact]
        public void TheNewAccountsLoginIsReportedToTheAnalyticsAndTheSDK()
        {
            // CityTest's constructor has already logged in tester01, so this test only reads the
            // log that login left: the session start, the SDK's enter-game, register and
            // create-role calls, the new-user and new-role missions, and the role's ID 10001, name
            // Liu Bei and level 12.
            Assert.Contains("TalkingData: session start, app \"\", channel pc", Log);
            Assert.Contains("SDKProxy: enter game, account tester01", Log);
            Assert.Contains("TalkingData: mission completed NEW_USER", Log);
            Assert.Contains("SDKProxy: register user, account tester01", Log);
            Assert.Contains("SDKProxy: create role, account tester01", Log);
            Assert.Contains("TalkingData: mission completed NEW_ROLE", Log);
            Assert.Contains("TalkingData: account 10001 name Liu Bei", Log);
            Assert.Contains("TalkingData: account 10001 level 12", Log);
            Assert.Contains("SDKProxy: login, account tester01", Log);
        }

        [Fact]
        public void EachModuleLinkOpensItsWindowAndTheMainCityLinkClosesThemAgain()
        {
            // Each row holds a module ID, the parameter passed with it (null or 1) and the window
            // name that jump must open; an object table lets one loop cast each column back to its
            // own type.
            object[,] links =
            {
                { ModuleJumpManager.MODULE.ID_MODULE_HERO, null, AllHeroWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_ROLE_PIC, null, PlayerInfoWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_PVEMu, null, PVEUIWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_BAG, null, PlayerBagWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_MAIL, null, PlayerMailWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_SKILL, null, SkillTreeWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_SHOP, 1, PlayerShopWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_ARENA, null, ArenaWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_TRIALS, null, HeroTrialWnd.NAME },
                { ModuleJumpManager.MODULE.ID_VIP_GIFT, 1, PlayerVIPWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_CAMP, null, PlayerCampWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_RECRUIT, null, HeroRecruitWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_LEAGUE, null, GuildPreWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_EMBATTLE, null, EmbattleSceneWnd.NAME },
                { ModuleJumpManager.MODULE.ID_DAY_PAY_GIFT, null, PlayerFirstWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_TOPARENA, null, TopArenaMainWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_TOP_MATCH, null, PeakednessLobbyWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_WORLD_BOSS, null, PlayerWorldBossWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_BUY_LOTTERY, null, LotteryWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_SNOWMAN, null, SnowManWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_ACTIVETABLE, null, PlayerTurntableWnd.NAME },
                { ModuleJumpManager.MODULE.ID_MODULE_GET_ARTIFACT, null, MagicalBoxWnd.NAME },
            };
            // GetLength(0) counts the rows, 22 here; all are opened and closed in turn within one
            // session, so each row begins where the previous row's main city jump left off.
            for (int i = 0; i < links.GetLength(0); i++)
            {
                Game.GetModuleJumpManager().JumpToModule((ModuleJumpManager.MODULE)links[i, 0], links[i, 1]);
                Wait(2f);
                // The assert message names the module and the window, so a failing row can be told
                // from the others.
                Assert.True(Game.GetUIManager().IsWndOpen((string)links[i, 2]), links[i, 0] + " did not open " + links[i, 2]);

                // Jumping to ID_MODULE_MAIN must close the window just opened, keep the main scene
                // loaded and leave the main window's name label findable, so the next row starts
                // from the main city.
                Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_MAIN);
                Wait(2f);
                Assert.False(Game.GetUIManager().IsWndOpen((string)links[i, 2]), "the main city link left " + links[i, 2] + " open");
                Assert.True(Game.GetScenesManager().IsSceneLoaded(MainScene.NAME));
                Assert.True(EngineHost.FindByPath(MainCity + "name") != null, "the main city link after " + links[i, 0] + " left no main window");
            }

            // The talent card link (followed from a 'where to get' window, whose refresh its close
            // awaits) hides the windows behind its level until that close.
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_GET_TALENTCHOOSE, 1);
            // The talent card window is the last jump, and it is only checked for opening; nothing
            // closes it before the test ends.
            Wait(2f);
            Assert.True(Game.GetUIManager().IsWndOpen(TalentChooseCardWnd.NAME));
        }

        [Fact]
        public void EnglishChosenInTheSettingsShowsTheTextsInEnglish()
        {
            Click(MainCity + "showRoleInfo");
            Wait(1f);
            Click(Profile + "systemSettingBtn");
            Wait(1f);
            // The settings show the current language label first; tapping curSpriteObj opens the
            // language list, whose first item is English.
            Assert.Equal("简体中文", Label(Profile + "setWnd/curLanguage"));
            Click(Profile + "setWnd/curSpriteObj");
            Assert.Equal("[b]English", Label(Profile + "setWnd/wrap/0/Item0/language"));

            Click(Profile + "setWnd/wrap/0/Item0");
            Wait(1f);
            // Choosing a language asks for confirmation; after Btn1, the profile tab and then the
            // settings tab are tapped again, so the settings panel is drawn anew with the new
            // texts.
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Click(Profile + "playerInfoBtn");
            Click(Profile + "systemSettingBtn");
            Wait(1f);

            // The choice is kept: the panel labels are in English, and PlayerPrefs stores
            // SystemLanguage.English as an int under DBStoreEx.PrefsLanKey.
            Assert.Equal("English", Label(Profile + "setWnd/curLanguage"));
            Assert.Equal("Music", Label(Profile + "setWnd/musicTog/togname"));
            Assert.Equal((int)SystemLanguage.English, PlayerPrefs.GetInt(SanGuo.DB.DBStoreEx.PrefsLanKey));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>
    /// Connection upkeep (N5) against a game server that drops the connection after the first
    /// keep-alive and kicks the player at the second (stubs/GameServer/seed-connection.json).
    /// </summary>
    public class ConnectionTests : StandInSession
    {
        public ConnectionTests() : base("seed-connection.json")
        {
            // Logging in from the constructor means the test body begins in the main city.
            EnterGame("tester01");
        }

        [Fact]
        public void ALostConnectionLogsInAgainAndAKickReturnsToTheLoginWindow()
        {
            // Twenty-five seconds cover the first keep-alive, the dropped connection and the
            // relogin; afterwards the main city is still there and its clock reads 08:00.
            Wait(25f);

            Assert.Contains("<- ReqMsgKeepAlive", Log);
            Assert.Contains("<- ReqReloginGame", Log);
            Assert.Equal("[b]08:00", Label(MainCity + "cstTime"));
            Assert.NotNull(Find(MainCity + "name"));

            // Polls once a second, for at most 40 seconds, until the login window's root appears;
            // the loop leaves as soon as the root is found, so an early kick does not cost the
            // full wait.
            for (int i = 0; i < 40 && EngineHost.FindByPath(Login) == null; i++)
            {
                Wait(1f);
            }

            // A kick shows its tip, returns to the account panel and removes the main city without
            // sending a logout request.
            Assert.Equal("账号已在其他地方登录", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.NotNull(Find(Login + "AccountWnd"));
            Assert.Null(EngineHost.FindByPath(MainCity));
            Assert.DoesNotContain("<- ReqMsgLogoutGame", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>
    /// The prologue fight of a first start (N8), as StartTests starts it.
    /// </summary>
    public class PrologueTests
    {
        [Fact]
        public void ThePrologueNarratesItsFirstLine()
        {
            // Unlike StandInSession, this sets the engine up by hand: no server, no log printing,
            // a fresh persistent folder, and HasPrologue left unset, so the first start plays the
            // prologue.
            EngineHost.Reset();
            EngineHost.PrintLog = false;
            EngineHost.DataPath = null;
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "SanGuoPrologueTests-" + System.Guid.NewGuid().ToString("N"));
            // The battle scene's level is registered as a delegate calling
            // EngineHost.Placeholder("Scene"), the same setup StartTests uses.
            EngineHost.Levels[BattleScene.NAME] = delegate { EngineHost.Placeholder("Scene"); };

            TestGame.Start(2f);

            // The narrator label sits in the battle HUD under the scenes manager; after reading
            // it, the test stops the game itself, since this class has no Dispose to do it.
            GameObject narrator = EngineHost.FindByPath("Game/ScenesManager/InterCmdCtrl/BattleHudSys(Clone)/NarratorPanel/BottomAnchor/Label");
            Assert.NotNull(narrator);
            Assert.Equal("东汉末年，天下大乱，群雄并起。", narrator.GetComponent<UILabel>().text);
            TestGame.Stop();
        }
    }

    /// <summary>
    /// A new role's guide (N8): the role created at level 1 (stubs/GameServer/seed-newrole.json).
    /// </summary>
    public class NewRoleGuideTests : StandInSession
    {
        /// <summary>
        /// Root of the guide window; the bottom tips, the hand tip and the screen collider are
        /// found beneath it.
        /// </summary>
        private const string Guide = Anchor + "GuideWnd/GuideWnd(Clone)_SanguoWnd/";

        public NewRoleGuideTests() : base("seed-newrole.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void TheFirstGuideStepShowsItsTipsPointsToTheCampaignAndIsSaved()
        {
            // Each tap on the tip background moves the bottom tip to its next line; after the
            // second tap, the hand tip points to the campaign.
            Assert.Equal("主公，欢迎来到三国！乱世已至，百姓流离。", Label(Guide + "UI_BottomTips/tipContent"));
            Click(Guide + "UI_BottomTips/bgSprite");
            Assert.Equal("先随我出城征战，平定黄巾之乱。", Label(Guide + "UI_BottomTips/tipContent"));
            Click(Guide + "UI_BottomTips/bgSprite");
            Wait(1f);
            Assert.Equal("点击这里，前往征战", Label(Guide + "UI_HandTips/tipContent"));
            // The step must not be saved before the tap, so no record request with key 10000 is in
            // the log yet.
            Assert.DoesNotMatch(@"<- ReqRecordBuffByKey .*key=10000\}", Log);

            // Tapping the hand's click area ends the step: the hand tip goes, the screen collider
            // stays, and the record request with key 10000 is sent, with its buff shown as hex and
            // its length as a number.
            Click(Guide + "UI_HandTips/clickArea");
            Wait(1f);

            Assert.Null(EngineHost.FindByPath(Guide + "UI_HandTips"));
            Assert.NotNull(Find(Guide + "UI_ScreenCollider"));
            Assert.Matches(@"<- ReqRecordBuffByKey \(0xD003\) NGReqKeyBuff \{buff=0x\w+, buffLen=\d+, key=10000\}", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>
    /// The resource update (N2): a seed whose resource list offers a newer battle effect config
    /// (stubs/GameServer/seed-update.json); entering the game downloads it and restarts the game.
    /// </summary>
    public class UpdateTests : StandInSession
    {
        public UpdateTests() : base("seed-update.json")
        {
            // Registering GameEntry's build lets the restart after the update load the start scene
            // again.
            EngineHost.Levels["GameEntry"] = TestGame.BuildStartScene;
        }

        [Fact]
        public void EnteringTheGameDownloadsTheUpdateRestartsAndThenLogsIn()
        {
            Type(Login + "AccountWnd/accountInput", "tester01");
            Click(Login + "AccountWnd/okBtn");
            Wait(3f);

            // Entering the game checks resources first: the newer config is fetched and written
            // under the persistent data path, and no lobby login is sent yet.
            Click(Login + "LoginWnd/goBtnEnterGame");

            Assert.Equal("资源更新完成", Label(Login + "ResUpdateWnd/updateDescLabel"));
            Assert.Contains("http GET /res/win32/Battle/ActorEffectCfg.dj", Log);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Battle/ActorEffectCfg.dj")));
            Assert.DoesNotContain("ReqMsgLoginLobby", Log);
            Wait(10f);

            // After the restart the game is back at the account panel, and the downloaded config
            // is no longer marked as client in resInfoDic. Logging in again reaches the main city
            // with a single resource download in the whole log, so the restart does not fetch the
            // file again.
            Assert.NotNull(Find(Login + "AccountWnd"));
            Assert.False(Game.GetResourceManager().resInfoDic["ActorEffectCfg"].client);
            EnterGame("tester01");
            Assert.Equal("[b]Liu Bei", Label(MainCity + "name"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "GET /res/win32/"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>
    /// A resource update whose file cannot be downloaded (N2; tests/SanGuo.Tests/Data/Machinery).
    /// </summary>
    public class FailedUpdateTests : StandInSession
    {
        public FailedUpdateTests() : base("Machinery/seed-update-fail.json")
        {
        }

        [Fact]
        public void AFailedDownloadAsksToRetryAndDoesNotLogIn()
        {
            Type(Login + "AccountWnd/accountInput", "tester01");
            Click(Login + "AccountWnd/okBtn");
            Wait(3f);

            Click(Login + "LoginWnd/goBtnEnterGame");
            Wait(1f);

            // The download is tried but fails: the retry tip shows, the lobby login is never sent,
            // and no ResInfo.xml is written to the persistent data path.
            Assert.Contains("http GET /res/win32/Battle/ActorEffectCfg.dj", Log);
            Assert.Equal("资源更新失败，请重试", Label(Login + "TipsWnd/ContentLabel"));
            Assert.DoesNotContain("ReqMsgLoginLobby", Log);
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "ResInfo.xml")));
        }
    }

    /// <summary>
    /// Program machinery met before the main city (N2, N12 on the login window), with the sample
    /// seed or a seed of its own.
    /// </summary>
    public class MachineryLoginTests : StandInSession
    {
        public MachineryLoginTests() : base("seed.json")
        {
        }

        [Fact]
        public void AMaintenanceServersTipShowsAndTheLoginGoesOn()
        {
            Type(Login + "AccountWnd/accountInput", "tester01");
            Click(Login + "AccountWnd/okBtn");
            Wait(3f);
            // The server list opens on its first interval, and the server entry named 0000000002
            // is chosen before entering.
            Click(Login + "LoginWnd/goBtnServerList");
            Click(Login + "SeverSelectWnd/wrapList_interval/0/ServerInterval");
            Click(Login + "SeverSelectWnd/gridServerSet/0000000002");

            Click(Login + "LoginWnd/goBtnEnterGame");

            // The maintenance tip shows at once, yet after ten seconds the login has gone on to
            // the main city of the seed's role, Liu Bei.
            Assert.Equal("Under maintenance", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(10f);
            Assert.Equal("[b]Liu Bei", Label(MainCity + "name"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
