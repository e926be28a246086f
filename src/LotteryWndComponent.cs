/*
 * Drives the lucky-box panel and its box-opening reveal. LotteryWnd sets isLogin, calls
 * ComponentInit to load the roll interval, row slots and a day or night background, and then calls
 * Init with server info. Init splits the remaining seconds into days and a per-day countdown,
 * fills the cost and VIP labels from the login or regular tables, and starts the name roll. A draw
 * click sends a request. The result reaches RefreshData, which runs LotteryEffectWnd.ShowEffect,
 * and closing that effect calls boxCallback, which advances unCurLottery and re-runs Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;


/// <summary>
/// Plays the reveal over the panel. The box scales up and shakes, then is swapped for a pulsing
/// diamond. After a wait, the won count and close button appear, and the effect closes itself ten
/// seconds later if not clicked.
/// </summary>
public class LotteryEffectWnd : MonoBehaviour
{
    public LotteryWndComponent lotterycomp;
    public UISprite m_boxSpr;
    public UISprite m_diamSpr;
    public GameObject m_getDiam;
    public UILabel m_getDiamLabel;
    public GameObject m_effc;
    public GameObject m_close;

    public UITexture m_texture;
    public Camera m_camera;

    //计时器，10秒后自动消失
    bool startCountDown;
    /// <summary>
    /// Seconds since the close button appeared; only advanced while startCountDown is true.
    /// </summary>
    float countDown;
    /// <summary>
    /// Amount passed to ShowEffect, written to the label only after showDiam's wait.
    /// </summary>
    int diamCount;
    void Start()
    {
        UIEventListener.Get( m_close ).onClick = this.OnClickClose;
    }

    void Update()
    {
        if ( startCountDown )
        {
            countDown += Time.deltaTime;
            // Clearing the flag first keeps the timed close to a single call.
            if ( countDown >= 10 )
            {
                startCountDown = false;
                this.OnClickClose( m_close );
            }
        }
    }

    /// <summary>
    /// Renders m_camera into a new RenderTexture the size of the UI root and shows it full-screen
    /// on m_texture, then resets every reveal piece so a repeat call starts from the same state.
    /// </summary>
    public void ShowEffect( int diamcount )
    {
        Game.GetAudioManager().PlayUIAudio( 700009 );
        Vector2 size = Game.GetUIManager().GetUIRootSize();
        // The negative half sizes centre a full-root rectangle; a 1280x720 root gives x = -640, y
        // = -360, width 1280 and height 720.
        m_texture.SetRect( -size.x / 2 , -size.y / 2 , size.x , size.y );
        // A new texture is created on each call; 24 is the depth-buffer bit count.
        RenderTexture rt = new RenderTexture( (int)size.x , (int)size.y , 24 );
        rt.name = "HerorecruitThreeD";
        m_texture.mainTexture = rt;
        m_camera.targetTexture = rt;

        recursionForObj( m_camera.transform );

        m_close.SetActive( false );
        diamCount = diamcount;
        startCountDown = false;
        // The panel's own diamond sprite stays hidden until showDiam turns it back on.
        lotterycomp.m_diamSpri.gameObject.SetActive( false );
        m_boxSpr.gameObject.SetActive( true );
        m_diamSpr.gameObject.SetActive( false );
        m_getDiam.SetActive( false );
        m_effc.gameObject.SetActive( false );

        // The tween follows t squared, so halfway through the 0.5 s the box is at 1 + 0.2 × 0.25 =
        // 1.05.
        tweenScale( m_boxSpr.gameObject , new Vector3( 1.0f , 1.0f , 1.0f ) , new Vector3( 1.2f , 1.2f , 1.2f ) , 0.5f );
        tweenRotation( m_boxSpr.gameObject );

        // Timeline: 0.8 s of shaking, then a diamond pulse (0.07 s up, 0.05 s back), then a 4 s
        // wait before the count and close button show, then up to 10 s before the automatic close.
        StartCoroutine( "stopPingpong" );

    }

    /// <summary>
    /// Used both by the button and by the ten-second timer in Update; hides this object and lets
    /// the panel rebuild itself through boxCallback.
    /// </summary>
    private void OnClickClose( GameObject obj )
    {
        Game.GetAudioManager().PlayUIAudio( 700007 );
        m_close.SetActive( false );
        gameObject.SetActive( false );
        lotterycomp.boxCallback();
    }


    /// <summary>
    /// Replaces any existing TweenScale so only one scale tween drives the object. The keyframes
    /// (slope 0 at start, 2 at end) make the curve exactly t squared: slow at first and fastest at
    /// the end.
    /// </summary>
    private void tweenScale( GameObject model , Vector3 fromScale , Vector3 toScale , float time )
    {
        if ( model.GetComponent<TweenScale>() != null )
        {
            Destroy( model.GetComponent<TweenScale>() );
        }

        TweenScale ts = model.AddComponent<TweenScale>();

        Keyframe k1 = new Keyframe( 0f , 0f );
        k1.inTangent = 0f;
        k1.outTangent = 0f;
        Keyframe k2 = new Keyframe( 1f , 1f );
        k2.inTangent = 2f;
        k2.outTangent = 2f;
        ts.animationCurve = new AnimationCurve( k1 , k2 );
        ts.from = fromScale;
        ts.to = toScale;
        ts.duration = time;
        ts.ignoreTimeScale = false;
    }

    /// <summary>
    /// Rocks the object between +5 and -5 degrees about z every 0.05 s in ping-pong, using the same
    /// t-squared curve, until stopPingpong destroys the tween.
    /// </summary>
    private void tweenRotation( GameObject model )
    {
        if ( model.GetComponent<TweenRotation>() != null )
        {
            Destroy( model.GetComponent<TweenRotation>() );
        }
        TweenRotation tr = model.AddComponent<TweenRotation>();

        Keyframe k1 = new Keyframe( 0f , 0f );
        k1.inTangent = 0f;
        k1.outTangent = 0f;
        Keyframe k2 = new Keyframe( 1f , 1f );
        k2.inTangent = 2f;
        k2.outTangent = 2f;
        tr.animationCurve = new AnimationCurve( k1 , k2 );
        tr.from = new Vector3( 0f , 0f , 5f );
        tr.to = new Vector3( 0f , 0f , -5f );
        tr.duration = 0.05f;
        tr.style = UITweener.Style.PingPong;
        tr.ignoreTimeScale = false;

    }

    private void OnFinishShake()
    {
        m_effc.gameObject.SetActive( true );

        StartCoroutine( "showDiam" );

    }

    //停止震动
    private IEnumerator stopPingpong()
    {
        //震动时间
        yield return new WaitForSeconds( 0.8f );

        m_boxSpr.transform.localRotation = new Quaternion( 0f , 0f , 0f , 0f );
        if ( m_boxSpr.GetComponent<TweenRotation>() != null )
        {
            Destroy( m_boxSpr.GetComponent<TweenRotation>() );
        }

        m_diamSpr.gameObject.SetActive( true );
        m_boxSpr.gameObject.SetActive( false );

        // The 0.07 s wait matches this first tween, so the shrink back to 1.2 starts only after
        // the grow to 1.4 has finished.
        tweenScale( m_diamSpr.gameObject , new Vector3( 1.2f , 1.2f , 1.2f ) , new Vector3( 1.4f , 1.4f , 1.4f ) , 0.07f );
        yield return new WaitForSeconds( 0.07f );
        tweenScale( m_diamSpr.gameObject , new Vector3( 1.4f , 1.4f , 1.4f ) , new Vector3( 1.2f , 1.2f , 1.2f ) , 0.05f );

        OnFinishShake();
    }

    //开始显示钻石
    private IEnumerator showDiam()
    {
        yield return new WaitForSeconds( 4f );

        lotterycomp.m_diamSpri.gameObject.SetActive( true );
        m_getDiam.gameObject.SetActive( true );

        // The [b] prefix on this and the panel's labels is NGUI bold markup.
        m_getDiamLabel.text = "[b]" + diamCount;

        countDown = 0f;
        startCountDown = true;
        m_close.SetActive( true );
    }

    /// <summary>
    /// Moves every descendant of the transform, depth-first, to the Player layer; the transform
    /// itself keeps its layer.
    /// </summary>
    private void recursionForObj( Transform tran )
    {
        int childCount = tran.childCount;
        for ( int i = 0 ; i < childCount ; i++ )
        {
            tran.GetChild( i ).gameObject.layer = LayerMask.NameToLayer( "Player" );

            if ( tran.GetChild( i ).childCount > 0 )
            {
                recursionForObj( tran.GetChild( i ) );
            }
        }
    }
}



public class LotteryWndComponent : MonoBehaviour
{
    /// <summary>
    /// Number of roll rows. TextData cycles row names 0 to ROLLNUM-1, and tweenCallBack renames
    /// rows within the same range.
    /// </summary>
    const int ROLLNUM = 5;
    public GameObject m_close;
    public UILabel m_time;
    public UILabel m_day;
    public UILabel m_maygetDiam;
    public UILabel m_needDiam;
    public UILabel m_allDiam;
    public UILabel m_Vip;
    public GameObject m_lotteryBtn;
    public GameObject m_rollview;
    public GameObject m_effectWnd;

    public UITexture bg_day;
    public UITexture bg_night;
    public UISprite m_diamSpri;

    public UILabel titleLabel;

    PlayerProxy playerproxy;

    //倒计时
    float countDown;
    //数据获取完毕
    bool isInfoGet;
    //数据复制完毕
    bool hasHandleRoll;
    /// <summary>
    /// Set once a draw request is sent and cleared by RefreshData, so further clicks do nothing
    /// until the result arrives.
    /// </summary>
    bool isClick;

    //开启间隔
    float viewGap;
    //每条数据的y位置
    List<Vector3> posList = new List<Vector3>();

    /// <summary>
    /// Offset into rollData of the entry shown in row 0; wraps to 0 when it reaches rollData.Count.
    /// </summary>
    int rollCount;
    /// <summary>
    /// Whole days left; countDown holds the leftover seconds of the current day.
    /// </summary>
    int day;

    //当前幸运宝箱数据
    NGAckLotteryInfo lotteryinfo = new NGAckLotteryInfo();
    /// <summary>
    /// Player entries shown in the roll, replaced on every Init.
    /// </summary>
    List<NGTUserLottery> rollData = new List<NGTUserLottery>();

    int needvipLevel;
    int needDiam;
    bool getMax;
    public bool isLogin;

    /// <summary>
    /// These steps run on demand rather than as Unity callbacks, because the methods are not named
    /// Awake or Start.
    /// </summary>
    public void ComponentInit()
    {
        ComponentAwake();
        ComponentStart();
    }

    void ComponentAwake()
    {
        // Each mode reads its interval from its own base table, with the same id for both.
        if ( isLogin )
        {
            LoginLotteryBase loginLotteryBase = DBStore.instance.getLoginLotteryBase( 2 );
            viewGap = loginLotteryBase.Value;
        }
        else
        {
            LotteryBase lotteryBase = DBStore.instance.getLotteryBase( 2 );
            viewGap = lotteryBase.Value;
        }
        // Row slots from top to bottom; row i slides from slot i up to slot i-1. Each call appends
        // five more entries, but only indices 0 to 4 are read.
        posList.Add( new Vector3( 0f , 60f , 0f ) );
        posList.Add( new Vector3( 0f , 30f , 0f ) );
        posList.Add( new Vector3( 0f , 00f , 0f ) );
        posList.Add( new Vector3( 0f , -30f , 0f ) );
        posList.Add( new Vector3( 0f , -60f , 0f ) );

        Vector2 size = Game.GetUIManager().GetUIRootSize();

        //判断昼夜
        int advert_type = 0;
        // Chooses day or night. For each Rising row whose Time is below serverRemainTime, a
        // weighted random draw over its State entries overwrites advert_type, so the last
        // qualifying row decides. If no row qualifies, advert_type stays 0.
        List<Rising> list_Rising = new List<Rising>( DBStore.instance.RisingDic().Values ); ;
        int num = 0;
        num = Game.GetTimeManager().serverRemainTime();
        for ( int i = 0 ; i < list_Rising.Count ; i++ )
        {
            if ( num > list_Rising[i].Time )
            {
                List<Advert> list_ = new List<Advert>();
                for ( int j = 0 ; j < list_Rising[i].State.Count ; j++ )
                {

                    list_.Add( new Advert()
                    {
                        id = list_Rising[i].State[j].id ,
                        Weight = list_Rising[i].State[j].count ,
                    } );
                }

                List<Advert> list_return = PublicFunction.GetRandomList<Advert>( list_ , 1 );
                advert_type = list_return[0].id;
            }
        }

        // Each branch shows only its own background and resizes it; a type matching neither
        // leaves them untouched.
        if ( advert_type == (int)TypeName.Day )
        {
            bg_day.gameObject.SetActive( true );
            bg_night.gameObject.SetActive( false );
            // Adding 8 makes the background slightly larger than the UI root; 1280x720 becomes
            // 1288x728.
            bg_day.SetDimensions( (int)size.x + 8 , (int)size.y + 8 );
        }
        else if ( advert_type == (int)TypeName.Night )
        {
            bg_day.gameObject.SetActive( false );
            bg_night.gameObject.SetActive( true );
            bg_night.SetDimensions( (int)size.x + 8 , (int)size.y + 8 );
        }
    }

    void ComponentStart()
    {
        UIEventListener.Get( m_lotteryBtn ).onClick = this.onClickLotteryBtn;

        // HandleRoll runs once per component. If Init already ran, the roll starts here; otherwise
        // Init starts it.
        if ( !hasHandleRoll && isInfoGet )
        {
            HandleRoll();
            hasHandleRoll = true;
        }
    }

    //Roll幸运宝箱数据
    void HandleRoll()
    {
        // With at least ROLLNUM entries, rows scroll. With fewer, rows 1 to ROLLNUM-1 show static
        // entries in order, the rest are hidden and row 0 is not touched; e.g. 2 entries fill rows
        // 1 and 2 and hide rows 3 and 4.
        if ( rollData.Count >= ROLLNUM )
        {
            // viewGap is both the repeat period and each row tween's duration, so a row finishes
            // its slide just as the next shift starts.
            InvokeRepeating( "TextData" , 0 , viewGap );
        }
        else if ( rollData.Count < ROLLNUM )
        {
            for ( int i = 0 ; i < ROLLNUM - 1 ; i++ )
            {
                GameObject view = PublicFunction.FindChildByNameInTager( m_rollview , ( i + 1 ).ToString() ).gameObject;
                if ( view != null )
                {
                    if ( i + 1 <= rollData.Count )
                    {
                        view.SetActive( true );
                        UILabel nameLabel = PublicFunction.FindChildByNameInTager( view , "nameLabel" ).GetComponent<UILabel>();
                        UILabel coinLabel = PublicFunction.FindChildByNameInTager( view , "coinLabel" ).GetComponent<UILabel>();
                        nameLabel.text = "[b]" + rollData[i].name;
                        coinLabel.text = "[b]" + rollData[i].unDiamondCount;
                    }
                    else
                    {
                        view.SetActive( false );
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ticks only after Init. Below zero with days left, one day is taken and the countdown resets
    /// to 86400 s. Below zero with no days left, the round ends: login mode clears
    /// loginLotteryOpen, regular mode clears key 6001 in PromotionISOpenDic, and each sends its
    /// close notification.
    /// </summary>
    void Update()
    {
        if ( isInfoGet )
        {
            if ( countDown < 0 && day == 0 )
            {
                if ( isLogin )
                {
                    LotteryProxy lp = (LotteryProxy)Facade.Instance.RetrieveProxy( LotteryProxy.NAME );
                    lp.loginLotteryOpen = false;

                    Facade.Instance.SendNotification( (int)GUIEvent.CLOSE_LOGIN_JU_BAO );

                    m_day.text = "[b]0";
                    m_time.text = "[b]0";
                }
                else
                {
                    PromotionsProxy proxy = (PromotionsProxy)Facade.Instance.RetrieveProxy( PromotionsProxy.NAME );
                    if ( proxy.PromotionISOpenDic.ContainsKey( 6001 ) )
                    {
                        proxy.PromotionISOpenDic[6001] = false;
                    }

                    Facade.Instance.SendNotification( (int)GUIEvent.CLOSE_JU_BAO );
                }

            }
            else if ( countDown < 0 && day > 0 )
            {
                day--;
                countDown = 24 * 60 * 60;

                m_day.text = "[b]" + day.ToString();
                m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString( (int)countDown );

            }
            else
            {
                countDown -= Time.deltaTime;
                m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString( (int)countDown );
            }
        }
    }

    public void Init( NGAckLotteryInfo data )
    {
        lotteryinfo = data;
        // Splits the seconds into days and remainder; e.g. 90061 s gives day = 1 and countDown =
        // 3661.
        day = (int)data.unRemainTimeSeconds / ( 24 * 60 * 60 );
        countDown = data.unRemainTimeSeconds % (24 * 60 * 60);

        isInfoGet = true;

        m_day.text = "[b]" + day.ToString();
        m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString( (int)countDown );

        rollData.Clear();
        // HandleRoll runs only on the first Init, so later calls change the entries TextData reads
        // but not the roll mode.
        rollData.AddRange( data.unUserListSize );

        playerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy( PlayerProxy.NAME );

        int lotteryLenth = 0;
        if ( isLogin )
        {
            lotteryLenth = DBStore.instance.LoginLotteryDic().Count;
        }
        else
        {
            lotteryLenth = DBStore.instance.LotteryDic().Count;
        }

        if ( titleLabel != null )
        {
            titleLabel.text = Game.GetLanguageByKey( "Lottery1000013" );
            if ( isLogin )
            {
                titleLabel.text = Game.GetLanguageByKey( "LoginLottery001" );
            }
        }
        // The next box is unCurLottery + 1. With 5 table rows and unCurLottery 5 there is no sixth
        // row, so needDiam becomes 0 and the cost, reward and VIP labels are hidden.
        if ( data.unCurLottery + 1 > lotteryLenth )//已开完全部
        {
            needDiam = 0;
            m_maygetDiam.gameObject.SetActive( false );
            m_needDiam.gameObject.SetActive( false );
            m_Vip.gameObject.SetActive( false );
        }
        else
        {
            m_maygetDiam.gameObject.SetActive( true );
            m_needDiam.gameObject.SetActive( true );
            if ( isLogin )
            {
                LoginLottery info = DBStore.instance.getLoginLottery( (int)data.unCurLottery + 1 );
                needvipLevel = info.VIP;
                needDiam = info.Cost[0].count;
                m_maygetDiam.text = "[b]" + info.Largest;
            }
            else
            {
                Lottery info = DBStore.instance.getLottery( (int)data.unCurLottery + 1 );
                needvipLevel = info.VIP;
                needDiam = info.Cost[0].count;
                m_maygetDiam.text = "[b]" + info.Largest;
            }
            // The cost is drawn red when the player's diamonds fall short and white otherwise.
            if ( playerproxy.playerBaseInfo.diamond < needDiam )
            {
                m_needDiam.text = "[b][ff0000]" + needDiam;
            }
            else
            {
                m_needDiam.text = "[b][FFFFFF]" + needDiam;
            }
            // The VIP requirement is shown only while the player's level is below it.
            if ( playerproxy.playerBaseInfo.vipLevel >= needvipLevel )
            {
                m_Vip.gameObject.SetActive( false );
            }
            else
            {
                m_Vip.gameObject.SetActive( true );
                m_Vip.text = "[b]VIP" + needvipLevel;
            }


        }

        if ( !hasHandleRoll && isInfoGet )
        {
            HandleRoll();
            hasHandleRoll = true;
        }

    }



    /// <summary>
    /// Re-enables the draw button and starts the reveal with the won count; the panel data is
    /// updated only later, in boxCallback, when the effect closes.
    /// </summary>
    public void RefreshData( NGAckRequestLottery getdata )
    {
        isClick = false;
        m_effectWnd.SetActive( true );
        m_effectWnd.GetComponent<LotteryEffectWnd>().ShowEffect( (int)getdata.unDiamondCount );

    }

    public void boxCallback()
    {
        m_diamSpri.gameObject.SetActive( true );

        // Rebuilds the remaining seconds from the live countdown, so Init re-splits them to the
        // same values; day 1 and countDown 3661.7 give 3661 + 86400 = 90061.
        lotteryinfo.unRemainTimeSeconds = (uint)countDown + (uint)( ( day ) * ( 24 * 60 * 60 ) );
        // Advances to the next box locally, without waiting for new server info.
        lotteryinfo.unCurLottery = lotteryinfo.unCurLottery + 1;

        Init( lotteryinfo );
    }

    /// <summary>
    /// The click sound plays even while a request is pending. Checks run in order (diamonds, all
    /// boxes opened, VIP level), and only when all pass is the spend recorded and a request sent
    /// for box unCurLottery + 1.
    /// </summary>
    void onClickLotteryBtn( GameObject obj )
    {
        Game.GetAudioManager().PlayUIAudio( 1001 );
        if ( !isClick )
        {
            if ( playerproxy.playerBaseInfo.diamond < needDiam )//钻石不足
            {
                // On confirm, the dialog runs HandleTwoSure.
                ErrorCodeWnd.OpenSecondaryConfirmation( Game.GetLanguageByKey( "RecruitCode00000011" ) , HandleTwoSure );
            }
            else
            {
                int lotteryLenth = 0;
                if ( isLogin )
                {
                    lotteryLenth = DBStore.instance.LoginLotteryDic().Count;
                }
                else
                {
                    lotteryLenth = DBStore.instance.LotteryDic().Count;
                }
                if ( lotteryinfo.unCurLottery + 1 > lotteryLenth )//已开完全部
                {
                    Facade.Instance.SendNotification( (int)Notifications.SCENE_TIP_ADD_UP , Game.GetLanguageByKey( "Lottery1000009" ) );
                }
                else if ( playerproxy.playerBaseInfo.vipLevel >= needvipLevel )
                {
                    PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy( PlayerProxy.NAME );
                    playerProxy.SetDiamondUse( PlayerProxy.DiamondUse.JUBAOPEN , 1 , needDiam );//钻石消耗统计

                    if ( isLogin )
                    {
                        LotteryProxy.SendReqLoginLottery( lotteryinfo.unCurLottery + 1 );
                    }
                    else
                    {
                        LotteryProxy.SendReqLottery( lotteryinfo.unCurLottery + 1 );
                    }
                    isClick = true;
                }
                else
                {
                    Facade.Instance.SendNotification( (int)Notifications.SCENE_TIP_ADD_UP , string.Format( Game.GetLanguageByKey( "Lottery1000008" ) , needvipLevel ) );
                }
            }
        }
    }

    /// <summary>
    /// 钻石不足回调
    /// </summary>
    private void HandleTwoSure()
    {
        // Opens the VIP window with the recharge flag set, only when PlayerInfoCheck on diamonds
        // with 1 passes.
        if ( ErrorCodeWnd.PlayerInfoCheck( PlayerProxy.RoleAttrType.RA_DIAMOND , 1 ) )
        {
            VIPProxy.mPanelRechargeSign = true;//vip面板标志开启赋值
            Game.GetUIManager().OpenWnd( PlayerVIPWnd.NAME );
        }
    }
    //数据滚动tween
    void TextData()
    {

        // Each tick fills row i with entry rollCount + i, wrapping past the end; with 6 entries
        // and rollCount 4, rows 0 to 4 show entries 4, 5, 0, 1, 2.
        for ( int i = 0 ; i < ROLLNUM ; i++ )
        {
            GameObject view = PublicFunction.FindChildByNameInTager( m_rollview , i.ToString() ).gameObject;
            if ( view != null )
            {
                UILabel nameLabel = PublicFunction.FindChildByNameInTager( view , "nameLabel" ).GetComponent<UILabel>();
                UILabel Label = PublicFunction.FindChildByNameInTager( view , "Label" ).GetComponent<UILabel>();
                UILabel coinLabel = PublicFunction.FindChildByNameInTager( view , "coinLabel" ).GetComponent<UILabel>();

                if ( rollCount + i > rollData.Count - 1 )
                {
                    nameLabel.text = "[b]" + rollData[rollCount + i - rollData.Count].name;
                    coinLabel.text = "[b]" + rollData[rollCount + i - rollData.Count].unDiamondCount;
                }
                else
                {
                    nameLabel.text = "[b]" + rollData[rollCount + i].name;
                    coinLabel.text = "[b]" + rollData[rollCount + i].unDiamondCount;
                }

                // Row 3 is drawn fully opaque, every other row at 0.7.
                if ( i == 3 )
                {
                    nameLabel.alpha = 1f;
                    coinLabel.alpha = 1f;
                    Label.alpha = 1f;
                }
                else
                {
                    nameLabel.alpha = 0.7f;
                    coinLabel.alpha = 0.7f;
                    Label.alpha = 0.7f;
                }

                // Row 0 is placed at the bottom slot and stays there, while every other row slides
                // one slot up; tweenCallBack then renames each row one index down.
                if ( i - 1 < 0 )
                {
                    TweenPos( view , posList[ROLLNUM - 1] , posList[ROLLNUM - 1] );
                }
                else
                {
                    TweenPos( view , posList[i] , posList[i - 1] );
                }
            }
        }
        // Advances one entry per tick, matching the one-slot shift.
        rollCount++;

        if ( rollCount == rollData.Count )
        {
            rollCount = 0;
        }
    }

    /// <summary>
    /// Replaces the object's TweenPosition with a fresh one lasting viewGap seconds. Both keyframe
    /// tangents of 1 make the curve the straight line t, so rows move at constant speed.
    /// </summary>
    void TweenPos( GameObject obj , Vector3 fromPos , Vector3 toPos )
    {
        TweenPosition tw;

        if ( obj.GetComponent<TweenPosition>() == null )
        {
            tw = obj.AddComponent<TweenPosition>();
        }
        else
        {
            Destroy( obj.GetComponent<TweenPosition>() );
            tw = obj.AddComponent<TweenPosition>();
        }
        Keyframe k1 = new Keyframe( 0f , 0f );
        k1.inTangent = 0f;
        k1.outTangent = 1f;
        Keyframe k2 = new Keyframe( 1f , 1f );
        k2.inTangent = 1f;
        k2.outTangent = 0f;
        tw.animationCurve = new AnimationCurve( k1 , k2 );
        tw.from = fromPos;
        tw.to = toPos;
        tw.duration = viewGap;
        tw.ignoreTimeScale = false;
        tw.style = UITweener.Style.Once;

        // The tween component is new, so only this callback is on its finish list.
        EventDelegate.Add( tw.onFinished , () =>
          {
              tweenCallBack( obj );
          } );
    }
    /// <summary>
    /// Renames the row one index down, wrapping 0 to ROLLNUM-1: "3" becomes "2" and "0" becomes
    /// "4". A name that does not parse counts as 0 and also becomes "4".
    /// </summary>
    void tweenCallBack( GameObject obj )
    {
        int index = 0;
        int.TryParse( obj.name , out index );
        if ( index - 1 < 0 )
        {
            index = ROLLNUM;
        }
        obj.name = ( index - 1 ).ToString();
    }
}
