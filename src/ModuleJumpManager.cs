/*
 * Routes a request to open a game module, given as a MODULE value plus optional user data, to the
 * screen or scene for that module. JumpToModule gets data proxies from the Facade, sends their
 * server requests and opens windows through the UI manager on the top layer. Some branches instead
 * send a loading fade-in notification whose callback enters a scene once the fade ends. Many
 * branches call ResetToMainScene first, which makes sure the main scene and main window are
 * present and then closes other windows, either at once or from FadeInSceneLoadingEnd after a
 * scene load. HandleGoPVEScene is static, so it can be used without an instance.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo;
using CALNEREN.Patterns;
using static AgentLocomotion;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// A MonoBehaviour component that holds the jump dispatch; its parameterless constructor fills
/// moduleGuideDic.
/// </summary>
public class ModuleJumpManager : MonoBehaviour
{
    /// <summary>
    /// JumpToModule sets this to null at the start of every call.
    /// </summary>
    public ModuleJumpManager.JumpInfo jumpInfo;

    /// <summary>
    /// Members without an initializer take the previous value plus one, so most modules sit in a
    /// block whose base is a multiple of 0x100, e.g. ID_MODULE_MAIN_CHAT = 0xA100 + 1 = 41217. Some
    /// members are given plain decimal values outside these blocks. The switch in JumpToModule
    /// matches on the numeric value, so changing a value changes which case a caller reaches.
    /// </summary>
    public enum MODULE
    {
        NONE = 0,
        ID_MODULE_MAIN = 0xA100,//41216
        ID_MODULE_MAIN_CHAT,//41217

        ID_MODULE_HERO = 0xB100, //45312
        ID_MODULE_ROLE = 0xB200,//45568
        ID_MODULE_ROLE_PIC,//45569

        ID_MODULE_BATTLE = 0xB300, //45824
        ID_MODULE_PVEMu,//45825
        ID_MODULE_PVEScene,//45826
        ID_MODULE_PVEGetReward,//45827
        /// <summary>
        /// Set explicitly, so 0xB304 to 0xB309 have no name here and PVELEVEL is 45834 regardless
        /// of the three members above it.
        /// </summary>
        ID_MODULE_PVELEVEL = 0xB30A, //45834

        ID_MODULE_CARBON = 0xBA00,//47616
        /// <summary>
        /// Source order is not numeric order: CARBON (0xBA00) is listed before BAG (0xB400), which
        /// only affects reading, not the values.
        /// </summary>
        ID_MODULE_BAG = 0xB400, //46080
        ID_MODULE_EQUIP = 0xB500, //46336
        ID_MODULE_EQUIP_INTENSIFY,//46337
        ID_MODULE_EQUIP_FORGE,//46338
        ID_MODULE_EQUIP_QUNCH,//46339
        ID_MODULE_EQUIP_INLAY,//46340

        ID_MODULE_PET = 0xB600,//46592
        ID_MODULE_MOUNT = 0xB700,//46848
        ID_MODULE_FRAG = 0xB800, //47104
        ID_MODULE_MAIL = 0xB900, //47360
        ID_MODULE_FRIEND = 0xBB00, //47872
        ID_MODULE_SKILL = 0xBC00, //48128
        ID_MODULE_SHOP = 0xBD00,  //48384
        ID_MODULE_SHOP1,//48385
        ID_MODULE_SHOP2,//48386
        ID_MODULE_SHOP3,//48387
        ID_MODULE_SHOP4,//48388
        ID_MODULE_SHOP5,//48389
        ID_MODULE_SHOP6,//48390

        ID_MODULE_ARENA = 0xBE00,   //48640
        ID_MODULE_TRIALS = 0xBF00, //48896
        ID_MODULE_DBDATA = 0xC000,  //49152
        ID_MODULE_GM = 0xC100,  //49408
        ID_MODULE_VIP = 0xC200,  //49664
        ID_VIP_PAY,  //49665
        ID_VIP_GIFT, //49666
        ID_MODULE_RECYCLE = 0xC300, //49920
        ID_MODULE_CAMP = 0xC400,  //50176
        ID_MODULE_CAMP1,//50177
        ID_MODULE_CAMP2,//50178
        ID_MODULE_CAMP_TURN = 0xC500,// 50432
        ID_MODULE_CAMP_GRAIN = 0xC600,// 50688
        ID_MODULE_CAMP_MINE = 0xC700,//50944
        ID_MODULE_CAMP_THROUGH = 0xC800,//51200
        ID_MODULE_CAMP_BATTLE = 0xC900,//51456
        ID_MODULE_RECRUIT = 0xCA00, //51712
        ID_MODULE_RECRUIT_01,//51713

        ID_MODULE_LEAGUE = 0xCB00, //51968
        ID_MODULE_LEAGUE_CARBON,//51969
        ID_MODULE_LEAGUE_MONSTER,//51970
        ID_MODULE_LEAGUE_BATTLE,//51971

        ID_MODULE_EMBATTLE = 0xCC00,//52224
        ID_MODULE_RANK = 0xCD00, //52480
        ID_MODULE_RANK1, //52481
        /// <summary>
        /// RANK2 to RANK9 continue from RANK1 = 52481, so RANK9 is 52489; RANK10 is forced to
        /// 0xCD10 = 52496, leaving 0xCD0A to 0xCD0F unnamed.
        /// </summary>
        ID_MODULE_RANK2,
        ID_MODULE_RANK3,
        ID_MODULE_RANK4,
        ID_MODULE_RANK5,
        ID_MODULE_RANK6,
        ID_MODULE_RANK7,
        ID_MODULE_RANK8,
        ID_MODULE_RANK9,
        ID_MODULE_RANK10 = 0xCD10, //52496
        ID_MODULE_RANK11,
        ID_MODULE_RANK12,
        ID_MODULE_RANK13,
        ID_MODULE_RANK14,
        /// <summary>
        /// These two values come from RANK10 = 52496 plus five and six steps, so inserting or
        /// removing a member between RANK10 and here shifts both.
        /// </summary>
        ID_ACTIVITY_ACTIVITY,//52501
        ID_ACTIVITY_MATERIAL,//52502

        ID_DAY_PAY_GIFT = 53761,
        ID_MODULE_ASEVENDAYTASK = 52753,
        ID_MODULE_NEW_MINE = 0xD900, //55808
        ID_MODULE_LEAGUE_FIGHT = 0xDA00,//56064
        ID_MODULE_LEAGUE_FIGHT_USER,//56065
        ID_MODULE_LEAGUE_FIGHT_HERO,//56066

        ID_MODULE_TOPARENA = 0xDB00,//56320
        ID_MODULE_TOPARENA_Rank,//56321
        ID_MODULE_TOPARENA_LOG,//56322
        ID_MODULE_TOPARENA_RIVALHERO,//56323
        ID_MODULE_TOPARENA_RIVALUESR,//56324
        ID_MODULE_TOPARENA_Rank_HERO,//56325
        ID_MODULE_TOPARENA_RIVALEMBATTLE,//56326
        ID_MODULE_TOPARENA_RIVAL_UPGRADE,//56327
        ID_MODULE_TOPARENA_SHOP,//56328

        /// <summary>
        /// These decimal values are above 0xFFFF but still fit the enum's default int type.
        /// </summary>
        ID_MODULE_BUY_LOTTERY = 852224,//新版抽将
        ID_MODULE_SNOWMAN = 852226, //雪人活动
        ID_MODULE_ACTIVERECRUIT = 852227, //激活将界面
        ID_MODULE_ACTIVETABLE = 852228, //活动轮盘
        ID_MODULE_GETSTAR = 852229,
        ID_MODULE_GUILDPVE = 852230,
        ID_MODULE_ACTIVESHOP = 0xD720,
        ID_MODULE_PROMOTIONS_EBRI = 0xD71C,
        ID_MODULE_PROMOTIONS_GETCONSUME = 0xD71D,
        ID_MODULE_GET_ARTIFACT = 0xDE00,
        ID_MODULE_GET_TALENTCHOOSE = 0xDE01,
        ID_MODULE_BREAKOUT = 0xDE02,
        ID_MODULE_TEAM = 0xF800, //63488

        ID_MODULE_BUY_COIN = 0xD003, //53251 这个ID补充数据库，表ModuelScirpt，上线数据库
        ID_MODULE_TOP_MATCH = 0xEB00,//顶级排位赛 60160
        ID_MODULE_WORLD_BOSS = 0xFA00,//world boss 64000
        ID_MODULB_PEAKEDNESS_FORMS = 60241,//顶级竞技场编队跳转
        ID_MODULB_PEAKEDNESS_HERO = 60242,//顶级竞技场我的将领跳转
        /// <summary>
        /// Shares the value 60242 with ID_MODULB_PEAKEDNESS_HERO, so the two names are the same
        /// enum value: they compare equal and a switch cannot have case labels for both.
        /// </summary>
        ID_MODULB_PEAKEDNESS_LAST = 60242,//顶级竞技场头节点
        ID_MODULE_LIKE = 60243, //点赞
        ID_MODULE_COMMENT = 60244 //评论

    };

    /// <summary>
    /// Maps a module to an EnumNPCChoose value; several modules share one value, e.g. SHOP and
    /// SHOP1 to SHOP6 all map to NPC9. Modules that were not added, such as BAG, have no entry, so
    /// a lookup by indexer throws KeyNotFoundException while TryGetValue returns false.
    /// </summary>
    public Dictionary<ModuleJumpManager.MODULE, EnumNPCChoose> moduleGuideDic;

    /// <summary>
    /// 构造函数
    /// </summary>
    public ModuleJumpManager()
    {
        // Dictionary.Add throws ArgumentException on a duplicate key, so each module may appear
        // only once below; adding an alias value such as a second name for 60242 twice would fail
        // at construction.
        this.moduleGuideDic = new Dictionary<MODULE, EnumNPCChoose>();
        moduleGuideDic.Add(MODULE.ID_MODULE_BATTLE, EnumNPCChoose.NPC1);
        moduleGuideDic.Add(MODULE.ID_MODULE_PVEMu, EnumNPCChoose.NPC1);
        moduleGuideDic.Add(MODULE.ID_MODULE_PVELEVEL, EnumNPCChoose.NPC1); 
        moduleGuideDic.Add(MODULE.ID_MODULE_CARBON, EnumNPCChoose.NPC1);
        moduleGuideDic.Add(MODULE.ID_MODULE_ARENA, EnumNPCChoose.NPC2);
        moduleGuideDic.Add(MODULE.ID_MODULE_TOPARENA, EnumNPCChoose.NPC3);
        moduleGuideDic.Add(MODULE.ID_MODULE_TRIALS, EnumNPCChoose.NPC4);
        moduleGuideDic.Add(MODULE.ID_MODULE_RECRUIT, EnumNPCChoose.NPC5);
        moduleGuideDic.Add(MODULE.ID_MODULE_RECRUIT_01, EnumNPCChoose.NPC5);
        moduleGuideDic.Add(MODULE.ID_MODULE_GET_ARTIFACT, EnumNPCChoose.NPC6);
        moduleGuideDic.Add(MODULE.ID_MODULE_GET_TALENTCHOOSE, EnumNPCChoose.NPC6);
        moduleGuideDic.Add(MODULE.ID_MODULE_CAMP, EnumNPCChoose.NPC7);
        moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_TURN, EnumNPCChoose.NPC7);
        moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_GRAIN, EnumNPCChoose.NPC7);
        moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_MINE, EnumNPCChoose.NPC7);
        moduleGuideDic.Add(MODULE.ID_MODULE_CAMP_THROUGH, EnumNPCChoose.NPC7);
        moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE, EnumNPCChoose.NPC8);
        moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE_CARBON, EnumNPCChoose.NPC8);
        moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE_MONSTER, EnumNPCChoose.NPC8);
        moduleGuideDic.Add(MODULE.ID_MODULE_LEAGUE_BATTLE, EnumNPCChoose.NPC8);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP1, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP2, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP3, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP4, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP5, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_SHOP6, EnumNPCChoose.NPC9);
        moduleGuideDic.Add(MODULE.ID_MODULE_GETSTAR, EnumNPCChoose.NPC10);
        moduleGuideDic.Add(MODULE.ID_ACTIVITY_ACTIVITY, EnumNPCChoose.NPC11);
        moduleGuideDic.Add(MODULE.ID_ACTIVITY_MATERIAL, EnumNPCChoose.NPC11);
        moduleGuideDic.Add(MODULE.ID_MODULE_TEAM, EnumNPCChoose.NPC14);
    }

    /// <summary>
    /// Makes the main scene and MainSceneWnd current and closes all other windows except error
    /// code, guide, top loading and main scene. When the scene had to be changed, the close waits
    /// for the loading fade-in to end by way of FadeInSceneLoadingEnd; otherwise it happens before
    /// this method returns. Callers that open their own window after this call are not affected by
    /// the immediate close.
    /// </summary>
    public void ResetToMainScene()
    {
        // Records whether a scene change was started here, which later decides between the
        // deferred and the immediate close.
        bool loadScene = false;

        if (!Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
        {
            loadScene = true;
            Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        }

        if (!Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
        {
            // The main window is opened whether or not the scene was just changed.
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        }

        if (loadScene)
        {
            // Passes FadeInSceneLoadingEnd as the fade-in end delegate in the notification body,
            // so the close of other windows is handed to that callback instead of done here.
            Facade.Instance.SendNotification(NotifyConst.SCENE_LOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else
        {
            // The four names kept here must match the list in FadeInSceneLoadingEnd, so both paths
            // leave the same windows open.
            Game.GetUIManager().CloseAllWndExcept(new string[] { 
            ErrorCodeWnd.NAME , GuideWnd.NAME , TopLoadingWnd.NAME, MainSceneWnd.NAME});
        }
    }

    static TopLoadingWnd.SceneLoadingFadeInEnd nm = null;

    /// <summary>
    /// Delegate target used by ResetToMainScene after a scene load; it closes the same set of
    /// windows as its immediate path.
    /// </summary>
    public void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExcept(new string[] { 
            ErrorCodeWnd.NAME , GuideWnd.NAME , TopLoadingWnd.NAME, MainSceneWnd.NAME});
    }

    /// <summary>
    /// Dispatches on moduleID; a MODULE value with no case below does nothing. The expected type of
    /// userData depends on the case: a digit string for PVELEVEL and PVEScene, a comma list string
    /// for PVEGetReward, a boxed int for SHOP, VIP_GIFT and GET_TALENTCHOOSE, and any object for
    /// EQUIP and HERO, which use ToString. A wrong type makes the cast throw InvalidCastException.
    /// </summary>
    public void JumpToModule(MODULE moduleID, object userData = null)
    {
        MainSceneWnd mainwnd = null;
        jumpInfo = null;
        // Fetched once for the cases that read player level or user ID; the as cast yields null if
        // the registered proxy is not a PlayerProxy.
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        switch (moduleID)
        {
            // Requests progress and opens the lobby without calling ResetToMainScene, so the
            // current scene and windows stay as they are.
            case MODULE.ID_MODULE_TOP_MATCH:{
                    PeakednessArenaProxy.SendReqProgress();
                    Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME, false, false, null, EUILayer.MaxLayer);
                    break;
                }
            case MODULE.ID_MODULE_WORLD_BOSS: {
                    ResetToMainScene();
                    Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false, null, EUILayer.MaxLayer);
                }break;
            case MODULE.ID_MODULE_MAIN:
            {
                ResetToMainScene();
            }
            break;
            case MODULE.ID_MODULE_ARENA:
            {
                ResetToMainScene();
                // Requests the arena formation from the server before opening ArenaWnd.
                EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            // The camp cases share a pattern: unless the numbered camp activity is open, nothing
            // happens; otherwise camp data is requested and a player whose campID is 0 gets
            // PlayerCampWnd with mBianType cleared. Here a player with a camp goes to the grain
            // scene through a loading fade-in whose callback is
            // ToCampGrainSceneFadeInSceneLoadingEnd.
            case MODULE.ID_MODULE_CAMP_GRAIN:
            {
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                CampProxy tCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                if(tCampProxy.IsOpenCampAct(4))
                {
                     if (tCampProxy != null)
                     {
                         tCampProxy.SendGetCampDatas();
                     }

                    PlayerBaseInfo tPlayerInfo = tplayerProxy.playerBaseInfo;
                    // A campID of zero routes to PlayerCampWnd instead of the activity itself.
                    if(tPlayerInfo.campID == 0)
                    {
                        tCampProxy.mBianType = false;
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(NotifyConst.SCENE_LOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampGrainSceneFadeInSceneLoadingEnd));
                    }
                }
                break;
            }
            // Same flow as the grain case, but gated on activity 3, and a player with a camp
            // enters the resource scene through ToCampResSceneFadeInSceneLoadingEnd.
            case MODULE.ID_MODULE_CAMP_MINE:
	        {
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                CampProxy tCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                if(tCampProxy.IsOpenCampAct(3))
                {
                    if (tCampProxy != null)
                    {
                        tCampProxy.SendGetCampDatas();
                    }

                    PlayerBaseInfo tPlayerInfo = tplayerProxy.playerBaseInfo;
                    if(tPlayerInfo.campID == 0)
                    {
                        tCampProxy.mBianType = false;
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(NotifyConst.SCENE_LOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
                    }
                }
                break;
            }
            // Unlike the other camp cases there is no activity check here, and other windows are
            // closed before the camp window is opened.
            case MODULE.ID_MODULE_CAMP:
            {
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                CampProxy tCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;

                {
                    if (tCampProxy != null)
                    {
                        tCampProxy.SendGetCampDatas();
                    }

                    // The close comes after the data request and before OpenWnd, so the window
                    // opened just below survives it.
                    Game.GetUIManager().CloseAllWndExcept(new string[] { 
                    ErrorCodeWnd.NAME , GuideWnd.NAME , TopLoadingWnd.NAME, MainSceneWnd.NAME});
                    PlayerBaseInfo tPlayerInfo = tplayerProxy.playerBaseInfo;

                    if(tPlayerInfo.campID == 0)
                    {
                        tCampProxy.mBianType = false;
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    }
           
                }
                break;
        }
            case MODULE.ID_MODULE_CAMP_TURN:
            {
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                CampProxy tCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                // The || short-circuits: when the static CampProxy.mTurnBol is true,
                // IsOpenCampAct(2) is not called and the case proceeds.
                if(CampProxy.mTurnBol || tCampProxy.IsOpenCampAct(2))
                {
                    if (tCampProxy != null)
                    {
                        tCampProxy.SendGetCampDatas();
                    }

                    PlayerBaseInfo tPlayerInfo = tplayerProxy.playerBaseInfo;
                    if(tPlayerInfo.campID == 0)
                    {
                        tCampProxy.mBianType = false;
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
                        // The turn items are requested after the camp main window opens, and only
                        // for a player who has a camp.
                        tCampProxy.SendTurnItems();
                    }
                }
                break;
            }
            // Gated on activity 5; this case sends no SendGetCampDatas request and opens the camp
            // battle window for a player with a camp.
            case MODULE.ID_MODULE_CAMP_BATTLE:
            {
                CampProxy tCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                PlayerBaseInfo tPlayerInfo = tplayerProxy.playerBaseInfo;
                if(tCampProxy.IsOpenCampAct(5))
                {
                    if(tPlayerInfo.campID == 0)
                    {
                        tCampProxy.mBianType = false;
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        //显示阵营战界面
                        Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, true, true, null, EUILayer.MaxLayer);
                    }
                }
                break;
            }
            // Gated on activity 1; a player without a camp gets PlayerCampWnd with mBianType left
            // unchanged, and a player with one goes through a fade-in to
            // ToCampThroughFadeInSceneLoadingEnd.
            case MODULE.ID_MODULE_CAMP_THROUGH:
            {
                CampProxy tCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                PlayerBaseInfo tPlayerInfo = tplayerProxy.playerBaseInfo;
                if(tCampProxy.IsOpenCampAct(1))
                {
                    if(tPlayerInfo.campID == 0)
                    {
                        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(NotifyConst.SCENE_LOADING_FADEIN, 
                        new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampThroughFadeInSceneLoadingEnd));
                    }
                }
                break;
            }  
            // isRecvData is cleared before the skill request is sent; when the proxy is missing,
            // no request is sent but SkillTreeWnd still opens.
            case MODULE.ID_MODULE_SKILL:
            {
                ResetToMainScene();


                SkillTreeProxy proxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    proxy.SendReqRoleSkills(0);
                }
                
                Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            case MODULE.ID_MODULE_RECRUIT:
            {
                ResetToMainScene();
                HeroRecruitProxy.SendReqGetRecruitInfo();
                Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            // Unlike most window cases, BAG and MAIL do not call ResetToMainScene, so they open
            // over whatever scene is current.
            case ModuleJumpManager.MODULE.ID_MODULE_BAG:
            {
                PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    proxy.SendReqBagItems();
                }
                Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_MAIL:
            {
                MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    proxy.SendReqMailIDs();
                }

                Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            // Requests the chapter list, closes all windows but the top one, and deletes the
            // per-user PlayerPrefs key, e.g. userID 1001 gives "ChapterCardPos1001".
            // lastSelectLevel is then reset to 1 before PVEUIWnd opens.
            case ModuleJumpManager.MODULE.ID_MODULE_PVEMu:
            {
                PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                proxy.SendReqChapterList(false);
                Game.GetUIManager().CloseAllWndExceptTop();
                string key = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();
                if (PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
                proxy.lastSelectLevel = 1;
                Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            }
                
            // Same steps as PVEMu, but lastSelectLevel comes from userData.
            case ModuleJumpManager.MODULE.ID_MODULE_PVELEVEL:{
                PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                proxy.SendReqChapterList(false);
                Game.GetUIManager().CloseAllWndExceptTop();
                string key = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();
                if (PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);//"ChapterCardPos" + UserID
                // userData must be a string of digits, e.g. "12" gives 12; a null userData reaches
                // int.Parse as null and throws ArgumentNullException, and non-digit text throws
                // FormatException.
                proxy.lastSelectLevel = int.Parse((string)userData);
                Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_PVEScene:
            {
                // Passes fromGuide as false, so this jump clears any earlier guide flag on the
                // proxy.
                HandleGoPVEScene(userData, false);
                break;
            }
            // userData is a comma list "chapter[,value]"; e.g. "3,5" gives param [3, 5], chapter 3
            // is set as willShowChap, and 5 goes to the window. A null userData, an empty list or
            // a chapter of 0 or less does nothing.
            case ModuleJumpManager.MODULE.ID_MODULE_PVEGetReward:
            {
                if (userData != null)
                {
                    List<int> param = new List<int>();
                    CommonFunc.StringSplitListValue<int>((string)userData, param, ',');
                    if (param.Count > 0)
                    {
                        int chapterId = param[0];
                        if (chapterId > 0)
                        {
                            PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                            proxy.SendReqChapterList(false);
                            // Both fields are set before the window is refreshed or opened below,
                            // in either branch.
                            proxy.showSceneWnd = false;
                            proxy.willShowChap = new NGTChapRecord();
                            proxy.willShowChap.chapterID = (uint)chapterId;
                            // If PVEUIWnd is already open, the PlayerPrefs key and lastSelectLevel
                            // are left alone and only a second list value triggers Refresh; "3"
                            // alone changes only the proxy fields.
                            if (Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                            {
                                PVEUIWnd wnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                                if (param.Count > 1)
                                {
                                    wnd.Refresh(param[1]);
                                }
                            }
                            else
                            {                              
                                Game.GetUIManager().CloseAllWndExceptTop();
                                string key = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();
                                if (PlayerPrefs.HasKey(key)) PlayerPrefs.DeleteKey(key);
                                proxy.lastSelectLevel = 1;
                                if (param.Count > 1)
                                {
                                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, param[1], EUILayer.MaxLayer);
                                }
                                else
                                {
                                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                                }                               
                            }
                        }
                    }
                    
                }
                break;
            }
            // With data, the window gets "1," plus userData's text, e.g. 42 gives "1,42". The
            // string.Empty test is a reference comparison, since both sides are typed object.
            case ModuleJumpManager.MODULE.ID_MODULE_EQUIP:
            {
                ResetToMainScene();

                if (userData != null && userData != (object)string.Empty)
                {
                    string data = string.Format("{0},{1}", 1, userData.ToString());
                    Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, data, EUILayer.MaxLayer);
                }
                else
                {
                    Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, null, EUILayer.MaxLayer);
                }
                break;
            }
            // Sets the main formation type both in the static EmbattleProxy.mEmbattleType and in
            // the data passed to the window.
            case ModuleJumpManager.MODULE.ID_MODULE_EMBATTLE:
            {
                ResetToMainScene();
                EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
                EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
                data.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
                Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data, EUILayer.MaxLayer);
                break;
            }
            // With data, HeroSceneWnd gets "1,<data>" as in the EQUIP case; without data, the hero
            // list is requested and AllHeroWnd opens with a boxed 0 as its data.
            case ModuleJumpManager.MODULE.ID_MODULE_HERO:
            {
                ResetToMainScene();
                if (userData != null && userData != (object)string.Empty)
                {
                    string data = string.Format("{0},{1}", 1, userData.ToString());
                    Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, true, true, data, EUILayer.MaxLayer);
                }
                else
                {
                    HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    if (proxy != null)
                    {
                        proxy.SendReqHeroList();
                    }
                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, 0, EUILayer.MaxLayer);
                }

                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_MOUNT:
            {
                MountProxy tProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                tProxy.SendReqGetMount();
                Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            // After ResetToMainScene, the trial is opened through the MainSceneWnd mediator's
            // OpenHeroTrial.
            case ModuleJumpManager.MODULE.ID_MODULE_TRIALS:
            {
                ResetToMainScene();
                MainSceneWnd tmainwnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                tmainwnd.OpenHeroTrial(null);
                break;
            }
            // A nonzero leagueID opens the guild lobby; otherwise GuildPreWnd opens and the guild
            // list is requested after it.
            case ModuleJumpManager.MODULE.ID_MODULE_LEAGUE:
            {
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                GuildProxy tGuildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

                if (tplayerProxy.playerBaseInfo.leagueID != 0)
                {
                    Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
                }
                else
                {
                    Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    tGuildProxy.SendReqProGuildList();
                }
                break;
            }
            // Same leagueID test as LEAGUE, but a member goes to PlayerGangWnd.
            case ModuleJumpManager.MODULE.ID_MODULE_LEAGUE_CARBON:
            {
                PlayerProxy tplayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                GuildProxy tGuildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

                if (tplayerProxy.playerBaseInfo.leagueID != 0)
                {
                    Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME, true, true, null, EUILayer.MaxLayer);
                }
                else
                {
                    Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    tGuildProxy.SendReqProGuildList();
                }
                break;
            }
            // SHOP1 to SHOP6 and TOPARENA_SHOP share one pattern: PlayerShopWnd opens first, then
            // the static mTypeSign is set to the case's number (1 to 7) and shop items are
            // requested. Both steps after the open run only when the MallProxy is found.
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP1:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 1;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP2:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 2;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP3:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 3;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP4:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 4;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP5:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 5;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP6:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 6;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SHOP:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    // userData must be a boxed int; unboxing a boxed long, a string or null with
                    // (int) throws.
                    PlayerShopWnd.mTypeSign = (int)userData;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            // Opens only when player level is at least the OpenLevel of function-open entry 10;
            // below that the jump does nothing and shows no message.
            case ModuleJumpManager.MODULE.ID_ACTIVITY_ACTIVITY:
            {
                if (playerProxy.level >= ((DBStore)DBStore.instance).getFunctionOpen(10).OpenLevel)
                {
                    Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                }
                break;
            }
            // Same gate as the ACTIVITY case, using function-open entry 16 and requesting the
            // material activity list.
            case ModuleJumpManager.MODULE.ID_ACTIVITY_MATERIAL:
            {
                if (playerProxy.level >= ((DBStore)DBStore.instance).getFunctionOpen(16).OpenLevel)
                {
                    Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    ActivityProxy.SendReqActivityList(ActivityProxy.ActType._MATERIAL);
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_VIP_PAY:
            {
                    // The static recharge flag is set true here and false in the VIP_GIFT case, so
                    // each jump sets it before PlayerVIPWnd opens.
                    VIPProxy.mPanelRechargeSign = true;
                    Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    break;
            }
            case ModuleJumpManager.MODULE.ID_VIP_GIFT:
            {
                    // userData must be a boxed int; it is passed on to PlayerVIPWnd as the
                    // window's data.
                    int tVIP = (int)userData;
                    VIPProxy.mPanelRechargeSign = false;
                    Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false,tVIP, EUILayer.MaxLayer);
                    break;
            }
            case ModuleJumpManager.MODULE.ID_DAY_PAY_GIFT:
            {
                VIPProxy.mOpenAct = 2;
                Game.GetUIManager().OpenWnd(PlayerFirstWnd.NAME, true, false, null, EUILayer.MaxLayer);      
                    break;
            }
            // The window opens before the self-info request is sent.
            case ModuleJumpManager.MODULE.ID_MODULE_TOPARENA:
            {
                Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
                TopArenaProxy.SendReqTopArenaSelfInfo();
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_TOPARENA_SHOP:
            {
                Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
                MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (proxy != null)
                {
                    proxy.isRecvData = false;
                    PlayerShopWnd.mTypeSign = 7;
                    proxy.SendShopDatasItems();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_BUY_LOTTERY:
            {
                LotteryProxy tProxy = Facade.Instance.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
                tProxy.SendReqGetRecruitInfo();
                // Passes a boxed false as the window's data.
                Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true, false, false, EUILayer.MaxLayer);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_SNOWMAN:
            {
                SnowManProxy.SendReqSnowBaseInfo();
                Game.GetUIManager().OpenWnd(SnowManWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_ACTIVERECRUIT:
            {
                Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, true, null, EUILayer.MaxLayer);
                HeroRecruitProxy.SendReqActiveRecruitInfo();
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_ACTIVETABLE:
            {
                Game.GetUIManager().OpenWnd(PlayerTurntableWnd.NAME, true, false, null, EUILayer.MaxLayer);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_GETSTAR:
            {
                GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                proxy.mGetStarNowFloorShow = 0;
                mainwnd = (Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd);
                mainwnd.OpenGetStar(null);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_BREAKOUT:
            {
                // The required level is the first element of the Value list of barbarian base
                // entry 15. E.g. with 30 required and the player at 25, the else branch formats a
                // lock message with 30 and the localized name.
                int tneedlevel = ((DBStore)DBStore.instance).getBarbarianBase(15).Value[0];
                if (playerProxy.playerBaseInfo.level >= tneedlevel)
                {
                    InvadeProxy tproxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                    tproxy.SendInvadeStatus(true);
                }
                else
                {
                    string message = string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), tneedlevel, Game.GetLanguageByKey("Barbarian00001"));
                    Facade.Instance.SendNotification(NotifyConst.UI_ADDMESSAGETANSHUANGI, message);
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_GET_ARTIFACT:
            {
                // The lambda runs when the fade-in ends: it closes all windows but the top one and
                // then enters the magical box scene. No ResetToMainScene is done.
                Facade.Instance.SendNotification(NotifyConst.SCENE_LOADING_FADEIN, 
                    new TopLoadingWnd.SceneLoadingFadeInEnd(
                        () => 
                        {
                            Game.GetUIManager().CloseAllWndExceptTop();
                            MagicalBoxScene scene = Game.GetScenesManager().GetMagicalBoxScene() as MagicalBoxScene;
                            scene.EnterScene(MagicalBoxScene.NAME);
                        }));
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_GET_TALENTCHOOSE:
            {
                // The lambda captures userData, so the (int) cast happens when the callback runs
                // and a wrong type throws then, not during this call. CardId is set after
                // EnterScene.
                Facade.Instance.SendNotification(NotifyConst.SCENE_LOADING_FADEIN,
                    new TopLoadingWnd.SceneLoadingFadeInEnd(
                        () =>
                        {
                            MainSceneWnd.IsFromJump = true;
                            TalentChooseCardScene scene = Game.GetScenesManager().GetTalentChooseCardScene() as TalentChooseCardScene;
                            scene.EnterScene(TalentChooseCardScene.NAME);
                            scene.CardId = (int)userData;
                        }));
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_ROLE_PIC:
            {
                // Acts only when the MainSceneWnd mediator exists and reports it is open;
                // otherwise nothing happens.
                mainwnd = (Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd);
                if (mainwnd != null && mainwnd.IsOpen())
                {
                    mainwnd.ShowRoleInfo();
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_BUY_COIN:
            {
                Facade.Instance.SendNotification(NotifyConst.UI_COIN_LACK, 2);
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_FRIEND:
            {
                FriendProxy tProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
                // When the friend feature is closed, the lock message is formatted with the Value
                // of role base entry 206 and the localized feature name.
                if(tProxy.IsOpen())
                {
                    FriendProxy.SendReqFriendData();
                    Game.GetUIManager().OpenWnd(FriendWnd.NAME, true, true, null, EUILayer.MaxLayer);
                }
                else
                {
                    RoleBase tbase = ((DBStore)DBStore.instance).getRoleBase(206);
                    Facade.Instance.SendNotification(NotifyConst.UI_ADDMESSAGETANSHUANGI, 
                        string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), tbase.Value, Game.GetLanguageByKey("IngameUI0003")));
                }
                break;
            }
            case ModuleJumpManager.MODULE.ID_MODULE_TEAM:
            {
                // When the level check fails, the jump does nothing and shows no message.
                bool isCanShow = CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE);
                if(isCanShow)
                {//显示组队副本
                    // Other windows are closed before the team data is requested and the lobby
                    // opens, so the lobby survives the close.
                    Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME , GuideWnd.NAME , TopLoadingWnd.NAME, MainSceneWnd.NAME});
                    TeamPVEProxy mProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;                   
                    mProxy.TeamChallenge.SendBasicInfo();
                    Game.GetUIManager().OpenWnd(TeamPVERoomLobbyWnd.NAME, false, false, null, EUILayer.MaxLayer);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Enters the scene first, then closes all but the top window, then opens NewCampThroughWnd, so
    /// the window just opened is not closed.
    /// </summary>
    public void ToCampThroughFadeInSceneLoadingEnd()
    {
        CampThroughScene scene = Game.GetScenesManager().GetCampThroughScene() as CampThroughScene;
        scene.EnterScene(CampThroughScene.NAME);

        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetUIManager().OpenWnd(NewCampThroughWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Only enters the scene; no windows are closed or opened here.
    /// </summary>
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
        CampResScene scene = Game.GetScenesManager().GetCampResScene() as CampResScene;
        scene.EnterScene(CampResScene.NAME);
    }

    /// <summary>
    /// Only enters the scene; no windows are closed or opened here.
    /// </summary>
    public void ToCampGrainSceneFadeInSceneLoadingEnd()
    {
        CampGrainScene scene = Game.GetScenesManager().GetCampGrainScene() as CampGrainScene;
        scene.EnterScene(CampGrainScene.NAME);
    }

    /// <summary>
    /// Pairs a module with its user data, in the same form as JumpToModule's two arguments.
    /// </summary>
    public class JumpInfo
    {
        public MODULE module;
        public object userData;

        public JumpInfo(MODULE module, object userdata)
        {
            this.module = module;
            this.userData = userdata;
        }
    }

    /// <summary>
    /// Requests the chapter list on every call, even when strSceneID is null. A non-null strSceneID
    /// must be a string; a boxed int makes the cast throw. The scene window opens only when the
    /// chapter level check passes and the scene's openSate is nonzero.
    /// </summary>
    public static void HandleGoPVEScene(object strSceneID, bool fromGuide = false)
    {
        PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        proxy.SendReqChapterList(false);

        if (strSceneID != null)
        {
            int sceneID = 1;
            string ss = (string)strSceneID;
            // int.TryParse writes 0 to sceneID on failure, so the initial 1 is always overwritten;
            // e.g. "abc" looks up scene 0.
            bool re = int.TryParse(ss, out sceneID);
            
            PVEProxy tproxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            // Written on every non-null call, so a call with fromGuide false clears an earlier
            // true.
            tproxy.pveSceneFromGuide = fromGuide;
            bool isOpen = true;
            // The level check runs only for scenes listed in sceneToChapterDic; a scene that is
            // not listed counts as open here.
            if (tproxy.sceneToChapterDic.ContainsKey(sceneID))
            {
                int chapterID = tproxy.sceneToChapterDic[sceneID];
                SanGuo.DB.Chapter chapterdata = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getChapter(chapterID);
                // When PlayerInfoCheck returns false for the chapter's OpenLv, isOpen turns false
                // and the method ends without showing anything itself.
                if (chapterdata != null && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapterdata.OpenLv, false))
                {
                    isOpen = false;
                }
            }
            if (isOpen)
            {
                PVEProxy.ChapterScene scene = tproxy.GetSceneBySceneID(sceneID);
                // A nonzero openSate opens the scene window; a zero value shows the localized
                // TaskDes00001 message instead.
                if ((int)scene.openSate != 0)
                {
                    if (Game.GetUIManager().IsWndOpen(PVESceneWnd.NAME))
                    {
                        // An open PVESceneWnd is closed first so that it is opened again with this
                        // scene as its data.
                        Game.GetUIManager().CloseWnd(PVESceneWnd.NAME, false);
                    }
                    Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, scene, EUILayer.MaxLayer);
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyConst.UI_ADDMESSAGETANSHUANGI,Game.GetLanguageByKey("TaskDes00001"));
                }
            }
        }
    }
}
