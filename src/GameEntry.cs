using UnityEngine;
#if REMOTE
using System.IO;
#endif
using SanGuo.DB;
using System.Collections.Generic;
using System.Collections;
using System.Security;
using System.Security.Cryptography;
using IniParser;
using IniParser.Model;
using CALNEREN.Custom;

public class GameEntry : MonoBehaviour {

    public enum DebugLogType
    {
        Close,
        OpenLocal
    }
	
    public bool showFPS;            //是否显示fps
    public bool useDebugLabel;      //是否启用debugLabel
    public bool guide = true;       //关闭强制引导
    public int openMuCount = 6;     //点亮百炼类型的前几项，默认为全部
    public bool isOpenCollectError;//收集log中Error和Exception
    public int timeZone = 8;        //时区

    public bool playLocal;          //是否本地播放内容

	public bool alwaysPrologue = false;				//使用总是播放开场白
	
    public bool skipPVE = false;                    //跳过PVE战斗

    public bool battleSpecialCamera = false;        //使用场景特殊镜头移动

    public bool forceCloseBattleBodyEffect = false; //强制关闭战斗中的所有body特效

    public bool sceneFirstFight = false;     //场景首刷为战斗

    private bool gameStart = false;
    
    private bool isVersionRead = false;

    private float _time = 0;
	//---语言设置：
	public List<SystemLanguage> languages;	
	public List<UIFont> languageFonts;
    public UIFont commonFonts;

    private DebugLogType debugLogType;
	
	//调试模式相关
	public bool propertyDebug = false;			//是否显示战斗属性
	public int DebugHeroID = 0;					//0为关闭，其他为主将ID
	
	//战报相关调试功能
	public bool saveBattleReport = false;		//是否存储战报

	
	public DebugLogType LogType {
		get{
			return debugLogType;
		}
		set{
			debugLogType = value;
		}
	}

    void Awake()
    {
        DBStore.instance = new DBStoreEx();
		
		CommonFunc.cacheSelfTypeInfo.Clear();
		
		DBStore.instance.languages = this.languages;
		DBStore.instance.languageFonts = this.languageFonts;
        DBStore.instance.commonFont = this.commonFonts;
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			DBStore.instance.loadFromXML = false;
		}
        
		
		//清除资源和缓存
		Caching.CleanCache();

        //初始化开屏页面
        SDKProxy.ShowSplashScreen();
        SDKProxy.SetSplashProgress(0.2f);

        //初始化客户端设置参数变量
        GameConfig.Instance.Init();


        CALNEREN.Interfaces.IFacade gameFacade = CustomFacade.Instance;

        string mDeviceModel = SystemInfo.deviceModel;
        if (mDeviceModel.ToLower().StartsWith("ipad"))
        {
            Screen.SetResolution(1024, 768, true);
        }


        if (useDebugLabel)
        {
            Game.Instance().debugLabel = null;
            Application.RegisterLogCallback(new Application.LogCallback(Game.Instance().DebugCallBack));
        }
        else
        {
            Game.Instance().debugLabel = null;
        }
        Game.Instance().isUseDebugLabel = useDebugLabel;

        Game.Instance().gameTimeZone = timeZone;

        if (isOpenCollectError)
        {
            CollectError.isOpenCollectError = true;
            if (!useDebugLabel)
            {
                Application.RegisterLogCallback(new Application.LogCallback(Game.Instance().DebugCallBack));
            }
        }


        //是否一直亮
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // 设置目标帧数（默认是-1）
        Application.targetFrameRate = 30;
        Debug.Log("Application.targetFrameRate = " + Application.targetFrameRate);

        if (openMuCount > 6)
        {
            openMuCount = 6;
        }

        Game.Instance().InitAndPlayLogoVideo(this);

        StartCoroutine(_readVersion());

        //调用统计SDK初始化接口，应用启动后建议马上调用
        SDKProxy.TJAD_Init();

        //调用统计SDK激活方法,建议在self.InitAndPlayLogoVideo之后直接调用
        SDKProxy.TJDevice_Active();

        Game.GetSDKProxy().showSplashFinsh = false;
    }
    
    public IEnumerator _readVersion()
    {
        yield return new WaitForSeconds(0.05f);
        string iniStr = string.Empty;
        //加载版本及渠道号
        string buildConfigPath = Application.streamingAssetsPath + "/Config/config_build.ini.txt";

        if (buildConfigPath.Contains("://"))
        {
            WWW www = new WWW(buildConfigPath);
            yield return www;

            iniStr = www.text;
        }
        else
        {
            iniStr = System.IO.File.ReadAllText(buildConfigPath);
        }

        if (!string.IsNullOrEmpty(iniStr))
        {
            StringIniParser iniParser = new StringIniParser();
            iniParser.Parser.Configuration.CommentString = "#";

            IniData iniData = iniParser.ParseString(iniStr);

            Game.Instance().appVersion = iniData["build"]["version"];
        }

        isVersionRead = true;
        
        SDKProxy.SetSplashProgress(0.3f);

    }

    void Update()
    {
        if (isVersionRead == true && gameStart == false)
        {
            gameStart = true;
            Game.Instance().Init(this);
            Game.Instance().GameStart();

        }
    }
		
}
