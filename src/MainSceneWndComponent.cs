/*
 * Drives the main-city HUD of a Unity scene. It shows the player's stats, styles feature buttons
 * gray or normal by level thresholds read from DB tables, lights red-dot badges, runs countdowns
 * for timed events, and walks the city NPC to a destination when a menu entry is clicked. Awake
 * must build upSysDic and read the guild and recruit thresholds first, because the badge methods
 * look buttons up in that map. ReFresh(PlayerBaseInfo) is the main entry: it writes the labels,
 * then runs a fixed chain of handle methods, each pulling a proxy from Facade.Instance to update
 * one button. Timers share countdown fields and are driven by Invoke and InvokeRepeating with
 * method names as strings, so renaming those methods breaks the timers unless the strings change
 * too.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using DB = SanGuo.DB;

public class MainSceneWndComponent : MonoBehaviour
{
    /// <summary>
    /// Notification id sent through Facade.Instance.SendNotification with a localized text whenever
    /// an action is refused, such as a click before PlayerProxy.allInitDataLoaded or a feature
    /// still locked by level.
    /// </summary>
    private const int ERROR_CODE_NOTIFICATION = 1114117;
    /// <summary>
    /// Notification id sent with a TopLoadingWnd.SceneLoadingFadeInEnd callback; the switch to the
    /// magic box or talent card scene happens inside that callback, not at click time.
    /// </summary>
    private const int OPEN_MAGICAL_BOX_NOTIFICATION = 1245186;
    /// <summary>
    /// These three ids are passed to PlayerProxy.OverServerSytemType after the magic box, mail and
    /// get-star screens are opened, clearing the matching server-side prompt.
    /// </summary>
    private const uint MAGIC_BOX_SERVER_TIP = 51973u;
    private const uint MAIL_SERVER_TIP = 51974u;
    private const uint GET_STAR_SERVER_TIP = 51975u;

    //等级显示
    public UILabel level;
    //战力显示
    public UILabel fightingPower;
    //玩家名称显示
    public UILabel name;
    //银币数量显示
    public UILabel silver;
    //钻石数量显示
    public UILabel diamond;
    //体力显示
    public UILabel power;
    //耐力显示
    public UILabel stamina;
    //vip等级显示
    public UILabel vip;
    //服务器时间
    public UILabel cstTime;
    //左侧菜单
    public UIGrid leftGrid;
    //左侧菜单第二个
    public UIGrid left1Grid;
    //右侧菜单
    public UIGrid rightGrid;
    //勇士头像
    public UISprite mainSceneHeadSpirte;

    //菜单
    public GameObject menuBtn;
    /// <summary>
    /// Popup holding the first menu's entries (好友, NPC7, NPC8, NPC12). Every child needs TweenScale
    /// and TweenColor components, because OnClickMenuBtn resets and replays both on each child when
    /// opening.
    /// </summary>
    public UISprite menuSpr;

    /// <summary>
    /// Second popup trigger. Its "Sprite" child is the aggregate badge that
    /// NoticeSpriteModulePrompt lights for any type in battleType. The children of menuSpr2 (NPC2,
    /// NPC3, NPC4, NPC10, NPC11) get ClickName only when their names exist in the NPC table.
    /// </summary>
    public GameObject menuBtn2;
    public UISprite menuSpr2;

    public GameObject menuBackg2;

    /// <summary>
    /// Third popup trigger, toggled together with menuSpr3 by OnClickInteriorBtn. HandleMineSpot
    /// switches its "Sprite" child together with the one on mineBtn.
    /// </summary>
    public GameObject interiorBtn;
    public UISprite menuSpr3;

    public GameObject appointBtn;

    public GameObject heroBtn;

    //团队闯关
    public GameObject teamPVEBtn;
    //冠军赛
    public GameObject topMatchBtn;
    //胡骁骑梦境活动(世界boss)
    public GameObject worldBossBtn;
    //南蛮入侵
    public GameObject barbarianBreakoutBtn;

    public GameObject skillBtn;

    public GameObject emBattleBtn;

    //背包
    public GameObject bagButton;

    public GameObject taskBtn;

    // 酒剑仙神器（专属武器，神器）
    public GameObject artifactBtn;

    public GameObject mineBtn;

    public GameObject mailBtn;

    public GameObject recruitBtn;

    public GameObject shopBtn;
    // 装备翻牌
    public GameObject magicBtn;
    /// <summary>
    /// Entries inside the magicalBoxAndTalentChooseCard panel. magic_One and magic_Two are the
    /// single-slot and two-slot voucher badges chosen by setMagicVouchers, and
    /// talentChooseCard_Vouchers is the badge showing the talent card count.
    /// </summary>
    public GameObject magicBtn_Magic;
    public GameObject magicBtn_TalentChooseCard;
    public GameObject magicalBoxAndTalentChooseCard;
    public GameObject magic_One;
    public GameObject magic_Two;
    public GameObject talentChooseCard_Vouchers;
    public GameObject CloseMagicalBoxAndTalBtn;

    //明星招将
    public GameObject starPavilionBtn;

    public UIButton testDataBtn;

    public GameObject showRoleInfo;

    // vip礼品
    public GameObject tVIPBtn;

    public GameObject signBtn;

    // 特惠
    public GameObject promotionsBtn;

    // 日常任务
    public GameObject dailyTaskBtn;

    // 豪礼追击
    public GameObject haoliBtn;

    // 首充
    public GameObject firstChargeBtn;
    // 首充（天数不同）
    public GameObject firstChargeDayBtn;

    // 登录抽奖
    public GameObject lotteryBtn;

    //元宵登录抽奖
    public GameObject loginLotteryBtn;

    // 特价(折扣兑换)
    public GameObject activeTableBtn;

    // 限量礼包
    public GameObject ActiveGiftBtn;

    // 限时抢购/每日限购
    public GameObject shopSpecialBtn;

    // 五一烧烤
    public GameObject barbecueBtn;

    // 五一活动
    public GameObject fiveOpenBtn;

    //回归有礼
    public GameObject backRewardBtn;

    // 活动兑换
    public GameObject activeShopBtn;

    //强化扶摇
    public GameObject aSevenTaskBtn;

    // 狼烟
    public GameObject wareFareBtn;
    //军团召集
    public GameObject guildCallBtn;
    //巅峰对决
    public GameObject topMatchBtn_top;

    //胡骁骑梦境
    public GameObject worldBossBtn_top;
    //南蛮入侵
    public GameObject barbarianBreakoutBtn_top;
    // 汜水关
    public GameObject campBattleBtn;

    //添加体力按钮
    public GameObject addPowerBtn;
    //添加耐力按钮
    public GameObject addStaminaBtn;
    //添加银币按钮
    public GameObject addSilverBtn;
    //添加钻石按钮
    public GameObject addDiamondBtn;

    //背景图 遮挡部分
    public UITexture blurBGSprite1;
    public UITexture blurBGSprite2 ;

    //聊天的特效
    public GameObject mainSceneDoorplate;
    /// <summary>
    /// Seconds left before the free-recruit badge turns on. A value of 0 means no countdown is
    /// running, and CheckHeroRecruitFree uses that to avoid restarting one already in progress.
    /// </summary>
    private float recruitCountDown = 0f;
    /// <summary>
    /// Item ids and bag counts cached by the GetVouchers* helpers. The counts feed the badges and
    /// red dots and are recomputed on each isUnLockBtn or badge check, rather than kept in step
    /// with the bag.
    /// </summary>
    private int VouchersID_One;
    private int VouchersID_OneCount;
    private int VouchersID_Ten;
    private int VouchersID_TenCount;
    private int VouchersID_RecruitOne;
    private int VouchersID_RecruitTen;
    private int VouchersID_RecruitOneCount;
    private int VouchersID_RecruitTenCount;
    private int VouchersID_FriendValue;
    private int VouchersID_Card;
    private int VouchersID_CardCount;
    /// <summary>
    /// Cached seven-flag week string from openWeekStrData. It is built lazily the first time the
    /// barbarian schedule is checked and reused afterwards.
    /// </summary>
    string openWeekString;

    public HRSceneChatWndComponent ChatWndComponent;
    /// <summary>
    /// 解锁按钮字典包含类型key
    /// </summary>
    private Dictionary<UpdateSytemType, GameObject> upSysDic = new Dictionary<UpdateSytemType, GameObject>();

    public UI_GuideHandTips uiGuideHandTips;
    public UI_GuideHandTips uiGuideTaskTips;

    public GameObject CurrencyPanel;
    public PUIWrapContent wrap;
    public GameObject iconGreenDot;

    /// <summary>
    /// League id copied from PlayerBaseInfo in ReFresh. A value of 0 means no guild, which keeps
    /// the guild call button hidden.
    /// </summary>
    private int mGuildID = 0;
    /// <summary>
    /// Thresholds parsed in Awake from GuildBase rows 55, 54 and 72. repeatGuildCall compares
    /// serverRemainTime against them in the order forecast &lt; open &lt; end to pick the guild
    /// button's phase. A row that fails to parse leaves 0.
    /// </summary>
    private int mEndTime = 0;
    private int mOpenTime = 0;
    private int mForCastTime = 0;

    List<SanGuo.DB.Shopturn> shopData = new List<SanGuo.DB.Shopturn>();
    private bool isGuildCountDown = false;
    private float guildCountDown = 0f;
    /// <summary>
    /// Seconds until the camp battle and barbarian events open. Update decrements both by
    /// Time.deltaTime while positive, and the per-second repeat callbacks read them to draw the
    /// countdown label.
    /// </summary>
    private float countDown_CampBattle = 0f;
    private float countDown_BarbarianBreakout = 0f;
    private PlayerBagProxy bagProxy;
    private int VochersID_Friend;
    private int m_Friend;

    /// <summary>
    /// Server hour at which Update next sends the bun-state request. It advances one hour at a time
    /// and wraps from 24 to 0.
    /// </summary>
    private int nowtime;
    /// <summary>
    /// Cached "Sprite" badge objects under the two magic panel entries. Update looks them up once
    /// so their state can be mirrored onto the badge of magicBtn.
    /// </summary>
    private GameObject magicBtn_MagicGreenDot;
    private GameObject magicBtn_TalentChooseCardDot;
    public GameObject NewTranObj;
    private bool isHaveSendReq;
    /// <summary>
    /// Seconds left on the seven-day, return-reward and second seven-day buttons. Each is -1 until
    /// its handle method loads a value, and the per-second Check*Clos callbacks count them down to
    /// 0.
    /// </summary>
    private float sevenDayCountDowm = -1f;
    private float backRewardCountDown = -1f;
    private float aSevenDayCountDowm = -1f;
    private bool isClickMenue2;
    private TalentChooseCardSceneComp mTalentChooseCardSceneComp;
    
  
    /// <summary>
    /// Looks up the SceneWorldBoss component at the root path "SceneWorldBoss" and reinitializes
    /// it. Nothing happens when that object is not in the scene. ReFresh calls this each time
    /// player info arrives.
    /// </summary>
    public void AckWBossBaseInfo()
    {
       SceneWorldBoss sceneWBoss= PublicFunction.GetComponentByLocalPath<SceneWorldBoss>(null, "SceneWorldBoss");
       if (sceneWBoss != null)
       {
           sceneWBoss.Init();
       }
    }

    public Transform[] doorplateUIs;
    public Color m_openColor = Color.white;
    public Color m_closeColor = Color.gray;
    private MajorDoorplate majorDoorplate;
    public MainSceneNPCSpeaking[] NPCSpeakings;
    public Transform m_eatBunSpeakingT;
    public Transform m_StatueT;
    private GameObject mPlayer;
    private GameObject heroModel;
    public float randomTime;
    private int randomIndex = 0;

    private GameObject System1;
    private GameObject System2;
    private GameObject System3;
    private GameObject Systembun;
    private Animation SystembunAnimation;

    /// <summary>
    /// Builds the champion statue: it finds OtherBuild/Statue/Player, picks a model for the
    /// champion's avatar id and loads it asynchronously into SetHeroModel. When the peak arena
    /// lobby has no champion info, it returns before touching the statue, so the previous model and
    /// visibility stay as they were.
    /// </summary>
    public void AckStatueBaseInfo()
    {
        Transform buildGo = PublicFunction.GetComponentByLocalPath<Transform>(null, "OtherBuild");
        if (buildGo != null)
        {
            Transform statueGo = PublicFunction.GetComponentByLocalPath<Transform>(buildGo.gameObject, "Statue");
            if (statueGo != null)
            {
                mPlayer = PublicFunction.GetComponentByLocalPath<Transform>(statueGo.gameObject, "Player").gameObject;

                PlayerProxy palyerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as  PlayerProxy;
                PeakednessArenaProxy peProxy = Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
                SanGuo.Protocol.RoleShowInfo champion = null;
                // Both the lobby data and its champion info must exist; otherwise the later
                // avatarId lookups would dereference null.
                if ((peProxy.PeakednessLobbyData != null) &&( peProxy.PeakednessLobbyData.GetChampionInfo != null))
                {
                    champion = peProxy.PeakednessLobbyData.GetChampionInfo;
                }
                else
                {
                    return;
                }
            
                // Clearing before the asynchronous load starts removes the previous champion model
                // at once; SetHeroModel clears again when the new model arrives.
                PublicFunction.DestoryTargeAllChildren(mPlayer);

                // Fallback model key for when neither the RoleAvatar table nor the Hero table
                // gives a model. The avatar id is checked against RoleAvatar first and treated as
                // a Hero id otherwise.
                string modelName = "Model1029";

                if (DB.DBStore.instance.RoleAvatarDic().ContainsKey((int)champion.avatarId))
                {
                    DB.RoleAvatar avatarDB = DB.DBStore.instance.getRoleAvatar((int)champion.avatarId);
                    if (avatarDB != null)
                    {
                        modelName = avatarDB.Model;
                    }
                }
                else
                {
                    DB.Hero heroDB = DB.DBStore.instance.getHero((int)champion.avatarId);
                    if (heroDB != null)
                    {
                        modelName = heroDB.Model;
                    }
                }

                // The load completes later through the SetHeroModel callback, so mPlayer has to
                // still be valid then; the callback checks for that.
                Game.GetResourceManager().LoadResByKey(modelName, SetHeroModel, null);

                PublicFunction.GetComponentByLocalPath<UILabel>(m_StatueT.gameObject, "Name").text = string.Format("{0}", champion.roleName);
                // Clicking the statue sign opens the top match window through the MainSceneWnd
                // mediator. The assignment replaces any earlier onClick on that sign.
                UIEventListener.Get(PublicFunction.GetComponentByLocalPath<BoxCollider>(m_StatueT.gameObject, "BtnStatueSign").gameObject).onClick = (go) =>
                    {
                        MainSceneWnd mainSceneMediator = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;

                        mainSceneMediator.ShowTopMatchWnd(null);
                    };

                statueGo.gameObject.SetActive(true);
                m_StatueT.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resource-load callback for the champion model. It parents the instance under mPlayer with
    /// zero rotation, unit scale and zero position, strips its CapsuleCollider and BodyEffect
    /// children, and starts its special idle animation. A null obj leaves the statue empty, since
    /// the children were cleared first.
    /// </summary>
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (mPlayer == null)
        {
            return;
        }

        // Repeated ReFresh calls can issue several loads. Clearing here keeps only the model from
        // the latest callback under mPlayer.
        PublicFunction.DestoryTargeAllChildren(mPlayer);

        if (obj != null)
        {
            GameObject resObj = Instantiate(obj) as GameObject;

            resObj.transform.parent = mPlayer.transform;
            resObj.transform.localEulerAngles = new Vector3(0f,0f,0f);
            resObj.transform.localScale = new Vector3(1f,1f,1f);
            resObj.transform.localPosition = new Vector3(0f, 0f, 0f);

            heroModel = resObj;

            //第一级模型 默认基本站立动画
            if (heroModel.GetComponent<CapsuleCollider>() != null)
            {
                // Removing the collider keeps the statue model out of physics and raycasts in the
                // city scene.
                Destroy(heroModel.GetComponent<CapsuleCollider>());
            }
            Animation anim = PublicFunction.GetComponentByLocalPath<Animation>(heroModel.gameObject, "Mesh");

            // SpeIdle is started at 1% of its length rather than at 0, and AnimationStateMachine
            // then stops it. The "Mesh" child's Animation must contain a clip named "SpeIdle", or
            // the indexer returns null.
            anim["SpeIdle"].normalizedTime = 0.01F;
            anim.Play("SpeIdle");
            StartCoroutine(AnimationStateMachine(anim));

            // BodyEffect objects are destroyed immediately, including inactive ones because of the
            // true argument, so the statue shows only the bare model.
            BodyEffect[] chlidEffect = resObj.gameObject.GetComponentsInChildren<BodyEffect>(true);
            foreach (BodyEffect i in chlidEffect)
            {
                if (i != null && i.gameObject != null)
                {
                    DestroyImmediate(i.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Yielding a plain integer resumes the coroutine on the next frame. As a result, the SpeIdle
    /// animation is stopped one frame after it starts, if the Animation still exists.
    /// </summary>
    IEnumerator AnimationStateMachine(Animation anim)
    {
        yield return 2;
        if (anim != null)
        {
            anim.Stop();
        }
    }

    /// <summary>
    /// This flag is static, so it survives this component being destroyed and recreated. Once
    /// SetTweenCol sets it, every later ReFresh re-enables the MainSceneDoorplate TweenColor.
    /// </summary>
    public static bool TweenColbol = false;
    /// <summary>
    /// Runs before Start and before any ReFresh, so the badge map and config thresholds are ready
    /// when the handle methods first run. It reads several inspector fields, which must all be
    /// assigned.
    /// </summary>
    private void Awake()
    {
        MainSceneWndComponent viewComponent = this;


        // Maps each update type to the button whose "Sprite" child is its red dot; the entries for
        // NPC8, NPC2 and NPC11 are children found inside the popup menus. A type missing from this
        // map, such as UI_GETSTAR, makes NoticeSpriteModulePrompt skip the button badge and update
        // only the menuBtn2 aggregate.
        upSysDic = new Dictionary<UpdateSytemType, GameObject>()
        {
            {UpdateSytemType.UP_PROMOTIONS, viewComponent.promotionsBtn },
            {UpdateSytemType.UI_FIRSTCHARGRDAY ,viewComponent.firstChargeDayBtn},
            {UpdateSytemType.UP_MAIL, viewComponent.mailBtn},
            {UpdateSytemType.UP_DAILYTASK, viewComponent.dailyTaskBtn},
            {UpdateSytemType.UP_VIP, viewComponent.tVIPBtn.gameObject},
            {UpdateSytemType.UI_FIRSTCHARGR, viewComponent.firstChargeBtn},
            {UpdateSytemType.UP_GUILD, PublicFunction.FindChildByNameInTager(viewComponent.menuSpr.gameObject,"NPC8")},
            {UpdateSytemType.UI_WARE_FARE, viewComponent.wareFareBtn.gameObject},
            {UpdateSytemType.UI_BACKREWARD, viewComponent.backRewardBtn },
            {UpdateSytemType.UI_SEVENTASK, viewComponent.fiveOpenBtn },
            {UpdateSytemType.UP_RECRUIT, viewComponent.recruitBtn},
            {UpdateSytemType.UP_TASK, viewComponent.taskBtn},
            {UpdateSytemType.UP_HERO, viewComponent.heroBtn},
            {UpdateSytemType.UP_NEWEQUIP_BOX, viewComponent.magicBtn_Magic},
            {UpdateSytemType.UI_TalentChooseCard, viewComponent.magicBtn_TalentChooseCard},
            {UpdateSytemType.UI_ACTIVERECRUIT, viewComponent.starPavilionBtn },
            {UpdateSytemType.UP_PVP, PublicFunction.FindChildByNameInTager(viewComponent.menuSpr2.gameObject,"NPC2")},
            {UpdateSytemType.UI_ACTIVITY, PublicFunction.FindChildByNameInTager(viewComponent.menuSpr2.gameObject,"NPC11")},
            {UpdateSytemType.UI_RELICS, viewComponent.artifactBtn},
            {UpdateSytemType.UI_APPOINT, viewComponent.appointBtn},
            {UpdateSytemType.UI_ASEVENTASK, viewComponent.aSevenTaskBtn },
        };

        // int.TryParse leaves 0 when a guild value is not a number, which collapses the
        // corresponding phase in repeatGuildCall.
        DB.GuildBase baseDBBattle = DB.DBStore.instance.getGuildBase(54);
        int.TryParse(baseDBBattle.Value, out mOpenTime);
        DB.GuildBase baseDBBattle1 = DB.DBStore.instance.getGuildBase(55);
        int.TryParse(baseDBBattle1.Value, out mEndTime);
        DB.GuildBase baseDBItem = DB.DBStore.instance.getGuildBase(72);
        int.TryParse(baseDBItem.Value, out mForCastTime);

        // RecruitBase 31 gives the friend-value item id and is parsed with int.Parse, so a
        // non-numeric value throws here. Row 33 gives the amount that GetVouchersIDFriendNum
        // compares against.
        DB.RecruitBase recruit = DB.DBStore.instance.getRecruitBase(31);
        VochersID_Friend = int.Parse(recruit.Value);
        DB.RecruitBase recruitB = DB.DBStore.instance.getRecruitBase(33);
        int.TryParse(recruitB.Value, out m_Friend);
    }

    // Use this for initialization
    void Start()
    {
        // The currency panel starts hidden and is toggled only by OnClickShowCurrency and
        // OnCloseCurrencyPanel.
        CurrencyPanel.SetActive(false);

        VIPProxy vp = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // The static record type is reset before the gift record is requested, so the request and
        // the two InitActGiftRecord calls on the chat component start from record type 0.
        VIPProxy.mRewardRecordType = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        vp.SendReqActGiftRecord();
        if (haoliBtn != null)
        {
            haoliBtn.gameObject.SetActive(vp.mHaveOpenAct);
        }
        ChatWndComponent.InitActGiftRecord(0);
        ChatWndComponent.InitActGiftRecord(1);
        NewAddListener();

        #region Mono 新加方法

        // Seeding with the current hour makes the first Update send the bun-state request at once
        // and then schedule the next one for the following hour.
        nowtime = Game.GetTimeManager().serverDataTime().Hour;
        StartHandle();
        RunOnceStartHandle();

        #endregion

        // 点击角色的头像按钮监听
        UIEventListener.Get(showRoleInfo).onClick = OnClickRoleInfoBtn;

        // Both branches reposition the grid; only the visibility of the daily task button differs.
        TaskProxy tasksp = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        if (tasksp.IsDailyTaskOpen())
        {
            leftGrid.Reposition();
        }
        else
        {
            dailyTaskBtn.gameObject.SetActive(false);
            leftGrid.Reposition();
        }

        // 服务器时间
        if (cstTime != null)
            cstTime.text = "[b]" + Game.GetTimeManager().serverDataTime().ToString("HH:mm");

        // Opens the team PVE reward window on entering the city if the feature is unlocked and a
        // single award is pending.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE))
        {
            TeamPVEProxy teamProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
            if (teamProxy.TeamChallenge.GetIsOneAward)
            {
                Game.GetUIManager().OpenWnd(TeamPVERewardsWnd.NAME, true, false, null, EUILayer.MaxLayer);
            }
        }
    }

    void LateUpdate()
    {
        #region Mono 新加方法

        // Runs after every Update, so doorplate labels are placed after scene objects have moved
        // this frame. It also retries StartHandle until MainScene is found.
        UpdateHandle();

        #endregion
    }
    void Update()
    {
        // The "new" marker is shown while the bag proxy holds any entries flagged as new.
        if (bagProxy != null && 
            bagProxy.mDicHasNewItemInBag != null && 
            NewTranObj != null)
        {
            NewTranObj.gameObject.SetActive(bagProxy.mDicHasNewItemInBag.Count > 0);
        }

        #region Mono 新加方法
        // Worked case: Start at 14:20 sets nowtime to 14, so the first frame matches, sends the
        // request and sets 15. The next request goes out when the server hour reaches 15. At 23
        // the increment gives 24, which wraps to 0.
        if (nowtime == Game.GetTimeManager().serverDataTime().Hour)
        {
            nowtime += 1;
            if (nowtime >= 24)
            {
                nowtime = 0;
            }
            PlayerProxy playerp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            playerp.SendReqGetBunState();

            //明星抽三场倒计时满了以后刷新招贤馆数据
            HeroRecruitProxy heroRecProxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
            // Recruit info is only requested while it has not been loaded; once heroRecInfo
            // exists, this hourly check sends nothing.
            if (heroRecProxy.heroRecInfo == null)
            {
                HeroRecruitProxy.SendReqGetRecruitInfo();
            }
        }
        #endregion
        //服务器时间
        if (cstTime != null)
            cstTime.text = "[b]" + Game.GetTimeManager().serverDataTime().ToString("HH:mm");
        //魔法翻翻气泡
        if (magicBtn_MagicGreenDot == null || magicBtn_TalentChooseCardDot == null)
        {
            // Looked up once. If either cached object is destroyed, Unity's null comparison makes
            // this lookup run again.
            magicBtn_MagicGreenDot = magicBtn_Magic.transform.FindChild("Sprite").gameObject;
            magicBtn_TalentChooseCardDot = magicBtn_TalentChooseCard.transform.FindChild("Sprite").gameObject;
        }
        // This branch only switches the badge of magicBtn on; nothing in Update switches it off.
        if (magicBtn_MagicGreenDot.activeSelf
          || magicBtn_TalentChooseCardDot.activeSelf)
        {
            magicBtn.transform.FindChild("Sprite").gameObject.SetActive(true);
        }

        #region
        // The camp battle countdown only decreases here. repeatCampBattleCall reads it each second
        // and refreshes the button when it reaches zero.
        if (countDown_CampBattle > 0)
        {
            countDown_CampBattle -= Time.deltaTime;
        }
        // When the barbarian countdown has run out and its top button is hidden, the schedule is
        // recalculated every frame until an early-open window is found.
        if (countDown_BarbarianBreakout > 0)
        {
            countDown_BarbarianBreakout -= Time.deltaTime;
        }
        else
        {
            if (!barbarianBreakoutBtn_top.activeSelf)
            {
                PlayerCampNewBattleProxy pcProxys = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
                
                if (string.IsNullOrEmpty(openWeekString))
                    openWeekString = openWeekStrData();

                // The arguments come from BarbarianBase rows: row 15 first, then the week flags,
                // row 22, the sum of rows 2 and 22, and row 24. isUnLockBtn builds the same call.
                PlayerCampNewBattleProxy.NewBattleIsOpen _bar = pcProxys.GetActIsOpenPublic(DB.DBStore.instance.getBarbarianBase(15).Value[0],
                            openWeekString, DB.DBStore.instance.getBarbarianBase(22).Value[0],
                           DB.DBStore.instance.getBarbarianBase(2).Value[0] + DB.DBStore.instance.getBarbarianBase(22).Value[0],
                           DB.DBStore.instance.getBarbarianBase(24).Value[0]);

                bool isopen = _bar.isopen;
                int lesstime = _bar.lesstime;
                int earlyopentime = _bar.earlyopentime;
                // Only the pre-open case is handled here. The button is shown with a countdown
                // that repeatBarbarianBreakoutCall draws once a second, and IsInvoking prevents a
                // second repeating call from being stacked.
                if (isopen == false && earlyopentime > 0)
                {
                    barbarianBreakoutBtn_top.SetActive(true);
                    left1Grid.Reposition();
                    countDown_BarbarianBreakout = earlyopentime;

                    if (!IsInvoking("repeatBarbarianBreakoutCall"))
                    {
                        InvokeRepeating("repeatBarbarianBreakoutCall", 0f, 1f);
                    }
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Entry point for each new PlayerBaseInfo. It writes the HUD labels and head icon, then runs
    /// the chain of handle methods that restyle and badge every feature button. It needs Awake to
    /// have filled upSysDic, and the proxies it reads must already hold their data.
    /// </summary>
    public void ReFresh(PlayerBaseInfo info)
    {
        if (TweenColbol)
        {
            PublicFunction.GetComponentByLocalPath<TweenColor>(gameObject, "MainSceneDoorplate").enabled = true;
        }

        // "[b]" is NGUI bold markup and prefixes every stat label written here.
        level.text = "[b]" + info.level.ToString();
        name.text = "[b]" + info.name.ToString();
        DB.RoleBase rBase = DB.DBStore.instance.getRoleBase(225);
        // RoleBase 225 holds the level at which fighting power starts to show; int.Parse throws if
        // it is not numeric. Below that level, or while power is 0, the label is hidden.
        int num = int.Parse(rBase.Value);
        if (info.level >= num)
        {
            //战力未解锁时战力为0不显示
            if (info.guardPower != 0)
            {
                fightingPower.gameObject.SetActive(true);
                fightingPower.text = "[b]" + info.guardPower.ToString();
            }
            else
            {
                fightingPower.gameObject.SetActive(false);
            }
        }
        else
        {
            fightingPower.gameObject.SetActive(false);
        }

        // When the original-name flag is set, the localized default replaces the name written just
        // before.
        if (info.isOrgimalName)
        {
            name.text = "[b]" + Game.GetLanguageByKey("LoginUI0019");
        }
        silver.text = "[b]" + info.silver.ToString();
        diamond.text = "[b]" + info.diamond.ToString();

        // An over-cap value is drawn in the colour from the "colour100002" language key, then
        // [F9F3C9] restores the normal colour for "/max". For example, power 130 of 120 gives
        // "[b][<colour>]130[F9F3C9]/120".
        if (info.power > info.powerMax)
        {
            power.text = "[b]" + "[" + Game.GetLanguageByKey("colour100002") + "]" + info.power.ToString() + "[F9F3C9]" + "/" + info.powerMax.ToString();
        }
        else
        {
            power.text = "[b]" + info.power.ToString() + "/" + info.powerMax.ToString();
        }
        if (info.stamina > info.staminaMax)
        {
            stamina.text = "[b]" + "[" + Game.GetLanguageByKey("colour100002") + "]" + info.stamina.ToString() + "[F9F3C9]" + "/" + info.staminaMax.ToString();
        }
        else
        {
            stamina.text = "[b]" + info.stamina.ToString() + "/" + info.staminaMax.ToString();
        }

        vip.text = "V" + info.vipLevel.ToString();

        if (mainSceneHeadSpirte != null)
        {
            // Picture ids found in the RoleAvatar table use its icon; other ids are looked up as
            // Hero ids. The sprite only changes when an atlas for that icon is loaded; otherwise
            // the old head stays.
            if (DB.DBStore.instance.RoleAvatarDic().ContainsKey((int)info.playerPicID))
            {
                DB.RoleAvatar avatardb = DB.DBStore.instance.getRoleAvatar((int)info.playerPicID);

                if (avatardb != null && Game.GetResourceManager().GetIconAtlasByKey(avatardb.Icon) != null)
                {
                    UIAtlas roleAtlas = Game.GetResourceManager().GetIconAtlasByKey(avatardb.Icon);
                    if (roleAtlas != null)
                    {
                        mainSceneHeadSpirte.atlas = roleAtlas;
                        mainSceneHeadSpirte.spriteName = avatardb.Icon;
                    }
                }
            }
            else
            {
                DB.Hero heroData = DB.DBStore.instance.getHero((int)info.playerPicID);
                if (heroData != null && Game.GetResourceManager().GetIconAtlasByKey(heroData.Icon) != null)
                {
                    UIAtlas roleAtlas = Game.GetResourceManager().GetIconAtlasByKey(heroData.Icon);
                    if (roleAtlas != null)
                    {
                        mainSceneHeadSpirte.atlas = roleAtlas;

                        mainSceneHeadSpirte.spriteName = heroData.Icon;
                    }
                }
            }
        }

        #region handles
        // mGuildID must be set before handleGuildCallBtn runs, because that method reads it to
        // decide whether the guild button can show at all.
        mGuildID = info.leagueID;

        handleCampPicture(info.campID);
        // Order matters: handleCampBattleBtn hides the camp battle button whenever the guild call
        // button is active, so the guild button has to be decided first.
        handleGuildCallBtn();
        handleCampBattleBtn(0);
        handlePromotionsBtn();
        handleLotteryBtn();
        handleASevenTaskBtn();
        handleLoginLotteryBtn();
        handleBackRewardBtn();
        handleActiveTableBtn();
        handleActiveGiftBtn();
        handleShopSpecialBtn();
        handleSevenTaskBtn();

        HandelFriendSpot();
        HandleAppointSpot();
        handlestarPavilionBtn();
        handleActiveShopBtn();
        // UI_GETSTAR has no entry in upSysDic, so this call only updates the menuBtn2 aggregate
        // badge. HandelGetStarSpot itself may light the NPC10 badge.
        NoticeSpriteModulePrompt(UpdateSytemType.UI_GETSTAR, HandelGetStarSpot());
        HandlePVPBtn();
        isUnLockBtn();
        HandelRecruitBtn();
        HandelIconBtn();
        HandelTalentChooseCardBtn();
        HandleRelicsBtn();
        HandleTaskEffects();
        AckStatueBaseInfo();
        AckWBossBaseInfo();
        HandleMineSpot();
        // Unity refuses to start coroutines on an inactive GameObject, so the effect reset is
        // skipped while this window or its parent is hidden.
        if (transform.parent.gameObject.activeSelf && transform.gameObject.activeSelf)
        {
            StartCoroutine(handlefirstChargeBtnAndBarbecueEffects());
        }
        #endregion
    }
    /// <summary>
    /// Shows or hides the badges on the interior and mine buttons together, following
    /// CampResProxy.IsShowMine.
    /// </summary>
    void HandleMineSpot()
    {
        CampResProxy campProxy = (CampResProxy)Facade.Instance.RetrieveProxy(CampResProxy.NAME);
        if (campProxy.IsShowMine())
        {
            interiorBtn.transform.FindChild("Sprite").gameObject.SetActive(true);
            mineBtn.transform.FindChild("Sprite").gameObject.SetActive(true);
        }
        else
        {
            interiorBtn.transform.FindChild("Sprite").gameObject.SetActive(false);
            mineBtn.transform.FindChild("Sprite").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The task button's glow stays on while CheckDailyTaskUpdate_unFinish reports a positive
    /// count.
    /// </summary>
    void HandleTaskEffects()
    {
        TaskProxy tasksp = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        int finishnum = tasksp.CheckDailyTaskUpdate_unFinish();
        if (finishnum > 0)
        {
            taskBtn.transform.FindChild("Effects/SG_Eft_UI_TaskBtn").gameObject.SetActive(true);
            // Resetting mInitFlag on the PFixParticle makes it reinitialize the reactivated
            // effect; the same reset follows each effect switch-on in this class.
            taskBtn.transform.FindChild("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
        else
        {
            taskBtn.transform.FindChild("Effects/SG_Eft_UI_TaskBtn").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Lights the PVP badge when either the client prompt flag or the arena server tip is set. If
    /// the prompt map has no PVP key, nothing changes.
    /// </summary>
    void HandlePVPBtn()
    {
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (pp.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_PVP))
        {
            NoticeSpriteModulePrompt(UpdateSytemType.UP_PVP, pp.ShowMainPrompt[UpdateSytemType.UP_PVP] || pp.GetServerSytemType(ServerSytemType.MODULE_TIPS_ARENA));
        }
    }
    /// <summary>
    /// Picks the NPC7 sprite by camp: ids 1 to 4 select the four camp variants, and any other id,
    /// including 0, falls back to the plain sprite.
    /// </summary>
    void handleCampPicture(int campID)
    {
        UISprite mainSceneCampPicSprite = ((menuSpr.transform.FindChild("NPC7")).GetComponent<UISprite>());
        switch (campID)
        {
            //魏
            case 1:
                mainSceneCampPicSprite.spriteName = "SG2_UI_Main_ZHY_wei";
                break;
            //蜀
            case 2:
                mainSceneCampPicSprite.spriteName = "SG2_UI_Main_ZHY_shu";
                break;
            //吴
            case 3:
                mainSceneCampPicSprite.spriteName = "SG2_UI_Main_ZHY_wu";
                break;
            //群
            case 4:
                mainSceneCampPicSprite.spriteName = "SG2_UI_Main_ZHY_qun";
                break;
            default:
                mainSceneCampPicSprite.spriteName = "SG2_UI_Main_ZHY";
                break;
        }
    }
    /// <summary>
    /// A PromotionsNum of 0 hides the button. Otherwise the button is shown and its badge follows
    /// the client prompt flag; the badge is left unchanged when the flag map has no entry.
    /// </summary>
    void handlePromotionsBtn()
    {
        PromotionsProxy proProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
        if (proProxy.PromotionsNum == 0)
        {
            promotionsBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            promotionsBtn.SetActive(true);
            rightGrid.Reposition();
            if (pp.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_PROMOTIONS))
            {
                NoticeSpriteUpdate(UpdateSytemType.UP_PROMOTIONS, pp.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] ? 1 : 0);
            }
        }
    }
    /// <summary>
    /// Only the badge is set here; the normal or gray styling of the relics button is done in
    /// isUnLockBtn.
    /// </summary>
    void HandleRelicsBtn()
    {
        //酒剑仙神器
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (pp.ShowMainPrompt.ContainsKey(UpdateSytemType.UI_RELICS))
        {
            NoticeSpriteModulePrompt(UpdateSytemType.UI_RELICS, pp.ShowMainPrompt[UpdateSytemType.UI_RELICS]);
        }
    }
    /// <summary>
    /// Clears the talent card badge, then lights it again only if three conditions hold: the player
    /// meets the level in TalentBase 1, holds at least one card with the id from TalentBase 8, and
    /// the talent window has not been opened yet. In that case TalentChooseCardWnd.IsShowDot is
    /// raised too.
    /// </summary>
    void HandelTalentChooseCardBtn()
    {
        magicBtn_TalentChooseCard.transform.FindChild("Sprite").gameObject.SetActive(false);
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        DB.TalentBase talentCard = DB.DBStore.instance.getTalentBase(8);
        // These are declared as locals, so this method leaves the fields with the same names as
        // they were.
        int VouchersID_Card = talentCard.Value1;
        int VouchersID_CardCount = 0;
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = playerProxy.playerBaseInfo.level;
        DB.TalentBase talentLimitLevel = DB.DBStore.instance.getTalentBase(1);
        if (level >= talentLimitLevel.Value1)
        {
            foreach (var item in bagProxy.packItems.Values)
            {
                if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_Card)
                {
                    // 背包中的折扣兑换卡
                    VouchersID_CardCount = bagProxy.GetItemCountByID(VouchersID_Card);
                    if (VouchersID_CardCount != 0)
                    {
                        if(TalentChooseCardWnd.IsHaveOpenTalentChooseCard == false)
                        {
                            TalentChooseCardWnd.IsShowDot = true;
                            magicBtn_TalentChooseCard.transform.FindChild("Sprite").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Turns both activity glows on, then waits 0.8 s per visible button before resetting its
    /// particle. With both buttons visible, the barbecue reset happens 1.6 s after the start. A
    /// hidden button keeps its glow object active but skips the reset.
    /// </summary>
    IEnumerator handlefirstChargeBtnAndBarbecueEffects()
    {
        firstChargeBtn.transform.FindChild("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(true);
        barbecueBtn.transform.FindChild("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(true);
        if (firstChargeBtn.activeSelf)
        {
            yield return new WaitForSeconds(0.8f);
            firstChargeBtn.transform.FindChild("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
        if (barbecueBtn.activeSelf)
        {
            yield return new WaitForSeconds(0.8f);
            barbecueBtn.transform.FindChild("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
    }
    /// <summary>
    /// Copies the static MainSceneWnd.IsShowGreenDot flag onto the icon's green dot.
    /// </summary>
    public void HandelIconBtn()
    {
        iconGreenDot.SetActive(MainSceneWnd.IsShowGreenDot);
    }
    // 明星驾到刷新
    public void HandelRecruitBtn()
    {
        // With recruit info loaded, the badge follows CheckRecruitUpdate; when that returns 0, a
        // countdown from last_time turns the badge on once it expires. Without recruit info, the
        // static HeroRecruitHaveSign flag decides.
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = playerProxy.playerBaseInfo.level;
        DB.FunctionOpen functionOpen = DB.DBStore.instance.getFunctionOpen(3);
        HeroRecruitProxy heroRecruitProxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
        if (heroRecruitProxy.heroRecInfo != null)
        {
            NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, heroRecruitProxy.CheckRecruitUpdate());
            if (heroRecruitProxy.CheckRecruitUpdate() == 0)
            {
                CheckHeroRecruitFree(heroRecruitProxy.heroRecInfo.last_time);
            }
        }
        else if (HeroRecruitProxy.HeroRecruitHaveSign)
        {
            NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, 1);
        }
        else
        {
            NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, 0);
        }
    }
    /// <summary>
    /// Hides the talent card badge when the cached count is 0 and otherwise shows the count in
    /// bold. isUnLockBtn refreshes the count before calling this.
    /// </summary>
    void setCardVouchers()
    {
        if (VouchersID_CardCount == 0)
        {
            talentChooseCard_Vouchers.SetActive(false);
        }
        else
        {
            talentChooseCard_Vouchers.SetActive(true);
            talentChooseCard_Vouchers.transform.FindChild("Label").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_CardCount.ToString());
        }
    }
    /// <summary>
    /// Chooses the voucher badge. With no vouchers, both badges are hidden. With both kinds, the
    /// two-slot badge shows single-draw on the left and ten-draw on the right. With one kind, the
    /// one-slot badge shows that kind's icon and count; for example, counts 3 and 0 show magic_One
    /// with the single-draw icon and "3".
    /// </summary>
    void setMagicVouchers()
    {
        if (VouchersID_OneCount == 0 && VouchersID_TenCount == 0)//两个都为0
        {
            magic_One.SetActive(false);
            magic_Two.SetActive(false);
        }
        else if (VouchersID_OneCount > 0 && VouchersID_TenCount > 0)//两个都不为0
        {
            magic_One.SetActive(false);
            magic_Two.SetActive(true);
            magic_Two.transform.FindChild("vouchers_L").GetComponent<UISprite>().spriteName = DB.DBStore.instance.getItem(VouchersID_One).ItemIcon;
            magic_Two.transform.FindChild("vouchers_R").GetComponent<UISprite>().spriteName = DB.DBStore.instance.getItem(VouchersID_Ten).ItemIcon;
            magic_Two.transform.FindChild("Label_L").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_OneCount.ToString());
            magic_Two.transform.FindChild("Label_R").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_TenCount.ToString());
        }
        else//一个为0，一个不为0
        {
            magic_One.SetActive(true);
            magic_Two.SetActive(false);
            if (VouchersID_OneCount > 0)
            {
                magic_One.transform.FindChild("vouchers").GetComponent<UISprite>().spriteName = DB.DBStore.instance.getItem(VouchersID_One).ItemIcon;
                magic_One.transform.FindChild("Label").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_OneCount.ToString());
            }//VochersOne 为0
            else
            {
                magic_One.transform.FindChild("vouchers").GetComponent<UISprite>().spriteName = DB.DBStore.instance.getItem(VouchersID_Ten).ItemIcon;
                magic_One.transform.FindChild("Label").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_TenCount.ToString());
            }
        }
    }
    /// <summary>
    /// Refreshes voucher counts and badges, then restyles each level-gated button as normal or
    /// gray. It also shows or hides the timed top buttons for top match, world boss and barbarian.
    /// repeatBarbarianBreakoutCall reruns it when the barbarian countdown ends, so the schedule
    /// checks run again at that moment.
    /// </summary>
    public void isUnLockBtn()
    {
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = playerProxy.playerBaseInfo.level;

        // The counts must be refreshed before setMagicVouchers and setCardVouchers run, because
        // those methods only read the cached fields.
        VouchersID_OneCount = GetVouchersIDOneNum();
        VouchersID_TenCount = GetVouchersIDTenNum();
        VouchersID_CardCount = GetVouchersIDCardNum();

        setMagicVouchers();
        setCardVouchers();
        // Both rows are parsed with int.Parse further down, so non-numeric values throw.
        DB.RoleBase magicUnLockBase = DB.DBStore.instance.getRoleBase(161);       // 等级
        DB.RoleBase friendUnLockBase = DB.DBStore.instance.getRoleBase(206);       // 等级
        // 魔法翻翻
        if (level >= int.Parse(magicUnLockBase.Value))
        {
            magicBtn_Magic.GetComponent<UISprite>().color = new Color(1, 1, 1);
            magicBtn_Magic.transform.FindChild("TitleSprite/Label").GetComponent<UILabel>().gradientTop = new Color32(247, 234, 164, 255);
            magicBtn_Magic.transform.FindChild("TitleSprite/Label").GetComponent<UILabel>().gradientBottom = new Color32(252, 177, 16, 255);
            PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (pp.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_NEWEQUIP_BOX))
            {
                NoticeSpriteModulePrompt(UpdateSytemType.UP_NEWEQUIP_BOX, pp.ShowMainPrompt[UpdateSytemType.UP_NEWEQUIP_BOX]);
            }
            magic_Two.transform.FindChild("vouchers_L").GetComponent<UISprite>().color = new Color(1, 1, 1);
            magic_Two.transform.FindChild("vouchers_R").GetComponent<UISprite>().color = new Color(1, 1, 1);

            magic_One.transform.FindChild("vouchers").GetComponent<UISprite>().color = new Color(1, 1, 1);
            magic_Two.transform.FindChild("Label_L").GetComponent<UILabel>().color = new Color(1, 1, 1);
            magic_Two.transform.FindChild("Label_R").GetComponent<UILabel>().color = new Color(1, 1, 1);
            magic_One.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1, 1, 1);
        }
        else
        {
            UISprite fspr = magicBtn_Magic.GetComponent<UISprite>();
            UILabel flabel = magicBtn_Magic.transform.FindChild("TitleSprite/Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(fspr, flabel);

            UISprite gmspr = magic_One.transform.FindChild("vouchers").GetComponent<UISprite>();
            UILabel glabel = magic_One.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayVouchers(gmspr, glabel);
            UISprite gmspr_L = magic_Two.transform.FindChild("vouchers_L").GetComponent<UISprite>();
            UILabel gmlabel_L = magic_Two.transform.FindChild("Label_L").GetComponent<UILabel>();
            setGrayVouchers(gmspr_L, gmlabel_L);
            UISprite gmspr_R = magic_Two.transform.FindChild("vouchers_R").GetComponent<UISprite>();
            UILabel gmlabel_R = magic_Two.transform.FindChild("Label_R").GetComponent<UILabel>();
            setGrayVouchers(gmspr_R, gmlabel_R);
        }
        // The talent card unlock uses TalentBase 1, the same threshold that
        // HandelTalentChooseCardBtn and OnOpenTalentChooseCard check.
        DB.TalentBase talentDB = DB.DBStore.instance.getTalentBase(1);
        if (level >= talentDB.Value1)
        {
            magicBtn_TalentChooseCard.GetComponent<UISprite>().color = new Color(1, 1, 1);
            magicBtn_TalentChooseCard.transform.FindChild("TitleSprite/Label").GetComponent<UILabel>().gradientTop = new Color32(247, 234, 164, 255);
            magicBtn_TalentChooseCard.transform.FindChild("TitleSprite/Label").GetComponent<UILabel>().gradientBottom = new Color32(252, 177, 16, 255);
            talentChooseCard_Vouchers.transform.FindChild("Sprite").GetComponent<UISprite>().color = new Color(1, 1, 1);
            talentChooseCard_Vouchers.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1, 1, 1);
        }
        else
        {
            UISprite fspr = magicBtn_TalentChooseCard.GetComponent<UISprite>();
            UILabel flabel = magicBtn_TalentChooseCard.transform.FindChild("TitleSprite/Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(fspr, flabel);
            UISprite gmspr = talentChooseCard_Vouchers.transform.FindChild("Sprite").GetComponent<UISprite>();
            UILabel glabel = talentChooseCard_Vouchers.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayVouchers(gmspr, glabel);
        }
        // 魔法翻翻按钮
        DB.FunctionOpen functionOpen = DB.DBStore.instance.getFunctionOpen(15);
        // Each FunctionOpen row's OpenLevel gates one button, so the row ids used in this method
        // must stay aligned with the buttons they style.
        if (level >= functionOpen.OpenLevel)
        {
            UISprite spr = magicBtn.transform.FindChild("Background").GetComponent<UISprite>();
            UILabel label = magicBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(spr, label);
        }
        else
        {
            UISprite spr = magicBtn.transform.FindChild("Background").GetComponent<UISprite>();
            UILabel label = magicBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(spr, label);
        }
        // 明星驾到按钮
        DB.FunctionOpen functionOpen_3 = DB.DBStore.instance.getFunctionOpen(3);
        if (level >= functionOpen_3.OpenLevel)
        {
            UISprite spr = recruitBtn.transform.FindChild("Background").GetComponent<UISprite>();
            UILabel label = recruitBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(spr, label);
        }
        else
        {
            UISprite spr = recruitBtn.transform.FindChild("Background").GetComponent<UISprite>();
            UILabel label = recruitBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(spr, label);
        }
        // 好友
        if (level >= int.Parse(friendUnLockBase.Value))
        {
            // Buttons inside the popup menus also get TweenColor endpoints, so their opening
            // animation fades into the normal or gray tint instead of white.
            UISprite spr = menuSpr.transform.FindChild("好友").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("好友/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("好友").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr.transform.FindChild("好友").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("好友/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("好友").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
        //酒剑仙神器
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
        {
            UISprite spr = artifactBtn.GetComponent<UISprite>();
            UILabel label = artifactBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(spr, label);
        }
        else
        {
            UISprite spr = artifactBtn.GetComponent<UISprite>();
            UILabel label = artifactBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(spr, label);
        }

        // For the relics, mine and appoint buttons, PlayerLevelSatisfy decides the unlock instead
        // of a direct table row.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_MINE))
        {
            UISprite spr = mineBtn.GetComponent<UISprite>();
            UILabel label = mineBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(spr, label);
        }
        else
        {
            UISprite spr = mineBtn.GetComponent<UISprite>();
            UILabel label = mineBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(spr, label);
        }

        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
        {
            UISprite spr = appointBtn.GetComponent<UISprite>();
            UILabel label = appointBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(spr, label);
        }
        else
        {
            UISprite spr = appointBtn.GetComponent<UISprite>();
            UILabel label = appointBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(spr, label);
        }
        DB.FunctionOpen functionOpen_4 = DB.DBStore.instance.getFunctionOpen(4);
        if (level >= functionOpen_4.OpenLevel)
        {
            UISprite spr = shopBtn.transform.FindChild("Background").GetComponent<UISprite>();
            UILabel label = shopBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(spr, label);
        }
        else
        {
            UISprite spr = shopBtn.transform.FindChild("Background").GetComponent<UISprite>();
            UILabel label = shopBtn.transform.FindChild("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(spr, label);
        }
        // NPC12 -- 竞技
        DB.FunctionOpen functionOpen_9 = DB.DBStore.instance.getFunctionOpen(9);
        if (level >= functionOpen_9.OpenLevel)
        {
            UISprite spr = menuSpr.transform.FindChild("NPC12").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("NPC12/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("NPC12").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr.transform.FindChild("NPC12").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("NPC12/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("NPC12").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
        // NPC7 -- 国家情报都
        DB.FunctionOpen functionOpen_8 = DB.DBStore.instance.getFunctionOpen(8);
        if (level >= functionOpen_8.OpenLevel)
        {
            UISprite spr = menuSpr.transform.FindChild("NPC7").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("NPC7/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("NPC7").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr.transform.FindChild("NPC7").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("NPC7/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("NPC7").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
        // 帮派
        DB.FunctionOpen functionOpen_7 = DB.DBStore.instance.getFunctionOpen(7);
        if (level >= functionOpen_7.OpenLevel)
        {
            UISprite spr = menuSpr.transform.FindChild("NPC8").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("NPC8/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("NPC8").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr.transform.FindChild("NPC8").GetComponent<UISprite>();
            UILabel label = menuSpr.transform.FindChild("NPC8/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr.transform.FindChild("NPC8").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }

        // 排行
        DB.FunctionOpen functionOpen_6 = DB.DBStore.instance.getFunctionOpen(6);
        if (level >= functionOpen_6.OpenLevel)
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC2").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC2/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC2").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC2").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC2/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC2").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }

        // NPC11 -- 活动
        DB.FunctionOpen functionOpen_10 = DB.DBStore.instance.getFunctionOpen(10);
        if (level >= functionOpen_10.OpenLevel)
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC11").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC11/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC11").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC11").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC11/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC11").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
        // NPC4 -- 神将堂
        DB.FunctionOpen functionOpen_5 = DB.DBStore.instance.getFunctionOpen(5);
        if (level >= functionOpen_5.OpenLevel)
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC4").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC4/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC4").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC4").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC4/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC4").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
        // 邮件
        DB.FunctionOpen functionOpen_11 = DB.DBStore.instance.getFunctionOpen(11);
        if (level >= functionOpen_11.OpenLevel)
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC3").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC3/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC3").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC3").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC3/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC3").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
        // 领主
        DB.FunctionOpen functionOpen_13 = DB.DBStore.instance.getFunctionOpen(13);
        if (level >= functionOpen_13.OpenLevel)
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC10").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC10/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC10").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = menuSpr2.transform.FindChild("NPC10").GetComponent<UISprite>();
            UILabel label = menuSpr2.transform.FindChild("NPC10/Label").GetComponent<UILabel>();
            TweenColor tween = menuSpr2.transform.FindChild("NPC10").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }

        ///TeamPVE
        DB.FunctionOpen teamPVEFunction = DB.DBStore.instance.getFunctionOpen(21);
        if (level >= teamPVEFunction.OpenLevel)
        {
            UISprite spr = teamPVEBtn.GetComponent<UISprite>();
            UILabel label = teamPVEBtn.transform.FindChild("Label").GetComponent<UILabel>();
            TweenColor tween = teamPVEBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = teamPVEBtn.GetComponent<UISprite>();
            UILabel label = teamPVEBtn.transform.FindChild("Label").GetComponent<UILabel>();
            TweenColor tween = teamPVEBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }

        ///TopMatch
        DB.Parameters topMatchFunction = DB.DBStore.instance.getParameters(56);
        // The top button is shown only while the lobby is in the signup, race1, trenu or eighth
        // state. Other states, or a level below Parameters 56, hide it. The glow on topMatchBtn
        // follows the same states.
        if (level >= topMatchFunction.Value[0])
        {
            PeakednessArenaProxy peakProxy = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME);
            // PeakednessLobbyData and its UI state must be loaded once the level reaches the
            // threshold, because the state is read directly here.
            if (peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup
                || peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1
                || peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu
                || peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth)
            {
                topMatchBtn_top.SetActive(true);
                left1Grid.Reposition();
                topMatchBtn.transform.FindChild("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(true);
                topMatchBtn.transform.FindChild("Effects").GetComponent<PFixParticle>().mInitFlag = false;
            }
            else
            {
                topMatchBtn_top.SetActive(false);
                left1Grid.Reposition();
                topMatchBtn.transform.FindChild("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(false);
            }
        }
        else
        {
            topMatchBtn_top.SetActive(false);
            left1Grid.Reposition();
        }
        ///WorldBoss
        DB.WorldBossBase worldFunction = DB.DBStore.instance.getWorldBossBase(14);
        // When the boss event is open, the top button is shown and closeWorldBossBtn is scheduled
        // after lesstime seconds. The time comes from the same schedule check the barbarian button
        // uses, fed with the two times in WorldBossBase 1 and a last argument of 0.
        if (level >= worldFunction.Value[0])
        {
            UISprite spr = worldBossBtn.GetComponent<UISprite>();
            UILabel label = worldBossBtn.transform.FindChild("Label").GetComponent<UILabel>();
            TweenColor tween = worldBossBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
            WorldBossProxy worldBossProxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            if (worldBossProxy.GetWorldBossIsOpen())
            {
                PlayerCampNewBattleProxy pcProxys = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
                // Seven "1" flags make every day of the week eligible, so only the times in
                // WorldBossBase 1 decide opening.
                string weekStr = "1,1,1,1,1,1,1";//策划说这里要全开
                List<int> times = DB.DBStore.instance.getWorldBossBase(1).Value;
                PlayerCampNewBattleProxy.NewBattleIsOpen _bar = pcProxys.GetActIsOpenPublic(DB.DBStore.instance.getBarbarianBase(15).Value[0],
                        weekStr, times[0], times[1], 0);
                
                int lesstime = _bar.lesstime;
                worldBossBtn_top.SetActive(true);
                left1Grid.Reposition();
                Invoke("closeWorldBossBtn", lesstime);
                worldBossBtn.transform.FindChild("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(true);
                worldBossBtn.transform.FindChild("Effects").GetComponent<PFixParticle>().mInitFlag = false;
            }
            else
            {
                worldBossBtn_top.SetActive(false);
                left1Grid.Reposition();
                worldBossBtn.transform.FindChild("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(false);
            }
        }
        else
        {
            UISprite spr = worldBossBtn.GetComponent<UISprite>();
            UILabel label = worldBossBtn.transform.FindChild("Label").GetComponent<UILabel>();
            TweenColor tween = worldBossBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
            worldBossBtn_top.SetActive(false);
            left1Grid.Reposition();
        }
        // The barbarian top button has three outcomes. If the event is open now, a close is
        // scheduled after lesstime seconds. If it is not yet open but earlyopentime is positive, a
        // countdown starts. Otherwise the button is hidden.
        PlayerCampNewBattleProxy pcProxy = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
        if (string.IsNullOrEmpty(openWeekString))
            openWeekString = openWeekStrData();

        PlayerCampNewBattleProxy.NewBattleIsOpen _bar2 = pcProxy.GetActIsOpenPublic(DB.DBStore.instance.getBarbarianBase(15).Value[0],
                openWeekString, DB.DBStore.instance.getBarbarianBase(22).Value[0],
                            DB.DBStore.instance.getBarbarianBase(2).Value[0] + DB.DBStore.instance.getBarbarianBase(22).Value[0],
                            DB.DBStore.instance.getBarbarianBase(24).Value[0]);

        bool isopen = _bar2.isopen;
        int lesstime2 = _bar2.lesstime;
        int earlyopentime = _bar2.earlyopentime;
        if (isopen)
        {
            barbarianBreakoutBtn_top.SetActive(true);
            left1Grid.Reposition();
            Invoke("closeBarbarianBreakoutBtn", lesstime2);
        }
        else if (earlyopentime > 0)
        {
            barbarianBreakoutBtn_top.SetActive(true);
            left1Grid.Reposition();
            countDown_BarbarianBreakout = earlyopentime;

            if (!IsInvoking("repeatBarbarianBreakoutCall"))
            {
                InvokeRepeating("repeatBarbarianBreakoutCall", 0f, 1f);
            }
        }
        else
        {
            barbarianBreakoutBtn_top.SetActive(false);
            left1Grid.Reposition();
        }
        InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        DB.BarbarianBase invadeFunction = DB.DBStore.instance.getBarbarianBase(15);
        // The barbarian entry button's styling uses BarbarianBase 15 as the level threshold, the
        // same value passed first to the schedule check.
        if (level >= invadeFunction.Value[0])
        {
            UISprite spr = barbarianBreakoutBtn.GetComponent<UISprite>();
            UILabel label = barbarianBreakoutBtn.transform.FindChild("Label").GetComponent<UILabel>();
            TweenColor tween = barbarianBreakoutBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(spr, label, tween);
        }
        else
        {
            UISprite spr = barbarianBreakoutBtn.GetComponent<UISprite>();
            UILabel label = barbarianBreakoutBtn.transform.FindChild("Label").GetComponent<UILabel>();
            TweenColor tween = barbarianBreakoutBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(spr, label, tween);
        }
    }
  

    //repeat call back
    private void repeatBarbarianBreakoutCall()
    {
        // Called once a second. While the countdown is positive, it shows the remaining time in
        // red. Once the countdown hits zero, it stops itself, shows the started text in green and
        // reruns isUnLockBtn, so the button state is recomputed from the schedule.
        UILabel timeLabel = barbarianBreakoutBtn_top.transform.FindChild("Sliver").GetComponent<UILabel>();

        if (countDown_BarbarianBreakout > 0f)
        {
            timeLabel.text = "[b][ff2500]" + PublicFunction.TransTimeSecondIntToString((int)countDown_BarbarianBreakout);
        }
        else
        {
            CancelInvoke("repeatBarbarianBreakoutCall");

            timeLabel.text = "[b][c5f52f]" + Game.GetLanguageByKey("GuildBattleTitle00069");

            isUnLockBtn();
        }
    }
    /// <summary>
    /// Invoked after the world boss's remaining time; hides the top button and re-lays the left
    /// grid.
    /// </summary>
    private void closeWorldBossBtn()
    {
        worldBossBtn_top.SetActive(false);
        left1Grid.Reposition();
    }
    private void closeBarbarianBreakoutBtn()
    {
        barbarianBreakoutBtn_top.SetActive(false);
        left1Grid.Reposition();
    }
    /// <summary>
    /// Builds a seven-entry comma-separated flag string in which entry i is 1 when i appears in the
    /// values of BarbarianBase 21, else 0. For example, values [1, 3] give "0,1,0,1,0,0,0". Values
    /// outside 0 to 6 have no effect.
    /// </summary>
    string openWeekStrData()
    {
        string str = string.Empty;
        DB.BarbarianBase bb = DB.DBStore.instance.getBarbarianBase(21);
        int temp = 0;
        for (int i = 0; i < 7; i++)
        {
            temp = 0;
            for (int j = 0; j < bb.Value.Count; j++)
            {
                if (i == bb.Value[j])
                {
                    temp = 1;
                }
            }
            // The last entry gets no trailing comma.
            if (i + 1 < 7)
            {
                str += temp + ",";
            }
            else
            {
                str += temp;
            }
        }
        return str;
    }

    // 获得明星招将-魔法符卡的数目
    int GetVouchersIDRecruitOneNum()
    {
        // Returns the bag count of the item id from RecruitBase 20, or 0 when the bag has no such
        // item. It also refreshes the cached bagProxy and the id field.
        int VouchersIDNum = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        DB.RecruitBase recruitOne = DB.DBStore.instance.getRecruitBase(20);
        VouchersID_RecruitOne = int.Parse(recruitOne.Value);
        foreach (var item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_RecruitOne)
            {
                // 背包中的符卡数
                VouchersIDNum = bagProxy.GetItemCountByID(VouchersID_RecruitOne);//获取物品数量
            }
        }
        return VouchersIDNum;
    }
    //获得万物皆友-友情值的个数
    int GetVouchersIDFriendNum()
    {
        // Returns 1 when the friend-value item count reaches the threshold from RecruitBase 33,
        // else 0; for example, threshold 10 and count 12 give 1. It uses bagProxy as set by Start
        // or by an earlier helper.
        int VouchersIDNum = 0;
        int FriendNum = bagProxy.GetItemCountByID(VochersID_Friend);
        if (FriendNum >= m_Friend)
        {
            VouchersIDNum = 1;
        }
        else
        {
            VouchersIDNum = 0;
        }
        return VouchersIDNum;
    }
    // 获得明星招将-魔法符卡的数目
    int GetVouchersIDRecruitTenNum()
    {
        // Same search as the single-draw version, but for the item id from RecruitBase 30.
        int VouchersIDNum = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        DB.RecruitBase recruitOne = DB.DBStore.instance.getRecruitBase(30);
        VouchersID_RecruitTen = int.Parse(recruitOne.Value);
        foreach (var item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_RecruitTen)
            {
                // 背包中的符卡数
                VouchersIDNum = bagProxy.GetItemCountByID(VouchersID_RecruitTen);//获取物品数量
            }
        }
        return VouchersIDNum;
    }
    // 获得魔法翻翻-符卡VouchersID_One的数目
    int GetVouchersIDOneNum()
    {
        // Same search for the magic box single-draw voucher, whose id comes from RoleBase 222.
        int VouchersIDNum = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        DB.RoleBase roleValue = DB.DBStore.instance.getRoleBase(222);
        VouchersID_One = int.Parse(roleValue.Value);
        foreach (var item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_One)
            {
                // 背包中的符卡数
                VouchersIDNum = bagProxy.GetItemCountByID(VouchersID_One);//获取物品数量
            }
        }
        return VouchersIDNum;
    }
    // 获得折扣兑换卡（战法专属混沌骰子）的数目
    int GetVouchersIDCardNum()
    {
        // Counts the talent card whose id comes from TalentBase 8 and stores that id in the
        // VouchersID_Card field.
        int VouchersIDCardNum = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        DB.TalentBase talentCard = DB.DBStore.instance.getTalentBase(8);
        VouchersID_Card = talentCard.Value1;
        foreach (var item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_Card)
            {
                // 背包中的折扣兑换卡
                VouchersIDCardNum = bagProxy.GetItemCountByID(VouchersID_Card);
            }
        }
        return VouchersIDCardNum;
    }
    // 获取十连符卡数 VouchersIDTen
    int GetVouchersIDTenNum()
    {
        // Reads the count straight from serverInfo instead of calling GetItemCountByID. It returns
        // the first matching entry in packItems, then in heroFragmentItems, or 0 when neither
        // holds the id from RoleBase 178.
        int VouchersIDTenNum = 0;
        PlayerBagProxy tempBagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        DB.RoleBase roleValue = DB.DBStore.instance.getRoleBase(178);
        VouchersID_Ten = int.Parse(roleValue.Value);
        // 这里要先找物品表，再找碎片表
        foreach (var item in tempBagProxy.packItems.Values)
        {
            if (item.serverInfo.tid == VouchersID_Ten)
            {
                // 背包中的十连符卡数
                VouchersIDTenNum = (int)item.serverInfo.count;
                return VouchersIDTenNum;
            }
        }
        // 符卡可能还在碎片表里
        foreach (var item in tempBagProxy.heroFragmentItems.Values)
        {
            if (item.serverInfo.tid == VouchersID_Ten)
            {
                // 背包中的十连符卡数(碎片表有)
                VouchersIDTenNum = (int)item.serverInfo.count;
                return VouchersIDTenNum;
            }
        }
        return VouchersIDTenNum;
    }

    /// <summary>
    /// Normal styling for buttons with a colour tween; the tween runs from transparent white to
    /// opaque white.
    /// </summary>
    void setTweenAndNormalPictureAndLabel(UISprite spr, UILabel label, TweenColor tween)
    {
        setNormalPictureAndLabel(spr, label);
        tween.from = new Color(1, 1, 1, 0f);
        tween.to = new Color(1, 1, 1, 1);
    }
    /// <summary>
    /// The gray version tweens from transparent to opaque gray (120,120,120), matching the sprite
    /// tint that setGrayPictureAndLabel sets.
    /// </summary>
    void setTweenAndGrayPictureAndLabel(UISprite spr, UILabel label, TweenColor tween)       // 添加灰度
    {
        setGrayPictureAndLabel(spr, label);
        tween.from = new Color32(120, 120, 120, 0);
        tween.to = new Color32(120, 120, 120, 255);
    }
    /// <summary>
    /// Resets the sprite tint to white and restores the warm label gradient. The gray helper writes
    /// the same fields, so either style can be applied over the other.
    /// </summary>
    void setNormalPictureAndLabel(UISprite spr, UILabel label)
    {
        spr.color = new Color(1, 1, 1);
        label.gradientTop = new Color32(248, 225, 189, 255);
        label.gradientBottom = new Color32(255, 180, 122, 255);
    }
    /// <summary>
    /// Voucher badges use a plain label colour instead of a gradient, so this sets color rather
    /// than gradientTop and gradientBottom.
    /// </summary>
    void setGrayVouchers(UISprite spr, UILabel label)
    {
        spr.color = new Color32(120, 120, 120, 255);
        label.color = new Color32(188, 174, 174, 255);
    }
    /// <summary>
    /// Locked styling: a gray sprite tint and a darker brown label gradient.
    /// </summary>
    void setGrayPictureAndLabel(UISprite spr, UILabel label)        // 添加灰度
    {
        spr.color = new Color32(120, 120, 120, 255);
        label.gradientTop = new Color32(158, 140, 112, 255);
        label.gradientBottom = new Color32(112, 93, 79, 255);
    }
    //活动兑换
    public void handleActiveShopBtn()
    {
        // The button follows the open flag stored under promotion id 40001 and is hidden when no
        // flag exists; the right grid is re-laid either way.
        PromotionsProxy proProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;

        if (proProxy.PromotionISOpenDic.ContainsKey(40001))
        {
            activeShopBtn.SetActive(proProxy.PromotionISOpenDic[40001]);
            rightGrid.Reposition();
        }
        else
        {
            activeShopBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }
    //星将放送
    public void handlestarPavilionBtn()
    {
        // Same pattern as handleActiveShopBtn, for promotion id 7001.
        PromotionsProxy proProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
        if (proProxy.PromotionISOpenDic.ContainsKey(7001))
        {
            starPavilionBtn.SetActive(proProxy.PromotionISOpenDic[7001]);
            rightGrid.Reposition();
        }
        else
        {
            starPavilionBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }
    //七天任务活动
    public void handleSevenTaskBtn()
    {
        // A remaining time of 0 hides the button. Otherwise the button is shown, its badge follows
        // GetHotDot, and a once-a-second countdown starts unless one is already running.
        TaskProxy tasksp = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        sevenDayCountDowm = (float)tasksp.mSevenLessTimeOver();
        if (sevenDayCountDowm == 0)
        {
            fiveOpenBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            fiveOpenBtn.SetActive(true);
            rightGrid.Reposition();
            NoticeSpriteUpdate(UpdateSytemType.UI_SEVENTASK, tasksp.GetHotDot(true, 0, false, 0));
            if (!IsInvoking("CheckSevenTaskClos"))
            {
                InvokeRepeating("CheckSevenTaskClos", 0f, 1f);
            }
        }
    }
    /// <summary>
    /// Counts down by one per call. At zero or below, it hides the button, stops repeating and pins
    /// the value at 0. The grid is not re-laid here.
    /// </summary>
    private void CheckSevenTaskClos()
    {
        sevenDayCountDowm--;
        if (sevenDayCountDowm <= 0f)
        {
            fiveOpenBtn.SetActive(false);
            CancelInvoke("CheckSevenTaskClos");
            sevenDayCountDowm = 0;
        }
    }
    //回归有礼
    void handleBackRewardBtn()
    {
        // Same countdown pattern as the seven-day button, with the remaining time taken from
        // LegionCheckpointProxy.mLessTimeOver.
        LegionCheckpointProxy temp = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
        backRewardCountDown = (float)temp.mLessTimeOver();
        if (backRewardCountDown == 0)
        {
            backRewardBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            backRewardBtn.SetActive(true);
            rightGrid.Reposition();
            if (!IsInvoking("CheckbackRewardClos"))
            {
                InvokeRepeating("CheckbackRewardClos", 0f, 1f);
            }
        }
    }
    private void CheckbackRewardClos()
    {
        backRewardCountDown--;
        if (backRewardCountDown <= 0f)
        {
            backRewardBtn.SetActive(false);
            CancelInvoke("CheckbackRewardClos");
            backRewardCountDown = 0;
        }
    }
    //抽卡活动招贤令
    public void handleLotteryBtn()
    {
        // The lottery button and the login lottery button exclude each other: while
        // loginLotteryOpen is true, this one stays hidden whatever the promotion flag under id
        // 6001 says.
        PromotionsProxy proProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
        LotteryProxy lotProxy = Facade.Instance.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;

        if (proProxy.PromotionISOpenDic.ContainsKey(6001))
        {
            if (lotProxy.loginLotteryOpen==false)
            {
                lotteryBtn.SetActive(proProxy.PromotionISOpenDic[6001]);
                rightGrid.Reposition();
            }
            else
            {
                lotteryBtn.SetActive(false);
                rightGrid.Reposition();
            }
        }
        else
        {
            lotteryBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }
    //强化扶摇七天任务
    public void handleASevenTaskBtn()
    {
        // Same countdown pattern as handleSevenTaskBtn, using aSevenLessTimeOver and GetAHotDot.
        TaskProxy tasksp = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        aSevenDayCountDowm = (float)tasksp.aSevenLessTimeOver();
        if (aSevenDayCountDowm == 0)
        {
            aSevenTaskBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            aSevenTaskBtn.SetActive(true);
            rightGrid.Reposition();
            NoticeSpriteUpdate(UpdateSytemType.UI_ASEVENTASK, tasksp.GetAHotDot());
            if (!IsInvoking("CheckASevenTaskClos"))
            {
                InvokeRepeating("CheckASevenTaskClos", 0f, 1f);
            }
        }
    }
    private void CheckASevenTaskClos()
    {
        aSevenDayCountDowm--;
        if (aSevenDayCountDowm <= 0f)
        {
            aSevenTaskBtn.SetActive(false);
            CancelInvoke("CheckASevenTaskClos");
            aSevenDayCountDowm = 0;
        }
    }
    //登陆送红包
    public void handleLoginLotteryBtn()
    {
        // Visibility follows loginLotteryOpen, and the glow follows showCanEffect independently,
        // so the glow can be switched on while the button is hidden.
        LotteryProxy lotProxy = Facade.Instance.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;

        loginLotteryBtn.SetActive(lotProxy.loginLotteryOpen);
        if (lotProxy.showCanEffect)
        {
            loginLotteryBtn.transform.FindChild("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(true);
            loginLotteryBtn.transform.FindChild("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
        else
        {
            loginLotteryBtn.transform.FindChild("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(false);
        }
        rightGrid.Reposition();
    }
    //限时特惠
    public void handleActiveTableBtn()
    {
        // Same pattern as handleActiveShopBtn, for promotion id 10001.
        PromotionsProxy proProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
        if (proProxy.PromotionISOpenDic.ContainsKey(10001))
        {
            activeTableBtn.SetActive(proProxy.PromotionISOpenDic[10001]);
            rightGrid.Reposition();
        }
        else
        {
            activeTableBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }
    /// <summary>
    /// Players who meet both the VIP level in SpeBase 3 and the level in SpeBase 1 keep the button
    /// shown. Others see it only while the special shop event is open, and it hides again after
    /// lesstime seconds.
    /// </summary>
    private void handleShopSpecialBtn()
    {
        MallProxy mallProxy = (MallProxy)Facade.Instance.RetrieveProxy(MallProxy.NAME);
        int lesstime = mallProxy.GetSpecialShopLessTime();
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        if (playerProxy.playerBaseInfo.vipLevel >= DB.DBStore.instance.getSpeBase(3).Value && playerProxy.playerBaseInfo.level >= DB.DBStore.instance.getSpeBase(1).Value)
        {
            shopSpecialBtn.SetActive(true);
        }
        else if (mallProxy.GetSpecialShopIsOpen())//活动开启
        {
            shopSpecialBtn.SetActive(true);
            Invoke("handleShopSpecial", lesstime);
        }
        else
        {
            shopSpecialBtn.SetActive(false);
        }
    }
    private void handleShopSpecial()
    {
        shopSpecialBtn.SetActive(false);
    }
    // 限量礼包
    public void handleActiveGiftBtn()
    {
        // Below the level in FunctionOpen 20, the button is hidden without re-laying the grid. At
        // or above that level, it shows while nowOnlineRewardD is non-zero.
        VIPProxy vip = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = playerProxy.playerBaseInfo.level;
        DB.FunctionOpen functionOpen = DB.DBStore.instance.getFunctionOpen(20);
        if (level >= functionOpen.OpenLevel)
        {
            if (vip.nowOnlineRewardD == 0)
            {
                ActiveGiftBtn.SetActive(false);
                leftGrid.Reposition();
            }
            else
            {
                ActiveGiftBtn.SetActive(true);
                leftGrid.Reposition();
            }
        }
        else
        {
            ActiveGiftBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Invoked after the camp battle's remaining time; hides its button.
    /// </summary>
    void closeCampBattleBtn()
    {
        campBattleBtn.SetActive(false);
        left1Grid.Reposition();
    }
    //军团召集
    public void handleCampBattleBtn(uint time)
    {
        // The camp battle button stays hidden while the guild call button is active.
        // repeatGuildCall calls this method again once the guild button hides.
        if (guildCallBtn.activeSelf == false)
        {
            PlayerCampNewBattleProxy pcProxys = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
            bool isopen = pcProxys.GetNewBattleIsOpen().isopen;
            int lesstime = pcProxys.GetNewBattleIsOpen().lesstime;
            int earlyopentime = pcProxys.GetNewBattleIsOpen().earlyopentime;
            if (isopen)
            {
                campBattleBtn.SetActive(true);
                left1Grid.Reposition();
                // If the battle is open now, the button hides after lesstime seconds. If it is not
                // open but earlyopentime is positive, countDown_CampBattle is seeded and
                // repeatCampBattleCall draws it each second. Otherwise the button is hidden.
                Invoke("closeCampBattleBtn", lesstime);
            }
            else if (earlyopentime > 0)
            {
                campBattleBtn.SetActive(true);
                left1Grid.Reposition();
                countDown_CampBattle = earlyopentime;

                if (!IsInvoking("repeatCampBattleCall"))
                {
                    InvokeRepeating("repeatCampBattleCall", 0f, 1f);
                }
            }
            else
            {
                campBattleBtn.SetActive(false);
                left1Grid.Reposition();
            }
        }
        else
        {
            campBattleBtn.SetActive(false);
            left1Grid.Reposition();
        }
    }
    /// <summary>
    /// Runs once a second and shows the remaining time in red while countDown_CampBattle is
    /// positive. When the countdown reaches zero, it stops itself, shows the started text and
    /// reruns handleCampBattleBtn to move to the open state.
    /// </summary>
    private void repeatCampBattleCall()
    {
        UILabel timeLabel = campBattleBtn.transform.FindChild("Sliver").GetComponent<UILabel>();

        if (countDown_CampBattle > 0f)
        {
            timeLabel.text = "[b][ff2500]" + PublicFunction.TransTimeSecondIntToString((int)countDown_CampBattle);
        }
        else
        {
            CancelInvoke("repeatCampBattleCall");

            timeLabel.text = "[b][c5f52f]" + Game.GetLanguageByKey("GuildBattleTitle00069");

            handleCampBattleBtn(0);
        }
    }
    /// <summary>
    /// Shows the guild call button only for a guild member, on a weekday flagged 1 in GuildBase 53,
    /// while serverRemainTime is below mEndTime; repeatGuildCall then handles the phases once a
    /// second. Every other case hides the button and clears isGuildCountDown.
    /// </summary>
    public void handleGuildCallBtn(uint time = 0)
    {
        if (mGuildID != 0)
        {
            DB.GuildBase banGuild = DB.DBStore.instance.getGuildBase(53);
            string[] day = banGuild.Value.Split(',');
            System.DateTime currentDate = Game.GetTimeManager().serverDataTime();
            int timer = 0;
            // DayOfWeek counts Sunday as 0, so the flags in GuildBase 53 start with Sunday; for
            // example, "0,1,1,1,1,1,0" enables Monday to Friday. The value needs seven entries, or
            // indexing past its end throws.
            int.TryParse(day[(int)currentDate.DayOfWeek], out timer);
            if (timer == 1)
            {
                if (Game.GetTimeManager().serverRemainTime() < mEndTime)
                {
                    isGuildCountDown = true;
                    guildCallBtn.SetActive(true);
                    left1Grid.Reposition();
                    InvokeRepeating("repeatGuildCall", 0f, 1f);
                }
                else
                {
                    isGuildCountDown = false;
                    guildCallBtn.SetActive(false);
                    left1Grid.Reposition();
                }
            }
            else
            {
                isGuildCountDown = false;
                guildCallBtn.SetActive(false);
                left1Grid.Reposition();
            }
        }
        else
        {
            isGuildCountDown = false;
            guildCallBtn.SetActive(false);
            left1Grid.Reposition();
        }
    }
    /// <summary>
    /// Per-second phase machine using the thresholds from Awake. Example with forecast 100, open
    /// 300 and end 500: remain 50 hides the button, remain 250 shows a countdown of 50, remain 400
    /// shows the started text, and remain 600 hides the button, clears the flag and stops
    /// repeating. Both hiding phases also hand back to handleCampBattleBtn.
    /// </summary>
    private void repeatGuildCall()
    {
        if (isGuildCountDown)
        {
            if (Game.GetTimeManager().serverRemainTime() < mForCastTime)
            {
                guildCallBtn.SetActive(false);
                left1Grid.Reposition();
                handleCampBattleBtn(0);
            }
            else if(Game.GetTimeManager().serverRemainTime() >= mForCastTime && Game.GetTimeManager().serverRemainTime() < mOpenTime)
            {
                guildCountDown = mOpenTime - Game.GetTimeManager().serverRemainTime();
                guildCallBtn.SetActive(true);
                left1Grid.Reposition();
                UILabel timeLabel = guildCallBtn.GetComponentInChildren<UILabel>();
                if (timeLabel != null)
                {
                    timeLabel.text = "[b][ff2500]" + PublicFunction.TransTimeSecondIntToString((int)guildCountDown);
                }
            }
            else if (Game.GetTimeManager().serverRemainTime() >= mOpenTime && Game.GetTimeManager().serverRemainTime() < mEndTime)
            {
                guildCallBtn.SetActive(true);
                left1Grid.Reposition();
                UILabel timeLabel = guildCallBtn.GetComponentInChildren<UILabel>();
                if (timeLabel != null)
                {
                    timeLabel.text = "[b][c5f52f]" + Game.GetLanguageByKey("GuildBattleTitle00069");
                }
            }
            else
            {
                guildCallBtn.SetActive(false);
                left1Grid.Reposition();
                handleCampBattleBtn(0);
                isGuildCountDown = false;
                CancelInvoke("repeatGuildCall");
            }
        }
    }
    // 明星驾到
    public void CheckHeroRecruitFree(float time)
    {
        // A countdown that is already running keeps its value, because the new time only seeds it
        // when it is 0. The poll runs every half second and subtracts 0.5 each time.
        if (recruitCountDown == 0f)
        {
            recruitCountDown = time;
        }
        if (!IsInvoking("CheckrecruitFree"))
        {
            InvokeRepeating("CheckrecruitFree", 0f, 0.5f);
        }
    }
    /// <summary>
    /// For example, a countdown seeded with 3 reaches 0 after six calls; the recruit badge is then
    /// forced on and the countdown stops.
    /// </summary>
    private void CheckrecruitFree()
    {
        recruitCountDown -= 0.5f;
        if (recruitCountDown <= 0f)
        {
            NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, 1);
            CancelInvoke("CheckrecruitFree");
            recruitCountDown = 0;
        }
    }

    /// <summary>
    /// Sets the "Sprite" badge of the button mapped to type in upSysDic. Types with no entry, and
    /// buttons without a "Sprite" child, are ignored. A non-zero count lights the badge and, for
    /// mail, also shows the mail button.
    /// </summary>
    public void NoticeSpriteUpdate(UpdateSytemType type, int count)
    {
        GameObject go;
        upSysDic.TryGetValue(type, out go);
        if (go != null)
        {
            GameObject spr = PublicFunction.FindChildByNameInTager(go, "Sprite");

            if (count != 0)
            {
                if (spr != null)
                {
                    spr.SetActive(true);
                    if (type == UpdateSytemType.UP_MAIL)
                    {
                        go.SetActive(true);
                        leftGrid.Reposition();
                    }
                }
            }
            else
            {
                if (count == 0 && spr != null)
                {
                    // A count of 0 does not simply clear the recruit badge. The badge stays lit
                    // while the player holds single-draw or ten-draw recruit vouchers or enough
                    // friend value and the recruit window has not been opened; that case also
                    // raises HeroRecruitWnd.IsShowDot.
                    if (type == UpdateSytemType.UP_RECRUIT)
                    {
                        VouchersID_RecruitOneCount = GetVouchersIDRecruitOneNum(); 
                        VouchersID_RecruitTenCount = GetVouchersIDRecruitTenNum();
                        VouchersID_FriendValue = GetVouchersIDFriendNum();
                        if (VouchersID_RecruitOneCount != 0 || VouchersID_RecruitTenCount != 0 || VouchersID_FriendValue != 0)
                        {
                            if (HeroRecruitWnd.IsHaveOpenHeroRecruit == false)
                            {
                                spr.SetActive(true);
                                HeroRecruitWnd.IsShowDot = true;
                            }
                            else
                            {
                                spr.SetActive(false);
                            }
                        }
                        else
                        {
                            spr.SetActive(false);
                        }
                    }
                    else if (type == UpdateSytemType.UP_MAIL)
                    {
                        // For mail, the MODULE_TIPS_MALL server tip decides. Without that tip, the
                        // mail button itself is hidden along with its badge.
                        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        if (pp.GetServerSytemType(ServerSytemType.MODULE_TIPS_MALL))
                        {
                            spr.SetActive(true);
                            if (type == UpdateSytemType.UP_MAIL)
                            {
                                go.SetActive(true);
                                leftGrid.Reposition();
                            }
                        }
                        else
                        {
                            spr.SetActive(false);
                            go.SetActive(false);
                            leftGrid.Reposition();
                        }
                    }
                    else
                    {
                        spr.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Types whose badges roll up into the aggregate badge on menuBtn2. The socialType list below
    /// holds UP_GUILD.
    /// </summary>
    List<UpdateSytemType> battleType = new List<UpdateSytemType>(){UpdateSytemType.UP_PVP,
        UpdateSytemType.UI_ACTIVITY,
        UpdateSytemType.UI_TOPARENA,
        UpdateSytemType.UI_GETSTAR,
    };
    List<UpdateSytemType> socialType = new List<UpdateSytemType>(){UpdateSytemType.UP_GUILD,
    };
    /// <summary>
    /// Sets the button badge for type, then, for types in battleType, recomputes the badge on
    /// menuBtn2. That badge is lit when bl is true, when any battle type's prompt flag is set, or
    /// when HandelGetStarSpot reports something; otherwise it is cleared.
    /// </summary>
    public void NoticeSpriteModulePrompt(UpdateSytemType type, bool bl)
    {
        GameObject go;
        upSysDic.TryGetValue(type, out go);
        if (go != null)
        {
            GameObject spr = PublicFunction.FindChildByNameInTager(go, "Sprite");
            if (spr != null)
            {
                // The magic box badge is lit by vouchers in the bag, the bl flag or the treasure
                // server tip, but only until the magic box window has been opened once.
                // MagicalBoxWnd.IsShowDot is raised alongside it.
                if (type == UpdateSytemType.UP_NEWEQUIP_BOX)
                {
                    PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    VouchersID_OneCount = GetVouchersIDOneNum();
                    VouchersID_TenCount = GetVouchersIDTenNum();
                    if (VouchersID_OneCount != 0 || VouchersID_TenCount != 0 || bl || pp.GetServerSytemType(ServerSytemType.MODULE_TIPS_TREASURE))
                    {
                        if (MagicalBoxWnd.IsHaveOpenMagicalBox == false)
                        {
                            MagicalBoxWnd.IsShowDot = true;
                            spr.SetActive(true);
                        }
                        else
                        {
                            spr.SetActive(false);
                        }
                    }
                    else
                    {
                        spr.SetActive(false);
                    }
                }
                else
                {
                    spr.SetActive(bl);
                }
            }
        }
        if (battleType.Contains(type))
        {
            GameObject spr = PublicFunction.FindChildByNameInTager(menuBtn2, "Sprite");
            if (bl)
            {
                spr.SetActive(true);
            }
            else
            {
                PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                for (int i = 0; i < battleType.Count; i++)
                {
                    if (pp.ShowMainPrompt.ContainsKey(battleType[i]) && pp.ShowMainPrompt[battleType[i]])
                    {
                        spr.SetActive(true);
                        return;
                    }
                }
                // HandelGetStarSpot has a side effect: when it returns true, it also lights the
                // NPC10 badge inside menuSpr2.
                if (HandelGetStarSpot())
                {
                    spr.SetActive(true);

                    return;
                }
                spr.SetActive(false);
            }
        }
    }

    #region NGUILintener

    // 点击自己的头像按钮
    public void OnClickRoleInfoBtn(GameObject obj)
    {
        //板块数据接收判断
        if (!PlayerProxy.allInitDataLoaded)
        {
            // Every click handler guarded this way refuses with a loading message until all
            // initial player data has arrived.
            Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);

        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        SanGuo.DB.ExchangeBase exbase = SanGuo.DB.DBStore.instance.getExchangeBase(1);
        int snowManLv = 0;
        int.TryParse(exbase.Value, out snowManLv);
        // At or above the level in ExchangeBase 1, the snowman shop info is requested before the
        // player info window opens. A non-numeric value leaves the threshold at 0, so the request
        // then goes out at any non-negative level.
        if (pp.playerBaseInfo.level >= snowManLv)
        {
            //雪人
            SnowManProxy.SendReqExpShopInfo();
        }

        // 打开角色信息界面
        Game.GetUIManager().OpenWnd(PlayerInfoWnd.NAME, true, true, null, EUILayer.MaxLayer);

    }

    
    /// <summary>
    /// Starts the doorplate colour tween and sets the static flag, so later ReFresh calls keep
    /// enabling it.
    /// </summary>
    public void SetTweenCol()
    {
        PublicFunction.GetComponentByLocalPath<TweenColor>(gameObject, "MainSceneDoorplate").enabled = true;
        TweenColbol = true;
    }
    /// <summary>
    /// Tracks whether menuSpr2 is open; ClickName and the menu handlers read it to know whether a
    /// toggle will close the menu.
    /// </summary>
    bool isShowMenu2 = false;
    /// <summary>
    /// Press handler for menuBtn2 and menuSpr2. Because bol is the press state, only the press-down
    /// half toggles the menu. While the guide hand is visible, the menu cannot be closed.
    /// </summary>
    public void OnClickMenuBtn2(GameObject obj,bool bol)
    {
        //板块数据接收判断
        if (!PlayerProxy.allInitDataLoaded)
        {
            Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        if (!bol)
        {
            return;
        }
        if (isShowMenu2)
        {
            if (uiGuideHandTips.gameObject.activeSelf)
            {
                return;
            }
            isShowMenu2 = false;
            menuSpr2.gameObject.SetActive(false);
        }
        else
        {
            isShowMenu2 = true;
            // Opening resets every child's scale and colour tweens to their start before showing
            // the menu, then plays them forward, so each opening replays the pop-in. A child
            // lacking either tween throws here.
            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            this.menuSpr2.gameObject.SetActive(true);

            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }
    /// <summary>
    /// Guide version of the opening branch: it opens menuSpr2 with the same tween replay, skips the
    /// data-loaded guard and does not close the menu.
    /// </summary>
    public void GuideClickMenuBtn2(GameObject obj)
    {
        if (!isShowMenu2)
        {
            isShowMenu2 = true;
            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            this.menuSpr2.gameObject.SetActive(true);

            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }
    /// <summary>
    /// Walks the city NPC toward the point keyed by the barbecue button's name, so that name must
    /// be a key in CameraWay.MainSceneNPCWay.
    /// </summary>
    public void OnClickbarbecueBtn(GameObject obj)
    {
        SetAgentLocomotion(obj.name);
    }
    bool isShowInterior = false;
    /// <summary>
    /// Toggle for menuSpr3 that follows the same pattern as OnClickMenuBtn, without a guide-hand
    /// check.
    /// </summary>
    public void OnClickInteriorBtn(GameObject obj, bool bol)
    {
        //板块数据接收判断
        if (!PlayerProxy.allInitDataLoaded)
        {
            Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        if (!bol)
        {
            return;
        }
        if (isShowInterior)
        {
            isShowInterior = false;
            menuSpr3.gameObject.SetActive(false);
        }
        else
        {
            isShowInterior = true;
            for (int i = 0; i < menuSpr3.transform.childCount; i++)
            {
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            this.menuSpr3.gameObject.SetActive(true);

            for (int i = 0; i < menuSpr3.transform.childCount; i++)
            {
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }

    }
    bool isShowMenu = false;
    /// <summary>
    /// Replaces any TweenPosition on obj with a fresh one that runs from "from" to "to" over time
    /// seconds and follows the game time scale.
    /// </summary>
    void TweenPosition(GameObject obj, Vector3 from, Vector3 to, float time)
    {
        TweenPosition tp;
        if (obj.GetComponent<TweenPosition>() == null)
        {
            tp = obj.AddComponent<TweenPosition>();
        }
        else
        {
            Destroy(obj.GetComponent<TweenPosition>());
            tp = obj.AddComponent<TweenPosition>();
        }

        // Keys at (0,0) and (1,1), both with slope 1 at the inner ends, make the curve a straight
        // line from 0 to 1, so the tween moves at constant speed.
        Keyframe[] key = new Keyframe[2];
        key[0] = new Keyframe(0.0f, 0.0f);
        key[0].inTangent = 0;
        key[0].outTangent = 1;

        key[1] = new Keyframe(1.0f, 1.0f);
        key[1].inTangent = 1;
        key[1].outTangent = 0;

        tp.animationCurve = new AnimationCurve(key);

        tp.from = from;
        tp.to = to;
        tp.duration = time;
        tp.ignoreTimeScale = false;
    }
    /// <summary>
    /// Same toggle as OnClickMenuBtn2, for menuSpr and without the guide-hand check. ClickName
    /// calls it with true to close the menu, which relies on isShowMenu being true at that moment.
    /// </summary>
    public void OnClickMenuBtn(GameObject obj, bool bol)
    {
        //板块数据接收判断
        if (!PlayerProxy.allInitDataLoaded)
        {
            Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        if (!bol)
        {
            return;
        }
        if (isShowMenu)
        {
            isShowMenu = false;
            menuSpr.gameObject.SetActive(false);
        }
        else
        {
            isShowMenu = true;
            for (int i = 0; i < menuSpr.transform.childCount; i++)
            {
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            this.menuSpr.gameObject.SetActive(true);

            for (int i = 0; i < menuSpr.transform.childCount; i++)
            {
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }
    #endregion
    /// <summary>
    /// Registers all click and press handlers once, from Start. Press handlers go on both each
    /// trigger and its popup, so pressing either one toggles the menu. Assigning onClick or onPress
    /// replaces any earlier delegate.
    /// </summary>
    private void NewAddListener()
    {
        UIEventListener.Get(barbecueBtn).onClick = OnClickbarbecueBtn;
        UIEventListener.Get(interiorBtn).onPress = OnClickInteriorBtn;
        UIEventListener.Get(menuSpr3.gameObject).onPress = OnClickInteriorBtn;

        UIEventListener.Get(menuBtn).onPress = OnClickMenuBtn;
        UIEventListener.Get(menuSpr.gameObject).onPress = OnClickMenuBtn;

        UIEventListener.Get(menuBtn2).onPress = OnClickMenuBtn2;
        UIEventListener.Get(menuSpr2.gameObject).onPress = OnClickMenuBtn2;

        UIEventListener.Get(mailBtn.gameObject).onClick = ClickName;

        UIEventListener.Get(recruitBtn.gameObject).onClick = ClickName;
        UIEventListener.Get(shopBtn.gameObject).onClick = ClickName;
        UIEventListener.Get(magicBtn.gameObject).onClick = ClickName;
        // The currency panel opens from the silver button's parent, and clicking its background
        // image closes it.
        UIEventListener.Get(addSilverBtn.transform.parent.gameObject).onClick = OnClickShowCurrency;
        UIEventListener.Get(CurrencyPanel.transform.FindChild("Bg/bg").gameObject).onClick = OnCloseCurrencyPanel;

        UIEventListener.Get(CloseMagicalBoxAndTalBtn).onClick = OnCloseMagicalBoxAndTal;
        UIEventListener.Get(magicBtn_Magic).onClick = OnOpenMagicBox;
        UIEventListener.Get(magicBtn_TalentChooseCard).onClick = OnOpenTalentChooseCard;

        for (int i = 0; i < menuSpr.transform.childCount; i++)
        {
            if (menuSpr.transform.GetChild(i) != null)
            {
                UIEventListener.Get(menuSpr.transform.GetChild(i).gameObject).onClick = ClickName;
            }
        }

        // Only menuSpr2 children whose names match an NpcKey in the NPC table get ClickName,
        // whereas every menuSpr child gets it.
        for (int i = 0; i < menuSpr2.transform.childCount; i++)
        {
            if (menuSpr2.transform.GetChild(i) != null)
            {
                if (GetisInNPCDic(menuSpr2.transform.GetChild(i).name))
                {
                    UIEventListener.Get(menuSpr2.transform.GetChild(i).gameObject).onClick = ClickName;
                }
            }
        }
    }


    /// <summary>
    /// Linear scan of the NPC table for an exact NpcKey match.
    /// </summary>
    bool GetisInNPCDic(string str)
    {
        foreach (var item in DB.DBStore.instance.NPCDic().Values)
        {
            if (item.NpcKey.Equals(str))
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Checks the level in TalentBase 1, then asks for the fade-in. The callback enters the talent
    /// card scene, closes other windows, hides the choice panel and closes the main scene window.
    /// Below that level, a lock message is sent instead.
    /// </summary>
    public void OnOpenTalentChooseCard(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);

        PlayerProxy playerp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        DB.TalentBase talentLimitLevel = DB.DBStore.instance.getTalentBase(1);
        if (playerp.level >= talentLimitLevel.Value1)
        {
            Facade.Instance.SendNotification(OPEN_MAGICAL_BOX_NOTIFICATION, new TopLoadingWnd.SceneLoadingFadeInEnd(delegate()
            {
                TalentChooseCardScene talentCardScene = Game.GetScenesManager().GetTalentChooseCardScene();
                talentCardScene.EnterScene(TalentChooseCardScene.NAME);
                Game.GetUIManager().CloseAllWndExceptTop();
                magicalBoxAndTalentChooseCard.SetActive(false);
                Game.GetUIManager().CloseWnd(MainSceneWnd.NAME, false);
            }));
        }
        else
        {
            Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, PublicFunction.JPGetLanguageByNameAndLv(talentLimitLevel.Value1, Game.GetLanguageByKey("HarberdShow001")));
        }
    }


    /// <summary>
    /// Refuses when any FunctionOpen row keyed NPC6 needs a higher level. Otherwise it requests the
    /// fade-in, whose callback enters the magic box scene and hides the choice panel but leaves the
    /// main window open. The magic box server tip is cleared immediately, before the fade finishes.
    /// </summary>
    public void OnOpenMagicBox(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);

        PlayerProxy playerp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        Dictionary<int, DB.FunctionOpen> functionDic = DB.DBStore.instance.FunctionOpenDic();
        foreach (DB.FunctionOpen item in functionDic.Values)
        {
            string npcKey = item.NpcKey;
            string UIKey = AgentLocomotion.EnumNPCChoose.NPC6.ToString();
            if (npcKey.Equals(UIKey) && playerp.level < item.OpenLevel)
            {
                Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, PublicFunction.JPGetLanguageByNameAndLv(item.OpenLevel, Game.GetLanguageByKey(item.Name)));
                return;
            }
        }
        //执行淡入
        Facade.Instance.SendNotification(OPEN_MAGICAL_BOX_NOTIFICATION, new TopLoadingWnd.SceneLoadingFadeInEnd(delegate()
            {
                //进入魔法翻翻的场景
                MagicalBoxScene magicalBoxScene = Game.GetScenesManager().GetMagicalBoxScene();
                magicalBoxScene.EnterScene(MagicalBoxScene.NAME);
                Game.GetUIManager().CloseAllWndExceptTop();
                magicalBoxAndTalentChooseCard.SetActive(false);
            }));

        //remove notify
        playerp.OverServerSytemType(MAGIC_BOX_SERVER_TIP);

    }

    /// <summary>
    /// Closes the choice panel without entering either scene.
    /// </summary>
    public void OnCloseMagicalBoxAndTal(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);
        magicalBoxAndTalentChooseCard.SetActive(false);
    }

    /// <summary>
    /// Toggles the currency panel; the list is rebuilt from the table each time the panel opens.
    /// </summary>
    public void OnClickShowCurrency(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);

        if (CurrencyPanel.activeSelf)
        {
            CurrencyPanel.SetActive(false);
        }
        else
        {
            CurrencyPanel.SetActive(true);
            ShowCurrencyList();
        }

    }

    /// <summary>
    /// A fresh list from the Shopturn table, sorted, backs the wrap content. InitItem indexes into
    /// shopData, so the list must stay unchanged while the panel is shown.
    /// </summary>
    private void ShowCurrencyList()
    {
        shopData = new List<DB.Shopturn>(DB.DBStore.instance.ShopturnDic().Values);

        shopData.Sort(SortCurrencyByShop);
        PublicFunction.SetPUIWrapContent(wrap, false, shopData.Count, 7, null, InitItem);
    }


    /// <summary>
    /// Sorts by OpenLv ascending, with ties broken by ShopID. For example, (OpenLv 1, id 7) comes
    /// before (OpenLv 5, id 3), which comes before (OpenLv 5, id 4).
    /// </summary>
    private int SortCurrencyByShop(SanGuo.DB.Shopturn a, SanGuo.DB.Shopturn b)
    {
        if (a.OpenLv == b.OpenLv)
        {
            return a.ShopID - b.ShopID;
        }
        else
        {
            return (a.OpenLv - b.OpenLv);
        }
    }

    /// <summary>
    /// Fills one wrap item: ShopID 1 to 7 each pick an icon and the matching currency field of the
    /// player. Any other ShopID leaves the item's previous icon and text in place.
    /// </summary>
    private void InitItem(GameObject item, int index)
    {
        UISprite icon = item.transform.FindChild("IconSprite").gameObject.GetComponent<UISprite>();
        UILabel count = item.transform.FindChild("Count").gameObject.GetComponent<UILabel>();
        PlayerProxy play = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        switch (shopData[index].ShopID)
        {
            case 1:
                icon.spriteName = "Icon_2";
                count.text = play.playerBaseInfo.silver.ToString();
                break;
            case 2:
                icon.spriteName = "Icon_8";
                count.text = play.playerBaseInfo.jade.ToString();
                break;
            case 3:
                icon.spriteName = "Icon_6";
                count.text = play.playerBaseInfo.honour.ToString();
                break;
            case 4:
                icon.spriteName = "Icon_12";
                count.text = play.playerBaseInfo.gong.ToString();
                break;
            case 5:
                icon.spriteName = "Icon_5";
                count.text = play.playerBaseInfo.exploit.ToString();
                break;
            case 6:
                icon.spriteName = "Icon_11";
                count.text = play.playerBaseInfo.nationContribute.ToString();
                break;
            case 7:
                icon.spriteName = "Icon_19";
                count.text = play.playerBaseInfo.dwHeroCoin.ToString();
                break;
       }
    }

    /// <summary>
    /// Plays a fixed audio id instead of the common click sound used elsewhere.
    /// </summary>
    public void OnCloseCurrencyPanel(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);

        CurrencyPanel.SetActive(false);
    }

    /// <summary>
    /// Thin wrapper over Math.Abs.
    /// </summary>
    private float MathAbs(float abs)
    {
        return Math.Abs(abs);
    }
    /// <summary>
    /// Horizontal distance on the x-z plane, ignoring height; Max minus Min gives the absolute
    /// difference. For example, (0,5,0) and (3,0,4) are 5 apart.
    /// </summary>
    private double GetDistance(Vector3 p1, Vector3 p2)
    {
        return Math.Sqrt(Math.Pow(Math.Max(p1.x, p2.x) - Math.Min(p1.x, p2.x), 2) + Math.Pow(Math.Max(p1.z, p2.z) - Math.Min(p1.z, p2.z), 2));
    }

    /// <summary>
    /// Routes a menu click. If the button maps to a CameraWay NPC point, the player's level is
    /// checked against every FunctionOpen row for that NPC, and the NPC walks there through
    /// SetAgentLocomotion. Otherwise, or while the NPC is still walking, the switch below handles
    /// buttons that open windows directly. The level is read before the null check, so PlayerProxy
    /// must be available.
    /// </summary>
    public void ClickName(GameObject clickBtn)
    {
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        int level = pp.playerBaseInfo.level;

        if (clickBtn == null)
            return;
        // The recruit button is treated as the NPC5 key, and every other button is matched by its
        // GameObject name.
        foreach (var temp in CameraWay.MainSceneNPCWay.Keys)
        {
            // The main menu's recruit button is the recruit NPC's in the window's prefab.
            if ((clickBtn == recruitBtn ? AgentLocomotion.EnumNPCChoose.NPC5.ToString() : clickBtn.name).Equals(temp))
            {
                Dictionary<int, SanGuo.DB.FunctionOpen> FunctionOpenDic = DB.DBStore.instance.FunctionOpenDic();
                foreach (SanGuo.DB.FunctionOpen item in FunctionOpenDic.Values)
                {
                    if (item.NpcKey.Equals(temp))
                    {
                        if (level < item.OpenLevel)
                        {
                            Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, PublicFunction.JPGetLanguageByNameAndLv(item.OpenLevel, Game.GetLanguageByKey(item.Name)));
                            return;
                        }else{
                            // Once the feature is confirmed unlocked, passing true to the toggle
                            // handlers closes any open popup.
                            if (isShowMenu)
                            {
                                OnClickMenuBtn(null, true);
                            }
                            if (isShowMenu2)
                            {
                                isClickMenue2 = false;
                                OnClickMenuBtn2(null, true);
                            }
                        }
                    }
                }
                // A true result means the NPC was already there and its window opened, or there is
                // no CameraWay; either way, the click is finished. A false result means the NPC
                // has started walking, and the loop continues.
                if (SetAgentLocomotion(temp))
                {
                    return;
                }
            }
        }

        // The main menu's mail button is the postman's in the window's prefab.
        switch (clickBtn == mailBtn ? "procedure_need_postMan" : clickBtn.name)
        {
            // The mail button is matched as "procedure_need_postMan", so the mail window opens
            // from either the button or a doorplate with that name. Mail ids are requested afresh
            // and MAIL_SERVER_TIP is cleared.
            case "procedure_need_postMan":       // 邮件
                Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);
                MailProxy mp = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
                if (mp != null)
                {
                    mp.isRecvData = false;
                    mp.SendReqMailIDs();
                }
                Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME, true, true, null, EUILayer.MaxLayer);

                //进邮件后
                pp.OverServerSytemType(MAIL_SERVER_TIP);

                break;
            // Closes menuSpr2 if it is open, then opens the activity window and requests the
            // activity list.
            case "procedure_need_battle"://活动
                if (isShowMenu2)
                {
                    isClickMenue2 = false;
                    OnClickMenuBtn2(null, true);
                }
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
                ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                break;
            // Resets the shown floor to 0, opens get-star through the MainSceneWnd mediator and
            // clears its server tip.
            case "procedure_need_Tower":
                if (isShowMenu2)
                {
                    isClickMenue2 = false;
                    OnClickMenuBtn2(null, true);
                }
                GetStarProxy getP = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                getP.mGetStarNowFloorShow = 0;

                MainSceneWnd wnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                wnd.OpenGetStar(null);

                //Remove glow alert
                pp.OverServerSytemType(GET_STAR_SERVER_TIP);

                break;
            // FriendProxy.IsOpen decides the unlock here; RoleBase 206 is only used for the lock
            // message.
            case "好友":
                Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);

                FriendProxy info = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;

                // 判断是否解锁
                if (info.IsOpen())
                {
                    if (isShowMenu)
                    {
                        OnClickMenuBtn(null, true);
                    }
                    FriendProxy.SendReqFriendData();
                    Game.GetUIManager().OpenWnd(FriendWnd.NAME, true, true, null, EUILayer.MaxLayer);
                }
                else
                {
                    DB.RoleBase friendUnLockBase = DB.DBStore.instance.getRoleBase(206);       // 等级
                    Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), friendUnLockBase.Value, Game.GetLanguageByKey("IngameUI0003")));
                }

                break;
            // The lock message takes its level from CampBase 150, while the unlock test uses
            // PlayerLevelSatisfy.
            case "RelicsBtn":
                //酒剑仙神器
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
                {
                    Game.GetAudioManager().PlayUIAudio((int)UIAudioEffects.CLICK_COMMON_BTN);
                    RelicsProxy.SendReqRelicsInfo();
                    Game.GetUIManager().OpenWnd(RelicsWnd.NAME, true, false, null, EUILayer.MaxLayer);
                }
                else
                {
                    Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), int.Parse(DB.DBStore.instance.getCampBase(150).Value), Game.GetLanguageByKey("RelicsUI016")));
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sends the city NPC to the point keyed by str in CameraWay.MainSceneNPCWay; str must be a key
    /// there, or the lookup throws. Returns true when the click is finished here and false when the
    /// NPC has started walking.
    /// </summary>
    public bool SetAgentLocomotion(string str)
    {
        CameraWay cw = CameraWay.pCameraWay; 
        // Without a CameraWay there is nothing to walk, and returning true makes ClickName stop.
        if (cw == null)
        {
            return true;
        }
        AgentLocomotion temp = cw.NPC.GetComponent<AgentLocomotion>();
        temp.transform.parent.gameObject.SetActive(true);

        // Within 3 units horizontally, the NPC stops, takes str as its chosen NPC if it names an
        // EnumNPCChoose value, hides the way-finding label and opens that NPC's window at once.
        if (GetDistance(temp.transform.localPosition, CameraWay.MainSceneNPCWay[str]) <= 3)
        {
            temp.GetComponent<NavMeshAgent>().Stop();
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("点击" + str + ",开始寻路");
            }
            foreach (AgentLocomotion.EnumNPCChoose enumNPCChoose in Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose)))
            {
                if (enumNPCChoose.ToString() == str)
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("设置目标NPC：" + enumNPCChoose);
                    }
                    temp.NowChooseNPC = enumNPCChoose;
                }
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(false);
            temp.OpenNPCWnd();
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("已经在当前点");
            }
            return true;
        }
        else
        {
            // Farther away, the NPC stops following, is set to stop exactly at its target, and
            // walks to the point with a random offset of up to 0.5 on each axis. The way-finding
            // label stays visible while it walks.
            temp.StartFollow = false;
            temp.agent.stoppingDistance = 0f;
            temp.GetComponent<NavMeshAgent>().Stop();
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("点击" + str + ",开始寻路");
            }
            foreach (AgentLocomotion.EnumNPCChoose enumNPCChoose in Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose)))
            {
                if (enumNPCChoose.ToString() == str)
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("设置目标NPC：" + enumNPCChoose);
                    }
                    temp.NowChooseNPC = enumNPCChoose;
                }
            }
            temp.Settarget(CameraWay.MainSceneNPCWay[str] + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)));
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(true);
            return false;
        }
    }

    /// <summary>
    /// The appoint badge is lit exactly when HeroOfficeProxy.IsShowAppoint returns true.
    /// </summary>
    private void HandleAppointSpot()
    {
        int count = 0;
        HeroOfficeProxy hOffice = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        if (hOffice.IsShowAppoint())
        {
            count = 1;
        }
        NoticeSpriteUpdate(UpdateSytemType.UI_APPOINT, count);
    }

    /// <summary>
    /// Sets the badges of menuBtn and of three menuSpr children from guild, friend and grain state.
    /// Each badge is touched only when its object exists.
    /// </summary>
    public void HandelFriendSpot()
    {
        FriendProxy fProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		PlayerProxy playerP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME)as PlayerProxy;
        GameObject menuSprite = PublicFunction.FindChildByNameInTager(menuBtn, "Sprite");
        GameObject friend = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "好友"), "Sprite");
        GameObject jadeSprite = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "NPC7"), "Sprite");
        GameObject guid = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "NPC8"), "Sprite");

        GuildProxy gp = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        CampGrainProxy cp = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;//军粮

        //主按钮出现红点的条件
        if (menuSprite != null)
        {
            // The menu trigger badge combines the children's reasons: a guild prompt, unread
            // friend notices, open grain or resources, or pending friend applications. The friend
            // and grain server tips only reach the child badges.
            if (gp.GuildPrompt() || fProxy.notReadNtyCount != 0 || cp.IsOpenGrain() || cp.IsOpenRes() || fProxy.ApplyDic.Count > 0)
            {
                menuSprite.SetActive(true);
            }
            else
            {
                menuSprite.SetActive(false);
            }
        }
        NoticeSpriteModulePrompt(UpdateSytemType.UP_GUILD, gp.GuildPrompt());
        if (friend != null)
        {
            friend.SetActive(fProxy.notReadNtyCount != 0 || fProxy.ApplyDic.Count > 0 || playerP.GetServerSytemType(ServerSytemType.MODULE_TIPS_FRIEND));

        }
        if (jadeSprite != null)
        {
            jadeSprite.SetActive(cp.IsOpenGrain() || cp.IsOpenRes()||playerP.GetServerSytemType(ServerSytemType.MODULE_TIPS_GRAIN));
        }
    }

    /// <summary>
    /// Returns whether get-star has a claimable gift, a sweep or a server tip, and in that case
    /// also lights the NPC10 badge. It does not clear the badge when returning false.
    /// </summary>
    public bool HandelGetStarSpot()
    {
        PlayerProxy playerP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        GetStarProxy getP = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
		if (getP.CanGetGiftGetStar() || getP.CanSweepGetStar()||playerP.GetServerSytemType(ServerSytemType.MODULE_TIPS_GETSTAR))
        {
            GameObject getStar = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr2.gameObject, "NPC10"), "Sprite");
            getStar.SetActive(true);
            return true;
        }
        return false;
    }

    #region Mono 新加方法

    /// <summary>
    /// runonce
    /// </summary>
    private void RunOnceStartHandle()
    {
        // The first check runs after 300 s, then every 300 s until checkBun cancels itself.
        InvokeRepeating("checkBun", 300, 300);
    }

    /// <summary>
    /// 启动方法
    /// </summary>
    private void StartHandle()
    {
        // Needs the "MainScene" object; when it is missing, nothing happens and UpdateHandle
        // retries every LateUpdate. Every doorplate is activated first, then
        // SetMajorDoorplateUIStatus hides the ones still locked.
        GameObject go = GameObject.Find("MainScene");
        if (go != null)
        {
            majorDoorplate = go.GetComponent<MajorDoorplate>();

            for (int i = 0; i < doorplateUIs.Length; i++)
            {
                doorplateUIs[i].gameObject.SetActive(true);
                if (doorplateUIs[i].gameObject.name == "procedure_need_SpecialShop" && doorplateUIs[i].gameObject.GetComponent<UISpecialShop>() != null)
                {
                    doorplateUIs[i].gameObject.GetComponent<UISpecialShop>().Initdata();
                }

            }

            SetMajorDoorplateUIStatus();

            SetSnowManState();
            SetBunState();
        }
    }

    /// <summary>
    /// 设置按钮UI状态
    /// </summary>
    public void SetMajorDoorplateUIStatus()
    {
        // For each FunctionOpen row, finds the doorplate whose name equals the row's NpcKey and
        // colours its label open or closed by level, hiding locked doorplates. Reaching the
        // arena's level also opens the arena NPC men. Only the first matching doorplate per row is
        // handled.
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int level = pp.level;
        Dictionary<int, DB.FunctionOpen> functionDic = DB.DBStore.instance.FunctionOpenDic();
        foreach (DB.FunctionOpen item in functionDic.Values)
        {
            for (int i = 0; i < doorplateUIs.Length; i++)
            {
                if (doorplateUIs[i].gameObject.name == "procedure_need_SpecialShop" && doorplateUIs[i].gameObject.GetComponent<UISpecialShop>() != null)
                {
                    doorplateUIs[i].gameObject.GetComponent<UISpecialShop>().Initdata();
                }

                // The NpcKey must equal the doorplate object's name exactly.
                if (item.NpcKey.Equals(doorplateUIs[i].name))
                {
                    UILabel uiLabel = doorplateUIs[i].Find("Label").GetComponent<UILabel>();
                    if (uiLabel != null)
                    {
                        if (level >= item.OpenLevel)
                        {
                            uiLabel.color = m_openColor;
                            if (majorDoorplate != null)
                            {
                                if (doorplateUIs[i].name.Equals("procedure_need_arena"))
                                {
                                    majorDoorplate.OpenArenaNPCMen();
                                }
                            }

                            doorplateUIs[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            uiLabel.color = m_closeColor;
                            doorplateUIs[i].gameObject.SetActive(false);
                        }
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// 设置雪人状态
    /// </summary>
    public void SetSnowManState()
    {
        // Forwards SnowManProxy.haveAns to the post man handle when one exists.
        MajorPostManHandle majorPostMan = MajorPostManHandle.GetMajorPostManHandle();
        if (majorPostMan != null)
        {
            majorPostMan.SnowManState(SnowManProxy.haveAns);
        }
    }

    /// <summary>
    /// Shows the bun NPC and the barbecue button only inside the morning or afternoon window from
    /// RoleBase 139 and 140, and only if that half-day's bun state is 0. Both values are
    /// "start,end" pairs in "H:M" form, and only the hours are used.
    /// </summary>
    public void SetBunState()
    {
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (pp.bunState != null)
        {
            int hour = Game.GetTimeManager().serverDataTime().Hour;
            string barbecueAM = DB.DBStore.instance.getRoleBase(139).Value;
            string barbecuePM = DB.DBStore.instance.getRoleBase(140).Value;

            string[] barbecueAMArr = barbecueAM.Split(',');
            string[] barbecuePMArr = barbecuePM.Split(',');

            // Minutes are ignored, so "12:30" counts from 12:00.
            string[] iAR = barbecueAMArr[0].Split(':');
            string[] iER = barbecueAMArr[1].Split(':');

            string[] iAS = barbecuePMArr[0].Split(':');
            string[] iES = barbecuePMArr[1].Split(':');

            int iAI = int.Parse(iAR[0]);
            int iEI = int.Parse(iER[0]);
            int iAIa = int.Parse(iAS[0]);
            int iEIa = int.Parse(iES[0]);

            // Worked case with morning "12:00,14:00" and afternoon "18:00,20:00": hour 13 with
            // bunStateAM 0 shows the bun, hours 15 and 21 hide it, and hour 19 follows bunStatePM.
            if (hour >= 0 && hour < iAI)
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);
            }
            else if (hour >= iAI && hour < iEI)
            {
                SetEatBunActive(pp.bunState.bunStateAM == 0);
                barbecueBtn.SetActive(pp.bunState.bunStateAM == 0);
            }
            else if (hour >= iEI && hour < iAIa)
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);
            }
            else if (hour >= iAIa && hour < iEIa)
            {
                SetEatBunActive(pp.bunState.bunStatePM == 0);
                barbecueBtn.SetActive(pp.bunState.bunStatePM == 0);
            }
            else
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);
            }
        }
        else
        {
            SetEatBunActive(false);
            barbecueBtn.SetActive(false);
        }
    }
    /// <summary>
    /// 更新方法
    /// </summary>
    private void UpdateHandle()
    {
        // Every frame, repositions the doorplate labels and, while they are shown, the bun speech
        // bubble and the statue label. Until majorDoorplate is found, it keeps calling
        // StartHandle.
        if (majorDoorplate != null)
        {
            majorDoorplate.ShowDoorplateUpdate(doorplateUIs);
            if (m_eatBunSpeakingT.gameObject.activeSelf)
            {
                majorDoorplate.ShowEatBunSpeaking(m_eatBunSpeakingT);
            }
            if (m_StatueT.gameObject.activeSelf)
            {
                majorDoorplate.ShowStatue(m_StatueT);
            }
        }
        else
        {
            StartHandle();
        }
    }

    //按顺序轮换一个人说话
    private void npcSpeaking()
    {
        // Rotates through NPCSpeakings starting from index 1 and wraps at the end; with three
        // entries, the order is 1, 2, 0, 1. Nothing happens before majorDoorplate is set, and the
        // array must be non-empty.
        if (majorDoorplate != null)
        {
            randomIndex++;
            if (randomIndex == NPCSpeakings.Length)
            {
                randomIndex = 0;
            }

            NPCSpeakings[randomIndex].ShowSpeaking();
            majorDoorplate.ShowArmsNPCSpeaking(NPCSpeakings[randomIndex].gameObject.transform, randomIndex);
        }

    }

    /// <summary>
    /// 事件吐司处理 打开聊天框
    /// </summary>
    public void OpenChat()
    {
        // Delegates to the chat component.
        ChatWndComponent.OpenChat();
    }

    /// <summary>
    /// After the bun is claimed, hides the bun NPC and the barbecue button, asks the server for the
    /// new state if a state was already known, and shows a message formatted with 120.
    /// </summary>
    public void FinishGetBun()
    {
        SetEatBunActive(false);

        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (pp.bunState != null)
        {
            pp.SendReqGetBunState();
        }
        string str = string.Format(Game.GetLanguageByKey("AdditionalWord18"), 120);
        Facade.Instance.SendNotification(ERROR_CODE_NOTIFICATION, str);

        barbecueBtn.SetActive(false);//刚领取时特效消失
        leftGrid.Reposition();
    }

    /// <summary>
    /// The speech bubble object is always activated; only its EatBun child follows ac. The bun NPC
    /// plays SpeIdle when ac is true and Idle otherwise, and that clip also becomes the default for
    /// later Play() calls.
    /// </summary>
    public void SetEatBunActive(bool ac)
    {
        m_eatBunSpeakingT.gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(m_eatBunSpeakingT.gameObject, "EatBun").gameObject.SetActive(ac);
      
        // Scene objects are found once by path and cached; Unity's null check makes a destroyed
        // object be looked up again.
        if (System1 == null)
        {
            System1 = GameObject.Find("MainSceneModel/Post/NPC13/MainSceneEffect03/Particle System1");
        }
        if (System2 == null)
        {
            System2 = GameObject.Find("MainSceneModel/Post/NPC13/MainSceneEffect03/Particle System2");
        }
        if (System3 == null)
        {
            System3 = GameObject.Find("MainSceneModel/Post/NPC13/MainSceneEffect03/Particle System3");
        }
        if (Systembun == null)
        {
            Systembun = GameObject.Find("MainSceneModel/Post/NPC13");
        }
        if (SystembunAnimation == null)
        {
            if (PublicFunction.GetComponentByLocalPath<NCPAction>(null, "MainSceneModel/Post/NPC13") != null)
            {
                SystembunAnimation = PublicFunction.GetComponentByLocalPath<NCPAction>(null, "MainSceneModel/Post/NPC13").anim;
            }
        }
        if (ac)
        {
            if (SystembunAnimation != null)
            {
                SystembunAnimation.Play("SpeIdle");
            }
            if (SystembunAnimation != null)
            {
                SystembunAnimation.clip = SystembunAnimation.GetClip("SpeIdle");
            }
        }
        else
        {
            if (SystembunAnimation != null)
            {
                SystembunAnimation.Play("Idle");
            }
            if (SystembunAnimation != null)
            {
                SystembunAnimation.clip = SystembunAnimation.GetClip("Idle");
            }
        }
    }

    /// <summary>
    /// Outside the fixed hours 12–16 and 18–23, hides the bun, requests the new state and stops its
    /// five-minute repeat. For example, checks at 14:05 and 14:10 return early, while a check at
    /// 16:05 runs once and cancels the repeat.
    /// </summary>
    private void checkBun()
    {
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (pp.bunState != null)
        {
            int hour = Game.GetTimeManager().serverDataTime().Hour;
            // These bounds are fixed here and do not depend on the RoleBase times that SetBunState
            // reads.
            if (hour >= 12 && hour < 16)
            {
                return;
            }
            if (hour >= 18 && hour < 23)
            {
                return;
            }
            if (pp.bunState != null)
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);//刚领取时特效消失
                pp.SendReqGetBunState();
                CancelInvoke("checkBun");
            }
        }
    }

    #endregion
}
