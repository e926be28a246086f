/*
 * Drives the promotions window: a sorted tab list of promotions on one side, and on the other a
 * detail panel whose layout and rows depend on the selected promotion's type. ShowPromotionsWnd
 * must run first, because it looks up child objects, fetches the PromotionsProxy, sorts a copy of
 * its promotion list and draws the tabs; ShowPromotionsData only redraws from that state. A tab
 * click or a refresh goes through PropertyType, which calls one Show* method to switch the panel
 * roots, point a wrap list at a row builder and reset it. The row builders read proxy data, reuse
 * or create reward icons and wire claim buttons. A claim handler first fills the shared
 * itemCoinCollect with reward icon positions, then sends the server request and sets bl, so the
 * next redraw keeps the scroll offset instead of returning to the top.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Linq;

/// <summary>
/// MonoBehaviour for the promotions window; the public fields are set on the prefab, and the
/// private object fields are found by child path in InitObj.
/// </summary>
public class PromotionsWndComponent : MonoBehaviour
{
    /// <summary>
    /// Tab list of promotions; InitTopActiveItem draws its rows, and MSGActiveItem handles clicks
    /// on them.
    /// </summary>
    public PUIWrapContent wrapContent;
    /// <summary>
    /// One wrap list shared by the daily login, cost sum, single-day cost sum, recruit sum and
    /// equip buy views. Whichever Show* method ran last owns its updateItemCallback, so that method
    /// must set the callback before it redraws.
    /// </summary>
    public PUIWrapContent dailyWrapContent;
    /// <summary>
    /// Shared by the accumulated pay view and the daily pay view, which both draw AckGetAccLogin
    /// rows.
    /// </summary>
    public PUIWrapContent prepaidWrapContent;
    public PUIWrapContent limitChargeWrapContent;
    /// <summary>
    /// Rows come from ExchangeRecord.items and are drawn by InitExchangeItem.
    /// </summary>
    public PUIWrapContent exchangeWrapContent;
    /// <summary>
    /// Shared by the equip buy rank, charge rank and consume rank views; each passes its own row
    /// builder when it sets the list up.
    /// </summary>
    public PUIWrapContent equipBuyRankContent;
    /// <summary>
    /// Not set on the prefab; InitObj finds it at "PaySumDaysPanel/Items".
    /// </summary>
    PUIWrapContent paySumDaysWrapContent;
    /// <summary>
    /// Panel root for plain text promotions. The panel methods switch this and the other panel
    /// roots together so that only the chosen layout shows.
    /// </summary>
    public GameObject commObj;
    public GameObject dailyObj;
    public GameObject prepaidObj;
    public GameObject limitObj;
    public GameObject exchangeObj;
    public GameObject equipBuyRankObj;
    /// <summary>
    /// Bottom panel of the rank views; it holds the RewardInfo, RankInfo and NotOpenLabel children
    /// used by the rank Show* methods.
    /// </summary>
    public GameObject equipBuyRankBGObj;
    /// <summary>
    /// Panel for the praise and comment link promotions, filled by ShowSkinUrl.
    /// </summary>
    GameObject skipUrlWndObj;
    GameObject paySumDaysObj;
    GameObject paySumDaysTipsObj;
    /// <summary>
    /// Position of the selected tab in topActiveDataList. It starts at 0 and keeps its value
    /// between openings. InitTopActiveItem compares each row's index with it to draw the highlight.
    /// </summary>
    int index;
    /// <summary>
    /// Title label set by ShowActiveBG. Locals named name in the row builders are row labels and
    /// hide this field inside those methods.
    /// </summary>
    public UILabel name;
    public UILabel content;
    /// <summary>
    /// Button in the plain text panel. ShowActiveLabel renames it to the activity id, which is how
    /// LinkJumpHandle learns where to jump.
    /// </summary>
    public GameObject linkBtn;
    public UILabel linkLabel;
    public GameObject bg;
    public GameObject close;
    /// <summary>
    /// Fetched from the facade in ShowPromotionsWnd; almost every method reads promotion data from
    /// it, so nothing here works before that call.
    /// </summary>
    PromotionsProxy promotionsProxy;
    /// <summary>
    /// Header line showing the promotion period, written by ShowPropertyTime.
    /// </summary>
    UILabel promotionTime;
    UISprite labelBG;
    UISprite scrollViewBG;
    UISprite paySumBG;
    /// <summary>
    /// Set to true by every claim handler and false by a tab click. While it is true, most panel
    /// methods start their list at the current scroll offset from GetNowSize instead of 0, so a
    /// redraw after a claim does not jump to the top.
    /// </summary>
    bool bl = false;
    /// <summary>
    /// Open flag for the rows in dailyWrapContent and paySumDaysWrapContent. When it is false, the
    /// row builders hide the claim label and the progress bar.
    /// </summary>
    bool dailyBl = false;
    /// <summary>
    /// Open flag for the accumulated pay and daily pay rows. When it is false, those rows hide the
    /// recharge button and the claim label.
    /// </summary>
    bool prepaidBl = false;
    /// <summary>
    /// Open flag for limited recharge rows; when false, the claim label and recharge button are
    /// hidden.
    /// </summary>
    bool limitBl = false;
    bool exchangeBl = false;
    /// <summary>
    /// Open flag shared by the three rank views. When false, the bottom panel shows only
    /// NotOpenLabel.
    /// </summary>
    bool equipRankIsOpen = false;
    /// <summary>
    /// Open flag for the equip buy rows drawn by InitEquipBuyItem.
    /// </summary>
    bool equipBuyBaseBl = false;
    List<TopActive> topActiveList = new List<TopActive>();
    /// <summary>
    /// Sorted copy of the proxy's promotion list; tab row indices and the index field refer to
    /// positions in this list.
    /// </summary>
    List<PromotionsProxy.TopActiveData> topActiveDataList = new List<PromotionsProxy.TopActiveData>();
	/// <summary>
	/// Reused for every claim: ShowRewardItem clears and refills it, and most claim requests are
	/// sent with it.
	/// </summary>
	ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    void Start()
    {
        // The close button only needs wiring once, so it is hooked here and not in
        // ShowPromotionsWnd.
        UIEventListener.Get(close).onClick = MSGClose;
    }

	void Update()
    {
	    
    }

    /// <summary>
    /// Looks up child objects by paths relative to this GameObject. Every panel method uses these
    /// fields, so this must run before any of them.
    /// </summary>
    void InitObj()
    {
        promotionTime = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Time/Label");
        labelBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/LabelBG");
        scrollViewBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/ScrollViewBG");
        paySumBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/PaySumScrollViewBG");
        paySumDaysWrapContent = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(this.gameObject, "PaySumDaysPanel/Items");
        paySumDaysObj = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PaySumDaysPanel").gameObject;
        paySumDaysTipsObj = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PaySumDaysLabel").gameObject;
        skipUrlWndObj = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SkipUrlWnd").gameObject;
    }

    public void ShowPromotionsWnd()
    {
        // Run on every opening; the path lookups are repeated each time.
        this.InitObj();
        promotionsProxy = Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
        // Sorts a copy so the proxy's own list keeps its order.
        topActiveDataList = new List<PromotionsProxy.TopActiveData>(promotionsProxy.TopAcTiveData);
        // SortActive orders the tabs; the tabs are drawn from the sorted list on the next line.
        topActiveDataList.Sort(new System.Comparison<PromotionsProxy.TopActiveData>(SortActive));
        this.ShowTopActive(topActiveDataList);
        // Opens on the tab at the stored index, which is 0 the first time. The list must have more
        // entries than index, or this throws.
        TopActive info = topActiveDataList[index].m_TopActive;
        this.PropertyType(topActiveDataList[index], info);
        this.ShowActiveBG(info);
    }

    /// <summary>
    /// Redraws the tabs and the selected panel from data already fetched, without sorting again.
    /// ShowPromotionsWnd must have run first to fill topActiveDataList and promotionsProxy.
    /// </summary>
    public void ShowPromotionsData()
    {
        // RefreshList redraws the current tab rows in place, so the tab scroll position is kept.
        wrapContent.RefreshList();
        TopActive info = topActiveDataList[index].m_TopActive;
        this.PropertyType(topActiveDataList[index], info);
        this.ShowActiveBG(info);
    }

    /// <summary>
    /// Comparison used to sort the tabs. Activities missing from PromotionISOpenDic come first,
    /// ordered by id. Then come open activities with the latest JointTime of start and opening hour
    /// first. Closed activities follow, earliest start first. Equal times fall back to activeID
    /// ascending.
    /// </summary>
    int SortActive(PromotionsProxy.TopActiveData a, PromotionsProxy.TopActiveData b)
    {
        // Only when both activities have an open state are the two states compared.
        if (promotionsProxy.PromotionISOpenDic.ContainsKey((int)a.m_TopActive.activeID) && promotionsProxy.PromotionISOpenDic.ContainsKey((int)b.m_TopActive.activeID))
        {
            // Both open: the later start is placed first.
            if (promotionsProxy.PromotionISOpenDic[(int)a.m_TopActive.activeID] && promotionsProxy.PromotionISOpenDic[(int)b.m_TopActive.activeID])
            {

                if (JointTime((int)a.m_TopActive.startTime, (int)a.m_TopActive.openhour) != JointTime((int)b.m_TopActive.startTime, (int)b.m_TopActive.openhour))
                {
                    // Reversed subtraction gives descending order. With JointTime 70930 for a and
                    // 80000 for b, the result is 9070, which is positive, so b sorts first.
                    return (int)(JointTime((int)b.m_TopActive.startTime, (int)b.m_TopActive.openhour) - JointTime((int)a.m_TopActive.startTime, (int)a.m_TopActive.openhour));
                }
                else
                {
                    // Same start time: the lower activeID comes first.
                    return (int)(a.m_TopActive.activeID - b.m_TopActive.activeID);
                }
            }
            // Only a is open, so a goes before the closed b.
            if (promotionsProxy.PromotionISOpenDic[(int)a.m_TopActive.activeID] == true)
            {
                return -1;
            }
            else if (promotionsProxy.PromotionISOpenDic[(int)b.m_TopActive.activeID] == true)
            {
                return 1;
            }
            else if ((promotionsProxy.PromotionISOpenDic[(int)a.m_TopActive.activeID] == false) && (promotionsProxy.PromotionISOpenDic[(int)b.m_TopActive.activeID] == false) && (JointTime((int)a.m_TopActive.startTime, (int)a.m_TopActive.openhour) != JointTime((int)b.m_TopActive.startTime, (int)b.m_TopActive.openhour)))
            {
                return (int)(JointTime((int)a.m_TopActive.startTime, (int)a.m_TopActive.openhour) - JointTime((int)b.m_TopActive.startTime, (int)b.m_TopActive.openhour));
            }
            else
            {
                return (int)(a.m_TopActive.activeID - b.m_TopActive.activeID);
            }
        }
        else if (promotionsProxy.PromotionISOpenDic.ContainsKey((int)a.m_TopActive.activeID) == true)
        {
            return 1;
        }
        else if (promotionsProxy.PromotionISOpenDic.ContainsKey((int)b.m_TopActive.activeID) == true)
        {
            return -1;
        }
        else
        {
            // Neither has an entry; they are ordered by activeID.
            return (int)(a.m_TopActive.activeID - b.m_TopActive.activeID);
        }
    }

    /// <summary>
    /// Pairs rewardList[i] with obj[i] by position and stores each reward's id, count and the
    /// icon's world position in itemCoinCollect. This gives the collect animation its start points.
    /// It sends nothing; the caller then passes itemCoinCollect with its request. obj needs at
    /// least as many entries as rewardList.
    /// </summary>
    void ShowRewardItem(List<IDCount> rewardList, List<GameObject> obj)
    {
        // The collector is shared by all claims, so the previous claim's entries are removed
        // first.
        itemCoinCollect.collects.Clear();

        for (int i = 0; i < rewardList.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo tempInfo = new ErrorCodeWnd.ItemCoinCollectInfo();

            tempInfo.tid = (uint)rewardList[i].id;
            // World position rather than local, so the animation starts where the icon is drawn on
            // screen.
            tempInfo.pos = obj[i].transform.position;
            tempInfo.localScale = Vector3.one * 0.9f;
            tempInfo.type = 0;
            tempInfo.count = rewardList[i].count;
            itemCoinCollect.collects.Add(tempInfo);
        }
        // These flags go with the entries for every claim.
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// Draws the tab list, one row per sorted promotion.
    /// </summary>
    void ShowTopActive(List<PromotionsProxy.TopActiveData> info)
    {
        float size = 0;
        // After a claim the tab list keeps its scroll offset; otherwise it starts from 0.
        if (bl)
        {
            size = wrapContent.GetNowSize();
        }
        // MSGActiveItem gets tab clicks and InitTopActiveItem draws each row; 4 goes in as the
        // maxcount argument.
        this.ShowPUIWrap(wrapContent, info.Count, 4, MSGActiveItem, InitTopActiveItem, size);
    }

    /// <summary>
    /// Thin wrapper over PublicFunction.SetPUIWrapContent, always passing false as its second
    /// argument.
    /// </summary>
    void ShowPUIWrap(PUIWrapContent wrap, int count, int maxcount, UIEventListener.VoidDelegate DealClick, PUIWrapContent.Callback callback, float first)
    {
        PublicFunction.SetPUIWrapContent(wrap, false, count, maxcount, DealClick, callback, first);
    }

    /// <summary>
    /// Draws one tab row from topActiveDataList[index]. It names the row after the index, shades it
    /// when the activity is not open, writes an open or preview countdown, sets the hot or new
    /// badge, highlights the selected tab and shows the red dot from the proxy's hint checks.
    /// </summary>
    void InitTopActiveItem(GameObject item, int index)
    {
        GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon").gameObject;
        GameObject state = PublicFunction.GetComponentByLocalPath<Transform>(item, "State").gameObject;
        GameObject checkObj = PublicFunction.GetComponentByLocalPath<Transform>(item, "Checked").gameObject;
        GameObject nameObj = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        GameObject time = PublicFunction.GetComponentByLocalPath<Transform>(item, "Time").gameObject;
        GameObject prompt = PublicFunction.GetComponentByLocalPath<Transform>(item, "Prompt").gameObject;
        UISprite shade = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Shade");
        // MSGActiveItem parses this name back into the tab index, so rows must keep it.
        item.name = index.ToString();
        TopActive info = topActiveDataList[index].m_TopActive;
        ToolResult tool = ((DBStore)(DBStore.instance)).getToolResult((int)info.activeID);
        int ID = CommonDefine.ColonTime(((DBStore)(DBStore.instance)).getPromotionsBase(1).Key);
        nameObj.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(info.strenName));
        char[] startTime = info.startTime.ToString().ToCharArray();
        char[] closeTime = info.endTime.ToString().ToCharArray();
        string stime = Game.GetLanguageByKey("PromotionsTimebar", new string(new char[] { startTime[4], startTime[5] }), new string(new char[] { startTime[6], startTime[7] }), info.openhour / 3600, info.openhour % 60 / 60);
        string etime = Game.GetLanguageByKey("PromotionsTimebar", new string(new char[] { closeTime[4], closeTime[5] }), new string(new char[] { closeTime[6], closeTime[7] }), info.closehour / 3600, info.closehour % 60 / 60);
        // Local flag for this row's open state; it hides the bl field inside this method.
        bool bl = false;
        // An activity missing from the dictionary counts as not open, so it gets the shade and the
        // preview countdown.
        if (promotionsProxy.PromotionISOpenDic.ContainsKey((int)info.activeID))
        {
            bl = promotionsProxy.PromotionISOpenDic[(int)info.activeID];
        }

        shade.gameObject.SetActive(!bl);
        if (bl)
        {
            this.ShowOpenPromtions(time, info);
        }
        else
        {
            this.ShowPreviewPromtions(time, info);
        }
        // passday above 1 gets the hot badge; 0 or 1 gets the new badge.
        if (info.passday > 1)
        {
            state.GetComponent<UISprite>().spriteName = "SG_UI_CENTRE_hot";
        }
        else
        {
            state.GetComponent<UISprite>().spriteName = "SG_UI_CENTRE_new";
        }

        // Without a tool entry the icon and the highlight are left as they were, so only rows with
        // config get the selected look.
        if (tool != null)
        {
            icon.GetComponent<UISprite>().spriteName = tool.Icon;
            // The selected tab is scaled to 1.02 and shows its check mark; all other rows go back
            // to scale 1.
            if (index == this.index)
            {
                checkObj.gameObject.SetActive(true);
                item.transform.localScale = Vector3.one * 1.02f;
            }
            else
            {
                checkObj.gameObject.SetActive(false);
                item.transform.localScale = Vector3.one;
            }
        }
        // Drawing a tab marks the activity as no longer new in the proxy.
        promotionsProxy.NewPromotionDic[(int)info.activeID] = false;
        ShowPromotionPrompt(prompt, info);
    }

    /// <summary>
    /// Joins a day value and a time in seconds into one sortable number: the decimal digits of
    /// year, then two-digit hours, then two-digit minutes. For example, year 7 and hour 34200 give
    /// hours 9 as "09" and minutes 30 as "30", so the result is 70930.
    /// </summary>
    long JointTime(int year, int hour)
    {
        string time = year.ToString();
        string h = string.Empty;
        string minute = string.Empty;
        // Under one hour the hour part is "00"; one digit is padded with '0'.
        if (hour / 3600 > 0)
        {
            char[] m = (hour / 3600).ToString().ToCharArray();
            // From 100 hours up, only the first two digits are kept: 100 hours gives "10".
            if (m.Length > 1)
            {
                h = new string(new char[] { m[0], m[1] });
            }
            else
            {
                h = new string(new char[] { '0', m[0] });
            }
        }
        else
        {
            h = "00";
        }
        // Minutes are the seconds left after whole hours, divided by 60: 34200 % 3600 = 1800, and
        // 1800 / 60 = 30.
        if (hour % 3600 / 60 > 0)
        {
            char[] m = (hour % 3600 / 60).ToString().ToCharArray();
            if (m.Length > 1)
            {
                minute = new string(new char[] { m[0], m[1] });
            }
            else
            {
                minute = new string(new char[] { '0', m[0] });
            }
        }
        else
        {
            minute = "00";
        }
        time += h;
        time += minute;
        // Parsed as long because the joined digits can exceed the int range.
        return long.Parse(time);
    }

    /// <summary>
    /// Shows the tab's red dot from the proxy hint check that belongs to the activity id; ids not
    /// listed hide the dot.
    /// </summary>
    void ShowPromotionPrompt(GameObject prompt, TopActive info)
    {
        switch (info.activeID)
        {
            case 101:
                prompt.SetActive(promotionsProxy.DailyLoginHint());
                break;
            case 301:
                prompt.SetActive(promotionsProxy.LimitHint());
                break;
            case 201:
                prompt.SetActive(promotionsProxy.AccHint());
                break;
            case 401:
                prompt.SetActive(promotionsProxy.CostSumHint());
                break;
            case 5001:
                prompt.SetActive(promotionsProxy.RecruitSumHint());
                break;
            case 501:
                prompt.SetActive(promotionsProxy.SingleDayCostHint());
                break;
            case 601:
                prompt.SetActive(promotionsProxy.DailyPayHint());
                break;
            case 8001:
                prompt.SetActive(promotionsProxy.ExchangeHint());
                break;
            case 20001:
                prompt.SetActive(promotionsProxy.EquipBuyBaseHint());
                break;
            case 30001:
                prompt.SetActive(promotionsProxy.EquipBuyRankHint());
                break;
            case 40002:
                prompt.SetActive(promotionsProxy.PaySumDaysHint());
                break;
            case 50002:
                prompt.SetActive(promotionsProxy.CommentUrlHint());
                break;
            case 50003:
                prompt.SetActive(promotionsProxy.PraiseUrlHint());
                break;
            default:
                prompt.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Writes the countdown to the end of an open activity in red. It compares the days left with
    /// thresholds from config rows 5, 6 and 7, in that order. The checks are separate ifs, so a
    /// later match overwrites an earlier one. If no range matches, the label text is not changed
    /// here.
    /// </summary>
    void ShowOpenPromtions(GameObject time, TopActive info)
    {
        // Days left until endTime, worked out by CommonDefine from the integer time.
        int day = CommonDefine.TimeIntTypeToDay((int)info.endTime);
        // Row 5 is the upper limit: at or above it, the label shows whole days.
        if (day >= int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(5).Value))
        {
            time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000005", day);
            time.GetComponent<UILabel>().effectColor = new Color32(172, 18, 18, 255);
        }
        // From row 6 up to row 5, the label shows the closing hour, closehour / 3600.
        if (day < int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(5).Value) && day >= int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(6).Value))
        {
            time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000006", info.closehour / 3600);
            time.GetComponent<UILabel>().effectColor = new Color32(172, 18, 18, 255);
        }
        if (day < int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(6).Value) && day >= int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(7).Value))
        {
            time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000007", info.closehour / 3600);
            time.GetComponent<UILabel>().effectColor = new Color32(172, 18, 18, 255);
        }
        // On the last day with timetag 2, the exact remaining time overrides the text above. With
        // timesec 7200 it shows 2 hours; with timesec 1500 the hour part is 0, so it shows 25
        // minutes.
        if (day == 0 && info.timetag == 2)
        {
            if (info.timesec / 3600 > 0)
            {
                time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000008", info.timesec / 3600);
                time.GetComponent<UILabel>().effectColor = new Color32(172, 18, 18, 255);
            }
            else
            {
                time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000012", info.timesec / 60);
                time.GetComponent<UILabel>().effectColor = new Color32(172, 18, 18, 255);
            }
        }
    }

    /// <summary>
    /// Same steps as ShowOpenPromtions, but for a promotion not yet open: days until startTime,
    /// config rows 2, 3 and 4, timetag 1, the opening hour and a green colour.
    /// </summary>
    void ShowPreviewPromtions(GameObject time, TopActive info)
    {
        int day = CommonDefine.TimeIntTypeToDay((int)info.startTime);
        if (day >= int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(2).Value))
        {
            time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000001", day);
            time.GetComponent<UILabel>().effectColor = new Color32(47, 174, 52, 255);
        }
        if (day < int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(2).Value) && day >= int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(3).Value))
        {
            time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000002", info.openhour / 3600);
            time.GetComponent<UILabel>().effectColor = new Color32(47, 174, 52, 255);
        }
        if (day < int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(3).Value) && day >= int.Parse(((DBStore)(DBStore.instance)).getPromotionsBase(4).Value))
        {
            time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000003", info.openhour / 3600);
            time.GetComponent<UILabel>().effectColor = new Color32(47, 174, 52, 255);
        }
        // On the opening day with timetag 1, timesec is the time left until opening; under an hour
        // it is shown in minutes.
        if (day == 0 && info.timetag == 1)
        {
            if (info.timesec / 3600 > 0)
            {
                time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000004", info.timesec / 3600);
                time.GetComponent<UILabel>().effectColor = new Color32(47, 174, 52, 255);
            }
            else
            {
                time.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000011", info.timesec / 60);
                time.GetComponent<UILabel>().effectColor = new Color32(47, 174, 52, 255);
            }
        }
    }
    /// <summary>
    /// Gets a hero icon from the resource manager (the existing one is passed, and may be null),
    /// parents it under iconPar at the origin and scales it. It is named "HeroIcon" so the rank row
    /// builders can find it again on the next redraw.
    /// </summary>
    GameObject ShowHeroIcon(GameObject icon, Transform iconPar, int heroID, float size, int title)
    {
        icon = Game.GetResourceManager().GetIconByKey(icon, heroID, IconType.HeroIcon);
        icon.name = "HeroIcon";
        icon.transform.parent = iconPar;
        icon.GetComponent<UIIconManager>().SetPlayerIcon(heroID, title);
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one * size;
        return icon;
    }

    /// <summary>
    /// Gets an item icon for itemID, places it under iconPar with the count and click handler, and
    /// returns it. The name "BtnIcon" matters: the row builders use it to find icons they can
    /// reuse, and the claim handlers use it to collect icon positions.
    /// </summary>
    GameObject ShowItemIcon(GameObject icon, Transform iconPar, int itemID, float size, int count, UIEventListener.VoidDelegate click)
    {
        icon = Game.GetResourceManager().GetIconByKey(icon, itemID, IconType.ItemIcon);
        icon.transform.parent = iconPar.transform;
        icon.GetComponent<UIIconManager>().SetIconCount(count);
        icon.name = "BtnIcon";
        icon.transform.localScale = Vector3.one * size;
        icon.transform.localPosition = Vector3.zero;
        UIEventListener.Get(icon).onClick = click;
        return icon;
    }

    /// <summary>
    /// Same as the int overload, but the count is free text, which the exchange cost icons use for
    /// "have/need" strings.
    /// </summary>
    GameObject ShowItemIcon(GameObject icon, Transform iconPar, int itemID, float size, string count, UIEventListener.VoidDelegate click)
    {
        icon = Game.GetResourceManager().GetIconByKey(icon, itemID, IconType.ItemIcon);
        icon.transform.parent = iconPar.transform;
        icon.GetComponent<UIIconManager>().SetIconCount(count);
        icon.name = "BtnIcon";
        icon.transform.localScale = Vector3.one * size;
        icon.transform.localPosition = Vector3.zero;
        UIEventListener.Get(icon).onClick = click;
        return icon;
    }


    /// <summary>
    /// Draws one daily login tier from DailyLogin.dailyData[index]. Reward icons are reused, then
    /// status picks the progress bar (0), the claim label (1) or the claimed mark (2).
    /// </summary>
    void InitDailyLoginItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        PromotionsProxy.AckGetDailyLogin info = promotionsProxy.DailyLogin;
        List<GameObject> iconList = new List<GameObject>();
        // Existing "BtnIcon" children are reused in order, so a recycled row does not pile up
        // icons.
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        // Rewards with id 0 are skipped. Icons are reused while there are enough and created when
        // there are not. With 2 icons present and 3 valid rewards, two are reused and one is
        // created; if the tier later has 1 reward, the other two are hidden below.
        for (int i = 0; i < info.dailyData[index].itemarray.Count; i++)
        {
            if (info.dailyData[index].itemarray[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info.dailyData[index].itemarray[i].id), 0.55f, (int)(info.dailyData[index].itemarray[i].count), MSGItem);
                }
                else
                {

                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info.dailyData[index].itemarray[i].id), 0.55f, (int)(info.dailyData[index].itemarray[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        // Icons left over from a tier with more rewards are hidden rather than destroyed, so they
        // can be reused later.
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        // The grid is repositioned after the visibility changes, so only the visible icons are
        // laid out.
        iconPar.GetComponent<UIGrid>().Reposition();
        if (info.dailyData[index].status == 0)
        {
            // Progress is days logged in over the tier's days: 3 of 7 days gives 0.43 and the text
            // "[b]3/7".
            schedule.GetComponent<UISlider>().value = (float)promotionsProxy.DailyLogin.logindays / (float)info.dailyData[index].days;
          
            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", promotionsProxy.DailyLogin.logindays, info.dailyData[index].days);

       
            schedule.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        else if (info.dailyData[index].status == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            // The claim label's text carries the tier's day count; MSGGetDailyLoginGift parses it
            // back to know which tier was claimed.
            acquisition.GetComponent<UILabel>().text = info.dailyData[index].days.ToString();
            UIEventListener.Get(acquisition).onClick = MSGGetDailyLoginGift;
        }
        else if (info.dailyData[index].status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
        }
        // While the activity is closed, claim and progress are hidden even if the status allows
        // them; the claimed mark is left as it is.
        if (!dailyBl)
        {
            acquisition.SetActive(false);
            schedule.SetActive(false);
        }
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("PartyDes1000001", info.dailyData[index].days);

    }

    /// <summary>
    /// Draws one consume rank row. The row count comes from the awards list, and rank may be
    /// shorter, so rows past the ranked players get no player data. Role details come from
    /// EquipBuyRankRoleInfo keyed by uid. Up to 3 reward icons are shown.
    /// </summary>
    void InitGetConsumeRankItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject rank = PublicFunction.GetComponentByLocalPath<Transform>(item, "Rank").gameObject;
        GameObject rankIcon = PublicFunction.GetComponentByLocalPath<Transform>(item, "RankSprite").gameObject;
        GameObject heroIconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "HeroIconPar").gameObject;
        GameObject roleName = PublicFunction.GetComponentByLocalPath<Transform>(item, "RoleName").gameObject;
        GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(item, "BuyCount").gameObject;
        NGAckGetConsumeRankInfo info = promotionsProxy.GetConsumeRankInfo;
        List<GameObject> iconList = new List<GameObject>();
        RoleShowInfo roleInfo = null;
        ActiveRankScore rankData = null;
        // rank can have fewer entries than awards; those rows leave rankData null and hide the
        // player part.
        if (info.rank.Count > index)
        {
            rankData = info.rank[index];
        }
        // Indexed directly, so the awards list sets how many rows can exist.
        ActiveChargeRankAward playerAward = info.awards[index];

        GameObject heroIcons = null;
        // Finds the hero icon made by an earlier draw, so ShowHeroIcon can reuse it.
        for (int i = 0; i < heroIconPar.transform.childCount; i++)
        {
            if ((heroIconPar.transform.GetChild(i)).name == "HeroIcon")
            {
                heroIcons = (heroIconPar.transform.GetChild(i)).gameObject;
            }
        }

        // uid 0 counts as an empty slot, the same as a missing entry.
        if (rankData != null && rankData.uid != 0)
        {
            // Without cached role info for the uid, the player part keeps whatever visibility it
            // had.
            if (promotionsProxy.EquipBuyRankRoleInfo.ContainsKey(rankData.uid))
            {
                heroIconPar.gameObject.SetActive(true);
                roleName.SetActive(true);
                buyCount.gameObject.SetActive(true);

                roleInfo = promotionsProxy.EquipBuyRankRoleInfo[rankData.uid];
                heroIcons = ShowHeroIcon(heroIcons, heroIconPar.transform, (int)roleInfo.avatarId, 0.6f, roleInfo.campTitle);
                roleName.GetComponent<UILabel>().text = "[b]" + roleInfo.roleName;
                buyCount.GetComponent<UILabel>().text = Game.GetLanguageByKeyValue("PromotionsDes100035", rankData.score);
                heroIcons.gameObject.SetActive(true);
            }
        }
        else
        {
            heroIconPar.gameObject.SetActive(false);
            roleName.SetActive(false);
            buyCount.gameObject.SetActive(false);
        }

        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < playerAward.awards.Count; i++)
        {
            if (playerAward.awards[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(playerAward.awards[i].id), 0.55f, (int)(playerAward.awards[i].count), MSGItem);
                }
                else
                {

                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(playerAward.awards[i].id), 0.55f, (int)(playerAward.awards[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
                // At most three reward icons per rank row; any further rewards are not shown.
                if (count == 3)
                {
                    break;
                }
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        // Ranks 1 to 3 use a medal sprite named from the rank, so rank 2 uses the sprite ending
        // "nb2". Higher ranks show plain text, so rank 5 shows "[b]5".
        uint rankIndex = playerAward.rank;
        if (rankIndex > 3)
        {
            rank.GetComponent<UILabel>().text = "[b]" + rankIndex.ToString();
            rank.gameObject.SetActive(true);
            rankIcon.gameObject.SetActive(false);
        }
        else
        {
            rankIcon.GetComponent<UISprite>().spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", rankIndex);
            rank.gameObject.SetActive(false);
            rankIcon.gameObject.SetActive(true);
            // MakePixelPerfect resizes the sprite to its source size, and the 0.8 scale is applied
            // after it.
            rankIcon.GetComponent<UISprite>().MakePixelPerfect();
            rankIcon.transform.localScale = Vector3.one * 0.8f;
        }
    }

    /// <summary>
    /// Same layout as InitGetConsumeRankItem, but filled from GetChargeRankInfo with the charge
    /// amount text. It also hides an existing hero icon first, so the icon shows again only when
    /// role info for the uid is found.
    /// </summary>
    void InitGetChargeRankItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject rank = PublicFunction.GetComponentByLocalPath<Transform>(item, "Rank").gameObject;
        GameObject rankIcon = PublicFunction.GetComponentByLocalPath<Transform>(item, "RankSprite").gameObject;
        GameObject heroIconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "HeroIconPar").gameObject;
        GameObject roleName = PublicFunction.GetComponentByLocalPath<Transform>(item, "RoleName").gameObject;
        GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(item, "BuyCount").gameObject;
        NGAckGetChargeRankInfo info = promotionsProxy.GetChargeRankInfo;
        List<GameObject> iconList = new List<GameObject>();
        RoleShowInfo roleInfo = null;
        ActiveRankScore rankData = null;
        if (info.rank.Count > index)
        {
            rankData = info.rank[index];
        }
        ActiveChargeRankAward playerAward = info.awards[index];

        GameObject heroIcons = null;
        for (int i = 0; i < heroIconPar.transform.childCount; i++)
        {
            if ((heroIconPar.transform.GetChild(i)).name == "HeroIcon")
            {
                heroIcons = (heroIconPar.transform.GetChild(i)).gameObject;
                heroIcons.gameObject.SetActive(false);
            }
        }

        if (rankData != null && rankData.uid != 0)
        {
            if (promotionsProxy.EquipBuyRankRoleInfo.ContainsKey(rankData.uid))
            {
                heroIconPar.gameObject.SetActive(true);
                roleName.SetActive(true);
                buyCount.gameObject.SetActive(true);

                roleInfo = promotionsProxy.EquipBuyRankRoleInfo[rankData.uid];
                heroIcons = ShowHeroIcon(heroIcons, heroIconPar.transform, (int)roleInfo.avatarId, 0.6f, roleInfo.campTitle);
                roleName.GetComponent<UILabel>().text = "[b]" + roleInfo.roleName;
                buyCount.GetComponent<UILabel>().text = Game.GetLanguageByKeyValue("PromotionsDes100034", rankData.score);
                heroIcons.gameObject.SetActive(true);
            }
        }
        else
        {
            heroIconPar.gameObject.SetActive(false);
            roleName.SetActive(false);
            buyCount.gameObject.SetActive(false);
        }

        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < playerAward.awards.Count; i++)
        {
            if (playerAward.awards[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(playerAward.awards[i].id), 0.55f, (int)(playerAward.awards[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(playerAward.awards[i].id), 0.55f, (int)(playerAward.awards[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
                if (count == 3)
                {
                    break;
                }
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        uint rankIndex = playerAward.rank;
        if (rankIndex > 3)
        {
            rank.GetComponent<UILabel>().text = "[b]" + rankIndex.ToString();
            rank.gameObject.SetActive(true);
            rankIcon.gameObject.SetActive(false);
        }
        else
        {
            rankIcon.GetComponent<UISprite>().spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", rankIndex);
            rank.gameObject.SetActive(false);
            rankIcon.gameObject.SetActive(true);
            rankIcon.GetComponent<UISprite>().MakePixelPerfect();
            rankIcon.transform.localScale = Vector3.one * 0.8f;
        }
    }

    /// <summary>
    /// Draws one equip buy rank row from EquipBuyRankInfo.rankInfos[index], which carries both the
    /// player and the rewards for that rank. The hero icon is hidden first; userID 0 hides the
    /// whole player part. Up to 3 reward icons are shown, at 0.5 scale.
    /// </summary>
    void InitEquipBuyRankItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject rank = PublicFunction.GetComponentByLocalPath<Transform>(item, "Rank").gameObject;
        GameObject rankIcon = PublicFunction.GetComponentByLocalPath<Transform>(item, "RankSprite").gameObject;
        GameObject heroIconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "HeroIconPar").gameObject;
        GameObject roleName = PublicFunction.GetComponentByLocalPath<Transform>(item, "RoleName").gameObject;
        GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(item, "BuyCount").gameObject;
        NGAckEquipBuyRankInfo info = promotionsProxy.EquipBuyRankInfo;
        List<GameObject> iconList = new List<GameObject>();
        RoleShowInfo roleInfo = null;
        NGTEquipBuyRankInfo rankInfo = info.rankInfos[index];

        GameObject heroIcons = null;
        for (int i = 0; i < heroIconPar.transform.childCount; i++)
        {
            if ((heroIconPar.transform.GetChild(i)).name == "HeroIcon")
            {
                heroIcons = (heroIconPar.transform.GetChild(i)).gameObject;
                heroIcons.gameObject.SetActive(false);
            }
        }

        // An empty slot: no player holds this rank, so only the rank and the rewards show.
        if (rankInfo.userID == 0)
        {
            heroIconPar.gameObject.SetActive(false);
            roleName.SetActive(false);
            buyCount.gameObject.SetActive(false);
        }
        else if (promotionsProxy.EquipBuyRankRoleInfo.ContainsKey(rankInfo.userID))
        {
            heroIconPar.gameObject.SetActive(true);
            roleName.SetActive(true);
            buyCount.gameObject.SetActive(true);

            roleInfo = promotionsProxy.EquipBuyRankRoleInfo[rankInfo.userID];
            heroIcons = ShowHeroIcon(heroIcons, heroIconPar.transform, (int)roleInfo.avatarId, 0.6f, roleInfo.campTitle);
            roleName.GetComponent<UILabel>().text = "[b]" + roleInfo.roleName;
            // Shows the buy count the player used to reach this rank.
            buyCount.GetComponent<UILabel>().text = Game.GetLanguageByKeyValue("Promotionstips1000106", rankInfo.userCount);
            heroIcons.gameObject.SetActive(true);
        }

        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < rankInfo.awardItems.Count; i++)
        {
            if (rankInfo.awardItems[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(rankInfo.awardItems[i].id), 0.5f, (int)(rankInfo.awardItems[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(rankInfo.awardItems[i].id), 0.5f, (int)(rankInfo.awardItems[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
                if (count == 3)
                {
                    break;
                }
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        uint rankIndex = rankInfo.rank;
        if (rankIndex > 3)
        {
            rank.GetComponent<UILabel>().text = "[b]" + rankIndex.ToString();
            rank.gameObject.SetActive(true);
            rankIcon.gameObject.SetActive(false);
        }
        else
        {
            rankIcon.GetComponent<UISprite>().spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", rankIndex);
            rank.gameObject.SetActive(false);
            rankIcon.gameObject.SetActive(true);
            rankIcon.GetComponent<UISprite>().MakePixelPerfect();
            rankIcon.transform.localScale = Vector3.one * 0.8f;
        }

    }

    /// <summary>
    /// Draws one equip buy tier from EquipBuyBaseInfo.awards[index]. awardFlag 0 means not yet
    /// claimed: the claim label shows once buyTimes reaches needCounts, and progress shows before
    /// that. awardFlag 1 shows the claimed mark.
    /// </summary>
    void InitEquipBuyItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        NGAckEquipBuyBaseInfo info = promotionsProxy.EquipBuyBaseInfo;
        List<GameObject> iconList = new List<GameObject>();
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < info.awards[index].awardItems.Count; i++)
        {
            if (info.awards[index].awardItems[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info.awards[index].awardItems[i].id), 0.5f, (int)(info.awards[index].awardItems[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info.awards[index].awardItems[i].id), 0.5f, (int)(info.awards[index].awardItems[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        if (info.awards[index].awardFlag == 0)
        {
            // The tier can be claimed as soon as the buy count reaches the target; for example, 5
            // buys against a target of 5.
            if (info.buyTimes >= info.awards[index].needCounts)
            {
                schedule.gameObject.SetActive(false);
                acquisition.gameObject.SetActive(true);
                acquired.gameObject.SetActive(false);
                acquisition.GetComponent<UILabel>().text = info.awards[index].needCounts.ToString();
                // Assigned with =, so any handler a recycled row had is replaced. The closure uses
                // this draw's info and index, and collects the row's icons at click time.
                UIEventListener.Get(acquisition).onClick = (go) =>
               {
               	   List<GameObject> gameObjs = new List<GameObject>();

                   for (int i = 0; i < iconPar.transform.childCount; i++)
                   {
                       if ((iconPar.transform.GetChild(i)).name.Equals("BtnIcon"))
                       {
                           gameObjs.Add(iconPar.transform.GetChild(i).gameObject);
                       }
                   }

                   List<IDCount> rewardList = new List<IDCount>();

                   for (int i = 0; i < info.awards[index].awardItems.Count; i++)
                   {
                       // Rewards with count 0 get no animation entry.
                       if (info.awards[index].awardItems[i].count != 0)
                       {
                           IDCount tempCount = new IDCount();
                           tempCount.id = (int)info.awards[index].awardItems[i].id;
                           tempCount.count = (int)info.awards[index].awardItems[i].count;
                           rewardList.Add(tempCount);
                       }
                   }
				   ShowRewardItem(rewardList, gameObjs);
                   // Sends the tier's indexID; this request does not take itemCoinCollect.
                   PromotionsProxy.SendReqEquipAward(info.awards[index].indexID);
                   // Keeps the scroll offset for the redraw that follows the server's answer.
                   bl = true;
                };
            }
            else
            {
                // Progress is buys over target: 2 of 5 gives 0.4 and "[b]2/5".
                schedule.GetComponent<UISlider>().value = (float)info.buyTimes / (float)info.awards[index].needCounts;
                sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", info.buyTimes, info.awards[index].needCounts);
                schedule.gameObject.SetActive(true);
                acquisition.gameObject.SetActive(false);
                acquired.gameObject.SetActive(false);
            }
        }
        else if (info.awards[index].awardFlag == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
        }

        // Closed activity: claim and progress are hidden whatever the flag says.
        if (!equipBuyBaseBl)
        {
            acquisition.SetActive(false);
            schedule.SetActive(false);
        }
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000101", info.awards[index].needCounts);

    }

    /// <summary>
    /// Draws one diamond cost tier from accDiamondUse.costSumInfo[index]: progress while status is
    /// 0, the claim label at 1, the claimed mark at 2. The tier's costsum value is both the label
    /// text and the key the claim request sends.
    /// </summary>
    void InitCostSumItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        NGAckGetCostSum info = promotionsProxy.accDiamondUse;
        List<GameObject> iconList = new List<GameObject>();
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < info.costSumInfo[index].itemarray.Count; i++)
        {
            if (info.costSumInfo[index].itemarray[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info.costSumInfo[index].itemarray[i].id), 0.5f, (int)(info.costSumInfo[index].itemarray[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info.costSumInfo[index].itemarray[i].id), 0.5f, (int)(info.costSumInfo[index].itemarray[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        if (info.costSumInfo[index].status == 0)
        {
            // The player's total cost over the tier's threshold: 300 of 1000 gives 0.3 and
            // "[b]300/1000".
            schedule.GetComponent<UISlider>().value = (float)info.costsum / (float)info.costSumInfo[index].costsum;
        
            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", info.costsum, info.costSumInfo[index].costsum);
        
            schedule.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        else if (info.costSumInfo[index].status == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            acquisition.GetComponent<UILabel>().text = info.costSumInfo[index].costsum.ToString();
            // The handler gathers the row's icons and nonzero rewards for the animation, then
            // requests the reward for this tier's costsum.
            UIEventListener.Get(acquisition).onClick = (go) =>
            {
                List<GameObject> gameObjs = new List<GameObject>();

                for (int i = 0; i < iconPar.transform.childCount; i++)
                {
                    if ((iconPar.transform.GetChild(i)).name.Equals("BtnIcon"))
                    {
                        gameObjs.Add(iconPar.transform.GetChild(i).gameObject);
                    }
                }

                List<IDCount> rewardList = new List<IDCount>();

                for (int i = 0; i < info.costSumInfo[index].itemarray.Count; i++)
                {
                    if (info.costSumInfo[index].itemarray[i].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)info.costSumInfo[index].itemarray[i].id;
                        tempCount.count = (int)info.costSumInfo[index].itemarray[i].count;
                        rewardList.Add(tempCount);
                    }
                }

                ShowRewardItem(rewardList, gameObjs);

                PromotionsProxy.SendReqGetCostSumReward(info.costSumInfo[index].costsum, itemCoinCollect);
                bl = true;
            };
        }
        else if (info.costSumInfo[index].status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
        }
        // This view uses dailyBl, which ShowCostSum sets from ActiveOpen.
        if (!dailyBl)
        {
            acquisition.SetActive(false);
            schedule.SetActive(false);
        }
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("PartyDes1000002", info.costSumInfo[index].costsum);
    }
    /// <summary>
    /// Same as InitCostSumItem but reads the single-day cost data in promotionsProxy.SingleDay and
    /// claims with SendReqSingleDayCostSumGift.
    /// </summary>
    void InitSingleDayCostSumItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        NGAckGetCostSum info = promotionsProxy.SingleDay;
        List<GameObject> iconList = new List<GameObject>();
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < info.costSumInfo[index].itemarray.Count; i++)
        {
            if (info.costSumInfo[index].itemarray[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info.costSumInfo[index].itemarray[i].id), 0.5f, (int)(info.costSumInfo[index].itemarray[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info.costSumInfo[index].itemarray[i].id), 0.5f, (int)(info.costSumInfo[index].itemarray[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        if (info.costSumInfo[index].status == 0)
        {
            schedule.GetComponent<UISlider>().value = (float)info.costsum / (float)info.costSumInfo[index].costsum;
        
            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", info.costsum, info.costSumInfo[index].costsum);
        
            schedule.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        else if (info.costSumInfo[index].status == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            acquisition.GetComponent<UILabel>().text = info.costSumInfo[index].costsum.ToString();
            UIEventListener.Get(acquisition).onClick = (go) =>
            {
                List<GameObject> gameObjs = new List<GameObject>();

                for (int i = 0; i < iconPar.transform.childCount; i++)
                {
                    if ((iconPar.transform.GetChild(i)).name.Equals("BtnIcon"))
                    {
                        gameObjs.Add(iconPar.transform.GetChild(i).gameObject);
                    }
                }

                List<IDCount> rewardList = new List<IDCount>();

                for (int i = 0; i < info.costSumInfo[index].itemarray.Count; i++)
                {
                    if (info.costSumInfo[index].itemarray[i].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)info.costSumInfo[index].itemarray[i].id;
                        tempCount.count = (int)info.costSumInfo[index].itemarray[i].count;
                        rewardList.Add(tempCount);
                    }
                }
                ShowRewardItem(rewardList, gameObjs);

                PromotionsProxy.SendReqSingleDayCostSumGift(info.costSumInfo[index].costsum, itemCoinCollect);
                bl = true;
            };
        }
        else if (info.costSumInfo[index].status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
        }
        if (!dailyBl)
        {
            acquisition.SetActive(false);
            schedule.SetActive(false);
        }
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("PartyDes1000002", info.costSumInfo[index].costsum);
    }

    /// <summary>
    /// Draws one recruit tier from RecruitList.recruitData[index]. Progress compares the player's
    /// unRecruitCount with the tier's, and that tier value is the key sent on claim.
    /// </summary>
    void InitRecruitSumItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;

        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;

        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;

        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;

        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;

        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;

        NGAckGetRecruit info = promotionsProxy.RecruitList;

        List<GameObject> iconList = new List<GameObject>();

        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < info.recruitData[index].itemarray.Count; i++)
        {
            if (info.recruitData[index].itemarray[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info.recruitData[index].itemarray[i].id), 0.5f, (int)(info.recruitData[index].itemarray[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info.recruitData[index].itemarray[i].id), 0.5f, (int)(info.recruitData[index].itemarray[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        if (info.recruitData[index].status == 0)
        {
            // For example, 4 recruits against a tier of 10 gives 0.4 and "[b]4/10".
            schedule.GetComponent<UISlider>().value = (float)info.unRecruitCount / (float)info.recruitData[index].unRecruitCount;
         
            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", info.unRecruitCount, info.recruitData[index].unRecruitCount);
          
            schedule.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        else if (info.recruitData[index].status == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            acquisition.GetComponent<UILabel>().text = info.recruitData[index].unRecruitCount.ToString();
            UIEventListener.Get(acquisition).onClick = (go) =>
            {
                List<GameObject> gameObjs = new List<GameObject>();

                for (int i = 0; i < iconPar.transform.childCount; i++)
                {
                    if ((iconPar.transform.GetChild(i)).name.Equals("BtnIcon"))
                    {
                        gameObjs.Add(iconPar.transform.GetChild(i).gameObject);
                    }
                }

                List<IDCount> rewardList = new List<IDCount>();

                for (int i = 0; i < info.recruitData[index].itemarray.Count; i++)
                {
                    if (info.recruitData[index].itemarray[i].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)info.recruitData[index].itemarray[i].id;
                        tempCount.count = (int)info.recruitData[index].itemarray[i].count;
                        rewardList.Add(tempCount);
                    }
                }

                ShowRewardItem(rewardList, gameObjs);

                // The tier's unRecruitCount identifies which reward is claimed.
                PromotionsProxy.SendReqRecruitGift(info.recruitData[index].unRecruitCount, itemCoinCollect);
                bl = true;
            };
        }
        else if (info.recruitData[index].status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
        }
        if (!dailyBl)
        {
            acquisition.SetActive(false);
            schedule.SetActive(false);
        }
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("PartyDes1000003", info.recruitData[index].unRecruitCount);
    }

    /// <summary>
    /// Draws one tier of the paid-days promotion from GetPaySumDaysInfo.rewardlist[index]. Progress
    /// is days paid so far over the tier's days. Unreached tiers also show a recharge button that
    /// jumps through MSGAccBtn.
    /// </summary>
    void InitPaySumDaysItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;

        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;

        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;

        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;

        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;

        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;

        GameObject prepaidBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "PrepaidBtn").gameObject;

        TPaySumDaySta paysumDay = promotionsProxy.GetPaySumDaysInfo.rewardlist[index];


        List<GameObject> iconList = new List<GameObject>();

        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }

        int count = 0;
        for (int i = 0; i < paysumDay.rewardlist.Count; i++)
        {
            if (paysumDay.rewardlist[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(paysumDay.rewardlist[i].id), 0.5f, (int)(paysumDay.rewardlist[i].count), MSGItem);
                }
                else
                {
                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(paysumDay.rewardlist[i].id), 0.5f, (int)(paysumDay.rewardlist[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        // Every row's recharge button goes to the same jump, whatever the status.
        UIEventListener.Get(prepaidBtn).onClick = MSGAccBtn;
        
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        iconPar.GetComponent<UIGrid>().Reposition();
        if (paysumDay.status == 0)
        {
            //progress bar
            schedule.GetComponent<UISlider>().value = (float)promotionsProxy.GetPaySumDaysInfo.hadddays / (float)paysumDay.days;
            //progress label
            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", promotionsProxy.GetPaySumDaysInfo.hadddays, paysumDay.days);

            schedule.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
            // Only unreached tiers keep the recharge button; claimable and claimed tiers hide it.
            prepaidBtn.gameObject.SetActive(true);
        }
        else if (paysumDay.status == 1)
        {
            prepaidBtn.gameObject.SetActive(false);
            schedule.gameObject.SetActive(false);

            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            acquisition.GetComponent<UILabel>().text = paysumDay.days.ToString();
            UIEventListener.Get(acquisition).onClick = (go) =>
            {
                List<GameObject> gameObjs = new List<GameObject>();

                for (int i = 0; i < iconPar.transform.childCount; i++)
                {
                    if ((iconPar.transform.GetChild(i)).name.Equals("BtnIcon"))
                    {
                        gameObjs.Add(iconPar.transform.GetChild(i).gameObject);
                    }
                }

                List<IDCount> rewardList = new List<IDCount>();

                for (int i = 0; i <paysumDay.rewardlist.Count; i++)
                {
                    if (paysumDay.rewardlist[i].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)paysumDay.rewardlist[i].id;
                        tempCount.count = (int)paysumDay.rewardlist[i].count;
                        rewardList.Add(tempCount);
                    }
                }

                ShowRewardItem(rewardList, gameObjs);

                // The tier's day count is the key the claim request sends.
                PromotionsProxy.SendReqGetPaySumDaysReward(paysumDay.days,itemCoinCollect);
                bl = true;
            };
        }
        else if (paysumDay.status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
            prepaidBtn.gameObject.SetActive(false);
        }
        // Closed activity: the recharge button, the claim label and the progress are all hidden.
        if (!dailyBl)
        {
            prepaidBtn.gameObject.SetActive(false);
            acquisition.SetActive(false);
            schedule.SetActive(false);
        }

        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("PromotionsDes100043", paysumDay.days);
    }


    /// <summary>
    /// Draws one accumulated pay tier from AccLogin[index]: amout over sum while status is 0, a
    /// claim label holding the tier id at 1, the claimed mark at 2. Unreached tiers also show the
    /// recharge button.
    /// </summary>
    void InitPrepaidLoginItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
      
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
      
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
      
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        
        GameObject prepaidBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "PrepaidBtn").gameObject;
       
        List<PromotionsProxy.AckGetAccLogin> info = promotionsProxy.AccLogin;
        
        List<GameObject> iconList = new List<GameObject>();
        
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
       
        int count = 0;
       
        for (int i = 0; i < info[index].itemReward.Count; i++)
        {
            if (info[index].itemReward[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info[index].itemReward[i].id), 0.5f, (int)(info[index].itemReward[i].count), MSGItem);
                }
                else
                {

                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info[index].itemReward[i].id), 0.5f, (int)(info[index].itemReward[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
       
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
       
        iconPar.GetComponent<UIGrid>().Reposition();
        UIEventListener.Get(prepaidBtn).onClick = MSGAccBtn;
        if (info[index].status == 0)
        {
            // Paid amount over the tier's sum: 60 of 100 gives 0.6 and "[b]60/100".
            schedule.GetComponent<UISlider>().value = (float)info[index].amout / (float)info[index].sum;

            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", info[index].amout, info[index].sum);

            schedule.gameObject.SetActive(true);
            prepaidBtn.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        else if (info[index].status == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            prepaidBtn.gameObject.SetActive(false);
            // The tier id is stored as the label text so MSGGetAccLoginGift can find the tier
            // again.
            acquisition.GetComponent<UILabel>().text = info[index].id.ToString();
            UIEventListener.Get(acquisition).onClick = MSGGetAccLoginGift;
        }
        else if (info[index].status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
            prepaidBtn.gameObject.SetActive(false);
        }
       
        // Unlike the other tier lists, a closed activity keeps the progress bar here; only the
        // recharge button and the claim label are hidden.
        if (!prepaidBl)
        {
            prepaidBtn.gameObject.SetActive(false);
            acquisition.SetActive(false);
        }
       
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("AddPayTitaltype", info[index].sum);
       
    }

    /// <summary>
    /// Same as InitPrepaidLoginItem but reads promotionsProxy.DailyPay and claims through
    /// MSGGetDailyPayGift.
    /// </summary>
    void InitDailyPayItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
        
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        
        GameObject prepaidBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "PrepaidBtn").gameObject;
        
        List<PromotionsProxy.AckGetAccLogin> info = promotionsProxy.DailyPay;
        
        List<GameObject> iconList = new List<GameObject>();
        
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
       
        int count = 0;
        for (int i = 0; i < info[index].itemReward.Count; i++)
        {
            if (info[index].itemReward[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info[index].itemReward[i].id), 0.5f, (int)(info[index].itemReward[i].count), MSGItem);
                }
                else
                {

                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info[index].itemReward[i].id), 0.5f, (int)(info[index].itemReward[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        
        iconPar.GetComponent<UIGrid>().Reposition();
        
        UIEventListener.Get(prepaidBtn).onClick = MSGAccBtn;
        
        if (info[index].status == 0)
        {
            schedule.GetComponent<UISlider>().value = (float)info[index].amout / (float)info[index].sum;

            sum.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", info[index].amout, info[index].sum);
       
            schedule.gameObject.SetActive(true);
            prepaidBtn.gameObject.SetActive(true);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        else if (info[index].status == 1)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            prepaidBtn.gameObject.SetActive(false);
            acquisition.GetComponent<UILabel>().text = info[index].id.ToString();
            UIEventListener.Get(acquisition).onClick = MSGGetDailyPayGift;
        }
        else if (info[index].status == 2)
        {
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(true);
            prepaidBtn.gameObject.SetActive(false);
        }
       
        if (!prepaidBl)
        {
            prepaidBtn.gameObject.SetActive(false);
            acquisition.SetActive(false);
        }
       
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("AddPayTitaltype", info[index].sum);
    }

    /// <summary>
    /// Draws one limited recharge package from ChargeList.vecList[index]. A positive dwCount means
    /// rewards are waiting: the row shows the count badge and the claim label. Otherwise it shows
    /// the recharge button, or the "Over" mark once a capped package is fully used.
    /// </summary>
    void InitLimitChargeItem(GameObject item, int index)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar").gameObject;
        
        GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item, "Name").gameObject;
        
        GameObject acquisition = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquisition").gameObject;
        
        GameObject acquired = PublicFunction.GetComponentByLocalPath<Transform>(item, "Acquired").gameObject;
        
        GameObject schedule = PublicFunction.GetComponentByLocalPath<Transform>(item, "Schedule").gameObject;
        
        GameObject sum = PublicFunction.GetComponentByLocalPath<Transform>(schedule, "Sum").gameObject;
        
        GameObject prepaidBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "PrepaidBtn").gameObject;
        
        GameObject numSprite = PublicFunction.GetComponentByLocalPath<Transform>(item, "NumSpr").gameObject;
        
        GameObject num = PublicFunction.GetComponentByLocalPath<Transform>(item, "Num").gameObject;
       
        var leftCount = PublicFunction.GetComponentByLocalPath<Transform>(item, "Sum").gameObject;
        GameObject over = PublicFunction.GetComponentByLocalPath<Transform>(item, "Over").gameObject;
        List<PkgLimitCharge> info = promotionsProxy.ChargeList.vecList;
        
        List<GameObject> iconList = new List<GameObject>();
       
        for (int i = 0; i < iconPar.transform.childCount; i++)
        {
            GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                iconList.Add(iconObj);
            }
        }
        // dwMaxCount above 0 means the package has a cap. The remaining uses are max minus got
        // minus pending; for example, 5 - 2 - 1 = 2.
        if (info[index].dwMaxCount > 0)
        {
            leftCount.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000107",
                info[index].dwMaxCount - info[index].dwGotCount - info[index].dwCount);
            leftCount.SetActive(true);
        }
        else {
            leftCount.SetActive(false);
        }

        // Nothing left to buy: the counter is hidden even for capped packages.
        if (info[index].dwMaxCount - info[index].dwGotCount - info[index].dwCount <= 0)
        {
            leftCount.SetActive(false);
        }

        int count = 0;
        for (int i = 0; i < info[index].PkgIdCount.Count; i++)
        {
            if (info[index].PkgIdCount[i].id != 0)
            {
                if (count < iconList.Count)
                {
                    ShowItemIcon(iconList[count], iconPar.transform, (int)(info[index].PkgIdCount[i].id), 0.5f, (int)(info[index].PkgIdCount[i].count), MSGItem);
                }
                else
                {

                    iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info[index].PkgIdCount[i].id), 0.5f, (int)(info[index].PkgIdCount[i].count), MSGItem));
                }
                iconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        
        if (iconList.Count > count)
        {
            for (int i = count; i < iconList.Count; i++)
            {
                iconList[i].gameObject.SetActive(false);
            }
        }
        
        iconPar.GetComponent<UIGrid>().Reposition();
        
        UIEventListener.Get(prepaidBtn).onClick = MSGAccBtn;
        
        if (info[index].dwCount > 0)
        {
            num.SetActive(true);
            numSprite.gameObject.SetActive(true);
            schedule.gameObject.SetActive(false);
            acquisition.gameObject.SetActive(true);
            acquired.gameObject.SetActive(false);
            prepaidBtn.gameObject.SetActive(false);
            over.SetActive(false);
            // The badge shows how many rewards are waiting to be claimed.
            num.GetComponent<UILabel>().text = string.Format("[b]{0}", info[index].dwCount);

            // The label's text carries dwID; MSGGetLimitCharge parses it to find the package.
            acquisition.GetComponent<UILabel>().text = info[index].dwID.ToString();

            UIEventListener.Get(acquisition).onClick = MSGGetLimitCharge;
        }
        else
        {
            numSprite.gameObject.SetActive(false);
            num.SetActive(false);

            // A capped package with every use collected shows "Over"; uncapped packages
            // (dwMaxCount 0) never do.
            if (info[index].dwGotCount == info[index].dwMaxCount && info[index].dwMaxCount != 0)
            {
                over.SetActive(true);
                prepaidBtn.gameObject.SetActive(false);
            }
            else
            {
                over.SetActive(false);
                prepaidBtn.gameObject.SetActive(true);
            }

            acquisition.gameObject.SetActive(false);
            acquired.gameObject.SetActive(false);
        }
        // Closed activity hides the claim label and the recharge button, not the badge or "Over".
        if (!limitBl)
        {
            acquisition.SetActive(false);
            prepaidBtn.SetActive(false);
        }
        
        name.GetComponent<UILabel>().text = Game.GetLanguageByKey("Promotionstips1000009", info[index].wTitle);
        
    }

    /// <summary>
    /// Draws one exchange offer from ExchangeRecord.items[index]. It shows what is received and
    /// what it costs, with the player's bag count against each cost. The exchange button checks the
    /// bag again before it sends.
    /// </summary>
    void InitExchangeItem(GameObject item, int index)
    {
        PlayerBagProxy playerbagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        GameObject getItemIconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "GetItemIconPar").gameObject;
        GameObject costItemIconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "CostItemIconPar").gameObject;
        GameObject exchangeBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "ExchangeBtn").gameObject;
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(item, "ExchangeLabel");
        STExchange info = promotionsProxy.ExchangeRecord.items[index];
        List<GameObject> getIconList = new List<GameObject>();
        List<GameObject> costIconList = new List<GameObject>();
        // The button stays while the number done (Got) is below the limit (Gets).
        if (info.Got < info.Gets)
        {
            exchangeBtn.SetActive(true);
        }
        else
        {
            exchangeBtn.SetActive(false);
        }
        for (int i = 0; i < getItemIconPar.transform.childCount; i++)
        {
            GameObject iconObj = (getItemIconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                getIconList.Add(iconObj);
            }
        }
        for (int i = 0; i < costItemIconPar.transform.childCount; i++)
        {
            GameObject iconObj = (costItemIconPar.transform.GetChild(i)).gameObject;
            if ((iconObj).name == "BtnIcon")
            {
                costIconList.Add(iconObj);
            }
        }
        int count = 0;
        for (int i = 0; i < info.GetItem.Count; i++)
        {
            if (info.GetItem[i].id != 0)
            {
                if (count < getIconList.Count)
                {
                    ShowItemIcon(getIconList[count], getItemIconPar.transform, (int)(info.GetItem[i].id), 0.5f, (int)(info.GetItem[i].count), MSGItem);
                }
                else
                {
                    getIconList.Add(ShowItemIcon(null, getItemIconPar.transform, (int)(info.GetItem[i].id), 0.5f, (int)(info.GetItem[i].count), MSGItem));
                }
                getIconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        // With exactly one listed entry, the first icon is moved to x 40 before the grid
        // repositions.
        if (info.GetItem.Count == 1)
        {
            getIconList[0].transform.localPosition = new Vector3(40, 0, 0);
        }
        if (getIconList.Count > count)
        {
            for (int i = count; i < getIconList.Count; i++)
            {
                getIconList[i].SetActive(false);
            }
        }
        getItemIconPar.GetComponent<UIGrid>().Reposition();
        count = 0;
        for (int i = 0; i < info.CostItem.Count; i++)
        {
            if (info.CostItem[i].id != 0)
            {
                if (count < costIconList.Count)
                {
                    // Cost icons show "have/need" from the bag, for example "[b]3/5".
                    ShowItemIcon(costIconList[count], costItemIconPar.transform, (int)(info.CostItem[i].id), 0.5f, string.Format("[b]{0}/{1}", playerbagProxy.GetItemCountByID((int)(info.CostItem[i].id)), (int)info.CostItem[i].count), MSGItem);
                    // The count turns red when the bag holds fewer than needed (3 against 5) and
                    // white otherwise; recycled icons are reset both ways.
                    if ((int)(info.CostItem[i].count) > playerbagProxy.GetItemCountByID((int)(info.CostItem[i].id)))
                    {
                        costIconList[count].GetComponent<UIIconManager>().quantity.color = Color.red;
                    }
                    else
                    {
                        costIconList[count].GetComponent<UIIconManager>().quantity.color = Color.white;
                    }
                }
                else
                {
                    costIconList.Add(ShowItemIcon(null, costItemIconPar.transform, (int)(info.CostItem[i].id), 0.5f, string.Format("[b]{0}/{1}", playerbagProxy.GetItemCountByID((int)(info.CostItem[i].id)), (int)(info.CostItem[i].count)), MSGItem));
                    if ((int)(info.CostItem[i].count) > playerbagProxy.GetItemCountByID((int)(info.CostItem[i].id)))
                    {
                        costIconList[count].GetComponent<UIIconManager>().quantity.color = Color.red;
                    }
                    else
                    {
                        costIconList[count].GetComponent<UIIconManager>().quantity.color = Color.white;
                    }
                }
                costIconList[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (info.CostItem.Count == 1)
        {
            costIconList[0].transform.localPosition = new Vector3(40, 0, 0);
        }
        if (costIconList.Count > count)
        {
            for (int i = count; i < costIconList.Count; i++)
            {
                costIconList[i].SetActive(false);
            }
        }
        costItemIconPar.GetComponent<UIGrid>().Reposition();
        // On click, the reward animation is set up first. Then every cost item is checked against
        // the bag, and the request is sent only if none falls short; otherwise a text tip shows
        // instead.
        UIEventListener.Get(exchangeBtn).onClick = (go) =>
        {
            List<IDCount> rewardList = new List<IDCount>();
            for (int i = 0; i < info.GetItem.Count; i++)
            {
                if (info.GetItem[i].count != 0)
                {
                    IDCount tempCount = new IDCount();
                    tempCount.id = (int)info.GetItem[i].id;
                    tempCount.count = (int)info.GetItem[i].count;
                    rewardList.Add(tempCount);
                }
            }
            ShowRewardItem(rewardList, getIconList);
            bool blExchange = true;
            for (int i = 0; i < info.CostItem.Count; i++)
            {
                // One short item is enough to block the exchange; the loop does not stop at it.
                if (playerbagProxy.GetItemCountByID((int)(info.CostItem[i].id)) < (int)info.CostItem[i].count)
                {
                    blExchange = false;
                }

            }
            if (blExchange)
            {
                // Sends the offer's ID with the collector just filled from the received items.
                PromotionsProxy.SendReqExchangeItem(info.ID, itemCoinCollect);
                bl = true;
            }
            else
            {
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xB408"));
            }
        };
        // Shows the exchange key text with the done and allowed counts, such as "2/5".
        label.text = string.Format("{0} {1}/{2}", Game.GetLanguageByKey("Promotionstips1000014"), info.Got, info.Gets);
    }

    /// <summary>
    /// Tab click handler: gets the tab index from the clicked row's name and, if it differs from
    /// the current one, selects it, redraws the tabs for the highlight and shows the new panel.
    /// </summary>
    void MSGActiveItem(GameObject go)
    {
        // Cleared so the new panel's list starts at the top rather than at the previous view's
        // offset.
        bl = false;
        int num = 0;
        // A name that does not parse leaves num 0, which selects the first tab.
        int.TryParse(go.name, out num);
        // Clicking the selected tab again does nothing.
        if (num != index)
        {
            index = num;
            PromotionsProxy.TopActiveData subData = topActiveDataList[num];
            TopActive info = topActiveDataList[num].m_TopActive;
            wrapContent.RefreshList();

            this.PropertyType(subData, info);
            this.ShowActiveBG(info);
        }
    }

    /// <summary>
    /// Maps the promotion type to its panel method and picks the background. Plain text, rank and
    /// link views use the label background; list views use the scroll view background; only the
    /// paid-days view uses its own background. The header time is written afterwards for every
    /// type, including unknown ones.
    /// </summary>
    void PropertyType(PromotionsProxy.TopActiveData data, TopActive info)
    {
        switch (data.Type)
        {
            case PromotionsProxy.PromotionsType.common:
                this.ShowActiveLabel(info);
                this.ShowLabelBG(true);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.Daily:
                this.ShowDailyLogin(promotionsProxy.DailyLogin, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.Prepaid:
                this.ShowPrepaidLogin(promotionsProxy.AccLogin, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.PayRebate:
                this.ShowLimitCharge(promotionsProxy.ChargeList, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.CostSum:
                this.ShowCostSum(promotionsProxy.accDiamondUse, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.Recruit:
                this.ShowRecruitSum(promotionsProxy.RecruitList, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.SingleDayCostSum:
                this.ShowSingleDayCostSum(promotionsProxy.SingleDay, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.DailyPaySum:
                this.ShowDaliyPay(promotionsProxy.DailyPay, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.Exchange:
                this.ShowExchange(promotionsProxy.ExchangeRecord, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.AddArtifact:
                this.ShowEquipBuyBaseInfo(promotionsProxy.EquipBuyBaseInfo, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(true);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.ArtifactRank:
                this.ShowEquipBuyRankInfo(promotionsProxy.EquipBuyRankInfo, info);
                this.ShowLabelBG(true);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.ChargeRankInfo:
                ShowGetChargeRankInfo(promotionsProxy.GetChargeRankInfo, info);
                this.ShowLabelBG(true);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.ConsumeRankInfo:
                ShowGetConsumeRankInfo(promotionsProxy.GetConsumeRankInfo, info);
                this.ShowLabelBG(true);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.PlaySumDays:
                ShowPaySumDays(promotionsProxy.GetPaySumDaysInfo, info);
                this.ShowLabelBG(false);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(true);
                break;
            case PromotionsProxy.PromotionsType.PraiseUrl:
                this.ShowSkinUrl(info, promotionsProxy.GetPraiseInfo);
                this.ShowLabelBG(true);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(false);
                break;
            case PromotionsProxy.PromotionsType.commentUrl:
                this.ShowSkinUrl(info, promotionsProxy.GetCommentInfo);
                this.ShowLabelBG(true);
                this.ShowScrollViewBG(false);
                this.ShowPaySumBG(false);
                break;
            default:
                break;
        }
        // Runs after the switch, so even types without a case update the period line.
        this.ShowPropertyTime(info);
    }
    /// <summary>
    /// Shows the praise or comment link panel with the activity text, the reward icons from
    /// data.displayrwd, and a button whose state comes from data.status and data.reporttype.
    /// </summary>
    void ShowSkinUrl(TopActive info, NGAckPraiseCommentInfo data)
    {
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        this.paySumDaysObj.gameObject.SetActive(false);
        this.paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(true);
        UILabel tips = PublicFunction.GetComponentByLocalPath<UILabel>(skipUrlWndObj, "Tips/Tips");
        UIGrid grid = PublicFunction.GetComponentByLocalPath<UIGrid>(skipUrlWndObj, "Award/IconPar");
        this.ShowSkinUrlDes(tips, info.strdes);
        this.ShowSkinUrlAward(grid, data.displayrwd);
        this.ShowSkinUrlBtn((int)data.status, (int)data.reporttype, (int)info.activeID, info);
    }
    void ShowSkinUrlDes(UILabel tips, string des)
    {
        tips.text = Game.GetLanguageByKey(des);
    }
    /// <summary>
    /// Sets the link panel button. Status 0 turns it into a jump button that carries the activity
    /// id. Status 1 makes it a claim button for praise (urltype 1) or comment (urltype 2). Status 2
    /// shows the claimed mark. Finally both are hidden when the activity is not open or has no UI
    /// link.
    /// </summary>
    void ShowSkinUrlBtn(int type, int urltype, int id, TopActive info)
    {
        UILabel l = PublicFunction.GetComponentByLocalPath<UILabel>(skipUrlWndObj, "But/Label");
        UISprite btn = PublicFunction.GetComponentByLocalPath<UISprite>(skipUrlWndObj, "But");
        UISprite ac = PublicFunction.GetComponentByLocalPath<UISprite>(skipUrlWndObj, "Acquired");
        if (type == 0)
        {
            // The id goes into the button's UILabel text, because LinkJumpHandle reads the label
            // text before it falls back to the object name.
            btn.transform.GetComponent<UILabel>().text = id.ToString();
            UIEventListener.Get(btn.gameObject).onClick = LinkJumpHandle;
            btn.gameObject.SetActive(true);
            ac.gameObject.SetActive(false);
            if (urltype == 1)
            {
                l.text = Game.GetLanguageByKey("PromotionText0002");
            }
            if (urltype == 2)
            {
                l.text = Game.GetLanguageByKey("PromotionText0001");
            }
        }
        if (type == 1)
        {
            btn.gameObject.SetActive(true);
            ac.gameObject.SetActive(false);
            l.text = Game.GetLanguageByKey("Lottery1000010");
            if (urltype == 1)
            {
                UIEventListener.Get(btn.gameObject).onClick = MSGPraiseAward;
            }
            if (urltype == 2)
            {
                UIEventListener.Get(btn.gameObject).onClick = MSGCommentAward;
            }
        }
        if (type == 2)
        {
            btn.gameObject.SetActive(false);
            ac.gameObject.SetActive(true);
        }
        // Runs last so it overrides every status above.
        if (!this.ActiveOpen(info) || ((DBStore)(DBStore.instance)).getToolResult((int)info.activeID).UILink == 0)
        {
            btn.gameObject.SetActive(false);
            ac.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Report type 1 claims the praise reward; MSGCommentAward uses 2 for comments.
    /// </summary>
    void MSGPraiseAward(GameObject go)
    {
        PromotionsProxy.SendReqPraiseCommentReward(1,itemCoinCollect);
    }
    void MSGCommentAward(GameObject go)
    {
        PromotionsProxy.SendReqPraiseCommentReward(2,itemCoinCollect);
    }
    /// <summary>
    /// Fills the link panel's reward grid. Existing grid children are reused by position and more
    /// icons are created when the grid has fewer, and children past the award count are hidden. The
    /// shown rewards are then loaded into itemCoinCollect right away, so a later praise or comment
    /// claim animates from these icons.
    /// </summary>
    void ShowSkinUrlAward(UIGrid grid, List<IdCount> award)
    {
        List<IDCount> tempCountList = new List<IDCount>();
        List<GameObject> iconList = new List<GameObject>();
        
        BetterList<Transform> chidren = grid.GetChildList();
        
        for (int i = 0; i < award.Count; i++)
        {
            GameObject itemObj = null;
            if (chidren.size > i)
            {
                itemObj = chidren[i].gameObject;
            }
            GameObject icon = Game.GetResourceManager().GetIconByKey(itemObj, (int)award[i].id, IconType.ItemIcon);
            icon.transform.parent = grid.transform;
            icon.transform.localScale = Vector3.one * 0.7f;
            icon.transform.localPosition = Vector3.zero;
            icon.GetComponent<UIIconManager>().SetItemNum("[b]" + award[i].count);
            icon.gameObject.SetActive(true);
            iconList.Add(icon);
            IDCount tempCount = new IDCount();
            tempCount.id = (int)award[i].id;
            tempCount.count = (int)award[i].count;
            tempCountList.Add(tempCount);
        }
        if (chidren.size > award.Count)
        {
            for (int i = award.Count; i < chidren.size; i++)
            {
                chidren[i].gameObject.SetActive(false);
            }
        }
        grid.Reposition();
        ShowRewardItem(tempCountList, iconList);
    }
    /// <summary>
    /// Writes the promotion period line. Characters 4 to 7 of the start and end values supply the
    /// two date fields, and the opening and closing seconds become hour and minute. For example,
    /// openhour 34200 gives hour 9 and minute 30. Both values need at least 8 digits.
    /// </summary>
    void ShowPropertyTime(TopActive info)
    {
        char[] startTime = info.startTime.ToString().ToCharArray();
        char[] closeTime = info.endTime.ToString().ToCharArray();
        string stime = Game.GetLanguageByKey("PromotionsTimebar", new string(new char[] { startTime[4], startTime[5] }), new string(new char[] { startTime[6], startTime[7] }), info.openhour / 3600, info.openhour % 3600 / 60);
        string etime = Game.GetLanguageByKey("PromotionsTimebar", new string(new char[] { closeTime[4], closeTime[5] }), new string(new char[] { closeTime[6], closeTime[7] }), info.closehour / 3600, info.closehour % 3600 / 60);
        promotionTime.text = string.Format("[b][825b34]{0}[-]  [5e8e00]{1}-{2}[-]",
                             Game.GetLanguageByKey("PromotionsTime"), stime, etime);
    }

    void ShowLabelBG(bool bl)
    {
        this.labelBG.gameObject.SetActive(bl);
    }

    void ShowScrollViewBG(bool bl)
    {
        this.scrollViewBG.gameObject.SetActive(bl);
    }
    void ShowPaySumBG(bool bl)
    {
        this.paySumBG.gameObject.SetActive(bl);
    }
    /// <summary>
    /// Shows the plain text panel with the activity description and a link button. The button's
    /// name is set to the activity id, which LinkJumpHandle uses when the object has no UILabel.
    /// </summary>
    void ShowActiveLabel(TopActive info)
    {
        commObj.gameObject.SetActive(true);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
		skipUrlWndObj.gameObject.SetActive(false);
        ToolResult tool = ((DBStore)(DBStore.instance)).getToolResult((int)info.activeID);
        content.text = Game.GetLanguageByKey(info.strdes);
        linkLabel.text = Game.GetLanguageByKey(tool.LinkName);
        UIEventListener.Get(linkBtn).onClick = LinkJumpHandle;
        linkBtn.name = info.activeID.ToString();
        // The link button is hidden while the activity is not open.
        if (!this.ActiveOpen(info))
        {
            linkBtn.SetActive(false);
        }
        else
        {
            linkBtn.SetActive(true);
        }
        // A UILink of 0 means there is nowhere to jump, so the button is hidden even for open
        // activities.
        if (((DBStore)(DBStore.instance)).getToolResult((int)info.activeID).UILink == 0)
        {
            linkBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Decides whether an activity counts as open from passday and timetag. passday 0 is closed and
    /// 2 is open. passday 1 is open unless timetag is 1 with time still left before the start. For
    /// example, passday 1, timetag 1, timesec 600 gives false. Any other passday gives false.
    /// </summary>
    bool ActiveOpen(TopActive info)
    {
        bool bl = false;
        if (info.passday == 0)
        {
            bl = false;
        }
        else if (info.passday == 1)
        {
            if (info.timetag == 1)
            {
                if (info.timesec > 0)
                {
                    bl = false;
                }
                else
                {

                    bl = true;
                }
            }
            else {
                bl = true;
            }
        }
        else if (info.passday == 2)
        {
            bl = true;
        }
        return bl;
    }

    void ShowActiveBG(TopActive info)
    {
        name.text = string.Format("[b]{0}", Game.GetLanguageByKey(info.strenName));
    }

    /// <summary>
    /// Shows the daily login list. Here the open flag is passday &gt; 0 instead of ActiveOpen, so
    /// passday 1 counts as open even during a pre-start countdown. Rows are drawn by
    /// InitDailyLoginItem.
    /// </summary>
    void ShowDailyLogin(PromotionsProxy.AckGetDailyLogin info, TopActive data)
    {
        dailyBl = data.passday > 0;
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(true);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        dailyWrapContent.maxNum = info.dailyData.Count;

        // After a claim the list restarts at its current offset; otherwise at the top.
        if (bl)
        {
            dailyWrapContent.first = dailyWrapContent.GetNowSize();
        }
        else
        {
            dailyWrapContent.first = 0;
        }
        // The callback has to be in place before Reset, because Reset draws the rows.
        dailyWrapContent.updateItemCallback = InitDailyLoginItem;
        dailyWrapContent.Reset(false);
        // With three rows or fewer the scroll view is turned off; the list then stays put.
        if (dailyWrapContent.maxNum <= 3)
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Shows the diamond cost tiers in the shared daily list, drawn by InitCostSumItem, with
    /// dailyBl taken from ActiveOpen.
    /// </summary>
    void ShowCostSum(NGAckGetCostSum info, TopActive data)
    {
        dailyBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(true);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        dailyWrapContent.maxNum = info.costSumInfo.Count;
        if (bl)
        {
            dailyWrapContent.first = dailyWrapContent.GetNowSize();
        }
        else
        {
            dailyWrapContent.first = 0;
        }
        dailyWrapContent.updateItemCallback = InitCostSumItem;
        dailyWrapContent.Reset(false);
        if (dailyWrapContent.maxNum <= 3)
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    void ShowEquipBuyNum(NGAckEquipBuyBaseInfo info, TopActive data)
    {
        dailyBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(true);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        dailyWrapContent.maxNum = info.awards.Count;
        if (bl)
        {
            dailyWrapContent.first = dailyWrapContent.GetNowSize();
        }
        else
        {
            dailyWrapContent.first = 0;
        }
        dailyWrapContent.updateItemCallback = InitCostSumItem;
        dailyWrapContent.Reset(false);
        if (dailyWrapContent.maxNum <= 3)
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Shows the single-day cost tiers in the shared daily list, drawn by InitSingleDayCostSumItem.
    /// </summary>
    void ShowSingleDayCostSum(NGAckGetCostSum info, TopActive data)
    {
        dailyBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(true);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        dailyWrapContent.maxNum = info.costSumInfo.Count;
        if (bl)
        {
            dailyWrapContent.first = dailyWrapContent.GetNowSize();
        }
        else
        {
            dailyWrapContent.first = 0;
        }
        dailyWrapContent.updateItemCallback = InitSingleDayCostSumItem;
        dailyWrapContent.Reset(false);
        if (dailyWrapContent.maxNum <= 3)
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Shows the recruit tiers in the shared daily list, drawn by InitRecruitSumItem.
    /// </summary>
    void ShowRecruitSum(NGAckGetRecruit info, TopActive data)
    {
        dailyBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(true);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        dailyWrapContent.maxNum = info.recruitData.Count;
        if (bl)
        {
            dailyWrapContent.first = dailyWrapContent.GetNowSize();
        }
        else
        {
            dailyWrapContent.first = 0;
        }
        dailyWrapContent.updateItemCallback = InitRecruitSumItem;
        dailyWrapContent.Reset(false);
        if (dailyWrapContent.maxNum <= 3)
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Shows the paid-days panel and its tips line, which carries the promotion's threshold, and
    /// draws the tiers with InitPaySumDaysItem.
    /// </summary>
    void ShowPaySumDays(NGAckPaySumDaysInfo info, TopActive data)
    {
        dailyBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.gameObject.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        this.paySumDaysObj.gameObject.SetActive(true);
        this.paySumDaysTipsObj.gameObject.SetActive(true);
        this.skipUrlWndObj.gameObject.SetActive(false);

        this.paySumDaysWrapContent.maxNum = info.rewardlist.Count;
        // Like the other lists, the scroll offset is kept only after a claim.
        if (this.bl)
        {
            this.paySumDaysWrapContent.first = paySumDaysWrapContent.GetNowSize();
        }
        else
        {
            this.paySumDaysWrapContent.first = 0;
        }
        this.paySumDaysWrapContent.updateItemCallback = InitPaySumDaysItem;
        this.paySumDaysWrapContent.Reset(false);
        if (this.paySumDaysWrapContent.maxNum <= 3)
        {
            this.paySumDaysWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            this.paySumDaysWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        UILabel tips = PublicFunction.GetComponentByLocalPath<UILabel>(paySumDaysTipsObj, "Tips");
        tips.text = Game.GetLanguageByKey("PromotionsDes100042", info.threshhold);
    }

    /// <summary>
    /// Converts the server time from the time manager into a DateTime.
    /// </summary>
    DateTime SeverTimeString()
    {
        return CommonDefine.SeverTimeCDate(Game.GetTimeManager().serverTime);
    }

    /// <summary>
    /// Shows the accumulated pay tiers in the prepaid list. The re argument decides whether the
    /// scroll offset is kept. PropertyType calls this without it, so the list opens at the top
    /// there even after a claim.
    /// </summary>
    void ShowPrepaidLogin(List<PromotionsProxy.AckGetAccLogin> info, TopActive data, bool re = false)
    {
        prepaidBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(true);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        prepaidWrapContent.maxNum = info.Count;
        if (re)
        {
            prepaidWrapContent.first = prepaidWrapContent.GetNowSize();
        }
        else
        {
            prepaidWrapContent.first = 0;
        }
        prepaidWrapContent.updateItemCallback = InitPrepaidLoginItem;
        prepaidWrapContent.Reset(false);
        if (prepaidWrapContent.maxNum <= 3)
        {
            prepaidWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            prepaidWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }

    }

    /// <summary>
    /// Same as ShowPrepaidLogin for the daily pay tiers, drawn by InitDailyPayItem in the same
    /// prepaid list.
    /// </summary>
    void ShowDaliyPay(List<PromotionsProxy.AckGetAccLogin> info, TopActive data, bool re = false)
    {
        prepaidBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(true);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        if (re)
        {
            prepaidWrapContent.first = prepaidWrapContent.GetNowSize();
        }
        else
        {
            prepaidWrapContent.first = 0;
        }
        prepaidWrapContent.maxNum = info.Count;
        prepaidWrapContent.updateItemCallback = InitDailyPayItem;
        prepaidWrapContent.Reset(false);
        if (prepaidWrapContent.maxNum <= 3)
        {
            prepaidWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;

        }
        else
        {
            prepaidWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;

        }
    }

    /// <summary>
    /// Sets updateItemCallback before Reset, so Reset draws the rows with the limited recharge fill.
    /// </summary>
    void ShowLimitCharge(NGAckLimitChargeList info, TopActive data)
    {
        // The open flag is stored first, because the rows read it while Reset draws them.
        limitBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(false);
        exchangeObj.SetActive(false);
        limitObj.SetActive(true);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        // After a claim the list keeps its offset, so the package just claimed stays in view.
        if (bl)
        {
            limitChargeWrapContent.first = limitChargeWrapContent.GetNowSize();
        }
        else
        {
            limitChargeWrapContent.first = 0;
        }
        limitChargeWrapContent.maxNum = info.vecList.Count;
        limitChargeWrapContent.updateItemCallback = InitLimitChargeItem;
        limitChargeWrapContent.Reset(false);
        if (limitChargeWrapContent.maxNum <= 3)
        {
            limitChargeWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;

        }
        else
        {
            limitChargeWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;

        }

    }

    /// <summary>
    /// Shows the exchange offers, drawn by InitExchangeItem.
    /// </summary>
    void ShowExchange(NGAckGetExChangeRecord info, TopActive data)
    {
        exchangeBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(true);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        if (bl)
        {
            exchangeWrapContent.first = exchangeWrapContent.GetNowSize();
        }
        else
        {
            exchangeWrapContent.first = 0;
        }
        exchangeWrapContent.maxNum = info.items.Count;
        exchangeWrapContent.updateItemCallback = InitExchangeItem;
        exchangeWrapContent.Reset(false);
        if (exchangeWrapContent.maxNum <= 3)
        {
            exchangeWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            exchangeWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Fills the bottom panel of a finished ranking for the local player. When ranked, it shows the
    /// rank, up to 3 rewards and, for an unclaimed award, a claim button if IsGet allows it. When
    /// not ranked, it shows the player's count and a "not ranked" text instead.
    /// </summary>
    void ShowSelfEquipBuyRankInfo(RankAwardStruct info)
    {
        GameObject iconPar = PublicFunction.GetComponentByLocalPath<Transform>(info.Item, "IconPar").gameObject;
        GameObject rank = PublicFunction.GetComponentByLocalPath<Transform>(info.Item, "Rank").gameObject;
        GameObject rankIcon = PublicFunction.GetComponentByLocalPath<Transform>(info.Item, "RankSprite").gameObject;
        GameObject getLabel = PublicFunction.GetComponentByLocalPath<Transform>(info.Item, "GetLabel").gameObject;
        GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(info.Item, "BuyCountLabel").gameObject;
        GameObject getButton = PublicFunction.GetComponentByLocalPath<Transform>(info.Item, "GetButton").gameObject;

        UILabel overTips = PublicFunction.GetComponentByLocalPath<UILabel>(info.Item, "OverTips");
        // The tips line shows in both branches.
        overTips.gameObject.SetActive(true);
        overTips.text = Game.GetLanguageByKey("PromotionText0003");

        if (info.IsRank)
        {
            iconPar.gameObject.SetActive(true);
            rank.SetActive(true);
            rankIcon.SetActive(true);
            buyCount.SetActive(false);
            if (info.AwardFlag == 0)
            {
                getLabel.SetActive(false);
                if (info.IsGet)
                {
                    getButton.SetActive(true);
                    // The button hides itself before the request, so it cannot be tapped again
                    // while waiting for the answer.
                    UIEventListener.Get(getButton.gameObject).onClick = (go) =>
                       {
                           getButton.SetActive(false);
                           PromotionsProxy.SendReqEquipBuyRankAward();
                       };
                }
                else
                {
                    getButton.SetActive(false);
                }
            }
            else
            {
                // Any AwardFlag other than 0 counts as claimed and shows the Received text.
                getLabel.SetActive(true);
                getLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Received);
                getButton.SetActive(false);
            }

            List<GameObject> iconList = new List<GameObject>();
            for (int i = 0; i < iconPar.transform.childCount; i++)
            {
                GameObject iconObj = (iconPar.transform.GetChild(i)).gameObject;
                if ((iconObj).name == "BtnIcon")
                {
                    iconList.Add(iconObj);
                }
            }
            int count = 0;
            for (int i = 0; i < info.Awards.Count; i++)
            {
                if (info.Awards[i].id != 0)
                {
                    if (count < iconList.Count)
                    {
                        ShowItemIcon(iconList[count], iconPar.transform, (int)(info.Awards[i].id), 0.5f, (int)(info.Awards[i].count), MSGItem);
                    }
                    else
                    {
                        iconList.Add(ShowItemIcon(null, iconPar.transform, (int)(info.Awards[i].id), 0.5f, (int)(info.Awards[i].count), MSGItem));
                    }
                    iconList[count].gameObject.SetActive(true);
                    count++;
                    if (count == 3)
                    {
                        break;
                    }
                }
            }
            if (iconList.Count > count)
            {
                for (int i = count; i < iconList.Count; i++)
                {
                    iconList[i].gameObject.SetActive(false);
                }
            }
            iconPar.GetComponent<UIGrid>().Reposition();

            uint rankIndex = info.Rank;
            if (rankIndex > 3)
            {
                rank.GetComponent<UILabel>().text = "[b]" + rankIndex.ToString();
                rank.gameObject.SetActive(true);
                rankIcon.gameObject.SetActive(false);
            }
            else
            {
                rankIcon.GetComponent<UISprite>().spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", rankIndex);
                rank.gameObject.SetActive(false);
                rankIcon.gameObject.SetActive(true);
                rankIcon.GetComponent<UISprite>().MakePixelPerfect();
                rankIcon.transform.localScale = Vector3.one * 0.8f;
            }
        }
        else
        {
            // Not ranked: Awards and Rank in the struct are left at their defaults and are not
            // read in this branch.
            iconPar.gameObject.SetActive(false);
            rank.SetActive(false);
            rankIcon.SetActive(false);
            getButton.SetActive(false);
            buyCount.SetActive(true);
            getLabel.SetActive(true);
            buyCount.GetComponent<UILabel>().text = Game.GetLanguageByKeyValue(info.BuyCountStr, info.BuyTimes.ToString());
            getLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.GetStr);
        }
    }

    /// <summary>
    /// Shows the consume rank view. When closed, only the not-open label shows. While endtime is
    /// above 0 the ranking runs, and the panel shows counts and a countdown. After it ends, the
    /// panel shows the local player's own result, with no claim button.
    /// </summary>
    void ShowGetConsumeRankInfo(NGAckGetConsumeRankInfo info, TopActive data)
    {
        equipRankIsOpen = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(true);
        equipBuyRankBGObj.SetActive(true);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        // After a claim the rank list keeps its offset.
        float size = 0;
        if (bl)
        {
            size = equipBuyRankContent.GetNowSize();
        }

        // The row count comes from awards.Count, not from rank.Count; the row builder handles rows
        // without a ranked player.
        PublicFunction.SetPUIWrapContent(equipBuyRankContent, false, info.awards.Count, 3, null, InitGetConsumeRankItem, size);

        GameObject rewardObj = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "RewardInfo").gameObject;
        GameObject rankObj = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "RankInfo").gameObject;
        GameObject rankObjOpen = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "NotOpenLabel").gameObject;


        if (!equipRankIsOpen)
        {
            rankObj.SetActive(false);
            rewardObj.SetActive(false);
            rankObjOpen.SetActive(true);
        }
        else
        {
            rankObjOpen.SetActive(false);
            if (info.endtime > 0)
            {
                rankObj.SetActive(true);
                rewardObj.SetActive(false);
                GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "BuyCountLabel").gameObject;
                GameObject timeLabel = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "LeftTimeLabel").gameObject;
                GameObject needBuyCount = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "NeedBuyCountLabel").gameObject;
                RankTimeStruct rankStruct = new RankTimeStruct();
                rankStruct.NeedBuy = info.echogold;
                rankStruct.BuyCountLabel = buyCount.GetComponent<UILabel>();
                // When the countdown ends, the rank data is requested again.
                rankStruct.CallBack = PromotionsProxy.SendReqGetConsumeRankInfo;
                rankStruct.Count = info.charge;
                rankStruct.CountLabel = "PromotionsDes100037";
                rankStruct.LeftTimeLabel = timeLabel.GetComponent<UILabel>();
                rankStruct.NeedBuyCountLabel = needBuyCount.GetComponent<UILabel>();
                rankStruct.NeedBuyLabel = "PromotionsDes100041";
                rankStruct.Time = info.endtime;
                ShowRankTime(rankStruct);
            }
            else
            {
                rankObj.SetActive(false);
                rewardObj.SetActive(true);
                bool bl = false;
                ActiveRankScore rankDict = null;
                ActiveChargeRankAward playerAward = null;
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                for (int i = 0; i < info.rank.Count; i++)
                {
                    // The player's entry is found by matching userID against the rank list. The
                    // award is taken from the same position i, so awards[i] has to belong to
                    // rank[i].
                    if (playerProxy.playerBaseInfo.userID == info.rank[i].uid)
                    {
                        bl = true;
                        rankDict = info.rank[i];
                        playerAward = info.awards[i];
                        break;
                    }
                }
                RankAwardStruct subData = new RankAwardStruct();

                subData.AwardFlag = info.got;
                if (bl)
                {
                    subData.Awards = playerAward.awards;
                    subData.Rank = rankDict.rank;
                }
                subData.BuyTimes = info.charge;
                subData.IsRank = bl;
                subData.Item = rewardObj;
                subData.Received = "PromotionsDes100039";
                subData.BuyCountStr = "PromotionsDes100037";
                subData.GetStr = "Promotionstips1000105";
                // Consume rank results get no claim button here.
                subData.IsGet = false;
                ShowSelfEquipBuyRankInfo(subData);

            }
        }
    }

    /// <summary>
    /// Same as ShowGetConsumeRankInfo but for the charge ranking, with charge text keys and
    /// SendReqGetChargeRankInfo as the countdown-end request.
    /// </summary>
    void ShowGetChargeRankInfo(NGAckGetChargeRankInfo info, TopActive data)
    {
        equipRankIsOpen = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(true);
        equipBuyRankBGObj.SetActive(true);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        float size = 0;
        if (bl)
        {
            size = equipBuyRankContent.GetNowSize();
        }

        PublicFunction.SetPUIWrapContent(equipBuyRankContent, false, info.awards.Count, 3, null, InitGetChargeRankItem, size);

        GameObject rewardObj = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "RewardInfo").gameObject;
        GameObject rankObj = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "RankInfo").gameObject;
        GameObject rankObjOpen = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "NotOpenLabel").gameObject;

        if (!equipRankIsOpen)
        {
            rankObj.SetActive(false);
            rewardObj.SetActive(false);
            rankObjOpen.SetActive(true);
        }
        else
        {
            rankObjOpen.SetActive(false);
            if (info.endtime > 0)
            {
                rankObj.SetActive(true);
                rewardObj.SetActive(false);
                GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "BuyCountLabel").gameObject;
                GameObject timeLabel = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "LeftTimeLabel").gameObject;
                GameObject needBuyCount = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "NeedBuyCountLabel").gameObject;
                RankTimeStruct rankStruct = new RankTimeStruct();
                rankStruct.NeedBuy = info.echogold;
                rankStruct.BuyCountLabel = buyCount.GetComponent<UILabel>();
                rankStruct.CallBack = PromotionsProxy.SendReqGetChargeRankInfo;
                rankStruct.Count = info.charge;
                rankStruct.CountLabel = "PromotionsDes100036";
                rankStruct.LeftTimeLabel = timeLabel.GetComponent<UILabel>();
                rankStruct.NeedBuyCountLabel = needBuyCount.GetComponent<UILabel>();
                rankStruct.NeedBuyLabel = "PromotionsDes100040";
                rankStruct.Time = info.endtime;
                ShowRankTime(rankStruct);
            }
            else
            {
                rankObj.SetActive(false);
                rewardObj.SetActive(true);
                bool bl = false;
                ActiveRankScore rankDict = null;
                ActiveChargeRankAward playerAward = null;
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                for (int i = 0; i < info.rank.Count; i++)
                {
                    if (playerProxy.playerBaseInfo.userID == info.rank[i].uid)
                    {
                        bl = true;
                        rankDict = info.rank[i];
                        playerAward = info.awards[i];
                        break;
                    }
                }
                RankAwardStruct subData = new RankAwardStruct();
                subData.AwardFlag = info.got;
                subData.BuyTimes = info.charge;
                if (bl)
                {
                    subData.Awards = playerAward.awards;
                    subData.Rank = rankDict.rank;
                }
                subData.IsRank = bl;
                subData.Item = rewardObj;
                subData.Received = "PromotionsDes100039";
                subData.BuyCountStr = "PromotionsDes100036";
                subData.GetStr = "Promotionstips1000105";
                subData.IsGet = false;
                ShowSelfEquipBuyRankInfo(subData);

            }
        }

    }



    /// <summary>
    /// Equip buy rank version of the rank view. Rows come from rankInfos. The countdown uses
    /// endRankSeconds. The player's result can be claimed (IsGet true) through
    /// SendReqEquipBuyRankAward.
    /// </summary>
    void ShowEquipBuyRankInfo(NGAckEquipBuyRankInfo info, TopActive data)
    {
        equipRankIsOpen = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(false);
        prepaidObj.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(true);
        equipBuyRankBGObj.SetActive(true);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);
        float size = 0;
        if (bl)
        {
            size = equipBuyRankContent.GetNowSize();
        }

        this.ShowPUIWrap(equipBuyRankContent, info.rankInfos.Count, 3, null, InitEquipBuyRankItem, size);

        GameObject rewardObj = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "RewardInfo").gameObject;
        GameObject rankObj = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "RankInfo").gameObject;
        GameObject rankObjOpen = PublicFunction.GetComponentByLocalPath<Transform>(equipBuyRankBGObj, "NotOpenLabel").gameObject;

        if (!equipRankIsOpen)
        {
            rankObj.SetActive(false);
            rewardObj.SetActive(false);
            rankObjOpen.SetActive(true);
        }
        else
        {
            rankObjOpen.SetActive(false);
            if (info.endRankSeconds > 0)
            {
                rankObj.SetActive(true);
                rewardObj.SetActive(false);
                GameObject buyCount = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "BuyCountLabel").gameObject;
                GameObject timeLabel = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "LeftTimeLabel").gameObject;
                GameObject needBuyCount = PublicFunction.GetComponentByLocalPath<Transform>(rankObj, "NeedBuyCountLabel").gameObject;
                RankTimeStruct rankStruct = new RankTimeStruct();
                rankStruct.NeedBuy = info.rankNeedTimes;
                rankStruct.BuyCountLabel = buyCount.GetComponent<UILabel>();
                rankStruct.CallBack = PromotionsProxy.SendReqEquipBuyRankInfo;
                rankStruct.Count = info.buyTimes;
                rankStruct.CountLabel = "Promotionstips1000102";
                rankStruct.LeftTimeLabel = timeLabel.GetComponent<UILabel>();
                rankStruct.NeedBuyCountLabel = needBuyCount.GetComponent<UILabel>();
                rankStruct.NeedBuyLabel = "Promotionstips1000103";
                rankStruct.Time = info.endRankSeconds;
                ShowRankTime(rankStruct);
            }
            else
            {
                rankObj.SetActive(false);
                rewardObj.SetActive(true);
                bool bl = false;
                NGTEquipBuyRankInfo rankInfo = null;
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                // The player's own rank entry holds both the rank and its rewards, so no second
                // list is needed.
                for (int i = 0; i < info.rankInfos.Count; i++)
                {
                    if (playerProxy.playerBaseInfo.userID == info.rankInfos[i].userID)
                    {
                        bl = true;
                        rankInfo = info.rankInfos[i];
                        break;
                    }
                }
                RankAwardStruct subData = new RankAwardStruct();

                subData.AwardFlag = info.awardFlag;
                if (bl)
                {
                    subData.Awards = rankInfo.awardItems;
                    subData.Rank = rankInfo.rank;
                }
                subData.BuyTimes = info.buyTimes;
                subData.IsRank = bl;
                subData.Item = rewardObj;
                subData.Received = "TaskDes005";
                subData.BuyCountStr = "Promotionstips1000102";
                subData.GetStr = "Promotionstips1000105";
                subData.IsGet = true;
                ShowSelfEquipBuyRankInfo(subData);

            }
        }
    }

    /// <summary>
    /// Writes the rank counts and starts or restarts a one-second countdown on the time label,
    /// reusing a TimeCutDownComponent already on it. Each tick rewrites the label from the
    /// component's totalTime, and at zero the struct's CallBack asks the server for fresh rank
    /// data.
    /// </summary>
    void ShowRankTime(RankTimeStruct rankTime)
    {
        rankTime.BuyCountLabel.text = Game.GetLanguageByKeyValue(rankTime.CountLabel, rankTime.Count);
        rankTime.LeftTimeLabel.text = CommonFunc.Seconds2String(rankTime.Time);
        rankTime.NeedBuyCountLabel.text = Game.GetLanguageByKeyValue(rankTime.NeedBuyLabel, rankTime.NeedBuy);
        TimeCutDownComponent timeCutDown = null;
        if (rankTime.LeftTimeLabel.GetComponent<TimeCutDownComponent>() != null)
        {
            timeCutDown = rankTime.LeftTimeLabel.GetComponent<TimeCutDownComponent>();
        }
        else
        {
            timeCutDown = rankTime.LeftTimeLabel.gameObject.AddComponent<TimeCutDownComponent>();
        }
        timeCutDown.RefreshTimeCutDown((float)rankTime.Time, 1f, () =>
        {
            // rankTime is a struct parameter, so this updates the closure's copy only; the
            // caller's struct is not changed.
            rankTime.Time =(uint)timeCutDown.totalTime;
            rankTime.LeftTimeLabel.GetComponent<UILabel>().text = CommonFunc.Seconds2String((uint)timeCutDown.totalTime);
        }, () =>
        {
          rankTime.CallBack();
        });
    }

    /// <summary>
    /// After a claim, this only redraws the rows it already has, using RefreshList, instead of
    /// rebuilding them, which keeps the scroll position. The callback is set first, so the shared
    /// list does not draw these rows with the previous event's fill.
    /// </summary>
    void ShowEquipBuyBaseInfo(NGAckEquipBuyBaseInfo info, TopActive data)
    {
        equipBuyBaseBl = this.ActiveOpen(data);
        commObj.gameObject.SetActive(false);
        dailyObj.gameObject.SetActive(true);
        prepaidObj.SetActive(false);
        limitObj.SetActive(false);
        exchangeObj.SetActive(false);
        equipBuyRankObj.SetActive(false);
        equipBuyRankBGObj.SetActive(false);
        paySumDaysObj.gameObject.SetActive(false);
        paySumDaysTipsObj.gameObject.SetActive(false);
        skipUrlWndObj.gameObject.SetActive(false);

        // maxNum and the callback are set before either redraw path, so both draw with the new
        // data.
        dailyWrapContent.maxNum = info.awards.Count;
        dailyWrapContent.updateItemCallback = InitEquipBuyItem;
        if (bl)
        {
            dailyWrapContent.RefreshList();
        }
        else
        {
            // Without a pending claim the list restarts from the top.
            dailyWrapContent.first = 0;
            dailyWrapContent.Reset(false);
        }

        if (dailyWrapContent.maxNum <= 3)
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            dailyWrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Recharge button handler: it sends a temporary object named "201" to LinkJumpHandle, so it
    /// follows the tool link configured for id 201.
    /// </summary>
    void MSGAccBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        GameObject obj = new GameObject();
        obj.name = 201.ToString();
        LinkJumpHandle(obj);
    }
    /// <summary>
    /// Reads an activity id from the clicked object's UILabel text, or from its name if it has no
    /// label. It then looks up the tool entry and switches on its UILink. Most targets first check
    /// the player's level or the activity's open state; on success they open the target window and
    /// close this one, and otherwise they show a text tip. A missing tool entry only plays the
    /// click sound.
    /// </summary>
    void LinkJumpHandle(GameObject go)
    {
        int ID = 0;
        if (go.GetComponent<UILabel>() != null)
        {
            // A text that does not parse leaves ID 0.
            int.TryParse(go.GetComponent<UILabel>().text, out ID);
        }
        else
        {
            int.TryParse(go.name, out ID);
        }
        ToolResult tool = ((DBStore)(DBStore.instance)).getToolResult(ID);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        ModuleJumpManager jump = new ModuleJumpManager();
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        if (tool != null)
        {
            switch ((ModuleJumpManager.MODULE)tool.UILink)
            {
                case ModuleJumpManager.MODULE.ID_MODULE_ASEVENDAYTASK:
                    TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
                    // The seven-day task window only opens while time is left; otherwise the click
                    // does nothing.
                    if (taskProxy.aSevenLessTimeOver() > 0)
                    {
                        this.MSGClose(null);
                        TaskWnd.s_taskType = TaskProxy.TaskType.ASevenDayTask;
                        taskProxy.SendReqASevenDayTasks();
                        Game.GetUIManager().OpenWnd(ASevenTaskWnd.NAME, true, false, false);
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_ACTIVITY_ACTIVITY:
                    if (playerProxy.level >= ((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ACTIVITY).OpenLevel)
                    {
                        Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false);
                        ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, PublicFunction.JPGetLanguageByNameAndLv(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ACTIVITY).OpenLevel, Game.GetLanguageByKey(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ACTIVITY).Name)));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_ACTIVITY_MATERIAL:
                    if (playerProxy.level >= ((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ACTIVITYMATERIAL).OpenLevel)
                    {
                        Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false);
                        ActivityProxy.SendReqActivityList(ActivityProxy.ActType._MATERIAL);
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, PublicFunction.JPGetLanguageByNameAndLv(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ACTIVITYMATERIAL).OpenLevel, Game.GetLanguageByKey(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ACTIVITYMATERIAL).Name)));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_PVEMu:
                    PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    pveProxy.SendReqChapterList();
                    Game.GetUIManager().CloseAllWndExceptTop();
                    // The saved chapter card position is per user; deleting it with
                    // lastSelectLevel 1 makes the chapter view open fresh.
                    string key = "ChapterCardPos" + playerProxy.playerBaseInfo.userID.ToString();
                    if (PlayerPrefs.HasKey(key))
                    {
                        PlayerPrefs.DeleteKey(key);
                    }
                    pveProxy.lastSelectLevel = 1;
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false);
                    this.MSGClose(null);
                    break;
                case ModuleJumpManager.MODULE.ID_VIP_PAY:
                    VIPProxy.mPanelRechargeSign = true;
                    Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false);
                    this.MSGClose(null);
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_CAMP_GRAIN:
                    if (playerProxy.level >= ((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).OpenLevel)
                    {
                        PlayerProxy tempPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                        // The grain jump also needs camp activity 4 to be open; without it nothing
                        // happens.
                        if (campProxy.IsOpenCampAct(4) == true)
                        {
                            if (campProxy != null)
                            {
                                campProxy.SendGetCampDatas();
                            }
                            PlayerBaseInfo info = tempPlayerProxy.playerBaseInfo;
                            // A player with no camp is sent to camp selection; a player with a
                            // camp goes to the grain scene through a loading fade-in.
                            if (info.campID == 0)
                            {
                                campProxy.mBianType = false;
                                Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                                this.MSGClose(null);
                            }
                            else
                            {

                                ((INotifier)Facade.Instance).SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(jump.ToCampGrainSceneFadeInSceneLoadingEnd));
                            }
                        }
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, PublicFunction.JPGetLanguageByNameAndLv(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).OpenLevel, Game.GetLanguageByKey(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).Name)));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_CAMP_MINE:
                    if (playerProxy.level >= ((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).OpenLevel)
                    {
                        PlayerProxy tempPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                        // Same as the grain case, but it checks camp activity 3 and goes to the
                        // camp resource scene.
                        if (campProxy.IsOpenCampAct(3) == true)
                        {
                            if (campProxy != null)
                            {
                                campProxy.SendGetCampDatas();
                            }
                            PlayerBaseInfo info = tempPlayerProxy.playerBaseInfo;
                            if (info.campID == 0)
                            {
                                campProxy.mBianType = false;
                                Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                                this.MSGClose(null);
                            }
                            else
                            {
                                ((INotifier)Facade.Instance).SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(jump.ToCampResSceneFadeInSceneLoadingEnd));
                            }
                        }
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, PublicFunction.JPGetLanguageByNameAndLv(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).OpenLevel, Game.GetLanguageByKey(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).Name)));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_ARENA:
                    if (playerProxy.level >= ((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ARENA).OpenLevel)
                    {
                        // Returns to the main scene before it sends the arena formation and opens
                        // the arena window.
                        jump.ResetToMainScene();

                        EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                        Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true);
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, PublicFunction.JPGetLanguageByNameAndLv(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ARENA).OpenLevel, Game.GetLanguageByKey(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_ARENA).Name)));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_CAMP:
                    if (playerProxy.level >= ((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).OpenLevel)
                    {

                        PlayerProxy tempPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                        if (campProxy != null)
                        {
                            campProxy.SendGetCampDatas();
                        }
                        PlayerBaseInfo info = tempPlayerProxy.playerBaseInfo;
                        if (info.campID == 0)
                        {
                            campProxy.mBianType = false;
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
                            this.MSGClose(null);
                        }
                        else
                        {
                            Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true);
                            this.MSGClose(null);
                        }
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, PublicFunction.JPGetLanguageByNameAndLv(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).OpenLevel, Game.GetLanguageByKey(((DBStore)(DBStore.instance)).getFunctionOpen((int)FunctionOpen.EnumKeys.MODULE_CAMP).Name)));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_BUY_LOTTERY:
                    // These jumps check that activity's open state in PromotionISOpenDic instead
                    // of a level; missing or closed shows the same tip.
                    if (promotionsProxy.PromotionISOpenDic.ContainsKey(6001) && promotionsProxy.PromotionISOpenDic[6001])
                    {
                        LotteryProxy lotteryProxy = Facade.Instance.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
                        lotteryProxy.SendReqGetRecruitInfo();
                        Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true, false, false);
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampUI00000031"));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_ACTIVERECRUIT:
                    if (promotionsProxy.PromotionISOpenDic.ContainsKey(7001) && promotionsProxy.PromotionISOpenDic[7001])
                    {
                        Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, true);
                        HeroRecruitProxy.SendReqActiveRecruitInfo();
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampUI00000031"));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_ACTIVETABLE:
                    if (promotionsProxy.PromotionISOpenDic.ContainsKey(10001) && promotionsProxy.PromotionISOpenDic[10001])
                    {
                        Game.GetUIManager().OpenWnd(PlayerTurntableWnd.NAME, true, false);
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampUI00000031"));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_ACTIVESHOP:
                    if (promotionsProxy.PromotionISOpenDic.ContainsKey(40001) && promotionsProxy.PromotionISOpenDic[40001])
                    {
                        Game.GetUIManager().OpenWnd(ActiveShopWnd.NAME, true, true);
                        ActiveShopProxy.SendReqShopInfo();
                        this.MSGClose(null);
                    }
                    else
                    {
                        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampUI00000031"));
                    }
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_LIKE:
                    // The link comes from config for the current SDK channel. The report
                    // afterwards tells the server which link was visited (1 praise, 2 comment).
                    CommitLike like = ((DBStore)(DBStore.instance)).getCommitLike(SDKProxy.GetSDKChannel());
                    Application.OpenURL(like.LikeURL);
                    PromotionsProxy.SendReqPraiseCommentReport(1);
                    break;
                case ModuleJumpManager.MODULE.ID_MODULE_COMMENT:
                    CommitLike comment = ((DBStore)(DBStore.instance)).getCommitLike(SDKProxy.GetSDKChannel());
                    Application.OpenURL(comment.CommitURL);
                    PromotionsProxy.SendReqPraiseCommentReport(2);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Opens the item tip for a reward icon; icons with tid 0 are ignored.
    /// </summary>
    void MSGItem(GameObject obj)
    {
        if (obj.GetComponent<UIIconManager>().tid != 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                vipProxy.OpenTipById(obj.GetComponent<UIIconManager>().tid);
            }
        }
    }

    /// <summary>
    /// Closes the whole promotions window through the UI manager.
    /// </summary>
    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        Game.GetUIManager().CloseWnd(PromotionsWnd.NAME, false);
    }

    /// <summary>
    /// Claims a daily login tier. The day number is read from the claim label, and the reward icons
    /// from the row's IconPar sibling. The collector is filled from each tier whose days equals
    /// that number before the request goes out.
    /// </summary>
    void MSGGetDailyLoginGift(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0);
        ushort day = 0;
        ushort.TryParse(go.GetComponent<UILabel>().text, out day);
		List<GameObject> gameObjs = new List<GameObject>();

        // The claim label and IconPar share a parent row, so the icons are found through go's
        // parent.
        GameObject average = PublicFunction.GetComponentByLocalPath<Transform>(go.transform.parent.gameObject, "IconPar").gameObject;

        for (int i = 0; i < average.transform.childCount; i++)
        {
            if ((average.transform.GetChild(i)).name.Equals("BtnIcon"))
            {
                gameObjs.Add(average.transform.GetChild(i).gameObject);
            }
        }

        List<IDCount> rewardList = new List<IDCount>();

        for (int i = 0; i < promotionsProxy.DailyLogin.dailyData.Count; i++)
        {
            if (promotionsProxy.DailyLogin.dailyData[i].days == day)
            {
                for (int j = 0; j < promotionsProxy.DailyLogin.dailyData[i].itemarray.Count; j++)
                {
                    if (promotionsProxy.DailyLogin.dailyData[i].itemarray[j].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)promotionsProxy.DailyLogin.dailyData[i].itemarray[j].id;
                        tempCount.count = (int)promotionsProxy.DailyLogin.dailyData[i].itemarray[j].count;
                        rewardList.Add(tempCount);
                    }
                }
            }
        }

		ShowRewardItem(rewardList, gameObjs);
        // The first argument is always 1 here; the day picks the tier.
        PromotionsProxy.SendReqGetDailyLoginGift(1, day, itemCoinCollect);
        // Keeps the scroll offset for the redraw after the server's answer.
        bl = true;
    }

    /// <summary>
    /// Claims an accumulated pay tier by the id stored in the claim label, animating from that
    /// row's icons and the tier's nonzero rewards.
    /// </summary>
    void MSGGetAccLoginGift(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0);
        ushort id = 0;
        ushort.TryParse(go.GetComponent<UILabel>().text, out id);
		List<GameObject> gameObjs = new List<GameObject>();

        GameObject parent = PublicFunction.GetComponentByLocalPath<Transform>(go.transform.parent.gameObject, "IconPar").gameObject;
        
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if ((parent.transform.GetChild(i)).name.Equals("BtnIcon"))
            {
                gameObjs.Add(parent.transform.GetChild(i).gameObject);
            }
        }

        List<IDCount> rewardList = new List<IDCount>();


        for (int i = 0; i < promotionsProxy.AccLogin.Count; i++)
        {
            if (promotionsProxy.AccLogin[i].id == id)
            {
                for (int j = 0; j < promotionsProxy.AccLogin[i].itemReward.Count; j++)
                {
                    if (promotionsProxy.AccLogin[i].itemReward[j].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)promotionsProxy.AccLogin[i].itemReward[j].id;
                        tempCount.count = (int)promotionsProxy.AccLogin[i].itemReward[j].count;
                        rewardList.Add(tempCount);
                    }
                }
            }
        }

		ShowRewardItem(rewardList, gameObjs);

        PromotionsProxy.SendReqAccGift(id, itemCoinCollect);
        bl = true;
    }

    /// <summary>
    /// Claims a daily pay tier by the id in the claim label, in the same way as MSGGetAccLoginGift
    /// but over DailyPay.
    /// </summary>
    void MSGGetDailyPayGift(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0);
        ushort id = 0;
        ushort.TryParse(go.GetComponent<UILabel>().text, out id);
		List<GameObject> gameObjs = new List<GameObject>();

        GameObject parent = PublicFunction.GetComponentByLocalPath<Transform>(go.transform.parent.gameObject, "IconPar").gameObject;
        
		for (int i = 0; i < parent.transform.childCount; i++)
        {
			if ((parent.transform.GetChild(i)).name.Equals("BtnIcon"))
            {
				gameObjs.Add(parent.transform.GetChild(i).gameObject);
            }
        }

        List<IDCount> rewardList = new List<IDCount>();


        for (int i = 0; i < promotionsProxy.DailyPay.Count; i++)
        {
            if (promotionsProxy.DailyPay[i].id == id)
            {
                for (int j = 0; j < promotionsProxy.DailyPay[i].itemReward.Count; j++)
                {
                    if (promotionsProxy.DailyPay[i].itemReward[j].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)promotionsProxy.DailyPay[i].itemReward[j].id;
                        tempCount.count = (int)promotionsProxy.DailyPay[i].itemReward[j].count;
                        rewardList.Add(tempCount);
                    }
                }
            }
        }

		ShowRewardItem(rewardList, gameObjs);

        PromotionsProxy.SendReqDailyPayGift(id, itemCoinCollect);
        bl = true;
    }

    /// <summary>
    /// Claims a limited recharge package by the dwID in the claim label. bl is set first, so the
    /// redraw keeps the scroll offset.
    /// </summary>
    void MSGGetLimitCharge(GameObject go)
    {
        bl = true;
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        uint id = 0;
        uint.TryParse(go.GetComponent<UILabel>().text, out id);
        List<GameObject> gameObjs = new List<GameObject>();

        GameObject parent = PublicFunction.GetComponentByLocalPath<Transform>(go.transform.parent.gameObject, "IconPar").gameObject;

        for (int i = 0; i < parent.transform.childCount; i++)
        {
            if ((parent.transform.GetChild(i)).name.Equals("BtnIcon"))
            {
                gameObjs.Add(parent.transform.GetChild(i).gameObject);
            }
        }

        List<IDCount> rewardList = new List<IDCount>();

        for (int i = 0; i < promotionsProxy.ChargeList.vecList.Count; i++)
        {
            if (promotionsProxy.ChargeList.vecList[i].dwID == id)
            {
                for (int j = 0; j < promotionsProxy.ChargeList.vecList[i].PkgIdCount.Count; j++)
                {
                    if (promotionsProxy.ChargeList.vecList[i].PkgIdCount[j].count != 0)
                    {
                        IDCount tempCount = new IDCount();
                        tempCount.id = (int)promotionsProxy.ChargeList.vecList[i].PkgIdCount[j].id;
                        tempCount.count = (int)promotionsProxy.ChargeList.vecList[i].PkgIdCount[j].count;
                        rewardList.Add(tempCount);
                    }
                }
            }
        }

        ShowRewardItem(rewardList, gameObjs);
        PromotionsProxy.SendReqLimitChargeAward(id, itemCoinCollect);
    }
    /// <summary>
    /// Value carrier passed to ShowSelfEquipBuyRankInfo. Awards and Rank stay at null and 0 when
    /// the player is not ranked, and are read only when IsRank is true. Received, BuyCountStr and
    /// GetStr are language keys.
    /// </summary>
    private struct RankAwardStruct
    {
        private uint rank;
        private List<IdCount> awards;
        private GameObject item;
        private bool isRank;
        private byte awardFlag;
        private uint buyTimes;
        private string received;
        private string buyCountStr;
        private string getStr;
        private bool isGet;
        public uint Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        public List<IdCount> Awards
        {
            get { return awards; }
            set { awards = value; }
        }

        public GameObject Item
        {
            get { return item; }
            set { item = value; }
        }

        public bool IsRank
        {
            get { return isRank; }
            set { isRank = value; }
        }

     
        public byte AwardFlag
        {
            get { return awardFlag; }
            set { awardFlag = value; }
        }

   
        public uint BuyTimes
        {
            get { return buyTimes; }
            set { buyTimes = value; }
        }

     
        public string Received
        {
            get { return received; }
            set { received = value; }
        }

       
        public string BuyCountStr
        {
            get { return buyCountStr; }
            set { buyCountStr = value; }
        }

     
        public string GetStr
        {
            get { return getStr; }
            set { getStr = value; }
        }

   
        public bool IsGet
        {
            get { return isGet; }
            set { isGet = value; }
        }
    }
    /// <summary>
    /// Value carrier for ShowRankTime: the three target labels, the count, the seconds left and the
    /// needed amount, with the language keys used to format them and the request to send when the
    /// countdown ends.
    /// </summary>
    private struct RankTimeStruct
    {
        private UILabel buyCountLabel;
        private UILabel leftTimeLabel;
        private UILabel needBuyCountLabel;
        private uint count;
        private uint time;
        private uint buy;
        private string countLabel;
        private string needBuyLabel;
        private TimeCutDownComponent.Callback callback;
        public UILabel BuyCountLabel
        {
            get { return buyCountLabel; }
            set { buyCountLabel = value; }
        }

        public UILabel LeftTimeLabel
        {
            get { return leftTimeLabel; }
            set { leftTimeLabel = value; }
        }

        public UILabel NeedBuyCountLabel
        {
            get { return needBuyCountLabel; }
            set { needBuyCountLabel = value; }
        }

   
        public uint Count
        {
            get { return count; }
            set { count = value; }
        }

      
        public uint Time
        {
            get { return time; }
            set { time = value; }
        }

   
        public uint NeedBuy
        {
            get { return buy; }
            set { buy = value; }
        }

        public string CountLabel
        {
            get { return countLabel; }
            set { countLabel = value; }
        }

    
        public string NeedBuyLabel
        {
            get { return needBuyLabel; }
            set { needBuyLabel = value; }
        }

  
        public TimeCutDownComponent.Callback CallBack
        {
            get { return callback; }
            set { callback = value; }
        }

    }
}
