/*
 * Central NGUI window manager: it builds the persistent UI root and camera, creates one BaseWnd
 * per name in a fixed list by reflection, and offers open, close, hide and refresh calls keyed by
 * window name. Init must run first and InitDBWnd after it, so that BaseWnd.DicWnd holds the
 * windows that later lookups and the Update and FixedUpdate ticks reach. A prefab load goes from
 * AddUI to LoopResource to the resource manager, which calls back LoadUICallBack; that places the
 * instance under the Anchor node, derives its panel depth from its layer, records it in DicUIAdd
 * and re-evaluates main-scene visibility. Closing a window also refreshes player data, main-scene
 * visibility and the windows still open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Battle;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// Acts both as a Unity component, which gets the per-frame ticks, and as a facade mediator
/// registered under NAME.
/// </summary>
public class UIManager : MonoBehaviour, IMediator
{
    /// <summary>
    /// Height-to-width ratio that decides the UI root design height in SetUIRootHeight: a screen
    /// taller than this gets 768, any other gets 640.
    /// </summary>
    public const float SCREEN_RATE_SPLIT = 0.72f;

    public static string NAME = "UIManager";
    /// <summary>
    /// Depth step between layers: a panel's depth is its layer's enum value times this, so each
    /// layer owns a band of 100 depths for its sub-panels.
    /// </summary>
    public static int ONE_LAYER_DEPTH = 100;

    /// <summary>
    /// 所有窗口节点独占一层，这里缓存了所有窗口节点
    /// </summary>
    public Dictionary<EUILayer, List<GameObject>> DicUIAdd = new Dictionary<EUILayer, List<GameObject>>();

    /// <summary>
    /// Camera found under the UI root in InitUIRoot; LoadUICallBack does nothing until it is set,
    /// and every window instance is moved onto its render layer.
    /// </summary>
    private Camera mUICamera;

    private GameObject goSceneFadeTexture; //场景切换过渡图片

    public GameObject goFadeInOut; //UI窗口切换过渡动画

    /// <summary>
    /// Returned by ListNotificationInterests; nothing in this class adds to it, so the mediator
    /// registers with no notification interests.
    /// </summary>
    private List<int> mListNotification = new List<int>();

    public UIFont ReferenceFont;
    public UIRoot uiRoot;
    public bool DBWndInit { get; set; }

    public ulong HeroId { get; set; }
    private int equipid = -1;
    /// <summary>
    /// Plain storage with a default of -1; no code in this class reads or sets it.
    /// </summary>
    public int equipId
    {
        get { return equipid; }
        set { equipid = value; }
    }

    /// <summary>
    /// Master list of window class names. InitDBWnd instantiates each name by reflection from the
    /// executing assembly, so each entry must match a BaseWnd subclass name exactly, and any name
    /// it can't create is skipped. Every scan below (close all, refresh, hide, layer and modal
    /// checks) walks this list in this order, so a window missing from it is never reached by them.
    /// </summary>
    private List<string> mWndClassNames = new List<string>()
    {
        "PreResLoadWnd",
        "LoginWnd",
        "SelectRoleWnd",
        "MainSceneWnd",
        "SceneLoadWnd",
        "PlayerBagWnd",
        "PlayerShopWnd",
        "PlayerShopSpecialWnd",
        "PlayerShopSpecialTipWnd",
        "PlayerShopLegionWnd",
        "PlayerShopActivityWnd",
        "PlayerFuseWnd",
        "PlayerShowGetGiftAllWnd",
        "PlayerRecyclingWnd",
        "PlayerVIPWnd",
        "PlayerCampWnd",
        "PlayerCampMainWnd",
        "PlayerCampBattleWnd",
        "PlayerCampNewBattleWnd",
        "PlayerCampTurntableWnd",
        "PlayerTIPWnd",
        "PlayerTIPEQWnd",
        "PlayerOtherPlayersWnd",
        "PlayerFirstWnd",
        "PlayerBreakoutWnd",
        "PlayerTeamStrongholdWnd",
        "PlayerActiveGiftWnd",
        "PlayerRecyclingTIPWnd",
        "PlayerRecyclingTIPWnd1",
        "PlayerBagTipWnd",
        "PlayerBattleReadyWnd",
        "PlayerRankingWnd",
        "PlayerRPGWnd",
        "PlayerWorldBossWnd",
        "PlayerExplanationWnd",
        "PlayerTIPConfirmationWnd",
        "PlayerGangWnd",
        "PlayerGiftWnd",
        "PlayerBlackListWnd",
        "PlayerFindFriendWnd",
        "PlayerLegionCityBattleWnd",
        "PlayerLegionCheckpointWnd",
        "PlayerBackGiftWnd",
        "PlayerTurntableWnd",
        "PlayerGetStarWnd",
        "HeroSceneWnd",
        "EmbattleSceneWnd",
        "ArenaEmbattle",
        "HeroFettersWnd",
        "PlayerMailWnd",
        "GemCompoundWnd",
        "PVEUIWnd",
        "PVESceneWnd",
        "PVEResultWnd",
        "TeamPVERewardsWnd",
        "BarbarianBreakoutDetailesWnd",
        "TeamInviteFriendWnd",
        "AppointWnd",
        "EquipmentWnd",
        "NewEquipmentWnd",
        "ErrorCodeWnd",
        "SkillTreeWnd",
        "HeroTrialWnd",
        "ArenaWnd",
        "SettingWnd",
        "MountWnd",
        "HeroRecruitWnd",
        "CampGrainWnd",
        "CampThroughWnd",
        "NewCampThroughWnd",
        "CampResWnd",
        "CampRankWnd",
        "CampInstructionWnd",
        "GuildPreWnd",
        "GuildPreLobbyWnd",
        "ArmyMainWnd",
        "ArmyFlagWnd",
        "GuildBeastWnd",
        "GuildStorageWnd",
        "GuildWarMainWnd",
        "GuildWarRankWnd",
        "GuildWarRecordWnd",
        "LeagueCityWnd",
        "LeagueEndTypeWnd",
        "LeagueBattleWnd",
        "GuideWnd",
        "TaskWnd",
        "TopLoadingWnd",
        "UpgradeWnd",
        "MountUpgradeWnd",
        "PlayerLvUpWnd",
        "ItemCoinGetWnd",
        "CoinBuyUseTipsWnd",
        "InputTestWnd",
        "PlayerInfoWnd",
        "ChangeNameWnd",
        "ActivityWnd",
        "GuildFlagEditWnd",
        "LoginNoticeWnd",
        "PromotionsWnd",
        "HeroDetailedWnd",
        "EquipCompoundWnd",
        "YYBLoginWnd",
        "TopBattleOneEndWnd",
        "TopPVPRivalWnd",
        "TopPVPRankWnd",
        "TopArenaMainWnd",
        "TopArenaEmbattleWnd",
        "TopPVPRecordWnd",
        "TopArenaEndWnd",
        "WareFareWnd",
        "LotteryWnd",
        "TowerEmbattleWnd",
        "TopArenaBattleEmbattleWnd",
        "ExpChangeWnd",
        "GetStarSweepWnd",
        "SnowManWnd",
        "HeroSoulWnd",
        "AllHeroWnd",
        "BattleLotteryWnd",
        "MagicalBoxWnd",
        "TalentChooseCardWnd",
        "SevenTaskWnd",
        "MagicalBookWnd",
        "SelectArtifactWnd",
        "HeroArtifactWnd",
        "HeroArtifactSaveWashWnd",
        "HeroUpgradeWnd",
        "ArtifactSwitchWnd",
        "ArtifactAutoWashWnd",
        "FriendWnd",
        "ActiveShopWnd",
        "AttackEmbattleWnd",
        "TipsConsumWnd",
        "HeroFragConvertWnd",
        "HeroTalentWnd",
        "RelicsWnd",
        "HeroAwakeWnd",
        "ActivateHeroFetterWnd",
        "TeamPVERoomLobbyWnd",
        "TeamEstablishRoomWnd",
        "PrepareRoomWnd",
        "PeakednessEmbattleWnd",
        "PeakednessLobbyWnd",
        "PeakednessBattlelogWnd",
        "PeakednessBetInfoWnd",
        "PeakednessBetWnd",
        "FlagEndTypeWnd",
        "HeroArmsSkillSelWnd",
        "HeroRebirthWnd",
        "HeroArmsUpGradeWnd",
        "FBShareWnd",
        "ASevenTaskWnd",
        "DJLoginWnd",
    };

    /// <summary>
    /// Windows that cover the main scene: if any one of them is open, ShowHideMainScene blurs the
    /// main window background and hides the main scene node.
    /// </summary>
    private List<string> mHideMainSceneWnds = new List<string>()
    {
        "PlayerBagWnd",
        "PlayerShopWnd",
        "PlayerShopSpecialWnd",
        "PlayerShopSpecialTipWnd",
        "PlayerShopLegionWnd",
        "PlayerShopActivityWnd",
        "PlayerFuseWnd",
        "PlayerShowGetGiftAllWnd",
        "PlayerRecyclingWnd",
        "PlayerVIPWnd",
        "PlayerCampWnd",
        "PlayerCampMainWnd",
        "PlayerCampBattleWnd",
        "PlayerCampNewBattleWnd",
        "PlayerCampTurntableWnd",
        "PlayerTIPWnd",
        "PlayerTIPEQWnd",
        "PlayerFirstWnd",
        "PlayerBreakoutWnd",
        "PlayerActiveGiftWnd",
        "PlayerRecyclingTIPWnd",
        "PlayerRecyclingTIPWnd1",
        "PlayerBagTipWnd",
        "PlayerBattleReadyWnd",
        "PlayerRPGWnd",
        "PlayerWorldBossWnd",
        "PlayerExplanationWnd",
        "PlayerTIPConfirmationWnd",
        "PlayerGangWnd",
        "PlayerGiftWnd",
        "PlayerBlackListWnd",
        "PlayerLegionCityBattleWnd",
        "PlayerLegionCheckpointWnd",
        "PlayerBackGiftWnd",
        "PlayerTurntableWnd",
        "PlayerGetStarWnd",
        "HeroSceneWnd",
        "EmbattleSceneWnd",
        "ArenaEmbattle",
        "PlayerMailWnd",
        "GemCompoundWnd",
        "PVEUIWnd",
        "PVESceneWnd",
        "PVEResultWnd",
        "TeamPVERewardsWnd",
        "BarbarianBreakoutDetailesWnd",
        "TeamInviteFriendWnd",
        "AppointWnd",
        "EquipmentWnd",
        "NewEquipmentWnd",
        "SkillTreeWnd",
        "HeroTrialWnd",
        "HeroFettersWnd",
        "ArenaWnd",
        "SettingWnd",
        "MountWnd",
        "HeroRecruitWnd",
        "CampGrainWnd",
        "CampThroughWnd",
        "NewCampThroughWnd",
        "CampResWnd",
        "GuildPreWnd",
        "GuildPreLobbyWnd",
        "ArmyMainWnd",
        "ArmyFlagWnd",
        "GuildBeastWnd",
        "LeagueCityWnd",
        "LeagueEndTypeWnd",
        "GuildWarMainWnd",
        "ActivityWnd",
        "GuildFlagEditWnd",
        "LoginNoticeWnd",
        "PromotionsWnd",
        "HeroDetailedWnd",
        "EquipCompoundWnd",
        "TopArenaMainWnd",
        "TopArenaEmbattleWnd",
        "TopArenaEndWnd",
        "WareFareWnd",
        "LotteryWnd",
        "TowerEmbattleWnd",
        "TopArenaBattleEmbattleWnd",
        "ExpChangeWnd",
        "GetStarSweepWnd",
        "SnowManWnd",
        "HeroSoulWnd",
        "AllHeroWnd",
        "SevenTaskWnd",
        "SelectArtifactWnd",
        "HeroArtifactWnd",
        "HeroArtifactSaveWashWnd",
        "HeroUpgradeWnd",
        "AttackEmbattleWnd",
        "TipsConsumWnd",
        "FriendWnd",
        "HeroFragConvertWnd",
        "HeroTalentWnd",
        "HeroAwakeWnd",
        "RelicsWnd",
        "ActivateHeroFetterWnd",
        "TaskWnd",
        "PlayerRankingWnd",
        "TeamPVERoomLobbyWnd",
        "PrepareRoomWnd",
        "PeakednessEmbattleWnd",
        "PeakednessLobbyWnd",
        "PeakednessBattlelogWnd",
        "PeakednessBetInfoWnd",
        "PeakednessBetWnd",
        "FlagEndTypeWnd",
        "HeroArmsSkillSelWnd",
        "HeroRebirthWnd",
        "HeroArmsUpGradeWnd",
    };

    /// <summary>
    /// Load request carried through the resource manager as user data and unpacked in
    /// LoadUICallBack.
    /// </summary>
    public class LoadUIData
    {
        public string prefabPath;   //prefab资源路劲
        public bool forceCenter;    //true为该窗口位置,跟随window坐标系的左下角;false为该窗口定位器uiAnchor计算的坐标
        public EUILayer layer;
        public bool active;
        /// <summary>
        /// When true, LoadUICallBack adds a large BoxCollider to the instance.
        /// </summary>
        public bool model;
        public object transData;
        /// <summary>
        /// Invoked with the new instance and transData once the instance is placed, layered and
        /// activated.
        /// </summary>
        public AddUIDelegate callback;
        public bool showScaleIn;
    }

    /// <summary>
    /// Callback signature for AddUI; transData is passed through from the caller untouched.
    /// </summary>
    public delegate void AddUIDelegate(GameObject go, object transData = null);

    public enum AllWndName
    {
        MainSceneWnd = 0,
        HeroSceneWnd = 1,
        HeroTrialWnd = 2,
        ArenaWnd = 3,
    }

    public string MediatorName
    {
        get { return NAME; }
    }

    public object ViewComponent { get; set; }

    private GameObject mAllUIRoot;
    public GameObject allUIRoot
    {
        get { return mAllUIRoot; }
    }

    /// <summary>
    /// Destroys the UI root at once rather than at the end of the frame, then clears the reference;
    /// the camera and Anchor references taken from it in InitUIRoot are not cleared.
    /// </summary>
    public void DestoryUIRootObj()
    {
        DestroyImmediate(uiRootObj);
        uiRootObj = null;
    }

    public GameObject uiRootObj;

    public IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public void HandleNotification(INotification notification)
    {
    }

    public void OnRegister()
    {
    }

    public void OnRemove()
    {
    }

    #region 全局UIRoot相关接口

    public void SetUIRootHeight(GameObject go)
    {
        uiRoot = go.GetComponentInChildren<UIRoot>();
        // Height over width. For example 1024x768 gives 0.75, above 0.72, so the design height is
        // 768; 1920x1080 gives 0.5625, so it is 640.
        float rate = Screen.height*1f/(Screen.width*1f);
        if (rate > SCREEN_RATE_SPLIT)
        {
            uiRoot.manualHeight = 768;
        }
        else
        {
            uiRoot.manualHeight = 640;
        }
        // Shares the chosen design height with battle code through a global.
        BattleGlobal.nguiScreenHeight = uiRoot.manualHeight;
    }

    public int GetUIRootManualHeight()
    {
        return uiRoot.manualHeight;
    }

    public Vector2 GetUIRootSize()
    {
        // Keeps the screen's aspect at the design height. For example a 1920x1080 screen with a
        // design height of 640 gives a width of 1920/1080*640, about 1137.8.
        float width = Screen.width * 1f / (Screen.height * 1f) * GetUIRootManualHeight();
        return new Vector2(width, GetUIRootManualHeight());
    }

    #endregion

    /// <summary>
    /// Runs the setup only while uiRoot is still null; InitUIRoot sets uiRoot through
    /// SetUIRootHeight, so the first call returns true and every later call returns false without
    /// doing anything.
    /// </summary>
    public bool Init()
    {
        if (uiRoot == null)
        {
            InitUIRoot();
            // Keeps the manager, and so its window ticks, alive across scene loads, as the UI root
            // itself is.
            DontDestroyOnLoad(transform);
            Facade.Instance.RegisterMediator(this);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Loading is asynchronous: this only queues the request, and the window exists only once
    /// LoadUICallBack runs. A null path is logged and dropped, and the callback is never invoked.
    /// </summary>
    public void AddUI(AddUIDelegate callBack, string prefabPath, bool showScaleIn, bool modal, object transData, EUILayer layer,
        bool bActive = true)
    {
        if (prefabPath != null)
        {
            LoopResource(callBack, prefabPath, showScaleIn, modal, transData, layer, bActive);
        }
        else
        {
            Debug.LogWarning("AddUI(prefabPath is null)");
        }
    }

    /// <summary>
    /// Resource-manager callback. Its key becomes the name of a wrapper object under the Anchor
    /// node, and the instance is parented to that wrapper, so destroying the wrapper removes the
    /// window. Nothing happens if the camera or asset is missing, and that case is only logged.
    /// </summary>
    public void LoadUICallBack(string key, UnityEngine.Object asset, object userData)
    {
        LoadUIData data = userData as LoadUIData;
        if (mUICamera != null && asset != null)
        {
            GameObject go = Instantiate(asset) as GameObject;
            if (go != null)
            {
                NGUITools.SetLayer(go, mUICamera.gameObject.layer);

                // The wrapper gives each window its own node; DeleteUI destroys this parent rather
                // than the instance itself.
                GameObject uiFatherGo = new GameObject {name = key};
                uiFatherGo.transform.parent = mAllUIRoot.transform;
                uiFatherGo.transform.localPosition = Vector3.zero;
                uiFatherGo.transform.localScale = Vector3.one;

                Transform _trans = go.transform;
                _trans.parent = uiFatherGo.transform;

                // For a modal window, a 2000x1000 collider on the root gives NGUI's input raycasts
                // something to hit across the screen, so clicks land on this window instead of the
                // UI beneath it.
                if (data.model)
                {
                    go.AddComponent("BoxCollider");
                    BoxCollider coll = go.GetComponent<BoxCollider>();
                    coll.center = Vector3.one;
                    coll.size = new Vector3(2000f, 1000f, 0);
                }

                // Layers at or beyond MaxLayer, which is OpenWnd's default, are clamped to
                // LoadLayer before the depth and the DicUIAdd key are taken from them.
                if (data.layer >= EUILayer.MaxLayer)
                {
                    data.layer = EUILayer.LoadLayer;
                }

                // Reset after parenting, so the window sits at the wrapper's origin whatever
                // transform the prefab carried.
                _trans.localPosition = Vector3.zero;
                _trans.localRotation = Quaternion.identity;
                _trans.localScale = Vector3.one;

                UIPanel _panel = _trans.GetComponent<UIPanel>(); //要分层的UI一定要有panel组件
                if (_panel != null)
                {
                    // For example a layer with enum value 3 gets depth 300, and
                    // AllPanelReSortDepth then reorders the child panels starting from that base.
                    _panel.depth = (int)(data.layer)*ONE_LAYER_DEPTH;

                    AllPanelReSortDepth reSortDepth = _trans.GetComponent<AllPanelReSortDepth>(); //每次打开都要刷新panel的顺序
                    if (reSortDepth != null)
                    {
                        reSortDepth.ReSortPanelDepth(_panel.depth);
                    }
                }

                // Windows are grouped by their final layer; a window that is opened again adds
                // another entry to its layer's list.
                if (DicUIAdd.ContainsKey(data.layer)) //重新打开
                {
                    DicUIAdd[data.layer].Add(go);
                }
                else
                {
                    List<GameObject> v = new List<GameObject>();
                    v.Add(go);
                    DicUIAdd.Add(data.layer, v);
                }

                go.SetActive(data.active);

                // Scale-in runs only for active windows. The zero scale set here is replaced
                // straight away by AddWndScaleInAnim's starting scale.
                if (data.active && data.showScaleIn)
                {
                    uiFatherGo.transform.localScale = Vector3.zero;
                    AddWndScaleInAnim(uiFatherGo.gameObject);
                }

                // Runs after activation and layering, so the callback sees a placed and visible
                // window.
                if (data.callback != null)
                {
                    data.callback(go, data.transData);
                }

                // Run after each load, so a newly opened covering window can hide the main scene.
                ShowHideMainScene();
            }
        }
        else
        {
            Debug.LogWarning("AddUI(Instantiate Prefab is null)  prefabPath:" + data.prefabPath);
        }
    }

    /// <summary>
    /// Snaps the object to 0.8 scale, then iTween scales it to 1 in local space over 0.2 seconds
    /// with easeOutQuad and no looping.
    /// </summary>
    public static void AddWndScaleInAnim(GameObject go)
    {
        Hashtable hashtable = new Hashtable();
        go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        hashtable.Add("scale", Vector3.one);
        hashtable.Add("time", 0.2f);
        hashtable.Add("easetype", iTween.EaseType.easeOutQuad);
        hashtable.Add("islocal", true);
        hashtable.Add("loopType", "none");
        iTween.ScaleTo(go, hashtable);
    }

    /// <summary>
    /// Works only while the main scene is loaded. It first finds whether any window in
    /// mHideMainSceneWnds is open, then applies that only if one of the four host windows is open:
    /// the main window's background blur follows the flag, and the main scene node is shown only
    /// when no covering window is open.
    /// </summary>
    public void ShowHideMainScene()
    {
        if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
        {
            bool hideMainSceneNode = false;
            foreach (var wndName in mHideMainSceneWnds)
            {
                var wnd = BaseWnd.GetWndByName(wndName);
                if (wnd != null && wnd.IsOpen())
                {
                    hideMainSceneNode = true;
                    break;
                }
            }

            if (IsWndOpen(MainSceneWnd.NAME) || IsWndOpen(PlayerLegionCheckpointWnd.NAME) ||
                IsWndOpen(PlayerCampNewBattleWnd.NAME) || IsWndOpen(PlayerBreakoutWnd.NAME))
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
                {
                    var mainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainWnd != null)
                    {
                        mainWnd.ShowBlurBG(hideMainSceneNode);
                    }
                    MainScene mainScene = Game.GetScenesManager().GetMainScene();
                    mainScene.ShowMainSceneNode(!hideMainSceneNode);
                }
            }
        }
    }

    /// <summary>
    /// Packs the arguments into a LoadUIData so that LoadUICallBack can recover them from the
    /// resource manager's user data.
    /// </summary>
    private void LoopResource(AddUIDelegate callBack, string prefabPath, bool showScaleIn, bool model, object transData, EUILayer layer, bool bActive)
    {
        LoadUIData temp = new LoadUIData();
        temp.prefabPath = prefabPath;
        temp.layer = layer;
        temp.active = bActive;
        temp.callback = callBack;
        temp.model = model;
        temp.showScaleIn = showScaleIn;
        temp.transData = transData;
        Game.GetResourceManager().LoadResByKey(prefabPath, LoadUICallBack, temp);
    }

    /// <summary>
    /// Searches every layer list for the instance, removes it and destroys its wrapper parent. The
    /// break leaves only the inner loop, so the other layers are still searched. The return value
    /// is false on every path.
    /// </summary>
    public bool DeleteUI(GameObject goUI)
    {
        foreach (var v in DicUIAdd.Values)
        {
            foreach (var game in v)
            {
                if (Equals(game, goUI))
                {
                    v.Remove(game);
                    Destroy(game.transform.parent.gameObject);
                    break;
                }
            }
        }
        return false;
    }

    #region 窗口显示相关接口 
    /// <summary>
    /// Highest curLayer among windows that are open or still opening, skipping the error, guide and
    /// top-loading windows; it returns 0 when none qualifies.
    /// </summary>
    public int GetMaxUILayerExceptTop()
    {
        int layer = 0;
        List<string> excpetWndClassNames = new List<string>() { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
        foreach (string name in mWndClassNames)
        {
            if (!excpetWndClassNames.Contains(name))
            {
                var wnd = BaseWnd.GetWndByName(name);
                if (wnd != null)
                {
                    if (wnd.IsOpen() || wnd.IsOpening())
                    {
                        if (layer < (int)wnd.curLayer)
                        {
                            layer = (int)wnd.curLayer;
                        }
                    }
                }
            }
        }
        return layer;
    }

    /// <summary>
    /// True as soon as one open or opening window, other than the three top windows, has modal set.
    /// </summary>
    public bool IsOpenModelWnd()
    {
        List<string> excpetWndClassNames = new List<string>() { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
        foreach (string name in mWndClassNames)
        {
            if (!excpetWndClassNames.Contains(name))
            {
                var wnd = BaseWnd.GetWndByName(name);
                if (wnd != null)
                {
                    if (wnd.IsOpen() || wnd.IsOpening())
                    {
                        if (wnd.modal)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    public bool ChangeToTopLayer()
    {
        return true;
    }
    #endregion

    public Camera GetUICamera()
    {
        return mUICamera;
    }

    public void SetUICameraDepth(CameraClearFlags flag)
    {
        mUICamera.clearFlags = flag;
    }

    /// <summary>
    /// Sets alpha on every UIWidget in the object's hierarchy and keeps each widget's RGB; a null
    /// object is logged and ignored. GetComponentsInChildren is called without includeInactive, so
    /// widgets on inactive objects are left unchanged.
    /// </summary>
    public void SetAlpha(GameObject gameObject, float alpha)
    {
        if (gameObject == null)
        {
            Debug.LogWarning("GameObject is null!");
            return;
        }
        UIWidget[] mUIWidget = gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget uiw in mUIWidget)
        {
            Color c = uiw.color;
            c.a = alpha;
            uiw.color = c;
        }
    }

    /// <summary>
    /// Goes through three gates before opening: a level check for ItemCoinGetWnd, a payment check
    /// for PlayerVIPWnd, and a redirect from PlayerGangWnd to PlayerLegionCheckpointWnd. The modal,
    /// scale-in and layer settings are applied only if the window is not already open, so calling
    /// this on an open window changes nothing.
    /// </summary>
    public void OpenWnd(string strWndName, bool bModal = false, bool showScaleIn = true, object transData = null,EUILayer layer = EUILayer.MaxLayer)
    {
        if (strWndName == ItemCoinGetWnd.NAME)
        {
            // Reads the required player level from a role-base entry with a fixed id and shows a
            // tip instead of the window when the player is below it; without that entry the window
            // opens with no level check.
            var pr = DBStore.instance.getRoleBase(229);
            if (pr != null)
            {
                int vipRechargeOpenLv = 8;
                int.TryParse(pr.Value, out vipRechargeOpenLv);

                PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                if (proxy != null && proxy.level < vipRechargeOpenLv)
                {
                    ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKeyValue("AdditionalWord36", vipRechargeOpenLv));
                    return;
                }
            }
        }

        // The sign flag is consumed here, so the tip shows once and a later call opens the VIP
        // window normally.
        if (strWndName == PlayerVIPWnd.NAME && VIPProxy.mPanelRechargeSign && !VIPProxy.IsOpenPay)
        {
            VIPProxy.mPanelRechargeSign = false;
            ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("ErrorTestcode000001"));
            return;
        }

        if (strWndName == PlayerGangWnd.NAME)
        {
            strWndName = PlayerLegionCheckpointWnd.NAME;
        }
        // Looks the window up in BaseWnd.DicWnd, which InitDBWnd fills; before that call, every
        // open request is logged and dropped.
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd == null)
        {
            Debug.LogWarning("Open Window " + strWndName + "fail!");
            return;
        }

        if (!wnd.IsOpen())
        {
            wnd.modal = bModal;
            wnd.showScaleIn = showScaleIn;
            wnd.curLayer = layer;
            wnd.OpenWnd(transData);
        }
    }

    /// <summary>
    /// force lets a window be closed even when it does not report itself open. The steps run in
    /// order: close, ask the player proxy to send, re-evaluate main-scene visibility, then refresh
    /// every window still open.
    /// </summary>
    public void CloseWnd(string strWndName, bool force = false)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd == null)
        {
            Debug.LogWarning("Close Window " + strWndName + "fail!");
            return;
        }

        if (wnd.IsOpen() || force)
        {
            wnd.CloseWnd();
            GetMainRefreshInfo();
            ShowHideMainScene();
            //统一重新进行刷新
            RefreshWnds();
        }
    }

    #region 重新刷新界面数据
    /// <summary>
    /// Calls OnRefresh on every open window in list order, leaving out the error, guide and
    /// top-loading windows.
    /// </summary>
    public void RefreshWnds()
    {
        List<string> excpetWndClassNames = new List<string>() { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
        foreach (string name in mWndClassNames)
        {
            if (!excpetWndClassNames.Contains(name))
            {
                var wnd = BaseWnd.GetWndByName(name);
                if (wnd != null)
                {
                    if (wnd.IsOpen())
                    {
                        wnd.OnRefresh();
                    }
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// True only when the main window is open and no window other than it and the three top windows
    /// is open.
    /// </summary>
    public bool IsJustOpenMainSceneWnd()
    {
        if (!IsWndOpen(MainSceneWnd.NAME))
        {
            return false;
        }
        List<string> excpetWndClassNames = new List<string>() { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME};
        foreach (string name in mWndClassNames)
        {
            if (!excpetWndClassNames.Contains(name))
            {
                var wnd = BaseWnd.GetWndByName(name);
                if (wnd != null)
                {
                    if (wnd.IsOpen())
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    public bool IsWndOpen(string strWndName)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd != null && wnd.IsOpen())
        {
            return true;
        }
        return false;
    }

    public bool IsWndOpening(string strWndName)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd != null && wnd.IsOpening())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 比如延迟打开，需要关闭窗口，但是窗口下面的UI元素不删除
    /// </summary>
    /// <param name="strWndName"></param>
    public void CloseWndOnlyForDelay(string strWndName)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd == null)
        {
            Debug.LogWarning("Close Window " + strWndName + "fail!");
            return;
        }

        if (wnd.IsOpen())
        {
            wnd.CloseWndOnlyForDelay();
            GetMainRefreshInfo();
        }
    }

    public void SwitchWnd(string strWndName)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd == null)
        {
            Debug.LogWarning("Open Window " + strWndName + "fail!");
            return;
        }
        wnd.SwitchWnd();
    }

    /// <summary>
    /// Closes every open window in the list, the top windows included, and refreshes player data
    /// and main-scene visibility after each one.
    /// </summary>
    public void CloseAllWnd()
    {
        foreach (string wndClassName in mWndClassNames)
        {
            var wnd = BaseWnd.GetWndByName(wndClassName);
            if (wnd != null)
            {
                if (wnd.IsOpen())
                {
                    wnd.CloseWnd();
                    GetMainRefreshInfo();
                    ShowHideMainScene();
                }
            }
        }
    }

    //界面关闭时候需要重新刷新界面数据
    private void GetMainRefreshInfo()
    {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        proxy.Send();
    }

    /// <summary>
    /// Reactivates the root object of each open window; this undoes HideAllWndExcept, whose windows
    /// stay open while they are inactive.
    /// </summary>
    public void ShowAllwnd()
    {
        foreach (string wndClassName in mWndClassNames)
        {
            var wnd = BaseWnd.GetWndByName(wndClassName);
            if (wnd != null)
            {
                if (wnd.IsOpen())
                {
                    if (!wnd.WndRootGameobject.activeSelf)
                    {
                        wnd.WndRootGameobject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only deactivates the root objects, so IsOpen state, layers and DicUIAdd stay as they are,
    /// and ShowAllwnd restores them. Names are compared exactly against the list.
    /// </summary>
    public void HideAllWndExcept(string[] wndNames)
    {
        foreach (string wndClassName in mWndClassNames)
        {
            bool isNeedHide = true;
            for (int i = 0; i < wndNames.Length; i++)
            {
                if (wndClassName == wndNames[i])
                {
                    isNeedHide = false;
                    break;
                }
            }
            if (!isNeedHide)
            {
                continue;
            }

            var wnd = BaseWnd.GetWndByName(wndClassName);
            if (wnd != null)
            {
                if (wnd.IsOpen())
                {
                    wnd.WndRootGameobject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Closes each open window whose name is not in wndNames, with the same player refresh and
    /// main-scene update after each close as CloseAllWnd.
    /// </summary>
    public void CloseAllWndExcept(string[] wndNames)
    {
        foreach (string wndClassName in mWndClassNames)
        {
            bool isNeedClose = true;
            for (int i = 0; i < wndNames.Length; i++)
            {
                if (wndClassName == wndNames[i])
                {
                    isNeedClose = false;
                    break;
                }
            }
            if (!isNeedClose)
            {
                continue;
            }

            var wnd = BaseWnd.GetWndByName(wndClassName);
            if (wnd != null)
            {
                if (wnd.IsOpen())
                {
                    wnd.CloseWnd();
                    GetMainRefreshInfo();
                    ShowHideMainScene();
                }
            }
        }
    }

    public void CloseAllWndExceptTop()
    {
        CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME });
    }

    public void HideAllWndExceptTopAndTalentChoose()
    {
        HideAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, TalentChooseCardWnd.NAME });
    }

    public void ShowAllHideWnd()
    {
        ShowAllwnd();
    }

    /// <summary>
    /// Opens the three always-on windows, without modal or scale-in, on fixed layers: the error and
    /// top-loading windows on LoadLayer and the guide on GuideLayer.
    /// </summary>
    public void OpenTopWnds()
    {
	    Game.GetUIManager().OpenWnd(ErrorCodeWnd.NAME, false, false, null, EUILayer.LoadLayer);
		Game.GetUIManager().OpenWnd(GuideWnd.NAME, false, false, null, EUILayer.GuideLayer);
        Game.GetUIManager().OpenWnd(TopLoadingWnd.NAME, false, false, null, EUILayer.LoadLayer);
    }

    /// <summary>
    /// True when the named window is open and no other window outside the three top windows is
    /// open.
    /// </summary>
    public bool JustWndOpenExceptTop(string wndName)
    {
        List<string> excpetWndClassNames = new List<string>() { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
        BaseWnd thisWnd = BaseWnd.GetWndByName(wndName);
        if (thisWnd == null || !thisWnd.IsOpen())
        {
            return false;
        }

        foreach (string name in mWndClassNames)
        {
            if (!excpetWndClassNames.Contains(name) && name != wndName)
            {
                var wnd = BaseWnd.GetWndByName(name);
                if (wnd != null)
                {
                    if (wnd.IsOpen())
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Toggles the parent of each open window's root object rather than the root itself, so this
    /// works independently of HideAllWndExcept's root toggling. Making windows visible again also
    /// refreshes their data.
    /// </summary>
    public void VisibleAllWndExceptTop(bool visible)
    {
        List<string> excpetWndClassNames = new List<string>() { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
        if (visible)
        {
            foreach (string name in mWndClassNames)
            {
                if (!excpetWndClassNames.Contains(name))
                {
                    var wnd = BaseWnd.GetWndByName(name);
                    if (wnd != null)
                    {
                        if (wnd.IsOpen())
                        {
                            wnd.WndRootGameobject.transform.parent.gameObject.SetActive(true);
                            wnd.OnRefresh();
                        }
                    }
                }
            }
        }
        else
        {
            foreach (string name in mWndClassNames)
            {
                if (!excpetWndClassNames.Contains(name))
                {
                    var wnd = BaseWnd.GetWndByName(name);
                    if (wnd != null)
                    {
                        if (wnd.IsOpen())
                        {
                            wnd.WndRootGameobject.transform.parent.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same lookup as BaseWnd.GetWndByName, but a missing window is logged.
    /// </summary>
    public BaseWnd GetWnd(string strWndName)
    {
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if (wnd == null)
        {
            Debug.LogWarning("Get Window " + strWndName + "fail!");
            return null;
        }
        return wnd;
    }

    #region 窗口切换时的淡入淡出动画效果

    public void StartFadeInOut()
    {
    }

    /// <summary>
    /// Keeps the loaded transition object and attaches a FadeInOut component to it when it is not
    /// null.
    /// </summary>
    public void OnFadeInOutLoaded(GameObject go)
    {
        goFadeInOut = go;
        if (goFadeInOut != null)
        {
            goFadeInOut.AddComponent<FadeInOut>();
        }
    }
    #endregion

    public void FadeChangeScene(float fTime = 1f, bool bFadeOut = true)
    {
    }

    /// <summary>
    /// Stretches the fade texture to 2000x1500 so it covers the screen, fades its alpha to 0 over
    /// 1.5 seconds, then deactivates it when the tween finishes.
    /// </summary>
    private void OnSceneFadeLoaded(GameObject go)
    {
        goSceneFadeTexture = go;
        goSceneFadeTexture.transform.localScale = new Vector3(2000f, 1500f, 0f);

        TweenAlpha.Begin(go, 1.5f, 0f).AddOnFinished(OnFadeSceneFinished);
    }

    private void OnFadeSceneFinished()
    {
        goSceneFadeTexture.SetActive(false);
    }

    private void InitUIRoot()
    {
        // Loads the root prefab synchronously from Resources and keeps it across scene loads. The
        // camera and the Anchor node under it must exist in the prefab; Anchor is the parent for
        // every loaded window wrapper.
        uiRootObj = Instantiate(Resources.Load("UI/Wnd/UIRoot")) as GameObject;
        DontDestroyOnLoad(uiRootObj);
        SetUIRootHeight(uiRootObj);

        mUICamera = uiRootObj.GetComponentInChildren<Camera>();
        mAllUIRoot = mUICamera.gameObject.transform.Find("Anchor").gameObject;

        //初始化声音管理器
        Game.GetAudioManager().Init();
    }

    /// <summary>
    /// 创建窗口实例
    /// </summary>
    public void InitDBWnd()
    {
        // The DBWndInit flag makes repeated calls do nothing until ClearWnds resets it.
        if (DBWndInit == false)
        {
            foreach (string name in mWndClassNames)
            {
                BaseWnd wnd =
                    Assembly.GetExecutingAssembly().CreateInstance(name) as BaseWnd;
                if (wnd != null)
                {
                    // Init runs before the duplicate check, so a name listed twice is initialised
                    // twice, but only the first instance is stored and named as a mediator; the
                    // second is logged.
                    wnd.Init(name);
                    if (BaseWnd.DicWnd.ContainsKey(name))
                    {
                        Debug.LogWarning("DicWnd.ContainsKey " + name);
                    }
                    else
                    {
                        BaseWnd.DicWnd.Add(name, wnd);
                        wnd.SetMediatorName(name);
                    }
                }
            }
            DBWndInit = true;
        }
    }

    /// <summary>
    /// 清除所有的窗口
    /// </summary>
    public void ClearWnds()
    {
        // Resets the flag and empties DicWnd first, then removes each window's mediator. A failure
        // on one name is logged and the loop goes on with the rest.
        if (DBWndInit == true)
        {
            DBWndInit = false;
            BaseWnd.DicWnd.Clear();
            foreach (string name in mWndClassNames)
            {
                try
                {
                    if (Facade.Instance.HasMediator(name))
                    {
                        Facade.Instance.RemoveMediator(name);
                    }
                }
                catch (Exception)
                {
                    Debug.LogError("ClearWnds  Exception " + name);
                }
            }
        }
    }

    #region 窗口的生命周期管理
    /// <summary>
    /// Forwards Unity's frame tick to each registered window whose root object has been created.
    /// </summary>
    void Update()
    {
        foreach (BaseWnd wnd in BaseWnd.DicWnd.Values)
        {
            if (wnd.WndRootGameobject != null)
            {
                wnd.Update();
            }
        }
    }

    /// <summary>
    /// Forwards the fixed-step tick in the same way as Update.
    /// </summary>
    void FixedUpdate()
    {
        foreach (BaseWnd wnd in BaseWnd.DicWnd.Values)
        {
            if (wnd.WndRootGameobject != null)
            {
                wnd.FixedUpdate();
            }
        }
    }
    #endregion        

    /// <summary>
    /// Appends the text through CommonDefine.LogText to a file named debug.txt.
    /// </summary>
    public void debug(string test)
    {
        CommonDefine.LogText(test, "\\debug.txt");
    }
}
