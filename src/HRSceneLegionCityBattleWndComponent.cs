/*
 * Drives the inner-city screen of a legion city battle, where the player picks a strong point,
 * sees who holds it, and requests list, occupy, phantom or attack actions. Start wires click and
 * drag handlers onto every BoxCollider, fetches the LeagueFightProxy and PlayerProxy, asks for
 * inner city info, and starts a one-second tick that refreshes that info and runs the start
 * countdown. Clicking a point records its id in chooseenv and iddata and requests its user list.
 * InitDataMainScene then opens the popup, pages the list through InitPropsList and the wrap, and
 * repaints the doorplates in InitData1. Every later request reuses the point id stored by the last
 * point click.
 */
using System;
using CALNEREN.Patterns;
using UnityEngine;


public class HRSceneLegionCityBattleWndComponent : MonoBehaviour
{
    /// <summary>
    /// Retrieved in Start; nearly every method reads city state, point info and user lists from it,
    /// so none of them may run before Start.
    /// </summary>
    LeagueFightProxy proxy;
    PlayerProxy proxy1;
    /// <summary>
    /// The local player's base info, used to tell the player's own entries and league apart from
    /// others.
    /// </summary>
    PlayerBaseInfo info;

    public PUIWrapContent wrap;
    public UILegionWarCommonPart mUILegionWarCommonPart;
    public GuildWarCityRank mGuildWarCityRank;

    GameObject mPopPanel;
    GameObject mFind;
    UILabel mFindLabel;
    public GameObject mCloseOccupationData;
    public bool UseSelfData = true;
    /// <summary>
    /// Seconds left before the inner battle starts. Zero means no countdown, and 99999 marks a
    /// countdown that has just finished.
    /// </summary>
    uint dwInnerStartCountDown = 0;
    /// <summary>
    /// Snapshot of proxy.userInfoList taken in InitDataMainScene. Paging, the list rows and the Buy
    /// and phantom actions all read this copy, not the proxy.
    /// </summary>
    LeagueFightProxy.UserInfoList mUserInfoList;
    /// <summary>
    /// Scaled together by SetUISize and handed each frame to the doorplate in LateUpdate.
    /// </summary>
    public Transform[] LegionCityUIs;
    LegionDoorplate majorDoorplate;
    /// <summary>
    /// Always set to the same value as chooseenv: 3, 1 or 2 for a point, or 0 for the no-stationed
    /// view. It is sent as the point argument of every user list and action request.
    /// </summary>
    private Byte iddata;
    /// <summary>
    /// Selected point id. InitDataMainScene refuses to open the popup unless PointInfoDic has this
    /// key.
    /// </summary>
    private byte chooseenv;

    /// <summary>
    /// True after BtnNoStationedEnemy and false after any point click. InitPropsList reads it to
    /// decide whether an empty list still gets one placeholder row.
    /// </summary>
    public bool isClickNoStatione = false;

    void Start()
    {

        // The true argument includes inactive children, so buttons inside the hidden popup are
        // wired now and work once it is shown.
        BoxCollider[] t_Cs = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in t_Cs)
        {
            UIEventListener eventListener = UIEventListener.Get(bc.gameObject);
            eventListener.onClick = DealClickUIButton;
            eventListener.onDrag = DealDragUIButton;
        }

        // The found object is not used; a missing AllCameras only produces a warning.
        GameObject t_Camera = GameObject.Find("AllCameras");
        if (t_Camera != null)
        {
        }
        else
        {
            Debug.LogWarning("MajorMoveCamera3 is null !!");
        }
        proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        // The Build object holds the clickable city buildings. If it is missing here, LateUpdate
        // keeps looking for it and wires it later.
        GameObject t_MajorMove = GameObject.Find("Build");
        if (t_MajorMove != null)
        {
            BoxCollider[] s_Cs = t_MajorMove.gameObject.GetComponentsInChildren<BoxCollider>(true);
            foreach (BoxCollider bc in s_Cs)
            {
                UIEventListener eventListener = UIEventListener.Get(bc.gameObject);
                eventListener.onClick = DealClickUIButton;
            }
            majorDoorplate = t_MajorMove.GetComponent<LegionDoorplate>();
        }
        else
        {
            Debug.LogWarning("Build is null !!");
        }

        mPopPanel = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/popPanel").gameObject;
        mFind = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Find").gameObject;
        mFindLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Find/GameObject/Label");
        mCloseOccupationData = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/popPanel/BG/CloseOccupationData").gameObject;
        // The popup starts hidden and is opened only by InitDataMainScene.
        mPopPanel.gameObject.SetActive(false);

        // The first info request; fiveSecondRun refreshes it after this.
        LeagueFightProxy.SendReqInnerCityInfo((byte)proxy.byCityId);

        UILabel stateLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/LegionWarCommonPart/TopLeft/Label");
        // A bySelfState of 1 shows the state label; InitData1 repeats this check each time the
        // data is repainted.
        if (proxy.innerCityInfo.bySelfState == (byte)1)
        {
            stateLabel.gameObject.SetActive(true);
        }
        else
        {
            stateLabel.gameObject.SetActive(false);
        }

        // Runs fiveSecondRun at once and then once a second. The five-second part applies only to
        // the info refresh inside it.
        InvokeRepeating("fiveSecondRun", 0f, 1f);
    }
    /// <summary>
    /// Skipped entirely while proxy.IsBattle is set, so neither the refresh nor the countdown
    /// advances during a battle.
    /// </summary>
    void fiveSecondRun()
    {
        if (proxy.IsBattle)
        {
            return;
        }
        // Requests fresh info once at least 5 server-time units have passed since
        // proxy.InnerCityInfoTime. Because this runs every second, requests can repeat until the
        // reply updates that time.
        if (Game.GetTimeManager().serverTime - proxy.InnerCityInfoTime >= 5)
        {
            LeagueFightProxy.SendReqInnerCityInfo((byte)proxy.byCityId);
        }


        // Example: with 3 seconds set, ticks show 3, 2 and 1. After showing 1 the value reaches 0
        // and becomes 99999, which this condition excludes, so the countdown stops until InitData1
        // loads a new value.
        if (dwInnerStartCountDown > 0 && dwInnerStartCountDown != 99999)
        {
            if (!mFind.activeSelf)
            {
                mFind.SetActive(true);
            }
            mFindLabel.text = string.Format(Game.GetLanguageByKey("GuildBattleTitle00013"), dwInnerStartCountDown);
            dwInnerStartCountDown--;
            if (dwInnerStartCountDown == 0)
            {
                dwInnerStartCountDown = 99999;

                // The inner start is due, so the city info is requested again to pick up the new
                // step.
                LeagueFightProxy.SendReqInnerCityInfo((byte)proxy.byCityId);
                if (mFind.activeSelf)
                {
                    mFind.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Stops the repeating tick started in Start; nothing in this class restarts it.
    /// </summary>
    public void CloseInvoke()
    {
        CancelInvoke("fiveSecondRun");
    }
    void Update()
    {
    }
    /// <summary>
    /// Applies one uniform scale to every city UI root, for example 0.5 halves each of them.
    /// </summary>
    public void SetUISize(float size)
    {
        for (int i = 0; i < LegionCityUIs.Length; i++)
        {
            LegionCityUIs[i].transform.localScale = Vector3.one * size;
        }
    }
    public void UserAlive()
    {
        mUILegionWarCommonPart.UserAlive();
    }
    /// <summary>
    /// Opens the point popup for the current chooseenv. It returns early, with only a warning, when
    /// the proxy, its point table or that point's entry is missing.
    /// </summary>
    public void InitDataMainScene(bool bol)
    {

        if (proxy == null)
        {
            Debug.LogWarning("***********proxy = null!");
            return;
        }
        if (proxy.PointInfoDic == null)
        {
            Debug.LogWarning("***********proxy.PointInfoDic = null!");
            return;
        }
        if (!proxy.PointInfoDic.ContainsKey(chooseenv))
        {
            Debug.LogWarning("***********proxy.PointInfoDic has not chooseenv = " + chooseenv);
            return;
        }
      
        // Takes the snapshot used for paging and row filling until the next call.
        mUserInfoList = proxy.userInfoList;

        mPopPanel.gameObject.SetActive(true);

        // The defender count label and its sprite are hidden for chooseenv 0, the no-stationed
        // view, which has no point.
        PublicFunction.GetComponentByLocalPath<Transform>(mPopPanel.gameObject, "BG/Label1").gameObject.SetActive(chooseenv != 0);
        PublicFunction.GetComponentByLocalPath<Transform>(mPopPanel.gameObject, "BG/Spr").gameObject.SetActive(chooseenv != 0);
        PublicFunction.GetComponentByLocalPath<UILabel>(mPopPanel.gameObject, "BG/Label1").text = proxy.PointInfoDic[chooseenv].dwDefendNum.ToString();
        // The panel was activated just above, so this is always true and the list is rebuilt on
        // every call.
        if (mPopPanel.activeSelf)
        {
            InitPropsList(false);
        }
        InitData1();
    }
    /// <summary>
    /// Repaints the whole screen from proxy data: the state label, countdown, title, the three
    /// point doorplates, the score text and the defender text.
    /// </summary>
    public void InitData1()
    {
        UILabel stateLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/LegionWarCommonPart/TopLeft/Label");
        if (proxy.innerCityInfo.bySelfState == (byte)1)
        {
            stateLabel.gameObject.SetActive(true);
        }
        else
        {
            stateLabel.gameObject.SetActive(false);
        }
        // The countdown is copied from the server only during the InnerCountDown step; any other
        // step hides the timer and clears it.
        if (proxy.playerCityStep == LeagueFightProxy.CityStep.InnerCountDown)
        {
            dwInnerStartCountDown = proxy.innerCityInfo.dwInnerStartCountDown;
        }
        else
        {
            if (mFind.activeSelf)
            {
                mFind.SetActive(false);
            }
            dwInnerStartCountDown = 0;
        }


        mUILegionWarCommonPart.ActCountDownTime = (int)proxy.countDown;

        // The three columns neifu, bingying and liangcang map to point ids 3, 1 and 2. Each has a
        // score label, a defender label, positioned sprites, and Battle and Shield markers.
        UILabel note0020 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/LabelGong");
        UILabel note0021 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/LabelGong");
        UILabel note0022 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/LabelGong");
        UILabel note0023 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/Label");
        UILabel note0024 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/Label");
        UILabel note0025 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/Label");
        UISprite sprite1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/Label/Tow");
        UISprite sprite2 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/Label/Tow");
        UISprite sprite3 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/Label/Tow");
        UISprite sprite4 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/LabelGong/Sprite1");
        UISprite sprite5 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/LabelGong/Sprite1");
        UISprite sprite6 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/LabelGong/Sprite1");
        UISprite sprite7 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/LabelGong/Sprite2");
        UISprite sprite8 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/LabelGong/Sprite2");
        UISprite sprite9 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/LabelGong/Sprite2");
        Transform monrefab2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/LabelGong/Battle");
        Transform monrefab3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/LabelGong/Battle");
        Transform monrefab4 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/LabelGong/Battle");
        Transform monrefab5 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Doorplate/procedure_need_neifu/LabelGong/Shield");
        Transform monrefab6 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Doorplate/procedure_need_bingying/LabelGong/Shield");
        Transform monrefab7 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/Doorplate/procedure_need_liangcang/LabelGong/Shield");
        // The no-stationed button appears only when the server reports a nonzero byStrongPoint.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/BottomRight/BtnNoStationedEnemy").gameObject.SetActive(proxy.innerCityInfo.byStrongPoint != (byte)0);
        UILabel bgName = PublicFunction.GetComponentByLocalPath<UILabel>(mUILegionWarCommonPart.gameObject, "Top/Title/Label");
        mUILegionWarCommonPart.InitSelfData();
        // SpotScore is indexed by point id minus one: neifu (point 3) reads SpotScore[2], bingying
        // (1) reads [0], and liangcang (2) reads [1].
        note0023.text = string.Format(Game.GetLanguageByKey("LingKai1015019"), ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).GuildBattleCityDic()[proxy.innerCityInfo.byCityId].SpotScore[2].count);
        note0024.text = string.Format(Game.GetLanguageByKey("LingKai1015019"), ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).GuildBattleCityDic()[proxy.innerCityInfo.byCityId].SpotScore[0].count);
        note0025.text = string.Format(Game.GetLanguageByKey("LingKai1015019"), ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).GuildBattleCityDic()[proxy.innerCityInfo.byCityId].SpotScore[1].count);
        // Places the trailing sprite at half the label width to sit at its right edge; for a
        // 120-wide label, x becomes 60.
        sprite1.transform.localPosition = new Vector3((note0023.width / 2) * 1, 0, 0);
        sprite2.transform.localPosition = new Vector3((note0024.width / 2) * 1, 0, 0);
        sprite3.transform.localPosition = new Vector3((note0025.width / 2) * 1, 0, 0);
        mGuildWarCityRank.Init(true);
        bgName.text = string.Format("[b]{0}", Game.GetLanguageByKey(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getGuildBattleCity((int)proxy.innerCityInfo.byCityId).CityNameLangId));

       

        // Point details are drawn only when at least three strong points are reported; otherwise
        // every defender label falls back to the empty text.
        if (proxy.innerCityInfo.wStrongPoint.Count >= 3)
        {
            // With bySelfState 1, all Battle and Shield markers are hidden. Otherwise each point
            // shows Shield if the player's league defends it and Battle if not.
            if (proxy.innerCityInfo.bySelfState == 1)
            {
                monrefab2.gameObject.SetActive(false);
                monrefab3.gameObject.SetActive(false);
                monrefab4.gameObject.SetActive(false);
                monrefab5.gameObject.SetActive(false);
                monrefab6.gameObject.SetActive(false);
                monrefab7.gameObject.SetActive(false);
            }
            else
            {
                if (proxy.PointInfoDic[3].dwDefendLegueId == (ulong)info.leagueID)
                {
                    monrefab2.gameObject.SetActive(false);
                    monrefab5.gameObject.SetActive(true);
                }
                else
                {
                    monrefab2.gameObject.SetActive(true);
                    monrefab5.gameObject.SetActive(false);
                }
                if (proxy.PointInfoDic[1].dwDefendLegueId == (ulong)info.leagueID)
                {
                    monrefab3.gameObject.SetActive(false);
                    monrefab6.gameObject.SetActive(true);
                }
                else
                {
                    monrefab3.gameObject.SetActive(true);
                    monrefab6.gameObject.SetActive(false);
                }
                if (proxy.PointInfoDic[2].dwDefendLegueId == (ulong)info.leagueID)
                {
                    monrefab4.gameObject.SetActive(false);
                    monrefab7.gameObject.SetActive(true);
                }
                else
                {
                    monrefab4.gameObject.SetActive(true);
                    monrefab7.gameObject.SetActive(false);
                }
            }
            if (proxy.PointInfoDic.ContainsKey(3))
            {
                // Shows the defending league and defender count only when the point exists and has
                // at least one defender; otherwise the fallback text is shown.
                if (proxy.PointInfoDic[3].dwDefendNum > 0)
                {
                    note0020.text = string.Format(Game.GetLanguageByKey("LingKai1015020"), (proxy.PointInfoDic[3].wLeague), proxy.PointInfoDic[3].dwDefendNum);
                }
                else
                {
                    note0020.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
                }
            }
            else
            {
                note0020.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
            }
            if (proxy.PointInfoDic.ContainsKey(1))
            {
                if (proxy.PointInfoDic[1].dwDefendNum > 0)
                {
                    note0021.text = string.Format(Game.GetLanguageByKey("LingKai1015020"), (proxy.PointInfoDic[1].wLeague), proxy.PointInfoDic[1].dwDefendNum);
                }
                else
                {
                    note0021.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
                }
            }
            else
            {
                note0021.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
            }
            if (proxy.PointInfoDic.ContainsKey(2))
            {
                if (proxy.PointInfoDic[2].dwDefendNum > 0)
                {
                    note0022.text = string.Format(Game.GetLanguageByKey("LingKai1015020"), (proxy.PointInfoDic[2].wLeague), proxy.PointInfoDic[2].dwDefendNum);
                }
                else
                {
                    note0022.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
                }
            }
            else
            {
                note0022.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
            }
        }
        else
        {
            note0020.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
            note0021.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
            note0022.text = string.Format(Game.GetLanguageByKey("LingKai1015021"));
            Debug.LogWarning("据点信息异常，数据少于3条");
        }
        // Brackets each defender label with sprites 20 units past each edge. Label width is an
        // int, so 121 halves to 60, giving -80 and +80.
        sprite4.transform.localPosition = new Vector3(-note0020.width / 2 - 20, 0, 0);
        sprite7.transform.localPosition = new Vector3(note0020.width / 2 + 20, 0, 0);
        sprite5.transform.localPosition = new Vector3(-note0021.width / 2 - 20, 0, 0);
        sprite8.transform.localPosition = new Vector3(note0021.width / 2 + 20, 0, 0);
        sprite6.transform.localPosition = new Vector3(-note0022.width / 2 - 20, 0, 0);
        sprite9.transform.localPosition = new Vector3(note0022.width / 2 + 20, 0, 0);
    }
    /// <summary>
    /// Sets up paging, the action buttons and the wrap rows from mUserInfoList. The bol argument is
    /// passed straight to wrap.Reset.
    /// </summary>
    void InitPropsList(bool bol)
    {
        if (proxy.userInfoList != null)
        {

            UISprite spriteNext = PublicFunction.GetComponentByLocalPath<UISprite>(mPopPanel.gameObject, "BG/BtnNext");
            UISprite spriteLast = PublicFunction.GetComponentByLocalPath<UISprite>(mPopPanel.gameObject, "BG/BtnLast");
            UILabel tape = PublicFunction.GetComponentByLocalPath<UILabel>(mPopPanel.gameObject, "BG/LabTape");
            // With no pages, no attack/defend side or no strong point, both arrows stay visible
            // but are dimmed to 0.4 alpha with their colliders off, and the page shows 1/1.
            if (mUserInfoList.byMaxPage <= 0 || mUserInfoList.byAttackOrDefend == 0 || mUserInfoList.byStrongPoint == 0)
            {
                spriteNext.gameObject.SetActive(true);
                spriteLast.gameObject.SetActive(true);
                spriteLast.color = new Color(spriteLast.color.r, spriteLast.color.g, spriteLast.color.b, 0.4f);
                spriteLast.GetComponent<BoxCollider>().enabled = false;
                spriteNext.color = new Color(spriteLast.color.r, spriteLast.color.g, spriteLast.color.b, 0.4f);
                spriteNext.GetComponent<BoxCollider>().enabled = false;
                tape.text = string.Format("[b]1/1");
            }
            else
            {
                spriteNext.gameObject.SetActive(true);
                spriteLast.gameObject.SetActive(true);
                // byPage and byMaxPage are zero-based. For example, page 0 of max 2 shows "1/3",
                // disables Last and leaves Next enabled.
                tape.text = string.Format("[b]{0}/{1}", mUserInfoList.byPage + 1, mUserInfoList.byMaxPage + 1);
                if (mUserInfoList.byPage <= 0)
                {
                    spriteLast.color = new Color(spriteLast.color.r, spriteLast.color.g, spriteLast.color.b, 0.4f);
                    spriteLast.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    spriteLast.color = new Color(spriteLast.color.r, spriteLast.color.g, spriteLast.color.b, 1f);
                    spriteLast.GetComponent<BoxCollider>().enabled = true;
                }
                if (mUserInfoList.byPage >= mUserInfoList.byMaxPage)
                {
                    spriteNext.color = new Color(spriteLast.color.r, spriteLast.color.g, spriteLast.color.b, 0.4f);
                    spriteNext.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    spriteNext.color = new Color(spriteLast.color.r, spriteLast.color.g, spriteLast.color.b, 1f);
                    spriteNext.GetComponent<BoxCollider>().enabled = true;
                }
            }

           GameObject occupation = PublicFunction.GetComponentByLocalPath<Transform>(mPopPanel.gameObject, "BG/BtnOccupation").gameObject;
           GameObject phantom = PublicFunction.GetComponentByLocalPath<Transform>(mPopPanel.gameObject, "BG/BtnPhantom").gameObject;
            // A byAttackOrDefend of 0 hides both occupy and phantom. Otherwise phantom is always
            // shown, and occupy is shown enabled only when byCanStand is 1.
            if (mUserInfoList.byAttackOrDefend == 0)
            {
                occupation.SetActive(false);
                phantom.SetActive(false);
            }
            else
            {
                phantom.SetActive(true);
                if (mUserInfoList.byCanStand == 1)
                {
                    occupation.SetActive(true);
                    occupation.GetComponent<BoxCollider>().enabled = true;
                    occupation.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
                    PublicFunction.GetComponentByLocalPath<UILabel>(occupation.gameObject, "Label").effectStyle = UILabel.Effect.Outline;
                    PublicFunction.GetComponentByLocalPath<UISprite>(occupation.gameObject, "Spr").color = new Color(1, 1, 1, 1);
                }
                else
                {
                    // When it cannot stand, occupy stays visible but is tinted black, loses its
                    // outline, and its collider is turned off so clicks are ignored.
                    occupation.SetActive(true);
                    occupation.GetComponent<BoxCollider>().enabled = false;
                    occupation.GetComponent<UISprite>().color = new Color(0, 0, 0, 1);
                    PublicFunction.GetComponentByLocalPath<UILabel>(occupation.gameObject, "Label").effectStyle = UILabel.Effect.None;
                    PublicFunction.GetComponentByLocalPath<UISprite>(occupation.gameObject, "Spr").color = new Color(0, 0, 0, 1);
                }
            }
        }
        // The row count comes from the snapshot's userInfo when present and is capped at 5 rows
        // per page.
        int max = UnityEngine.Random.Range(2, 30);
        if (mUserInfoList != null)
        {
            max = mUserInfoList.userInfo.Count;
        }
        if (max >= 5)
        {

            max = 5;
        }
        wrap.maxNum = max;
        // An empty list still gets one row, which InitItemDataMain fills with the Occupation
        // placeholder. The no-stationed view skips this and shows no rows.
        if (wrap.maxNum == 0 && !isClickNoStatione)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        // Rows are filled by InitItemDataMain, and row clicks go to the same dispatcher as the
        // other buttons.
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(bol);
        // The scroll view is turned off after the reset, so the rows cannot be dragged.
        wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
    }
    /// <summary>
    /// Fills one wrap row. An empty or missing list shows the Occupation placeholder, whose click
    /// requests occupation; otherwise the row shows player entry number index.
    /// </summary>
    void InitItemDataMain(GameObject item, int index)
    {
        GameObject NPC = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "NPC").gameObject;
        GameObject Occupation = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Occupation").gameObject;
        if (mUserInfoList == null || mUserInfoList.userInfo == null || mUserInfoList.userInfo.Count <= 0)
        {
            NPC.SetActive(false);
            Occupation.SetActive(true);
        }
        else
        {
            LeagueFightProxy.UserInfo mUserInfo1 = mUserInfoList.userInfo[index];

            NPC.SetActive(true);
            Occupation.SetActive(false);

            GameObject Buy = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");
            UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");
            UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");
            UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");
            UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");
            GameObject Light = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;
            GameObject Dut = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Dut").gameObject;
            // The HP bar is 150 wide at full health, scaled by current over max HP. For example,
            // 300 of 600 HP gives a width of 75 at height 14. Zero HP hides the bar.
            if (mUserInfo1.info.dwCurrentHp <= 0)
            {
                Spr.enabled = false;
            }
            else
            {
                Spr.enabled = true;
                Spr.SetDimensions((int)(150 * ((float)mUserInfo1.info.dwCurrentHp / (float)mUserInfo1.info.dwMaxHp)), 14);
            }
            // The player's own name carries no colour tag. Other names use the NGUI colour tag
            // FF4238 when byAttackOrDefend is 0 and C2F869 otherwise.
            if (mUserInfo1.info.dwUserId == info.userID)
            {
                Name.text = string.Format("[b]{0}", mUserInfo1.showInfo.roleName);
            }
            else
            {
                if (mUserInfoList.byAttackOrDefend == 0)
                {
                    Name.text = string.Format("[b][FF4238]{0}", mUserInfo1.showInfo.roleName);
                }
                else
                {
                    Name.text = string.Format("[b][C2F869]{0}", mUserInfo1.showInfo.roleName);
                }
            }

            // The Buy (attack) button appears only when byAttackOrDefend is 0 and the entry
            // belongs to another league. Light appears only in that case while bySelfState is 0.
            if (mUserInfoList.byAttackOrDefend == 0)
            {
                if (mUserInfo1.showInfo.leagueId == (ulong)info.leagueID)
                {
                    Buy.SetActive(false);
                }
                else
                {
                    Buy.SetActive(true);
                }
                if (proxy.innerCityInfo.bySelfState == (byte)0)
                {
                    Light.SetActive(true);
                }
                else
                {
                    Light.SetActive(false);
                }
            }
            else
            {
                Buy.SetActive(false);
                Light.SetActive(false);
            }
            SetPic(Icon.gameObject, (int)mUserInfo1.showInfo.avatarId, 10);
            // Dut is shown for entries with a nonzero dwCopyId; that same id is sent with the
            // attack request in the Buy branch.
            if (mUserInfo1.info.dwCopyId != 0)
            {
                Dut.SetActive(true);
            }
            else
            {
                Dut.SetActive(false);
            }

            Text.text = string.Format("[b]{0}", mUserInfo1.info.dwPower);
        }
    }
    /// <summary>
    /// Puts a hero icon under parent and returns it. A child already named BtnIcon is handed to the
    /// resource manager for reuse; otherwise null is passed and a new icon is requested.
    /// </summary>
    GameObject SetPic(GameObject parent, int id, int depth)
    {
        bool reused = false;
        GameObject icon = null;
        Transform parentTransform = parent.transform;
        for (int i = 0; i < parentTransform.childCount; i++)
        {
            GameObject item = parentTransform.GetChild(i).gameObject;
            if (item.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(item, id, IconType.HeroIcon, depth, IconSize.Thick);
                reused = true;
            }
        }
        if (!reused)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, id, IconType.HeroIcon, depth, IconSize.Thick);
        }
        icon.transform.parent = parent.transform;
        icon.transform.localPosition = new Vector3(0, 0, 0);
        icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // The name is reset to BtnIcon so the next call on the same row finds and reuses this
        // icon.
        icon.name = "BtnIcon";
        // The icon's collider is turned off so the icon itself does not receive clicks.
        icon.GetComponent<BoxCollider>().enabled = false;
        return icon;
    }
    /// <summary>
    /// Each frame, passes LegionCityUIs to the doorplate. Until Build is found, it keeps searching
    /// and wires the building clicks as soon as Build exists.
    /// </summary>
    void LateUpdate()
    {
        if (majorDoorplate != null)
        {
            majorDoorplate.ShowDoorplateUpdate(LegionCityUIs);
        }
        else
        {
            GameObject t_MajorMove = GameObject.Find("Build");
            if (t_MajorMove != null)
            {
                BoxCollider[] s_Cs = t_MajorMove.gameObject.GetComponentsInChildren<BoxCollider>(true);
                foreach (BoxCollider bc in s_Cs)
                {
                    UIEventListener eventListener = UIEventListener.Get(bc.gameObject);
                    eventListener.onClick = DealClickUIButton;
                }
                majorDoorplate = t_MajorMove.GetComponent<LegionDoorplate>();
            }
        }
    }

    /// <summary>
    /// Dragging on the close button closes the popup the same way a click does, but without the
    /// click sound.
    /// </summary>
    public void DealDragUIButton(GameObject clickBtn, Vector2 delta)
    {
        if (clickBtn.name.Equals("CloseOccupationData"))
        {
            mPopPanel.gameObject.SetActive(false);
            GameObject t_MajorMove = GameObject.Find("Build");
            if (t_MajorMove != null)
            {
                BoxCollider[] s_Cs = t_MajorMove.gameObject.GetComponentsInChildren<BoxCollider>(true);
                foreach (BoxCollider bc in s_Cs)
                {
                    // Resets the selection state of each building; this relies on every
                    // BoxCollider under Build having a MajorShowSelected component.
                    bc.GetComponent<MajorShowSelected>().CheckMouseExit();
                }
            }
        }
    }

    /// <summary>
    /// The single click dispatcher, chosen by the clicked object's name. It serves panel children,
    /// Build colliders and wrap rows. When bySelfState is 1, the occupy, phantom and attack actions
    /// show a tip instead.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseOccupationData"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mPopPanel.gameObject.SetActive(false);
            GameObject t_MajorMove = GameObject.Find("Build");
            if (t_MajorMove != null)
            {
                BoxCollider[] s_Cs = t_MajorMove.gameObject.GetComponentsInChildren<BoxCollider>(true);
                foreach (BoxCollider bc in s_Cs)
                {
                    bc.GetComponent<MajorShowSelected>().CheckMouseExit();
                }
            }
        }
        else if (clickBtn.name.Equals("BtnPhantom"))
        {
            if (proxy.innerCityInfo.bySelfState == (byte)1)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00009"));
            }
            else
            {
                int legionCityBattleCityCopy = 0;
                // The GuildBaseDic entry 105 value is parsed as the item tid to look for. A parse
                // failure leaves 0.
                int.TryParse(((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).GuildBaseDic()[105].Value, out legionCityBattleCityCopy);
                uint t_Copy = 0;
                PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                // Counts that item across both bags. In the pack items the last match wins; a hero
                // fragment match then overrides it and ends the search.
                foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
                {
                    if (item.serverInfo.tid == legionCityBattleCityCopy)
                    {
                        t_Copy = item.serverInfo.count;
                    }
                }
                foreach (PlayerBagProxy.HeroPackItem item in bagProxy.heroFragmentItems.Values)
                {
                    if (item.serverInfo.tid == legionCityBattleCityCopy)
                    {
                        t_Copy = item.serverInfo.count;
                        break;
                    }
                }

                Game.GetAudioManager().PlayUIAudio(1001);

                if (t_Copy > 0)
                {
                    // With the item in the bag, the phantom request is sent right away with flags
                    // 1, 1. Without it, diamond use is set up and a confirmation dialog calls
                    // SendBtnPhantom, which uses flags 1, 0.
                    LeagueFightProxy.SendReqUserStatueInfo(proxy.innerCityInfo.byCityId, iddata, 1, 1);
                    return;
                }
                PlayerProxy pproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                pproxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_HUANYIN, 1, (int)mUserInfoList.dwCopyNeedMoeny);
                if (mUserInfoList != null)
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015041"), mUserInfoList.dwCopyNeedMoeny), SendBtnPhantom);
                }
            }
        }
        else if (clickBtn.name.Equals("BtnOccupation"))
        {
            if (proxy.innerCityInfo.bySelfState == (byte)1)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00009"));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(700035);                                                                                                                                                          
                // Marks standing as used in the local snapshot before the request is sent.
                mUserInfoList.byCanStand = 0;
                LeagueFightProxy.SendReqUserStatueInfo(proxy.innerCityInfo.byCityId, iddata, 0, 0);
            }
        }
        else if (clickBtn.name.Equals("Occupation"))
        {
            if (proxy.innerCityInfo.bySelfState == (byte)1)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00009"));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(700035);
                LeagueFightProxy.SendReqUserStatueInfo(proxy.innerCityInfo.byCityId, iddata, 0, 0);
            }
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            if (proxy.innerCityInfo.bySelfState == (byte)1)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00009"));
            }
            else
            {
                int target = 0;
                // The row index is read from the name of the button's grandparent, so wrap rows
                // must be named by their index. A failed parse selects entry 0.
                int.TryParse(clickBtn.transform.parent.parent.gameObject.name, out target);
                LeagueFightProxy.UserInfo mUserInfo1 = mUserInfoList.userInfo[target];
                LeagueFightProxy.SendReqFightTarget(proxy.innerCityInfo.byCityId, proxy.innerCityInfo.byCityStep, iddata, mUserInfo1.info.dwUserId, mUserInfo1.info.dwCopyId, 0);
            }
        }
        else if (clickBtn.name.Equals("SG_Env_neifu"))
        {
            isClickNoStatione = false;
            Game.GetAudioManager().PlayUIAudio(1001);                                                                                                                                                          
            // Each point button sets both chooseenv and iddata to its id and requests page 0. The
            // popup itself opens when InitDataMainScene runs with this id.
            chooseenv = 3;
            iddata = chooseenv;
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, 0);
            PublicFunction.GetComponentByLocalPath<UILabel>(mPopPanel.gameObject, "BG/Label").text = Game.GetLanguageByKey("GuildBattleTitle00036");
        }
        else if (clickBtn.name.Equals("SG_Env_bingying"))
        {
            isClickNoStatione = false;
            Game.GetAudioManager().PlayUIAudio(1001);                                                                                                                                                          
            chooseenv = 1;
            iddata = chooseenv;
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, 0);
            PublicFunction.GetComponentByLocalPath<UILabel>(mPopPanel.gameObject, "BG/Label").text = Game.GetLanguageByKey("GuildBattleTitle00034");
        }
        else if (clickBtn.name.Equals("SG_Env_liangcang"))
        {
            isClickNoStatione = false;
            Game.GetAudioManager().PlayUIAudio(1001);                                                                                                                                                          
            chooseenv = 2;
            iddata = chooseenv;
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, 0);
            PublicFunction.GetComponentByLocalPath<UILabel>(mPopPanel.gameObject, "BG/Label").text = Game.GetLanguageByKey("GuildBattleTitle00035");
        }
        else if (clickBtn.name.Equals("BtnNoStationedEnemy"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Point 0 is the no-stationed view. It refreshes city info as well as the list, and
            // its flag lets the list show zero rows.
            chooseenv = 0;
            iddata = chooseenv;
            isClickNoStatione = true;
            LeagueFightProxy.SendReqInnerCityInfo((byte)proxy.byCityId);
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, 0);
            PublicFunction.GetComponentByLocalPath<UILabel>(mPopPanel.gameObject, "BG/Label").text = Game.GetLanguageByKey("GuildBattle01004");

        }
        else if (clickBtn.name.Equals("BtnNext"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Page numbers are sent as bytes. InitPropsList disables Next and Last at the bounds,
            // so these clicks normally stay within 0 to byMaxPage.
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, (byte)(mUserInfoList.byPage + 1));
        }
        else if (clickBtn.name.Equals("BtnLast"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, (byte)(mUserInfoList.byPage - 1));
        }
        else if (clickBtn.name.Equals("BtnNowPage"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Re-requests the current page without changing the selection.
            LeagueFightProxy.SendReqUserList(proxy.innerCityInfo.byCityId, iddata, mUserInfoList.byPage);
        }
    }
    /// <summary>
    /// The confirmation callback for buying the phantom, sent with the last flag 0 instead of the 1
    /// used when the bag item is present.
    /// </summary>
    void SendBtnPhantom()
    {
        LeagueFightProxy.SendReqUserStatueInfo(proxy.innerCityInfo.byCityId, iddata, 1, 0);
    }

    /// <summary>
    /// Leaves this screen: closes the battle window, switches to the main scene, then opens the
    /// main scene window on the top UI layer.
    /// </summary>
    void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }
}
