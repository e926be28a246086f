/*
 * Runs a chat panel that slides between a collapsed position at x = -215 and an open position at x
 * = 475. Start finds the NGUI widgets by path, attaches shared click, press and drag handlers to
 * every collider, and registers the sub-panels for depth sorting. When collapsed, the panel shows
 * a ticker of the newest messages from the channels the player enabled, built by
 * ClearAllData(bool). When open, ClearAllData(int, bool) picks one channel (1 world, 2 whisper, 3
 * guild, 7 camp, 8 team), and InitPropsList rebuilds one row per message from the ChatProxy lists.
 * DealClickUIButton dispatches on the clicked object's name, and Update runs the send cooldown,
 * the hold-to-record timers and the expiry of a pinned notice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Text;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using Debug = UnityEngine.Debug;

public class HRSceneChatWndComponent : MonoBehaviour
{
    /// <summary>
    /// Every error tip in this class is sent as a Facade notification with this id, so all of them
    /// appear through the same text-tip handler.
    /// </summary>
    private const int ErrorDebugChannel = NotifyEnum.ShowTextTips;

    /// <summary>
    /// Saved position and clip offset of the message scroll panel. InitTranSize resets them to
    /// (-131, -60) and zero, and InitPropsList reads them back from the panel before each rebuild.
    /// </summary>
    private Vector3 OldTran;
    private Vector2 OldOffset;

    #region UI
    /// <summary>
    /// Gift buttons are assigned in the inspector and may be absent. Start only wires the ones
    /// present, and both InitActGiftRecord overloads return at once unless both buttons exist.
    /// </summary>
    public UIButton tTGift1;
    public UIButton tTGift2;    // 七天,月的礼包
    public UIButton dailyTaskBtn;

    /// <summary>
    /// Holds the rebuilt message rows. Its parent carries the UIPanel, the UIScrollView and the
    /// "Item" row template that InitPropsList clones.
    /// </summary>
    protected PUIWrapContent wrap;
    // 普通输入框（世界）
    protected UIInput mInput1;
    // 普通输入框（私聊）
    protected UIInput mInput2;
    // 普通输入框（公会）
    protected UIInput mInput3;
    // 页签选择(标签)
    protected GameObject BtnTypeCase;
    // 物品购买框
    protected GameObject mPanelBuy;
    //页面设置
    protected GameObject mPanelSet;
    //语音输入框
    protected GameObject mPanelVoice;
    protected UILabel mPanelVoiceTip;

    // 滑动条
    protected GameObject ScrollBar;
    // 页签[世界]
    protected GameObject BtnType1;
    // 页签[私聊]
    protected GameObject BtnType2;
    // 页签[队伍]
    protected GameObject BtnType3;
    protected GameObject BtnType4;
    protected GameObject BtnType5;
    // 页签[缩放]
    protected GameObject CloseBtn;
    // 开口按钮
    protected GameObject ShowText;
    protected UILabel ShowTexts;
    //
    protected UILabel GoldText;
    protected UISprite GoldPic;

    /// <summary>
    /// GunMain is the badge on the collapsed bar, and GunMain1 to GunMain5 are the badges on the
    /// five tabs, toggled by SetGunMain from ChatProxy's per-channel flags. A null GunMain5 means
    /// the prefab has no team tab, and OpenChat, OnClickType5 and the ticker then leave channel 8
    /// out.
    /// </summary>
    protected UISprite GunMain,GunMain1,GunMain2,GunMain3,GunMain4,GunMain5;

    #endregion

    protected Dictionary<int, Item> mShopXml = new Dictionary<int, Item>();
    protected Dictionary<int, Hero> mHeroXml = new Dictionary<int, Hero>();
    /// <summary>世界或者私聊或者队伍切换 ChatType1 世界 2 私聊 3 队伍 </summary>	
    private List<ChatProxy.TChatMsgLK> mChatList = new List<ChatProxy.TChatMsgLK>();
    /// <summary>
    /// mChatListAll is refreshed from the proxy in Start and in every ClearAllData(bool). mChatList
    /// holds only the current channel's messages, and each row's GameObject name is its index in
    /// mChatList.
    /// </summary>
    private List<ChatProxy.TChatMsgLK> mChatListAll = new List<ChatProxy.TChatMsgLK>();
    /// <summary>
    /// Current channel id. Only 1, 2, 3, 7 and 8 select a list; the tab buttons BtnType1 to
    /// BtnType5 map to these in that order.
    /// </summary>
    protected int ChatType = 1;


    /// <summary>
    /// Free sends left in the current channel. Start seeds it from ChatBaseDic entry 8 and every
    /// InitPropsList overwrites it; at 0 or below, world and camp sends go through a paid
    /// confirmation.
    /// </summary>
    public int mFree = 0;//消费数
    private ChatProxy proxy;
    private AllPanelReSortDepth mAllPanelReSortDepth;
    /// <summary>
    /// Recording timer in seconds. 0 means idle; Update sets it to 1 when recording starts and
    /// advances it until 25.
    /// </summary>
    private float times = 0;
    /// <summary>
    /// Send cooldown: 0 means ready. A send sets it to 1, and Update adds frame time while it is at
    /// least 1 and resets it to 0 at 4, so a send blocks the next one for about three seconds.
    /// </summary>
    private float ChatCD = 0;

    /// <summary>
    /// Parameters for a team stronghold message. Setting Send to true makes the next Update send
    /// them once through proxy.SendTeamStronghold and then clear the flag.
    /// </summary>
    public int houseId;
    public int Diffid;
    public int Lv;
    public int uid;
    public ChatProxy.HeroState type;
    public string SendName;
    public bool Send;

    /// <summary>
    /// Puts the scroll panel back at its starting position with zero clip offset, so the list shows
    /// from the top after a tab switch or a close.
    /// </summary>
    private void InitTranSize()
    {
        OldTran = new Vector3(-131, -60, 0);
        OldOffset = new Vector3(0, 0, 0);
        wrap.transform.parent.localPosition = OldTran;
        wrap.transform.parent.GetComponent<UIPanel>().clipOffset = OldOffset;
    }
    /// <summary>
    /// The order matters. The chat proxy must be fetched before ClearAllData, and every widget
    /// looked up by path must be cached before ClearAllData(true), which uses ShowTexts, wrap, the
    /// three inputs and the tab objects.
    /// </summary>
    void Start()
    {

        proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        // Every BoxCollider, inactive ones included, gets the same three handlers, and each
        // handler branches on the GameObject's name. Rows created later in InitItemDataMain get
        // only the click handler.
        BoxCollider[] all = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider item in all)
        {
            UIEventListener btnListener = UIEventListener.Get(item.gameObject);
            btnListener.onClick = DealClickUIButton;
            btnListener.onPress = DealPressUIButton;
            btnListener.onDrag = DealDragUIButton;
        }

        // UIEventListener.Get returns the listener already on the object, so this assignment
        // replaces the DealClickUIButton delegate the loop above may have set on the gift button.
        if (tTGift1 != null)
        {
            UIEventListener.Get(tTGift1.gameObject).onClick = OnClickOpentTGift1;
        }
        if (tTGift2 != null)
        {
            UIEventListener.Get(tTGift2.gameObject).onClick = OnClickOpentTGift2;
        }

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerProxy dp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo baseInfo = dp.playerBaseInfo;

        // This value is temporary: the first InitPropsList, reached through ClearAllData(true)
        // below, recomputes mFree from entry 7 or 19.
        mFree = DBStore.instance.ChatBaseDic()[8].Value;
        DebugSign = false;
        mShopXml = DBStore.instance.ItemDic();
        mHeroXml = DBStore.instance.HeroDic();
        mChatListAll = proxy.GetGSTNotifyChatListAll();

        //层级自动调整
        mAllPanelReSortDepth = transform.parent.parent.parent.GetComponent<AllPanelReSortDepth>();
        if (mAllPanelReSortDepth != null)
        {
            mAllPanelReSortDepth.AddPanels.Add(transform.GetComponent<UIPanel>());
            mAllPanelReSortDepth.AddPanels.Add(gameObject.GetComponentByLocalPath<UIPanel>("PanelBg"));
            mAllPanelReSortDepth.AddPanels.Add(gameObject.GetComponentByLocalPath<UIPanel>("PanelBuy"));
            mAllPanelReSortDepth.AddPanels.Add(gameObject.GetComponentByLocalPath<UIPanel>("PanelShow"));
            mAllPanelReSortDepth.AddPanels.Add(gameObject.GetComponentByLocalPath<UIPanel>("PanelSet"));

            mAllPanelReSortDepth.AddPanels.Add(gameObject.GetComponentByLocalPath<UIPanel>("PanelVoice"));

            mAllPanelReSortDepth.ReAddSortPanelDepth(mAllPanelReSortDepth.GetComponent<UIPanel>().depth);
        }
        else
        {
            Debug.LogWarning("mAllPanelReSortDepth == null");
        }



        // Removing the UIButton components keeps the tab colliders, so clicks still reach
        // DealClickUIButton. UIButton then no longer drives the tabs' look, and the sprites set
        // below stay as assigned.
        if (gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType1") != null)
        {
            Destroy(gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType1"));
        }
        if (gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType2") != null)
        {
            Destroy(gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType2"));
        }
        if (gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType3") != null)
        {
            Destroy(gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType3"));
        }
        if (gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType4") != null)
        {
            Destroy(gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnType4"));
        }
        if (gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnTypeCase") != null)
        {
            Destroy(gameObject.GetComponentByLocalPath<UIButton>("PanelBg/BtnTypeCase"));
        }

        // Tabs share one background sprite, and BtnTypeCase, the selection marker that
        // ClearAllData(int, bool) moves over the active tab, uses another.
        gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType1/Background").spriteName = "SG2_UI_BChat_yeqian2";
        gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType2/Background").spriteName = "SG2_UI_BChat_yeqian2";
        gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType3/Background").spriteName = "SG2_UI_BChat_yeqian2";
        gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType4/Background").spriteName = "SG2_UI_BChat_yeqian2";
        gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnTypeCase/Background").spriteName = "SG2_UI_BChat_yeqian1";
        
        // Whether this path resolves decides, for the whole session, whether the team channel 8
        // exists.
        GunMain5 = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType5/GunMain5");

        if (gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType5/Label") != null)
        {
            gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType5/Label").text = Game.GetLanguageByKey("TeamChallenge00100");
        }

        // Without a team tab, the remaining tab backgrounds are resized to 66 by 150.
        if (GunMain5 == null)
        {
            gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType1/Background").SetDimensions(66, 150);
            gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType2/Background").SetDimensions(66, 150);
            gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType3/Background").SetDimensions(66, 150);
            gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType4/Background").SetDimensions(66, 150);
            gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnTypeCase/Background").SetDimensions(66, 150);
        } 
        GunMain = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/GunMain");
        GunMain1 = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType1/GunMain1");
        GunMain2 = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType2/GunMain2");
        GunMain3 = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType3/GunMain3");
        GunMain4 = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/BtnType4/GunMain4");
        ScrollBar = gameObject.GetComponentByLocalPath<Transform>("PanelBg/Scroll Bar").gameObject;
        ScrollBar.transform.localPosition = new Vector3(205f, ScrollBar.transform.localPosition.y, ScrollBar.transform.localPosition.z);
        CloseBtn = gameObject.GetComponentByLocalPath<Transform>("PanelBg/CloseBtn").gameObject;
        ShowText = gameObject.GetComponentByLocalPath<Transform>("PanelBg/ShowText").gameObject;
        ShowTexts = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/ShowText/Label");
        GoldText = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/Input1/Text/Text");
        GoldPic = gameObject.GetComponentByLocalPath<UISprite>("PanelBg/Input1/Text/Pic");
        // disableDragIfFits is turned off here, while InitPropsList turns the whole scroll view
        // off when there are four rows or fewer. The wrap's start and end markers are placed at y
        // = 230 and y = -230.
        wrap = gameObject.GetComponentByLocalPath<PUIWrapContent>("PanelShow/Items");
        wrap.transform.parent.GetComponent<UIScrollView>().disableDragIfFits = false;
        wrap.spriteStart.transform.localPosition = new Vector3(0, 230f, 0);
        wrap.spriteEnd.transform.localPosition = new Vector3(0, -230f, 0);
        mInput1 = gameObject.GetComponentByLocalPath<UIInput>("PanelBg/Input1");
        mInput2 = gameObject.GetComponentByLocalPath<UIInput>("PanelBg/Input2");
        mInput3 = gameObject.GetComponentByLocalPath<UIInput>("PanelBg/Input3");
        BtnType1 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType1").gameObject;
        BtnType2 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType2").gameObject;
        BtnType3 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType3").gameObject;
        BtnType4 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType4").gameObject;
        if (gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType5") != null)
        {
            BtnType5 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType5").gameObject;
        }
        BtnTypeCase = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnTypeCase").gameObject;
        mPanelBuy = gameObject.GetComponentByLocalPath<Transform>("PanelBuy/PanelBuy").gameObject;
        mPanelSet = gameObject.GetComponentByLocalPath<Transform>("PanelSet").gameObject;

        mPanelVoice = gameObject.GetComponentByLocalPath<Transform>("PanelVoice").gameObject;
        
        mPanelVoiceTip = gameObject.GetComponentByLocalPath<UILabel>("PanelVoice/Tip");
        mUIChatFind = gameObject.GetComponentByLocalPath<UIChatFind>("PanelBuy/PanelFind"); 
        // Parks the panel at the collapsed x = -215. OpenChat, SetGunMain and the CloseBtn branch
        // treat x >= 475 as open.
        transform.localPosition = new Vector3(-215, transform.localPosition.y, transform.localPosition.z);
        mPanelSet.SetActive(false);
        CloseBtn.SetActive(false);
        ShowText.SetActive(true);
        ChatType = 1;
        // Builds the ticker and the world channel list and clears the inputs. This needs ChatType
        // = 1 set just before.
        ClearAllData(true);

        // A characterLimit of 0 lifts UIInput's own limit. Length is instead checked in bytes when
        // BtnSend is clicked.
        mInput1.characterLimit = 0;
        mInput2.characterLimit = 0;
        mInput3.characterLimit = 0;
        mInput1.keyboardType = UIInput.KeyboardType.Default;
        mInput2.keyboardType = UIInput.KeyboardType.Default;
        mInput3.keyboardType = UIInput.KeyboardType.Default;

        GunMain1.enabled = false;
        GunMain2.enabled = false;
        GunMain3.enabled = false;
        GunMain4.enabled = false;
        if (GunMain5 != null)
        {
            GunMain5.enabled = false;
        }
        GunMain.enabled = false;

        // Submitting any of the three inputs goes through OnSubmit, which fakes a BtnSend click.
        if (mInput1 != null)
        {
            EventDelegate.Add(mInput1.onSubmit, OnSubmit);
        }

        if (mInput2 != null)
        {
            EventDelegate.Add(mInput2.onSubmit, OnSubmit);
        }

        if (mInput3 != null)
        {
            EventDelegate.Add(mInput3.onSubmit, OnSubmit);
        }

        // mRewardRecordType is static and shared with InitActGiftRecord(), which reads it to pick
        // the badge to refresh. It is set to 0 before this request. The second gift button shows
        // when an activity is open or the server flags the gift tip.
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
       // 界面上头的礼包
        VIPProxy.mRewardRecordType = 0;
        vipProxy.SendReqActGiftRecord();
        if (tTGift2 != null)
        {
            tTGift2.gameObject.SetActive(vipProxy.mHaveOpenAct || playerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_GIFT_UI));
        }

        // CloseBtn1 starts hidden. InitTranSize runs last, after wrap has been found.
        gameObject.GetComponentByLocalPath<Transform>("PanelBg/CloseBtn1").gameObject.SetActive(false);
        InitTranSize();
    }
    /// <summary>
    /// 对应手机的  确定按钮
    /// </summary>
    public void OnSubmit()
    {
        // An empty GameObject named "BtnSend" is created only so that DealClickUIButton's name
        // check takes the send branch.
        GameObject go = new GameObject();
        go.name = "BtnSend";
        DealClickUIButton(go);
    }

    /// <summary>
    /// The ChatCD and Dragtime counters only advance while they are at least 1, so 0 leaves them
    /// idle and setting 1 or 1.5 starts them.
    /// </summary>
    void Update()
    {
        // One-shot: the flag is cleared right after the send, so each true sends exactly once.
        if (Send)
        {
            proxy.SendTeamStronghold(type, houseId, Diffid, 0, Lv, uid, SendName);
            Send = false;
        }

        //录音
        if (ChatCD >= 1)
        {
            // Example: after a send at ChatCD = 1, about 3 seconds of frames bring it past 4, and
            // the next check resets it to 0.
            ChatCD += Time.deltaTime;
        }
        if (ChatCD >= 4)
        {
            ChatCD = 0;
        }
        // A mic press sets Dragtime to 1.5, so after about 0.5 s of holding it reaches 2 and
        // recording starts. Releasing earlier shows the too-short tip in DealPressUIButton.
        if (Dragtime >= 1)
        {
            Dragtime += Time.deltaTime;
        }
        // Recording starts only when the voice panel is hidden. Dragtime goes back to 0, which
        // later tells DealPressUIButton that recording did start.
        if (Dragtime >= 2 && !mPanelVoice.gameObject.activeSelf)
        {
            //开始录音
            OpenVoice();
            Dragtime = 0;
            times = 1;
        }
        // The tip counts down with 25 - (int)times. It shows 24 at the start (times = 1) and 15
        // when times is 10.7.
        if (times >= 1)
        {
            mPanelVoiceTip.text = string.Format(Game.GetLanguageByKey("TelmeLio1015057"), 25 - (int)times);
            times += Time.deltaTime;

            // At 25 seconds recording is ended and all press and drag state is reset, so releasing
            // the button afterwards finds Dragtime 0 and times 0.
            if (times >= 25)
            {
                times = 0;

                UnityEngine.Debug.Log("录音时间已达上限");


                EndVoice(true);
                Dragdata = 0;
                Dragdatax = 0;
                Dragtime = 0;
                mPanelVoice.gameObject.SetActive(false);
            }
        }


        // Countdown for the pinned notice, started by ClearAllData10 or ClearAllData11. When it
        // falls to 0 or below, the notice is dropped from the proxy and the ticker is rebuilt
        // without it.
        if (mMainTime > 0)
        {
            mMainTime -= Time.deltaTime;

            if (mMainTime <= 0)
            {
                proxy.mGSTNotifyChatListFu = null;
                ClearAllData(false);
            }
        }

    }
    /// <summary>
    /// 打开登录礼包界面
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickOpentTGift1(GameObject obj)
    {
        // Clears the server's signup tip flag, sets the shared record type to 0 and opens the gift
        // window. OnClickOpentTGift2 does the same with type 1 and the gift tip flag.
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        proxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_SIGNUP_UI);
        Game.GetAudioManager().PlayUIAudio(1001);
        VIPProxy.mRewardRecordType = 0;
        Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true);
    }

	/// <summary>
	/// Sets LegionWarScene.mBol to 1 before entering the legion war scene.
	/// </summary>
	public void ToCampResSceneFadeInSceneLoadingEnd() {
		LegionWarScene.mBol = 1;
		LegionWarScene scene = Game.GetScenesManager().GetLegionWarScene();
		scene.EnterScene(LegionWarScene.NAME);
	}

    /// <summary>
    /// 进入礼包界面
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickOpentTGift2(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        VIPProxy.mRewardRecordType = 1;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        proxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_GIFT_UI);
        Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true);
    }


    /// <summary>
    /// 免费上线提示和每日登录的提示
    /// </summary>
    /// <param name="sign">0免费上线 1每日登录</param>
    public void InitActGiftRecord(int sign)
    {
        // The sign 0 branch shows the signup badge. Any other sign shows the gift badge, counting
        // rewards that are ready to claim. Both branches enable or disable the "Sign" sprite and
        // its GameObject together.
        if (tTGift1 == null || tTGift2 == null)
        {
            return;
        }
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

        if (sign == 0)
        {
            // Example: with mRewardRecordNum 7 and 6 records in mListRewardRecord, the badge shows
            // even when the server tip flag is off.
            if (vipProxy.mRewardRecordNum > vipProxy.mListRewardRecord.Count || proxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_SIGNUP))
            {
                tTGift1.gameObject.GetComponentByLocalPath<UISprite>("Sign").enabled = true;
                tTGift1.gameObject.GetComponentByLocalPath<UISprite>("Sign").gameObject.SetActive(true);
            }
            else
            {
                tTGift1.gameObject.GetComponentByLocalPath<UISprite>("Sign").enabled = false;
                tTGift1.gameObject.GetComponentByLocalPath<UISprite>("Sign").gameObject.SetActive(false);
            }
        }
        else
        {
            // readyCount adds one if Act1CanGet, plus one for each entry with status 1 in the
            // recharge, spend, fund and lifetime lists. Each list counts only while its activity
            // flag (act2, act3, act4, act3) is set. Example: act2 on with two status-1 recharge
            // entries gives 2.
            int readyCount = 0;
            if (vipProxy.Act1CanGet())
            {
                readyCount++;
            }

            for (int i = 0; i < vipProxy.mlevelgift.Count; i++)
            {//充值
                if (vipProxy.mlevelgift[i].status == 1 && vipProxy.act2)
                {
                    readyCount++;
                }
            }

            for (int i = 0; i < vipProxy.mlevelgift1.Count; i++)
            {//消费
                if (vipProxy.mlevelgift1[i].status == 1 && vipProxy.act3)
                {
                    readyCount++;
                }
            }
            for (int i = 0; i < vipProxy.mListFundStatus.Count; i++)
            {//成长
                if (vipProxy.mListFundStatus[i].status == 1 && vipProxy.act4)
                {
                    readyCount++;
                }
            }

            if (vipProxy.mListTPPaySum != null)
            {
                for (int i = 0; i < vipProxy.mListTPPaySum.listpaysumstate.Count; i++)
                {//终身
                    if (vipProxy.mListTPPaySum.listpaysumstate[i].status == 1 && vipProxy.act3)
                    {
                        readyCount++;
                    }
                }
            }

            // The badge shows on any ready reward or when the server flags the gift tip.
            if (readyCount > 0 || proxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_GIFT))
            {
                tTGift2.gameObject.GetComponentByLocalPath<UISprite>("Sign").enabled = true;
                tTGift2.gameObject.GetComponentByLocalPath<UISprite>("Sign").gameObject.SetActive(true);
            }
            else
            {
                tTGift2.gameObject.GetComponentByLocalPath<UISprite>("Sign").enabled = false;
                tTGift2.gameObject.GetComponentByLocalPath<UISprite>("Sign").gameObject.SetActive(false);
            }
        }
    }

    public void AckRolesShowInfo()
    {
    }

    #region 七日登录
    /// <summary>
    /// 初始化七日礼包
    /// </summary>
    public void InitActGiftRecord()
    {
        #region 初始化UI
        // The badge for the current record type is refreshed first. Then, unless GiftSign is
        // already set, type 0 moves to 1 and the record is requested again. A call made while the
        // type is 1 sets GiftSign, so later calls only refresh badges.
        if (tTGift1 == null || tTGift2 == null)
        {
            return;
        }
        InitActGiftRecord((int)VIPProxy.mRewardRecordType);
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (VIPProxy.mRewardRecordType == 1)
        {
            tTGift2.gameObject.SetActive(vipProxy.mHaveOpenAct);
        }
        #endregion
        //更新礼包数据
        if (GiftSign)
        {
            return;
        }
        // A first call with type 0 thus chains into a type-1 request, and that second refresh sets
        // GiftSign.
        if (VIPProxy.mRewardRecordType == 0)
        {
            VIPProxy.mRewardRecordType = 1;
            vipProxy.SendReqActGiftRecord();
        }
        else
        {
            List<LoginActReward> data = new List<LoginActReward>();
            foreach (var item in DBStore.instance.LoginActRewardDic().Values)
            {
                data.Add(item);
            }
            
            GiftSign = true;
        }
    }

    /// <summary>
    /// Once set, InitActGiftRecord() stops changing the record type and sending requests.
    /// </summary>
    private bool GiftSign = false;
    /// <summary>
    /// Seconds left for the pinned notice on the ticker; 0 or less means no countdown is running.
    /// </summary>
    private float mMainTime = 0;
    #endregion

    /// <summary>
    /// Current whisper target, set only through SetChatObject. Null blocks whisper sends and
    /// whisper voice; only data.data.user is read from it.
    /// </summary>
    public ChatProxy.TChatMsgLK ChatWhisper;
    /// <summary>
    /// Number of rows built by the last InitPropsList.
    /// </summary>
    public int num;

    #region 初始化数据
    /// <summary>
    /// 从服务器拿到详细数据
    /// </summary>
    public void InitRPGData()
    {
        UILabel name;
        UILabel star;
        UILabel level;
        UILabel evolve;
        UILabel bo;
        UISprite sprite;
        List<UISprite> map;
        int aa;
        int bb;
    }
    #endregion
    /// <summary>
    /// Starts the notice countdown from ChatBaseDic entry 9, or entry 11 in ClearAllData11, but
    /// only when no countdown is running, so a repeated call does not extend it.
    /// </summary>
    public void ClearAllData10()
    {
        if (mMainTime <= 0)
        {
            mMainTime = DBStore.instance.ChatBaseDic()[9].Value;
        }
    }
    public void ClearAllData11()
    {
        if (mMainTime <= 0)
        {
            mMainTime = DBStore.instance.ChatBaseDic()[11].Value;
        }
    }
    /// <summary>
    /// 清空数据
    /// </summary>
    /// <param name="bol">是否清空输入框</param>
    public void ClearAllData(bool bol)
    {
        
        // The ticker collects messages from channels 1, 2, 3 and 7 whose static
        // ChatProxy.mChatSign flag is on, plus channel 8 when the team tab exists. It sorts them
        // newest first, drops the system types 997 to 999, and prints up to three. Badges are
        // updated first.
        SetGunMain();
        
        mChatListAll = proxy.GetGSTNotifyChatListAll();
        // Without the ticker label the method returns here, and the channel list at the end is not
        // rebuilt either.
        if (ShowTexts == null)
        {
            return;
        } 
        ShowTexts.text = string.Empty;
        List<ChatProxy.TChatMsgLK> sShatList = new List<ChatProxy.TChatMsgLK>();

        // Filters map as mChatSign1 to channel 1, 2 to 2, 3 to 3 and 4 to 7. They are toggled by
        // BtnSet1 to BtnSet4.
        if (ChatProxy.mChatSign1)
        {
            proxy.GetGSTNotifyChatListAll(1).ForEach(x => { sShatList.Add(x); });
        }
        if (ChatProxy.mChatSign2)
        {
            proxy.GetGSTNotifyChatListAll(2).ForEach(x => { sShatList.Add(x); });

        }
        if (ChatProxy.mChatSign3)
        {
            proxy.GetGSTNotifyChatListAll(3).ForEach(x => { sShatList.Add(x); });

        }
        if (ChatProxy.mChatSign4)
        {
            proxy.GetGSTNotifyChatListAll(7).ForEach(x => { sShatList.Add(x); });

        }
        if (GunMain5 != null)
        {
            proxy.GetGSTNotifyChatListAll(8).ForEach(x => { sShatList.Add(x); });
        }

        // CompareList puts the newest stime first, so index 0 is the latest message.
        sShatList.Sort(CompareList);

        //清除游戏公告，跑马灯公告等系统公告
        for (int i = sShatList.Count - 1; i >= 0; i--)
        {
            // The loop walks backwards, so removing an item never shifts an index not yet visited.
            if (sShatList[i].Type == 999 || sShatList[i].Type == 998 || sShatList[i].Type == 997)
            {
                sShatList.Remove(sShatList[i]);
            }
        }

        // If a notice exists and its countdown is running, the notice is printed first as a system
        // line, then the newest message. If the countdown is 0, only the messages print. Example:
        // a notice, mMainTime 5 and three messages give four lines.
        if (sShatList.Count >= 1)
        {
            if (proxy.mGSTNotifyChatListFu!=null)
            {
    
                if (mMainTime <= 0)
                {
                    setShowTexts(ShowTexts, sShatList[0]);
                }
                else
                {
                    ShowTexts.text = string.Format("[b]{0}{1}{2}[-]\n", ShowTexts.text, SetChatName(4, string.Empty), proxy.mGSTNotifyChatListFu.data.text);
                    setShowTexts(ShowTexts, sShatList[0]);
                }
            }
            else
            {
                setShowTexts(ShowTexts, sShatList[0]);
            }
            if (sShatList.Count >= 2)
            {
                setShowTexts(ShowTexts, sShatList[1]);
            }
            if (sShatList.Count >= 3)
            {
                setShowTexts(ShowTexts, sShatList[2]);
            }
        }
        else
        {
            // With no messages, the notice is printed whenever it exists, without checking the
            // countdown.
            if (proxy.mGSTNotifyChatListFu != null)
            {
                ShowTexts.text = string.Format("[b]{0}{1}{2}[-]\n", ShowTexts.text, SetChatName(4, string.Empty), proxy.mGSTNotifyChatListFu.data.text);
            }
            
        }
        
        // The current channel's list is rebuilt last, with ChatType unchanged.
        ClearAllData(ChatType, bol);
    }


    private void setShowTexts(UILabel ShowTexts, ChatProxy.TChatMsgLK data)
    {

        // Appends one line "[b]{prefix}：{text}\n" to the ticker label. A voice message, text
        // containing "[lyky" that splits into 4 or 5 '%' fields, is replaced by the fixed
        // TelmeLio1015058 text.
        string text = data.data.text;
        int index = data.data.text.IndexOf("[lyky");
        // Text that contains "[lyky" but splits into any other count keeps its raw text.
        if (index > -1)
        {
            string[] tostring = data.data.text.Split('%');
            if (tostring.Length ==4 || tostring.Length == 5)
            {
                text = Game.GetLanguageByKey("TelmeLio1015058");
            }
        }

        if (text.IndexOf("[/url]!") > -1)
        {
            // A team link looks like "[url=101%room%level%count%item][/url]!". After stripping the
            // markup, field 0 is the link type, 2 a TeamChallengeLevel id, 3 a number shown in the
            // text, and 4 an item id. An item id above 0 puts the item name in front of the level
            // name. A link whose fields 2 to 4 are not numbers is shown as it came.
            string goalString = text.Replace("[url=", string.Empty).Replace("][/url]!", string.Empty);
            string[] totalString = goalString.Split('%');

            if (totalString.Length > 1)
            {
                if (totalString[0] == 101.ToString())
                {
                    if (totalString.Length >= 5)
                    {
                        int levelId, count, itemId;
                        if (int.TryParse(totalString[2], out levelId) && int.TryParse(totalString[3], out count) && int.TryParse(totalString[4], out itemId) && DBStore.instance.TeamChallengeLevelDic().ContainsKey(levelId))
                        {
                            TeamChallengeLevel pq = DBStore.instance.TeamChallengeLevelDic()[levelId];
                            string str;
                            if (itemId > 0)
                            {
                                str = string.Format("[b]【{0}】{1}", Game.GetLanguageByKey(DBStore.instance.getItem(itemId).ItemName), Game.GetLanguageByKey(pq.Name));
                            }
                            else
                            {
                                str = Game.GetLanguageByKey(pq.Name);
                            }
                            text = string.Format(Game.GetLanguageByKey("TeamChallenge00001"), goalString, str, count);
                        }
                        else
                        {
                            Debug.LogWarning("副本id异常 =" + totalString[2]);
                        }
                    }
                    else
                    {
                        Debug.LogWarning("副本超链接数据异常 =" + totalString.Length);
                    }
                }
                else
                {
                    Debug.LogWarning("超链接类型异常 =" + totalString[0]);
                }
            }

            
        }

        // bol marks this client's own message. On an outgoing whisper the name shows the recipient
        // through format TelmeLio1015008.
        if (data.bol && data.Type == 2)
        {
            ShowTexts.text = string.Format("[b]{0}{1}：{2}\n", ShowTexts.text, SetChatName(data.Type, string.Format(Game.GetLanguageByKey("TelmeLio1015008"), data.data.user.name)), text);
        }
        else if (data.Type == 9)
        {
            ShowTexts.text = string.Format("[b]{0}{1}：{2}\n", ShowTexts.text, SetChatName(data.Type, null), text);
        }
        else
        {
            ShowTexts.text = string.Format("[b]{0}{1}：{2}\n", ShowTexts.text, SetChatName(data.Type, data.data.user.name), text);
        }
    }

    /// <summary>
    /// The parameters are swapped, so List.Sort orders by descending stime: messages at 100 and 200
    /// sort as 200, 100.
    /// </summary>
    private int CompareList(ChatProxy.TChatMsgLK b, ChatProxy.TChatMsgLK a)
    {
        return a.data.stime.CompareTo(b.data.stime);
    }

    /// <summary>
    /// Builds the channel prefix. Types 1, 2, 3, 7 and 8 fill their own language format with the
    /// name. Types 4 and 9 ignore the name and return a yellow system tag. Any other type returns
    /// TelmeLio1015012 without the name.
    /// </summary>
    private string SetChatName(int type, string name)
    {
        if (type == 1)
        {
            return string.Format(Game.GetLanguageByKey("TelmeLio1015009"), name);
        }
        else if (type == 2)
        {
            return string.Format(Game.GetLanguageByKey("TelmeLio1015010"), name);
        }
        else if (type == 3)
        {
            return string.Format(Game.GetLanguageByKey("TelmeLio1015011"), name);
        }
        else if (type == 4 || type == 9)
        {
            return string.Format("[fcff00]【{0}】[-]", Game.GetLanguageByKey("CharUI1000004"));
        }
        else if (type == 7)
        {
            return string.Format(Game.GetLanguageByKey("TelmeLio1015033"), name);
        }
        else if (type == 8)
        {
            return string.Format(Game.GetLanguageByKey("MainUI00105"), name);
        }
        // Types 997 to 999 are removed from the ticker beforehand, so they never reach this
        // fallback from ClearAllData(bool).
        return Game.GetLanguageByKey("TelmeLio1015012");
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    /// <param name="bol">是否清空输入框</param>
    public void ClearAllData1(bool bol)
    {
        // Rebuilds only the current channel's list, without touching the ticker or the badges.
        ClearAllData(ChatType, bol);
    }

    public void SetGunMain()
    {
        // The proxy is fetched again so this works even before Start has set the field.
        proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        // Open panel: the current channel's proxy flag is cleared and its badge hidden if the flag
        // was set. Other channels' badges turn on where their flag is set, and the bar badge is
        // hidden. Badges are never turned off here for flags that are already clear, and GunMain1
        // is only ever disabled.
        if (gameObject.transform.localPosition.x >= 475)
        {
            if (ChatType == 1)
            {
                if (proxy.GunMain1)
                {
                    GunMain1.enabled = false;
                }
                if (proxy.GunMain2)
                {
                    GunMain2.enabled = true;
                }
                if (proxy.GunMain3)
                {
                    GunMain3.enabled = true;
                }
                if (proxy.GunMain4)
                {
                    GunMain4.enabled = true;
                }
                if (proxy.GunMain5 && GunMain5 != null)
		        {
                    GunMain5.enabled = true; 
		        }
                proxy.GunMain1 = false;
            }
            else if (ChatType == 2)
            {
                if (proxy.GunMain1)
                {
                    GunMain1.enabled = false;
                }
                if (proxy.GunMain2)
                {
                    GunMain2.enabled = false;
                }
                if (proxy.GunMain3)
                {
                    GunMain3.enabled = true;
                }
                if (proxy.GunMain4)
                {
                    GunMain4.enabled = true;
                }
                if (proxy.GunMain5 && GunMain5 != null)
                {
                    GunMain5.enabled = true;
                }
                proxy.GunMain2 = false;
            }
            else if (ChatType == 3)
            {
                if (proxy.GunMain1)
                {
                    GunMain1.enabled = false;
                }
                if (proxy.GunMain2)
                {
                    GunMain2.enabled = true;
                }
                if (proxy.GunMain3)
                {
                    GunMain3.enabled = false;
                }
                if (proxy.GunMain4)
                {
                    GunMain4.enabled = true;
                }
                if (proxy.GunMain5 && GunMain5 != null)
                {
                    GunMain5.enabled = true;
                }
                proxy.GunMain3 = false;
            }
            else if (ChatType == 7)
            {
                if (proxy.GunMain1)
                {
                    GunMain1.enabled = false;
                }
                if (proxy.GunMain2)
                {
                    GunMain2.enabled = true;
                }
                if (proxy.GunMain3)
                {
                    GunMain3.enabled = true;
                }
                if (proxy.GunMain4)
                {
                    GunMain4.enabled = false;
                }
                if (proxy.GunMain5 && GunMain5 != null)
                {
                    GunMain5.enabled = true;
                }
                proxy.GunMain4 = false;
            }
            else if (ChatType == 8)
            {
                if (proxy.GunMain1)
                {
                    GunMain1.enabled = false;
                }
                if (proxy.GunMain2)
                {
                    GunMain2.enabled = true;
                }
                if (proxy.GunMain3)
                {
                    GunMain3.enabled = true;
                }
                if (proxy.GunMain4)
                {
                    GunMain4.enabled = true;
                } 
                if (proxy.GunMain5 && GunMain5 != null)
                {
                    GunMain5.enabled = false;
                }
                proxy.GunMain5 = false;
            }
            GunMain.enabled = false;
        }
        else
        {
            //聊天界面为关闭状态
            if (proxy.GunMain1)
            {
                GunMain1.enabled = false;
            }
            // When collapsed, world messages never raise a badge: the world flag is cleared
            // unconditionally.
            proxy.GunMain1 = false;
            if (!proxy.GunMain1)
            {
                if (proxy.GunMain2)
                {
                    GunMain2.enabled = true;
                }
                if (proxy.GunMain3)
                {
                    GunMain3.enabled = true;
                }
                if (proxy.GunMain4)
                {
                    GunMain4.enabled = true;
                }
                if (proxy.GunMain5 && GunMain5 != null)
                {
                    GunMain5.enabled = true;
                }
                // GunMain1 was just set false, so only channels 2, 3, 7 and 8 can light the
                // collapsed bar badge. The GunMain5 flag counts even without a team tab.
                if (proxy.GunMain1 || proxy.GunMain2 || proxy.GunMain3 || proxy.GunMain4 || proxy.GunMain5)
                {
                    GunMain.enabled = true;
                }            
            }
            
        }
    }

    /// <summary>
    /// 私聊对象
    /// </summary>
    public void SetChatObject(ChatProxy.TChatMsgLK data)
    {
        // The target's name is shown on mInput2's "Name" child. Null shows an underlined prompt
        // instead; otherwise only data.data.user.name is used.
        ChatWhisper = data;
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(mInput2.gameObject, "Name");
        if (data == null)
        {
            label.text = string.Format("[u]{0}", Game.GetLanguageByKey("TelmeLio1015076"));
        }
        else
        {
            label.text = string.Format("[b]{0}", data.data.user.name);
        }
    }
    /// <summary>
    /// 打开聊天面板
    /// </summary>
    public void OpenChat1(int typ)
    {
        // Passing 0 keeps the current channel.
        if (typ != 0)
        {
            ChatType = typ;
        }
        OpenChat();
    }

    /// <summary>
    /// 打开聊天面板
    /// </summary>
    public void OpenChat()
    {
        // The horn marker is hidden and the ticker swapped for the close button. A request for
        // channel 8 without a team tab falls back to world.
        UISprite QueuesTopHornBg = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");
        QueuesTopHornBg.gameObject.SetActive(false);
        CloseBtn.SetActive(true);
        ShowText.SetActive(false);
        if (ChatType == 8 && GunMain5 == null)
        {
            ChatType = 1;
        }
        // SetGunMain runs before the move starts, so it judges open or closed from the position as
        // it is now.
        SetGunMain();
        ClearAllData(ChatType, true);

        // The move from -215 to 475 is started through PlayerShopWnd.AddPanelBoxPosEffect only
        // when the panel is not already at 475.
        if (transform.localPosition.x != 475)
        {
            PlayerShopWnd.AddPanelBoxPosEffect(gameObject, new Vector3(-215f, transform.localPosition.y, transform.localPosition.z),
                                                       new Vector3(475, transform.localPosition.y, transform.localPosition.z));
        }
        GunMain.enabled = false;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo baseInfo = proxy.playerBaseInfo;

        // The guild and camp tabs show only once the player's level reaches function-open entries
        // 7 and 8.
        gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType3").gameObject.SetActive(baseInfo.level >= DBStore.instance.getFunctionOpen(7).OpenLevel);
        gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnType4").gameObject.SetActive(baseInfo.level >= DBStore.instance.getFunctionOpen(8).OpenLevel);

        CampProxy proxyCamp = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        // campID 0 means no camp, and the tab shows a generic label instead of a camp name.
        if (baseInfo.campID != 0)
        {
            gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType4/Label").text = string.Format("[b]{0}", proxyCamp.GetRoleCampName(baseInfo.campID));
        }
        else
        {
            gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType4/Label").text = Game.GetLanguageByKey("CampGrainUI00000026");
        }
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    /// <param name="id">频道类型</param>
    public void ClearAllData(int id, bool bol)
    {
        // All five tab labels are reset to the unselected style before one is highlighted. A
        // missing BtnType5 label is skipped inside SetColorAndScla.
        SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType1/Label"), false);
        SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType2/Label"), false);
        SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType3/Label"), false);
        SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType4/Label"), false);
        SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType5/Label"), false);

        // Channels 1 and 7 type into mInput1, 3 and 8 into mInput3, and 2 into mInput2. Any other
        // id still sets ChatType, but the rows are rebuilt from the previous mChatList.
        ChatType = id;
        if (id == 1)
        {
            mChatList = proxy.GetGSTNotifyChatListAll(id, 1);
            mInput1.gameObject.SetActive(true);
            mInput2.gameObject.SetActive(false);
            mInput3.gameObject.SetActive(false);
            BtnTypeCase.transform.localPosition = BtnType1.transform.localPosition;
            SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType1/Label"), true);
        }
        else if (id == 2)
        {
            mChatList = proxy.GetGSTNotifyChatListAll(id);
            mInput1.gameObject.SetActive(false);
            mInput2.gameObject.SetActive(true);
            mInput3.gameObject.SetActive(false);
            BtnTypeCase.transform.localPosition = BtnType2.transform.localPosition;
            SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType2/Label"), true);
        }
        else if (id == 3)
        {
            mChatList = proxy.GetGSTNotifyChatListAll(id);
            mInput1.gameObject.SetActive(false);
            mInput2.gameObject.SetActive(false);
            mInput3.gameObject.SetActive(true);
            BtnTypeCase.transform.localPosition = BtnType3.transform.localPosition;
            SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType3/Label"), true);
        }
        else if (id == 7)
        {
            mChatList = proxy.GetGSTNotifyChatListAll(id);
            mInput1.gameObject.SetActive(true);
            mInput2.gameObject.SetActive(false);
            mInput3.gameObject.SetActive(false);
            BtnTypeCase.transform.localPosition = BtnType4.transform.localPosition;
            SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType4/Label"), true);
        }
        else if (id == 8)
        {
            // With no team tab the method returns here, after ChatType is already 8 and before the
            // inputs are cleared or the rows rebuilt.
            if (BtnType5 == null)
            {
                return;
            }
            mChatList = proxy.GetGSTNotifyChatListAll(id);
            mInput1.gameObject.SetActive(false);
            mInput2.gameObject.SetActive(false);
            mInput3.gameObject.SetActive(true);
            BtnTypeCase.transform.localPosition = BtnType5.transform.localPosition;
            SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType5/Label"), true);
        }
        // bol clears all three inputs, not just the visible one.
        if (bol)
        {
            mInput1.value = string.Empty;
            mInput2.value = string.Empty;
            mInput3.value = string.Empty;
        }
        // The channel and list must be set before this, since the rebuild reads ChatType and
        // mChatList.
        InitPropsList(false);
    }

    /// <summary>
    /// 初始化大厅道具显示
    /// </summary>
    void InitPropsList(bool bol)
    {
        if (ChatType == 7)
        {
            // Example: ChatBaseDic entry 7 = 5 with HaveChatTime 3 gives mFree 2. The camp channel
            // uses entry 19 and HavecChatTime instead.
            mFree = DBStore.instance.ChatBaseDic()[19].Value - (int)proxy.HavecChatTime;
        }
        else
        {
            mFree = DBStore.instance.ChatBaseDic()[7].Value - (int)proxy.HaveChatTime;
        }

        num = mChatList.Count;
        // The current scroll position is captured before the old rows are destroyed.
        OldTran = wrap.transform.parent.localPosition;
        OldOffset = wrap.transform.parent.GetComponent<UIPanel>().clipOffset;

        // Removing an active SpringPanel stops a spring animation from moving the panel while its
        // rows are replaced.
        if (wrap.transform.parent.GetComponent<SpringPanel>() != null)
        {
            Destroy(wrap.transform.parent.GetComponent<SpringPanel>());
        }
        // All old rows are destroyed and rebuilt from scratch; the template is a sibling of wrap,
        // so it is not destroyed.
        PublicFunction.DestoryTargeAllChildren(wrap.gameObject);
        Transform trans = PublicFunction.GetComponentByLocalPath<Transform>(wrap.transform.parent.gameObject, "Item");
        GameObject rowTemplate = trans.gameObject;

        // Row i sits at y = 200 - 100*i - extraHeight. extraHeight adds 20 for each text line
        // beyond the first in earlier rows. Example: row 0's text prints 60 high, (60/20 - 1) = 2
        // lines, extra 40, so row 1 lands at 200 - 100 - 40 = 60.
        int extraHeight = 0;
        for (int i = 0; i < num; i++)
        {
            GameObject row = Instantiate(rowTemplate) as GameObject;
            row.transform.parent = wrap.gameObject.transform;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = new Vector3(0f, 200 - (i * 100) - extraHeight, 0f);
            // The name is the index into mChatList. The BtnGoing and BtnIcon handlers parse it
            // back from the third ancestor of the clicked object.
            row.name = i.ToString();
            InitItemDataMain(row, i);

            UILabel textLabel = PublicFunction.GetComponentByLocalPath<UILabel>(row.gameObject, "Buy/Text");
            // The division truncates: a height of 50 gives 1.5, then 1, so only 20 is added.
            if ((int)(((textLabel.printedSize.y / 20 - 1)))>0)
            {
                extraHeight += (int)((textLabel.printedSize.y / 20 - 1)) * 20;
            }
        }
       
        // InitFand waits a frame and then cycles the container's active state after the new rows
        // exist.
        StartCoroutine(InitFand());
        // The cost text only applies to world and camp. With free sends left it shows the count;
        // otherwise it shows the price from ChatBaseDic entry 8 (world) or 20 (camp) with the
        // currency icon.
        if (ChatType == 1 || ChatType == 7)
        {
            if (mFree > 0)
            {
                GoldText.text = string.Format(Game.GetLanguageByKey("CharUI1000005"), mFree);
                GoldPic.enabled = false;
            }
            else
            {
                if (ChatType == 1)
                {
                    GoldText.text = string.Format("[b]{0}    ", DBStore.instance.ChatBaseDic()[8].Value);
                }
                else if (ChatType == 7)
                {
                    GoldText.text = string.Format("[b]{0}    ", DBStore.instance.ChatBaseDic()[20].Value);
                }
                GoldPic.enabled = true;
            }

        }

        // With four rows or fewer the scroll view is disabled, so the short list cannot be
        // dragged.
        if (num <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// 初始化wrap里面的东西
    /// </summary>
    IEnumerator InitFand()
    {
        // In a Unity coroutine, yielding a non-null value resumes on the next frame.
        yield return 1;
        wrap.gameObject.SetActive(false);
        wrap.gameObject.SetActive(true);
    }

    void InitItemDataMain(GameObject item, int index)
    {
        // The row is filled in steps: team link text, colour by type, voice layout, go button,
        // timestamp, avatar, name block, then click wiring.
        ChatProxy.TChatMsgLK data = mChatList[index];
        UISprite Voice = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Voice");
        UISprite VoiceBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Voice/VoiceBg");
        Voice.gameObject.SetActive(false);
        UISprite red = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Red");
        red.gameObject.SetActive(false);
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Name");
        UILabel text = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Text");
        UILabel time = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Time");
        UISprite vipbg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Sprite");
        UILabel vip = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Name/Vip");
        UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Icon");

        UISprite Bg2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Text/Bg2");
        Bg2.enabled = true;

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo baseInfo = playerProxy.playerBaseInfo;

        // Expands team links as setShowTexts does, but assigns the result to data.data.text, so
        // later code in this method and later readers of the message see the expanded text.
        if (data.data.text.IndexOf("[/url]!") > -1)
        {
            string goalString = data.data.text.Replace("[url=", string.Empty).Replace("][/url]!", string.Empty);
            string[] totalString = goalString.Split('%');

            if (totalString.Length > 1)
            {
                if (totalString[0] == 101.ToString())
                {
                    if (totalString.Length >= 5)
                    {
                        int levelId, count, itemId;
                        if (int.TryParse(totalString[2], out levelId) && int.TryParse(totalString[3], out count) && int.TryParse(totalString[4], out itemId) && DBStore.instance.TeamChallengeLevelDic().ContainsKey(levelId))
                        {
                            TeamChallengeLevel pq = DBStore.instance.TeamChallengeLevelDic()[levelId];
                            string str;
                            if (itemId > 0)
                            {
                                str = string.Format("[b]【{0}】{1}", Game.GetLanguageByKey(DBStore.instance.getItem(itemId).ItemName), Game.GetLanguageByKey(pq.Name));
                            }
                            else
                            {
                                str = Game.GetLanguageByKey(pq.Name);
                            }

                            data.data.text = string.Format(Game.GetLanguageByKey("TeamChallenge00001"), goalString, str, count);
                        }
                        else
                        {
                            Debug.LogWarning("副本id异常 =" + totalString[2]);
                        }
                    }
                    else
                    {
                        Debug.LogWarning("副本超链接数据异常 =" + totalString.Length);
                    }
                }
                else
                {
                    Debug.LogWarning("超链接类型异常 =" + totalString[0]);
                }
            }
        }

        // System types 4, 9 and 997 to 999 use the dark text colour 4f392b; player messages use
        // BB8D5C.
        if (data.Type == 4 || data.Type == 998 || data.Type == 999 || data.Type == 997 || data.Type == 9)
        {
            text.text = string.Format("[b][4f392b]{0}", data.data.text);
        }
        else
        {
            text.text = string.Format("[b][BB8D5C]{0}", data.data.text);
        }

        // Voice text splits on '%' into 4 fields, or 5 with a caption in field 4. The horn marker
        // moves onto this row when field 3 equals the id the proxy is playing.
        int voiceIndex = data.data.text.IndexOf("[lyky");
        if (voiceIndex > -1)
        {
            string[] tostring = data.data.text.Split('%');
            long voiceId;
            if (tostring.Length == 4 || tostring.Length == 5)
            {
                UISprite QueuesTopHornBg = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");

                // The marker is placed on the Voice sprite and then shifted 62 units left in local
                // space.
                if (proxy.Playingbuyid == tostring[3])
                {
                    QueuesTopHornBg.transform.position = new Vector3(Voice.transform.position.x, Voice.transform.position.y, Voice.transform.position.z);
                    QueuesTopHornBg.transform.localPosition -= new Vector3(62, 0f, 0f);
                }
                // The horn background sprite differs for the player's own voice messages (bol) and
                // everyone else's; the row's own background is the same in both cases.
                if (!data.bol)
                {
                    UISprite VoiceBg1 = PublicFunction.GetComponentByLocalPath<UISprite>(QueuesTopHornBg.transform.gameObject, "VoiceBg");
                    VoiceBg1.spriteName = "SG_UI_BChat_talk0";
                    VoiceBg.spriteName = "SG_UI_BChat_talk0";
                }
                else
                {
                    UISprite VoiceBg1 = PublicFunction.GetComponentByLocalPath<UISprite>(QueuesTopHornBg.transform.gameObject, "VoiceBg");
                    VoiceBg1.spriteName = "SG_UI_BChat_talk";
                    VoiceBg.spriteName = "SG_UI_BChat_talk0";

                }
            }
            // Field 1 is the duration in seconds and field 3 the voice id. The red dot marks voice
            // from others whose id has not been requested yet (an id that is not a number never is).
            if (tostring.Length == 4)
            {
                //有语音
                text.text = "[b]          " + tostring[1] + "s       ";
                Voice.gameObject.SetActive(true);
                //添加未播放的字段,检测用
                if ((!long.TryParse(tostring[3], out voiceId) || !proxy.mHaveRequestList.ContainsKey(voiceId)) && !data.bol)
                {
                    red.gameObject.SetActive(true);
                }
            }
            else if (tostring.Length == 5)
            {
                if ((!long.TryParse(tostring[3], out voiceId) || !proxy.mHaveRequestList.ContainsKey(voiceId)) && !data.bol)
                {
                    red.gameObject.SetActive(true);
                }
                //有语音
                text.text = "[b]          " + tostring[1] + "s        ";
                Voice.gameObject.SetActive(true);

                // The caption follows the duration. Bg2 is placed below the text at y = -9 minus
                // its printed height with the caption included, and then the last character of the
                // label is removed.
                text.text = string.Format("{0}{1}", text.text, tostring[4]);
                Bg2.transform.localPosition = new Vector3(260, -9 - text.printedSize.y, 0);
                text.text = text.text.Substring(0, text.text.Length - 1);
            }
            
            
        }
         else
        {
            Console.Write("未找到");
        }

        // Only types 998 and 999 get the go button handled by the BtnGoing branch.
        if (data.Type == 998 || data.Type == 999)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy/BtnGoing").gameObject.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Buy/BtnGoing").gameObject.SetActive(false);
        }

        // stime goes through CommonDefine.SeverTimeCDate and prints as yyyy/MM/dd HH:mm:ss.
        DateTime sendTime = CommonDefine.SeverTimeCDate(data.data.stime);
        time.text = sendTime.ToString("yyyy/MM/dd HH:mm:ss");


        // A child of Icon named "BtnIcon" from an earlier fill is passed to GetIconByKey for
        // reuse; otherwise null is passed. System rows get a fixed item icon, and player rows the
        // hero icon from user.tid.
        bool reused = false;
        GameObject icon = null;
        Transform trans = Icon.transform;
        for (int j = 0; j < trans.childCount; j++)
        {
            GameObject child = trans.GetChild(j).gameObject;
            if (child.name == "BtnIcon")
            {
                if (data.Type == 4 || data.Type == 998 || data.Type == 999 || data.Type == 997 || data.Type == 9)
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, 40000032, IconType.ItemIcon, 20, IconSize.Thick);
                }
                else
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, (int)data.data.user.tid, IconType.HeroIcon, 20, IconSize.Thick);
                }
                reused = true;
            }
        }


        if (!reused)
        {
            if (data.Type == 4 || data.Type == 998 || data.Type == 999 || data.Type == 997 || data.Type == 9)
            {
                icon = Game.GetResourceManager().GetIconByKey(icon, 40000032, IconType.ItemIcon, 20, IconSize.Thick);
            }
            else
            {
                icon = Game.GetResourceManager().GetIconByKey(icon, (int)data.data.user.tid, IconType.HeroIcon, 20, IconSize.Thick);
            }
        }
        icon.transform.parent = Icon.transform;
        icon.transform.localPosition = new Vector3(0f, 0f, 0f);
        icon.transform.localScale = new Vector3(1f, 1f, 1f);
        // The name "BtnIcon" sends clicks on the avatar to the avatar branch of DealClickUIButton
        // and lets the next fill find it.
        icon.name = "BtnIcon";

        // Player rows also get the sender's portrait and title from user.tid and user.tetile.
        if (data.Type != 4 && data.Type != 998 && data.Type != 999 && data.Type != 997 && data.Type != 9)
        {
            icon.GetComponent<UIIconManager>().SetPlayerIcon((int)data.data.user.tid, (int)data.data.user.tetile);
        }


        // In the whisper channel the player's own messages (bol) are right-aligned, with the
        // avatar, VIP background and tag hidden and the other bubble sprite. Messages from others
        // are left-aligned with avatar.
        if (ChatType == 2)
        {
            vip.gameObject.SetActive(false);
            vip.text = null;
            if (data.bol)
            {
                name.pivot = UIWidget.Pivot.Right;
                name.alignment = NGUIText.Alignment.Right;
                text.alignment = NGUIText.Alignment.Right;
                name.gameObject.GetComponent<BoxCollider>().center = new Vector3(-140f, 0, 0);
                time.transform.localPosition = new Vector3(0f, time.transform.localPosition.y, time.transform.localPosition.z);
                Bg2.spriteName = "SG2_UI_BChat_duihuakuang2";
                name.transform.localPosition = new Vector3(310f, name.transform.localPosition.y, 0f);
                vipbg.gameObject.SetActive(false);
                icon.transform.parent.gameObject.SetActive(false);
                name.text = string.Format(Game.GetLanguageByKey("TelmeLio1015013"), data.data.user.id, data.data.user.name);
            }
            else
            {
                name.pivot = UIWidget.Pivot.Left;
                name.alignment = NGUIText.Alignment.Left;
                text.alignment = NGUIText.Alignment.Left;
                name.gameObject.GetComponent<BoxCollider>().center = new Vector3(140f, 0, 0);
                time.transform.localPosition = new Vector3(327f, time.transform.localPosition.y, time.transform.localPosition.z);
                Bg2.spriteName = "SG2_UI_BChat_duihuakuang1";

                name.transform.localPosition = new Vector3(-240f, name.transform.localPosition.y, 0f);
                vipbg.gameObject.SetActive(true);
                icon.transform.parent.gameObject.SetActive(true);
                name.text = string.Format(Game.GetLanguageByKey("TelmeLio1015014"), data.data.user.id, data.data.user.name);
            }
        }
        else
        {
            // Outside whispers every row is left-aligned.
            name.pivot = UIWidget.Pivot.Left;
            name.alignment = NGUIText.Alignment.Left;
            text.alignment = NGUIText.Alignment.Left;
            name.gameObject.GetComponent<BoxCollider>().center = new Vector3(140f, 0, 0);
            time.transform.localPosition = new Vector3(327f, time.transform.localPosition.y, time.transform.localPosition.z);
            Bg2.spriteName = "SG2_UI_BChat_duihuakuang1";
            // System rows show a fixed name, CharUI1000020 for types 997 to 999 and CharUI1000004
            // for 4 and 9, and hide the bubble.
            if (data.Type == 4 || data.Type == 998 || data.Type == 999 || data.Type == 997 || data.Type == 9)
            {
                vipbg.gameObject.SetActive(true);
                icon.transform.parent.gameObject.SetActive(true);
                vip.gameObject.SetActive(false);
                name.transform.localPosition = new Vector3(-240f, name.transform.localPosition.y, 0f);
                vip.text = null;
                if (data.Type == 998 || data.Type == 999 || data.Type == 997)
                {
                    name.text = Game.GetLanguageByKey("CharUI1000020");
                }
                else
                {
                    name.text = Game.GetLanguageByKey("CharUI1000004");
                }
                Bg2.enabled = false;
            }
            else
            {
                vip.gameObject.SetActive(false);
                name.transform.localPosition = new Vector3(-240f, name.transform.localPosition.y, 0f);
                vipbg.gameObject.SetActive(true);
                icon.transform.parent.gameObject.SetActive(true);
                // A VIP level above 0 shows "V{level}" and shifts the name from x -240 to -200 to
                // make room.
                if (data.data.user.vipLevel > 0)
                {
                    vip.gameObject.SetActive(true);
                    name.transform.localPosition = new Vector3(-200f, name.transform.localPosition.y, 0f);
                    vip.text = string.Format("V{0}", data.data.user.vipLevel);
                }
                else
                {
                    vip.text = null;
                }
                // The name is wrapped in a url whose value is the sender's user id, which the
                // "Name" click branch can read back.
                name.text = string.Format("[b][7B6859][url={0}][D2B079]{1}[-][/url] ", data.data.user.id, data.data.user.name);
            }
        }
        if (data.Type == 7)
        {
            name.text = string.Format("{0}", name.text);
        }


        // Rows get only the click handler, so the press and drag handlers from Start do not apply
        // to row colliders.
        BoxCollider[] all = item.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in all)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            listener.onClick = DealClickUIButton;
        }
    }

    string SetTime(uint NowTime, uint SendTime)
    {
        uint elapsed = NowTime - SendTime;
        string data = null;
        if (elapsed < 60)
        {
            data = string.Format(Game.GetLanguageByKey("TelmeLio1015015"));
        }
        else if (elapsed < 3600)
        {
            data = string.Format(Game.GetLanguageByKey("TelmeLio1015016"), (elapsed % 60));
        }
        else if (elapsed < 43200)
        {
            data = string.Format(Game.GetLanguageByKey("TelmeLio1015017"), (elapsed % 3600));
        }
        else
        {
            data = string.Format(Game.GetLanguageByKey("TelmeLio1015018"), (elapsed % 43200));
        }

        return data;
    }

    GameObject SetPic(UnityEngine.GameObject parent, uint id, int depth, int campTitle, int star, int grade, int level, uint evolveid, uint awakeLv, uint armsLv)
    {
        bool reused = false;
        GameObject icon = null;
        Transform trans = parent.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject child = trans.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(child, (int)id, IconType.HeroIcon, depth, IconSize.Fine);
                reused = true;
            }
        }
        if (!reused)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)id, IconType.HeroIcon, depth, IconSize.Fine);
        }
        icon.transform.parent = parent.transform;
        icon.transform.localPosition = new Vector3(0f, 0f, 0f);
        icon.transform.localScale = new Vector3(1f, 1f, 1f);
        icon.name = "BtnIcon";
        icon.GetComponent<BoxCollider>().enabled = false;

        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)id, campTitle);
        icon.GetComponent<UIIconManager>().SetStar(star);
        icon.GetComponent<UIIconManager>().SetItemIconLv(level.ToString());
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)evolveid);
        icon.GetComponent<UIIconManager>().SetHeroAwake((int)awakeLv);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int)id, (int)armsLv);

        return icon;
    }

    void SendReqChatCode()
    {


        // Runs from the paid world confirmation. It checks the diamond balance against ChatBaseDic
        // entry 8, records the diamond use, and sends mInput1 on channel 1. The input is not
        // cleared here.
        if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, DBStore.instance.ChatBaseDic()[8].Value))
        {
            return;
        }
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.WOLRD_SPEAK, 1, DBStore.instance.ChatBaseDic()[8].Value, 0);
        proxy.SendReqChat(mInput1.value, (ushort)1);
    }

    void SendReqChatCodecamp()
    {


        // The camp counterpart, using entry 20 and channel 7. It also restarts the cooldown at
        // confirm time.
        if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, DBStore.instance.ChatBaseDic()[20].Value))
        {
            return;
        }
        ChatCD = 1;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.WOLRD_SPEAK, 1, DBStore.instance.ChatBaseDic()[20].Value, 0);
        proxy.SendReqChat(mInput1.value, (ushort)7);
    }
    void InitDataChatSignSet()
    {
        // Each of the four ticker filters shows the lock sprite when its static ChatProxy flag is
        // on and the unlock sprite when it is off. The flags are static, so they outlive this
        // panel.
        UISprite btnset1 = PublicFunction.GetComponentByLocalPath<UISprite>(mPanelSet.gameObject, "BtnSet1");
        UISprite btnset2 = PublicFunction.GetComponentByLocalPath<UISprite>(mPanelSet.gameObject, "BtnSet2");
        UISprite btnset3 = PublicFunction.GetComponentByLocalPath<UISprite>(mPanelSet.gameObject, "BtnSet3");
        UISprite btnset4 = PublicFunction.GetComponentByLocalPath<UISprite>(mPanelSet.gameObject, "BtnSet4");

        if (ChatProxy.mChatSign1)
        {
            btnset1.spriteName = "SG_UI_BEquip_lock";
        }
        else
        {
            btnset1.spriteName = "SG_UI_BEquip_Unlock";
        }
        if (ChatProxy.mChatSign2)
        {
            btnset2.spriteName = "SG_UI_BEquip_lock";
        }
        else
        {
            btnset2.spriteName = "SG_UI_BEquip_Unlock";
        }
        if (ChatProxy.mChatSign3)
        {
            btnset3.spriteName = "SG_UI_BEquip_lock";
        }
        else
        {
            btnset3.spriteName = "SG_UI_BEquip_Unlock";
        }
        if (ChatProxy.mChatSign4)
        {
            btnset4.spriteName = "SG_UI_BEquip_lock";
        }
        else
        {
            btnset4.spriteName = "SG_UI_BEquip_Unlock";
        }
    }

    /// <summary>
    /// 录音
    /// </summary>
    void OpenVoice()
    {
        Debug.Log("开始录音");
    }

    long Voicetesttebutdy = 0;
    int Voicelong = 0;
    void EndVoice(bool bol)
    {
        
    }

    float Dragdata = 0;
    float Dragdatax = 0;
    float Dragtime = 0;

    /// <summary>
    /// 按下事件入口
    /// </summary>
    /// <param name="clickBtn"></param>
    /// <param name="state"></param>
    void DealPressUIButton(GameObject clickBtn, bool state)
    {
        // Both mic buttons check level (ChatBaseDic entry 6) and channel rules before touching
        // press state. A failed check plays the error sound and returns, so neither press nor
        // release is recorded.
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo baseInfo = playerProxy.playerBaseInfo;
        if (clickBtn.name.Equals("BtnMic"))//语音
        {
            if (baseInfo.level < DBStore.instance.ChatBaseDic()[6].Value)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(ErrorDebugChannel, string.Format(Game.GetLanguageByKey("CharUI1000008"), DBStore.instance.ChatBaseDic()[6].Value));
                return;
            }
            else if (ChatType == 2)
            {
                // Whisper voice needs a target who is not on the blacklist and is not the player;
                // the self case returns with only the error sound.
                if (ChatWhisper != null)
                {
                    for (int i = 0; i < proxy.GetBlackNameList().Count; i++)
                    {
                        if (proxy.GetBlackNameList()[i].id == ChatWhisper.data.user.id)
                        {
                            Game.GetAudioManager().PlayUIAudio(1002);
                            Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000017"));
                            return;
                        }
                    }
                    if (ChatWhisper.data.user.id == baseInfo.userID)
                    {
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("TelmeLio1015040"));
                    return;
                }
            }
            else if (ChatType == 3)
            {
                // Guild voice needs function-open level 7 and leagueID > 0. Camp voice needs level
                // 8 and campID > 0.
                if (baseInfo.level < DBStore.instance.getFunctionOpen(7).OpenLevel)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xD103"));
                    return;
                }

                if (baseInfo.leagueID <= 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000007"));
                    return;
                }
            }
            else if (ChatType == 7)
            {
                if (baseInfo.level < DBStore.instance.getFunctionOpen(8).OpenLevel)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xD103"));
                    return;
                }
                if (baseInfo.campID <= 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xC401"));
                    return;
                }
            }


            // A press arms the hold timer at 1.5, and Update starts recording when it reaches 2.
            if (state)
            {
                Debug.Log("按下");
                Dragdata = 0;
                Dragdatax = 0;
                Dragtime = 1.5f;
            }
            else
            {
                // Dragtime between 0 and 2 means the button was released before recording began.
                // Once recording starts, Update zeroes Dragtime, so a later release takes the
                // branch that ends recording.
                if (Dragtime < 2 && Dragtime != 0)
                {
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("TelmeLio1015039"));
                }
                //录音结束
                else if (mPanelVoice.gameObject.activeSelf && times != 0)
                {
                    EndVoice(true);
                }

                Dragdata = 0;
                Dragdatax = 0;
                Dragtime = 0;
                times = 0;
                mPanelVoice.gameObject.SetActive(false);

            }
        }

        // The guild mic records to the guild channel from any tab: the press turns the panel to
        // the guild tab (ChatType 3), keeping what is typed.
        if (clickBtn.name.Equals("BtnMic1"))//部门语音
        {

            // For this button the league check comes before the unlock-level check, the reverse of
            // BtnMic's guild case, so a player with neither sees the league tip.
            if (baseInfo.level < DBStore.instance.ChatBaseDic()[6].Value)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(ErrorDebugChannel, string.Format(Game.GetLanguageByKey("CharUI1000008"), DBStore.instance.ChatBaseDic()[6].Value));
                return;
            }
                if (baseInfo.leagueID <= 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000007"));
                    return;
                }
                if (baseInfo.level < DBStore.instance.getFunctionOpen(7).OpenLevel)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xD103"));
                    return;
                }
            if (state)
            {
                ClearAllData(3, false);
                Debug.Log("按下");
                Dragdata = 0;
                Dragdatax = 0;
                Dragtime = 1.5f;
            }
            else
            {
                //录音结束
                if (Dragtime < 2 && Dragtime != 0)
                {
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("TelmeLio1015039"));
                }
                else if (mPanelVoice.gameObject.activeSelf && times != 0)
                {
                    EndVoice(true);
                }

                Dragdata = 0;
                Dragdatax = 0;
                Dragtime = 0;
                times = 0;
                mPanelVoice.gameObject.SetActive(false);

            }
        }
    }

    void SendVoice()
    {
    }

    void SendVoice(float s)
    {
    }

    /// <summary>
    /// 拖动关闭
    /// </summary>
    /// <param name="clickBtn"></param>
    /// <param name="delta"></param>
    void DealDragUIButton(GameObject clickBtn, Vector2 delta)
    {

        // Drag totals build up from the press. Once either axis passes 120 while the voice panel
        // is shown, the panel is hidden and EndVoice gets false instead of the true used on a
        // normal end. Example: y drags of 50, 40 and 35 total 125 and cancel.
        if (clickBtn.name.Equals("BtnMic"))
        {
            Dragdata += delta.y;
            Dragdatax += delta.x;
            // Before recording starts the panel is hidden, so drags only add to the totals, which
            // reset on press, release or cancel.
            if (Math.Abs(Dragdata) > 120 || Math.Abs(Dragdatax) > 120)
            {
                if (mPanelVoice.gameObject.activeSelf)
                {
                    Debug.Log("移动关闭");
                    Dragdata = 0;
                    Dragdatax = 0;
                    mPanelVoice.gameObject.SetActive(false);
                    EndVoice(false);
                }
            }
        }

        if (clickBtn.name.Equals("BtnMic1"))
        {
            Dragdata += delta.y;
            Dragdatax += delta.x;
            if (Math.Abs(Dragdata) > 120 || Math.Abs(Dragdatax) > 120)
            {
                if (mPanelVoice.gameObject.activeSelf)
                {
                    Debug.Log("移动关闭");
                    Dragdata = 0;
                    Dragdatax = 0;
                    mPanelVoice.gameObject.SetActive(false);
                    EndVoice(false);
                }
            }
        }

    }


    void DealClickUIButton(GameObject clickBtn)
    {
        #region 关闭




        // CloseBtn1 is checked in its own if, so the else-if chain below still runs for it but
        // matches nothing. The world channel opens the gift window with record type 0, every other
        // channel with 1.
        if (clickBtn.name.Equals("CloseBtn1"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            if (ChatType == 1)
            {
                VIPProxy.mRewardRecordType = 0;
            }
            else
            {
                VIPProxy.mRewardRecordType = 1;
            }
            Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true);
            InitTranSize();
        }

        // From here on a single else-if chain matches one name per click.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);


            // Closing only acts when the panel is open. It moves the panel back to -215, swaps the
            // close button for the ticker and clears the inputs.
            if (gameObject.transform.localPosition.x >= 475)
            {
                PlayerShopWnd.AddPanelBoxPosEffect(gameObject, new Vector3(475f, transform.localPosition.y, transform.localPosition.z),
                                                       new Vector3(-215, transform.localPosition.y, transform.localPosition.z));
                CloseBtn.SetActive(false);
                ShowText.SetActive(true);

                mInput1.value = string.Empty;
                mInput2.value = string.Empty;
                mInput3.value = string.Empty;
                InitTranSize();
            }
        }
        else if (clickBtn.name.Equals("BtnGoing"))
        {
          
            // The go button slides the panel closed after its action, except when a guild notice
            // is blocked by level.
            Game.GetAudioManager().PlayUIAudio(1001);
            //1前往
            int index = 0;
            // If the row name fails to parse, index stays 0 and the first message is used.
            int.TryParse(clickBtn.transform.parent.parent.parent.name, out index);
            if (mChatList[index].Type == 999)
            {
                PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                // For type 999 the guild windows open only when the player level reaches the
                // GUILD_OPTEN value from the guild base table. Otherwise a lock tip shows and the
                // method returns before closing.
                if (proxy.level < int.Parse(DBStore.instance.getGuildBase((int)UserTypeLVbase.GUILD_OPTEN).Value))
                {
                    //notify
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("SystemLockCode1000001", 
                        DBStore.instance.getGuildBase((int)UserTypeLVbase.GUILD_OPTEN).Value, Game.GetLanguageByKey("GuildHallUI0032")));
                    return;
                }
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
                Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME, true, true);
            }
            PlayerShopWnd.AddPanelBoxPosEffect(gameObject, new Vector3(475f, transform.localPosition.y, transform.localPosition.z),
                                                       new Vector3(-215, transform.localPosition.y, transform.localPosition.z));
            CloseBtn.SetActive(false);
            ShowText.SetActive(true);

            mInput1.value = string.Empty;
            mInput2.value = string.Empty;
            mInput3.value = string.Empty;
        }
        else if (clickBtn.name.Equals("BtnIcon"))//头像点击
        {
            // Clicking an avatar opens the player info window and requests that user's data,
            // skipping types 4, 998 and 999 and the player's own messages.
            Game.GetAudioManager().PlayUIAudio(1001);
            //打开玩家详细信息

            int index = 0;
            int.TryParse(clickBtn.transform.parent.parent.parent.name, out index);
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo csd = playerProxy.playerBaseInfo;
            if (mChatList[index].Type != 4 && mChatList[index].Type != 998 && mChatList[index].Type != 999)
            {
                if (mChatList[index].data.user.id != csd.userID)
                {
                    PlayerRPGWnd.isOpenChat = true;
                    Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true);
                    proxy.SendReqChatInfo(mChatList[index].data.user.id);
                }

            }
            
        }
        else if (clickBtn.name.Equals("No"))
        {
          
            Game.GetAudioManager().PlayUIAudio(700007);
            // The buy panel is hidden by moving it to y = 5000, not by deactivating it, and "Yes1"
            // and "Yes2" move it the same way.
            mPanelBuy.transform.localPosition = new Vector3(mPanelBuy.transform.localPosition.x, 5000, mPanelBuy.transform.localPosition.z);
        }
            //私聊玩家
        else if (clickBtn.name.Equals("Yes1"))
        {
            // Whispers the player in proxy.mRPGData, the last user whose info was loaded. The
            // blacklist check runs before the level check.
            mPanelBuy.transform.localPosition = new Vector3(mPanelBuy.transform.localPosition.x, 5000, mPanelBuy.transform.localPosition.z);
            for (int i = 0; i < proxy.GetBlackNameList().Count; i++)
            {
                if (proxy.GetBlackNameList()[i].id == proxy.mRPGData.user.id)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000017"));
                    return;
                }
            }
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo baseInfo = playerProxy.playerBaseInfo;
            if (baseInfo.level >= DBStore.instance.ChatBaseDic()[6].Value)
            {
                // ChatType is set before ClearAllData(true) so the rebuild lands on the whisper
                // channel; the target is then set from mRPGData's user.
                ChatType = 2;
                SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType1/Label"), false);
                SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType3/Label"), false);
                SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType2/Label"), true);
                SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType4/Label"), false);
                SetColorAndScla(gameObject.GetComponentByLocalPath<UILabel>("PanelBg/BtnType5/Label"), false);
                ClearAllData(true);
                ChatProxy.TChatMsgLK data = new ChatProxy.TChatMsgLK();
                data.data = new TChatMsg();
                data.data.user = proxy.mRPGData.user;
                SetChatObject(data);
                Game.GetAudioManager().PlayUIAudio(1001);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(ErrorDebugChannel, string.Format(Game.GetLanguageByKey("CharUI1000008"), DBStore.instance.ChatBaseDic()[6].Value));
            }

        }
             
        else if (clickBtn.name.Equals("Yes2"))
        {
            // Adds the user in mRPGData to the blacklist unless already there; in that case it
            // shows CharUI1000016 and returns.
            mPanelBuy.transform.localPosition = new Vector3(mPanelBuy.transform.localPosition.x, 5000, mPanelBuy.transform.localPosition.z);
            for (int i = 0; i < proxy.GetBlackNameList().Count; i++)
            {
                if (proxy.GetBlackNameList()[i].id == proxy.mRPGData.user.id)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000016"));
                    return;
                }
            }

                Game.GetAudioManager().PlayUIAudio(1001);
                proxy.SendReqAddBlack(proxy.mRPGData.user.id);
               
        }
        #endregion
        #region 页签选择
        else if (clickBtn.name.Equals("BtnType1"))
        {
            // Clicking the tab that is already active does nothing. BtnType4 maps to channel 7 and
            // BtnType5 to 8.
            if (ChatType == 1)
            {
                return;
            }
            OnClickType1();
            InitTranSize();
        }
        else if (clickBtn.name.Equals("BtnType2"))
        {
            if (ChatType == 2)
            {
                return;
            }
            // Switching to whispers by tab also clears the whisper target.
            OnClickType2();
            SetChatObject(null);
            InitTranSize();
        }
        else if (clickBtn.name.Equals("BtnType3"))
        {
            if (ChatType == 3)
            {
                return;
            }
            OnClickType3();
            InitTranSize();
        }
        else if (clickBtn.name.Equals("BtnType4"))
        {
            if (ChatType == 7)
            {
                return;
            }
            OnClickType4();
            InitTranSize();
        }
        else if (clickBtn.name.Equals("BtnType5"))
        {
            if (ChatType == 8)
            {
                return;
            }
            OnClickType5();
            InitTranSize();
        }
        #endregion
        #region 页面设置
        else if (clickBtn.name.Equals("BtnSetUp"))
        {
            // Filter toggles only change the static flags. The ticker is rebuilt from them when
            // the settings panel is closed.
            mPanelSet.transform.position = Vector3.zero;
            mPanelSet.SetActive(true);
            InitDataChatSignSet();
        }
        else if (clickBtn.name.Equals("BtnCloseSet"))
        {
            // Closing settings rebuilds the ticker and list and clears all inputs.
            mPanelSet.SetActive(false);
            ClearAllData(true);
        }
        else if (clickBtn.name.Equals("BtnSet1"))
        {
            // Each BtnSet button flips one filter and redraws the four lock sprites.
            if (ChatProxy.mChatSign1)
            {
                ChatProxy.mChatSign1 = false;
            }
            else
            {
                ChatProxy.mChatSign1 = true;
            }
            InitDataChatSignSet();
        }
        else if (clickBtn.name.Equals("BtnSet2"))
        {
            if (ChatProxy.mChatSign2)
            {
                ChatProxy.mChatSign2 = false;
            }
            else
            {
                ChatProxy.mChatSign2 = true;
            }
            InitDataChatSignSet();
        }
        else if (clickBtn.name.Equals("BtnSet3"))
        {
            if (ChatProxy.mChatSign3)
            {
                ChatProxy.mChatSign3 = false;
            }
            else
            {
                ChatProxy.mChatSign3 = true;
            }
            InitDataChatSignSet();
        }
        else if (clickBtn.name.Equals("BtnSet4"))
        {
            if (ChatProxy.mChatSign4)
            {
                ChatProxy.mChatSign4 = false;
            }
            else
            {
                ChatProxy.mChatSign4 = true;
            }
            InitDataChatSignSet();
        }
        #endregion
        else if (clickBtn.name.Equals("BtnSend"))//发送
        {
            // A send needs player level at least ChatBaseDic entry 6. Then come the byte length
            // check, the cooldown, and a per-channel check of the input that channel uses.
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo baseInfo = playerProxy.playerBaseInfo;
            if (baseInfo.level >= DBStore.instance.ChatBaseDic()[6].Value)
            {
                // Length is counted in bytes of the platform default encoding, so multibyte text
                // reaches the config 1 limit sooner. The check reads the input of the channel shown:
                // mInput2 for whispers, mInput3 for guild and team, mInput1 for world and faction.
                string text = ChatType == 2 ? mInput2.value : (ChatType == 3 || ChatType == 8) ? mInput3.value : mInput1.value;
                if (Encoding.Default.GetBytes(text).Length > DBStore.instance.ChatBaseDic()[1].Value)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xD104"));
                    return;
                }
                // A send while ChatCD is above 0 shows a tip and does not restart the cooldown.
                if (ChatCD > 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xD106"));
                    return;
                }
                // The cooldown starts here, before the per-channel checks, so it runs for every
                // attempt that reaches this line.
                ChatCD = 1;
                if (ChatType == 1 && mInput1.value != string.Empty)
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    // With no free world sends left, a confirmation shows the price from entry 8,
                    // and SendReqChatCode sends only if the player confirms.
                    if (mFree <= 0)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(String.Format(Game.GetLanguageByKey("CharUI1000015"), DBStore.instance.ChatBaseDic()[8].Value),
                        SendReqChatCode, null, null);
                        return;
                    }
                    else
                    {
                        proxy.SendReqChat(mInput1.value, (ushort)1);
                        mInput1.value = string.Empty;
                        mInput2.value = string.Empty;
                        mInput3.value = string.Empty;
                    }

                }
                else if (ChatType == 2 && mInput2.value != string.Empty)
                {
                    // A whisper needs a target that is not blacklisted and is not the player; the
                    // self case logs and returns without a tip.
                    if (ChatWhisper != null)
                    {
                        for (int i = 0; i < proxy.GetBlackNameList().Count; i++)
                        {
                            if (proxy.GetBlackNameList()[i].id == ChatWhisper.data.user.id)
                            {
                                Game.GetAudioManager().PlayUIAudio(1002);
                                Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000017"));
                                return;
                            }
                        }
                        if (ChatWhisper.data.user.id == baseInfo.userID)
                        {
                            Debug.Log("不能和自己说话");
                            return;
                        }
                        Game.GetAudioManager().PlayUIAudio(1001);
                        proxy.SendReqChat(mInput2.value, (ushort)2, ChatWhisper);
                        mInput1.value = string.Empty;
                        mInput2.value = string.Empty;
                        mInput3.value = string.Empty;
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(1002);
                        Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("TelmeLio1015040"));
                    }
                }
                else if (ChatType == 3 && mInput3.value != string.Empty)
                {
                    // Guild messages need leagueID > 0.
                    if (baseInfo.leagueID > 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        proxy.SendReqChat(mInput3.value, (ushort)3);
                        mInput1.value = string.Empty;
                        mInput2.value = string.Empty;
                        mInput3.value = string.Empty;
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(1002);
                        Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("CharUI1000007"));
                    }
                }

                else if (ChatType == 7 && mInput1.value != string.Empty)
                {
                    // Camp messages need campID > 0 and follow the same free or paid split as
                    // world, priced from entry 20.
                    if (baseInfo.campID > 0)
                    {
                        if (mFree <= 0)
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(String.Format(Game.GetLanguageByKey("CharUI1000015"), DBStore.instance.ChatBaseDic()[20].Value),
                        SendReqChatCodecamp, null, null);
                        }
                        else
                        {
                            Game.GetAudioManager().PlayUIAudio(1001);
                            proxy.SendReqChat(mInput1.value, (ushort)7);
                            mInput1.value = string.Empty;
                            mInput2.value = string.Empty;
                            mInput3.value = string.Empty;
                        }


                        return;
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(1002);
                        Facade.Instance.SendNotification(ErrorDebugChannel, Game.GetLanguageByKey("Des0xC401"));
                    }
                }
                else if (ChatType == 8 && mInput3.value != string.Empty)
                {
                    // The team channel has no membership check here.
                    Game.GetAudioManager().PlayUIAudio(1001);
                    proxy.SendReqChat(mInput3.value, (ushort)8);
                    mInput1.value = string.Empty;
                    mInput2.value = string.Empty;
                    mInput3.value = string.Empty;
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(ErrorDebugChannel, string.Format(Game.GetLanguageByKey("CharUI1000008"), DBStore.instance.ChatBaseDic()[6].Value));
            }
        }
        else if (clickBtn.name.Equals("Label") || clickBtn.name.Equals("Text"))//超级链接
        {
            // Any collider named "Label" or "Text" lands here. A tap that is not on a url returns
            // an empty string, and nothing happens.
            UILabel label = clickBtn.GetComponent<UILabel>();

            if (label != null)
            {
                // The URL under the tap point. "101%room%level" joins that team room (none when the
                // room is not a number). A single number opens the tip with that id, and 0 is used
                // if it does not parse.
                string goalString = label.GetUrlAtPosition(UICamera.lastHit.point);
                if (!string.IsNullOrEmpty(goalString))
                {

                    string[] totalString = goalString.Split('%');
                    if (totalString.Length > 1)
                    {
                        if (totalString[0] == 101.ToString())
                        {
                            if (totalString.Length >= 3)
                            {
                                Debug.Log("这是一条团队副本超级链接id1 = " + totalString[0] + "// 房间id = " + totalString[1] + "// 副本id = " + totalString[2]);
                                int roomId;
                                if (int.TryParse(totalString[1], out roomId))
                                {
                                    GotoTeamScene(roomId);
                                }
                            }
                            else
                            {
                                Debug.LogWarning("副本超链接数据异常 =" + totalString.Length);
                            }
                        }
                        else
                        {
                            // Other link types with two or more fields only log.
                            Debug.Log("这是一条超级超级链接id1 = " + totalString[0] + "// id2 = " + totalString[1]);
                        }
                    }
                    else
                    {
                        // A link of a single field opens the VIP proxy tip with that id.
                        int LabelId = 0;
                        int.TryParse(goalString, out LabelId);

                        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                        if (vipProxy != null)//属性面板
                        {
                            Game.GetAudioManager().PlayUIAudio(1001);
                            vipProxy.OpenTipById(LabelId);
                        }
                    }
                }
            }
        }
        else if (clickBtn.name.Equals("BtnFindName"))//查找好友
        {
            // Friend search only works in the whisper channel.
            if (ChatType != 2)
            {
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            Game.GetUIManager().OpenWnd(PlayerFindFriendWnd.NAME, false, true);
        }
        else if (clickBtn.name.Equals("Name"))//超级链接
        {
            // In the whisper channel the url under the name is read as a user id, and the first
            // message in mChatList from that id becomes the whisper target. A value that does not
            // parse becomes 0.
            UILabel label = clickBtn.GetComponent<UILabel>();

            if (label != null)
            {
                string goalString = label.GetUrlAtPosition(UICamera.lastHit.point);
                if (!string.IsNullOrEmpty(goalString))
                {
                    if (ChatType == 2)
                    {
                        Debug.Log("Tid = " + goalString);
                        int LabelId = 0;
                        int.TryParse(goalString, out LabelId);
                        for (int i = 0; i < mChatList.Count; i++)
                        {
                            if (mChatList[i].data.user.id == LabelId)
                            {
                                Game.GetAudioManager().PlayUIAudio(700039);
                                SetChatObject(mChatList[i]);
                                break;
                            }
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// 设置密语对象
    /// </summary>
    public void SetWhisperGoal(int id, string name)
    {
        // The panel is opened first, which rebuilds the old channel, and is then switched to
        // whispers and rebuilt again. The target is built from id and name alone; a negative id
        // wraps when cast to uint.
        OpenChat();
        OnClickType2();
        ChatProxy.TChatMsgLK data = new ChatProxy.TChatMsgLK();
        data.Type = 2;
        data.data = new TChatMsg();
        data.data.user = new TChatUser();
        data.data.user.id = (uint)id;
        data.data.user.name = name;
        SetChatObject(data);
    }

    /// <summary>
    /// 世界
    /// </summary>
    public void OnClickType1()
    {
        // Every tab handler follows the same steps. Friend search shows only on the whisper tab,
        // the horn marker is hidden, the channel is set and rebuilt with inputs cleared, and then
        // that channel's proxy flag and tab badge are cleared.
        GameObject QueuesTopHornBg = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnFindName").gameObject;
        QueuesTopHornBg.SetActive(false);
        UISprite QueuesTopHornBg1 = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");
        QueuesTopHornBg1.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        ChatType = 1;
        ClearAllData(true);
        proxy.GunMain1 = false;
        GunMain1.enabled = false;
    }

    /// <summary>
    /// 密语
    /// </summary>
    public void OnClickType2()
    {
        GameObject QueuesTopHornBg = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnFindName").gameObject;
        QueuesTopHornBg.SetActive(true);
        UISprite QueuesTopHornBg1 = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");
        QueuesTopHornBg1.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        ChatType = 2;
        ClearAllData(true);
        proxy.GunMain2 = false;
        GunMain2.enabled = false;
    }

    /// <summary>
    /// 队伍
    /// </summary>
    public void OnClickType3()
    {
        GameObject QueuesTopHornBg = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnFindName").gameObject;
        QueuesTopHornBg.SetActive(false);
        UISprite QueuesTopHornBg1 = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");
        QueuesTopHornBg1.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        ChatType = 3;
        ClearAllData(true);
        proxy.GunMain3 = false;
        GunMain3.enabled = false;
    }
    /// <summary>
    /// The camp tab selects channel 7, which shares mInput1 with world.
    /// </summary>
    public void OnClickType4()
    {
        GameObject QueuesTopHornBg = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnFindName").gameObject;
        QueuesTopHornBg.SetActive(false);
        UISprite QueuesTopHornBg1 = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");
        QueuesTopHornBg1.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        ChatType = 7;
        ClearAllData(true);
        proxy.GunMain4 = false;
        GunMain4.enabled = false;
    }
    public void OnClickType5()
    {
        // Without a team tab this is a no-op apart from a log line.
        if (GunMain5 == null)
        {
            Debug.Log("GunMain5 = null");
            return;
        }
        GameObject QueuesTopHornBg = gameObject.GetComponentByLocalPath<Transform>("PanelBg/BtnFindName").gameObject;
        QueuesTopHornBg.SetActive(false);
        UISprite QueuesTopHornBg1 = gameObject.GetComponentByLocalPath<UISprite>("PanelShow/Horn");
        QueuesTopHornBg1.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        ChatType = 8;
        ClearAllData(true);
        proxy.GunMain5 = false;
        GunMain5.enabled = false;
    }

    /// <summary>
    /// Both styles keep the label at (0, 10) with a 2-unit outline. A null label, such as
    /// BtnType5's when that tab is absent, is ignored.
    /// </summary>
    void SetColorAndScla(UILabel uilabel, bool bol)
    {
        if (uilabel == null)
        {
            return;
        }
        // Selected tabs get size 30 with brown text and a light outline; unselected tabs get size
        // 28 with pale text and a reddish outline.
        if (bol)
        {
            uilabel.transform.localPosition = new Vector3(0f, 10f, 0f);
            uilabel.fontSize = 30;
            uilabel.color = new Color(0.4745098f, 0.30588236f, 0.09019608f, 1);
            uilabel.effectStyle = UILabel.Effect.Outline;
            uilabel.effectDistance = new Vector2(2f, 2f);
            uilabel.effectColor = new Color(1f, 0.9607843f, 0.80784315f, 1);
        }
        else
        {
            uilabel.transform.localPosition = new Vector3(0f, 10f, 0f);
            uilabel.fontSize = 28;
            uilabel.color = new Color( 1f, 0.92941177f, 0.7607843f, 1);
            uilabel.effectStyle = UILabel.Effect.Outline;
            uilabel.effectDistance = new Vector2(2f, 2f);
            uilabel.effectColor = new Color(0.6392157f, 0.34117648f, 0.25490198f, 1);
        }
    }

    public void GotoTeamScene(int roomid)
    {
        // Sends a join request for the room id, cast to uint, with 0 as the second argument
        // through the team PVE proxy.
        TeamPVEProxy proxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        proxy.TeamChallenge.SendRoomJoin((uint)roomid, 0);
    }
    public void GotoTeamSceneLoadingEnd()
    {
        TeamStrongholdScene scene = Game.GetScenesManager().GetTeamStrongholdScene();
        scene.SetScene("scene16_fight01");
        scene.EnterScene(TeamStrongholdScene.NAME);
    }

    public UIChatFind mUIChatFind;
    public bool DebugSign = true;
}
