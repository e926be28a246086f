/*
 * Drives the limited-time recruit window: it shows the event hero, the diamond prices and a
 * countdown, then sends one-pull or ten-pull requests and plays back the results. Init must run
 * first with the server's info message; it sorts the proxy's box list and fills the ranking list,
 * labels and milestone boxes. Button clicks send a request once per round trip, and
 * ShowHeroModleWnd, called with the reply, hands the rewards to the one-hero or ten-hero panel
 * through coroutines. HeroRecruitProxy and PlayerProxy hold the shared state that most refresh
 * methods read again on each call. When the countdown runs out, the window closes and the main
 * scene is shown again.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LimitRecruitWndComponent : MonoBehaviour
{
    public GameObject m_close;

    public UI_HeroSkillDetailed m_skillDetail;
    public Transform m_skillList;

    public UILabel m_time;
    public UILabel m_curTime;

    public LimitRecruitBox limitRecruitbox;
    public UISlider m_slider;

    public UIGrid m_grid;
    public GameObject m_boxItem;

    public UIGrid starGrid;
    public UILabel m_title;
    public UITexture heroRenTex;
    public Camera heroCamara;

    public UILabel diaUseOne;
    public UILabel diaUseTen;
    public UILabel purpleTimeLable;
    public UILabel heroPositioning;
    public GameObject oneBtn;
    public GameObject tenBtn;
    public UITexture heroSpr;
    public GameObject oneTenShare;

    public GameObject main;
    public GameObject one;
    public GameObject ten;
    public Camera shareCamera;

    public UISprite armsIcon;
    public UILabel needRecruitTime;

    public UILabel myRank;
    public PUIWrapContent Wrap;
    private int m_tenUse;
    private int m_oneUse;

    private int day;
    /// <summary>
    /// Seconds left in the event; Init overwrites it with the server timeout, and Update only
    /// counts it down once isInfoGet is set.
    /// </summary>
    private float countDown = 100f;
    /// <summary>
    /// Set by Init; until then Update does nothing, so the countdown cannot expire before real data
    /// arrives.
    /// </summary>
    private bool isInfoGet;

    /// <summary>
    /// Set when a recruit request is sent and cleared in ShowHeroModleWnd, so each click sends at
    /// most one request until the reply comes back.
    /// </summary>
    private bool sendNews = false;

    private List<int> skillListTid = new List<int>();
    private Dictionary<int, BoxData> boxDic = new Dictionary<int, BoxData>();

    /// <summary>
    /// Set by OnClickBox and read by ShowBoxAward to mark which box was claimed.
    /// </summary>
    public int clickBoxId = 0;
    public int clickBoxIndex = 0;

    private uint activeHeroID;

    public int type = 0;
    /// <summary>
    /// Largest and smallest box thresholds after sorting; maxCount caps the slider at 1.
    /// </summary>
    private float maxCount;
    private float sCount;
    /// <summary>
    /// After Init this is the same list object as the proxy's activelastReward, so status changes
    /// made here are seen by the proxy too.
    /// </summary>
    public List<TLegendRecruitBox> activeReward = new List<TLegendRecruitBox>();
    private List<NGTRecruitHero> curHeroList = new List<NGTRecruitHero>();

    private string heroName = string.Empty;
    /// <summary>
    /// Used as the size of the guarantee cycle in RefreshPurpleTimes.
    /// </summary>
    private int tenRecruitCount = 10;

    /// <summary>
    /// Hand-off from ShowHeroModleWnd to the coroutines that run a frame later, since those
    /// coroutines take no arguments.
    /// </summary>
    private List<NGTRecruitHero> backInfo = new List<NGTRecruitHero>();
    private bool isevent_back;
    private Vector3 itemLocalScale = new Vector3(0.43f, 0.43f, 0.43f);
    /// <summary>
    /// Holder for a state entry, a rate and a slider value; sortRecord orders it by state.id.
    /// </summary>
    public class BoxData
    {
        public IDCount state;
        public float rate;
        public float curSliderValue;
    }

    /// <summary>
    /// Counts down each frame once info has arrived; when the counter drops below zero it marks
    /// promotion key 7001 closed, sends notification 2097176, closes the recruit window and shows
    /// the main scene root again if it was hidden.
    /// </summary>
    void Update()
    {
        if (isInfoGet)
        {
            if (countDown < 0)
            {
                PromotionsProxy proxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
                if (proxy.PromotionISOpenDic.ContainsKey(7001))
                {
                    proxy.PromotionISOpenDic[7001] = false;
                }
                Facade.Instance.SendNotification(2097176);

                Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);
                MainSceneWnd mainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mainWnd != null)
                {
                    if (mainWnd.WndRootGameobject.activeInHierarchy == false)
                    {
                        mainWnd.WndRootGameobject.SetActive(true);
                    }
                }
            }
            else
            {
                countDown -= Time.deltaTime;
                // The cast truncates, so 12.7 seconds left shows as 12.
                m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }

    }

    /// <summary>
    /// Hides the hero art and clears its texture until OnFinishHeroTexture2D shows it, then wires
    /// the one-pull, ten-pull and close buttons.
    /// </summary>
    void Start()
    {
        heroSpr.gameObject.SetActive(false);
        heroSpr.mainTexture = null;
        UIEventListener.Get(oneBtn).onClick = OnClickOneBtn;
        UIEventListener.Get(tenBtn).onClick = OncClickTenBtn;
        // Closing also reactivates the main scene root, because it may have been hidden while this
        // window was open.
        UIEventListener.Get(m_close).onClick = (go) => {
            Game.GetAudioManager().PlayUIAudio(700007);
            HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);

            MainSceneWnd mainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (mainWnd != null)
            {
                if (mainWnd.WndRootGameobject.activeInHierarchy == false)
                {
                    mainWnd.WndRootGameobject.SetActive(true);
                }
            }
        };
    }

    /// <summary>
    /// Fills the window from the server's info message. Prices are stored first, because RefreshDia
    /// and RefreshPurpleTimes read them. The box list must hold at least one entry, since its first
    /// and last elements are read without a check.
    /// </summary>
    public void Init(GSTAckLegendRecruitInfo msg)
    {
        m_oneUse = (int)msg.onceprice;
        m_tenUse = (int)msg.tenprice;

        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        activeReward = proxy.activelastReward;
        // Sorting ascending by boxid puts the smallest threshold first, so index 0 and Count-1
        // give the range used by the slider.
        activeReward.Sort(sortReward);
        maxCount = activeReward[activeReward.Count - 1].boxid;
        sCount = activeReward[0].boxid;

        /// 设置抽卡花费
        HeroRecruitWndComponent hwc = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        if (hwc != null)
        {
            hwc.m_tenUseAc = m_tenUse;
            hwc.m_oneUseAc = m_oneUse;
        }

        countDown = msg.timeoutsec;
        isInfoGet = true;
        activeHeroID = msg.heroid;
        // An event hero missing from the table falls back to hero 10010002, so the lookups below
        // and RefreshStarAndHeroPosition find a row.
        if (((DBStore)DBStore.instance).getHero((int)activeHeroID) == null)
        {
            activeHeroID = 10010002;
        }
        m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
        SanGuo.DB.Hero hero = ((DBStore)DBStore.instance).getHero((int)activeHeroID);
        if (hero != null)
        {
            m_title.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000002"), Game.GetLanguageByKey(hero.NameID));
            heroName = Game.GetLanguageByKey(hero.NameID);
        }
        RefreshDia();
        RefreshPurpleTimes();
        SanGuo.DB.Hero activeHeroTable = ((DBStore)DBStore.instance).getHero((int)activeHeroID);

        if (activeHeroTable != null)
        {
            ShowHeroIcon(activeHeroTable.AngerIcon);
        }

        RefreshStarAndHeroPosition();

        string timeStr = "--";
        // A total of zero shows as "--" rather than "0".
        if (msg.totalPickCount != 0)
        {
            timeStr = msg.totalPickCount.ToString();
        }
        m_curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), timeStr);

        int myRan = getMyRanking();
        // Zero means the player is not in rankID; it is drawn grey and larger than a real rank.
        if (myRan == 0)
        {
            myRank.fontSize = 30;
            myRank.text = "[787878][b]--";
        }
        else
        {
            myRank.fontSize = 25;
            myRank.text = "[68411E][b]" + myRan;
        }

        int needTime = (int)msg.ranklimitscore;

        needRecruitTime.text = string.Format(Game.GetLanguageByKey("Legend00003"), needTime);
        // Builds one wrap row per rank award entry; each row is filled by InitItemData.
        PublicFunction.SetPUIWrapContent(Wrap, false, proxy.rankAward.Count, 4, null, InitItemData, 0);
    }

    /// <summary>
    /// Returns the player's 1-based position in proxy.rankID by linear search, or 0 when absent; a
    /// user ID at index 2 gives rank 3.
    /// </summary>
    private int getMyRanking()
    {
        int myRank = 0;
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        for (int i = 0; i < proxy.rankID.Count; i++)
        {
            if (playerProxy.playerBaseInfo.userID == proxy.rankID[i])
            {
                myRank = i + 1;
                return myRank;
            }
        }
        return myRank;
    }

    /// <summary>
    /// Wrap-content callback that fills one ranking row for the given index. The award grid is
    /// emptied and refilled each time, because rows are reused when the list scrolls.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        UILabel ranklable = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Level");
        UISprite rankTop = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "levelTop");
        UISprite itemicon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UIGrid grid = PublicFunction.GetComponentByLocalPath<UIGrid>(item.gameObject, "awardGrid");
        UILabel Time = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "curTime");

        BetterList<Transform> childs = grid.GetChildList();
        foreach (Transform child in childs)
        {
            // Unity destroys objects only at the end of the frame, so each child is detached
            // first; otherwise the Reposition just below would still count them.
            child.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
        grid.Reposition();
        // The first three rows use a medal sprite picked by the entry's rank value; a rank outside
        // 1 to 3 leaves the sprite unchanged.
        if (index < 3)
        {
            ranklable.gameObject.SetActive(false);
            rankTop.gameObject.SetActive(true);
            uint rank = proxy.rankAward[index].rank;
            switch (rank)
            {
                case 1:
                    rankTop.spriteName = "Sanguo_UI_Bleitai_nb1"; break;
                case 2:
                    rankTop.spriteName = "Sanguo_UI_Bleitai_nb2"; break;
                case 3:
                    rankTop.spriteName = "Sanguo_UI_Bleitai_nb3"; break;
            }

        }
        else
        {
            ranklable.gameObject.SetActive(true);
            rankTop.gameObject.SetActive(false);
            ranklable.text = string.Format("[b]{0}", proxy.rankAward[index].rank);
        }
        string myscore = "--";
        // Rows past the end of rankID have no player yet, so they show a grey "--" and hide the
        // count label.
        if (proxy.rankID.Count > index)
        {
            name.fontSize = 16;
            Time.gameObject.SetActive(true);
            uint num = proxy.rankList[index].count;
            myscore = num.ToString();

            Time.text = string.Format(Game.GetLanguageByKey("Legend00004"), myscore);
            // Names come from rankRoleInfo at the same index; an empty list gives a blank name
            // rather than a lookup.
            if (proxy.rankRoleInfo.Count != 0)
            {
                name.text = "[6A412D][b]" + proxy.rankRoleInfo[index].roleName;
            }
            else
            {
                name.text = string.Empty;
            }
        }
        else
        {
            Time.gameObject.SetActive(false);
            name.fontSize = 30;
            name.text = "[b][787878]--";
        }

        // Each award clones the Icon template, puts the item picture on it through SetPic and
        // scales it down to itemLocalScale inside the grid.
        for (int i = 0; i < proxy.rankAward[index].award.Count; i++)
        {
            GameObject newObj = UnityEngine.Object.Instantiate(itemicon.gameObject) as GameObject;

            SetPic(newObj, (int)proxy.rankAward[index].award[i].id, 20, (int)proxy.rankAward[index].award[i].count, IconType.ItemIcon);

            newObj.transform.parent = grid.transform;
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = itemLocalScale;
            newObj.SetActive(true);

        }
        grid.Reposition();
    }

    /// <summary>
    /// Puts an icon for item id onto objs. An existing child named BtnIcon is handed to the
    /// resource manager so it can be reused; if several exist, the last one wins. Without one, null
    /// is passed instead.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, int num, IconType icon)
    {
        bool isExe = false;
        GameObject itemicon = null;
        Transform trans = objs.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject go = trans.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                itemicon = Game.GetResourceManager().GetIconByKey(go, id, icon, ph, IconSize.Fine);
                isExe = true;
            }
        }
        if (!isExe)
            itemicon = Game.GetResourceManager().GetIconByKey(itemicon, id, icon, ph, IconSize.Fine);
        itemicon.transform.parent = objs.transform;
        itemicon.transform.localPosition = new Vector3(0, 0, 0);
        itemicon.transform.localScale = new Vector3(1, 1, 1);


        // Renaming to BtnIcon lets the next call on the same object find and reuse this icon.
        itemicon.name = "BtnIcon";
        itemicon.GetComponent<BoxCollider>().enabled = true;
        // UIDragScrollView passes drags on the icon to the scroll view, so the ranking list still
        // scrolls when a drag starts on an award.
        itemicon.AddComponent<UIDragScrollView>();
        UIEventListener clickListener = UIEventListener.Get(itemicon.gameObject);
        clickListener.onClick = DealClickUIButton;
        itemicon.GetComponent<UIIconManager>().SetIconCount(num);
        return itemicon;
    }

    /// <summary>
    /// Opens the item tip for the clicked icon, using the tid stored on its UIIconManager.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        int iconid = clickBtn.GetComponent<UIIconManager>().tid;
        Game.GetAudioManager().PlayUIAudio(1001);
        proxy.OpenTipById(iconid);
    }

    //展示卡牌大图

    private void ShowHeroIcon(string iconName)
    {

        // Loads asynchronously; the window stays usable and the image appears in
        // OnFinishHeroTexture2D.
        Game.GetResourceManager().LoadTexture2D(iconName, OnFinishHeroTexture2D);
    }

    /// <summary>
    /// Shows the hero texture object even when loading returned null; it then stays without a
    /// texture, since Start cleared it.
    /// </summary>
    private void OnFinishHeroTexture2D(string key, UnityEngine.Object obj, object userData)
    {
        if (obj != null)
        {
            heroSpr.mainTexture = obj as Texture2D;
        }
        heroSpr.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the hero's role text, arms icon and star row, falling back to hero 10010002 when the
    /// event hero has no table row.
    /// </summary>
    private void RefreshStarAndHeroPosition()
    {
        SanGuo.DB.Hero hearTable = ((DBStore)DBStore.instance).getHero((int)activeHeroID);
        if (hearTable == null)
        {
            hearTable = ((DBStore)DBStore.instance).getHero(10010002);
        }
        heroPositioning.text = Game.GetLanguageByKey(hearTable.SpecialDesID);
        PlayerProxy roleProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        //角色战法解锁配置等级
        RoleBase roleCfg = ((DBStore)DBStore.instance).getRoleBase((int)(RoleBase.EnumKeys.ROLEBASE_ARMUNLOCKLEVEL));
        int value = 0;
        // A config value that fails to parse leaves the unlock level at 0, so the arms branch is
        // taken for every player level.
        int.TryParse(roleCfg.Value, out value);
        if (roleProxy.level >= value)
        {
            HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            int heroLvl = 1;
            // Heroes the player has not recruited use arms level 1.
            if (heroPro.GetRecruitHero((ulong)hearTable.HeroID) != null)
                heroLvl = heroPro.GetRecruitHero((ulong)hearTable.HeroID).GetHeroArms.GetLevel;
            Arms armCfg = ((DBStore)DBStore.instance).getArmsbyTypeAndLevel(hearTable.ArmType, heroLvl);
            // When no arms config matches, the icon keeps whatever state it was already in.
            if (armCfg != null && armsIcon != null)
            {
                armsIcon.spriteName = armCfg.ArmIcon;
                armsIcon.gameObject.SetActive(true);
            }
        }
        else
            armsIcon.gameObject.SetActive(false);

        int startCount = hearTable.StartStar;
        int length = starGrid.transform.childCount;
        for (int i = 0; i < length; i++)
        {
            // With at least as many stars as slots, every slot is shown. Otherwise slots are
            // filled from the end: with 5 slots and StartStar 3, children 4, 3 and 2 are active
            // and 1 and 0 are hidden.
            if (startCount >= length)
            {
                starGrid.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                if (i < startCount)
                {
                    starGrid.transform.GetChild(length - 1 - i).gameObject.SetActive(true);
                }
                else
                {
                    starGrid.transform.GetChild(length - 1 - i).gameObject.SetActive(false);
                }
            }
        }
        starGrid.Reposition();

    }

    /// <summary>
    /// Handles the recruit reply: it refreshes the count, prices and boxes, re-enables sending and
    /// hides the main panel. It then converts each reward into an NGTRecruitHero and opens the
    /// matching result panel. A type other than 1 or 10 leaves the main panel hidden and opens
    /// nothing.
    /// </summary>
    public void ShowHeroModleWnd(GSTAckLegendRecruit msg)
    {
        bool isevent = true;
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        m_curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), proxy.activeTotalPickCount.ToString());
        RefreshDia();
        RefreshPurpleTimes();
        // Cleared here so the next button press can send a new request.
        sendNews = false;
        main.SetActive(false);

        List<NGTRecruitHero> infoList = new List<NGTRecruitHero>();
        for (int i = 0; i < msg.rewardlist.Count; i++)
        {
            NGTRecruitHero info = new NGTRecruitHero();
            info.count = msg.rewardlist[i].count;
            info.status = (byte)msg.rewardlist[i].changed;
            info.tid = msg.rewardlist[i].heroid;
            info.type = (byte)msg.rewardlist[i].type;

            infoList.Add(info);
        }

        backInfo = infoList;
        isevent_back = isevent;
        if (msg.type == 1)
        {
            one.SetActive(true);
            StartCoroutine(InitCurHeroListAndShowOne());
        }
        else if (msg.type == 10)
        {
            ten.SetActive(true);
            StartCoroutine(InitCurHeroListAndShowTen());
        }
    }
    /// <summary>
    /// The wait yields at least one frame after the one panel is activated, then shows the first
    /// result with the stored event flag.
    /// </summary>
    private IEnumerator InitCurHeroListAndShowOne()
    {
        yield return new WaitForSeconds(0.01f);
        one.GetComponent<ShowOneHeroWndComponent>().ShowOne(backInfo[0], isevent_back, 0);
    }

    /// <summary>
    /// Needs at least ten results in backInfo. The first five and the last five are shuffled
    /// separately, so each result stays in its half, then both halves are joined in order into
    /// curHeroList.
    /// </summary>
    private IEnumerator InitCurHeroListAndShowTen()
    {
        List<NGTRecruitHero> frontHeroList = new List<NGTRecruitHero>();
        List<NGTRecruitHero> behindHeroList = new List<NGTRecruitHero>();
        for (int i = 0; i < 10; i++)
        {
            if (i < 5)
            {
                frontHeroList.Add(backInfo[i]);
            }
            else
            {
                behindHeroList.Add(backInfo[i]);
            }
        }

        Reshuffle(frontHeroList);
        // Each Reshuffle call builds its own System.Random; the yield puts at least a frame
        // between the two calls.
        yield return new WaitForSeconds(0.001f);
        Reshuffle(behindHeroList);
        if (curHeroList.Count != 0)
        {
            curHeroList.Clear();
        }
        for (int i = 0; i < frontHeroList.Count; i++)
        {
            curHeroList.Add(frontHeroList[i]);
        }
        for (int i = 0; i < behindHeroList.Count; i++)
        {
            curHeroList.Add(behindHeroList[i]);
        }
        ten.GetComponent<ShowTenHeroWndComponent>().ShowTen(curHeroList, isevent_back);
    }

    /// <summary>
    /// Shuffles in place by swapping position 4-j with a random index in 0..4-j, as in
    /// Fisher–Yates. The list must hold at least five entries, and only the first five move. For
    /// example, j=0 swaps a random entry into index 4.
    /// </summary>
    private void Reshuffle(List<NGTRecruitHero> cards)
    {
        System.Random ro = new System.Random();
        for (int j = 0; j < 5; j++)
        {
            int i = ro.Next(0, 5 - j);
            NGTRecruitHero info = cards[i];
            cards[i] = cards[4 - j];
            cards[4 - j] = info;
        }
    }

    /// <summary>
    /// Runs after a box claim succeeds: it plays the sound and animation, marks the clicked box as
    /// claimed (status 2) and redraws the boxes and slider.
    /// </summary>
    public void ShowBoxAward()
    {
        Game.GetAudioManager().PlayUIAudio(700009);
        limitRecruitbox.ShowGetRewardAnim();
        // The bound check avoids an exception when clickBoxIndex points past the list.
        if (activeReward.Count > clickBoxIndex)
        {
            activeReward[clickBoxIndex].status = 2;
        }
        RefreshPurpleTimes();
    }

    /// <summary>
    /// Colours each price gold when the player's diamonds cover it and red when they do not; it is
    /// called again after each pull because the balance changes.
    /// </summary>
    public void RefreshDia()
    {
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (playerProxy.diamond >= m_oneUse)
        {
            diaUseOne.text = "[b][ffdb00]" + m_oneUse.ToString();
        }
        else
        {
            diaUseOne.text = "[b][ff0000]" + m_oneUse.ToString();
        }
        if (playerProxy.diamond >= m_tenUse)
        {
            diaUseTen.text = "[b][ffdb00]" + m_tenUse.ToString();
        }
        else
        {
            diaUseTen.text = "[b][ff0000]" + m_tenUse.ToString();
        }
    }

    public void RefreshPurpleTimes()
    {
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        // Pulls left until the guarantee: with activePurpleTime 7 the label shows 3. When exactly
        // one is left, a different text key without the count is used.
        int time = tenRecruitCount - proxy.activePurpleTime;
        if (time == 1)
        {
            purpleTimeLable.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000013"), heroName);
        }
        else
        {
            purpleTimeLable.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000007"), time.ToString(), heroName);
        }
        // Box states live on the proxy's info message, so the boxes and slider are redrawn from it
        // after every refresh.
        HandleBox(proxy.activeRecInfo);
    }

    /// <summary>
    /// Confirm handler for the not-enough-diamonds prompt. When PlayerInfoCheck for one diamond
    /// returns true, it sets the recharge flag and opens the VIP window on the top layer.
    /// </summary>
    void HandleTwoSure()
    {

        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// Puts icons on the skill slots: the first three entries are looked up as skills and later
    /// ones as gift props, and only while a slot child exists. Each slot gets OnClickSkill.
    /// </summary>
    private void HandelSkill()
    {
        SanGuo.DB.Hero hero = ((DBStore)DBStore.instance).getHero((int)activeHeroID);
        if (hero != null)
        {
            for (int i = 0; i < skillListTid.Count; i++)
            {

                if (i >= 3 && i < m_skillList.childCount)
                {
                    HeroGiftProp hgp = ((DBStore)DBStore.instance).getHeroGiftProp(skillListTid[i]);
                    m_skillList.GetChild(i).GetComponent<UISprite>().spriteName = hgp.Icon;
                    UIEventListener.Get(m_skillList.GetChild(i).gameObject).onClick = OnClickSkill;
                }
                else if (i < m_skillList.childCount && i < 3)
                {
                    Skill skill = ((DBStore)DBStore.instance).getSkill(skillListTid[i]);
                    m_skillList.GetChild(i).GetComponent<UISprite>().spriteName = skill.Icon;
                    UIEventListener.Get(m_skillList.GetChild(i).gameObject).onClick = OnClickSkill;
                }
            }

        }

    }

    /// <summary>
    /// Maps the total pick count onto the slider piecewise: each gap between two box thresholds
    /// gets an equal share of 1/(Count-1), whatever its width. With thresholds 10, 30, 60 and a
    /// count of 45, the share is 0.5 and the value is 0.5 + 0.5 × (15/30) = 0.75. Every gap is
    /// walked in order, however many boxes there are.
    /// </summary>
    private void HandleBoxSliderState(GSTAckLegendRecruitInfo data)
    {
        float sCun = 1f / (float)(activeReward.Count - 1);
        if ((float)data.totalPickCount <= (float)activeReward[0].boxid)
        {
            m_slider.value = 0;
        }
        else if ((float)data.totalPickCount >= maxCount)
        {
            m_slider.value = 1;
        }
        else
        {
            for (int k = 1; k < activeReward.Count; k++)
            {
                if ((float)data.totalPickCount <= (float)activeReward[k].boxid)
                {
                    float prev = (float)activeReward[k - 1].boxid;
                    m_slider.value = sCun * (k - 1) + sCun * (((float)data.totalPickCount - prev) / ((float)activeReward[k].boxid - prev));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Makes sure there is one box item per reward threshold under m_grid, found by its boxid name
    /// and created from m_boxItem only when missing, so repeated refreshes reuse the same items.
    /// The sprite tier comes from the 1-based position i: 1–2, 3–4, then 5 and later. Status picks
    /// closed, claimable or claimed art.
    /// </summary>
    private void HandleBox(GSTAckLegendRecruitInfo data)
    {
        int i = 0;
        foreach (TLegendRecruitBox box in activeReward)
        {
            i++;
            GameObject boxItem = PublicFunction.FindChildByNameInTager(m_grid.gameObject, box.boxid.ToString());
            if (boxItem == null)
            {
                boxItem = NGUITools.AddChild(m_grid.gameObject, m_boxItem);

                boxItem.SetActive(true);
                boxItem.name = box.boxid.ToString();
                UILabel boxText = boxItem.GetComponent<UILabel>();

                boxText.text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000010"), box.boxid);
            }
            else
            {
                boxItem.SetActive(true);
            }

            GameObject light = PublicFunction.FindChildByNameInTager(boxItem, "light");
            UISprite box1 = PublicFunction.FindChildByNameInTager(boxItem, "box").GetComponent<UISprite>();

            // Removes any earlier shake tween first, so refreshing never stacks several looping
            // shakes on one box.
            iTween t0 = box1.gameObject.GetComponent<iTween>();
            if (t0 != null)
                UnityEngine.Object.Destroy(t0);

            UIEventListener.Get(boxItem.transform.FindChild("box").gameObject).onClick = OnClickBox;

            if (box.status == 0)
            {//不可领取 
                light.SetActive(false);
                if (i == 1 || i == 2)
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox1";
                }
                else if (i == 3 || i == 4)
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox2";
                }
                else
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox3";
                }
            }
            else if (box.status == 1)
            {//可领取 
                light.SetActive(true);
                if (i == 1 || i == 2)
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox3";
                }
                else if (i == 3 || i == 4)
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox2";
                }
                else
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox1";
                }

                // Claimable boxes shake in a loop; after each shake iTween calls OnFinishShake on
                // this object with the box, which resets its rotation.
                Hashtable ht = new Hashtable();
                ht.Add("amount", new Vector3(0, 0, 15));
                ht.Add("time", 0.4f);
                ht.Add("delay", 0.8f);
                ht.Add("oncomplete", "OnFinishShake");
                ht.Add("oncompletetarget", gameObject);
                ht.Add("oncompleteparams", box1.gameObject);
                ht.Add("looptype", iTween.LoopType.loop);
                iTween.ShakeRotation(box1.gameObject, ht);


            }
            else if (box.status == 2)
            {//已领取 
                light.SetActive(false);
                if (i == 1 || i == 2)
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox3_1";
                }
                else if (i == 3 || i == 4)
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox2_1";
                }
                else
                {
                    box1.spriteName = "Sanguo_UI_BFuben_iconbox1_1";
                }
            }

        }
        // The slider update and grid layout come after every box exists, so positions include any
        // newly created items.
        HandleBoxSliderState(data);
        m_grid.Reposition();
    }

    /// <summary>
    /// When diamonds are enough, it records the spend and sends a single-pull request unless one is
    /// still waiting for a reply; otherwise it plays the error sound and offers a recharge.
    /// </summary>
    private void OnClickOneBtn(GameObject obj)
    {
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (playerProxy.diamond >= m_oneUse)
        {

            PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // This is recorded before the sendNews check, so it also runs on a click made while a
            // request is still pending.
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.ACTIVE_ONE_RECRUIT, 1, m_oneUse, 0);

            if (!sendNews)
            {
                HeroRecruitProxy.SendReqActiveRecruit(1);
                sendNews = true;
            }
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
        }
    }

    /// <summary>
    /// Works like the single pull with the ten-pull price and count, after asking Unity to unload
    /// unused assets and running a garbage collection.
    /// </summary>
    private void OncClickTenBtn(GameObject obj)
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (playerProxy.diamond >= m_tenUse)
        {
            PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.ACTIVE_TEN_RECRUIT, 1, m_tenUse, 0);

            if (!sendNews)
            {
                HeroRecruitProxy.SendReqActiveRecruit(10);
                sendNews = true;
            }
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
        }
    }

    /// <summary>
    /// The clicked object is the box sprite, so the threshold ID is read from its parent's name.
    /// The last reward with that boxid sets clickBoxIndex; if none matches, the previous index
    /// stays.
    /// </summary>
    private void OnClickBox(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int id = 0;
        int.TryParse(obj.transform.parent.gameObject.name, out id);

        clickBoxId = id;
        for (int i = 0; i < activeReward.Count; i++)
        {
            if (activeReward[i].boxid == id)
            {
                clickBoxIndex = i;
            }
        }

        limitRecruitbox.gameObject.SetActive(true);
        List<IDCount> dropList = new List<IDCount>();
        for (int i = 0; i < activeReward[clickBoxIndex].rewards.Count; i++)
        {
            IDCount idCount = new IDCount();
            idCount.id = (int)activeReward[clickBoxIndex].rewards[i].id;
            idCount.count = (int)activeReward[clickBoxIndex].rewards[i].count;
            // Entries whose id and count are both zero are left out of the preview list.
            if (idCount.id != 0 || idCount.count != 0)
            {
                dropList.Add(idCount);
            }
        }
        limitRecruitbox.ShowReward(dropList, (int)activeHeroID, this);
    }

    /// <summary>
    /// Slot names are read as 1-based positions: slots 1 to 3 show skill details and higher ones
    /// show gift-prop details, both from skillListTid[id-1].
    /// </summary>
    private void OnClickSkill(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        m_skillDetail.gameObject.SetActive(true);
        int id = 0;
        int.TryParse(obj.name, out id);

        if (id <= 3)
        {
            m_skillDetail.ShowSkillDetailed(skillListTid[id - 1]);
        }
        else
        {
            m_skillDetail.ShowSkillGiftProp(skillListTid[id - 1], 0);
        }
    }

    /// <summary>
    /// Reset target for the looping shake tween, so each loop starts from a level box.
    /// </summary>
    public void OnFinishShake(GameObject go)
    {
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Sorts rewards ascending by boxid; thresholds 30 and 10 compare as 20, so 10 comes first.
    /// </summary>
    private int sortReward(TLegendRecruitBox a, TLegendRecruitBox b)
    {
        if (a.boxid == b.boxid)
        {
            return 0;
        }
        else
        {
            return (int)(a.boxid - b.boxid);
        }
    }

    /// <summary>
    /// Orders BoxData by state.id, highest first.
    /// </summary>
    private int sortRecord(BoxData a, BoxData b)
    {
        if (a.state.id.CompareTo(b.state.id) == 0)
        {
            return 0;
        }
        return -(a.state.id.CompareTo(b.state.id));
    }
}
