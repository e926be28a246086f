/*
 * Central singleton that owns the persistent root GameObject and every game manager under it, and
 * offers static getters and text lookup helpers. Startup runs in three calls. InitAndPlayLogoVideo
 * copies switches from GameEntry and builds the root with SDKProxy, GameAppComponent, TimeManager
 * and APNComponent. Init copies the battle debug switches and initializes BattleGlobal. GameStart
 * registers the GameStartLoad mediator, creates the remaining managers under the root and starts
 * loading. The static getters read the shared instance's fields, so they return null before
 * creation and after DestoryGameObj. Game is not a MonoBehaviour, so its Update runs only when
 * something calls it.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Custom;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using Battle;
using SanGuo;
using SanGuo.DB;

/******************** 游戏总类 *********************/
public class Game
{
    //------------管理器----------------------
    private GameObject mObjGameApp = null;
    private ScenesManager mScenesManager = null;
    private ResourceManager mResourceMgr = null;
    private UIManager mUIManager = null;
    private SGLocalization localization = null;
    private CameraManager mCameraMgr = null;
    private NetManager mNetMgr = null;
    private TimeManager mTimeMgr = null;
    private ModuleJumpManager mModuleJumpMgr = null;
    private AudioManager mAudioMgr = null;
    private SDKProxy mSDKProxy = null;
    private APNComponent mAPNComponet = null;
    private BattlePlayer mBattlePlayer = null;
    //------------------------------------------

    GameStartLoad mGameStartLoad = null;        //游戏启动入口类
    /// <summary>
    /// Set by the constructor, so any construction, including a subclass's, replaces the shared
    /// instance.
    /// </summary>
    private static Game instance = null;        //唯一实例对象

    public bool saveBattleReport = false;		//是否存储战报
    public bool propertyDebug = false;			//是否显示战斗属性
	
	//调试模式相关
	private GameEntry.DebugLogType logType = GameEntry.DebugLogType.Close;	//log输出开启类型
	public int DebugHeroID = 0;				//0为关闭，其他为主将ID
	public bool OpenDayCharge;		//日充开启，发不显示图标

	
	public GameEntry.DebugLogType DebugLogType { get{ return logType;} }

    /// <summary>
    /// Default until GameEntry reads the version key from the build section of config_build.ini.txt
    /// and assigns it.
    /// </summary>
    string _appVersion = "0.0.0.1";
    public string appVersion
    {
        get { return _appVersion; }
        set { _appVersion = value; }
    }

    /**************战斗测试版本相关设置*************/
    public string CameraFileName { get; set; }
    public bool showFPS { get { return mShowFPS; } } //是否显示fps
    public bool playLocal { get { return mPlayLocal; } } //是否本地播放内容

    public bool guide { get; set; }                     // 关闭强制引导

    public bool alwaysPrologue { get; set; }            //使用总是播放开场白

    public bool skipPVE { get; set; }                   //跳过PVE战斗

    public bool battleSpecialCamera { get; set; }       //使用场景特殊镜头移动（弃置）

    public bool forceCloseBattleBodyEffect { get; set; }//强制关闭战斗中的所有body特效

    public bool sceneFirstFight { get; set; }     //场景首刷为战斗

    public int gameTimeZone { get; set; }               //时区

    private bool mShowFPS = false;                      //内部变量，是否显示fps
    public bool mPlayLocal = false;                     //内部变量，是否本地播放内容

    /// <summary>
    /// GameEntry caps its value at 6 before InitAndPlayLogoVideo copies it here.
    /// </summary>
    public int openMuCount = 6;                         //点亮百炼类型的前几项，默认为全部

    public UILabel debugLabel;                          //调试模式下控制台显示log
    private int mLogCount;                              //debugLable中 log个数
    public bool isUseDebugLabel = false;                //是否启用debugLabel

    /**********************************************/

    protected Game()
    {
        instance = this;
        mGameStartLoad = null;
    }

    /// <summary>
    /// 获取Game类唯一实例
    /// </summary>
    public static Game Instance()
    {
        if (instance == null)
        {
            instance = new Game();

        }

        return instance;
    }

    /// <summary>
    /// GameEntry registers this as the Unity log callback when the debug label or error collection
    /// is enabled; only Error and Exception entries are handled, and other log types are ignored.
    /// </summary>
    public void DebugCallBack(string logString, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            if (debugLabel != null && isUseDebugLabel)
            {
                // Clears the label once more than 20 entries have built up: after 21 appends
                // mLogCount is 21, so the next error wipes the text, resets the count and is
                // written as entry 1.
                if (mLogCount > 20)
                {
                    debugLabel.text = string.Empty;
                    mLogCount = 0;
                }

                debugLabel.text += logString + "\n" + stackTrace + "\n";
                mLogCount++;

                // Only while the debug label is in use, the first error during a fight that has a
                // report saves it as FightReportDataErr; clearing fightReportExist keeps later
                // errors from saving it again.
                if (Battle.BattleDataTable.Instance.fightReportExist)
                {
                    BattleScene battleScene = Game.GetScenesManager().GetBattleScene();

                    battleScene.SaveFightReport("FightReportDataErr");

                    Battle.BattleDataTable.Instance.fightReportExist = false;
                }
            }

            //收集错误日志
            if (CollectError.isOpenCollectError)
            {
                // Runs whether or not the label is used, storing the message and stack trace
                // separated by a newline.
                string sbLog = string.Format("{0}\n{1}", logString, stackTrace);
                CollectError.SaveErrorToLocal(sbLog);
            }
        }
    }

    /// <summary>
    /// 游戏启动入口, logo播放后、登陆界面启动前
    /// </summary>
    public void InitAndPlayLogoVideo(GameEntry entry)
    {
        // Runs before Init and GameStart; these switches must be set before CreateGameAppOBJ,
        // which reads mShowFPS.
        mShowFPS = entry.showFPS;
        mPlayLocal = entry.playLocal;
        guide = entry.guide;

        alwaysPrologue = entry.alwaysPrologue;

        skipPVE = entry.skipPVE;
        battleSpecialCamera = entry.battleSpecialCamera;
        forceCloseBattleBodyEffect = entry.forceCloseBattleBodyEffect;
        
        sceneFirstFight = entry.sceneFirstFight;
        openMuCount = entry.openMuCount;

        CreateGameAppOBJ();
    }

    /// <summary>
    /// 游戏启动入口，登陆界面启动时
    /// </summary>
    public void Init(GameEntry entry)
    {
        saveBattleReport = entry.saveBattleReport;
        propertyDebug = entry.propertyDebug;

        DebugHeroID = entry.DebugHeroID;

        BattleGlobal.Init();
    }

    /// <summary>
    /// 游戏启动逻辑，初始化资源加载检测并加载数据库、语言库等基础资源
    /// </summary>
    public void GameStart()
    {
        // A new loader is made on every call, and Update drives whichever one is current.
        mGameStartLoad = new GameStartLoad();

        // Removing any mediator already registered under the same name lets GameStart run again
        // without a duplicate registration.
        if (Facade.Instance.HasMediator(GameStartLoad.NAME))
            Facade.Instance.RemoveMediator(GameStartLoad.NAME);
        Facade.Instance.RegisterMediator(mGameStartLoad);

        // Managers must exist before mGameStartLoad.Start() runs, and CreateManagers does nothing
        // unless CreateGameAppOBJ has already built the root.
        CreateManagers();

        mGameStartLoad.Start();

        //想应用商店请求最新版本
        if (SDKProxy.GetSDKChannel().StartsWith("appStore"))
        {
            // Only appStore channels check the version; this needs a ServerListProxy registered
            // under ServerListProxy.NAME, and the cast gives null for any other proxy type.
            ServerListProxy serverListProxy = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
            serverListProxy.ReqVersionCheck();
        }
    }

    /// <summary>
    /// 游戏启动入口，加载界面显示
    /// </summary>
    private void CreateGameAppOBJ()
    {
        // Repeated calls keep the first root and its components.
        if (mObjGameApp != null)
        {
            return;
        }

        mObjGameApp = new GameObject("Game");

        mSDKProxy = mObjGameApp.AddComponent<SDKProxy>();
        mSDKProxy.InitProxy();

        mObjGameApp.AddComponent<GameAppComponent>();

        // The FPS display is added only when requested and when the app is not running on Android
        // or iPhone.
        if (mShowFPS
            && Application.platform != RuntimePlatform.Android
            && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            mObjGameApp.AddComponent<ShowFPS>();
        }

        mTimeMgr = mObjGameApp.AddComponent("TimeManager") as TimeManager;

        // Keeps the root, and every manager later parented under it, alive across scene loads.
        Object.DontDestroyOnLoad(mObjGameApp.transform);

        mAPNComponet = mObjGameApp.AddComponent<APNComponent>();
        
    }

    public void DestoryGameObj()
    {
        // Destroying the root at once also destroys the manager GameObjects parented under it, so
        // the references below are cleared to let the create methods build new ones.
        UnityEngine.Object.DestroyImmediate(mObjGameApp);

        mObjGameApp = null;

        mScenesManager = null;
        mResourceMgr = null;
        mUIManager = null;
        localization = null;
        mCameraMgr = null;
        mNetMgr = null;
        mTimeMgr = null;
        mModuleJumpMgr = null;
        mAudioMgr = null;
        mSDKProxy = null;
        mAPNComponet = null;
    }

    /// <summary>
    /// 创建游戏功能管理器
    /// </summary>
    private void CreateManagers()
    {
        if (mObjGameApp == null)
        {
            return;
        }

        // Each manager gets its own GameObject, is created only if its field is null, and is
        // parented to the root so it shares the root's lifetime.
        if (mScenesManager == null)
        {
            GameObject m_sm = new GameObject("ScenesManager");
            mScenesManager = m_sm.AddComponent("ScenesManager") as ScenesManager;
            mScenesManager.transform.parent = mObjGameApp.transform;
        }

        if (mResourceMgr == null)
        {
            GameObject m_rm = new GameObject("ResourceManager");
            mResourceMgr = m_rm.AddComponent("ResourceManager") as ResourceManager;
            mResourceMgr.transform.parent = mObjGameApp.transform;
        }

        if (mUIManager == null)
        {
            GameObject m_uim = new GameObject("UIManager");
            mUIManager = m_uim.AddComponent("UIManager") as UIManager;
            mUIManager.transform.parent = mObjGameApp.transform;
            mUIManager.DBWndInit = false;
        }

        if (mNetMgr == null)
        {
            GameObject m_netm = new GameObject("NetManager");
            mNetMgr = m_netm.AddComponent("NetManager") as NetManager;
            mNetMgr.transform.parent = mObjGameApp.transform;

            mNetMgr.RegistNetProxys(true);
        }

        if (mModuleJumpMgr == null)
        {
            GameObject m_mjm = new GameObject("ModuleJumpManager");
            mModuleJumpMgr = m_mjm.AddComponent("ModuleJumpManager") as ModuleJumpManager;
            mModuleJumpMgr.transform.parent = mObjGameApp.transform;
        }

		
        if (mCameraMgr == null)
        {
            GameObject m_mjm = new GameObject("CameraManager");
            mCameraMgr = m_mjm.AddComponent("CameraManager") as CameraManager;
            mCameraMgr.transform.parent = mObjGameApp.transform;
        }

        if (mBattlePlayer == null)
        {
            GameObject m_btdPlayer = new GameObject("BattlePlayer");
            mBattlePlayer = m_btdPlayer.AddComponent("BattlePlayer") as BattlePlayer;
            mBattlePlayer.transform.parent = mObjGameApp.transform;
        }

        if (mAudioMgr == null)
        {
            GameObject m_audioMgr = new GameObject("AudioManager");
            mAudioMgr = m_audioMgr.AddComponent("AudioManager") as AudioManager;
            mAudioMgr.transform.parent = mObjGameApp.transform;
        }

        if (localization == null)
        {
            localization = new SGLocalization();
        }

    }

    /// <summary>
    /// Each static getter goes through Instance(), so calling one before startup creates an empty
    /// Game and returns null.
    /// </summary>
    public static SDKProxy GetSDKProxy()
    {
        return Game.Instance().mSDKProxy;
    }

    public static ResourceManager GetResourceManager()
    {
        return Game.Instance().mResourceMgr;
    }

    public static ScenesManager GetScenesManager()
    {
        return Game.Instance().mScenesManager;
    }

    public static CameraManager GetCameraManager()
    {
        return Game.Instance().mCameraMgr;
    }

    public static UIManager GetUIManager()
    {
        return Game.Instance().mUIManager;
    }

    public static ModuleJumpManager GetModuleJumpManager()
    {
        return Game.Instance().mModuleJumpMgr;
    }

    public static SGLocalization GetLocalization()
    {
        return Game.Instance().localization;
    }

    public static NetManager GetNetManager()
    {
        return Game.Instance().mNetMgr;
    }

    public static BattlePlayer GetBattlePlayer()
    {
        return Game.Instance().mBattlePlayer;
    }

    public static TimeManager GetTimeManager()
    {
        return Game.Instance().mTimeMgr;
    }

    public static AudioManager GetAudioManager() { return Game.Instance().mAudioMgr; }

    public static APNComponent GetAPNComponent() { return Game.Instance().mAPNComponet; }

    public static DBStore GetDBData() { return DBStore.instance; }


    /// <summary>
    /// A call with a key and no extra arguments binds to this overload rather than the params one.
    /// A null key returns "Key Null". A found non-empty value has each literal backslash-n turned
    /// into a newline. A missing entry returns the key, and an entry with an empty value also logs
    /// an error before returning the key.
    /// </summary>
    public static string GetLanguageByKey(string key)
    {
        if (key == null)
        {
            return "Key Null";
        }

        Language language = DBStore.instance.getLanguage(key);

        string r;

        if (language != null && !string.IsNullOrEmpty(language.Value))
        {
            r = language.Value.Replace("\\n","\n");
        }
        else
        {
            if (language != null && string.IsNullOrEmpty(language.Value))
            {
                Debug.LogError(string.Format("GetLanguageByKey {0} ",key));
            }

            r = key;
        }

        return r;
    }

    /// <summary>
    /// Formats only when arguments are given, so a value containing braces is returned as written
    /// when objs is empty; a missing or empty entry returns the key unformatted.
    /// </summary>
    public static string GetLanguageByKeyValue(string key, params object[] objs)
    {
        Language language = DBStore.instance.getLanguage(key);
        if (language != null && !string.IsNullOrEmpty(language.Value))
        {
            if (objs.Length != 0)
            {
                return string.Format(language.Value, objs).Replace("\\n", "\n");
            }

            return language.Value.Replace("\\n", "\n");
        }


        return key;
    }

    /// <summary>
    /// Always formats. If no entry is found, the key itself is used as the format string, so key
    /// "{0} left" with 3 gives "3 left". A null or empty key is returned unchanged.
    /// </summary>
    public static string GetLanguageByKey(string key, params object[] objs)
    {
        Language language = DBStore.instance.getLanguage(key);
        if (language != null && !string.IsNullOrEmpty(language.Value))
        {
            return string.Format(language.Value, objs).Replace("\\n", "\n");
        }
        if (!string.IsNullOrEmpty(key))
        {
            return string.Format(key, objs).Replace("\\n", "\n");
        }
        return key;
    }

    public static Vector2 GetUIRootSize()
    {
        Vector2 uiRootSize = Vector2.zero;
        // The ratio is height over width. Above 0.72 the height is fixed at 768, otherwise at 640,
        // and the width keeps the screen's proportion: 1024x768 gives 0.75 and a size of 1024 by
        // 768, while 1920x1080 gives 0.5625 and round(640/0.5625) = 1138 by 640.
        float screenWid2HeiRate = Screen.height*1.0f / (Screen.width*1.0f);

        if (screenWid2HeiRate > 0.72f)
        {
            uiRootSize = new Vector2(Mathf.Round(768f/screenWid2HeiRate), 768f);
            
        }
        else
        {
            uiRootSize = new Vector2(Mathf.Round(640f / screenWid2HeiRate),640f);
        }

        return uiRootSize;
    }

    public void Update()
    {
        // The Escape key, which Unity also reports for the Android back button, sends the SDK a
        // JSON object with msg keyPressed and key back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Hashtable hash = new Hashtable();
            hash.Add("msg", "keyPressed");
            hash.Add("key", "back");
            string jsonInfo = MiniJSON.jsonEncode(hash);
            mSDKProxy.SendMsgToSdk(jsonInfo);

        }

        // Null until GameStart creates the loader, so nothing is forwarded before then.
        if (mGameStartLoad != null)
            mGameStartLoad.Update();
    }
}
