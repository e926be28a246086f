/*
 * Runs a gift window with two layouts, chosen by VIPProxy.mRewardRecordType. Type 0 is a monthly
 * sign-in calendar with a hero preview that can be spun and tapped. Type 1 is an event panel with
 * five tabs: login rewards, level rewards, daily top-up, fund and pay-sum. Start fetches the
 * shared proxies, copies the reward tables from DBStore into local lists, caches the tab objects,
 * hides the layout that is not used and starts a one-second countdown tick. InitPropsList builds
 * the visible layout from proxy state, and each NewMethodTyp method sets Actbol and binds the
 * shared wrap content to one InitItemData callback. Every clickable collider routes to
 * DealClickUIButton, which dispatches on the GameObject name and sends claim requests through
 * VIPProxy together with the shared itemCoinCollect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo;
using SanGuo.DB;
using SanGuo.Protocol;
using ProtoBuf;

public class HRSceneGiftWndComponent : MonoBehaviour 
{
    public int num;
    public float line;
    /// <summary>
    /// mGameObjectItems is the wrap content shared by all five event tabs, and mGameObjectItems1
    /// belongs to the sign-in calendar. Neither is assigned in this class, so both must already be
    /// set on the component before InitPropsList or a tab switch runs, or the first dereference
    /// throws.
    /// </summary>
    public PUIWrapContent mGameObjectItems;
    public bool DebugSign = true;
    public PUIWrapContent mGameObjectItems1;
    //VIP等级信息
    private VIPProxy proxy = new VIPProxy();
    /// <summary>
    /// Start replaces the initial instances of proxy1, proxy and info with the proxies registered
    /// in Facade and the player's playerBaseInfo. Anything that reads these fields before Start
    /// runs sees only the initial objects.
    /// </summary>
    private PlayerProxy proxy1 = new PlayerProxy();
    private PlayerBaseInfo info = new PlayerBaseInfo();

    /// <summary>
    /// These four lists are copied from the DBStore tables once in Start and never reread. The Get
    /// helpers below filter them again on every call, and filtered results are not cached, so list
    /// positions depend on the dictionary enumeration order at Start.
    /// </summary>
    private List<LevelUpReward> mLevelUpRewardList = new List<LevelUpReward>();
    private List<LoginActReward> mLoginActRewardList = new List<LoginActReward>();
    private List<SignReward> mLoginActRewardList1 = new List<SignReward>();
    private List<DailySumPayReward> mDailySumPayRewardList = new List<DailySumPayReward>();
    /// <summary>
    /// A single collection object is shared by every claim. Each RecyclingListRef overload clears
    /// it and then refills it, and the same reference is handed to the proxy's claim requests, so
    /// whatever it holds at send time is what the request carries.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    /// <summary>
    /// InitPropsList assigns this from proxy.mListFundStatus each time the event layout is built.
    /// InitItemData4, NewMethodTyp4 and the fund branch of the Buy handler all index into it with
    /// the wrap item index.
    /// </summary>
    private List<STFundReward> ListSTFundReward = new List<STFundReward>();

    /// <summary>
    /// Typ1 to Typ5 are the five tab buttons under the grid. Their order matches Actbol values 1 to
    /// 5, and their names match the Typ1 to Typ5 branches in DealClickUIButton.
    /// </summary>
    private GameObject Typ1;
    private GameObject Typ2;
    private GameObject Typ3;
    private GameObject Typ4;
    private GameObject Typ5;
    /// <summary>
    /// Typ is a separate highlight object. Each NewMethodTyp method moves it onto the selected tab
    /// and writes that tab's title into its Tips label.
    /// </summary>
    private GameObject Typ;
    /// <summary>
    /// Case1 to Case5 are the red-dot sprites, one child named case under each tab. RePath turns
    /// them on or off, and the NewMethodTyp methods shift their x position to mark the selected
    /// tab.
    /// </summary>
    private UISprite Case1;
    private UISprite Case2;
    private UISprite Case3;
    private UISprite Case4;
    private UISprite Case5;
    /// <summary>
    /// Actbol records the selected event tab, from 1 to 5. It chooses the claim branch in
    /// DealClickUIButton and the countdown mode in oneSecondRun. It starts at 1 before any tab has
    /// been opened.
    /// </summary>
    private int Actbol = 1;
    /// <summary>
    /// FBI1obj is the make-up sign popup. Start hides it, an An2 click shows it and fills it
    /// through InitData, and Btn1 or CloseBtn1 hide it again.
    /// </summary>
    private GameObject FBI1obj;
    /// <summary>
    /// CanQian starts at 5, but InitPropsList overwrites it before the calendar is built. An An2 or
    /// Btn1 click that arrives before that sees the initial 5.
    /// </summary>
    private int CanQian = 5;

    /// <summary>
    /// heroModel1 is the camera object that the preview is parented under. heroModel is the
    /// instantiated model itself, which the spin and animation code act on.
    /// </summary>
    private GameObject heroModel1;
    private GameObject heroModel;


    public float timeaddflo;
    void Start()
    {
        DebugSign = true;
        //添加监听
        BoxCollider[] btnclic = gameObject.GetComponentsInChildren<BoxCollider>(true);
        // Every BoxCollider in the window, inactive ones included, gets DealClickUIButton as its
        // click handler. A button only needs a name that DealClickUIButton handles; it needs no
        // wiring of its own.
        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
        }

        // playerBaseInfo is read only after the player proxy has been fetched, so these two lines
        // must stay in this order.
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        timeaddflo = 99;
        // Two requests are sent when the window opens: the login pay-sum data and the activity
        // gift record. Start does not wait for the replies, so the lists built later use whatever
        // proxy data is present at that moment. InitPropsList, InitDataPUIWrapContent and
        // InitNewMethodTyp5 are the public methods that redraw afterwards.
        proxy.SendReqLoginPaySum();
        proxy.SendReqActGiftRecord();

        proxy1.OverServerSytemType((uint)OpenSystemOrder.QianDao);
        proxy1.OverServerSytemType((uint)OpenSystemOrder.ShengJi);
        proxy1.OverServerSytemType((uint)OpenSystemOrder.JiJin);
        proxy1.OverServerSytemType((uint)OpenSystemOrder.KDServerSumPay);


        // Each table dictionary is copied into a new list in its enumeration order. The wrap items
        // and the claim handlers index these lists by position, so the tables are read here once
        // and not again.
        mLevelUpRewardList = new List<LevelUpReward>();
        foreach (LevelUpReward ta1 in DBStore.instance.LevelUpRewardDic().Values)
        {
            mLevelUpRewardList.Add(ta1);
        }

        mLoginActRewardList = new List<LoginActReward>();
        foreach (LoginActReward ta in DBStore.instance.LoginActRewardDic().Values)
        {
            mLoginActRewardList.Add(ta);
        }
        mLoginActRewardList1 = new List<SignReward>();
        foreach (SignReward ta in DBStore.instance.SignRewardDic().Values)
        {
            mLoginActRewardList1.Add(ta);
        }
        mDailySumPayRewardList = new List<DailySumPayReward>();
        foreach (DailySumPayReward ta in DBStore.instance.DailySumPayRewardDic().Values)
        {
            mDailySumPayRewardList.Add(ta);
        }

        // The five tabs are found by fixed hierarchy paths, and each tab's red-dot sprite is its
        // child named case. All five tabs start hidden, and InitPropsList decides which ones to
        // show from activity flags and day limits.
        Typ1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ1").gameObject;
        Typ2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ2").gameObject;
        Typ3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ3").gameObject;
        Typ4 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ4").gameObject;
        Typ5 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid/Typ5").gameObject;
        Case1 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ1.gameObject, "case");
        Case2 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ2.gameObject, "case");
        Case3 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ3.gameObject, "case");
        Case4 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ4.gameObject, "case");
        Case5 = PublicFunction.GetComponentByLocalPath<UISprite>(Typ5.gameObject, "case");
        Typ1.gameObject.SetActive(false);
        Typ2.gameObject.SetActive(false);
        Typ3.gameObject.SetActive(false);
        Typ4.gameObject.SetActive(false);
        Typ5.gameObject.SetActive(false);
        Typ = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/GameObject/Typ").gameObject;

        // The make-up sign popup is hidden at start. Only the An2 branch of DealClickUIButton
        // shows it.
        FBI1obj = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "FBI1").gameObject;
        FBI1obj.SetActive(false);

        // Only the value 0 keeps the sign-in parts, GameObject2 and PanelShow1, and hides
        // PanelShow and the event grid. Any other value hides PanelShow1 and GameObject2. The
        // activeSelf checks in InitPropsList rely on these deactivations, so a type other than 0
        // or 1 ends with no layout built at all.
        if (VIPProxy.mRewardRecordType == 0)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1").gameObject.SetActive(false);

            // This assumes the sign-in table has at least one row for VIPProxy.mMon; if it has
            // none, indexing [0] throws before the hero preview is built. The hero shown is always
            // taken from the month's first row.
            int modelcode1 = GetLoginActRewardList1()[0].HeroShow;
            // The preview camera is cached here so that SetHeroModel can parent the loaded model
            // under it later.
            heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/HeroModel/Camera").gameObject;
            // SetHeroModel is passed as the load callback. heroModel stays null until that
            // callback places the model, which is why OnClick, CutAnimation and Update all check
            // it before use.
            Game.GetResourceManager().LoadResByKey(DBStore.instance.HeroDic()[modelcode1].Model, SetHeroModel);

            // All three handlers are attached to the same background sprite. Pressing starts or
            // stops the spin, dragging sets its direction and speed, and a click plays the special
            // idle animation.
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onPress = OnPress;
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onDrag = OnDrag;
            UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2/SpriteBG111").gameObject).onClick = OnClick;
            // The hero's name and job sprite come from the same HeroDic row as the model, keyed by
            // the HeroShow of the month's first sign-in row. The panel text therefore always
            // matches the preview.
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject2/HName").text = Game.GetLanguageByKey(DBStore.instance.HeroDic()[modelcode1].NameID);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/GameObject2/HPic").spriteName = CommonDefine.jobIcon(DBStore.instance.HeroDic()[modelcode1].Job)[1];
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject2").gameObject.SetActive(false);
        }
        // oneSecondRun runs at once and then every second. Nothing in this class cancels the
        // repeat, so it keeps running for as long as the component exists.
        InvokeRepeating("oneSecondRun", 0, 1f);
    }
    /// <summary>
    /// This is the resource callback for the hero preview. It instantiates the loaded prefab under
    /// the camera object, sets its rotation, scale and offset, and stores it in heroModel for the
    /// spin and animation code.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, System.Object userData = null)
    {
        // The camera's previous children are cleared first, so a repeated load never stacks two
        // hero models.
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        // A null obj leaves the camera empty and heroModel unchanged. The preview then shows
        // nothing, and tapping or dragging has no effect.
        if (obj != null)
        {
            GameObject modelObj = UnityEngine.Object.Instantiate(obj) as GameObject;
            float scaley = modelObj.transform.localScale.x;
            float bili = 320f;
            // The parent is assigned before the local rotation, scale and position are set, so all
            // three values are relative to the camera object.
            modelObj.transform.parent = heroModel1.transform;
            // The model is turned 150 degrees about y. Dragging later adds to this starting
            // rotation.
            modelObj.transform.localEulerAngles = new Vector3(0f, 150f, 0f);
            // The model is scaled to a fixed 320 on every axis, and its own prefab scale is
            // ignored.
            modelObj.transform.localScale = new Vector3(bili, bili, bili);
            modelObj.transform.localPosition = new Vector3(0f, 0f, 0f);

            // The model's offset is read from the hero table's NewScale; index 0 is x, 1 is y and
            // 2 is z. It is then lowered by 70 units. The localPosition of zero set above is
            // overwritten here.
            int modelcode1 = GetLoginActRewardList1()[0].HeroShow;
            modelObj.transform.localPosition = new Vector3(DBStore.instance.getHero(modelcode1).NewScale[0], DBStore.instance.getHero(modelcode1).NewScale[1], DBStore.instance.getHero(modelcode1).NewScale[2]);
            modelObj.transform.localPosition -= new Vector3(0f, 70f, 0f);
            heroModel = modelObj;
        }
    }
    public bool testfly;
    public GameObject FlyLvLabel;
    public GameObject FlyExeLabel;
    /// <summary>
    /// Each frame this runs the test hook, advances the timeaddflo timer and applies the drag spin
    /// to heroModel.
    /// </summary>
    void Update()
    {
        // testfly is a public toggle. Setting it to true plays both fly-out animations once, with
        // the current VIP level and an experience gain of 10, and then it clears itself, so it
        // fires only once per toggle.
        if (testfly)
        {
            VipLevelUp(info.vipLevel);
            VipExp(10);
            testfly = false;
        }
        // A timeaddflo of 99 is the idle sentinel set in Start, and 0 also stops the timer. Any
        // other positive value counts up and resets to 0 once it passes 1.5 seconds.
        if (timeaddflo > 0 && timeaddflo != 99)
        {
            timeaddflo += Time.deltaTime;
            if (timeaddflo > 1.5)
            {
                timeaddflo = 0;
            }
        }

        // Rotation continues only while the press is held and the last drag moved more than one
        // pixel on x. Releasing the press clears moveBl in OnPress, and that is what stops the
        // spin.
        if (isSpin)
        {
            if (moveBl)
            {
                if (heroModel != null)
                {
                    // spinROL is set by a drag to the right, which rotates by minus moveSum about
                    // y. A drag to the left rotates by plus moveSum. The rotation repeats every
                    // frame, so a held drag keeps the model turning.
                    if (spinROL)
                    {
                        heroModel.transform.Rotate(0, -moveSum, 0f);
                    }
                    else
                    {
                        heroModel.transform.Rotate(0, moveSum, 0f);
                    }
                }
            }
        }
    }
    /// <summary>
    /// These cache the countdown panel and its three labels. They stay null until oneSecondRun
    /// first finds the panel.
    /// </summary>
    private Transform mLessTran = null;
    private UILabel mLessDay = null;
    private UILabel mLessTime = null;
    private UILabel mLessLab = null;
    /// <summary>
    /// Once a second this updates the countdown panel Less under the event grid. The labels are
    /// looked up lazily; while Less is not found, the lookup is repeated on every tick and nothing
    /// is drawn.
    /// </summary>
    private void oneSecondRun()
    {
        if (mLessTran == null)
        {
            mLessTran = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Less");
            if (mLessTran != null)
            {
                mLessDay = PublicFunction.GetComponentByLocalPath<UILabel>(mLessTran.gameObject, "LessDay");
                mLessTime = PublicFunction.GetComponentByLocalPath<UILabel>(mLessTran.gameObject, "LessTime");
                mLessLab = PublicFunction.GetComponentByLocalPath<UILabel>(mLessTran.gameObject, "LessLab");
            }
        }
        if (mLessTran != null && mLessTime != null && mLessDay != null)
        {
            string glArys = proxy.mNGAckActLevelGiftRecord.endtoday.ToString();
            // endtoday arrives as a yyyyMMdd integer; the first four digits are the year, the next
            // two the month, the last two the day. A value with fewer than eight digits makes
            // Substring throw, and this runs once a second.
            DateTime endtoday = new DateTime(int.Parse(glArys.Substring(0, 4)), int.Parse(glArys.Substring(4, 2)), int.Parse(glArys.Substring(6, 2)), 0, 0, 0);
            // now comes from the time manager's server time, converted by CommonDefine, so the
            // countdown follows the server clock.
            DateTime now = CommonDefine.SeverTimeCDate(Game.GetTimeManager().serverTime);
            // endtoday is midnight at the start of the end date, so timeSpan measures the time
            // until that moment. For example, two days and five hours before it, Days is 2. After
            // that moment the span is negative.
            TimeSpan timeSpan = endtoday.Subtract(now);

            // Days elapsed in the activity: table value 10 minus whole days left minus one. For
            // example, with a value of 7 and 3 whole days left, dayrow is 3. The subtraction uses
            // TimeSpan.Days, which truncates toward zero, so a partial day counts as zero.
            int dayrow = DBStore.instance.ActivityBaseDic()[10].Value - timeSpan.Days - 1;

            // Tabs 1, 2 and 4 hide the countdown panel, and tabs 3 and 5 show it and fill it. An
            // Actbol value outside 1 to 5 leaves the panel exactly as it was.
            switch (Actbol)
            {
                case 1:
                    mLessTran.gameObject.SetActive(false);
                    break;
                case 2:
                    mLessTran.gameObject.SetActive(false);
                    break;
                case 3:
                    mLessTran.gameObject.SetActive(true);
                    // The countdown shows seconds left until the end of the server day as 86400
                    // minus serverRemainTime. This assumes serverRemainTime returns seconds and
                    // stays within one day.
                    mLessTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(86400 - Game.GetTimeManager().serverRemainTime()));
                    // The day label is cleared because tab 3 shows only the time left in today,
                    // not a count of days.
                    mLessDay.text = null;
                    // The label switches on the last day, when today's calendar day equals the end
                    // date's day. Only Day is compared, so the same day number in another month
                    // also matches.
                    if (now.Day == endtoday.Day)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit006");
                    }
                    else
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit005");
                    }
                    break;
                case 4:
                    mLessTran.gameObject.SetActive(false);
                    break;
                case 5:
                    mLessTran.gameObject.SetActive(true);
                    mLessTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(86400 - Game.GetTimeManager().serverRemainTime()));
                    // firstPhaseDays splits the activity into two phases, with table value 10 minus
                    // table value 11 days in the first one. The branches below compare dayrow
                    // against this split to choose the label and the day count.
                    int firstPhaseDays = DBStore.instance.ActivityBaseDic()[10].Value - DBStore.instance.ActivityBaseDic()[11].Value;
                    // The branches are tested in order, so the last-day check wins even when
                    // dayrow also equals firstPhaseDays.
                    if (now.Day == endtoday.Day)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit006");
                        mLessDay.text = null;
                    }
                    else if (dayrow == firstPhaseDays)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit005");
                        mLessDay.text = null;
                    }
                    else if (dayrow > firstPhaseDays)
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit006");
                        mLessDay.text = string.Format(Game.GetLanguageByKey("TimeLimit001"), DBStore.instance.ActivityBaseDic()[10].Value - dayrow);
                    }
                    else
                    {
                        mLessLab.text = Game.GetLanguageByKey("TimeLimit005");
                        mLessDay.text = string.Format(Game.GetLanguageByKey("TimeLimit001"), DBStore.instance.ActivityBaseDic()[10].Value - dayrow - firstPhaseDays);
                    }
                    break;
                default:
                    break;
            }
        }

    }
    //初始化列表
    public void InitDataPUIWrapContent()
    {
        // This redraws the current layout's list without rebuilding it. Only the event layout also
        // recomputes the red dots, and types other than 0 and 1 do nothing here.
        if (VIPProxy.mRewardRecordType == 1)
        {
            // mGameObjectItems is shared by all five event tabs, so the refresh redraws whichever
            // tab was bound last through SetPUIWrapContent.
            mGameObjectItems.RefreshList();
            RePath();
        }
        else if (VIPProxy.mRewardRecordType == 0)
        {
            mGameObjectItems1.RefreshList();
            // OldVip and OldVipExe are captured in the sign claim branch of DealClickUIButton. A
            // higher value after the refresh means the claim raised VIP level or experience, and
            // the fly-out labels show the difference.
            if (info.vipLevel > OldVip)
            {
                VipLevelUp(info.vipLevel);
            }
            // Example: OldVipExe is 40 and vipExp is 55 after the refresh, so the fly-out shows
            // +15. If vipExp ends up at or below OldVipExe, no experience fly-out appears. OldVip
            // and OldVipExe both start at 0, so a refresh before any claim treats any nonzero
            // level or experience as a gain.
            if (info.vipExp > OldVipExe)
            {
                VipExp(info.vipExp - OldVipExe);
            }
        }
    }
    /// <summary>
    /// This shows the VIP level-up panel. It uses info.vipLevel rather than lv, and it assumes the
    /// level rose by exactly one when it prints the "from" value as vipLevel - 1.
    /// </summary>
    private void VipLevelUp(int lv)
    {
        // The panel stays open until the CloseVIPUp button hides it, and each new level-up reuses
        // the same panel.
        FlyLvLabel.gameObject.SetActive(true);
        int slotsLeft = 4;
        // VIP1 shows the level before the rise. VIP2 and VIPNow get the same text, the current
        // level.
        string name = string.Format("Z {0}", info.vipLevel - 1);
        PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "VIP1").text = name;
        name = string.Format("Z {0}", info.vipLevel);
        PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "VIP2").text = name;
        name = string.Format("Z {0}", info.vipLevel);
        PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "VIPNow").text = name;
        UILabel privilegeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(FlyLvLabel.gameObject, "LabText");
        privilegeLabel.text = null;

        // Only the privileges of the current level are listed. Reveal is read from the VipBase row
        // whose key is the privilege id, so each privilege id must exist in that table.
        Dictionary<int, VipCount> vipCounts = DBStore.instance.VipCountDic();
        Dictionary<int, VipBase> vipBases = DBStore.instance.VipBaseDic();
        // The loop starts at index 1, so privilege 0 is never listed. At most four privileges with
        // a positive count and Reveal == 1 are listed; slotsLeft counts down from 4.
        for (int rew = 1; rew < vipCounts[info.vipLevel].Privilege.Count; rew++)
        {
            if (vipCounts[info.vipLevel].Privilege[rew].count > 0 && vipBases[vipCounts[info.vipLevel].Privilege[rew].id].Reveal == 1)
            {
                slotsLeft--;
                // Each listed privilege adds its localized format string, filled with the count,
                // straight after the previous one. No separator is inserted, so any spacing or
                // line break has to come from the table text.
                privilegeLabel.text = privilegeLabel.text + string.Format(Game.GetLanguageByKey(vipBases[vipCounts[info.vipLevel].Privilege[rew].id].Value) + string.Empty, vipCounts[info.vipLevel].Privilege[rew].count);
                if (slotsLeft == 0)
                {
                    break;
                }
            }
        }
        // The color tags in the table text are meant for light backgrounds, so they are swapped
        // for brighter ones on this panel.
        privilegeLabel.text = privilegeLabel.text.Replace("[4f392c]", "[FFF6AC]").Replace("[3f8000]", "[00FF00]");

    }
    /// <summary>
    /// This spawns a copy of the FlyExeLabel template under the template's own parent, with the
    /// same scale and position, and writes a "+upexe" line into it. The template itself is never
    /// activated here, so it only serves as the source for copies.
    /// </summary>
    private void VipExp(int upexe)
    {
        GameObject Tegc2 = UnityEngine.Object.Instantiate(FlyExeLabel.gameObject) as GameObject;
        Tegc2.transform.parent = FlyExeLabel.transform.parent;
        Tegc2.transform.localScale = FlyExeLabel.transform.localScale;
        Tegc2.transform.localPosition = FlyExeLabel.transform.localPosition;

        Tegc2.gameObject.SetActive(true);
        Tegc2.GetComponent<UILabel>().text = string.Format("[b]{0} {1} +{2}", Game.GetLanguageByKey("MainUI00013"), Game.GetLanguageByKey("CoinName13"), upexe);
        // Each experience fly-out is a separate copy that destroys itself after 3 seconds, so
        // repeated claims can overlap.
        GameObject.Destroy(Tegc2.gameObject, 3f);
    }
    #region 签到按键
    /// <summary>
    /// This spin state is shared by OnPress, OnDrag and Update. isSpin follows the press, moveBl
    /// marks a last drag that moved past the dead zone, spinROL holds the direction and moveSum the
    /// degrees per frame.
    /// </summary>
    private bool spinROL = false;
    private bool moveBl = false;
    private bool isSpin = false;
    private float moveSum = 0;
    /// <summary>
    /// A press sets isSpin but not moveBl, so pressing without dragging does not rotate the model.
    /// Releasing clears moveBl, while spinROL and moveSum keep their last values until the next
    /// drag sets them again.
    /// </summary>
    private void OnPress(GameObject go, bool isPressed)
    {
        isSpin = isPressed;
        if (!isPressed)
        {
            moveBl = false;
        }
    }
    /// <summary>
    /// Each drag event overwrites the direction and the speed, so the spin always follows the most
    /// recent drag delta.
    /// </summary>
    private void OnDrag(GameObject go, Vector2 delta)
    {
        // A dead zone of ±1 pixel on x stops the spin, which keeps small jitter from rotating the
        // model.
        if (delta.x > 1)
        {
            spinROL = true;
            moveBl = true;
            // The spin speed is half the drag delta in degrees per frame, so a 10-pixel drag turns
            // the model 5 degrees each frame until the next drag event.
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else if (delta.x < -1)
        {
            spinROL = false;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else
        {
            moveBl = false;
        }

    }
    /// <summary>
    /// A tap plays SpeIdle once. Taps made while it is playing are ignored, and a model without
    /// that clip does not react.
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (heroModel != null)
        {
            // The SpeIdle animation plays only when it is not already playing and the clip exists.
            // CutAnimation returns the model to Idle after the clip's length.
            if (heroModel.transform.FindChild("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle") == false)
            {
                // heroModel needs a child named Mesh that carries an Animation component. Each of
                // these lookups goes through FindChild and GetComponent again.
                if (heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
                {
                    heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
                    float tiem = heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
                    Invoke("CutAnimation", tiem);
                }
            }
        }
    }

    /// <summary>
    /// OnClick invokes this by name once the SpeIdle clip has had time to finish. It crossfades
    /// back to Idle, and it does nothing if heroModel is null.
    /// </summary>
    void CutAnimation()
    {
        if (heroModel != null)
        {
            heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }

    #endregion
    /// <summary>
    /// These overloads fill the shared itemCoinCollect with one fly-to-bag entry per reward,
    /// starting at the matching icon's world position. obj must hold at least as many entries as
    /// there are rewards, or obj[i] throws. The overloads differ only in start scale and reward
    /// field names.
    /// </summary>
    private void RecyclingListRef(SignReward recycleSoulList, List<GameObject> obj)
    {
        // The collection is cleared first, so it only ever describes the most recent claim.
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = (UInt32)recycleSoulList.ItemReward[i].id;
            // obj[i] pairs the reward at position i with the icon slot at position i. The caller's
            // list must therefore follow the same order as the item's icon children.
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            collect.type = 0;
            collect.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(collect);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    private void RecyclingListRef(LevelUpReward recycleSoulList, List<GameObject> obj)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = (UInt32)recycleSoulList.ItemReward[i].id;
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            collect.type = 0;
            collect.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(collect);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    /// <summary>
    /// The login-reward overload differs from the sign-in and level ones only in its 0.85 start
    /// scale.
    /// </summary>
    private void RecyclingListRef(LoginActReward recycleSoulList, List<GameObject> obj)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = (UInt32)recycleSoulList.ItemReward[i].id;
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            collect.type = 0;
            collect.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(collect);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    private void RecyclingListRef(DailySumPayReward recycleSoulList, List<GameObject> obj)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.ItemReward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = (UInt32)recycleSoulList.ItemReward[i].id;
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            collect.type = 0;
            collect.count = recycleSoulList.ItemReward[i].count;
            itemCoinCollect.collects.Add(collect);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    /// <summary>
    /// Fund and pay-sum rewards keep their data in rewards rather than ItemReward. Their count is
    /// cast to int, and their id is assigned without the cast the table-based overloads use.
    /// </summary>
    private void RecyclingListRef(STFundReward recycleSoulList, List<GameObject> obj)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.rewards.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = recycleSoulList.rewards[i].id;
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            collect.type = 0;
            collect.count = (int)recycleSoulList.rewards[i].count;
            itemCoinCollect.collects.Add(collect);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    private void RecyclingListRef(TPPaySum recycleSoulList, List<GameObject> obj)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.rewards.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = recycleSoulList.rewards[i].id;
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            collect.type = 0;
            collect.count = (int)recycleSoulList.rewards[i].count;
            itemCoinCollect.collects.Add(collect);
        }
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }
    /// <summary>
    /// This returns the login rewards with the given RewardType, in the dictionary's enumeration
    /// order. The list index used by the wrap content relies on that order being the same on every
    /// call.
    /// </summary>
    private List<LoginActReward> GetLoginActRewardList(byte type)
    {
        List<LoginActReward> tsf = new List<LoginActReward>();
        // The filter scans the whole list on every call. InitItemData calls it once per drawn row,
        // and the login Buy branch calls it twice per claim. Every caller passes 1.
        for (int i = 0; i < mLoginActRewardList.Count; i++)
        {
            if (mLoginActRewardList[i].RewardType == type)
            {
                tsf.Add(mLoginActRewardList[i]);
            }
        }
        return tsf;
    }
    /// <summary>
    /// This applies the same filter as GetLoginActRewardList to the level table. Every caller
    /// passes 3.
    /// </summary>
    private List<LevelUpReward> GetLevelUpRewardList(byte type)
    {
        List<LevelUpReward> tsf = new List<LevelUpReward>();
        for (int i = 0; i < mLevelUpRewardList.Count; i++)
        {
            if (mLevelUpRewardList[i].RewardType == type)
            {
                tsf.Add(mLevelUpRewardList[i]);
            }
        }
        return tsf;
    }
    /// <summary>
    /// This returns only the sign-in rows for the current month, VIPProxy.mMon. Item indices and
    /// mRewardRecordNum refer to positions in this filtered list.
    /// </summary>
    private List<SignReward> GetLoginActRewardList1()
    {
        List<SignReward> tsf = new List<SignReward>();
        // VIPProxy.mMon is read on every call, so if the month changes between two calls,
        // different rows come back.
        for (int i = 0; i < mLoginActRewardList1.Count; i++)
        {
            if (mLoginActRewardList1[i].Month == VIPProxy.mMon)
            {
                tsf.Add(mLoginActRewardList1[i]);
            }
        }
        return tsf;
    }
    /// <summary>
    /// This returns the top-up reward for today's nowday and the 1-based Index. If no row matches,
    /// it returns a new empty DailySumPayReward, not null. When rows are duplicated, the last match
    /// wins.
    /// </summary>
    private DailySumPayReward GetDailySumPayReward(int type)
    {
        // Example: with today's rows at Index 1, 2 and 3, a type of 2 returns the second row. A
        // type of 4 returns the new blank object created here, which InitItemData3 then draws.
        DailySumPayReward tsf = new DailySumPayReward();
        for (int i = 0; i < mDailySumPayRewardList.Count; i++)
        {
            if (mDailySumPayRewardList[i].Day == proxy.mNGAckActLevelGiftRecord.nowday && type == mDailySumPayRewardList[i].Index)
            {
                tsf = mDailySumPayRewardList[i];
            }
        }
        return tsf;
    }
    /// <summary>
    /// This returns the rows for today's nowday. Only its Count is used, to size the daily top-up
    /// list. The rows' Index values must run from 1 to Count so that index + 1 in InitItemData3
    /// finds every row.
    /// </summary>
    private List<DailySumPayReward> mDailySumPayRewardListCount()
    {
        List<DailySumPayReward> tsf = new List<DailySumPayReward>();
        for (int i = 0; i < mDailySumPayRewardList.Count; i++)
        {
            if (mDailySumPayRewardList[i].Day == proxy.mNGAckActLevelGiftRecord.nowday)
            {
                tsf.Add(mDailySumPayRewardList[i]);
            }
        }
        return tsf;
    }
    /// <summary>
    /// This builds whichever layout Start kept, from proxy counters and activity table limits.
    /// After a make-up sign, Btn1 calls it again so that the calendar and CanQian are recomputed.
    /// </summary>
    public void InitPropsList(bool bol)
    {
        if (VIPProxy.mRewardRecordType == 0)
        {
            // Type 0 uses the sign-in layout. If PanelShow is still active, that layout was hidden
            // in Start, so nothing is built.
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject.activeSelf) { return; }
            // CanQian is the number of make-up signs left: allowed sign count minus signs already
            // used. The An2 badge and the Btn1 handler both check that it is greater than 0.
            CanQian = proxy.mGetActPreSign() - proxy.mQian;
            // Tips2 shows the current month, and Tips1 shows month, day and the signed count,
            // behind an NGUI color tag.
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject2/Tips2").text = string.Format(Game.GetLanguageByKey("SignUI0001"), VIPProxy.mMon);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips1").text = "[4f392b]" + string.Format(Game.GetLanguageByKey("SignUI0002"), VIPProxy.mMon, VIPProxy.mDay, proxy.mRewardRecordNum);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips1").enabled = true;
            // VIPProxy.mMonDays sets the item count, so InitItemData1 receives indices from 0 to
            // mMonDays minus 1. The month needs at least that many SignReward rows, or
            // GetLoginActRewardList1()[index] runs past the list.
            PublicFunction.SetPUIWrapContent(mGameObjectItems1, false, VIPProxy.mMonDays, 5, DealClickUIButton, InitItemData1, 0f);

        }
        else if (VIPProxy.mRewardRecordType == 1)
        {
            // The fund list is copied before the activeSelf check returns. ListSTFundReward is
            // therefore updated even when the event layout is not built.
            ListSTFundReward = proxy.mListFundStatus;
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow1").gameObject.activeSelf) { return; }
            // A tab is shown only while the activity's current day is within its configured
            // length: table value 5 for level gifts, and table value 6 for daily top-up and
            // pay-sum.
            if (proxy.mNGAckActLevelGiftRecord.nowday > DBStore.instance.ActivityBaseDic()[5].Value)
            {
                Typ2.gameObject.SetActive(false);
            }
            else
            {
                Typ2.gameObject.SetActive(true);
            }
            if (proxy.mNGAckActLevelGiftRecord1.nowday > DBStore.instance.ActivityBaseDic()[6].Value)
            {
                Typ3.gameObject.SetActive(false);
                Typ5.gameObject.SetActive(false);
            }
            else
            {
                Typ3.gameObject.SetActive(true);
                // Besides the day limit it shares with Typ3, Typ5 also needs the game-wide
                // OpenDayCharge flag.
                if (Game.Instance().OpenDayCharge)
                {
                    Typ5.gameObject.SetActive(true);
                }
                else
                {
                    Typ5.gameObject.SetActive(false);
                }
            }
            // Typ1 and Typ4 depend only on the act1 and act4 flags from the proxy, not on any day
            // count.
            if (proxy.act1)
            {
                Typ1.gameObject.SetActive(true);
            }
            else
            {
                Typ1.gameObject.SetActive(false);
            }
            if (proxy.act4)
            {
                Typ4.gameObject.SetActive(true);
            }
            else
            {
                Typ4.gameObject.SetActive(false);
            }

            // The opening tab is picked in priority order: login, then fund. If Actbol is already
            // 4 (the fund tab), the list is refreshed in place so the current scroll position is
            // kept.
            if (proxy.act1 && Actbol != 4)
            {
                // When act1 is set and Actbol is not 4, the login tab opens, even if a different
                // tab was selected before. Any earlier choice of tab 2, 3 or 5 is reset to tab 1
                // this way.
                NewMethodTyp1();
            }
            else if (proxy.act4 && Actbol != 4)
            {
                NewMethodTyp4();
            }
            else if (proxy.act4 && Actbol == 4)
            {
                RoleBase fundRow = DBStore.instance.getRoleBase(150);
                if (fundRow != null)
                {
                    // RoleBase 150 holds a "key:price" string; the text after the colon is the
                    // fund price. BtnFund parses the same part as an int.
                    string price = fundRow.Value.Substring(fundRow.Value.IndexOf(":") + 1);
                    PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund/Lab").text = string.Format("[b]{0}", price);
                }
                // Once the fund has been bought, BtnFund is swapped for BtnFund1, so the buy
                // handler cannot be reached again from this tab.
                if (proxy.isBuyFund)
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(true);
                }
                else
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(true);
                    PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
                }
                InitDataPUIWrapContent();
            }
            else
            {
                Debug.LogWarning("当前没有开启的活动");
            }
            // RePath runs whichever tab was chosen. The grid is repositioned afterwards so that it
            // lays out the tabs after their visibility changed.
            RePath();
            UIGrid tsvs = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/GameObject1/Grid").gameObject.GetComponent<UIGrid>();
            tsvs.Reposition();
        }

    }
    /// <summary>
    /// This lights each tab's red-dot sprite when that tab has at least one entry with status 1.
    /// Status 1 is read as claimable; InitItemData4 and 5 show it as the claim button.
    /// </summary>
    public void RePath()
    {
        // All five dots are cleared first, so a dot turns off as soon as its last claimable entry
        // is gone.
        Case1.enabled = false;
        Case2.enabled = false;
        Case3.enabled = false;
        Case4.enabled = false;
        Case5.enabled = false;
        // The login tab asks the proxy through Act1CanGet instead of scanning a status list here.
        if (proxy.Act1CanGet())
        {
            Case1.enabled = true;
        }
        for (int i = 0; i < proxy.mlevelgift.Count; i++)
        {
            if (proxy.mlevelgift[i].status == 1)
            {
                Case2.enabled = true;
                break;
            }
        }
        for (int i = 0; i < proxy.mlevelgift1.Count; i++)
        {
            if (proxy.mlevelgift1[i].status == 1)
            {
                Case3.enabled = true;
                break;
            }
        }
        for (int i = 0; i < proxy.mListFundStatus.Count; i++)
        {
            if (proxy.mListFundStatus[i].status == 1)
            {
                Case4.enabled = true;
                break;
            }
        }
        // mListTPPaySum can be null before the pay-sum data arrives, and in that case dot 5 stays
        // off.
        if (proxy.mListTPPaySum != null)
        {
            for (int i = 0; i < proxy.mListTPPaySum.listpaysumstate.Count; i++)
            {
                if (proxy.mListTPPaySum.listpaysumstate[i].status == 1)
                {
                    Case5.enabled = true;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// This draws one login-reward row for tab 1. The wrap items are shared by all event tabs, so
    /// every optional part of the row is reset here before it is filled.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        // The list index comes from the item's label text, which is also how DealClickUIButton
        // maps a Buy click back to its reward.
        LoginActReward mission = GetLoginActRewardList((byte)1)[index];

        // Across the event rows, Buy/Spr marks a row that can be claimed and Buy/Label marks one
        // already claimed. The Buy collider is enabled only while Buy/Spr is showing.
        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mjia1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mjia2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");
        UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UISprite hh = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
        hh.gameObject.SetActive(false);

        // Icon11 to Icon55 belong to the five-slot layout of tabs 3 to 5, and Icon1 to Icon3 to
        // the three-slot layout of tabs 1 and 2. Each row hides both sets and then shows only the
        // slots it fills.
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);
        for (int i = 0; i < mission.ItemReward.Count; i++)
        {
            // Rewards go to Icon1, Icon2 and Icon3 in order, so this tab expects at most three
            // rewards per row.
            UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            iconSprite.gameObject.SetActive(true);
            SetPic(iconSprite.gameObject, mission.ItemReward[i].id, 20, mission.ItemReward[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mlabeltext.text = string.Format(Game.GetLanguageByKey("SignUI0005"), mission.Days);

        //提示光效
        GameObject mgameobjectxuanzhuan = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        // Effects are hidden by scaling them to near zero as well as deactivating them. This keeps
        // tweens that might scale them up from reappearing.
        mgameobjectxuanzhuan.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mgameobjectxuanzhuan.SetActive(false);

        // A day is claimable once the cumulative login count reaches it. If it appears in
        // mListRewardRecord it counts as claimed, and the button shows as done.
        if (mission.Days <= proxy.mRewardRecordNum)
        {
            mjia2.gameObject.SetActive(true);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = true;
            mjia1.transform.parent.gameObject.SetActive(false);
            for (int i = 0; i < proxy.mListRewardRecord.Count; i++)
            {
                if (proxy.mListRewardRecord[i].day == mission.Days)
                {
                    mjia1.transform.parent.gameObject.SetActive(true);
                    mjia2.gameObject.SetActive(false);
                    mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
                    break;
                }
            }

            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);//已经领取过变黑色
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            // Days the player has not reached yet get the Black overlay and show neither button
            // state.
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(true);
            mjia1.transform.parent.gameObject.SetActive(false);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        // The drag scroll view is added once per collider so that a drag starting on a button
        // still scrolls the list. Listeners are reassigned on every recycle.
        BoxCollider[] btnclic = item.gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
            if (deletebtn.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                deletebtn.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }
    /// <summary>
    /// This draws one level-reward row for tab 2. Unlike the login row, levels not yet reached stay
    /// without the Black overlay; they just show no button.
    /// </summary>
    private void InitItemData2(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        // The index refers to the filtered list of level rewards with RewardType 3, in the same
        // order the Buy handler uses.
        LevelUpReward mission = GetLevelUpRewardList((byte)3)[index];

        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mjia1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mjia2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");
        UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UISprite hh = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
        hh.gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);
        for (int i = 0; i < mission.ItemReward.Count; i++)
        {
            UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", i + 1));
            iconSprite.gameObject.SetActive(true);
            SetPic(iconSprite.gameObject, mission.ItemReward[i].id, 20, mission.ItemReward[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mlabeltext.text = string.Format(Game.GetLanguageByKey("TelmeLio1015046"), mission.Level);

        //提示光效
        GameObject mgameobjectxuanzhuan = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mgameobjectxuanzhuan.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mgameobjectxuanzhuan.SetActive(false);


        // Levels the player has reached default to claimed. Only a mlevelgift entry for this level
        // with status 1 turns the button back to claimable.
        if (mission.Level <= info.level)
        {
            mjia1.transform.parent.gameObject.SetActive(true);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;

            if (proxy.mNGAckActLevelGiftRecord != null)
            {
                for (int i = 0; i < proxy.mlevelgift.Count; i++)
                {
                    // Example: at player level 30, a row for level 20 starts as claimed. It
                    // becomes claimable only if mlevelgift holds level 20 with status 1.
                    if (proxy.mlevelgift[i].level == mission.Level && proxy.mlevelgift[i].status == 1)
                    {
                        mjia2.gameObject.SetActive(true);
                        mLabel.transform.parent.GetComponent<BoxCollider>().enabled = true;

                        mjia1.transform.parent.gameObject.SetActive(false);
                        break;
                    }
                }
            }
            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);//已经领取过变黑色
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            mjia1.transform.parent.gameObject.SetActive(false);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        BoxCollider[] btnclic = item.gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
            if (deletebtn.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                deletebtn.gameObject.AddComponent<UIDragScrollView>();
            }
        }

    }
    /// <summary>
    /// This draws one daily top-up row for tab 3. While today's total is below the row's PaySum, it
    /// shows a progress bar instead of a button.
    /// </summary>
    private void InitItemData3(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        // Rows are 1-based in the table (Index), so index + 1 is passed here and in the claim
        // request.
        DailySumPayReward mission = GetDailySumPayReward(index + 1);

        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mjia1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mjia2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");
        UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UISprite hh = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
        hh.gameObject.SetActive(true);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);
        for (int i = 0; i < mission.ItemReward.Count; i++)
        {
            // Slot names repeat the digit, so reward 0 goes to Icon11 and reward 4 to Icon55.
            UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}{1}", i + 1, i + 1));
            iconSprite.gameObject.SetActive(true);
            SetPic(iconSprite.gameObject, mission.ItemReward[i].id, 20, mission.ItemReward[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mlabeltext.text = string.Format(Game.GetLanguageByKey("TelmeLio1015047"), mission.PaySum);

        //提示光效
        GameObject mgameobjectxuanzhuan = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mgameobjectxuanzhuan.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mgameobjectxuanzhuan.SetActive(false);

        // mNGAckActLevelGiftRecord1 is dereferenced here before the null check below, so that
        // check never guards this comparison.
        if (mission.PaySum <= proxy.mNGAckActLevelGiftRecord1.paynum)
        {
            mjia1.transform.parent.gameObject.SetActive(true);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;

            if (proxy.mNGAckActLevelGiftRecord1 != null)
            {
                for (int i = 0; i < proxy.mlevelgift1.Count; i++)
                {
                    // mlevelgift1 entries are matched by a level equal to the 1-based row index,
                    // not by the PaySum amount.
                    if (proxy.mlevelgift1[i].level == index + 1 && proxy.mlevelgift1[i].status == 1)
                    {
                        mjia2.gameObject.SetActive(true);
                        mLabel.transform.parent.GetComponent<BoxCollider>().enabled = true;

                        mjia1.transform.parent.gameObject.SetActive(false);
                        break;
                    }
                }
            }
            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);//已经领取过变黑色
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            // BuyAn doubles as a recharge shortcut: a click on it runs the BuyAn branch of
            // DealClickUIButton, which opens the VIP window.
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "BuyAn/Sum").text = string.Format("[b]{0}/{1}", proxy.mNGAckActLevelGiftRecord1.paynum, mission.PaySum);
            // Progress is paynum / PaySum as a float. For example, 30 of 60 gives 0.5. The
            // foreground is hidden at zero, which presumably avoids showing a sliver.
            PublicFunction.GetComponentByLocalPath<UISlider>(item.gameObject, "BuyAn/Schedule").value = (proxy.mNGAckActLevelGiftRecord1.paynum * 1.0f) / mission.PaySum;
            if (proxy.mNGAckActLevelGiftRecord1.paynum == 0)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = false;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = true;
            }
            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            mjia1.transform.parent.gameObject.SetActive(false);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        BoxCollider[] btnclic = item.gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
            if (deletebtn.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                deletebtn.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }
    /// <summary>
    /// This draws one fund row for tab 4 from ListSTFundReward. Status 1 is claimable, 2 is
    /// claimed, and any other value shows no button.
    /// </summary>
    private void InitItemData4(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        STFundReward mission = ListSTFundReward[index];

        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mjia1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mjia2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");
        UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UISprite hh = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
        hh.gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);
        for (int i = 0; i < mission.rewards.Count; i++)
        {
            UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}{1}", i + 1, i + 1));
            iconSprite.gameObject.SetActive(true);
            SetPic(iconSprite.gameObject, (int)mission.rewards[i].id, 20, (int)mission.rewards[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        // The row title uses the same text key as the level tab, filled with the fund row's level.
        mlabeltext.text = string.Format(Game.GetLanguageByKey("TelmeLio1015046"), mission.level);

        //提示光效
        GameObject mgameobjectxuanzhuan = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mgameobjectxuanzhuan.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mgameobjectxuanzhuan.SetActive(false);

        // Until the fund is bought, every row is greyed and cannot be claimed, whatever its
        // status.
        if (!proxy.isBuyFund)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(true);
            mjia1.transform.parent.gameObject.SetActive(false);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            if (mission.status == 1)
            {
                mjia2.gameObject.SetActive(true);
                mLabel.transform.parent.GetComponent<BoxCollider>().enabled = true;

                mjia1.transform.parent.gameObject.SetActive(false);
                item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            }
            else if (mission.status == 2)
            {
                mjia1.transform.parent.gameObject.SetActive(true);
                mjia2.gameObject.SetActive(false);
                mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;

                item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            }
            else
            {
                item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
                mjia1.transform.parent.gameObject.SetActive(false);
                mjia2.gameObject.SetActive(false);
                mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
            }
        }
        BoxCollider[] btnclic = item.gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
            if (deletebtn.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                deletebtn.gameObject.AddComponent<UIDragScrollView>();
            }
        }

    }
    /// <summary>
    /// This draws one pay-sum row for tab 5 from proxy.mListTPPaySum. When that list is null,
    /// NewMethodTyp5 binds zero items, so this method is not reached.
    /// </summary>
    private void InitItemData5(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        TPPaySum mission = proxy.mListTPPaySum.listpaysumstate[index];

        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Label");
        UISprite mjia1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Label/Spr");
        UISprite mjia2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Spr");
        UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UISprite hh = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Text/poi");
        hh.gameObject.SetActive(true);

        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon11").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon22").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon33").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon44").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon55").gameObject.SetActive(false);

        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);
        for (int i = 0; i < mission.rewards.Count; i++)
        {
            UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}{1}", i + 1, i + 1));
            iconSprite.gameObject.SetActive(true);
            SetPic(iconSprite.gameObject, (int)mission.rewards[i].id, 20, (int)mission.rewards[i].count, IconType.ItemIcon).GetComponent<BoxCollider>().enabled = true;
        }
        mlabeltext.text = string.Format(Game.GetLanguageByKey("TelmeLio1015047"), mission.id);

        //提示光效
        GameObject mgameobjectxuanzhuan = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        mgameobjectxuanzhuan.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mgameobjectxuanzhuan.SetActive(false);

        if (mission.status == 1)
        {
            mjia2.gameObject.SetActive(true);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = true;

            mjia1.transform.parent.gameObject.SetActive(false);
            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else if (mission.status == 2)
        {
            mjia1.transform.parent.gameObject.SetActive(true);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;

            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject.SetActive(true);
            // Example: a totalpay of 120 against an id of 300 shows 120/300, and the bar is set to
            // 0.4.
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "BuyAn/Sum").text = string.Format("[b]{0}/{1}", proxy.mListTPPaySum.totalpay, mission.id);
            // For pay-sum rows, mission.id is the pay threshold, used both as the target and as
            // the divisor. An id of 0 would divide by zero.
            PublicFunction.GetComponentByLocalPath<UISlider>(item.gameObject, "BuyAn/Schedule").value = (proxy.mListTPPaySum.totalpay * 1.0f) / mission.id;
            if (proxy.mListTPPaySum.totalpay == 0)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = false;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BuyAn/Schedule/Foreground").enabled = true;
            }
            item.GetComponent<UILabel>().color = new Color(0f, 0f, 0f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Black").gameObject.SetActive(false);
            mjia1.transform.parent.gameObject.SetActive(false);
            mjia2.gameObject.SetActive(false);
            mLabel.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
        BoxCollider[] btnclic = item.gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
            if (deletebtn.gameObject.GetComponent<UIDragScrollView>() == null)
            {
                deletebtn.gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    /// <summary>
    /// This draws one calendar day of the sign-in layout, showing only its first reward. Each item
    /// is first set to 0.9 scale.
    /// </summary>
    private void InitItemData1(GameObject item, int index)
    {
        item.transform.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        item.GetComponent<UILabel>().text = index.ToString();
        SignReward mission = GetLoginActRewardList1()[index];

        UISprite mIcon1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");
        // Only ItemReward[0] is drawn, so every day row needs at least one reward.
        GameObject Icon1 = SetPic(mIcon1.gameObject, mission.ItemReward[0].id, 20, mission.ItemReward[0].count, IconType.ItemIcon);
        // The drag scroll view is added to the reward icon so that a drag starting on it still
        // scrolls the calendar.
        if (Icon1.GetComponent<UIDragScrollView>() == null)
        {
            Icon1.AddComponent<UIDragScrollView>();
        }
        BoxCollider mjia1 = PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Buy");
        GameObject mjia2 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;//光效
        mjia2.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mjia2.SetActive(false);
        GameObject mhuang = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An1").gameObject;//领取
        mhuang.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        mhuang.SetActive(false);
        GameObject FFD = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An2").gameObject;//补签;
        FFD.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        FFD.SetActive(false);
        // The make-up sign badge appears only on the next unsigned slot, at index ==
        // mRewardRecordNum, and only while make-up signs remain.
        if (proxy.mRewardRecordNum == index && CanQian > 0)
        {
            FFD.transform.localScale = new Vector3(1f, 1f, 1);
            FFD.SetActive(true);
        }

        GameObject mgameobjectxuanzhuan = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject;
        mgameobjectxuanzhuan.gameObject.SetActive(false);
        // The day states are as follows. A day past the signed count shows nothing. A signed day
        // not yet in mListRewardRecord shows An1 and enables Buy. A recorded day shows An and
        // disables Buy, unless the VIP double below opens it again.
        if (mission.Days <= proxy.mRewardRecordNum)
        {
            mjia1.enabled = true;
            mjia2.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
            mhuang.transform.localScale = new Vector3(1.05f, 1.05f, 1);
            mjia2.SetActive(false);
            mhuang.SetActive(true);
            for (int i = 0; i < proxy.mListRewardRecord.Count; i++)
            {
                if (proxy.mListRewardRecord[i].day == mission.Days)
                {
                    mjia1.enabled = false;
                    mjia2.transform.localScale = new Vector3(1f, 1f, 1);
                    mhuang.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
                    mjia2.SetActive(true);
                    mhuang.SetActive(false);
                    // Status 1 on a day already signed with more than one VipTimes entry means the
                    // VIP double claim is still open. If the player is below VipTimes[0], the VIP
                    // prompt is shown instead of the claim button.
                    if (proxy.mListRewardRecord[i].status == 1 && mission.VipTimes.Count > 1)
                    {
                        mjia1.enabled = true;
                        mjia2.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
                        mhuang.transform.localScale = new Vector3(1.05f, 1.05f, 1);
                        mjia2.SetActive(false);
                        mhuang.SetActive(true);
                        // Example: with a first VipTimes entry of 4 and a player at VIP 3, An1 is
                        // hidden and IcoAn123 is shown instead. Its click asks whether to go to
                        // the VIP window.
                        if (info.vipLevel >= mission.VipTimes[0])
                        {
                            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject.SetActive(false);
                        }
                        else
                        {
                            mhuang.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
                            mhuang.SetActive(false);
                            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject.SetActive(true);
                            UIEventListener listenquitbtn123 = UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "IcoAn123").gameObject);
                            listenquitbtn123.onClick = DealClickUIButton;
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            mjia1.enabled = false;
            mjia2.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
            mhuang.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
            mjia2.SetActive(false);
            mhuang.SetActive(false);
        }

        // VipTimes[0] is the required VIP level. A list with only one entry means the day has no
        // VIP double.
        if (mission.VipTimes.Count > 1)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Tips1").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Tips1").text = string.Format("V{0}", mission.VipTimes[0].ToString());
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Tips1").gameObject.SetActive(false);
        }
    }



    //设置奖励图标
    private GameObject SetPic(GameObject parent, int id, int depth, int count, IconType icon)
    {
        bool reused = false;
        GameObject mCardIcon = null;
        Transform Icon = parent.transform;
        // An existing BtnIcon child is reused so that repeated list refreshes do not pile up
        // icons. If none exists, GetIconByKey is given null and is expected to create one.
        for (int a = 0; a < Icon.childCount; a++)
        {
            GameObject child = Icon.GetChild(a).gameObject;
            if (child.name == "BtnIcon")
            {
                // If several children are named BtnIcon, each one is passed in turn and the last
                // result is kept.
                mCardIcon = Game.GetResourceManager().GetIconByKey(child, id, icon, depth, IconSize.Fine);
                reused = true;
            }
        }
        if (!reused)
        {
            mCardIcon = Game.GetResourceManager().GetIconByKey(mCardIcon, id, icon, depth, IconSize.Fine);
        }
        // The icon is always reparented, placed at the slot's origin at unit scale and named
        // BtnIcon. The next call can then reuse it, and DealClickUIButton sends its click to the
        // item tip.
        mCardIcon.transform.parent = parent.transform;
        mCardIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
        mCardIcon.transform.localScale = new Vector3(1f, 1f, 1f);
        mCardIcon.name = "BtnIcon";
        mCardIcon.GetComponent<BoxCollider>().enabled = true;
        UIEventListener mClickCardIconBut = UIEventListener.Get(mCardIcon.gameObject);
        mClickCardIconBut.onClick = DealClickUIButton;
        // The count is drawn on the icon by its UIIconManager, which also holds the tid that the
        // BtnIcon branch reads.
        mCardIcon.GetComponent<UIIconManager>().SetIconCount(count);
        return mCardIcon;
    }
    /// <summary>
    /// These are only written in the sign-in Buy branch. InitDataPUIWrapContent reads them to work
    /// out the VIP gain after a claim.
    /// </summary>
    protected int OldVip = 0;
    protected int OldVipExe = 0;
    //界面的按钮点击事件
    private void DealClickUIButton(GameObject clickBtn)
    {
        // Buttons are told apart only by GameObject name. A new button needs a name handled here,
        // and any name without a branch does nothing.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            // The gift record is requested again as the window closes.
            proxy.SendReqActGiftRecord();
            Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME);
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            int mindex = 0;
            if (VIPProxy.mRewardRecordType == 1)
            {
                List<GameObject> recycleSoulList = new List<GameObject>();
                // In the event layout, the item GameObject's name is parsed as the list index. In
                // the sign layout, the label text is parsed instead. A failed parse leaves mindex
                // at 0.
                int.TryParse(clickBtn.transform.parent.gameObject.name, out mindex);


                // Actbol chooses which list the index refers to, so it must match the tab whose
                // items are on screen.
                if (Actbol == 1)
                {
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
                    // The claim is sent before RecyclingListRef fills itemCoinCollect, so at send
                    // time it still holds the previous claim's entries. Only the sign branch below
                    // fills the collection first.
                    proxy.SendReqActGetGift((byte)GetLoginActRewardList((byte)1)[mindex].Days, itemCoinCollect);
                    RecyclingListRef(GetLoginActRewardList((byte)1)[mindex], recycleSoulList);
                }
                else if (Actbol == 2)
                {
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
                    // Level gifts are sent as request type 3 with the row's Level. Daily top-up
                    // claims are sent as type 4 with the 1-based row index.
                    proxy.SendReqGetLevelGift(3, (byte)GetLevelUpRewardList((byte)3)[mindex].Level, itemCoinCollect);
                    RecyclingListRef(GetLevelUpRewardList((byte)3)[mindex], recycleSoulList);
                }
                else if (Actbol == 3)
                {
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon11").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon22").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon33").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon44").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon55").gameObject);
                    proxy.SendReqGetLevelGift(4, mindex + 1, itemCoinCollect);
                    RecyclingListRef(GetDailySumPayReward(mindex + 1), recycleSoulList);

                }
                else if (Actbol == 4)
                {
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon11").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon22").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon33").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon44").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon55").gameObject);
                    // Fund claims send the fund row's level, and pay-sum claims send the row's id,
                    // which is also its pay threshold.
                    proxy.SendReqFundReward((int)ListSTFundReward[mindex].level, itemCoinCollect);
                    RecyclingListRef(ListSTFundReward[mindex], recycleSoulList);
                }
                else if (Actbol == 5)
                {
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon11").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon22").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon33").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon44").gameObject);
                    recycleSoulList.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon55").gameObject);
                    proxy.SendReqGetLoginPaySumReward(proxy.mListTPPaySum.listpaysumstate[mindex].id, itemCoinCollect);
                    RecyclingListRef(proxy.mListTPPaySum.listpaysumstate[mindex], recycleSoulList);
                }
            }
            else
            {
                // VIP level and experience are saved before the sign claim so that
                // InitDataPUIWrapContent can animate the gain after the server responds.
                OldVip = info.vipLevel;
                OldVipExe = info.vipExp;
                List<GameObject> recycleSoulList = new List<GameObject>();
                // Only the clicked day item is passed as a position source. The sign-in fly-out
                // therefore handles one reward per day, matching InitItemData1, which draws only
                // the first.
                recycleSoulList.Add(clickBtn.transform.parent.gameObject);
                int.TryParse(clickBtn.transform.parent.gameObject.GetComponent<UILabel>().text, out mindex);
                RecyclingListRef(GetLoginActRewardList1()[mindex], recycleSoulList);
                proxy.SendReqActGetGift((byte)GetLoginActRewardList1()[mindex].Days, itemCoinCollect);
            }
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            // The tid comes from the icon's UIIconManager, which GetIconByKey filled when the icon
            // was created.
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001);
            proxy.OpenTipById(tid);
        }
        else if (clickBtn.name.Equals("An2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int mindex = 0;
            // The day index is read from the item's label text, which InitItemData1 wrote.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out mindex);
            FBI1obj.SetActive(true);
            // The popup shows the day's first reward through InitData. InitData also reattaches
            // the click handler to every collider in the window.
            InitData(GetLoginActRewardList1()[mindex].ItemReward[0].id);

            // The popup text shows CanQian together with the allowed make-up count returned by
            // mGetActPreSign.
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "FBI1/Text").text = string.Format(Game.GetLanguageByKey("TelmeLio1015028"), CanQian, proxy.mGetActPreSign());
            // The make-up sign cost is indexed by the next make-up number (mQian + 1). A missing
            // row makes the dictionary throw.
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "FBI1/Text1").text = string.Format(Game.GetLanguageByKey("TelmeLio1015029"), DBStore.instance.SignPayDic()[proxy.mQian + 1].Cost);
        }
        else if (clickBtn.name.Equals("IcoAn123"))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TelmeLio1015049"), JumpToVip);
        }
        else if (clickBtn.name.Equals("BtnDetail"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            HeroSceneWnd.HeroWndData hwd = new HeroSceneWnd.HeroWndData();
            // Like the preview in Start, the detail window opens on the HeroShow of the month's
            // first sign-in row.
            hwd.index = GetLoginActRewardList1()[0].HeroShow;
            hwd.type = HeroSceneWnd.HeroWndType.Sign;
            Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, hwd, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            FBI1obj.SetActive(false);
            if (CanQian > 0)
            {
                proxy.SendReqActPreSign();
                // The sign count is raised locally right after the request so the list redraws at
                // once, before any server acknowledgement.
                proxy.mRewardRecordNum++;
                // InitPropsList then recomputes CanQian from mGetActPreSign and mQian, and
                // rebuilds the calendar with the raised count.
                InitPropsList(false);
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TelmeLio1015050"));
            }
        }
        else if (clickBtn.name.Equals("CloseBtn1"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            FBI1obj.SetActive(false);
        }
        else if (clickBtn.name.Equals("Typ1"))
        {
            // Each tab click calls its NewMethodTyp method, which sets Actbol and binds the wrap
            // content to that tab's list.
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp1();
        }
        else if (clickBtn.name.Equals("Typ2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp2();
        }
        else if (clickBtn.name.Equals("Typ3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp3();
        }
        else if (clickBtn.name.Equals("Typ4"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp4();
        }
        else if (clickBtn.name.Equals("Typ5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp5();
        }
        else if (clickBtn.name.Equals("BtnFund"))
        {
            // The fund can be bought only at player level 15 or above. Lower levels get a notice
            // and an error sound.
            if (info.level < 15)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Found002"));
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            if (!proxy.isBuyFund)
            {
                RoleBase tsx = DBStore.instance.getRoleBase(150);
                if (tsx != null)
                {
                    // Example: a RoleBase 150 value of key:300 gives 300, which is passed to
                    // SetDiamondUse before the buy request is sent.
                    int num = int.Parse(tsx.Value.Substring(tsx.Value.IndexOf(":") + 1));
                    PlayerProxy proxxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    proxxy.SetDiamondUse(PlayerProxy.DiamondUse.JIJIN_BUY, 1, num, 0);

                }
                // The buy request is sent even when RoleBase 150 is missing. Only the diamond-use
                // call is skipped in that case.
                VIPProxy.SendReqBuyFund();
            }
        }
        else if (clickBtn.name.Equals("BuyAn"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // mPanelRechargeSign makes the VIP window open on its recharge panel. BtnGoVIP and
            // JumpToVip clear it to open the privilege view.
            VIPProxy.mPanelRechargeSign = true;

            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
            proxy.SendReqActGiftRecord();
            // The gift record is requested again before this window closes and the VIP window
            // takes over.
            Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("CloseVIPUp"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            FlyLvLabel.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnGoVIP"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            VIPProxy.mPanelRechargeSign = false;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
            proxy.SendReqActGiftRecord();
            Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME, false);
        }
    }
    #region Typ按键
    /// <summary>
    /// This switches the event panel to the login tab. It marks the tab's dot, sets Actbol, updates
    /// the texts and banners, and binds the shared wrap content to InitItemData, sized by the
    /// filtered login list.
    /// </summary>
    private void NewMethodTyp1()
    {
        Case1.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        // The active tab's red dot sits at x = 70 and the others at 60. Every y and z is copied
        // from Case1.
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Actbol = 1;
        // oneSecondRun is called straight away so the countdown shows or hides for the new tab
        // without waiting up to a second.
        oneSecondRun();
        // The highlight is moved to the tab's local position, so Typ and the tabs must share a
        // coordinate space.
        Typ.transform.localPosition = Typ1.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("TelmeLio1015051");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("TelmeLio1015051");
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        // Tips1 is cleared here because tabs 2, 3 and 5 write an end date into it.
        PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = null;
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = string.Format(Game.GetLanguageByKey("SignUI0004"), proxy.mRewardRecordNum);


        // Actbol is set before the binding, so clicks on the new items go through the tab-1 branch
        // of the Buy handler.
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, GetLoginActRewardList((byte)1).Count, 2, DealClickUIButton, InitItemData, 0f);
        // The fund buttons appear only on tab 4, so every other tab hides both of them.
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }
    /// <summary>
    /// This switches to the level tab. Its list, its texts and its end-date line all come from the
    /// level-gift record.
    /// </summary>
    private void NewMethodTyp2()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Actbol = 2;
        oneSecondRun();
        Typ.transform.localPosition = Typ2.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("TelmeLio1015053");
        // Tips2 shows the player's current level, which the rows compare against.
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = string.Format(Game.GetLanguageByKey("TelmeLio1015052"), info.level);
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, GetLevelUpRewardList((byte)3).Count, 2, DealClickUIButton, InitItemData2, 0f);
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner2";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("TelmeLio1015053");
        // The string is built before the check, but it is only split into year, month and day when
        // the date is positive.
        string glArys = proxy.mNGAckActLevelGiftRecord.endtoday.ToString();
        if (proxy.mNGAckActLevelGiftRecord.endtoday > 0)
        {
            // The end date is formatted from the same yyyyMMdd integer as in oneSecondRun. The
            // banner text is shown only when the date is positive.
            PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = string.Format(Game.GetLanguageByKey("TelmeLio1015054"), string.Format(Game.GetLanguageByKey("AdditionalWord32"), int.Parse(glArys.Substring(0, 4)), int.Parse(glArys.Substring(4, 2)), int.Parse(glArys.Substring(6, 2))));
        }
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);

    }
    /// <summary>
    /// This switches to the daily top-up tab. Its end date comes from endtoday1 on the second gift
    /// record, and its list size from today's rows.
    /// </summary>
    private void NewMethodTyp3()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Actbol = 3;
        oneSecondRun();
        Typ.transform.localPosition = Typ3.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("Global00093");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = string.Format(Game.GetLanguageByKey("TelmeLio1015052"), info.level);
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, mDailySumPayRewardListCount().Count, 2, DealClickUIButton, InitItemData3, 0f);
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner3";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("TelmeLio1015055");
        string glArys = proxy.mNGAckActLevelGiftRecord1.endtoday1.ToString();
        if (proxy.mNGAckActLevelGiftRecord1.endtoday1 > 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = string.Format(Game.GetLanguageByKey("TelmeLio1015054"), string.Format(Game.GetLanguageByKey("AdditionalWord32"), int.Parse(glArys.Substring(0, 4)), int.Parse(glArys.Substring(4, 2)), int.Parse(glArys.Substring(6, 2))));
        }
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }
    /// <summary>
    /// This switches to the fund tab. Its buy buttons reflect isBuyFund, and its list is sized by
    /// ListSTFundReward as InitPropsList last set it.
    /// </summary>
    private void NewMethodTyp4()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Actbol = 4;
        oneSecondRun();
        Typ.transform.localPosition = Typ4.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("Found001");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = null;
        PublicFunction.SetPUIWrapContent(mGameObjectItems, false, ListSTFundReward.Count, 2, DealClickUIButton, InitItemData4, 0f);
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner4";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("Found001");
        PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = null;
        if (proxy.isBuyFund)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 每日累计充值
    /// </summary>
    public void InitNewMethodTyp5()
    {
        // This refreshes only when the pay-sum tab is the current one, so data arriving for an
        // unseen tab does not rebuild another tab's list.
        if (Actbol == 5)
        {
            mGameObjectItems.RefreshList();
        }
    }
    /// <summary>
    /// This switches to the pay-sum tab. It is the only tab whose list data may still be missing
    /// when it opens.
    /// </summary>
    private void NewMethodTyp5()
    {
        Case1.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case2.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case3.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case4.transform.localPosition = new Vector3(60, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Case5.transform.localPosition = new Vector3(70, Case1.transform.localPosition.y, Case1.transform.localPosition.z);
        Actbol = 5;
        oneSecondRun();
        Typ.transform.localPosition = Typ5.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(Typ.gameObject, "Tips").text = Game.GetLanguageByKey("LoginSumPay00005");
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Tips2").text = null;
        if (proxy.mListTPPaySum == null)
        {
            // With no pay-sum data yet, the list is built empty. A later call to InitNewMethodTyp5
            // refreshes it while this tab is open.
            PublicFunction.SetPUIWrapContent(mGameObjectItems, false, 0, 3, DealClickUIButton, InitItemData5, 0f);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(mGameObjectItems, false, proxy.mListTPPaySum.listpaysumstate.Count, 3, DealClickUIButton, InitItemData5, 0f);
        }
        PublicFunction.GetComponentByLocalPath<UISprite>(mGameObjectItems.transform.parent.gameObject, "STR/STR").spriteName = "SG_UI_BSign_banner5";
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/banner5").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/GameObject1/PanelBgD/Tips").text = Game.GetLanguageByKey("LoginSumPay00005");
        // The pay-sum tab shows the same end date as the daily top-up tab, taken from endtoday1.
        string glArys = proxy.mNGAckActLevelGiftRecord1.endtoday1.ToString();
        if (proxy.mNGAckActLevelGiftRecord1.endtoday1 > 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(mGameObjectItems.transform.parent.gameObject, "STR/Tips1").text = string.Format(Game.GetLanguageByKey("TelmeLio1015054"), string.Format(Game.GetLanguageByKey("AdditionalWord32"), int.Parse(glArys.Substring(0, 4)), int.Parse(glArys.Substring(4, 2)), int.Parse(glArys.Substring(6, 2))));
        }
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mGameObjectItems.transform.parent.gameObject, "STR/BtnFund1").gameObject.SetActive(false);
    }
    #endregion
    /// <summary>
    /// 跳转vip
    /// </summary>
    private void JumpToVip()
    {
        // This is the confirmation callback for IcoAn123. The gift record is refreshed and this
        // window closed before the VIP window opens.
        proxy.SendReqActGiftRecord();
        Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME);
        VIPProxy.mPanelRechargeSign = false;
        Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// 初始化商品数据到Panel
    /// </summary>
    public void InitData(int id)
    {
        // This fills the make-up sign popup's Name, Texts and Icon children for an item or coin
        // id. Children with other names are skipped.
        Dictionary<int, Item> mIyh = DBStore.instance.ItemDic();
        Transform themeBoxItemList = FBI1obj.transform;
        for (int i = 0; i < themeBoxItemList.childCount; i++)
        {
            GameObject itemTip = themeBoxItemList.GetChild(i).gameObject;

            switch (itemTip.name)
            {
                case "Name":
                    // These currency ids show the name of a fixed item from the item table instead
                    // of the id's own entry.
                    switch (id)
                    {
                        case 10001:
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(mIyh[40000085].ItemName));
                            break;
                        case 10002:
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(mIyh[40000023].ItemName));
                            break;
                        case 10003:
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(mIyh[40000087].ItemName));
                            break;
                        case 10004:
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(mIyh[40000024].ItemName));
                            break;
                        case 10005:
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(mIyh[40000089].ItemName));
                            break;
                        default:
                            // An id that is in neither table leaves the name label as it was, but
                            // the label still goes through AddColourWithLabel.
                            if (mIyh.ContainsKey(id))
                            {
                                itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(mIyh[id].ItemName)); //物品名称 
                            }
                            else if (DBStore.instance.CoinDic().ContainsKey(id))
                            {
                                itemTip.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(DBStore.instance.CoinDic()[id].CoinName)); //物品名称
                            }

                            PlayerShopWnd.AddColourWithLabel(itemTip.GetComponent<UILabel>(), id);
                            break;
                    }
                    break;
                case "Texts":
                    if (mIyh.ContainsKey(id))
                    {
                        if (mIyh[id].ItemType == (byte)ItemCategory.SOUL)//碎片
                        {
                            // Soul items show their combine count and the name of the hero they
                            // make, which is looked up through CombineResult.
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), DBStore.instance.getItem(id).CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(DBStore.instance.getItem(id).CombineResult).NameID));
                        }
                        else if (mIyh[id].ItemType == (byte)ItemCategory.GEM)//宝石
                        {
                            SanGuo.DB.Gem gem = DBStore.instance.getGem(mIyh[id].ItemID);
                            // If the gem row is missing, the description keeps its earlier text,
                            // while the secondary text below is still updated.
                            if (gem != null)
                            {
                                string prop = CommonDefine.PropertyType(gem.PropID).name;
                                itemTip.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey(mIyh[id].ItemDes), Game.GetLanguageByKey(prop) + " +" + gem.PropValue);
                            }

                            UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(itemTip.gameObject, "Text");
                            // The secondary text is placed 20 units below the printed height of
                            // the description.
                            mlabeltext.transform.localPosition = new Vector3(0, -itemTip.GetComponent<UILabel>().printedSize.y - 20, 0);
                            mlabeltext.text = Game.GetLanguageByKey(mIyh[id].ItemDes1);
                        }
                        else if (mIyh[id].ItemType == (byte)ItemCategory.MOUNTS_EQUIP_STRENGTHEN)//骑宝器宝石
                        {
                            MountsEquip mountsEquip = DBStore.instance.getMountsEquip(mIyh[id].ItemID);
                            if (mountsEquip != null)
                            {
                                MountsEquip me = DBStore.instance.getMountsEquip(mIyh[id].ItemID);
                                if (me != null && me.Prop.Count > 0)
                                {
                                    string prop = CommonDefine.PropertyType(me.Prop[0].id).name;
                                    itemTip.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey(mIyh[id].ItemDes), Game.GetLanguageByKey(prop) + " +" + me.Prop[0].count);
                                }
                            }
                            UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(itemTip.gameObject, "Text");
                            mlabeltext.transform.localPosition = new Vector3(0, -itemTip.GetComponent<UILabel>().printedSize.y - 20, 0);
                            mlabeltext.text = Game.GetLanguageByKey(mIyh[id].ItemDes1);
                        }
                        else
                        {
                            // Other items fill the description with ItemEffectValue and show
                            // ItemDes1 under it.
                            itemTip.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey(mIyh[id].ItemDes), mIyh[id].ItemEffectValue);
                            UILabel mlabeltext = PublicFunction.GetComponentByLocalPath<UILabel>(itemTip.gameObject, "Text");
                            mlabeltext.transform.localPosition = new Vector3(0, -itemTip.GetComponent<UILabel>().printedSize.y - 20, 0);
                            mlabeltext.text = Game.GetLanguageByKey(mIyh[id].ItemDes1);
                        }
                    }
                    else if (DBStore.instance.CoinDic().ContainsKey(id))
                    {
                        // Coins set only the main description; the secondary Text label keeps
                        // whatever it showed before.
                        itemTip.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey(DBStore.instance.CoinDic()[id].ItemDes));
                    }


                    break;
                case "Icon":
                    bool hasChild = false;
                    GameObject childIcon = null;

                    Transform Icons = itemTip.transform;
                    int tid = id;

                    for (int a = 0; a < Icons.childCount; a++)
                    {
                        GameObject objs = Icons.GetChild(a).gameObject;
                        if (objs.name == "BtnIcon")
                        {
                            if (mIyh.ContainsKey(id))
                            {
                                // Items and coins use different icon types. The popup uses Thick
                                // icons at depth 10, where the list rows use Fine icons at depth
                                // 20.
                                childIcon = Game.GetResourceManager().GetIconByKey(objs, tid, IconType.ItemIcon, 10, IconSize.Thick);

                            }
                            else if (DBStore.instance.CoinDic().ContainsKey(id))
                            {
                                childIcon = Game.GetResourceManager().GetIconByKey(objs, tid, IconType.CoinIcon, 10, IconSize.Thick);

                            }
                            else
                            {
                                Debug.LogWarning("该物品id不存在，请校对XML表 id = " + id);
                            }
                            hasChild = true;
                        }
                    }
                    if (!hasChild)
                    {
                        if (mIyh.ContainsKey(id))
                        {
                            childIcon = Game.GetResourceManager().GetIconByKey(childIcon, tid, IconType.ItemIcon, 10, IconSize.Thick);
                        }
                        else if (DBStore.instance.CoinDic().ContainsKey(id))
                        {
                            childIcon = Game.GetResourceManager().GetIconByKey(childIcon, tid, IconType.CoinIcon, 10, IconSize.Thick);
                        }
                        else
                        {
                            Debug.LogWarning("该物品id不存在，请校对XML表 id = " + id);
                        }
                    }

                    // If the id is in neither table, childIcon stays null here.
                    childIcon.transform.parent = itemTip.transform;
                    childIcon.transform.localPosition = Vector3.zero;
                    childIcon.transform.localScale = Vector3.one;
                    childIcon.name = "BtnIcon";
                    // The popup icon's collider is turned off, so tapping the icon inside the
                    // popup opens no tip.
                    childIcon.GetComponent<BoxCollider>().enabled = false;

                    break;

                default:
                    break;
            }
        }
        //添加监听
        BoxCollider[] btnclic = gameObject.GetComponentsInChildren<BoxCollider>(true);
        // Every collider is given DealClickUIButton again. onClick is assigned, not added to, so
        // repeating this never doubles a handler.
        foreach (BoxCollider deletebtn in btnclic)
        {
            UIEventListener listenDeletebtn = UIEventListener.Get(deletebtn.gameObject);
            listenDeletebtn.onClick = DealClickUIButton;
        }
    }
}
