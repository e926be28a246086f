/*
 * Drives a tournament lobby window. InitPeakednessLobbyData must run first: InitObj binds every
 * widget by hierarchy path, then the lobby model is fetched from PeakednessArenaProxy so ShowState
 * can pick one sub-panel from the lobby's progress state. The panels are sign-up, qualifying
 * ranking, group bracket, personal battle log and off-season results. Panel setup sends requests
 * through static proxy calls, and the public Refresh and Init methods redraw a panel from
 * peakednessLobby, returning early while it is hidden. Update redraws countdown labels each frame
 * from the timestamps that ShowState stores. Wrap lists draw rows through index callbacks reading
 * list fields filled just before.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class PeakednessLobbyWndComponent : MonoBehaviour
{

    private UISprite close;
    private UISprite applebtn;
    private Transform applyWnd;
    private Transform eliminateWnd;

    private Transform groupWnd;

    private UISprite shade;

    /// <summary>
    /// Public, unlike the other panel references, but still assigned only by InitObj, so it stays
    /// null until the lobby has been initialised.
    /// </summary>
    public Transform battleLogWnd;

    private Transform offseasonWnd;

    private UISprite refreshBtn;
    private UILabel logbuchWrap;

    private UISprite betBtn;

    private UILabel condition;

    private UILabel tips;
    private UILabel time;

    private UITexture bg;
    private UISprite explainBtn;

    private UISprite buchMyGameBtn;


    /// <summary>
    /// 擂台赛列表
    /// </summary>
    /// 
    private PUIWrapContent rankWrap;
    /// <summary>
    /// 小组赛列表
    /// </summary>
    private PUIWrapContent groupWrap;

    /// <summary>
    /// Lobby model whose progress state decides every panel; InitProgress replaces this placeholder
    /// with the object returned by the proxy's PeakednessLobbyData, and all later reads go through
    /// that object.
    /// </summary>
    private PeakednessArenaProxy.PeakednessLobby peakednessLobby = new PeakednessArenaProxy.PeakednessLobby();

    /// <summary>
    /// Copy of the lobby's qualifying ranking, cut to at most 32 entries by InitRank; InitRankItem
    /// indexes into it, so it must be filled before the wrap list is set up.
    /// </summary>
    private List<Race1Rank> rankList = new List<Race1Rank>();

    /// <summary>
    /// Log lines copied from the lobby by RefreshLogbuch; InitLogbuchItem reads them by row index.
    /// </summary>
    private List<string> logbuch = new List<string>();

    /// <summary>
    /// Group keys in page order for the bracket wrap list; RefreshGroupWnd rebuilds it and the page
    /// callbacks read it by row index, so its order is the page order.
    /// </summary>
    private List<PeakednessArenaProxy.PeakednessLobby.GroupType> groupTypeKeys = new List<PeakednessArenaProxy.PeakednessLobby.GroupType>();


    /// <summary>
    /// Absolute server time in seconds at which the current stage ends, copied from the lobby state
    /// in ShowState. Update passes it to ShowTime while it is non-negative, and ShowTime ignores
    /// zero, so the default value draws nothing.
    /// </summary>
    private double countdown;

    
    /// <summary>
    /// Absolute server time at which the next session opens: the start of the next allowed weekday
    /// plus the first value of parameter 17. Update uses it for the off-season labels in the close,
    /// idle and Less states.
    /// </summary>
    private double serverTimeDataS;

    /// <summary>
    /// Bracket page the arrow buttons point at; MSGLeft and MSGRight keep it between 0 and GroupMax
    /// - 1.
    /// </summary>
    private int Groupindex;


    private UISprite betMainBtn;


    /// <summary>
    /// Number of bracket pages the arrows cycle through: 4 for the group pages, 5 in the idle
    /// review, where the final pair is added as a page.
    /// </summary>
    private int GroupMax;


    /// <summary>
    /// 我的战报
    /// </summary>
    private PUIWrapContent myBattleWrap;
    /// <summary>
    /// Template row cloned into the hero grids of the battle log when a grid has too few children.
    /// </summary>
    private Transform iconItem;
    /// <summary>
    /// Flat row list for the personal battle log: each block is a header row (ClassType 1) followed
    /// by its fight rows (ClassType 0). Built by InitBattleUIData and read by InitMyBattleInit.
    /// </summary>
    private List<MybattleUIData> battleUIDataList = new List<MybattleUIData>();



    /// <summary>
    /// Last season's ranked uids in rank order, read by ShowOffseasonItem through the row index.
    /// </summary>
    private List<uint> offseasonUid = new List<uint>();

    /// <summary>
    /// The first three uids of offseasonUid, one per podium slot; SetHeroModel searches it to find
    /// which slot a loaded model belongs to.
    /// </summary>
    private List<uint> heroPlayer = new List<uint>();


    /// <summary>
    /// Setup is done by InitPeakednessLobbyData rather than here, so until that call every widget
    /// field is null.
    /// </summary>
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // countdown is an absolute timestamp, so the remaining time is recomputed against the
        // server clock each frame rather than counted down.
        if (countdown >= 0)
        {
            ShowTime(countdown);
        }
        // In the closed state the time until the next session goes to the off-season label
        // instead; serverTimeDataS stays 0 until a close, idle or Less state computes it, and 0
        // suppresses the redraw.
        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.close)
        {
            if (serverTimeDataS > 0)
            {
                ShowCloseTime(serverTimeDataS);
            }
        }
        // Idle and Less share the same countdown, drawn by ShowIdleTime onto both off-season
        // labels.
        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle ||
            peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.Less)
        {
            if (serverTimeDataS > 0)
            {
                ShowIdleTime(serverTimeDataS);
            }
        }
    }

    /// <summary>
    /// Writes the remaining stage time as three clock fields to the top time label. The parameter
    /// hides the time label field, hence this.time below. The last three elements of TimeString's
    /// result fill the three fields, so that result must hold at least three elements.
    /// </summary>
    void ShowTime(double time)
    {
        if (time > 0)
        {
            double value = time - Game.GetTimeManager().serverTime;
            // A stage end already in the past leaves the label at its last text instead of showing
            // a negative time.
            if (value >= 0)
            {
                List<string> arrStr = CommonDefine.TimeString((int)value);
                this.time.text = string.Format("[b]{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1]);
            }
        }
        else
        { }
    }

    /// <summary>
    /// Writes the time left until serverTimeDataS into the Offseason/No/Tips label, which is looked
    /// up by path on every call, so once per frame while closed.
    /// </summary>
    void ShowCloseTime(double time)
    {
        if (time > 0)
        {
            double value = time - Game.GetTimeManager().serverTime;

            if (value >= 0)
            {
                UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Offseason/No/Tips");
                List<string> arrStr = CommonDefine.TimeString((int)value);
                // TimeString's result must hold at least four elements here. When the
                // fourth-from-last is not "00" it is inserted through the TimeLimit001 text ahead
                // of the clock fields; when it is "00" only the clock fields follow the
                // TimeLimit002 prefix.
                if (arrStr[arrStr.Count - 4] != "00")
                {
                    label.text = string.Format("[b]{0} {1}{2}",
                        Game.GetLanguageByKey("TimeLimit002"),
                        Game.GetLanguageByKey("TimeLimit001", arrStr[arrStr.Count - 4]),
                        string.Format("{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1])
                        );
                }
                else
                {
                    label.text = string.Format("[b]{0} {1}",
                        Game.GetLanguageByKey("TimeLimit002"),
                        string.Format("{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1])
                    );
                }
            }
        }
        else
        { }
    }

    /// <summary>
    /// Like ShowCloseTime, but writes two labels: the No panel gets a status line and then the
    /// timer on a new line, and the Have panel's bottom-right tips get the timer alone.
    /// </summary>
    void ShowIdleTime(double time)
    {
        if (time > 0)
        {
            double value = time - Game.GetTimeManager().serverTime;

            if (value >= 0)
            {
                UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Offseason/No/Tips");
                UILabel labelCurr = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Offseason/Have/BottomRight/Tips");
                List<string> arrStr = CommonDefine.TimeString((int)value);
                string tipsStr = string.Empty;

                // Update calls this method only in the idle or Less state, so from there
                // TopCup00058 is the status text chosen; the close branch applies only if another
                // caller runs it while closed.
                if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.close)
                {
                    tipsStr = Game.GetLanguageByKey("TopCup00077");
                }
                else
                {
                    tipsStr = Game.GetLanguageByKey("TopCup00058");
                }
                // Same rule as in ShowCloseTime: the fourth-from-last element is shown through
                // TimeLimit001 only when it is not "00".
                if (arrStr[arrStr.Count - 4] != "00")
                {
                    label.text = string.Format("[b]{0}\n{1} {2}{3}",
                        tipsStr,
                        Game.GetLanguageByKey("TimeLimit002"),
                        Game.GetLanguageByKey("TimeLimit001", arrStr[arrStr.Count - 4]),
                        string.Format("{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1])
                    );
                    labelCurr.text = string.Format("[b]{0} {1}{2}",
                        Game.GetLanguageByKey("TimeLimit002"),
                        Game.GetLanguageByKey("TimeLimit001", arrStr[arrStr.Count - 4]),
                        string.Format("{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1])
                    );
                }
                else
                {
                    label.text = string.Format("[b]{0}\n{1} {2}",
                        tipsStr,
                        Game.GetLanguageByKey("TimeLimit002"),
                        string.Format("{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1])
                    );
                    labelCurr.text = string.Format("[b]{0} {1}",
                        Game.GetLanguageByKey("TimeLimit002"),
                        string.Format("{0}:{1}:{2}", arrStr[arrStr.Count - 3], arrStr[arrStr.Count - 2], arrStr[arrStr.Count - 1])
                    );
                }
            }
        }
        else
        { }
    }

    /// <summary>
    /// Entry point for the window. InitObj must run before InitProgress, because ShowState and
    /// every panel method use the widget fields that InitObj binds.
    /// </summary>
    public void InitPeakednessLobbyData()
    {
        this.InitObj();
        this.InitProgress();
    }

    /// <summary>
    /// Re-reads the lobby model from the proxy and redraws the current state. The group bet button
    /// is hidden first; only the trenuidle case turns it back on.
    /// </summary>
    public void InitProgress()
    {
        PeakednessArenaProxy peakednessArenaProxy = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME);

        peakednessLobby = peakednessArenaProxy.PeakednessLobbyData;

        betBtn.gameObject.SetActive(false);
        ShowState();
    }

    /// <summary>
    /// Returns the calendar date of serverTime, moved forward one day (86400 seconds) at a time
    /// until its DayOfWeek matches a value in parameter 16. An empty parameter list returns the
    /// date of serverTime unchanged. The time of day is kept, because each step adds a day to
    /// serverTime itself.
    /// </summary>
    System.DateTime DateTimeInDelayed(double serverTime)
    {
        System.DateTime value = new System.DateTime();
        List<int> timeValue = DBStore.instance.getParameters(16).Value;

        value = CommonDefine.SeverTimeCDate((long)serverTime);

        bool isTrue = false;
        while (!isTrue)
        {
            // The Count check runs on every pass; with an empty list the loop ends at once and the
            // start date is returned.
            if (timeValue.Count > 0)
            {
                for (int i = 0; i < timeValue.Count; i++)
                {
                    if (timeValue[i] == (int)value.DayOfWeek)
                    {
                        isTrue = true;
                    }
                }

                if (!isTrue)
                {
                    // serverTime is a by-value parameter, so adding a day here only moves this
                    // local search forward.
                    value = CommonDefine.SeverTimeCDate((long)(serverTime += 86400));
                }
            }
            else
            {
                isTrue = true;
            }
        }
        return value;
    }
    /// <summary>
    /// Same weekday search as DateTimeInDelayed, but returns seconds at the start of the matching
    /// day. Example: a servertime that converts to 10:30:15 gives week = servertime - 37815
    /// (10*3600 + 30*60 + 15). If the next listed weekday is two days later, two steps add 172800.
    /// </summary>
    double DataTimeInDelayedS(double servertime)
    {
        System.DateTime value = new System.DateTime();
        List<int> timeValue = DBStore.instance.getParameters(16).Value;

        value = CommonDefine.SeverTimeCDate((long)servertime);

        bool isTrue = false;

        // Subtracting the converted hour, minute and second gives the start of that day in the
        // converter's calendar; every later step adds a whole day, so the result stays on a day
        // boundary.
        double week = servertime - (value.Hour * 3600) - (value.Minute * 60) - value.Second;

        while (!isTrue)
        {
            if (timeValue.Count > 0)
            {
                for (int i = 0; i < timeValue.Count; i++)
                {
                    if (timeValue[i] == (int)value.DayOfWeek)
                    {
                        isTrue = true;
                    }
                }

                // The converted date is refreshed after each step, so the next pass tests the
                // DayOfWeek of the following day.
                if (!isTrue)
                {
                    value = CommonDefine.SeverTimeCDate((long)(week += 86400));
                }
            }
            else
            {
                isTrue = true;
            }
        }
        return week;
    }
    /// <summary>
    /// 判断日期
    /// </summary>
    /// <param name="day"></param>
    bool DayOpen(int day)
    {
        List<int> timeValue = DBStore.instance.getParameters(16).Value;
        if (timeValue.Count > 0)
        {
            for (int i = 0; i < timeValue.Count; i++)
            {
                if (timeValue[i] == day)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rounds a second count down to a whole number of days: 90000 gives 86400. Anything below
    /// 86400 gives 0, including negative values, whose quotient is not positive.
    /// </summary>
    int TableTimeDay(int table)
    {
        int value = 0;
        if (table / 86400 > 0)
        {
            value = (table / 86400) * 86400;
        }
        return value;
    }

    /// <summary>
    /// Double overload used by ShowState on the server clock. The quotient is truncated through an
    /// int cast before the multiplication, so 200000 gives 2 * 86400 = 172800.
    /// </summary>
    double TableTimeDay(double table)
    {
        double value = 0;
        if (table / 86400 > 0)
        {
            value = (int)(table / 86400);
            value *= 86400;
        }
        return value;
    }

    /// <summary>
    /// 迭代剩余时间
    /// </summary>
    /// <param name="getTime"></param>
    /// <returns></returns>
    double CalculateServerTimeDataS(double getTime)
    {
        double behindTime = 0;
        double value = getTime;
        List<string> dur = CommonDefine.TimeString(DBStore.instance.getParameters(17).Value[0]);
        System.DateTime newTime = DateTimeInDelayed(value);

        serverTimeDataS = DataTimeInDelayedS(value) + 
                          DBStore.instance.getParameters(17).Value[0];

        return behindTime;
    }


    /// <summary>
    /// Maps the lobby's progress state to one visible panel, the shade alpha, the top tip and
    /// countdown, and the bet buttons. MSGMain runs it again to rebuild the view. The main bet
    /// button's click handler is set after the switch for every state, whether or not the button is
    /// shown.
    /// </summary>
    private void ShowState()
    {
        switch (peakednessLobby.GetUIState.GetStateType)
        {
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.close:

                // Off-season view: the top time label gets fixed text, while the time to the next
                // session comes from serverTimeDataS, measured from the state's GetTime instead of
                // the current clock.
                shade.alpha = 0.70f;

                InitOffseason();

                UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Offseason/No/Tips");

                double value = peakednessLobby.GetUIState.GetTime;
                List<string> dur = CommonDefine.TimeString(DBStore.instance.getParameters(17).Value[0]);
                System.DateTime newTime = DateTimeInDelayed(value);

                serverTimeDataS = DataTimeInDelayedS(value) + DBStore.instance.getParameters(17).Value[0];

                time.text = Game.GetLanguageByKey("TopCup00059");
                time.gameObject.SetActive(true); 
                tips.text = Game.GetLanguageByKey("TopCup00034");
                break;
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle:
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.Less:
                // Start of today on the server clock; the weekday search then steps forward from
                // this point.
                double serverTime = TableTimeDay(Game.GetTimeManager().serverTime);
                if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle)
                {
                    System.DateTime dat = Game.GetTimeManager().serverDataTime();
                    // On an allowed weekday, a positive GetTime keeps today as the search start;
                    // otherwise the search starts one day later, so today is skipped. On a day
                    // that is not allowed, the search steps forward from today by itself.
                    if (DayOpen((int)dat.DayOfWeek))
                    {
                        if (peakednessLobby.GetUIState.GetTime > 0)
                        {
                            CalculateServerTimeDataS(serverTime);
                        }
                        else
                        {
                            serverTime += 86400;
                            CalculateServerTimeDataS(serverTime);
                        }
                    }
                    else
                    {
                        CalculateServerTimeDataS(serverTime);
                    }
                }
                else
                {
                    // The Less state repeats the same choice of start day as idle.
                    System.DateTime dat = Game.GetTimeManager().serverDataTime();
                    if (DayOpen((int)dat.DayOfWeek))
                    {
                        if (peakednessLobby.GetUIState.GetTime > 0)
                        {
                            CalculateServerTimeDataS(serverTime);
                        }
                        else
                        { 
                            serverTime += 86400;
                            CalculateServerTimeDataS(serverTime);
                        }
                    }
                    else
                    {
                        CalculateServerTimeDataS(serverTime);
                    } 
                }

                // Idle and Less both show the off-season panel with the same top texts; only the
                // main bet button differs.
                shade.alpha = 0.70f;
                InitOffseason();
                UILabel labe_ = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Offseason/No/Tips");
                tips.text = Game.GetLanguageByKey("TopCup00034");
                time.text = Game.GetLanguageByKey("TopCup00059");
                time.gameObject.SetActive(true);

                // Only idle offers the main bet button; Less hides it.
                if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle)
                {
                    betMainBtn.gameObject.SetActive(true);
                }
                else
                {
                    betMainBtn.gameObject.SetActive(false);
                }
                break;
            // Sign-up: the player's formation ids are sent before the apply panel is built, and
            // countdown takes the stage's end timestamp.
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup:
                shade.alpha = 0.5f;
                betMainBtn.gameObject.SetActive(false);
                SendEmbattle();
                this.InitAppleWnd();
                tips.text = Game.GetLanguageByKey("TopCup00050");
                countdown = peakednessLobby.GetUIState.GetTime;
                time.gameObject.SetActive(true);
                break;
            // Qualifying rounds: the tip shows the one-based loop number, so GetLoop 0 shows 1.
            // InitEliminateWnd wires the refresh button and requests data at once, and the button
            // is then hidden again.
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1:
                shade.alpha = 0.15f;
                tips.text = Game.GetLanguageByKey("TopCup00081", peakednessLobby.GetUIState.GetLoop + 1);
                InitEliminateWnd();
                countdown = peakednessLobby.GetUIState.GetTime;
                time.gameObject.SetActive(true);
                betMainBtn.gameObject.SetActive(false);
                refreshBtn.gameObject.SetActive(false);
                break;
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1_final:
                shade.alpha = 0.7f;
                tips.text = Game.GetLanguageByKey("TopCup00074");
                InitEliminateWnd();
                countdown = peakednessLobby.GetUIState.GetTime;
                time.gameObject.SetActive(true);
                betMainBtn.gameObject.SetActive(false);
                refreshBtn.gameObject.SetActive(false);
                break;
            // Between group rounds the panel's own bet button is shown and formations are sent
            // again. Bracket data for groups 0 to 3 is then requested; the pages themselves are
            // drawn by RefreshGroupWnd from the lobby data.
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle:
                shade.alpha = 0.7f;
                List<uint> groupList1 = new List<uint>();
                betMainBtn.gameObject.SetActive(false);
                betBtn.gameObject.SetActive(true);
                SendEmbattle();
                this.InitGroupWnd();
                groupList1.Clear();
                groupList1.Add(0);
                groupList1.Add(1);
                groupList1.Add(2);
                groupList1.Add(3);
                PeakednessArenaProxy.SendReqGroupInfo(groupList1);
                countdown = peakednessLobby.GetUIState.GetTime;
                tips.text = Game.GetLanguageByKey("TopCup00052");
                time.gameObject.SetActive(true);
                break;
            // Group rounds: GetLoop values 0 to 4 each choose a tip text; any other loop value
            // leaves the previous tip in place.
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu:
                shade.alpha = 0.7f;
                List<uint> groupList3 = new List<uint>();
                this.InitGroupWnd();
                groupList3.Clear();
                groupList3.Add(0);
                groupList3.Add(1);
                groupList3.Add(2);
                groupList3.Add(3);
                PeakednessArenaProxy.SendReqGroupInfo(groupList3);
                if (peakednessLobby.GetUIState.GetLoop == 0)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00082");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 1)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00083");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 2)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00084");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 3)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00085");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 4)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00086");
                }
                countdown = peakednessLobby.GetUIState.GetTime;
                time.gameObject.SetActive(true);
                betMainBtn.gameObject.SetActive(true);
                break;
            // The final rounds ask for groups 4 and 5 instead of 0 to 3; the tips follow the same
            // loop mapping as trenu.
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth:
                if (peakednessLobby.GetUIState.GetLoop == 0)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00082");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 1)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00083");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 2)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00084");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 3)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00085");
                }
                else if (peakednessLobby.GetUIState.GetLoop == 4)
                {
                    tips.text = Game.GetLanguageByKey("TopCup00086");
                }
                shade.alpha = 0.7f;
                InitGroupWnd();
                List<uint> groundList = new List<uint>();
                groundList.Add(4);
                groundList.Add(5);
                List<uint> eig = groundList;
                PeakednessArenaProxy.SendReqGroupInfo(eig);
                countdown = peakednessLobby.GetUIState.GetTime;
                time.gameObject.SetActive(true);
                betMainBtn.gameObject.SetActive(true);
                break;
            // Same panel and group request as eighth, with one fixed tip text.
            case PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighthidle:
                shade.alpha = 0.7f;
                InitGroupWnd();
                List<uint> groundList_ = new List<uint>();
                groundList_.Add(4);
                groundList_.Add(5);
                List<uint> eigto = groundList_;
                PeakednessArenaProxy.SendReqGroupInfo(eigto);
                tips.text = Game.GetLanguageByKey("TopCup00076");
                countdown = peakednessLobby.GetUIState.GetTime;
                time.gameObject.SetActive(true);
                betMainBtn.gameObject.SetActive(true);
                break;
        }
        UIEventListener.Get(betMainBtn.gameObject).onClick = MSGBet;
    }



    /// <summary>
    /// 显示擂台赛
    /// </summary>
    public void InitRank()
    {
        // Rebuilds the qualifying ranking only while the eliminate panel is showing. The player's
        // own rank is found in the full list before it is cut to 32 entries, so a player placed
        // beyond 32 still gets a summary line, with "--" as the rank.
        if (!eliminateWnd.gameObject.activeSelf)
        {
            return;
        }
        rankList = new List<Race1Rank>(peakednessLobby.Race1Rank);

        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(eliminateWnd.gameObject, "Right/Rank/BG");
        UISprite myBg = PublicFunction.GetComponentByLocalPath<UISprite>(eliminateWnd.gameObject, "Right/Rank/MyBG");
        UILabel lab_My = PublicFunction.GetComponentByLocalPath<UILabel>(eliminateWnd.gameObject, "Right/Rank/My");
        UISprite myGameBtn = PublicFunction.GetComponentByLocalPath<UISprite>(eliminateWnd.gameObject, "BottomRight/MyGameBtn");
        UILabel noApply = PublicFunction.GetComponentByLocalPath<UILabel>(eliminateWnd.gameObject, "Right/NoApply");

        // Joined players get their own summary line and the battle log button; others see the
        // not-applied label and a taller list.
        if (peakednessLobby.IsJoin)
        {
            myBg.gameObject.SetActive(true);
            lab_My.gameObject.SetActive(true);
            noApply.gameObject.SetActive(false);

            Race1Rank queryRank = null;

            // If the player's uid is not in the ranking, the summary label keeps whatever text it
            // had before.
            PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            for (int i = 0; i < rankList.Count; i++)
            {
                if (playerPro.playerBaseInfo.userID == rankList[i].uid)
                {
                    queryRank = rankList[i];
                    // Example: a player at index 40 sees "--" and their win count, while one at
                    // index 4 sees rank 5.
                    if (i >= 32)
                    {
                        lab_My.text = string.Format("[b][673e25]{0}{1}[-]   [00b622]{2}[-][ff6900]{3}[-]", Game.GetLanguageByKey("WuShuang000039"), "--", Game.GetLanguageByKey("TopCup00032"),
                    rankList[i].wincount);
                    }
                    else
                    {
                        lab_My.text = string.Format("[b][673e25]{0}{1}[-]   [00b622]{2}[-][ff6900]{3}[-]", Game.GetLanguageByKey("WuShuang000039"), (i + 1), Game.GetLanguageByKey("TopCup00032"),
                    rankList[i].wincount); 
                    }
                }
            }

            // Only the top 32 entries are listed; removing from the end keeps the lower indices
            // valid during the loop.
            if (rankList.Count > 32)
            {
                for (int i = rankList.Count - 1; i >= 32; i--)
                {
                    rankList.RemoveAt(i);
                }
            }
            // Joined players lose 45 pixels of list height to the summary line, and the panel
            // moves 22 pixels lower to match. The fourth wrap argument is 5 here and 6 in the
            // taller layout.
            spr.SetDimensions(322, 365);
            rankWrap.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 330, 365);
            rankWrap.transform.parent.GetComponent<UIPanel>().transform.localPosition = new Vector3(241, -33);


            PublicFunction.SetPUIWrapContent(rankWrap, false, rankList.Count, 5, null, InitRankItem);

            myGameBtn.gameObject.SetActive(true);
            UIEventListener.Get(myGameBtn.gameObject).onClick = MSGMyBattle;
        }
        else
        {
            noApply.gameObject.SetActive(true);
            myGameBtn.gameObject.SetActive(false);
            myBg.gameObject.SetActive(false);
            lab_My.gameObject.SetActive(false);
            // The cut to 32 entries is repeated here because this branch skips the player search.
            if (rankList.Count > 32)
            {
                for (int i = rankList.Count - 1; i >= 32; i--)
                {
                    rankList.RemoveAt(i);
                }
            }
            spr.SetDimensions(322, 410);
            rankWrap.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 330, 410);
            rankWrap.transform.parent.GetComponent<UIPanel>().transform.localPosition = new Vector3(241, -11);
            PublicFunction.SetPUIWrapContent(rankWrap, false, rankList.Count, 6, null, InitRankItem);
        }

    }

    /// <summary>
    /// Redraws the existing rows without rebuilding rankList, so InitRank must already have filled
    /// it.
    /// </summary>
    public void RefreshRank()
    {
        if (!eliminateWnd.gameObject.activeSelf)
        {
            return;
        }
        rankWrap.RefreshList();
    }

    /// <summary>
    /// Fills one ranking row. Indices 0 to 2 show the sprites Sanguo_UI_Bleitai_nb1 to nb3; later
    /// rows show a numeric rank, so index 7 shows 8. The name and icon are set only when the uid is
    /// in RaceRankPlayer; otherwise they keep what the row showed before.
    /// </summary>
    private void InitRankItem(GameObject go, int index)
    {
        Race1Rank rank = rankList[index];

        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(go, "TopLab");
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UILabel numLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Num");
        UISprite topSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "TopSpr");
        Transform iconPar = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar");

        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        // The background is reset on every fill, so only the player's own row ends up with the
        // brighter colour set below.
        BG.color = new Color32(254, 232, 188, 255);
        if (index > 2)
        {
            topSpr.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Format("[b][673e25]{0}", index + 1);
        }
        else
        {
            topSpr.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            topSpr.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", (index + 1));
        }
        numLabel.text = string.Format("[00b622]{0}[-][ff6900]{1}", Game.GetLanguageByKey("TopCup00032"), rank.wincount);

        if (peakednessLobby.RaceRankPlayer.ContainsKey(rank.uid))
        {
            RoleShowInfo value = peakednessLobby.RaceRankPlayer[rank.uid];
            nameLabel.text = string.Format("[b][673e25]{0}", value.roleName);
            GameObject labelObj = null;
            // Any existing child named Btn is handed to GetIconByKey, and the returned object is
            // renamed Btn so the next fill of this row finds it.
            if (iconPar.childCount > 0)
            {
                for (int i = 0; i < iconPar.childCount; i++)
                {
                    if (iconPar.GetChild(i).name == "Btn")
                    {
                        labelObj = iconPar.GetChild(i).gameObject;
                    }
                }
            }
            labelObj = Game.GetResourceManager().GetIconByKey(labelObj, (int)value.avatarId, IconType.PlayerIcon, 10, IconSize.Thick);

            labelObj.name = "Btn";
            labelObj.transform.parent = iconPar.transform;
            labelObj.transform.localPosition = Vector3.zero;
            labelObj.transform.localScale = Vector3.one * 0.5f;
            labelObj.GetComponent<UIIconManager>().SetNewHeroLv(value.level);
        }

        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (playerPro.playerBaseInfo.userID == rank.uid)
        {
            BG.color = new Color32(254, 223, 130, 255);
        }
    }



    /// <summary>
    /// 发送客户端阵容
    /// </summary>
    public void SendEmbattle()
    {
        List<RoleFormReqForms> value = new List<RoleFormReqForms>();
        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        RoleFormReqForms role = new RoleFormReqForms();
        role.dwUserId = playerPro.playerBaseInfo.userID;

        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
        {
            role.vecForms.Add(80);
            role.vecForms.Add(81);
            role.vecForms.Add(82);
            role.vecForms.Add(83);
            role.vecForms.Add(84); 
        }
        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three)
        {
            role.vecForms.Add(85);
            role.vecForms.Add(86);
            role.vecForms.Add(87);
            role.vecForms.Add(88);
            role.vecForms.Add(89); 
        }

        value.Add(role);

        PeakednessArenaProxy.SendReqFormsInfoList(60241u, value);



    }

    /// <summary>
    /// 初始化按钮链接列表
    /// </summary>
    private void InitObj()
    {
        close = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/TopRight/Close");
        applebtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Apply/ApplyBtn");
        applyWnd = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Apply");

        eliminateWnd = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Eliminate");


        refreshBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Eliminate/Left/Logbuch/RefreshBtn");
        logbuchWrap = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Eliminate/Left/Logbuch/LogbuchPanel/Label");
        rankWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(this.gameObject, "Eliminate/Right/Rank/RankPanel/Grid");


        groupWnd = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "GroupWnd");

        groupWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(this.gameObject, "GroupWnd/Logbuch/LogbuchPanel/Grid");
        betBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "GroupWnd/Bottom/Bet");


        myBattleWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(this.gameObject, "MyBattle/Logbuch/LogbuchPanel/Grid");
        iconItem = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MyBattle/Logbuch/Item");
        battleLogWnd = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MyBattle");

        offseasonWnd = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Offseason");
        tips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "BG/Top/Tips");
        time = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "BG/Top/Time"); 
        condition = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Apply/Condition"); 

        buchMyGameBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "GroupWnd/BottomRight/MyGameBtn");

        explainBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/TopLeft/ExplainBtn");
        betMainBtn = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/TopLeft/BetBtn");
        shade = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG/Shade");

        bg = PublicFunction.GetComponentByLocalPath<UITexture>(this.gameObject, "BG/BG");

        SetBGSize();


        UIEventListener.Get(close.gameObject).onClick = MSGClose;
        UIEventListener.Get(explainBtn.gameObject).onClick = MSGExplain;
    }


    /// <summary>
    /// Makes the background texture larger than the UI root by 4 pixels in width and 24 in height.
    /// </summary>
    private void SetBGSize()
    {
        Vector2 uisize = Game.GetUIRootSize();
        int x = (int)uisize.x + 4;//为了抗锯齿
        int y = (int)uisize.y + 24;
        bg.SetDimensions(x, y);

    }

    /// <summary>
    /// Plays a click sound and opens the shared instruction window, on the top layer, with the
    /// TopMatch section.
    /// </summary>
    void MSGExplain(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.TopMatch, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Plays the close sound and closes the lobby window through the UI manager.
    /// </summary>
    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PeakednessLobbyWnd.NAME, false);
    }

    /// <summary>
    /// Rewrites the eliminate panel's log label from the lobby's log list, appending the entries
    /// back to back with no separator; it is skipped while that panel is hidden.
    /// </summary>
    public void RefreshLogbuch()
    {
        if (!eliminateWnd.gameObject.activeSelf)
        {
            return;
        }
        logbuch = new List<string>(peakednessLobby.LogBuchList());
        logbuchWrap.text = string.Empty;

        for (int i = 0; i < logbuch.Count; i++)
        {
            logbuchWrap.text += logbuch[i];
        }
    }

    /// <summary>
    /// Row callback in the wrap-list shape; it shows logbuch[index] in the row's Label child.
    /// </summary>
    private void InitLogbuchItem(GameObject go, int index)
    {
        UILabel text = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Label");
        string info = logbuch[index];
        text.text = info;
    }

    /// <summary>
    /// Switches to the group bracket panel and hides the other panels. It only sets up the buttons;
    /// the bracket pages come from RefreshGroupWnd.
    /// </summary>
    private void InitGroupWnd()
    {
        applyWnd.gameObject.SetActive(false);
        eliminateWnd.gameObject.SetActive(false);

        groupWnd.gameObject.SetActive(true);

        eliminateWnd.gameObject.SetActive(false);

        offseasonWnd.gameObject.SetActive(false);



        battleLogWnd.gameObject.SetActive(false);
        UIEventListener.Get(betBtn.gameObject).onClick = MSGBet;
        UISprite mainBattle = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "GroupWnd/BottomRight/MainBattle");

        // Idle is the review mode: it offers a button back to the main view instead of the
        // personal battle log button.
        if (peakednessLobby.GetUIState.GetStateType != PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle)
        {
            mainBattle.gameObject.SetActive(false);
            buchMyGameBtn.gameObject.SetActive(true);
        }
        else
        {
            mainBattle.gameObject.SetActive(true);
            buchMyGameBtn.gameObject.SetActive(false);
        }
        UIEventListener.Get(buchMyGameBtn.gameObject).onClick = MSGMyBattle;
        UIEventListener.Get(mainBattle.gameObject).onClick = MSGMain;

        UISprite rightBtn = PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "BottomLeft/Embattle");
        UIEventListener.Get(rightBtn.gameObject).onClick = MSGApple;

        // The formation button appears only for joined players outside idle. It is drawn in full
        // colour only in trenuidle, one of the two states in which MSGApple opens the formation
        // window; otherwise it stays visible but dimmed.
        if (peakednessLobby.IsJoin)
        {
            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle)
            {
                rightBtn.gameObject.SetActive(false);
            }
            else
            {
                rightBtn.gameObject.SetActive(true);
            }

            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
            {
                ShowBtnColor(rightBtn.transform, true);
            }
            else
            {
                ShowBtnColor(rightBtn.transform, false);
            }
        }
        else
        {
            rightBtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Requests bet data and opens the bet window on the top layer; both bet buttons use this
    /// handler.
    /// </summary>
    private void MSGBet(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        PeakednessArenaProxy.SendReqBetInfo();
        Game.GetUIManager().OpenWnd(PeakednessBetInfoWnd.NAME, false, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Rebuilds the bracket pages from GroupEmbattleDic while the group panel is showing. Outside
    /// idle, a GROUPF1 entry means the championship view: one page with no arrows or page dots.
    /// Without it there are four group pages with dots. In idle the final pair comes first, then
    /// the groups, with five dots.
    /// </summary>
    public void RefreshGroupWnd()
    {
        if (!groupWnd.gameObject.activeSelf)
        {
            return;
        }

        UILabel bottomTips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "GroupWnd/BottomRight/Tips");
        UISprite left = PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Left/Left");
        UISprite right = PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Right/Right");
        if (peakednessLobby.GetUIState.GetStateType != PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle)
        {

            // Page order follows the dictionary's key enumeration order.
            groupTypeKeys = new List<PeakednessArenaProxy.PeakednessLobby.GroupType>(peakednessLobby.GroupEmbattleDic.Keys);

            groupWrap.centerCallback = ShowListThumbnail; 


            if (groupTypeKeys.Contains(PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF1))
            {
                PublicFunction.GetComponentByLocalPath<Transform>(groupWnd.gameObject, "Bottom/ListThumbnail").gameObject.SetActive(false);

                PublicFunction.SetPUIWrapContent(groupWrap, false, 1, 1, null, InitGroupChampionship);

                left.gameObject.SetActive(false);
                right.gameObject.SetActive(false);
            }
            else
            { 
                left.gameObject.SetActive(true);
                right.gameObject.SetActive(true);
                GroupMax = 4;

                PublicFunction.GetComponentByLocalPath<Transform>(groupWnd.gameObject, "Bottom/ListThumbnail").gameObject.SetActive(true);
                SetListThumbnail(4);
                ShowListThumbnail(0);

                PublicFunction.SetPUIWrapContent(groupWrap, false, groupTypeKeys.Count, 1, null, InitGroupItem);
            }
        }

        else
        {

            left.gameObject.SetActive(true);
            right.gameObject.SetActive(true);

            groupTypeKeys = new List<PeakednessArenaProxy.PeakednessLobby.GroupType>(peakednessLobby.GroupEmbattleDic.Keys);
            // GROUPF1 is dropped so that the championship takes a single page, which
            // InitGroupReview draws from both final entries.
            for (int i = groupTypeKeys.Count - 1; i >= 0; i--)
            {
                if (groupTypeKeys[i] == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF1)
                {
                    groupTypeKeys.RemoveAt(i);
                }
            }
            // The comparator puts GROUPF2 first and orders the other keys by their underlying enum
            // values, ascending, through subtraction.
            groupTypeKeys.Sort((PeakednessArenaProxy.PeakednessLobby.GroupType x, PeakednessArenaProxy.PeakednessLobby.GroupType y) =>
            {
                if (x == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF2)
                {
                    return -1;
                }
                else if (y == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF2)
                {
                    return 1;
                }
                else
                {
                    return x - y;
                }
            });


            groupWrap.centerCallback = ShowListThumbnail;

            GroupMax = 5;

            PublicFunction.GetComponentByLocalPath<Transform>(groupWnd.gameObject, "Bottom/ListThumbnail").gameObject.SetActive(true);
            SetListThumbnail(5);
            ShowListThumbnail(0);

            PublicFunction.SetPUIWrapContent(groupWrap, false, groupTypeKeys.Count, 1, null, InitGroupReview);
        }

        // The bottom tip appears only in the group stages before GROUPF1 exists. GetUp chooses
        // between a line naming the player's group (GetGrouping 0 to 3) and another text; a
        // grouping outside 0 to 3 fills the name with an empty string.
        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu ||
            peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
        {
            if (peakednessLobby.GroupEmbattleDic.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF1))
            {
                bottomTips.gameObject.SetActive(false);
            }
            else
            {


                if (peakednessLobby.GetUp)
                {
                    string str = string.Empty;
                    if (peakednessLobby.GetGrouping == 0)
                    {
                        str = Game.GetLanguageByKey("TopCup00065");
                    }
                    if (peakednessLobby.GetGrouping == 1)
                    {
                        str = Game.GetLanguageByKey("TopCup00066");
                    }
                    if (peakednessLobby.GetGrouping == 2)
                    {
                        str = Game.GetLanguageByKey("TopCup00067");
                    }
                    if (peakednessLobby.GetGrouping == 3)
                    {
                        str = Game.GetLanguageByKey("TopCup00068");
                    }
                    bottomTips.text = string.Format("[b][06f126]{0}", Game.GetLanguageByKey("TopCup00071", str));
                }
                else
                {
                    bottomTips.text = string.Format("[b][f7b300]{0}", Game.GetLanguageByKey("TopCup00072"));
                }
                bottomTips.gameObject.SetActive(true);
            }

        }
        else
        {
            bottomTips.gameObject.SetActive(false);
        }


        UIEventListener.Get(left.gameObject).onClick = MSGLeft;
        UIEventListener.Get(right.gameObject).onClick = MSGRight;
    }

    /// <summary>
    /// Steps to the previous page, wrapping from 0 to GroupMax - 1 (with GroupMax 4, page 0 goes to
    /// 3), and springs the list to it.
    /// </summary>
    private void MSGLeft(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
        if (Groupindex == 0)
        {
            Groupindex = GroupMax - 1;
        }
        else
        {
            Groupindex--;
        }
        groupWrap.SpringList(Groupindex);

    }
    /// <summary>
    /// Mirror of MSGLeft: the last page, GroupMax - 1, wraps round to 0.
    /// </summary>
    private void MSGRight(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
        if (Groupindex == GroupMax - 1)
        {
            Groupindex = 0;
        }
        else
        {
            Groupindex++;
        }
        groupWrap.SpringList(Groupindex);
    }

    /// <summary>
    /// Titles a group page with the base group text plus the group's name for GROUP1 to GROUP4;
    /// other group types get only the base text. The matches are drawn only when the group has
    /// data.
    /// </summary>
    private void InitGroupItem(GameObject go, int index)
    {
        PeakednessArenaProxy.PeakednessLobby.GroupType groupType = groupTypeKeys[index];
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Item/Tips");

        string content = Game.GetLanguageByKey("TopCup00026");

        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP1)
        {
            content += " " + Game.GetLanguageByKey("TopCup00065");
        }
        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP2)
        {
            content += " " + Game.GetLanguageByKey("TopCup00066");
        }
        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP3)
        {
            content += " " + Game.GetLanguageByKey("TopCup00067"); ;
        }
        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP4)
        {
            content += " " + Game.GetLanguageByKey("TopCup00068"); ;
        }

        lab.text = content;

        if (peakednessLobby.GroupEmbattleDic.ContainsKey(groupType))
        {
            Dictionary<PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType, PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData> data = peakednessLobby.GroupEmbattleDic[groupType];
            InitGroupTrenuItem(go, data);
        }
    }

    /// <summary>
    /// 冠军赛列表
    /// </summary>
    /// <param name="go"></param>
    /// <param name="index"></param>
    private void InitGroupChampionship(GameObject go, int index)
    {
        PeakednessArenaProxy.PeakednessLobby.GroupType groupType = groupTypeKeys[index];
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Item/Tips");

        string content = Game.GetLanguageByKey("TopCup00069");

        lab.text = content;



        if (groupTypeKeys.Count > 1)
        {
            InitGroupChampionshipItem(go, peakednessLobby.GroupEmbattleDic[groupTypeKeys[0]], peakednessLobby.GroupEmbattleDic[groupTypeKeys[1]]);
        }
        else if (groupTypeKeys.Count > 0)
        {
            InitGroupChampionshipItem(go, peakednessLobby.GroupEmbattleDic[groupTypeKeys[0]], null);

        }
    }


    /// <summary>
    /// Review page for idle mode, where page 0 takes the championship title. Regular groups with
    /// data draw their six matches. GROUPF1, GROUPF2 or a group without data draws the championship
    /// from the GROUPF1 and GROUPF2 entries, which must both exist, because the dictionary indexer
    /// is used directly.
    /// </summary>
    private void InitGroupReview(GameObject go, int index)
    {
        PeakednessArenaProxy.PeakednessLobby.GroupType groupType = groupTypeKeys[index];
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Item/Tips");

        string content = Game.GetLanguageByKey("TopCup00026");

        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP1)
        {
            content += " " + Game.GetLanguageByKey("TopCup00065");
        }
        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP2)
        {
            content += " " + Game.GetLanguageByKey("TopCup00066");
        }
        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP3)
        {
            content += " " + Game.GetLanguageByKey("TopCup00067"); ;
        }
        if (groupType == PeakednessArenaProxy.PeakednessLobby.GroupType.GROUP4)
        {
            content += " " + Game.GetLanguageByKey("TopCup00068"); ;
        }

        if (index == 0)
        {
            content = Game.GetLanguageByKey("TopCup00069");
        }

        lab.text = content;

        if (peakednessLobby.GroupEmbattleDic.ContainsKey(groupType) && 
            groupType != PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF1 && 
            groupType != PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF2)
        {
            Dictionary<PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType, PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData> data = peakednessLobby.GroupEmbattleDic[groupType];
            InitGroupTrenuItem(go, data);
        }
        else
        {
            InitGroupChampionshipItem(go,
                peakednessLobby.GroupEmbattleDic[PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF1],
                peakednessLobby.GroupEmbattleDic[PeakednessArenaProxy.PeakednessLobby.GroupType.GROUPF2]);
        }
    }

    /// <summary>
    /// Centre callback of the bracket list: converts the centred row to its index and lights the
    /// matching page dot.
    /// </summary>
    private void ShowListThumbnail(GameObject go)
    { 
        int index = groupWrap.GetIndex(go);
        ShowListThumbnail(index);
    }

    /// <summary>
    /// 设置缩略图显示数量
    /// </summary>
    /// <param name="count"></param>
    private void SetListThumbnail(int count)
    {
        List<UISprite> thumbnailList = new List<UISprite>()
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/0"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/1"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/2"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/3"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/4")
        };

        for (int i = 0; i < thumbnailList.Count; i++)
        {
            if (i < count)
            {
                thumbnailList[i].gameObject.SetActive(true);
            }
            else
            {
                thumbnailList[i].gameObject.SetActive(false);
            }
        }

        PublicFunction.GetComponentByLocalPath<UIGrid>(groupWnd.gameObject, "Bottom/ListThumbnail").Reposition();
    }

    /// <summary>
    /// 显示缩略图按钮
    /// </summary>
    /// <param name="index"></param>
    private void ShowListThumbnail(int index)
    {
        List<UISprite> thumbnailList = new List<UISprite>()
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/0"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/1"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/2"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/3"),
            PublicFunction.GetComponentByLocalPath<UISprite>(groupWnd.gameObject, "Bottom/ListThumbnail/4")
        };

        for (int i = 0; i < thumbnailList.Count; i++)
        {
            if (i == index)
            {
                thumbnailList[i].spriteName = "SG2_UI_DF_lvdian";
            }
            else
            {
                thumbnailList[i].spriteName = "SG2_UI_DF_huidian";
            }
        }

    }

    /// <summary>
    /// Draws a four-player group page. Entries one and two fill slots 1 and 2 of the left column,
    /// and three and four slots 1 and 2 of the right column. Entries five and six fill slot 3 of
    /// the left and right columns, in the centre style. The centre and fourth columns are hidden. A
    /// match type missing from data resets its slot to the empty look.
    /// </summary>
    private void InitGroupTrenuItem(GameObject go, Dictionary<PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType, PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData> data)
    {

        Transform colOneTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Lift");//第一栏
        Transform colTwoTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Right");//第二栏
        Transform colThreeTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Centre");//第三栏
        Transform colFourTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Bottom/Fourth");//第四栏


        colThreeTran.gameObject.SetActive(false);
        colFourTran.gameObject.SetActive(false);

        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.one))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "1");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.one], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "1");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.two))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "2");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.two], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "2");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.three))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "1");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.three], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "1");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.four))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "2");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.four], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "2");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.five))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "3");
            InitTinyCentreGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.five], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "3");
            InitNoTinyCentreGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.six))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "3");
            InitTinyCentreGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.six], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "3");
            InitNoTinyCentreGroup(tran.gameObject);
        }

    }

    /// <summary>
    /// Championship layout: the same six slots as InitGroupTrenuItem, plus entry seven in the
    /// centre column and the one entry of the second dictionary in the bottom fourth column. Both
    /// extra columns are shown; a null second dictionary, or one lacking that entry, leaves the
    /// fourth column empty.
    /// </summary>
    private void InitGroupChampionshipItem(GameObject go
        , Dictionary<PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType, PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData> data
        , Dictionary<PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType, PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData> four)
    {
        Transform colOneTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Lift");//第一栏
        Transform colTwoTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Right");//第二栏
        Transform colThreeTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Centre");//第三栏
        Transform colFourTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item/Bottom/Fourth");//第四栏


        colThreeTran.gameObject.SetActive(true);
        colFourTran.gameObject.SetActive(true);

        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.one))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "1");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.one], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "1");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.two))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "2");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.two], tran.gameObject);
        }
        else

        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "2");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.three))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "1");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.three], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "1");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.four))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "2");
            InitTinyGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.four], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "2");
            InitNoTinyGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.five))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "3");
            InitTinyCentreGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.five], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colOneTran.gameObject, "3");
            InitNoTinyCentreGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.six))
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "3");
            InitTinyCentreGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.six], tran.gameObject);
        }
        else
        {
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(colTwoTran.gameObject, "3");
            InitNoTinyCentreGroup(tran.gameObject);
        }
        if (data.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.seven))
        {
            InitTinyOneGroup(data[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.seven], colThreeTran.gameObject);
        }
        else
        {
            InitNoTinyOneGroup(colThreeTran.gameObject);
        }

        if (four != null)
        {
            if (four.ContainsKey(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.one))
            {
                InitTinyFourGroup(four[PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType.one], colFourTran.gameObject);
            }
            else
            {
                InitNoTinyFourGroup(colFourTran.gameObject);
            }
        }
        else
        {
            InitNoTinyFourGroup(colFourTran.gameObject);
        }
    }

    /// <summary>
    /// Fills the bottom extra match with both players at 0.75 scale; an id of 0, or a uid missing
    /// from RaceRankPlayer, hides that side's icon.
    /// </summary>
    private void InitTinyFourGroup(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData data, GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        Transform tranTwo = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar2");

        UISprite sprOne = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Sprite");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");
        UILabel numOne = PublicFunction.GetComponentByLocalPath<UILabel>(go, "IconPar1/Num/Label");
        UILabel numTwo = PublicFunction.GetComponentByLocalPath<UILabel>(go, "IconPar2/Num/Label");

        // The replay button's parent label stores "atkId_defId", which MSGVideo splits back apart,
        // so this format must stay in step with that parser. Example: ids 12 and 34 give "12_34".
        video.parent.GetComponent<UILabel>().text = string.Format("{0}_{1}", data.GetAckID, data.GetDifID);

        UIEventListener.Get(video.gameObject).onClick = MSGVideo;

        GameObject playerOne = null;
        if (data.GetAckID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetAckID))
        {
            RoleShowInfo queryOne = peakednessLobby.RaceRankPlayer[(uint)data.GetAckID];
            InitPlayerIcon(queryOne, tranOne, 0.75f);
        }
        else
        {
            InitNoPlayerIcon(tranOne);
        }

        if (data.GetDifID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetDifID))
        {
            RoleShowInfo queryTwo = peakednessLobby.RaceRankPlayer[(uint)data.GetDifID];
            InitPlayerIcon(queryTwo, tranTwo, 0.75f);
        }
        else
        {
            InitNoPlayerIcon(tranTwo);
        }
        // The sprite starts grey. With GetBattleBl set it pulses only during eighth, and replay
        // and scores stay hidden. Otherwise it is lit and the replay is shown; the attacker's
        // label shows 3 and the defender's 4 when GetWin is true, swapped when it is false.
        ShowRankSpr(sprOne, 2);
        if (data.GetBattleBl)
        {
            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth)
            {
                ShowRankSpr(sprOne, 1); 
            }
            else
            {
                ShowRankSpr(sprOne, 2); 
            }
            
            video.gameObject.SetActive(false);
            numOne.parent.gameObject.SetActive(false);
            numTwo.parent.gameObject.SetActive(false);
        }
        else
        {
            numOne.parent.gameObject.SetActive(true);
            numTwo.parent.gameObject.SetActive(true);
            ShowRankSpr(sprOne, 3);
            if (data.GetWin)
            {
                numOne.text = string.Format("[b]{0}", 3);
                numTwo.text = string.Format("[b]{0}", 4);
            }
            else
            {
                numOne.text = string.Format("[b]{0}", 4);
                numTwo.text = string.Format("[b]{0}", 3);
            }

            video.gameObject.SetActive(true);
        }



    }

    /// <summary>
    /// Resets the bottom match to empty: grey sprite, hidden replay and score labels, and any Btn
    /// icons hidden rather than destroyed, so InitPlayerIcon can find them again.
    /// </summary>
    private void InitNoTinyFourGroup(GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        Transform tranTwo = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar2");

        UISprite sprOne = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Sprite");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");
        UILabel numOne = PublicFunction.GetComponentByLocalPath<UILabel>(go, "IconPar1/Num/Label");
        UILabel numTwo = PublicFunction.GetComponentByLocalPath<UILabel>(go, "IconPar2/Num/Label");


        UIEventListener.Get(video.gameObject).onClick = MSGVideo;

        GameObject playerOne = null;
        video.gameObject.SetActive(false);
        ShowRankSpr(sprOne, 2);
        numOne.parent.gameObject.SetActive(false);
        numTwo.parent.gameObject.SetActive(false);
        if (tranOne.childCount > 0)
        {
            for (int i = 0; i < tranOne.childCount; i++)
            {
                if (tranOne.GetChild(i).name == "Btn")
                {
                    tranOne.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        if (tranTwo.childCount > 0)
        {
            for (int i = 0; i < tranTwo.childCount; i++)
            {
                if (tranTwo.GetChild(i).name == "Btn")
                {
                    tranTwo.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

    }


    /// <summary>
    /// Fills the centre slot. Both connector sprites start grey. With GetBattleBl set they pulse
    /// during eighth only and the replay is hidden. Otherwise both are lit, the replay is offered,
    /// and one icon is drawn at 0.85 scale: the attacker's when GetWin is true, the defender's when
    /// false.
    /// </summary>
    private void InitTinyOneGroup(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData data, GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        UISprite sprOne = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Left");
        UISprite sprTwo = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Right");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");

        ShowRankSpr(sprOne, 2);
        ShowRankSpr(sprTwo, 2);

        video.parent.GetComponent<UILabel>().text = string.Format("{0}_{1}", data.GetAckID, data.GetDifID);

        UIEventListener.Get(video.gameObject).onClick = MSGVideo;

        if (data.GetBattleBl)
        {
            video.gameObject.SetActive(false);

            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth)
            {
                ShowRankSpr(sprOne, 1);
                ShowRankSpr(sprTwo, 1);
            }
            else
            {
                ShowRankSpr(sprOne, 2);
                ShowRankSpr(sprTwo, 2);
            }
        }
        else
        {
            ShowRankSpr(sprOne, 3);
            ShowRankSpr(sprTwo, 3);
            if (data.GetWin)
            {
                if (data.GetAckID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetAckID))
                {
                    RoleShowInfo queryOne = peakednessLobby.RaceRankPlayer[(uint)data.GetAckID];
                    InitPlayerIcon(queryOne, tranOne, 0.85f);
                }
                else
                {
                    InitNoPlayerIcon(tranOne);
                }
            }
            else
            {
                if (data.GetDifID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetDifID))
                {
                    RoleShowInfo queryOne = peakednessLobby.RaceRankPlayer[(uint)data.GetDifID];
                    InitPlayerIcon(queryOne, tranOne, 0.85f);
                }
                else
                {
                    InitNoPlayerIcon(tranOne);
                }
            }

            video.gameObject.SetActive(true);
        }




    }
    /// <summary>
    /// Empty look for the centre slot: grey connectors, no replay, and the icon hidden.
    /// </summary>
    private void InitNoTinyOneGroup(GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        UISprite sprOne = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Left");
        UISprite sprTwo = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Right");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");
        ShowRankSpr(sprOne, 2);
        ShowRankSpr(sprTwo, 2);

        video.gameObject.SetActive(false);
        if (tranOne.childCount > 0)
        {
            for (int i = 0; i < tranOne.childCount; i++)
            {
                if (tranOne.GetChild(i).name == "Btn")
                {
                    tranOne.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

    }


    /// <summary>
    /// Slot-3 match of a group. Once GetBattleBl is clear it shows a single icon at 0.75 scale (the
    /// attacker's when GetWin is true, else the defender's) and the replay button. While
    /// GetBattleBl is set, only the replay is hidden and icons under IconPar1 are left as they are.
    /// </summary>
    private void InitTinyCentreGroup(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData data, GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");

        video.parent.GetComponent<UILabel>().text = string.Format("{0}_{1}", data.GetAckID, data.GetDifID);

        UIEventListener.Get(video.gameObject).onClick = MSGVideo;


        if (data.GetBattleBl)
        {
            video.gameObject.SetActive(false);
        }
        else
        {
            // A winner id of 0, or one missing from RaceRankPlayer, hides the icon instead of
            // drawing it.
            if (data.GetWin)
            {
                if (data.GetAckID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetAckID))
                {
                    RoleShowInfo queryOne = peakednessLobby.RaceRankPlayer[(uint)data.GetAckID];
                    InitPlayerIcon(queryOne, tranOne, 0.75f);
                }
                else
                {
                    InitNoPlayerIcon(tranOne);
                }
            }
            else
            {
                if (data.GetDifID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetDifID))
                {
                    RoleShowInfo queryOne = peakednessLobby.RaceRankPlayer[(uint)data.GetDifID];
                    InitPlayerIcon(queryOne, tranOne, 0.75f);
                }
                else
                {
                    InitNoPlayerIcon(tranOne);
                }
            }

            video.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Empty look for a slot-3 match: replay hidden and any Btn icon hidden.
    /// </summary>
    private void InitNoTinyCentreGroup(GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");
        video.gameObject.SetActive(false);
        if (tranOne.childCount > 0)
        {
            for (int i = 0; i < tranOne.childCount; i++)
            {
                if (tranOne.GetChild(i).name == "Btn")
                {
                    tranOne.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

    }


    /// <summary>
    /// Fills a two-player match slot with icons at 0.7 scale. In GamRouds two, once GetBattleBl is
    /// clear, the attacker's icon gets the highlight effect when GetWin is true and the defender's
    /// when it is false; in every other case both icons are plain.
    /// </summary>
    private void InitTinyGroup(PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData data, GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        Transform tranTwo = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar2");

        UISprite sprOne = PublicFunction.GetComponentByLocalPath<UISprite>(go, "AtkSpr");
        UISprite sprTwo = PublicFunction.GetComponentByLocalPath<UISprite>(go, "DefSpr");
        UISprite sprThree = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Sprite");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");

        GameObject playerOne = null;
        if (data.GetAckID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetAckID))
        {
            RoleShowInfo queryOne = peakednessLobby.RaceRankPlayer[(uint)data.GetAckID];
            if(!data.GetBattleBl)
            { 
                if (peakednessLobby.GamRouds == PeakednessArenaProxy.PeakednessLobby.GameType.two)
                {
                    if (data.GetWin)
                    {
                        InitPlayerIcon(queryOne, tranOne, 0.7f, true);
                    }
                    else
                    {
                        InitPlayerIcon(queryOne, tranOne, 0.7f);
                    }
                }
                else
                {
                    InitPlayerIcon(queryOne, tranOne, 0.7f);
                }
            }
            else
            {
                InitPlayerIcon(queryOne, tranOne, 0.7f);
            }

        }
        else
        {
            InitNoPlayerIcon(tranOne);
        }

        if (data.GetDifID != 0 && peakednessLobby.RaceRankPlayer.ContainsKey((uint)data.GetDifID))
        {
            RoleShowInfo queryTwo = peakednessLobby.RaceRankPlayer[(uint)data.GetDifID];
            if(!data.GetBattleBl)
            { 
                if (peakednessLobby.GamRouds == PeakednessArenaProxy.PeakednessLobby.GameType.two)
                {
                    if (!data.GetWin)
                    {
                        InitPlayerIcon(queryTwo, tranTwo, 0.7f, true);
                    }
                    else
                    {
                        InitPlayerIcon(queryTwo, tranTwo, 0.7f);
                    }
                }
                else
                {
                    InitPlayerIcon(queryTwo, tranTwo, 0.7f);
                }
            }else
            {
                InitPlayerIcon(queryTwo, tranTwo, 0.7f);
            }

        }
        else
        {
            InitNoPlayerIcon(tranTwo);
        }

        // Connector sprites are all grey first. With GetBattleBl set, both player sprites pulse.
        // Otherwise the result sprite and the GetWin side light up steadily, or pulse in GamRouds
        // two. The replay needs both ids to be non-zero.
        ShowRankSpr(sprOne, 2);

        ShowRankSpr(sprTwo, 2);

        ShowRankSpr(sprThree, 2);

        video.parent.GetComponent<UILabel>().text = string.Format("{0}_{1}", data.GetAckID, data.GetDifID);
        UIEventListener.Get(video.gameObject).onClick = MSGVideo;

        if (data.GetBattleBl)
        {
            ShowRankSpr(sprOne, 1);
            ShowRankSpr(sprTwo, 1);
            video.gameObject.SetActive(false);
        }
        else
        {
            if (peakednessLobby.GamRouds != PeakednessArenaProxy.PeakednessLobby.GameType.two)
            {
                ShowRankSpr(sprThree, 3);
                if (data.GetWin)
                {
                    ShowRankSpr(sprOne, 3);
                }
                else
                {
                    ShowRankSpr(sprTwo, 3);
                }
            }
            else
            {
                ShowRankSpr(sprThree, 1);
                if (data.GetWin)
                {
                    ShowRankSpr(sprOne, 1);
                }
                else
                {
                    ShowRankSpr(sprTwo, 1);
                }
            }


            if (data.GetAckID == 0 || data.GetDifID == 0)
            {
                video.gameObject.SetActive(false);
            }
            else
            {
                video.gameObject.SetActive(true);
            }

        }

    }

    /// <summary>
    /// Sets a connector sprite's look, adding a TweenColor the first time. Type 1 pulses ping-pong
    /// between (8,226,253) and (81,81,81) over 2 seconds at depth 5. Type 2 is static grey at depth
    /// 4, and type 3 static (8,226,253) at depth 5. Types 2 and 3 disable the tween, so an earlier
    /// pulse stops; any other type only ensures the tween exists.
    /// </summary>
    private void ShowRankSpr(UISprite spr, int type)
    {
        TweenColor color = null;
        if (spr.GetComponent<TweenColor>() != null)
        {
            color = spr.GetComponent<TweenColor>();
        }
        else
        {
            color = spr.gameObject.AddComponent<TweenColor>();
        }


        if (type == 1)
        {
            spr.color = new Color32(8, 226, 253, 255);
            color.to = new Color32(81, 81, 81, 255);
            color.from = new Color32(8, 226, 253, 255);
            color.style = UITweener.Style.PingPong;
            color.duration = 2;

            color.ResetToBeginning();
            color.PlayForward();

            spr.depth = 5;
        }

        if (type == 2)
        {
            color.enabled = false;
            spr.color = new Color32(81, 81, 81, 255); ;
            spr.depth = 4;
        }

        if (type == 3)
        {
            color.enabled = false;
            spr.color = new Color32(8, 226, 253, 255);
            spr.depth = 5;
        }

    }
    /// <summary>
    /// Empty look for a two-player slot: all three sprites grey, both icons hidden and no replay.
    /// </summary>
    private void InitNoTinyGroup(GameObject go)
    {
        Transform tranOne = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar1");
        Transform tranTwo = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar2");

        UISprite sprOne = PublicFunction.GetComponentByLocalPath<UISprite>(go, "AtkSpr");
        UISprite sprTwo = PublicFunction.GetComponentByLocalPath<UISprite>(go, "DefSpr");
        UISprite sprThree = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Sprite");
        UISprite video = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Video");

        ShowRankSpr(sprThree, 2);


        if (tranOne.childCount > 0)
        {
            for (int i = 0; i < tranOne.childCount; i++)
            {
                if (tranOne.GetChild(i).name == "Btn")
                {
                    tranOne.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        if (tranTwo.childCount > 0)
        {
            for (int i = 0; i < tranTwo.childCount; i++)
            {
                if (tranTwo.GetChild(i).name == "Btn")
                {
                    tranTwo.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        video.gameObject.SetActive(false);
        ShowRankSpr(sprTwo, 2);
        ShowRankSpr(sprOne, 2);
    }

    /// <summary>
    /// 初始化玩家头像
    /// </summary>
    /// <param name="info"></param>
    /// <param name="go"></param>
    /// <param name="size"></param>
    /// <param name="bl"></param>
    private void InitPlayerIcon(RoleShowInfo info, Transform go, float size = 0.75f, bool bl = false)
    { 
        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        GameObject labelObj = null;
        if (go.childCount > 0)
        {
            for (int i = 0; i < go.childCount; i++)
            {
                if (go.GetChild(i).name == "Btn")
                {
                    labelObj = go.GetChild(i).gameObject;
                }
            }
        }
        labelObj = Game.GetResourceManager().GetIconByKey(labelObj, (int)info.avatarId, IconType.PlayerIcon, 10, IconSize.Thick);

        labelObj.transform.parent = go;
        labelObj.transform.localScale = Vector3.one * size;
        labelObj.transform.localPosition = Vector3.zero;
        labelObj.GetComponent<UIIconManager>().SetNewHeroLv(info.level);

        if (bl)
        {
            labelObj.GetComponent<UIIconManager>().ShowIconMaxEff(bl, 2f);
        }
        else
        {
            labelObj.GetComponent<UIIconManager>().ShowIconMaxEff(bl, 0.5f);
            labelObj.GetComponent<UIIconManager>().icon.color = Color.white;
        }

        // The player is recognised by comparing roleId with the current user id.
        if (info.roleId == playerPro.playerBaseInfo.userID)
        {
            labelObj.GetComponent<UIIconManager>().SetIconName(string.Format("[b][13fb97]{0}", info.roleName));
        }
        else
        {
            labelObj.GetComponent<UIIconManager>().SetIconName(string.Format("[b]{0}", info.roleName));
        }

        labelObj.GetComponent<UIIconManager>().ActiveIconName(true);
        labelObj.gameObject.SetActive(true);
        labelObj.name = "Btn";
    }

    /// <summary>
    /// Hides, without destroying, any Btn icon under go, so a later InitPlayerIcon call can pick it
    /// up again.
    /// </summary>
    private void InitNoPlayerIcon(Transform go)
    {
        GameObject labelObj = null;
        if (go.childCount > 0)
        {
            for (int i = 0; i < go.childCount; i++)
            {
                if (go.GetChild(i).name == "Btn")
                {
                  go.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

    }


    /// <summary>
    /// 初始化报名界面、
    /// </summary>
    private void InitAppleWnd()
    {
        applebtn.gameObject.SetActive(true);

        applyWnd.gameObject.SetActive(true);

        eliminateWnd.gameObject.SetActive(false);

        offseasonWnd.gameObject.SetActive(false);

        groupWnd.gameObject.SetActive(false);

        battleLogWnd.gameObject.SetActive(false);



        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (playerPro.level >= DBStore.instance.getParameters(40).Value[0])
        {
            applebtn.color = Color.white;
            UIEventListener.Get(applebtn.gameObject).onClick = MSGApple;
            condition.text = string.Format("[00eb1c]{0}", Game.GetLanguageByKey("TopCup00005", DBStore.instance.getParameters(40).Value[0]));

        }
        else
        {
            applebtn.color = Color.black;
            UIEventListener.Get(applebtn.gameObject).onClick = null;
            condition.text = string.Format("[e20000]{0}", Game.GetLanguageByKey("TopCup00005", DBStore.instance.getParameters(40).Value[0]));
        }
        UISprite myGameBtn = PublicFunction.GetComponentByLocalPath<UISprite>(applyWnd.gameObject, "Right/MyGameBtn");

        UISprite applyBtn = PublicFunction.GetComponentByLocalPath<UISprite>(applyWnd.gameObject, "BottomLeft/Embattle");

        UILabel gameType = PublicFunction.GetComponentByLocalPath<UILabel>(applyWnd.gameObject, "GameType");

        UIEventListener.Get(myGameBtn.gameObject).onClick = MSGMyBattle;
        UIEventListener.Get(applyBtn.gameObject).onClick = MSGApple;

        // Modes one and three get different second halves of the mode label; any other mode leaves
        // the label as it was.
        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
        {
            gameType.text = string.Format("{0}  {1}", Game.GetLanguageByKey("TopCup00087"), Game.GetLanguageByKey("TopCup00089"));
        }
        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three)
        {
            gameType.text = string.Format("{0}  {1}", Game.GetLanguageByKey("TopCup00087"), Game.GetLanguageByKey("TopCup00090"));
        }
        ShowBtnColor(applyBtn.transform, true);
        // Joined players see their battle log and formation buttons, while the apply button and
        // the condition are hidden; others see the reverse.
        if (peakednessLobby.IsJoin)
        {
            myGameBtn.gameObject.SetActive(true);
            applebtn.gameObject.SetActive(false);
            condition.gameObject.SetActive(false);
            applyBtn.gameObject.SetActive(true);


        }
        else
        {
            myGameBtn.gameObject.SetActive(false);
            applebtn.gameObject.SetActive(true);
            condition.gameObject.SetActive(true);
            applyBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows a button as enabled (white, with outlined labels) or disabled (black, with no label
    /// effect). Only the button's own sprite and its direct children change; deeper descendants
    /// keep their look.
    /// </summary>
    private void ShowBtnColor(Transform btn, bool bl)
    {
        if (btn.GetComponent<UISprite>() != null)
        {
            if (bl)
            {
                btn.GetComponent<UISprite>().color = Color.white;
            }
            else
            {
                btn.GetComponent<UISprite>().color = Color.black;
            }

        }
        if (btn.childCount > 0)
        {
            for (int i = 0; i < btn.childCount; i++)
            {
                if (btn.GetChild(i).GetComponent<UISprite>() != null)
                {
                    if (bl)
                    {
                        btn.GetChild(i).GetComponent<UISprite>().color = Color.white;
                    }
                    else
                    {
                        btn.GetChild(i).GetComponent<UISprite>().color = Color.black;
                    }

                }
                if (btn.GetChild(i).GetComponent<UILabel>() != null)
                {
                    if (bl)
                    {
                        btn.GetChild(i).GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        btn.GetChild(i).GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }

                }
            }
        }
    }
    /// <summary>
    /// 淘汰赛主界面
    /// </summary>
    private void InitEliminateWnd()
    {

        applebtn.gameObject.SetActive(false);

        applyWnd.gameObject.SetActive(false);

        eliminateWnd.gameObject.SetActive(true);

        offseasonWnd.gameObject.SetActive(false);

        groupWnd.gameObject.SetActive(false);

        battleLogWnd.gameObject.SetActive(false);

        MSGRefresh(null);
        UIEventListener.Get(refreshBtn.gameObject).onClick = MSGRefresh;

        UISprite rightBtn = PublicFunction.GetComponentByLocalPath<UISprite>(eliminateWnd.gameObject, "BottomLeft/Embattle");

        UIEventListener.Get(rightBtn.gameObject).onClick = MSGApple;

        if (peakednessLobby.IsJoin)
        {
            rightBtn.gameObject.SetActive(true);
            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1 ||
                 peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1_final)
            {
                ShowBtnColor(rightBtn.transform, false);
            }
            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
            {
                ShowBtnColor(rightBtn.transform, true);
            }

        }
        else
        {
            rightBtn.gameObject.SetActive(false);
        }

    }

    #region 我的战报
    /// <summary>
    /// Requests the qualifying log starting at the lobby's LogbuchIndex, plus the ranking; the
    /// redraw itself is done in RefreshLogbuch and InitRank, not here.
    /// </summary>
    void MSGRefresh(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PeakednessArenaProxy.SendReqRace1Summary(peakednessLobby.LogbuchIndex);
        PeakednessArenaProxy.SendReqRace1Rank();
    }

    /// <summary>
    /// Opens the formation window only in signup or trenuidle; in any other state a text tip is
    /// shown instead.
    /// </summary>
    void MSGApple(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup ||
            peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
        {
            Game.GetUIManager().OpenWnd(PeakednessEmbattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
        }
        else
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TopCup00063"));
        }

    }



    /// <summary>
    /// Reads "atkId_defId" from the replay button's parent label, as written by the bracket slot
    /// methods, and opens the battle log window for that pair.
    /// </summary>
    void MSGVideo(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        uint ack_uid = 0;
        uint dif_uid = 0;
        string[] str = go.transform.parent.GetComponent<UILabel>().text.Split('_');
        // A text with fewer than two parts does nothing; non-numeric parts make uint.Parse throw.
        if (str.Length > 1)
        {
            ack_uid = uint.Parse(str[0]);
            dif_uid = uint.Parse(str[1]);
            PeakednessBattlelogWnd.BattleLogData _data = new PeakednessBattlelogWnd.BattleLogData();
            _data.SetAtk((int)ack_uid);
            _data.SetDef((int)dif_uid);

            Game.GetUIManager().OpenWnd(PeakednessBattlelogWnd.NAME, false, false, _data, EUILayer.MaxLayer);
        }

    }

    /// <summary>
    /// Opens the personal battle log panel and requests the player's group log; the rows are built
    /// by InitBattleUIData, which works only while this panel is active. The formation button on
    /// this panel is hidden in every state.
    /// </summary>
    private void MSGMyBattle(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        battleLogWnd.gameObject.SetActive(true);

        applyWnd.gameObject.SetActive(false);

        eliminateWnd.gameObject.SetActive(false);

        groupWnd.gameObject.SetActive(false);


        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        PeakednessArenaProxy.SendReqUserGroupLog(playerPro.playerBaseInfo.userID);
        UISprite apply = PublicFunction.GetComponentByLocalPath<UISprite>(battleLogWnd.gameObject, "BottomRight/Embattle");
        Transform mainInterface = PublicFunction.GetComponentByLocalPath<Transform>(battleLogWnd.gameObject, "BottomRight/MainBattle");
        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup ||
            peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
        {
            apply.gameObject.SetActive(false);
        }
        else
        {
            apply.gameObject.SetActive(false);
        }

        UIEventListener.Get(apply.gameObject).onClick = MSGApple;
        UIEventListener.Get(mainInterface.gameObject).onClick = MSGMain;

    }

    /// <summary>
    /// Leaves the battle log and rebuilds the view for the current state through ShowState, which
    /// may send its requests again.
    /// </summary>
    void MSGMain(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        battleLogWnd.gameObject.SetActive(false);

        applyWnd.gameObject.SetActive(false);

        eliminateWnd.gameObject.SetActive(false);

        groupWnd.gameObject.SetActive(false);

        ShowState();
    }

    /// <summary>
    /// Orders group report keys by their third underscore-separated field, largest first: "a_b_20"
    /// sorts before "a_b_5" because 5 - 20 is negative. Each key needs at least three parts, with a
    /// numeric third part.
    /// </summary>
    private int SortRace2Report(string x, string y)
    {
        string[] xStr = x.Split('_');
        string[] yStr = y.Split('_');

        return int.Parse(yStr[2]) - int.Parse(xStr[2]);
    }
    /// <summary>
    /// Orders qualifying reports by the smallest key in each dictionary, largest first; an empty
    /// dictionary counts as 0. The uint difference is cast to int: for xTime 10 and yTime 5 it
    /// wraps to 4294967291, and the cast gives -5, which puts x first.
    /// </summary>
    private int SortRace1Report(Dictionary<uint, PeakednessArenaProxy.PeakednessLobby.FightLog> x,
        Dictionary<uint, PeakednessArenaProxy.PeakednessLobby.FightLog> y)
    {
        uint xTime = 0;
        List<uint> xTimelist = new List<uint>(x.Keys);
        if (xTimelist.Count > 0)
        {
            xTime = xTimelist[0];
            for (int i = 0; i < xTimelist.Count; i++)
            {
                if (xTime > xTimelist[i])
                {
                    xTime = xTimelist[i];
                }
            }

        }

        uint yTime = 0;
        List<uint> yTimelist = new List<uint>(y.Keys);
        if (yTimelist.Count > 0)
        {
            yTime = yTimelist[0];
            for (int i = 0; i < yTimelist.Count; i++)
            {
                if (yTime > yTimelist[i])
                {
                    yTime = yTimelist[i];
                }
            }
        }
        return (int)(yTime - xTime);
    }

    /// <summary>
    /// 整理战斗日志
    /// </summary>
    public void InitBattleUIData()
    {
        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (!battleLogWnd.gameObject.activeSelf)
        {
            return;
        } 
       
        int headIndex = 0;
        battleUIDataList.Clear();
        List<Dictionary<uint, PeakednessArenaProxy.PeakednessLobby.FightLog>> valueRace1 = new List<Dictionary<uint, PeakednessArenaProxy.PeakednessLobby.FightLog>>(peakednessLobby.GetMyRace1ReportDic.Values);


        List<List<PeakednessArenaProxy.PeakednessLobby.FightLog>> valueRace2 = new List<List<PeakednessArenaProxy.PeakednessLobby.FightLog>>(peakednessLobby.GetMyRace2ReportDic.Values);
        List<PeakednessArenaProxy.PeakednessLobby.FightLog> sortData = new List<PeakednessArenaProxy.PeakednessLobby.FightLog>();

        List<string> strValue = new List<string>(peakednessLobby.GetMyRace2ReportDic.Keys);
        strValue.Sort(SortRace2Report);

        valueRace1.Sort(SortRace1Report);

        List<string> rec = new List<string>(); 

        // Group headers have type 6. A header is added the first time an attacker/defender pair is
        // seen across all keys, so a key that repeats an earlier pair adds only its fight rows.
        // Every group fight row gets index 0, because headIndex does not advance in this loop.
        if (strValue.Count > 0)
        {
            for (int i = 0; i < strValue.Count; i++)
            {
                List<PeakednessArenaProxy.PeakednessLobby.FightLog> race2key = peakednessLobby.GetMyRace2ReportDic[strValue[i]];
                if (race2key.Count > 0)
                {
                    MybattleUIData tHeard = new MybattleUIData();
                    int atkWinCount = 0;
                    int defWinCount = 0;
                    for (int j = 0; j < race2key.Count; j++)
                    {
                        string _uid = string.Format("{0}{1}", race2key[j].GetAtkID, race2key[j].GetDefID);
                        if (!rec.Contains(_uid))
                        {
                            tHeard.SetNum(i);
                            tHeard.SetType(6);
                            tHeard.SetClassType(1);
                            battleUIDataList.Add(tHeard);
                            tHeard.SetAtkID((int)race2key[j].GetAtkID);
                            tHeard.SetDefID((int)race2key[j].GetDefID);
                            tHeard.SetAtkFight((int)race2key[j].GetAtkpower);
                            tHeard.SetDefFight((int)race2key[j].GetDefpower);
                            rec.Add(_uid);
                        }


                        // Win counts are kept from the player's side: atkWinCount is the player's
                        // tally and defWinCount the opponent's. Example: the player defends and
                        // GetWin is false, so atkWinCount rises.
                        if (race2key[j].GetWin)
                        {
                            if (playerPro.playerBaseInfo.userID == race2key[j].GetAtkID)
                            {
                                atkWinCount++;
                            }
                            else
                            {
                                defWinCount++;
                            }
                        }
                        else
                        {
                            if (playerPro.playerBaseInfo.userID == race2key[j].GetAtkID)
                            {
                                defWinCount++;
                            }
                            else
                            {
                                atkWinCount++;
                            }
                        }
                        // The header is a reference already in the list, so counts set after it
                        // was added still show in its row.
                        tHeard.SetAtkWinCount(atkWinCount);
                        tHeard.SetDefWinCount(defWinCount);
                        MybattleUIData _tHeard = new MybattleUIData();
                        _tHeard.SetIndex(headIndex);
                        _tHeard.SetBattleDta(race2key[j]);
                        _tHeard.SetNum(j);
                        battleUIDataList.Add(_tHeard);
                    }
                }
            }
        }


        // Qualifying headers have type 3 and count wins by role: GetWin adds to the attacker,
        // otherwise to the defender. The header takes the ids and powers of the last fight in its
        // dictionary, and headIndex advances once per fight and once per header.
        if (valueRace1.Count > 0)
        {
            for (int i = 0; i < valueRace1.Count; i++)
            {

                List<PeakednessArenaProxy.PeakednessLobby.FightLog> race1key = new List<PeakednessArenaProxy.PeakednessLobby.FightLog>(valueRace1[i].Values);
                MybattleUIData tHeard = new MybattleUIData();
                int atkPower = 0;
                int defPower = 0;
                int atkWinCount = 0;
                int defWinCount = 0;
                tHeard.SetNum(i);
                tHeard.SetType(3);
                tHeard.SetClassType(1);
                battleUIDataList.Add(tHeard);
                if (race1key.Count > 0)
                {
                    for (int j = 0; j < race1key.Count; j++)
                    {
                        atkPower = (int)race1key[j].GetAtkpower;
                        defPower = (int)race1key[j].GetDefpower;
                        headIndex++;
                        MybattleUIData _tHeard = new MybattleUIData();
                        _tHeard.SetIndex(headIndex);
                        _tHeard.SetNum(j);
                        _tHeard.SetBattleDta(race1key[j]);
                        battleUIDataList.Add(_tHeard);
                        tHeard.SetAtkID((int)race1key[j].GetAtkID);
                        tHeard.SetDefID((int)race1key[j].GetDefID);
                        if (race1key[j].GetWin)
                        {
                            atkWinCount++;
                        }
                        else
                        {
                            defWinCount++;
                        }
                    }

                }
                headIndex++;
                tHeard.SetAtkWinCount(atkWinCount);
                tHeard.SetDefWinCount(defWinCount);
                tHeard.SetIndex(headIndex);
                tHeard.SetAtkFight(atkPower);
                tHeard.SetDefFight(defPower);
            }
        }

        UILabel lab_NoBattle = PublicFunction.GetComponentByLocalPath<UILabel>(battleLogWnd.gameObject, "NoBattle");

        UILabel lab_Win = PublicFunction.GetComponentByLocalPath<UILabel>(battleLogWnd.gameObject, "BottomLeft/Label");

        // With no rows the no-battle label is shown and both figures read 0.
        if (battleUIDataList.Count > 0)
        {
            PublicFunction.SetPUIWrapContent(myBattleWrap, false, battleUIDataList.Count, 4, null, InitMyBattleInit);
            lab_NoBattle.gameObject.SetActive(false);

            lab_Win.text = string.Format("[b][ffffd1]{0}[-][fca431]{1}%[-] [ffffd1]{2}[-][64e000]{3}[-]"
            , Game.GetLanguageByKey("TopCup00031"), (int)(((float)peakednessLobby.BattleWin / (float)peakednessLobby.MaxBattle) * 100f),
            Game.GetLanguageByKey("TopCup00032"), peakednessLobby.BattleWin);

        }
        else
        {
            lab_Win.text = string.Format("[b][ffffd1]{0}[-][fca431]{1}%[-] [ffffd1]{2}[-][64e000]{3}[-]"
                       , Game.GetLanguageByKey("TopCup00031"), 0, Game.GetLanguageByKey("TopCup00032"),
                       0);
            lab_NoBattle.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Fills one battle log row. ClassType 0 rows show a single fight: the replay button requests
    /// that fight's report, the number label shows GetNum + 1, and the lineups use one hero slot in
    /// mode one and three slots otherwise.
    /// </summary>
    private void InitMyBattleInit(GameObject go, int index)
    {

        MybattleUIData data = battleUIDataList[index];
        Transform logTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "LogPar");
        Transform playerTran = PublicFunction.GetComponentByLocalPath<Transform>(go, "PlayerPar");

        PlayerProxy playerpro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        if (data.GetClassType == 0)
        {
            logTran.gameObject.SetActive(true);
            playerTran.gameObject.SetActive(false);

            PeakednessArenaProxy.PeakednessLobby.FightLog logData = data.GetBattleData;

            UIGrid myPower = PublicFunction.GetComponentByLocalPath<UIGrid>(logTran.gameObject, "Attack");
            UIGrid otherPower = PublicFunction.GetComponentByLocalPath<UIGrid>(logTran.gameObject, "Def");
            UISprite videoBtn = PublicFunction.GetComponentByLocalPath<UISprite>(logTran.gameObject, "Video");

            UILabel winTips = PublicFunction.GetComponentByLocalPath<UILabel>(logTran.gameObject, "Win");
            UILabel numTips = PublicFunction.GetComponentByLocalPath<UILabel>(logTran.gameObject, "Num");

            UIEventListener.Get(videoBtn.gameObject).onClick = (msgobj) =>
            {
                Game.GetAudioManager().PlayUIAudio(700039);

                PeakednessArenaProxy.SendReqReport(logData.GetID);
            };

            numTips.text = Game.GetLanguageByKey("TopCup00029", data.GetNum + 1);

            if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
            {
                // The player's lineup always goes into the Attack grid; when the player defended,
                // the roles swap and the result text is inverted.
                if (logData.GetAtkID == playerpro.playerBaseInfo.userID)
                {
                    ShowOneHeroIconPar(myPower, logData.GetAtkInfo);
                    ShowOneHeroIconPar(otherPower, logData.GetDefInfo);
                    winTips.text = logData.GetWin ? string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20")) : string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
                }
                else
                {
                    ShowOneHeroIconPar(otherPower, logData.GetAtkInfo);
                    ShowOneHeroIconPar(myPower, logData.GetDefInfo);
                    winTips.text = !logData.GetWin ? string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20")) : string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
                }
            }
            else
            {
                if (logData.GetAtkID == playerpro.playerBaseInfo.userID)
                {
                    ShowThreeHeroIconPar(myPower, logData.GetAtkInfo);
                    ShowThreeHeroIconPar(otherPower, logData.GetDefInfo);
                    winTips.text = logData.GetWin ? string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20")) : string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
                }
                else
                {
                    ShowThreeHeroIconPar(otherPower, logData.GetAtkInfo);
                    ShowThreeHeroIconPar(myPower, logData.GetDefInfo);
                    winTips.text = !logData.GetWin ? string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20")) : string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
                }
            }

        }
        else
        {
            logTran.gameObject.SetActive(false);
            playerTran.gameObject.SetActive(true);

            UILabel type = PublicFunction.GetComponentByLocalPath<UILabel>(playerTran.gameObject, "Type");
            UILabel win = PublicFunction.GetComponentByLocalPath<UILabel>(playerTran.gameObject, "Win");

            UILabel battleIng = PublicFunction.GetComponentByLocalPath<UILabel>(playerTran.gameObject, "BattleIng");
            win.text = string.Format("[b]{0}:{1}", data.GetAtkWinCount, data.GetDefWinCount);

            // Header rows: bl stays 0 while the series is open, which hides the per-player result
            // in ShowLogPlayer. A type 3 series closes once both counts together reach 5; any
            // other type closes once either side reaches 5. Then bl is 1 if the attacker count is
            // higher, else 2, so a tie gives 2. Example: 3:2 in type 3 gives 1.
            int bl = 0;
            if (data.GetBattleType == 3)
            {
                type.text = Game.GetLanguageByKey("TopCup00025");
                if (data.GetAtkWinCount + data.GetDefWinCount >= 5)
                {
                    battleIng.gameObject.SetActive(false);
                    if (data.GetAtkWinCount > data.GetDefWinCount)
                    {
                        bl = 1;
                    }
                    else
                    {
                        bl = 2;
                    }
                }
                else
                {
                    battleIng.gameObject.SetActive(true);
                    battleIng.GetComponent<PeakednessUILabelEff>().Init();
                }
            }
            else
            {
                type.text = Game.GetLanguageByKey("TopCup00027");
                if (data.GetAtkWinCount >= 5 || data.GetDefWinCount >= 5)
                {
                    battleIng.gameObject.SetActive(false);
                    if (data.GetAtkWinCount > data.GetDefWinCount)
                    {
                        bl = 1;
                    }
                    else
                    {
                        bl = 2;
                    }
                }
                else
                {
                    battleIng.gameObject.SetActive(true);
                    battleIng.GetComponent<PeakednessUILabelEff>().Init();
                }
            }


            Transform playerFour = PublicFunction.GetComponentByLocalPath<Transform>(playerTran.gameObject, "Attack");
            Transform playerFive = PublicFunction.GetComponentByLocalPath<Transform>(playerTran.gameObject, "Def");
            // The player always takes the Attack column. Qualifying headers count by role, so the
            // attacker data carries the attacker flag; group headers count from the player's side,
            // so the player's column carries it.
            if (data.GetAtkID == playerpro.playerBaseInfo.userID)
            {
                ShowLogPlayer(playerFour, data.GetAtkID, data.GetAtkFight, bl,true);
                ShowLogPlayer(playerFive, data.GetDefID, data.GetDefFight, bl);
            }
            else
            {
                ShowLogPlayer(playerFive, data.GetAtkID, data.GetAtkFight, bl, data.GetBattleType != 6);
                ShowLogPlayer(playerFour, data.GetDefID, data.GetDefFight, bl, data.GetBattleType == 6);
            }
        } 
    }




    /// <summary>
    /// Fills one side of a header row. With win 0 the result is hidden; otherwise the side shows
    /// the win text when bl and win 1, or not bl and win 2, and the loss text in every other case.
    /// The icon and name are drawn only for uids in RaceRankPlayer, while the power figure is
    /// always written.
    /// </summary>
    private void ShowLogPlayer(Transform par, int uid, int fight, int win = 0, bool bl = false)
    {
        Transform playerIcon = PublicFunction.GetComponentByLocalPath<Transform>(par.gameObject, "IconPar");
        UILabel playerName = PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject, "Name");
        UILabel playerFight = PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject, "Fight");
        UILabel playerWin = PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject, "win");
        if (win != 0)
        {
            if ((bl && win == 1) || (!bl && win == 2))
            {
                playerWin.text = string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20"));
            }
            else
            {
                playerWin.text = string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
            }
            playerWin.gameObject.SetActive(true);
        }
        else
        {
            playerWin.gameObject.SetActive(false);
        }


        if (peakednessLobby.RaceRankPlayer.ContainsKey((uint)uid))
        {
            RoleShowInfo info = peakednessLobby.RaceRankPlayer[(uint)uid];
            GameObject labelObj = null;
            if (playerIcon.childCount > 0)
            {
                for (int i = 0; i < playerIcon.childCount; i++)
                {
                    if (playerIcon.GetChild(i).name == "Btn")
                    {
                        labelObj = playerIcon.GetChild(i).gameObject;
                    }
                }
            }
            labelObj = Game.GetResourceManager().GetIconByKey(labelObj, (int)info.avatarId, IconType.PlayerIcon, 10, IconSize.Thick);
            labelObj.transform.parent = playerIcon;
            labelObj.transform.localPosition = Vector3.zero;
            labelObj.transform.localScale = Vector3.one * 0.6f;
            labelObj.name = "Btn";
            // The icon's collider is turned off so the icon does not take clicks inside the log
            // row.
            labelObj.GetComponent<BoxCollider>().enabled = false;
            playerName.text = string.Format("[b]{0}", info.roleName);
        }

        playerFight.text = string.Format("[b]{0}", fight);
    }

    /// <summary>
    /// Shows a single hero in the grid. Existing children are all hidden and the first is used; an
    /// empty grid gets one clone of iconItem. An empty lineup leaves the slot shown without an
    /// icon.
    /// </summary>
    private void ShowOneHeroIconPar(UIGrid go, FormInfo info)
    {
        BetterList<Transform> list = go.GetChildList();
        GameObject labelObj = null;
        if (list.size > 0)
        {
            for (int i = 0; i < list.size; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            labelObj = list[0].gameObject;
        }
        else
        {
            labelObj = Instantiate(iconItem.gameObject) as GameObject;
            labelObj.transform.parent = go.transform;
            labelObj.transform.localScale = Vector3.one;
            labelObj.transform.localPosition = Vector3.zero;
        }
        if (info.info.Count < 1)
        {
            ShowHeroIcon(labelObj, null);
        }
        else
        {
            ShowHeroIcon(labelObj, info.info[0]);
        }

        go.Reposition();
    }

    /// <summary>
    /// Ensures three hero slots. With more than two children, all are hidden and the first three
    /// refilled, so any extra children stay hidden. Otherwise clones are added up to three and
    /// named by their index. A slot past the end of the lineup, or with tid 0, is shown empty.
    /// </summary>
    private void ShowThreeHeroIconPar(UIGrid go, FormInfo info)
    {
        BetterList<Transform> list = go.GetChildList();
        GameObject label = null;
        if (list.size > 2)
        {
            for (int i = 0; i < list.size; i++)
            {
                list[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = list.size; i < 3; i++)
            {
                label = Instantiate(iconItem.gameObject) as GameObject;
                label.transform.parent = go.transform;
                label.transform.localPosition = Vector3.zero;
                label.transform.localScale = Vector3.one;
                list.Add(label.transform);
                label.name = i.ToString();
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (info.info.Count <= i)
            {
                ShowHeroIcon(list[i].gameObject, null);
            }
            else
            {
                if (info.info[i].tid == 0)
                {
                    ShowHeroIcon(list[i].gameObject, null);
                }
                else
                {
                    ShowHeroIcon(list[i].gameObject, info.info[i]);
                }
            }
        }

        go.Reposition();
    }

    /// <summary>
    /// Activates the slot and builds its Btn icon for the hero's tid with level, star, frame,
    /// awakening and arms level, at 0.7 scale with the collider off. With null info the slot stays
    /// visible and its icon, if any, is hidden.
    /// </summary>
    private void ShowHeroIcon(GameObject go, HeroShowInfo info)
    {
        GameObject labelObj = null;
        if (go.transform.childCount > 0)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                if (go.transform.GetChild(i).name == "Btn")
                {
                    labelObj = go.transform.GetChild(i).gameObject;
                }
            }
        }

        UIIconManager[] uiIcon = go.transform.GetComponentsInChildren<UIIconManager>();
        go.gameObject.SetActive(true);

        if (info != null)
        {

            labelObj = Game.GetResourceManager().GetIconByKey(labelObj, (int)info.tid, IconType.HeroIcon, 10, IconSize.Thick);
            labelObj.gameObject.SetActive(true);
            labelObj.GetComponent<UIIconManager>().SetNewHeroLv(info.level);
            labelObj.GetComponent<UIIconManager>().SetStar((int)info.star, false);
            labelObj.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
            labelObj.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
            labelObj.GetComponent<UIIconManager>().SetArmsIcon((int)info.tid, (int)info.armsLv);
            labelObj.GetComponent<BoxCollider>().enabled = false;
            labelObj.transform.parent = go.transform;
            labelObj.transform.localPosition = Vector3.zero;
            labelObj.transform.localScale = Vector3.one * 0.7f;
            labelObj.name = "Btn";
        }
        else
        {
            if(labelObj != null)
            {
                labelObj.gameObject.SetActive(false);
            }
        }



    }
    #endregion
    #region 赛季结算

    /// <summary>
    /// Shows the off-season panel. Results the lobby already holds are drawn at once; an empty list
    /// sends a request instead, and drawing is left to RefreshOffseason. The mode label is shown
    /// only in idle.
    /// </summary>
    private void InitOffseason()
    {
        offseasonWnd.gameObject.SetActive(true);
        applyWnd.gameObject.SetActive(false);

        eliminateWnd.gameObject.SetActive(false);

        groupWnd.gameObject.SetActive(false);
        battleLogWnd.gameObject.SetActive(false);

        battleLogWnd.gameObject.SetActive(false);


       

        if (peakednessLobby.GetLastRankList.Count > 0)
        {
            RefreshOffseason();
        }
        else
        {
            PeakednessArenaProxy.SendLastInfo();
        } 

        UILabel gameType = PublicFunction.GetComponentByLocalPath<UILabel>(offseasonWnd.gameObject, "TopLeft/GameType");
        // Modes one and three set the mode label's second half, in the opposite pairing to the
        // sign-up panel's label; other modes leave it unchanged.
        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
        {
            gameType.text = string.Format("{0}  {1}", Game.GetLanguageByKey("TopCup00088"), Game.GetLanguageByKey("TopCup00090"));
        }
        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three)
        {
            gameType.text = string.Format("{0}  {1}", Game.GetLanguageByKey("TopCup00088"), Game.GetLanguageByKey("TopCup00089"));
        }

        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle)
        {
            gameType.gameObject.SetActive(true);
        }
        else
        {
            gameType.gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// 赛季结算刷新
    /// </summary>
    public void RefreshOffseason()
    {
        if (!offseasonWnd.gameObject.activeSelf)
        {
            return;
        }
        if (peakednessLobby.GetLastRankList.Count > 0)
        {
            Transform have = PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "Have");
            Transform no = PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "No");
            have.gameObject.SetActive(true);
            no.gameObject.SetActive(false);
            InitHaveOffseason();
        }
        else
        {
            Transform have = PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "Have");
            Transform no = PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "No");
            have.gameObject.SetActive(false);
            no.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// 显示赛季结算
    /// </summary>
    private void InitHaveOffseason()
    {

        UISprite reviewBtn = PublicFunction.GetComponentByLocalPath<UISprite>(offseasonWnd.gameObject, "Have/BottomRight/ReviewBtn");
        UIEventListener.Get(reviewBtn.gameObject).onClick = MSGReview;
        offseasonUid = new List<uint>(peakednessLobby.GetLastRankList);


        heroPlayer.Clear();
        if(offseasonUid.Count > 0)
        {
            for (int i = 0; i < offseasonUid.Count && i < 3; i++)
            {
                heroPlayer.Add(offseasonUid[i]);
            }
        }
       

        PUIWrapContent warp = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(offseasonWnd.gameObject, "Have/Rank/RankPanel/Grid");
        PublicFunction.SetPUIWrapContent(warp, false, offseasonUid.Count, 5, null, ShowOffseasonItem);

        InitHeroModel();

    }
    /// <summary>
    /// Switches from the off-season results to the bracket panel and requests all six groups, 0 to
    /// 5, so the review can show both the group pages and the finals.
    /// </summary>
    private void MSGReview(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        offseasonWnd.gameObject.SetActive(false);

        List<uint> groupList1 = new List<uint>();
        InitGroupWnd();
        groupList1.Clear();
        groupList1.Add(0);
        groupList1.Add(1);
        groupList1.Add(2);
        groupList1.Add(3);
        groupList1.Add(4);
        groupList1.Add(5);
        PeakednessArenaProxy.SendReqGroupInfo(groupList1);
    }

    /// <summary>
    /// Ranking row like InitRankItem, plus league info. A non-zero leagueId hides the flag
    /// background and shows the sprite Flag followed by leagueFlag + 1 in three digits, so
    /// leagueFlag 4 gives Flag005, along with the league name. Otherwise the flag is hidden and the
    /// text cleared.
    /// </summary>
    private void ShowOffseasonItem(GameObject go, int index)
    {
        uint uid = offseasonUid[index];

        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(go, "TopLab");
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UISprite topSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "TopSpr");
        Transform iconPar = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar");

        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        UISprite flagBg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "FlagBG");
        UISprite flagSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "FlagBG/Flag"); 

        UILabel flagLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Num");

        BG.color = new Color32(254, 232, 188, 255);
        if (index > 2)
        {
            topSpr.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Format("[b][673e25]{0}", index + 1);
        }
        else
        {
            topSpr.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            topSpr.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", (index + 1));
        }
        if (peakednessLobby.RaceRankPlayer.ContainsKey(uid))
        {
            RoleShowInfo value = peakednessLobby.RaceRankPlayer[uid];
            nameLabel.text = string.Format("[b][4e320d]{0}", value.roleName); 

            if (value.leagueId != 0)
            {
                flagBg.enabled = false;
                flagSpr.gameObject.SetActive(true);
                flagSpr.spriteName = string.Format("Flag{0:000}", value.leagueFlag + 1);
                flagLabel.text = string.Format("[b][905f34]{0}", value.leagueName);
            }
            else
            {
                flagLabel.text = string.Empty;
                flagBg.enabled = true;
                flagSpr.gameObject.SetActive(false);
            }


            GameObject labelObj = null;
            if (iconPar.childCount > 0)
            {
                for (int i = 0; i < iconPar.childCount; i++)
                {
                    if (iconPar.GetChild(i).name == "Btn")
                    {
                        labelObj = iconPar.GetChild(i).gameObject;
                    }
                }
            }
            labelObj = Game.GetResourceManager().GetIconByKey(labelObj, (int)value.avatarId, IconType.PlayerIcon, 10, IconSize.Thick);

            labelObj.name = "Btn";
            labelObj.transform.parent = iconPar.transform;
            labelObj.transform.localPosition = Vector3.zero;
            labelObj.transform.localScale = Vector3.one * 0.5f;
            labelObj.GetComponent<UIIconManager>().SetNewHeroLv(value.level);

            labelObj.GetComponent<BoxCollider>().enabled = false;
        }

        PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (playerPro.playerBaseInfo.userID == uid)
        {
            BG.color = new Color32(254, 223, 130, 255);
        }
    }

    private void InitNoOffseason()
    {

    }

    /// <summary>
    /// 初始化所有模型
    /// </summary>
    private void InitHeroModel()
    {

        List<Transform> listT = new List<Transform>()
        { 
            PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "Have/1"),
            PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "Have/2"),
            PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "Have/3")
        };

        for (int i = 0; i < listT.Count; i++)
        {
            Transform modelpar = PublicFunction.GetComponentByLocalPath<Transform>(listT[i].gameObject, "HavePlayer/HeroModel/Camera");

            UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(listT[i].gameObject, "Name");


            if (modelpar.childCount > 0)
            {
                for (int k = modelpar.childCount - 1; k >= 0; k--)
                {
                    // Object.Destroy takes effect at the end of the frame, so childCount does not
                    // change while this loop runs.
                    Object.Destroy(modelpar.GetChild(k).gameObject);
                }
            }
            if (i < heroPlayer.Count && peakednessLobby.RaceRankPlayer.ContainsKey(heroPlayer[i]))
            {
                nameLabel.text = string.Format("[b]{0}", peakednessLobby.RaceRankPlayer[heroPlayer[i]].roleName);
                Game.GetResourceManager().LoadResByKey(GetModel((int)peakednessLobby.RaceRankPlayer[heroPlayer[i]].avatarId), SetHeroModel, heroPlayer[i]);
            }
        }
    }

    /// <summary>
    /// Load callback. It parses the uid from userData, finds the uid's podium position (slot 1 when
    /// none matches) and clears that slot again. The avatar id comes from RaceRankPlayer, or is the
    /// current player's picture id when the uid is unknown. Nothing is placed when obj is null,
    /// userData is null or the id is 0.
    /// </summary>
    private void SetHeroModel(string id, Object obj, object userData = null)
    {
        int heroId = 0;

        GameObject labelObj = null;

        int heroIndex = 0;
        int indexNum = 0;
        if (userData != null)
        {
            int.TryParse(userData.ToString(), out heroId);
            for (int i = 0; i < heroPlayer.Count; i++)
            {
                if ((int)heroPlayer[i] == heroId)
                {
                    indexNum = i;
                }
            }
            Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(offseasonWnd.gameObject, "Have/" + (indexNum + 1).ToString());
            Transform modelpar = PublicFunction.GetComponentByLocalPath<Transform>(tran.gameObject, "HavePlayer/HeroModel/Camera");
            labelObj = modelpar.gameObject;
            if (labelObj.transform.childCount > 0)
            {
                for (int i = 0; i < labelObj.transform.childCount; i++)
                {
                    Object.Destroy(labelObj.transform.GetChild(i).gameObject);
                }
            }

            if (peakednessLobby.RaceRankPlayer.ContainsKey((uint)heroId))
            {
                heroId = (int)peakednessLobby.RaceRankPlayer[(uint)heroId].avatarId;
            }
            else
            {
                PlayerProxy playerPro = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
                heroId = (int)playerPro.playerPicID;
            }
        }

        if (obj != null && labelObj != null && heroId != 0)
        {
            GameObject box = (GameObject)Instantiate(obj);
            float defscale = box.transform.localScale.x;
            float newscale = 320;
            box.transform.parent = labelObj.transform;
            box.transform.localEulerAngles = new Vector3(0, 150, 0);
            box.transform.localScale = new Vector3(newscale, newscale, newscale);
            // The clone is scaled to 320, turned 150 degrees about Y, and placed at the table
            // offset for the avatar id, then moved 50 units down.
            box.transform.localPosition = new Vector3(GetVector3(heroId)[0], GetVector3(heroId)[1], GetVector3(heroId)[2]);
            box.transform.localPosition -= new Vector3(0, 50, 0);
        }

    }

    /// <summary>
    /// Model key for an id, looked up in the hero table first and the role avatar table second; an
    /// unknown id logs a warning and returns null.
    /// </summary>
    public string GetModel(int id)
    {
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].Model;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].Model;
        }
        Debug.LogWarning("HeroId Error = " + id);
        return null;
    }
    /// <summary>
    /// Position offset for an id. A hero's NewScale list is returned as stored. An avatar's is
    /// copied with its third value scaled by 1.5 and truncated, so 10 becomes 15 and 7 becomes 10.
    /// An unknown id logs a warning and returns null.
    /// </summary>
    public List<int> GetVector3(int id)
    {
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].NewScale;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            List<int> value = new List<int>();
            value.Add(DBStore.instance.RoleAvatarDic()[id].NewScale[0]);
            value.Add(DBStore.instance.RoleAvatarDic()[id].NewScale[1]);
            value.Add((int)(DBStore.instance.RoleAvatarDic()[id].NewScale[2] * 1.5f));
            return value;
        }
        Debug.LogWarning("HeroId Error = " + id);
        return null;

    }
    #endregion
    /// <summary>
    /// Row data for the battle log list. ClassType 0, the default, is a single fight carrying
    /// battleData and its number within the block. ClassType 1 is a block header carrying ids,
    /// powers, type 3 or 6 and both win counts. Index holds the running headIndex assigned by
    /// InitBattleUIData.
    /// </summary>
    public class MybattleUIData
    {
        private int index;
        private int atkID;
        private int defID;
        private int atkFight;
        private int defFight;

        /// <summary>
        /// Starts as an empty FightLog, so a header row that never receives SetBattleDta still
        /// holds an object rather than null.
        /// </summary>
        private PeakednessArenaProxy.PeakednessLobby.FightLog battleData = new PeakednessArenaProxy.PeakednessLobby.FightLog();

        private int type;

        private int num;
        private int classType;

        private int atkWinCount;
        private int defWinCount;

        public void SetIndex(int value)
        {
            index = value;
        }
        public int GetIndex
        {
            get
            {
                return index;
            }
        }
        public void SetBattleDta(PeakednessArenaProxy.PeakednessLobby.FightLog value)
        {
            battleData = value;
        }
        public PeakednessArenaProxy.PeakednessLobby.FightLog GetBattleData
        {
            get
            {
                return battleData;
            }
        }

        public void SetAtkID(int value)
        {
            atkID = value;
        }
        public int GetAtkID
        {
            get
            {
                return atkID;
            }
        }
        public void SetDefID(int value)
        {
            defID = value;
        }
        public int GetDefID
        {
            get
            {
                return defID;
            }
        }
        public void SetAtkFight(int value)
        {
            atkFight = value;
        }
        public int GetAtkFight
        {
            get
            {
                return atkFight;
            }
        }
        public void SetDefFight(int value)
        {
            defFight = value;
        }
        public int GetDefFight
        {
            get
            {
                return defFight;
            }
        }
        public void SetType(int value)
        {
            type = value;
        }
        public int GetBattleType
        {
            get
            {
                return type;
            }
        }
        public void SetNum(int value)
        {
            num = value;
        }
        public int GetNum
        {
            get
            {
                return num;
            }
        }
        public void SetClassType(int value)
        {
            classType = value;
        }
        public int GetClassType
        {
            get
            {
                return classType;
            }
        }
        public void SetAtkWinCount(int value)
        {
            atkWinCount = value;
        }
        public int GetAtkWinCount
        {
            get
            {
                return atkWinCount;
            }
        }
        public void SetDefWinCount(int value)
        {
            defWinCount = value;
        }
        public int GetDefWinCount
        {
            get
            {
                return defWinCount;
            }
        }


    } 
}
