/*
 * Runs the camp war map window. Start caches child nodes by fixed paths, routes every collider
 * click to DealClickUIButton, records the A* node positions and asks the server for war data on
 * team slots 60, 61 and 62. Public methods such as InitActRankData, SetCampTask and the RetrunAck
 * handlers read state held in PlayerCampNewBattleProxy and redraw. While the war is closed a
 * countdown runs. While it is open, city markers, team slots and NPC models are rebuilt, and
 * DestroySign recomputes the reachable node set that decides A* rescans.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using Pathfinding;
using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// Every lookup in Start uses fixed child paths under this object, so the prefab hierarchy and
/// these path strings must be changed together. Clicks are matched by object name in
/// DealClickUIButton, so renaming a button in the prefab silently removes its behaviour.
/// </summary>
public class HRSceneCampNewBattleWndComponent : MonoBehaviour
{
    public bool DebugSign = true;
    /// <summary>
    /// Maps a graph node's name to its world position as recorded in Start. Only nodes named after
    /// a spot ID are stored. InitDataMapPointData indexes this map with the name of every child of
    /// NodesNew, so every child there needs a matching spot in the config.
    /// </summary>
    Dictionary<string, Vector3> point = new Dictionary<string, Vector3>();
    /// <summary>
    /// Action mode set by CloseMapUI. 0 is normal. 1 and 2 are the two neighbour-picking modes
    /// opened by BtnPoint3 and BtnPoint2. While it is 1 or 2, map marker clicks are ignored and a
    /// click on a "Choose" child asks to confirm the action.
    /// </summary>
    public int NowActsSign;
    /// <summary>
    /// Spot config keyed by city id. It is the source of city names and icons, and of the ids used
    /// as names for graph nodes and map markers.
    /// </summary>
    public Dictionary<int, CampBattleSpot> mCampBattleSpot;
    /// <summary>
    /// Container of the clickable city markers cloned in InitMapData. Each child is named by its
    /// city id, which GetObjFromId and the click handlers parse back into numbers.
    /// </summary>
    private Transform mPaths;
    private Transform mCloneObj;
    /// <summary>
    /// Notice queue. Every place in this class that adds a notice appends one icon id to mIconList
    /// and one text to mStringList together, so the two lists stay index-aligned.
    /// </summary>
    public UICampNewBattleFly mUICampNewBattleFly;
    /// <summary>
    /// Camera and walking component. It receives controlPath and moveToNext1 from DoWalkway, the
    /// reachable list from DestroySign, the camera target from SetMapTran, and the selected NPC
    /// from the slot click branches.
    /// </summary>
    public UICampNewBattleMove mUICampNewBattleMove;
    private UICampPanelPoint mUICampPanelPoint;
    public UICampPanelPointReq mUICampPanelPointReq;
    public UICampPanelCampRank mUICampPanelCampRank;
    public UICampPanelGhost mUICampPanelGhost;
    private UICampPanelTask mUICampPanelTask;
    /// <summary>
    /// A* search target. A click on a map marker moves it onto that marker, and the path SendPath
    /// later reads is searched toward it.
    /// </summary>
    private Transform Target;
    /// <summary>
    /// Pathfinding driver. DoMoveNext steps the search, GetObjlist returns the found node objects,
    /// and Scan rebuilds the graph.
    /// </summary>
    private AstarPath mAstarPath;
    /// <summary>
    /// Graph nodes, one child per city named by its id. Lookups everywhere in this class compare
    /// child names against id.ToString().
    /// </summary>
    private Transform NodesNew;
    /// <summary>
    /// Selection marker. It is reparented under the chosen NPC when a slot is selected, so it
    /// follows that model.
    /// </summary>
    private Transform MainPlayer;
    /// <summary>
    /// Map models for team slots 60, 61 and 62 in that order. InitGroupData shows or hides each one
    /// by whether the slot has a team status.
    /// </summary>
    private Transform NPC1;
    private Transform NPC2;
    private Transform NPC3;
    private Transform BtnBuild1;
    private Transform BtnBuild2;
    private Transform BtnBuild3;
    /// <summary>
    /// These three labels also hold the regen countdown. oneOneRun parses their text back to
    /// seconds every tick, and SetOneNpcData writes them or resyncs them.
    /// </summary>
    private UILabel BtnBuild1Time;
    private UILabel BtnBuild2Time;
    private UILabel BtnBuild3Time;
    /// <summary>
    /// Full-screen cover shown while a move order's path search runs. Update hides it when the
    /// timer reaches 2, and SendPath shows it again if no path was found.
    /// </summary>
    private Transform PanelBlack;
    private UILabel CampTask1;
    /// <summary>
    /// Seconds left on the national task button. oneOneRun decrements it, and SetCampTask loads it
    /// from the server's opencd.
    /// </summary>
    private int CampTaskTime1;
    public PlayerCampNewBattleProxy mPlayerCampNewBattleProxy;
    public PlayerProxy mPlayerProxy;
    public HRSceneChatWndComponent ChatWndComponent;
    /// <summary>
    /// Set only by the BtnChooseLook branch before a point data request. OpenPointPanel reads it to
    /// decide whether to check ownership, then clears it. The other point data requests clear it
    /// first.
    /// </summary>
    public bool isLook = false;
    /// <summary>
    /// True until the first InitActRankData call made while the war is open. It guards the one-time
    /// requests and the repeating timers started there.
    /// </summary>
    private bool FirstOpen;

    private UILabel mLabelSilver;
    private UILabel mLabelPower;
    private UILabel mLabelDiamond;
    private UILabel mLabelCSTTime;
    private UILabel mLabelNum;
    // Use this for initialization
    void Start()
    {
        // The top bar labels are cached before anything else, so RefreshGolds at the end of Start
        // can fill them. RefreshGolds returns early if any of them is missing.
        mLabelSilver = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/Sliver/Sliver");
        mLabelPower = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/Power/Power");
        mLabelDiamond = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/Diamond/Diamond");
        mLabelCSTTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/CSTTime");
        mLabelNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/Num/Num");

        SetMainSceneAndModelState(false);
        // -99 means no task countdown is running. oneOneRun skips it.
        CampTaskTime1 = -99;
        // Update does nothing until the battle proxy is found here, because it returns while
        // mPlayerCampNewBattleProxy is null.
        mPlayerCampNewBattleProxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (Game.GetUIManager() != null)
        {
            // The main scene window is closed while this one is open. The CloseBtn branch reopens
            // it when the player leaves.
            Game.GetUIManager().CloseWnd(MainSceneWnd.NAME, false);
        }
        mCampBattleSpot = DBStore.instance.CampBattleSpotDic();
        mPaths = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/AStarPaths");
        mCloneObj = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/a");
        mUICampNewBattleMove = PublicFunction.GetComponentByLocalPath<UICampNewBattleMove>(gameObject, "PanelBg/Move");
        mUICampNewBattleFly = PublicFunction.GetComponentByLocalPath<UICampNewBattleFly>(gameObject, "PanelBg/BottomLeft");
        PanelBlack = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBlack");
        mUICampPanelPoint = PublicFunction.GetComponentByLocalPath<UICampPanelPoint>(gameObject, "PanelPoint");
        // All side panels start hidden. Buttons or server replies open them later.
        mUICampPanelPoint.gameObject.SetActive(false);
        mUICampPanelPointReq = PublicFunction.GetComponentByLocalPath<UICampPanelPointReq>(gameObject, "PanelPointReq");
        mUICampPanelPointReq.gameObject.SetActive(false);
        mUICampPanelCampRank = PublicFunction.GetComponentByLocalPath<UICampPanelCampRank>(gameObject, "PanelCampRank");
        mUICampPanelCampRank.gameObject.SetActive(false);
        mUICampPanelGhost = PublicFunction.GetComponentByLocalPath<UICampPanelGhost>(gameObject, "PanelGhost");
        mUICampPanelGhost.gameObject.SetActive(false);
        mUICampPanelTask = PublicFunction.GetComponentByLocalPath<UICampPanelTask>(gameObject, "PanelTask");
        mUICampPanelTask.gameObject.SetActive(false);
        Target = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/AStar/Target");
        mAstarPath = PublicFunction.GetComponentByLocalPath<AstarPath>(gameObject, "PanelBg/Move/AStar/A*");
        NodesNew = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/AStar/A*/NodesNew");
        MainPlayer = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/NPC1/Player");
        NPC1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/NPC1");
        NPC2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/NPC2");
        NPC3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/NPC3");
        BtnBuild1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BottomRight/GameObject/BtnBuild1");
        BtnBuild2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BottomRight/GameObject/BtnBuild2");
        BtnBuild3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BottomRight/GameObject/BtnBuild3");
        BtnBuild1Time = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/BottomRight/GameObject/BtnBuild1/HasGo1/Time");
        BtnBuild2Time = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/BottomRight/GameObject/BtnBuild2/HasGo1/Time");
        BtnBuild3Time = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/BottomRight/GameObject/BtnBuild3/HasGo1/Time");
        // mLessTime is declared further down, next to OverTime. It is the countdown label inside
        // the closed-war cover that oneOneRun1 writes.
        mLessTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Black/LessTime");
        CampTask1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/BtnTask/Time");
        // The task countdown text stays empty until SetCampTask receives the first national task
        // reply.
        CampTask1.text = null;
        // Every collider under this window, inactive ones included, sends clicks to
        // DealClickUIButton. It dispatches on object names.
        UnityEngine.BoxCollider[] tEventListenerArray = gameObject.GetComponentsInChildren<UnityEngine.BoxCollider>(true);
        foreach (UnityEngine.BoxCollider tarr in tEventListenerArray)
        {
            UIEventListener.Get(tarr.gameObject).onClick = DealClickUIButton;
        }

        // Snapshots node positions by name (the A* graph's nodes are the cities, each named after
        // its city). InitDataMapPointData restores from this.
        foreach (CampBattleSpot item in mCampBattleSpot.Values)
        {
            Transform node = NodesNew.Find(item.ID.ToString());
            if (node != null)
            {
                point[node.name] = node.position;
            }
        }
        FirstOpen = true;
        // Initial request for the three team slots. The reply data is rendered by InitActRankData.
        NGReqCampNewBattleInitData tNG = new NGReqCampNewBattleInitData();
        // 60, 61 and 62 are the three team slots used throughout, matching NPC1 to NPC3 and
        // BtnBuild1 to BtnBuild3.
        tNG.formid.Add(60);
        tNG.formid.Add(61);
        tNG.formid.Add(62);
        // Team status is emptied before the request goes out, so no team left from an earlier
        // visit is drawn before the reply arrives.
        mPlayerCampNewBattleProxy.mTeamstatusDic.Clear();
        PlayerCampNewBattleProxy.SendReqCampNewBattleInitData(tNG);
        // Resets all three slot buttons to their unselected pose. An mNowChooseId of 0 means no
        // team is chosen, and InitGroupData then selects the first team it receives.
        ChooseBuild(null);
        mNowChooseId = 0;
        // Music ids come from role config entries: 223 for this window, 120 when leaving.
        // int.Parse throws if the entry is not a plain integer.
        int tMusic = int.Parse(DBStore.instance.getRoleBase(223).Value);
        Game.GetAudioManager().PlayBackgroundMusic(tMusic);
        RefreshGolds();
        // Starts the one-second clock refresh immediately, with a delay of 0.
        InvokeRepeating("OneTimeDo", 0, 1);
    }

    /// <summary>
    /// Writes the server clock as hours, minutes and seconds in bold markup to the top-left label.
    /// It is called every second from Start.
    /// </summary>
    void OneTimeDo()
    {
        if (mLabelCSTTime != null)
        {
            mLabelCSTTime.text = string.Format("[b]{0}", Game.GetTimeManager().serverDataTime().ToString("HH:mm:ss"));
        }
    }

    void SetMainSceneAndModelState(bool show)
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (mPlayerCampNewBattleProxy == null)
        {
            return;
        }
        // GoSign is raised by a move click and by an empty SendPath result, and cleared by
        // DoWalkway. While it is set, the A* search advances once per frame.
        if (GoSign)
        {
            mAstarPath.DoMoveNext();
        }
        // Consumes the flag raised by InitMapData. However many times it was raised since the last
        // frame, DestroySign runs once.
        if (InitDestroySign)
        {
            DestroySign();
            InitDestroySign = false;
        }
        // PanelChecknum below 1 means idle. A move click sets it to 1.85, so after about 0.15 s of
        // stepping A* under the black panel the path is sent. A failed search sets 1.8 and retries
        // about 0.2 s later.
        if (PanelChecknum >= 1)
        {
            PanelChecknum += Time.deltaTime;
            if (PanelChecknum >= 2f)
            {
                // The cover is hidden before SendPath runs. SendPath shows it again and re-arms
                // the timer if the search has not produced nodes yet.
                PanelBlack.gameObject.SetActive(false);
                PanelChecknum = 0;
                SendPath();
            }
        }
    }

    /// <summary>
    /// 每3秒请求一次
    /// </summary>
    private void oneTenRun()
    {
        // Repeats the init request from Start for slots 60 to 62 every 3 seconds once the war is
        // open. Unlike Start, it keeps mTeamstatusDic, so the teams stay drawn between replies.
        NGReqCampNewBattleInitData tNG = new NGReqCampNewBattleInitData();
        tNG.formid.Add(60);
        tNG.formid.Add(61);
        tNG.formid.Add(62);
        PlayerCampNewBattleProxy.SendReqCampNewBattleInitData(tNG);
    }
    /// <summary>
    /// Server time in seconds at which the closed-war countdown ends. InitActRankData sets it while
    /// closed and resets it to 0 while open.
    /// </summary>
    double OverTime;
    UILabel mLessTime;
    /// <summary>
    /// Latch for oneOneRun1 that allows one init request per expiry.
    /// </summary>
    bool sendlod;
    /// <summary>
    /// Runs every second once the closed branch of InitActRankData starts it. It shows the time
    /// remaining until OverTime and requests fresh init data once the time has passed.
    /// </summary>
    private void oneOneRun1()
    {
        // Example: with OverTime 1000 and server time 400, the label shows 600 seconds in the day
        // format. Once the server time reaches 1000, the else branch shows zero instead.
        if (OverTime > 0 && mLessTime != null && OverTime > Game.GetTimeManager().serverTime)
        {
            mLessTime.text = PublicFunction.TransTimeSecondIntToStringWithDay(OverTime - Game.GetTimeManager().serverTime);
        }
        else if (mLessTime != null)
        {
            mLessTime.text = PublicFunction.TransTimeSecondIntToStringWithDay(0);

            if (Game.GetTimeManager().serverTime >= OverTime)
            {
                // Only one init request goes out per expiry. InitActRankData clears this while
                // closed and sets it while open.
                if (!sendlod)
                {
                    sendlod = true;
                    // This request passes null rather than the 60 to 62 list used by Start and
                    // oneTenRun.
                    PlayerCampNewBattleProxy.SendReqCampNewBattleInitData(null);
                }
            }
        }
    }

    /// <summary>
    /// 每1秒请求一次
    /// </summary>
    private void oneOneRun()
    {
        if (PublicFunction.ConvertTimeToSecond(BtnBuild1Time.text) > 0)
        {
            // Example: a label that parses to 60 seconds is rewritten from 59. A label parsing to
            // 0 or less is left as is, so a finished timer keeps its last text until SetOneNpcData
            // rewrites it.
            BtnBuild1Time.text = PublicFunction.TransTimeSecondIntToString(PublicFunction.ConvertTimeToSecond(BtnBuild1Time.text) - 1);
        }
        if (PublicFunction.ConvertTimeToSecond(BtnBuild2Time.text) > 0)
        {
            BtnBuild2Time.text = PublicFunction.TransTimeSecondIntToString(PublicFunction.ConvertTimeToSecond(BtnBuild2Time.text) - 1);
        }
        if (PublicFunction.ConvertTimeToSecond(BtnBuild3Time.text) > 0)
        {
            BtnBuild3Time.text = PublicFunction.TransTimeSecondIntToString(PublicFunction.ConvertTimeToSecond(BtnBuild3Time.text) - 1);
        }
        // When the countdown hits 0, the task state is requested once and the sentinel is restored
        // so this does not repeat.
        if (CampTaskTime1 != -99 && mNGAckCampNewBattleNationalTask != null)
        {
            // While positive, the counter drops by one and is redrawn in green. At zero or below
            // the else branch runs once, because it restores the -99 sentinel.
            if (CampTaskTime1 > 0)
            {
                CampTaskTime1--;
                CampTask1.text = string.Format("[b][00ff00]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(CampTaskTime1));
            }
            else
            {
                CampTaskTime1 = -99;
                CampTask1.text = string.Format("[b][00ff00]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(0));
                PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTask();
            }
        }
    }

    /// <summary>
    /// 每1秒请求一次
    /// </summary>
    private void oneSecondRun()
    {
        // For each team whose path has more than two entries, it finds the node path[Count-2], the
        // next node after the current one, and measures the matching NPC's distance to it. The lin
        // flag of a team within 150 units is then latched.
        if (mPlayerCampNewBattleProxy.mTeamstatusDic != null)
        {
            if (NodesNew != null)
            {
                foreach (Teamstatus dat in mPlayerCampNewBattleProxy.mTeamstatusDic.Values)
                {
                    // More than two entries guarantees that index Count-2 exists and is not the
                    // team's only other node.
                    if (dat.path.Count > 2)
                    {
                        for (int i = 0; i < NodesNew.childCount; i++)
                        {
                            if (NodesNew.GetChild(i).name == dat.path[dat.path.Count - 2].ToString())
                            {
                                Transform npc;
                                // Team slots map to models by formid: 60 to NPC1, 61 to NPC2, 62
                                // to NPC3. The same mapping appears in DoNewWalkway and the slot
                                // click branches.
                                if (dat.formid == 60)
                                {
                                    npc = NPC1;
                                }
                                else if (dat.formid == 61)
                                {
                                    npc = NPC2;
                                }
                                else if (dat.formid == 62)
                                {
                                    npc = NPC3;
                                }
                                else
                                {
                                    Debug.LogWarning("dat.formid 异常 = " + dat.formid);
                                    npc = null;
                                    // An unknown formid ends the whole pass, not just this team.
                                    return;
                                }
                                // Only x and z are compared, see GetDistance. A team within 150
                                // units of its next-to-last node counts as arrived.
                                if (GetDistance(NodesNew.GetChild(i).transform.localPosition, npc.transform.localPosition) < 150)
                                {
                                    //已到达点

                                    if (dat.formid == 60)
                                    {
                                        // Each lin flag lets the arrival branch run once per team.
                                        // InitGroupData clears them on every refresh.
                                        if (lin1)
                                        {
                                            return;
                                        }
                                        lin1 = dat.formid == 60 ? true : false;
                                    }
                                    if (dat.formid == 61)
                                    {
                                        if (lin2)
                                        {
                                            return;
                                        }
                                        lin2 = dat.formid == 61 ? true : false;
                                    }
                                    if (dat.formid == 62)
                                    {
                                        if (lin3)
                                        {
                                            return;
                                        }
                                        lin3 = dat.formid == 62 ? true : false;
                                    }
                                }


                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Per-team arrival latches for slots 60, 61 and 62, read and set by oneSecondRun.
    /// </summary>
    bool lin1;
    bool lin2;
    bool lin3;
    bool isOver;
    /// <summary>
    /// Shows the task result window according to TaskOverstatus in the proxy. 0 opens it as a loss,
    /// 1 opens it as a win with different language keys, and any other value is only logged.
    /// </summary>
    public void NtyCampNewBattleTaskOver()
    {
        if (mPlayerCampNewBattleProxy != null)
        {
            if (mPlayerCampNewBattleProxy.TaskOverstatus == 0)
            {
                FlagEndTypeWnd.FlagEndData tData = new FlagEndTypeWnd.FlagEndData();
                tData.SetTips(Game.GetLanguageByKey("CampBattle00027"));
                tData.SetTest(Game.GetLanguageByKey("CampBattle00029"));
                tData.SetWin(false);
                Game.GetUIManager().OpenWnd(FlagEndTypeWnd.NAME, false, false, tData, EUILayer.MaxLayer);
            }
            else if (mPlayerCampNewBattleProxy.TaskOverstatus == 1)
            {
                FlagEndTypeWnd.FlagEndData tData = new FlagEndTypeWnd.FlagEndData();
                tData.SetTips(Game.GetLanguageByKey("CampBattle00026"));
                tData.SetTest(Game.GetLanguageByKey("CampBattle00028"));
                tData.SetWin(true);
                Game.GetUIManager().OpenWnd(FlagEndTypeWnd.NAME, false, false, tData, EUILayer.MaxLayer);
            }
            else
            {
                Debug.LogWarning("国战任务状态完成异常, status = " + mPlayerCampNewBattleProxy.TaskOverstatus);
            }
        }
    }

    /// <summary>
    /// Entry point after init data arrives. If the war's open flag is 0, it shows the countdown
    /// cover and hides the teams. Otherwise it shows the map, starts the periodic timers on the
    /// first open, and rebuilds markers and team slots.
    /// </summary>
    public void InitActRankData()
    {
        if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.open == 0)
        {
            sendlod = false;

            Transform friendbg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopRight/FriendCamp");
            friendbg.gameObject.SetActive(false);

            Transform selfbg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopLeft/BtnSelfTask");
            selfbg.gameObject.SetActive(false);

            // Config 238 lists flags by day index. Entries that fail to parse count as 0 and are
            // skipped.
            CampBase tCampBase1 = DBStore.instance.getCampBase(238);
            string[] tv1 = tCampBase1.Value.Split(',');
            List<int> tNumList = new List<int>();
            for (int j = 0; j < tv1.Length; j++)
            {
                int truenum = 0;
                int.TryParse(tv1[j], out truenum);
                // Field 238 is a comma list of flags. The indices of the entries equal to 1 are
                // the days passed to DataTimeInDelayedS, so "0,1,1" gives [1, 2].
                if (truenum == 1)
                {
                    tNumList.Add(j);
                }
            }
            // Configured start hour of the war. It is passed to DataTimeInDelayedS together with
            // the day list to get the next start time.
            int tTimeHour = int.Parse(DBStore.instance.getCampBase(204).Value);
            // Compares the remaining time, modulo one day, against the configured hour plus 5. It
            // then chooses between today and tomorrow as the base for the next war start.
            if (Game.GetTimeManager().serverRemainTime() % 86400 > tTimeHour + 5)
            {
                OverTime = CommonDefine.DataTimeInDelayedS(Game.GetTimeManager().serverTime + 86400d, tNumList, tTimeHour);
            }
            else
            {
                OverTime = CommonDefine.DataTimeInDelayedS(Game.GetTimeManager().serverTime, tNumList, tTimeHour);
            }
            // The countdown target sits 5 s past the computed start. The refetch at zero then
            // lands after the war has opened.
            OverTime += 5;


            // Shows the cover that holds the countdown label and hides the slot buttons and all
            // three NPCs. The map itself stays as it was.
            Transform tTimeHourGameObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Black");
            tTimeHourGameObject.gameObject.SetActive(true);

            BtnBuild1.transform.parent.gameObject.SetActive(false);
            NPC1.gameObject.SetActive(false);
            NPC2.gameObject.SetActive(false);
            NPC3.gameObject.SetActive(false);
            // Clears any slot highlight, so no team looks selected while the war is closed.
            ChooseBuild(null);

            // The countdown timer starts here only while FirstOpen is set. FirstOpen is cleared
            // only in the open branch below.
            if (FirstOpen)
            {
                InvokeRepeating("oneOneRun1", 0, 1);
            }

            // The national task is still requested while closed. The reply goes to SetCampTask,
            // which drives the task button countdown.
            PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTask();
            return;
        }
        // Setting sendlod while open keeps oneOneRun1 from sending its expiry request. With
        // OverTime 0 that timer, if running, only writes zero to the label.
        sendlod = true;
        Transform selfbg2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopLeft/BtnSelfTask");
        selfbg2.gameObject.SetActive(true);
        OverTime = 0;
        Transform tTimeHourGameObject1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Black");
        tTimeHourGameObject1.gameObject.SetActive(false);
        BtnBuild1.transform.parent.gameObject.SetActive(true);
        if (FirstOpen)
        {
            FirstOpen = false;
            PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTask();
            PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskData();
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kCampFightFormId1);
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kCampFightFormId2);
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kCampFightFormId3);
            // StopAllCoroutines does not cancel InvokeRepeating calls, so the timers started with
            // InvokeRepeating keep running after it.
            StopAllCoroutines();
            // Starts two repeating timers on the first open only: oneTenRun every 3 seconds and
            // oneOneRun every second.
            InvokeRepeating("oneTenRun", 0, 3);
            InvokeRepeating("oneOneRun", 0, 1);
        }
        int pointCount = 0;
        if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp != 0)
        {
            // Allied points count, plus one, only when there is an ally. The total is shown
            // against 25.
            pointCount += mFriendPointDic.Count + 1;
        }
        // Example: with 6 own points, 3 allied points and an ally, the count is 6 + 3 + 1 = 10,
        // shown as "10/25". Both dictionaries come from the last DestroySign run, which happens on
        // an Update after InitMapData.
        pointCount += mSelfPointDic.Count;
        mLabelNum.text = string.Format("[b]{0}/25", pointCount);
        // Markers are refreshed first, then all three slots are rebuilt with bol true. Each slot
        // rebuild also restores node positions and may rescan the graph.
        InitMapData();
        InitGroupData(true);
    }

    /// <summary>
    /// Refreshes the shared header, NPC visibility and selection without rebuilding the slot
    /// buttons, then rebuilds only the slot for id.
    /// </summary>
    public void InitSelfGroupData(uint id)
    {
        InitGroupData(false);
        InitGroupData(id);
    }

    /// <summary>
    /// Raised by InitMapData and consumed by Update, which then calls DestroySign once.
    /// </summary>
    public bool InitDestroySign;

    /// <summary>
    /// In look mode, it opens the point panel in its first mode if an attacker there belongs to the
    /// player's camp or the ally, or if the point is held by either. A camp of 0 does not count as
    /// allied. Otherwise it shows an error. Outside look mode the panel opens in its second mode
    /// with no checks.
    /// </summary>
    public void OpenPointPanel(NGAckCampNewBattleOnePointData dat)
    {
        if (isLook)
        {
            for (int i = 0; i < dat.atk.Count; i++)
            {
                if (dat.atk[i].campid == mPlayerProxy.playerBaseInfo.campID || dat.atk[i].campid == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp)
                {
                    mUICampPanelPoint.OpenPanelPoint(dat, true);
                    isLook = false;
                    return;
                }
            }
            if (mPlayerCampNewBattleProxy.mMapPoinDic[dat.cityid].camp == mPlayerProxy.playerBaseInfo.campID || ((mPlayerCampNewBattleProxy.mMapPoinDic[dat.cityid].camp == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp) && mPlayerCampNewBattleProxy.mMapPoinDic[dat.cityid].camp != 0))
            {
                mUICampPanelPoint.OpenPanelPoint(dat, true);
                isLook = false;
                return;
            }
            Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00004"));
            isLook = false;
            return;
        }
        mUICampPanelPoint.OpenPanelPoint(dat, false);
    }

    /// <summary>
    /// Last national task reply. oneOneRun runs the task countdown only once this is set.
    /// </summary>
    NGAckCampNewBattleNationalTask mNGAckCampNewBattleNationalTask;
    NGAckCampNewBattleSelfTaskData mNGAckCampNewBattleSelfTaskData;
    /// <summary>
    /// Loads the task button from the reply. Status 3 stops the countdown and hides the label.
    /// Status 2 clamps negative opencd to 0. Status 1 takes opencd as given, and oneOneRun's else
    /// branch still fires on the next tick when it is 0 or below.
    /// </summary>
    public void SetCampTask(NGAckCampNewBattleNationalTask dat)
    {
        mNGAckCampNewBattleNationalTask = dat;
        if (dat.status == 3)//结束
        {
            CampTaskTime1 = -99;
            CampTask1.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(0));
            CampTask1.enabled = false;
        }
        if (dat.status == 2)//开始倒计时
        {
            CampTaskTime1 = (int)dat.opencd;
            // A negative opencd is shown as 0, so the request in oneOneRun fires on the next tick.
            if (CampTaskTime1 <= 0)
            {
                CampTaskTime1 = 0;
            }
            CampTask1.text = string.Format("[b][00ff00]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(CampTaskTime1));
            CampTask1.enabled = true;
        }
        if (dat.status == 1)//没开始
        {
            CampTaskTime1 = (int)dat.opencd;
            CampTask1.text = string.Format("[b][00ff00]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(CampTaskTime1));
            CampTask1.enabled = true;
        }
        // The open task panel is refreshed only when it shows the national task. A panel showing
        // the self task keeps its data.
        if (mUICampPanelTask.gameObject.activeSelf)
        {
            if (!mUICampPanelTask.isSelfTask)
            {
                mUICampPanelTask.InitData(dat);
            }
        }
        // The reward marker on the task button is shown only while rewardStatus is 2.
        PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/TopLeft/BtnTask/Case").enabled = dat.rewardStatus == 2;
    }

    /// <summary>
    /// Same pattern for the self task. Its reply refreshes the panel only when the panel shows the
    /// self task, and its reward marker follows status 2.
    /// </summary>
    public void SetCampTask(NGAckCampNewBattleSelfTaskData dat)
    {
        mNGAckCampNewBattleSelfTaskData = dat;
        if (mUICampPanelTask.gameObject.activeSelf)
        {
            if (mUICampPanelTask.isSelfTask)
            {
                mUICampPanelTask.InitData(dat);
            }
        }
        PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/TopLeft/BtnSelfTask/Case").enabled = dat.status == 2;
    }
    public ErrorCodeWnd.ItemCoinCollect itemCoinCollect = null;
    /// <summary>
    /// Passes the stored coin collection to the VIP proxy's fly-gift call. Nothing happens while
    /// itemCoinCollect is null.
    /// </summary>
    public void GetGift()
    {
        if (itemCoinCollect != null)
        {
            VIPProxy tVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            tVIPProxy.SetFlyGift(itemCoinCollect);
        }
    }

    /// <summary>
    /// Marks the fight as a camp battle module fight, then enters the PvP battle from the raw
    /// report with the second argument true.
    /// </summary>
    public void StartBattle(byte[] report)
    {
        BattleScene tScene = Game.GetScenesManager().GetBattleScene();
        PVEProxy pve = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE;
        tScene.EnterPVP(report, true);
    }

    /// <summary>
    /// The second EnterPVP argument is false when the defending camp is the player's or a nonzero
    /// allied camp, and true otherwise.
    /// </summary>
    public void StartBattle(NGAckCampNewBattleHit dat)
    {
        BattleScene tScene = Game.GetScenesManager().GetBattleScene();
        PVEProxy pve = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pve.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE;
        if (dat.defcampid == mPlayerProxy.playerBaseInfo.campID || (dat.defcampid != 0 && dat.defcampid == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp))
        {
            tScene.EnterPVP(dat.report, false);
        }
        else
        {
            tScene.EnterPVP(dat.report, true);
        }
    }

    public void OpenRank()
    {
        mUICampPanelCampRank.InitData();
    }

    /// <summary>
    /// Ghost info is applied only while the ghost panel is visible. A delete reply is always
    /// applied, with the second argument false.
    /// </summary>
    public void RetrunAckCampNewBattleGhostInfo()
    {
        if (mUICampPanelGhost.gameObject.activeSelf)
        {
            mUICampPanelGhost.InitData(mPlayerCampNewBattleProxy.mCampNewBattleGhostDataList());
        }
    }

    public void RetrunAckCampNewBattleDeleteGhost()
    {
        mUICampPanelGhost.InitData(mPlayerCampNewBattleProxy.mCampNewBattleGhostDataList(), false);
    }

    /// <summary>
    /// After a full-hp reply, a click on the slot's HasGo1 child is simulated. That reaches the
    /// parent-name branch in DealClickUIButton: it recentres and requests point data if the slot is
    /// already chosen, and selects it otherwise.
    /// </summary>
    public void RetrunAckCampNewBattleFullHp()
    {
        if (mPlayerCampNewBattleProxy.fullHpformid == 60)
        {
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild1.gameObject, "HasGo1").gameObject);
        }
        else if (mPlayerCampNewBattleProxy.fullHpformid == 61)
        {
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild2.gameObject, "HasGo1").gameObject);
        }
        else if (mPlayerCampNewBattleProxy.fullHpformid == 62)
        {
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild3.gameObject, "HasGo1").gameObject);
        }
    }

    /// <summary>
    /// Fills silver and diamond and shows power against its maximum. Example: power 130 with max
    /// 120 becomes "[b][colour]130[-]/120", with the colour taken from language key colour100002.
    /// Power 90 with max 120 becomes "[b]90/120".
    /// </summary>
    public void RefreshGolds()
    {
        if (mLabelSilver == null || mLabelDiamond == null || mLabelPower == null)
            return;

        mLabelSilver.text = string.Format("[b]{0}", mPlayerProxy.playerBaseInfo.silver.ToString());
        mLabelDiamond.text = string.Format("[b]{0}", mPlayerProxy.playerBaseInfo.diamond.ToString());

        if (mPlayerProxy.playerBaseInfo.power > mPlayerProxy.playerBaseInfo.powerMax)
        {
            mLabelPower.text = string.Format("[b][{2}]{0}[-]/{1}", mPlayerProxy.playerBaseInfo.power.ToString(), mPlayerProxy.playerBaseInfo.powerMax.ToString(), Game.GetLanguageByKey("colour100002"));
        }
        else
        {
            mLabelPower.text = string.Format("[b]{0}/{1}", mPlayerProxy.playerBaseInfo.power.ToString(), mPlayerProxy.playerBaseInfo.powerMax.ToString());
        }
    }

    /// <summary>
    /// Example: (0, 5, 0) and (90, 0, 120) give the square root of 8100 + 14400, which is 150. That
    /// is exactly the arrival threshold used in oneSecondRun.
    /// </summary>
    public double GetDistance(Vector3 p1, Vector3 p2)
    {
        // Planar distance on x and z. y is ignored. Max minus Min is just the absolute difference.
        return Math.Sqrt(Math.Pow((Math.Max(p1.x, p2.x) - Math.Min(p1.x, p2.x)), 2) + Math.Pow((Math.Max(p1.z, p2.z) - Math.Min(p1.z, p2.z)), 2));
    }

    /// <summary>
    /// Set when a move order starts and when SendPath re-arms the search, and cleared by DoWalkway.
    /// Update steps the A* search each frame while it is set.
    /// </summary>
    private bool GoSign;
    /// <summary>
    /// Builds or refreshes one clickable marker per spot that has a graph node, then raises
    /// InitDestroySign so the reachable set is recomputed on the next frame.
    /// </summary>
    private void InitMapData()
    {
        // The path markers are built only once, when at most the template child exists. Later
        // calls just refresh them by name.
        if (mPaths.childCount <= 1)
        {
            PublicFunction.DestoryTargeAllChildren(mPaths.gameObject);
            foreach (CampBattleSpot item in mCampBattleSpot.Values)
            {
                // The map's node of each city is the A* graph's child named after the city.
                Transform node = NodesNew.Find(item.ID.ToString());
                if (node != null)
                {
                    // Each clone copies the template's scale and rotation, sits at its node's
                    // world position and takes the node's name. Click handlers and
                    // GetObjFromId(id, mPaths) rely on that name being the city id.
                    GameObject obj = Instantiate(mCloneObj.gameObject) as GameObject;
                    obj.transform.parent = mPaths.transform;
                    obj.transform.localScale = mCloneObj.localScale;
                    obj.transform.localEulerAngles = mCloneObj.localEulerAngles;
                    obj.transform.position = node.position;
                    obj.name = node.name;
                    obj.gameObject.SetActive(true);
                    SetOneBaseData(obj, item);
                }
            }
        }
        else
        {
            // The refresh path matches markers to spots by name in a nested loop. A spot without a
            // marker is skipped here.
            foreach (CampBattleSpot item in mCampBattleSpot.Values)
            {
                for (int i = 0; i < mPaths.childCount; i++)
                {
                    if (mPaths.GetChild(i).name == item.ID.ToString())
                    {
                        SetOneBaseData(mPaths.GetChild(i).gameObject, item);
                    }
                }
            }
        }
        // DestroySign runs on the next Update, not here.
        InitDestroySign = true;
    }
    /// <summary>
    /// Formid of the selected team: 60, 61 or 62, or 0 when none is chosen. The parent-name
    /// BtnBuild branches of DealClickUIButton set it.
    /// </summary>
    public uint mNowChooseId;
    GameObject clickBtnChoose;
    NGAckCampNewBattleInitData mNGAckCampNewBattleInitData;
    /// <summary>
    /// The three pop-up buttons under the map marker whose menu is open. They are null when no menu
    /// is open, and CloseBtnChoose hides and clears them.
    /// </summary>
    GameObject BtnChooseLook;
    GameObject BtnChooseMove;
    GameObject BtnChoose;
    /// <summary>
    /// Timer for the move-order search. Values below 1 mean idle, and Update adds frame time until
    /// it reaches 2.
    /// </summary>
    public float PanelChecknum;
    /// <summary>
    /// City id the player chose as the destination or target. SendPath, BtnCheck and SendDoActs1
    /// and SendDoActs2 read it.
    /// </summary>
    private int overPoint;
    List<Teamstatus> mTeamstatus = new List<Teamstatus>();
    /// <summary>
    /// Rebuilds everything tied to the teams from the proxy's init data and team status. This
    /// covers auto-selection, the ally header, kill score and rank, NPC icons and models, and with
    /// bol set all three slot buttons.
    /// </summary>
    private void InitGroupData(bool bol)
    {
        if (mPlayerCampNewBattleProxy == null)
        {
            return;
        }
        mNGAckCampNewBattleInitData = mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData;
        // On the first load with no team chosen, the first team in the server list is selected and
        // the map centres on its node.
        if (mNowChooseId == 0 && mNGAckCampNewBattleInitData.team.Count > 0)
        {
            if (mNGAckCampNewBattleInitData.team[0].formid == 60)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild1.gameObject, "HasGo1").gameObject);
                // path[Count-1] is the team's current node, since paths are stored destination
                // first. This centring requires a nonempty path for the selected team.
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[60].path[mPlayerCampNewBattleProxy.mTeamstatusDic[60].path.Count - 1]);
            }
            if (mNGAckCampNewBattleInitData.team[0].formid == 61)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild2.gameObject, "HasGo1").gameObject);
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[61].path[mPlayerCampNewBattleProxy.mTeamstatusDic[61].path.Count - 1]);
            }
            if (mNGAckCampNewBattleInitData.team[0].formid == 62)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild3.gameObject, "HasGo1").gameObject);
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[62].path[mPlayerCampNewBattleProxy.mTeamstatusDic[62].path.Count - 1]);
            }
        }
        // With an ally, the header shows both camp flags and a localized line naming the two
        // camps. It is hidden again below whenever the war is closed.
        if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp == 0)
        {
            Transform friendbg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopRight/FriendCamp");
            friendbg.gameObject.SetActive(false);
        }
        else
        {
            Transform friendbg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopRight/FriendCamp");
            friendbg.gameObject.SetActive(true);
            SetCampSign(mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp, PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/TopRight/FriendCamp/otherbg"));
            SetCampSign((uint)mPlayerProxy.playerBaseInfo.campID, PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/TopRight/FriendCamp/selfbg"));
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/FriendCamp").text = string.Format(Game.GetLanguageByKey("CampTaskDes00013"), CampProxy.GetRoleCampNameall(mPlayerProxy.playerBaseInfo.campID), CampProxy.GetRoleCampNameall(mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp));
        }
        if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.open == 0)
        {
            Transform friendbg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopRight/FriendCamp");
            friendbg.gameObject.SetActive(false);
        }


        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/Kill").text = string.Format("[b]{0}", mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.killscore);
        // Ranks beyond 300 show "-".
        if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.killrank <= 300)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/KillRank").text = string.Format("[b]{0}", mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.killrank);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopRight/KillRank").text = string.Format("[b]{0}", "-");
        }
        mTeamstatus = new List<Teamstatus>(mPlayerCampNewBattleProxy.mTeamstatusDic.Values);

        // Clearing the arrival latches lets oneSecondRun report each team once more after every
        // refresh.
        lin1 = false;
        lin2 = false;
        lin3 = false;

        Dictionary<int, Hero> tempHeroDic = DBStore.instance.HeroDic();
        // Icon and model are built only while the NPC is still hidden. Later refreshes reuse them
        // and do not reload.
        if (!NPC1.gameObject.activeSelf && mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(60))
        {
            if (!tempHeroDic.ContainsKey((int)mPlayerCampNewBattleProxy.mTeamstatusDic[60].heroId))
            {
                Debug.LogWarning((int)mPlayerCampNewBattleProxy.mTeamstatusDic[60].heroId + "不存在");
            }
            GameObject tPic = SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(NPC1.transform.parent.gameObject, "Bubble1/Icon").gameObject, (int)mPlayerCampNewBattleProxy.mTeamstatusDic[60].heroId, 37, mPlayerProxy.playerBaseInfo.level, IconType.HeroIcon, CampProxy.mLastSelfRank);
            // SetPic enables the icon's collider and hooks it to BtnIcon. Disabling it here keeps
            // the bubble icon from opening a tip when clicked.
            tPic.GetComponent<BoxCollider>().enabled = false;
            tPic.transform.localEulerAngles = new Vector3(0, 0, -90);
            // This indexes HeroDic even when the check above found the id missing. It throws in
            // that case.
            Game.GetResourceManager().LoadResByKey(tempHeroDic[(int)mPlayerCampNewBattleProxy.mTeamstatusDic[60].heroId].Model, SetHeroModel, PublicFunction.GetComponentByLocalPath<Transform>(NPC1.gameObject, "Model"));
            // Each newly shown team is selected in turn. When several appear in one refresh, the
            // one processed last stays selected.
            if (mNowChooseId != 60)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild1.gameObject, "HasGo1").gameObject);
            }
        }
        if (!NPC2.gameObject.activeSelf && mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(61))
        {
            if (!tempHeroDic.ContainsKey((int)mPlayerCampNewBattleProxy.mTeamstatusDic[61].heroId))
            {
                Debug.LogWarning((int)mPlayerCampNewBattleProxy.mTeamstatusDic[61].heroId + "不存在");
            }
            GameObject tPic = SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(NPC2.transform.parent.gameObject, "Bubble2/Icon").gameObject, (int)mPlayerCampNewBattleProxy.mTeamstatusDic[61].heroId, 37, mPlayerProxy.playerBaseInfo.level, IconType.HeroIcon, CampProxy.mLastSelfRank);
            tPic.GetComponent<BoxCollider>().enabled = false;
            tPic.transform.localEulerAngles = new Vector3(0, 0, -90);
            Game.GetResourceManager().LoadResByKey(tempHeroDic[(int)mPlayerCampNewBattleProxy.mTeamstatusDic[61].heroId].Model, SetHeroModel, PublicFunction.GetComponentByLocalPath<Transform>(NPC2.gameObject, "Model"));
            if (mNowChooseId != 61)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild2.gameObject, "HasGo1").gameObject);
            }
        }
        if (!NPC3.gameObject.activeSelf && mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(62))
        {
            if (!tempHeroDic.ContainsKey((int)mPlayerCampNewBattleProxy.mTeamstatusDic[62].heroId))
            {
                Debug.LogWarning((int)mPlayerCampNewBattleProxy.mTeamstatusDic[62].heroId + "不存在");
            }
            GameObject tPic = SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(NPC3.transform.parent.gameObject, "Bubble3/Icon").gameObject, (int)mPlayerCampNewBattleProxy.mTeamstatusDic[62].heroId, 37, mPlayerProxy.playerBaseInfo.level, IconType.HeroIcon, CampProxy.mLastSelfRank);
            tPic.GetComponent<BoxCollider>().enabled = false;
            tPic.transform.localEulerAngles = new Vector3(0, 0, -90);
            Game.GetResourceManager().LoadResByKey(tempHeroDic[(int)mPlayerCampNewBattleProxy.mTeamstatusDic[62].heroId].Model, SetHeroModel, PublicFunction.GetComponentByLocalPath<Transform>(NPC3.gameObject, "Model"));
            if (mNowChooseId != 62)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild3.gameObject, "HasGo1").gameObject);
            }
        }
        // A team slot with no status has its NPC hidden. The slot buttons always stay visible.
        NPC1.gameObject.SetActive(mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(60));
        NPC2.gameObject.SetActive(mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(61));
        NPC3.gameObject.SetActive(mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(62));
        BtnBuild1.gameObject.SetActive(true);
        BtnBuild2.gameObject.SetActive(true);
        BtnBuild3.gameObject.SetActive(true);
        // With bol false, the caller InitSelfGroupData rebuilds only one slot itself. All three
        // slots are rebuilt only on a full refresh.
        if (bol)
        {
            if (mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(60))
            {
                SetOneNpcData(BtnBuild1.gameObject, mPlayerCampNewBattleProxy.mTeamstatusDic[60], NPC1.gameObject);
            }
            else
            {
                SetOneNpcData(BtnBuild1.gameObject, null, NPC1.gameObject);
            }
            if (mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(61))
            {
                SetOneNpcData(BtnBuild2.gameObject, mPlayerCampNewBattleProxy.mTeamstatusDic[61], NPC2.gameObject);
            }
            else
            {
                SetOneNpcData(BtnBuild2.gameObject, null, NPC2.gameObject);
            }
            if (mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(62))
            {
                SetOneNpcData(BtnBuild3.gameObject, mPlayerCampNewBattleProxy.mTeamstatusDic[62], NPC3.gameObject);
            }
            else
            {
                SetOneNpcData(BtnBuild3.gameObject, null, NPC3.gameObject);
            }
        }
    }
    /// <summary>
    /// Resource load callback. userData is the NPC's Model holder. Its children are cleared even
    /// when the load returned null, and a loaded prefab is placed at the origin with unit scale and
    /// starts its Run animation on the child Mesh.
    /// </summary>
    void SetHeroModel(string key, UnityEngine.Object obj, object userData)
    {
        PublicFunction.DestoryTargeAllChildren(((Transform)userData).gameObject);
        if (obj != null)
        {
            GameObject models;
            models = Instantiate(obj) as GameObject;
            float rotative = models.transform.localScale.x;
            models.transform.parent = (Transform)userData;
            models.transform.localEulerAngles = new Vector3(0, 0, 0);
            models.transform.localScale = new Vector3(1, 1, 1);
            models.transform.localPosition = new Vector3(0, 0, 0);
            models.name = "Model";
            PublicFunction.GetComponentByLocalPath<Animation>(models.gameObject, "Mesh").CrossFade("Run");
        }
    }

    /// <summary>
    /// Rebuilds one slot. The null checks only log, and the code after them still uses the buttons
    /// and NPCs. With no team chosen, the simulated click sets mNowChooseId to id first, so the
    /// centring uses that team's current node.
    /// </summary>
    private void InitGroupData(uint id)
    {
        if (BtnBuild1 == null)
        {
            Debug.LogWarning("BtnBuild1 == null");
        }
        if (BtnBuild2 == null)
        {
            Debug.LogWarning("BtnBuild2 == null");
        }
        if (BtnBuild3 == null)
        {
            Debug.LogWarning("BtnBuild3 == null");
        }
        if (NPC2 == null)
        {
            Debug.LogWarning("NPC2 == null");
        }
        if (NPC3 == null)
        {
            Debug.LogWarning("NPC3 == null");
        }
        if (NPC1 == null)
        {
            Debug.LogWarning("NPC1 == null");
        }
        if (id == 60)
        {
            SetOneNpcData(BtnBuild1.gameObject, mPlayerCampNewBattleProxy.mTeamstatusDic[id], NPC1.gameObject);
            if (mNowChooseId == 0)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild1.gameObject, "HasGo1").gameObject);
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
            }
        }
        else if (id == 61)
        {
            SetOneNpcData(BtnBuild2.gameObject, mPlayerCampNewBattleProxy.mTeamstatusDic[id], NPC2.gameObject);
            if (mNowChooseId == 0)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild2.gameObject, "HasGo1").gameObject);
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
            }
        }
        else if (id == 62)
        {
            SetOneNpcData(BtnBuild3.gameObject, mPlayerCampNewBattleProxy.mTeamstatusDic[id], NPC3.gameObject);
            if (mNowChooseId == 0)
            {
                DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild3.gameObject, "HasGo1").gameObject);
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
            }
        }
    }

    /// <summary>
    /// Dresses a marker from its spot config. The label ends up as the localized city name alone.
    /// The sprite is sized pixel-perfect and then hidden, while a 300 by 200 collider and a 4.8
    /// scale keep the marker clickable.
    /// </summary>
    private void SetOneBaseData(GameObject obj, CampBattleSpot data)
    {
        UILabel mTitle = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label");
        mTitle.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey(data.CityNameLang), data.ID);
        obj.GetComponent<UISprite>().spriteName = data.CityIcon;
        obj.GetComponent<UISprite>().MakePixelPerfect();
        obj.GetComponent<UISprite>().enabled = false;
        obj.transform.localScale = new Vector3(4.8f, 4.8f, 4.8f);
        mTitle.text = string.Format("[b]{0}", Game.GetLanguageByKey(data.CityNameLang));
        obj.GetComponent<BoxCollider>().size = new Vector3(300, 200, 0);
    }


    public int GetDebuffNum(uint debuff)
    {
        // The reduction in config 231 is on the same 100000 scale. long is needed because value
        // times (100000 - reduction) can reach 10^10, beyond the int range.
        long reduction = long.Parse(DBStore.instance.getCampBase(231).Value);
        long value = 100000;
        int stackIndex = 0;
        // Each stack scales the previous value by (100000 - reduction) / 100000 with integer
        // division. With reduction = 10000: one stack is 90000, two is 81000, three is 72900. A
        // debuff of 81000 stops at i = 1 and returns 2. A value that matches no step in 99 tries
        // also returns 1.
        for (int i = 0; i < 99; i++)
        {
            if (debuff == value * (100000 - reduction) / 100000)
            {
                stackIndex = i;
                break;
            }
            value = value * (100000 - reduction) / 100000;
        }
        return stackIndex + 1;
    }

    /// <summary>
    /// Fills one slot button from a team status, or shows its Add group when data is null. It
    /// queues notices on changes, places the model on the map, restarts the march tween and
    /// restores the graph nodes.
    /// </summary>
    private void SetOneNpcData(GameObject obj, Teamstatus data, GameObject modelobj)
    {
        Transform hasgroup = PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "HasGo1");
        hasgroup.gameObject.SetActive(data != null);
        Transform addgroup = PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Add");
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(addgroup.gameObject, "label");
        addgroup.gameObject.SetActive(data == null);
        //不满足开启条件，把原因显示在Label中
        Dictionary<int, CampBattleSlot> mBattleSlot = DBStore.instance.CampBattleSlotDic();
        // Slot i matches button BtnBuild{i}. The VIP requirement is reported before the level
        // requirement.
        for (int i = 1; i < 4; i++)
        {
            if (obj.name == "BtnBuild" + i)
            {
                if (mBattleSlot[i].UnlockVip > mPlayerProxy.playerBaseInfo.vipLevel)
                {
                    lab.text = string.Format(Game.GetLanguageByKey("CampTaskDes00009"), mBattleSlot[i].UnlockVip);
                }
                else if (mBattleSlot[i].UnlockLevel > mPlayerProxy.playerBaseInfo.level)
                {
                    lab.text = string.Format(Game.GetLanguageByKey("CampTaskDes00008"), mBattleSlot[i].UnlockLevel);
                }
            }
        }


        //有队伍状态
        if (data != null)
        {
            UISprite Case = PublicFunction.GetComponentByLocalPath<UISprite>(hasgroup.gameObject, "sprstatus");
            UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(hasgroup.gameObject, "labstatus");
            UISprite HpPic = PublicFunction.GetComponentByLocalPath<UISprite>(hasgroup.gameObject, "Hp");
            UILabel HpTime = PublicFunction.GetComponentByLocalPath<UILabel>(hasgroup.gameObject, "Time");
            UILabel Debuff = PublicFunction.GetComponentByLocalPath<UILabel>(hasgroup.gameObject, "Debuff");
            // 100000 means no debuff, and the badge is hidden. Any other value is converted to a
            // stack count by GetDebuffNum.
            if (data.debuff != 100000)
            {
                // A notice is queued only when the shown level changes to 5 or more. An empty
                // label (the first fill) never triggers it.
                if (Debuff.text != string.Format("[b]{0}", GetDebuffNum(data.debuff)) && GetDebuffNum(data.debuff) >= 5 && Debuff.text != null && Debuff.text != string.Empty)
                {
                    mUICampNewBattleFly.mIconList.Add((int)GetCityInfoTeamData(data.formid).avatarid);
                    mUICampNewBattleFly.mStringList.Add(string.Format(Game.GetLanguageByKey("CampTaskDes00062"), GetNameFromFormid(data.formid), GetNameFormCityId((int)data.path[data.path.Count - 1]), GetDebuffNum(data.debuff)));
                }
                Debuff.text = string.Format("[b]{0}", GetDebuffNum(data.debuff));
                Debuff.gameObject.SetActive(true);
            }
            else
            {
                Debuff.gameObject.SetActive(false);
            }

            // The regen timer appears only while resting (status 1) below full hp. Any other state
            // hides it and may queue the recovery notice.
            if (data.status == 1 && data.totalhp < 100000)
            {
                // Both rates are parsed with the invariant culture, so a value such as "1.5" reads
                // the same on every device locale.
                float a = float.Parse(DBStore.instance.getCampBase(207).Value, CultureInfo.InvariantCulture);
                float b = float.Parse(DBStore.instance.getCampBase(208).Value, CultureInfo.InvariantCulture);
                // Regen time is missing hp divided by the rate b / a per second. With a = 60, b =
                // 1000 (about 16.7 per second) and totalhp 50000, it shows 3000 seconds.
                float SetTime = (100000 - (float)data.totalhp) / ((b / a));
                if (PublicFunction.ConvertTimeToSecond(HpTime.text) <= 0)
                {
                    HpTime.text = PublicFunction.TransTimeSecondIntToString((int)SetTime);
                }
                else
                {
                    // The label keeps counting down locally in oneOneRun. It is only snapped to
                    // the server-derived value when the two drift apart by 7 seconds or more, so
                    // routine refreshes do not make it jump.
                    if (Math.Abs(PublicFunction.ConvertTimeToSecond(HpTime.text) - SetTime) >= 7f)
                    {
                        HpTime.text = PublicFunction.TransTimeSecondIntToString((int)SetTime);
                    }
                }

                // The low-hp notice goes out only when the regen timer first appears and hp is
                // below config 209.
                if (!HpTime.gameObject.activeSelf)
                {
                    if ((float)data.totalhp < float.Parse(DBStore.instance.getCampBase(209).Value, CultureInfo.InvariantCulture))
                    {
                        mUICampNewBattleFly.mIconList.Add((int)GetCityInfoTeamData(data.formid).avatarid);
                        mUICampNewBattleFly.mStringList.Add(string.Format(Game.GetLanguageByKey("CampTaskDes00060"), GetNameFromFormid(data.formid)));
                    }
                }
                HpTime.gameObject.SetActive(true);
            }
            else
            {
                // The label was visible, so regen just ended. An empty status text means the first
                // fill, and no notice is sent.
                if (HpTime.gameObject.activeSelf)
                {
                    if (Text.text != null && Text.text != string.Empty)
                    {
                        mUICampNewBattleFly.mIconList.Add((int)GetCityInfoTeamData(data.formid).avatarid);
                        mUICampNewBattleFly.mStringList.Add(string.Format(Game.GetLanguageByKey("CampTaskDes00076"), GetNameFromFormid(data.formid)));
                    }
                }
                HpTime.gameObject.SetActive(false);
            }
            
            GameObject IconGo = SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(hasgroup.gameObject, "Icon").gameObject, (int)data.heroId, 33, mPlayerProxy.playerBaseInfo.level, IconType.HeroIcon, CampProxy.mLastSelfRank);
            IconGo.GetComponent<BoxCollider>().enabled = false;
            // Bar width is the inner width (minus 2) times totalhp / 100000. With width 102 and hp
            // 50000, the bar is 50 wide.
            HpPic.SetDimensions((int)((PublicFunction.GetComponentByLocalPath<UISprite>(HpPic.gameObject, "Hp").width - 2) * (float)data.totalhp / 100000), HpPic.height);
            // The model's UICharacter supplies the animation and the bubble. Every animation call
            // below is null-checked, because GetAnimation can be null before the hero model has
            // loaded.
            UICharacter character = modelobj.GetComponent<UICharacter>();
            // The sprite still shows fighting from the last refresh while the team is now
            // garrisoned. The fight has ended at its current node.
            if (Case.spriteName == "SG1_Camp_jiaozhanzhong" && data.status == 2)
            {
                mUICampNewBattleFly.mIconList.Add((int)GetCityInfoTeamData(data.formid).avatarid);
                mUICampNewBattleFly.mStringList.Add(string.Format(Game.GetLanguageByKey("CampTaskDes00061"), GetNameFromFormid(data.formid), GetNameFormCityId((int)data.path[data.path.Count - 1])));
            }
            switch (data.status)
            {
                // In status 1, the bubble shows the current node id and the model is hidden. The
                // bar turns to the repair sprite unless hp is exactly 100000.
                case 1://回复中
                    if (character.GetAnimation() != null)
                    {
                        character.GetAnimation().CrossFade("Idle");
                    }
                    character.Bubble.GetComponent<UILabel>().text = data.path[data.path.Count - 1].ToString();
                    character.ShowModel(false);
                    Case.spriteName = "SG1_Camp_huifuzhong";
                    Text.text = Game.GetLanguageByKey("CampBattle00005");
                    if (data.totalhp == 100000)
                    {
                        HpPic.spriteName = "SG1_Camp_tiao";
                    }
                    else
                    {
                        HpPic.spriteName = "SG1_Camp_xiuzhengzhong";
                    }
                    break;
                // In status 2, the bubble shows the current node id and the model is hidden.
                case 2://驻守中
                    if (character.GetAnimation() != null)
                    {
                        character.GetAnimation().CrossFade("Idle");
                    }
                    character.Bubble.GetComponent<UILabel>().text = data.path[data.path.Count - 1].ToString();
                    character.ShowModel(false);
                    Case.spriteName = "SG1_Camp_zhushouzhong";
                    Text.text = Game.GetLanguageByKey("CampBattle00006");
                    HpPic.spriteName = "SG1_Camp_tiao";
                    break;
                // In status 3, the bubble is cleared and the model is shown running.
                case 3://行军中
                    character.Bubble.GetComponent<UILabel>().text = null;
                    character.ShowModel(true);
                    if (character.GetAnimation() != null)
                    {
                        character.GetAnimation().CrossFade("Run");
                    }
                    Case.spriteName = "SG1_Camp_xingjunzhong";
                    Text.text = Game.GetLanguageByKey("CampBattle00007");
                    HpPic.spriteName = "SG1_Camp_tiao";
                    break;
                // In status 4, the model plays Attack01 once with Idle queued after it. This
                // status sets the fighting sprite that the check before the switch later compares
                // against.
                case 4://攻打撤军中
                    character.Bubble.GetComponent<UILabel>().text = null;
                    character.ShowModel(true);
                    if (character.GetAnimation() != null)
                    {
                        character.GetAnimation().CrossFade("Attack01");
                    }
                    if (character.GetAnimation() != null)
                    {
                        character.GetAnimation().PlayQueued("Idle");
                    }
                    Case.spriteName = "SG1_Camp_jiaozhanzhong";
                    Text.text = Game.GetLanguageByKey("CampBattle00008");
                    HpPic.spriteName = "SG1_Camp_tiao";
                    break;
                default:
                    break;
            }
            // Count is never below zero, so this only requires modelobj. The path checks inside
            // pick the case.
            if (modelobj != null && data.path.Count >= 0)
            {
                for (int i = 0; i < NodesNew.childCount; i++)
                {
                    // With an empty path the team is placed on its camp's start node. That is 32,
                    // 2, 11 or 21 for camps 1 to 4.
                    if (data.path.Count == 0)//没创建完毕，只回到初始点
                    {
                        switch (mPlayerProxy.playerBaseInfo.campID)
                        {
                            case 1:
                                if (NodesNew.GetChild(i).name == 32.ToString())
                                {
                                    Debug.LogWarning("数据异常，回到初始点");
                                    modelobj.transform.position = NodesNew.GetChild(i).position;
                                }
                                break;
                            case 2:
                                if (NodesNew.GetChild(i).name == 2.ToString())
                                {
                                    Debug.LogWarning("数据异常，回到初始点");
                                    modelobj.transform.position = NodesNew.GetChild(i).position;
                                }
                                break;
                            case 3:
                                if (NodesNew.GetChild(i).name == 11.ToString())
                                {
                                    Debug.LogWarning("数据异常，回到初始点");
                                    modelobj.transform.position = NodesNew.GetChild(i).position;
                                }
                                break;
                            case 4:
                                if (NodesNew.GetChild(i).name == 21.ToString())
                                {
                                    Debug.LogWarning("数据异常，回到初始点");
                                    modelobj.transform.position = NodesNew.GetChild(i).position;
                                }
                                break;
                            default:
                                Debug.LogWarning("数据异常，回到初始点，而且阵营id也异常  " + mPlayerProxy.playerBaseInfo.campID);
                                Game.GetLanguageByKey("CampUI00000016");
                                break;
                        }


                    }
                    else if (data.path.Count == 1)
                    {
                        if (NodesNew.GetChild(i).name == data.path[0].ToString())
                        {
                            modelobj.transform.position = NodesNew.GetChild(i).position;
                        }
                    }
                    else if (data.status == 2 || data.status == 4)
                    {
                        if (NodesNew.GetChild(i).name == data.path[data.path.Count - 1].ToString())
                        {
                            modelobj.transform.position = NodesNew.GetChild(i).position;
                        }
                    }
                    else if ((int)data.distance < 0)
                    {
                        if (NodesNew.GetChild(i).name == data.path[data.path.Count - 1].ToString())
                        {
                            Vector3 tempVector = mPlayerCampNewBattleProxy.SetPos(NodesNew.GetChild(i), (int)data.distance, 2);
                            // (999, 999, 999) is the value SetPos returns for no position. In that
                            // case the model keeps where it is.
                            if (tempVector != new Vector3(999f, 999f, 999f))
                            {
                                modelobj.transform.position = new Vector3(tempVector.x, tempVector.y, tempVector.z);
                            }
                        }
                        else if (NodesNew.GetChild(i).name == data.lastnext.ToString())
                        {
                            Vector3 tempVector = mPlayerCampNewBattleProxy.SetPos(NodesNew.GetChild(i), (int)data.distance, 1);
                            if (tempVector != new Vector3(999f, 999f, 999f))
                            {
                                modelobj.transform.position = new Vector3(tempVector.x, tempVector.y, tempVector.z);
                            }
                        }
                    }
                    else
                    {
                        if (NodesNew.GetChild(i).name == data.path[data.path.Count - 1].ToString())
                        {
                            Vector3 tempVector = mPlayerCampNewBattleProxy.SetPos(NodesNew.GetChild(i), (int)data.distance, 1);
                            if (tempVector != new Vector3(999f, 999f, 999f))
                            {
                                modelobj.transform.position = new Vector3(tempVector.x, tempVector.y, tempVector.z);
                            }
                        }
                        if (NodesNew.GetChild(i).name == data.path[data.path.Count - 2].ToString())
                        {
                            Vector3 tempVector = mPlayerCampNewBattleProxy.SetPos(NodesNew.GetChild(i), (int)data.distance, 2);
                            if (tempVector != new Vector3(999f, 999f, 999f))
                            {
                                modelobj.transform.position = new Vector3(tempVector.x, tempVector.y, tempVector.z);
                            }
                        }
                    }
                }
            }
            // Drops any running tween before DoNewWalkway adds a fresh one for a marching team.
            if (modelobj.GetComponent<TweenPosition>() != null)
            {
                Destroy(modelobj.GetComponent<TweenPosition>());
            }
            // Only a marching team gets a new tween. The graph nodes are then reset to their
            // recorded positions, and the graph is rescanned if the reachable set changed.
            DoNewWalkway(data.formid);
            InitDataMapPointData();
        }
    }
    /// <summary>
    /// Puts every graph node back to the position recorded in Start, then rescans A* only if the
    /// reachable node names differ from the last call.
    /// </summary>
    void InitDataMapPointData()
    {
        for (int i = 0; i < NodesNew.childCount; i++)
        {
            // Node transforms are reset to the positions captured in Start before any scan, so
            // earlier moves of these nodes do not carry into the graph.
            NodesNew.GetChild(i).transform.position = point[NodesNew.GetChild(i).name];
        }
        // The A* graph is rescanned only when the blocked-node set differs by count or by name in
        // order. Identical sets skip the costly scan.
        if (mOldDestroySignlist.Count != DestroySignlist.Count)
        {
            mAstarPath.Scan();

        }
        else
        {
            for (int i = 0; i < mOldDestroySignlist.Count; i++)
            {
                if (mOldDestroySignlist[i] != DestroySignlist[i].name)
                {
                    mAstarPath.Scan();
                }
            }
        }
        // Snapshots the names for the next comparison.
        mOldDestroySignlist.Clear();
        DestroySignlist.ForEach(x =>
        {
            mOldDestroySignlist.Add(x.name);
        });
    }

    /// <summary>
    /// Loads the team's stored path into the walking component. It stops per-frame search stepping
    /// and starts movement with a value from Alllong over the whole path and the server distance
    /// plus one.
    /// </summary>
    public void DoWalkway(uint formid)
    {
        if (!mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(formid))
        {
            Debug.LogWarning("formid异常 = " + formid);
            return;
        }
        // A path of one node or fewer has nothing to walk.
        if (mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path.Count <= 1)
        {
            return;
        }
        List<GameObject> pathNodes = mAstarPath.GetObjlist();
        mUICampNewBattleMove.paths.controlPath = new Transform[mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path.Count];
        GoSign = false;
        for (int j = mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path.Count - 1; j >= 0; j--)
        {
            for (int i = 0; i < NodesNew.childCount; i++)
            {
                if (NodesNew.GetChild(i).name == mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path[j].ToString())
                {
                    // controlPath is filled in reverse. Index 0 gets the last path entry, which is
                    // the team's current node, so the mover runs start to destination.
                    mUICampNewBattleMove.paths.controlPath[mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path.Count - 1 - j] = NodesNew.GetChild(i);
                }
            }
        }
        mUICampNewBattleMove.moveToNext1(mPlayerCampNewBattleProxy.Alllong(mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path, (int)mPlayerCampNewBattleProxy.mTeamstatusDic[formid].distance + 1));
    }

    /// <summary>
    /// Adds a tween only for a marching team (status 3) whose path is not a single node. Formids
    /// outside 60 to 62 fall through without effect.
    /// </summary>
    public void DoNewWalkway(uint formid)
    {
        if (!mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(formid))
        {
            Debug.LogWarning("formid异常 = " + formid);
            return;
        }
        // A single-node path means the team is standing, so no tween is added.
        if (mPlayerCampNewBattleProxy.mTeamstatusDic[formid].path.Count == 1)
        {
            return;
        }
        Teamstatus sdata = mPlayerCampNewBattleProxy.mTeamstatusDic[formid];
        if (sdata.status == 3)
        {
            switch (sdata.formid)
            {
                case 60:
                    NextDoNewWalkway(NPC1, sdata);
                    break;
                case 61:
                    NextDoNewWalkway(NPC2, sdata);
                    break;
                case 62:
                    NextDoNewWalkway(NPC3, sdata);
                    break;
                default:
                    break;
            }
        }
    }
    void NextDoNewWalkway(Transform obj, Teamstatus sdata)
    {
        TweenPosition tp = obj.GetComponent<TweenPosition>();
        if (tp != null)
        {
            // The old tween is removed immediately, not at frame end, so the AddComponent below
            // leaves a single TweenPosition on the object.
            DestroyImmediate(tp);
        }
        tp = obj.gameObject.AddComponent<TweenPosition>();
        // A distance of 0 or more tweens toward the second-to-last path node, with duration from
        // Alllong. A negative distance tweens toward the last node over -distance seconds.
        if ((int)sdata.distance >= 0)
        {
            // The NPC turns toward its next node. The tween starts from the current local
            // position, so it continues from wherever SetOneNpcData placed the model. The duration
            // comes from Alllong with the current node, the next node and the distance.
            obj.LookAt(GetObjFromId(sdata.path[sdata.path.Count - 2]));
            tp.from = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
            tp.to = GetObjFromId(sdata.path[sdata.path.Count - 2]).localPosition;
            tp.duration = mPlayerCampNewBattleProxy.Alllong(sdata.path[sdata.path.Count - 1], sdata.path[sdata.path.Count - 2], (int)sdata.distance);
            tp.ignoreTimeScale = false;
        }
        else
        {
            obj.LookAt(GetObjFromId(sdata.path[sdata.path.Count - 1]));
            tp.from = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
            tp.to = GetObjFromId(sdata.path[sdata.path.Count - 1]).localPosition;
            tp.duration = -(int)sdata.distance;
            tp.ignoreTimeScale = false;
        }
    }
    /// <summary>
    /// Linear search of the graph nodes by name. It returns null and logs when no node matches, and
    /// callers such as SetMapTran use the result directly.
    /// </summary>
    Transform GetObjFromId(uint mapid)
    {
        for (int i = 0; i < NodesNew.childCount; i++)
        {
            if (mapid.ToString() == NodesNew.GetChild(i).name)
            {
                return NodesNew.GetChild(i).transform;
            }
        }
        Debug.LogWarning("mapid 异常 " + mapid);
        return null;
    }

    /// <summary>
    /// The same search over any parent's children. It is used with mPaths to reach the map marker
    /// of a city.
    /// </summary>
    Transform GetObjFromId(uint mapid,Transform tran)
    {
        for (int i = 0; i < tran.childCount; i++)
        {
            if (mapid.ToString() == tran.GetChild(i).name)
            {
                return tran.GetChild(i).transform;
            }
        }
        Debug.LogWarning("mapid 异常 " + mapid);
        return null;
    }

    /// <summary>
    /// Returns the localized city name, or null when the id is not in the spot config.
    /// </summary>
    string GetNameFormCityId(int cityid)
    {
        if (mCampBattleSpot.ContainsKey(cityid))
        {
            return Game.GetLanguageByKey(mCampBattleSpot[cityid].CityNameLang);
        }
        return null;
    }

    /// <summary>
    /// Markers of cities held by the player's camp, as filled by DestroySign. InitActRankData
    /// counts them for the points label.
    /// </summary>
    public Dictionary<uint, GameObject> mSelfPointDic = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Markers of allied cities, excluding the four start nodes.
    /// </summary>
    public Dictionary<uint, GameObject> mFriendPointDic = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Reachable set by city id. It holds own and allied points plus their linked neighbours, with
    /// foreign start nodes removed.
    /// </summary>
    public Dictionary<uint, GameObject> DestroySignDic = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Values of the reachable set, handed to NodeLink, to the walking component and to the rescan
    /// check.
    /// </summary>
    public List<GameObject> DestroySignlist = new List<GameObject>();
    /// <summary>
    /// Names of the last reachable set, which InitDataMapPointData compares against to decide on a
    /// rescan.
    /// </summary>
    List<string> mOldDestroySignlist = new List<string>();
    List<GameObject> mSelfPointList = new List<GameObject>();
    List<GameObject> mFriendPointList = new List<GameObject>();
    /// <summary>
    /// Markers whose Choose child is lit in a pick mode. CloseMapUI(0) hides them and clears the
    /// list.
    /// </summary>
    List<Transform> ChooseLight = new List<Transform>();
    /// <summary>
    /// Recomputes ownership and reachability from the proxy's city map and the spot link config. It
    /// passes the result to every NodeLink and to the walking component, then restores nodes and
    /// rescans if needed.
    /// </summary>
    public void DestroySign()
    {
        mSelfPointDic.Clear();
        mFriendPointDic.Clear();
        DestroySignlist.Clear();
        DestroySignDic.Clear();
        mSelfPointList.Clear();
        mFriendPointList.Clear();
        Dictionary<int, CampBattleSpotLine> mSpotLine = DBStore.instance.CampBattleSpotLineDic();
        foreach (CityStatus mData in mPlayerCampNewBattleProxy.mMapPoinDic.Values)
        {
            if (mData.camp == mPlayerProxy.playerBaseInfo.campID)
            {
                mSelfPointDic[mData.id] = GetObjFromId(mData.id, mPaths).gameObject;
                mSelfPointList.Add(GetObjFromId(mData.id, mPaths).gameObject);
                DestroySignDic[mData.id] = GetObjFromId(mData.id, mPaths).gameObject;
            }
            if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp != 0)
            {
                if (mData.camp == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp)
                {
                    // 32, 2, 11 and 21 are the start nodes of camps 1 to 4 (see the fallback in
                    // SetOneNpcData). An ally's start node never counts as reachable ground.
                    if (mData.id != 32 && mData.id != 2 && mData.id != 11 && mData.id != 21)
                    {
                        mFriendPointDic[mData.id] = GetObjFromId(mData.id, mPaths).gameObject;
                        mFriendPointList.Add(GetObjFromId(mData.id, mPaths).gameObject);
                        DestroySignDic[mData.id] = GetObjFromId(mData.id, mPaths).gameObject;
                    }
                }
            }
        }
        // Every neighbour of an owned point joins the set, apart from the four start nodes.
        for (int i = 0; i < mSelfPointList.Count; i++)
        {
            // Links are keyed by int city id, so marker names are parsed back to numbers to look
            // them up.
            for (int j = 0; j < mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot.Count; j++)
            {
                if (mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot[j].id != 32 && mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot[j].id != 2 && mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot[j].id != 11 && mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot[j].id != 21)
                {
                    DestroySignDic[(uint)mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot[j].id] = GetObjFromId((uint)mSpotLine[int.Parse(mSelfPointList[i].name)].LineSpot[j].id, mPaths).gameObject;
                }
            }
        }

        // An ally's neighbours join the set without excluding start nodes. Those are then removed
        // by the checks below.
        for (int i = 0; i < mFriendPointList.Count; i++)
        {
            for (int j = 0; j < mSpotLine[int.Parse(mFriendPointList[i].name)].LineSpot.Count; j++)
            {
                DestroySignDic[(uint)mSpotLine[int.Parse(mFriendPointList[i].name)].LineSpot[j].id] = GetObjFromId((uint)mSpotLine[int.Parse(mFriendPointList[i].name)].LineSpot[j].id, mPaths).gameObject;
            }
        }

        // A camp's start node stays in the set only for the player of that camp. The other three
        // are always dropped, even when linked from owned points.
        if (mPlayerProxy.playerBaseInfo.campID != 1)
        {
            DestroySignDic.Remove(32);
        }
        if (mPlayerProxy.playerBaseInfo.campID != 2)
        {
            DestroySignDic.Remove(2);
        }
        if (mPlayerProxy.playerBaseInfo.campID != 3)
        {
            DestroySignDic.Remove(11);
        }
        if (mPlayerProxy.playerBaseInfo.campID != 4)
        {
            DestroySignDic.Remove(21);
        }
        // The list is rebuilt from the dictionary, so each node appears once even when several
        // owned points link to it.
        DestroySignlist = new List<GameObject>(DestroySignDic.Values);
        // Own points by int id, given to each NodeLink together with the reachable set.
        Dictionary<int, GameObject> sdicselfobj = new Dictionary<int, GameObject>();
        mSelfPointList.ForEach(x =>
        {
            sdicselfobj[int.Parse(x.name)] = x;
        });
        // Every NodeLink under the window, inactive ones included, receives the new sets.
        NodeLink[] tempNodeLink = gameObject.GetComponentsInChildren<NodeLink>(true);
        foreach (NodeLink tNodeLink in tempNodeLink)
        {
            tNodeLink.DestroySign(DestroySignDic, sdicselfobj);
        }
        mUICampNewBattleMove.DestroySign(DestroySignlist);
        InitDataMapPointData();
    }

    public void InitData()
    {

    }

    /// <summary>
    /// Builds a type 1 move request from the finished A* search. Example: found nodes named 12, 15
    /// and 20 are walked back to 20, 15, 12, and the current node is appended. The request is sent
    /// only if 20 equals overPoint.
    /// </summary>
    private void SendPath()
    {
        NGReqCampNewBattleStartFind dat = new NGReqCampNewBattleStartFind();
        dat.formid = mNowChooseId;
        List<GameObject> pathNodes = mAstarPath.GetObjlist();
        // An empty result means the search has not finished yet. It re-arms the stepping and the
        // timer instead of reporting a failure.
        if (pathNodes.Count == 0)
        {
            Debug.Log("计算完毕未查找到路径 objlist.count == 0" + " " + " pos = " + Target.transform.position);
            PanelBlack.gameObject.SetActive(true);
            GoSign = true;
            PanelChecknum = 1.8f;
            return;
        }
        // GetObjlist is walked backwards to put the destination first. Null entries are skipped,
        // so the path can be shorter than the list.
        for (int i = pathNodes.Count - 1; i >= 0; i--)
        {
            if (pathNodes[i] != null)
            {
                dat.path.Add(uint.Parse(pathNodes[i].name));
            }
            else
            {
                Debug.Log("objlist[i] == null" + "  //i = " + i);
            }
        }
        // The team's current node is appended after the searched nodes, so the server gets the
        // path from destination to start.
        List<UInt32> tSelfTeamStat = mPlayerCampNewBattleProxy.mTeamstatusDic[dat.formid].path;
        dat.path.Add(tSelfTeamStat[tSelfTeamStat.Count - 1]);
        // The path is ordered destination first and the team's current node last. If the search
        // did not end on the node the player picked, nothing is sent.
        if (dat.path[0] != overPoint)
        {
            for (int i = 0; i < dat.path.Count; i++)
            {
                Debug.LogWarning("dat.path + " + dat.path[i]);
            }
            Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00009"));
            return;
        }
        // Type 1 is a plain move. SendDoActs1 sends type 3 and SendDoActs2 sends type 2 with a
        // two-node path.
        dat.type = (byte)1;
        mPlayerCampNewBattleProxy.SendReqCampNewBattleStartFind(dat);
        return;
    }

    /// <summary>
    /// Returns all three slot buttons to their tween start and hides their Case highlight. A
    /// non-null obj then replays its tween from the beginning and shows its Case. Each slot button
    /// needs a TweenPosition.
    /// </summary>
    private void ChooseBuild(GameObject obj)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild1.transform.gameObject, "Case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild2.transform.gameObject, "Case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(BtnBuild3.transform.gameObject, "Case").gameObject.SetActive(false);
        TweenPosition tp1 = BtnBuild1.GetComponent<TweenPosition>();
        TweenPosition tp2 = BtnBuild2.GetComponent<TweenPosition>();
        TweenPosition tp3 = BtnBuild3.GetComponent<TweenPosition>();
        tp1.enabled = false;
        tp2.enabled = false;
        tp3.enabled = false;
        BtnBuild1.transform.localPosition = tp1.from;
        BtnBuild2.transform.localPosition = tp2.from;
        BtnBuild3.transform.localPosition = tp3.from;
        if (obj != null)
        {
            obj.GetComponent<TweenPosition>().enabled = true;
            obj.GetComponent<TweenPosition>().ResetToBeginning();
            PublicFunction.GetComponentByLocalPath<Transform>(obj.transform.gameObject, "Case").gameObject.SetActive(true);
            obj.GetComponent<TweenPosition>().PlayForward();
        }
    }

    /// <summary>
    /// Switches map modes. 0 restores the HUD and unlights all highlights. 1 and 2 hide the HUD and
    /// the point panel, show the action panel and light the chosen neighbours of the point panel's
    /// city.
    /// </summary>
    private void CloseMapUI(int si)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopRight").gameObject.SetActive(si == 0);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopLeft").gameObject.SetActive(si == 0);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BottomRight").gameObject.SetActive(si == 0);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Chat Button").gameObject.SetActive(si == 0);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelDartOrRetreat").gameObject.SetActive(si != 0);
        if (si == 0)
        {
            ChooseLight.ForEach(x =>
            {
                PublicFunction.GetComponentByLocalPath<Transform>(x.gameObject, "Choose").gameObject.SetActive(false);
            });
            ChooseLight.Clear();
        }
        else if (si == 1 || si == 2)
        {
            mUICampPanelPoint.gameObject.SetActive(false);
            Dictionary<int, CampBattleSpotLine> mSpotLine = DBStore.instance.CampBattleSpotLineDic();
            for (int i = 0; i < mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot.Count; i++)
            {
                if (si == 1)
                {
                    // && binds before ||. Neighbours light up when they belong to neither the
                    // player's camp nor the ally, or when they are neutral (camp 0).
                    if (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp != mPlayerProxy.playerBaseInfo.campID && mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp != mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp || mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == 0)
                    {
                        ChooseLight.Add(GetObjFromId((uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id, mPaths));
                    }
                }
                if (si == 2)
                {
                    // In mode 2, neighbours held by the player's camp are lit, and so are nonzero
                    // allied ones unless the current city is a start node.
                    if (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == mPlayerProxy.playerBaseInfo.campID || (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp && mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp != 0))
                    {
                        if (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp && mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp != 0)
                        {
                            // Allied neighbours count as defend targets only when the current
                            // point is not one of the four start nodes.
                            if (mUICampPanelPoint.Cityid != 32 && mUICampPanelPoint.Cityid != 2 && mUICampPanelPoint.Cityid != 11 && mUICampPanelPoint.Cityid != 21)
                            {
                                ChooseLight.Add(GetObjFromId((uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id, mPaths));
                            }
                        }
                        else
                        {
                            ChooseLight.Add(GetObjFromId((uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id, mPaths));
                        }
                    }
                }

                ChooseLight.ForEach(x =>
                {
                    PublicFunction.GetComponentByLocalPath<Transform>(x.gameObject, "Choose").gameObject.SetActive(true);
                });
            }
        }
        NowActsSign = si;
    }

    /// <summary>
    /// Sends a type 3 order from the current node to the confirmed neighbour, then returns to the
    /// normal mode.
    /// </summary>
    void SendDoActs1()
    {
        NGReqCampNewBattleStartFind dat = new NGReqCampNewBattleStartFind();
        dat.path.Add((uint)overPoint);
        dat.path.Add(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
        dat.type = (byte)3;
        dat.formid = mNowChooseId;
        mPlayerCampNewBattleProxy.SendReqCampNewBattleStartFind(dat);
        CloseMapUI(0);
    }
    /// <summary>
    /// Same as SendDoActs1 but with type 2, used for the mode-2 confirmation.
    /// </summary>
    void SendDoActs2()
    {
        NGReqCampNewBattleStartFind dat = new NGReqCampNewBattleStartFind();
        dat.path.Add((uint)overPoint);
        dat.path.Add(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
        dat.type = (byte)2;
        dat.formid = mNowChooseId;
        mPlayerCampNewBattleProxy.SendReqCampNewBattleStartFind(dat);
        CloseMapUI(0);
    }

    /// <summary>
    /// Single click handler for the whole window. Tests run in order: a map marker by parent name,
    /// then by own name, then by parent name BtnBuild1 to 3, then by own name. The first match
    /// wins, so direct children of the slot buttons never reach the name branches listed after
    /// them.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.transform.parent.name.Equals("AStarPaths"))
        {
            // Marker clicks are ignored while a pick mode is open. The Choose children handle
            // those clicks instead.
            if (NowActsSign == 1 || NowActsSign == 2)
            {
                return;
            }
            if (BtnChooseLook != null)
            {
                BtnChooseLook.gameObject.SetActive(false);
            }
            if (BtnChooseMove != null)
            {
                BtnChooseMove.gameObject.SetActive(false);
            }
            if (BtnChoose != null)
            {
                BtnChoose.gameObject.SetActive(false);
            }
            // Without a selected team there is nothing to move, so the click only closes any open
            // menu and shows an error.
            if (mNowChooseId == 0)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                CloseBtnChoose();
                Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampTaskDes00052"));
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            
            Teamstatus tTeam = mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId];
            // Clicking the node the team is on, while it is resting, garrisoned or in status 4,
            // opens that point's info instead of the action menu.
            if (uint.Parse(clickBtn.transform.name) == tTeam.path[tTeam.path.Count - 1])
            {
                if (tTeam.status == 1 || tTeam.status == 2 || tTeam.status == 4)
                {
                    CloseBtnChoose();
                    isLook = false;
                    PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(uint.Parse(clickBtn.transform.name));
                    return;
                }
            }
            // The "Can" child marks nodes the team may act on. Any other node gives an error.
            if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "Can").gameObject.activeSelf == false)
            {
                CloseBtnChoose();
                Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00004"));
                return;
            }
            bool bol = false;
            // A click on the marker whose menu is already open sets bol and closes the menu
            // instead of replaying it.
            if (BtnChooseLook != null)
            {
                // A second click on the node whose menu is open closes the menu.
                if (BtnChooseLook.transform.parent.name == clickBtn.gameObject.name)
                {
                    bol = true;
                }
            }
            BtnChooseLook = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "BtnChooseLook").gameObject;
            BtnChooseMove = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "BtnChooseMove").gameObject;
            BtnChoose = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.gameObject, "BtnChoose").gameObject;
            if (!bol)
            {
                // The curve starts steep and reaches 0.9 at t = 1.1, then 1 at t = 0.9. This gives
                // the pop-out of the two buttons its overshoot.
                Keyframe[] keysy = new Keyframe[3];
                keysy[0] = new Keyframe(0, 0);
                keysy[0].inTangent = 2;
                keysy[0].outTangent = 2;
                keysy[1] = new Keyframe(1.1f, 0.9f);
                keysy[1].inTangent = 0;
                keysy[1].outTangent = 0;
                keysy[2] = new Keyframe(0.9f, 1);
                keysy[2].inTangent = 0;
                keysy[2].outTangent = 0;
                // The search target is moved to the clicked node here. The path sent later is
                // searched toward this spot.
                Target.transform.position = clickBtn.transform.position;
                if (BtnChooseLook.GetComponent<TweenPosition>() != null)
                {
                    // The old tweens are removed immediately, so each button ends up with exactly
                    // one TweenPosition and one TweenScale after AddComponent.
                    DestroyImmediate(BtnChooseLook.GetComponent<TweenPosition>());
                }
                if (BtnChooseLook.GetComponent<TweenScale>() != null)
                {
                    DestroyImmediate(BtnChooseLook.GetComponent<TweenScale>());
                }
                if (BtnChooseMove.GetComponent<TweenPosition>() != null)
                {
                    DestroyImmediate(BtnChooseMove.GetComponent<TweenPosition>());
                }
                if (BtnChooseMove.GetComponent<TweenScale>() != null)
                {
                    DestroyImmediate(BtnChooseMove.GetComponent<TweenScale>());
                }

                // Look pops to the right (x from 10 to 120) and Move to the left (x from -10 to
                // -120). Both scale from 1 to 3 over 0.3 seconds, with the same curve.
                TweenPosition tp = BtnChooseLook.AddComponent<TweenPosition>();
                tp.from = new Vector3(10, -200, -300);
                tp.to = new Vector3(120, -173, -300);
                tp.duration = 0.3f;
                tp.delay = 0f;
                tp.ignoreTimeScale = false;
                tp.animationCurve = new AnimationCurve(keysy);
                BtnChooseLook.transform.localPosition = tp.from;

                TweenScale ts = BtnChooseLook.AddComponent<TweenScale>();
                ts.from = new Vector3(1, 1, 1);
                ts.to = new Vector3(3, 3, 3);
                ts.duration = 0.3f;
                ts.delay = 0f;
                ts.ignoreTimeScale = false;
                ts.animationCurve = new AnimationCurve(keysy);
                BtnChooseLook.transform.localScale = ts.from;

                TweenPosition tp1 = BtnChooseMove.AddComponent<TweenPosition>();
                tp1.from = new Vector3(-10, -200, -300);
                tp1.to = new Vector3(-120, -173, -300);
                tp1.duration = 0.3f;
                tp1.delay = 0f;
                tp1.ignoreTimeScale = false;
                tp1.animationCurve = new AnimationCurve(keysy);
                BtnChooseMove.transform.localPosition = tp1.from;

                TweenScale ts1 = BtnChooseMove.AddComponent<TweenScale>();
                ts1.from = new Vector3(1, 1, 1);
                ts1.to = new Vector3(3, 3, 3);
                ts1.duration = 0.3f;
                ts1.delay = 0f;
                ts1.ignoreTimeScale = false;
                ts1.animationCurve = new AnimationCurve(keysy);
                BtnChooseMove.transform.localScale = ts1.from;

                BtnChooseLook.gameObject.SetActive(true);
                BtnChooseMove.gameObject.SetActive(true);
                BtnChoose.gameObject.SetActive(true);
            }
            else
            {
                CloseBtnChoose();
            }
        }
        else if (clickBtn.name.Equals("BtnChooseMove"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseBtnChoose();
            Teamstatus tTeam = mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId];
            // Status 4 cannot take a move order.
            if (tTeam.status == 4)
            {
                Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00010"));
                return;
            }
            // Remembers the chosen destination. SendPath and BtnCheck compare the found path
            // against it.
            overPoint = int.Parse(clickBtn.transform.parent.name);
            PanelBlack.gameObject.SetActive(true);
            GoSign = true;
            PanelChecknum = 1.85f;

        }
        else if (clickBtn.name.Equals("BtnChooseLook"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseBtnChoose();

            // Look mode makes OpenPointPanel check ownership when the point data reply arrives.
            isLook = true;
            PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(uint.Parse(clickBtn.transform.parent.name));
        }
        else if (clickBtn.name.Equals("BtnChoose"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            CloseBtnChoose();
        }
        else if (clickBtn.name.Equals("Choose"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // In a pick mode, the clicked neighbour becomes overPoint. After confirmation the
            // mode's send method runs.
            if (NowActsSign == 1)
            {
                overPoint = int.Parse(clickBtn.transform.parent.name);
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampTaskDes00050"), Game.GetLanguageByKey(GetNameFormCityId(int.Parse(clickBtn.transform.parent.name)))), SendDoActs1);
            }
            else if (NowActsSign == 2)
            {
                overPoint = int.Parse(clickBtn.transform.parent.name);
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampTaskDes00051"), Game.GetLanguageByKey(GetNameFormCityId(int.Parse(clickBtn.transform.parent.name)))), SendDoActs2);
            }
        }
        else if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerCampNewBattleWnd.NAME, false);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
            // Leaving restores the main scene and switches back to the main music from config 120.
            PlayerCampNewBattleProxy.SendReqCampNewBattleChangeSign();
            int tMusic = int.Parse(DBStore.instance.getRoleBase(120).Value);
            Game.GetAudioManager().SetMusicStop();
            Game.GetAudioManager().PlayBackgroundMusic(tMusic);
            SetMainSceneAndModelState(true);
        }
        else if (clickBtn.name.Equals("Chat Button"))
        {
            CloseBtnChoose();
            Game.GetAudioManager().PlayUIAudio(700039);
            ChatWndComponent.OpenChat();
        }
        else if (clickBtn.name.Equals("BtnCheck"))
        {
            // Manual re-send of the current A* result. It builds the path like SendPath but
            // without the empty-list retry or the null skip, and it sends only when the path
            // starts at overPoint.
            NGReqCampNewBattleStartFind dat = new NGReqCampNewBattleStartFind();
            dat.formid = mNowChooseId;
            List<GameObject> pathNodes = mAstarPath.GetObjlist();
            for (int j = pathNodes.Count - 1; j >= 0; j--)
            {
                dat.path.Add(uint.Parse(pathNodes[j].name));
            }
            List<UInt32> tSelfTeamStat = mPlayerCampNewBattleProxy.mTeamstatusDic[dat.formid].path;
            dat.path.Add(tSelfTeamStat[tSelfTeamStat.Count - 1]);
            if (dat.path[0] != overPoint)
            {
                Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00009"));
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            dat.type = (byte)1;
            mPlayerCampNewBattleProxy.SendReqCampNewBattleStartFind(dat);
        }
        else if (clickBtn.transform.parent.name.Equals("BtnBuild1"))
        {
            CloseBtnChoose();
            // Clicking the already selected team recentres the map and opens its point info when
            // it is standing.
            if (mNowChooseId == 60)
            {
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
                if (mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 1 || mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 2 || mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 4)
                {
                    isLook = false;
                    PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
                }
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            ChooseBuild(clickBtn.transform.parent.gameObject);
            mNowChooseId = 60;
            MainPlayer.transform.parent = NPC1;
            MainPlayer.transform.localPosition = Vector3.zero;
            MainPlayer.transform.localEulerAngles = new Vector3(0, 0, 30);
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Label").text = "[b]当前选中：" + mNowChooseId;
            mUICampNewBattleMove.Changecharacter(NPC1);
        }
        else if (clickBtn.transform.parent.name.Equals("BtnBuild2"))
        {
            CloseBtnChoose();
            if (mNowChooseId == 61)
            {
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
                if (mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 1 || mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 2 || mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 4)
                {
                    isLook = false;
                    PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
                }
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            ChooseBuild(clickBtn.transform.parent.gameObject);
            mNowChooseId = 61;
            MainPlayer.transform.parent = NPC2;
            MainPlayer.transform.localPosition = Vector3.zero;
            MainPlayer.transform.localEulerAngles = new Vector3(0, 0, 30);
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Label").text = "[b]当前选中：" + mNowChooseId;
            mUICampNewBattleMove.Changecharacter(NPC2);
        }
        else if (clickBtn.transform.parent.name.Equals("BtnBuild3"))
        {
            CloseBtnChoose();
            if (mNowChooseId == 62)
            {
                SetMapTran(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
                if (mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 1 || mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 2 || mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].status == 4)
                {
                    isLook = false;
                    PlayerCampNewBattleProxy.SendReqCampNewBattleOnePointData(mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path[mPlayerCampNewBattleProxy.mTeamstatusDic[mNowChooseId].path.Count - 1]);
                }
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            ChooseBuild(clickBtn.transform.parent.gameObject);
            mNowChooseId = 62;
            MainPlayer.transform.parent = NPC3;
            MainPlayer.transform.localPosition = Vector3.zero;
            MainPlayer.transform.localEulerAngles = new Vector3(0, 0, 30);
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Label").text = "[b]当前选中：" + mNowChooseId;
            mUICampNewBattleMove.Changecharacter(NPC3);
        }
        else if (clickBtn.name.Equals("BtnBuild1"))
        {
            CloseBtnChoose();
            Dictionary<int, CampBattleSlot> mBattleSlot = DBStore.instance.CampBattleSlotDic();
            // Only i = 1 matches this button's name. The VIP lock is checked before the level
            // lock, and the error text is the one SetOneNpcData wrote into Add/label.
            for (int i = 1; i < 4; i++)
            {
                if (clickBtn.name == "BtnBuild" + i)
                {
                    if (mBattleSlot[i].UnlockVip > mPlayerProxy.playerBaseInfo.vipLevel)
                    {
                        Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Add/label").text);
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                    else if (mBattleSlot[i].UnlockLevel > mPlayerProxy.playerBaseInfo.level)
                    {
                        Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Add/label").text);
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                }
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            // An unlocked empty slot requests its formation and opens the formation window for
            // that slot.
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kCampFightFormId1);
            EmbattleSceneWnd.OpenEmbattleData data1 = new EmbattleSceneWnd.OpenEmbattleData();
            data1.embattleType = EmbattleProxy.EmbattleType.kCampFightFormId1;
            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data1);
        }
        else if (clickBtn.name.Equals("BtnBuild2"))
        {
            CloseBtnChoose();
            Dictionary<int, CampBattleSlot> mBattleSlot = DBStore.instance.CampBattleSlotDic();
            for (int i = 1; i < 4; i++)
            {
                if (clickBtn.name == "BtnBuild" + i)
                {
                    if (mBattleSlot[i].UnlockVip > mPlayerProxy.playerBaseInfo.vipLevel)
                    {
                        Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Add/label").text);
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                    else if (mBattleSlot[i].UnlockLevel > mPlayerProxy.playerBaseInfo.level)
                    {
                        Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Add/label").text);
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                }
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kCampFightFormId2);
            EmbattleSceneWnd.OpenEmbattleData data1 = new EmbattleSceneWnd.OpenEmbattleData();
            data1.embattleType = EmbattleProxy.EmbattleType.kCampFightFormId2;
            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data1);
        }
        else if (clickBtn.name.Equals("BtnBuild3"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseBtnChoose();
            Dictionary<int, CampBattleSlot> mBattleSlot = DBStore.instance.CampBattleSlotDic();
            for (int i = 1; i < 4; i++)
            {
                if (clickBtn.name == "BtnBuild" + i)
                {
                    if (mBattleSlot[i].UnlockVip > mPlayerProxy.playerBaseInfo.vipLevel)
                    {
                        Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Add/label").text);
                        return;
                    }
                    else if (mBattleSlot[i].UnlockLevel > mPlayerProxy.playerBaseInfo.level)
                    {
                        Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Add/label").text);
                        return;
                    }
                }
            }
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kCampFightFormId3);
            EmbattleSceneWnd.OpenEmbattleData data1 = new EmbattleSceneWnd.OpenEmbattleData();
            data1.embattleType = EmbattleProxy.EmbattleType.kCampFightFormId3;
            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data1);
        }
        else if (clickBtn.name.Equals("BtnClosePoint"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mUICampPanelPoint.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnClosePointReq"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mUICampPanelPointReq.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnPoint1"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // Requests a fight at the city shown in the point panel.
            PlayerCampNewBattleProxy.SendReqCampNewBattleHit(mUICampPanelPoint.Cityid);
        }
        else if (clickBtn.name.Equals("BtnPoint2"))
        {
            Dictionary<int, CampBattleSpotLine> mSpotLine = DBStore.instance.CampBattleSpotLineDic();
            int jk = 0;
            // Neighbours held by the player's camp always count. Allied ones count only when an
            // ally exists and the current city is not a start node.
            for (int i = 0; i < mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot.Count; i++)
            {
                if (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == mPlayerProxy.playerBaseInfo.campID)
                {
                    jk++;
                }
                if (mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp != 0)
                {
                    if (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp)
                    {
                        if (mUICampPanelPoint.Cityid != 32 && mUICampPanelPoint.Cityid != 2 && mUICampPanelPoint.Cityid != 11 && mUICampPanelPoint.Cityid != 21)
                        {
                            jk++;
                        }
                    }
                }
            }
            // Defending needs at least one neighbour held by the player, or by the ally under the
            // start-node rule.
            if (jk == 0)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00011"));
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseMapUI(2);
        }
        else if (clickBtn.name.Equals("BtnPoint3"))
        {
            // Price check and diamond use happen before the neighbour count. Neutral or foreign
            // neighbours are then counted, and the function either shows an error or opens pick
            // mode 1.
            string tRewardString = DBStore.instance.getCampBase(229).Value;
            // Config 229 is "a:b" and index 1 is the diamond price. An entry without ':' throws
            // here.
            string[] tRewardInfo = tRewardString.Split(':');
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, int.Parse(tRewardInfo[1])))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            PlayerProxy tPlayerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            tPlayerPro.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BATTLE_TUJIN, 1, int.Parse(tRewardInfo[1]));
            Dictionary<int, CampBattleSpotLine> mSpotLine = DBStore.instance.CampBattleSpotLineDic();
            int jk = 0;
            for (int i = 0; i < mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot.Count; i++)
            {
                // A neighbour counts when it is neutral, or held by neither the player's camp nor
                // the ally.
                if (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp == 0 || (mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp != mPlayerProxy.playerBaseInfo.campID && mPlayerCampNewBattleProxy.mMapPoinDic[(uint)mSpotLine[(int)mUICampPanelPoint.Cityid].LineSpot[i].id].camp != mPlayerCampNewBattleProxy.mNGAckCampNewBattleInitData.friendcamp))
                {
                    jk++;
                }
            }
            if (jk == 0)
            {
                Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00012"));
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseMapUI(1);
        }
        else if (clickBtn.name.Equals("BtnCloseDartOrRetreat"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            CloseMapUI(0);
            mUICampPanelPoint.gameObject.SetActive(true);
        }
        else if (clickBtn.name.Equals("BtnPoint4"))
        {
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, mPlayerCampNewBattleProxy.GetGhostPrice()))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700039);
            // Formid and city are stored now, because the confirmation callback SendPhantom reads
            // them later.
            SendPhantomFormid = mNowChooseId;
            SendPhantomCityid = mUICampPanelPoint.mNGAckCampNewBattleOnePointData.cityid;
            PlayerProxy tPlayerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            tPlayerPro.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BETTLE_HUANYIN, 1, mPlayerCampNewBattleProxy.GetGhostPrice());
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampTaskDes00038"), mPlayerCampNewBattleProxy.GetGhostPrice()), SendPhantom);
        }
        else if (clickBtn.name.Equals("BtnClosePhantom"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelPhantom").gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnPoint5"))
        {
            string tRewardString = DBStore.instance.getCampBase(230).Value;
            string[] tRewardInfo = tRewardString.Split(':');
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, int.Parse(tRewardInfo[1])))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            PlayerProxy tPlayerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            tPlayerPro.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BATTLE_JIAOZHEN, 1, int.Parse(tRewardInfo[1]));

            if (mPlayerCampNewBattleProxy.mMapPoinDic[mUICampPanelPoint.mNGAckCampNewBattleOnePointData.cityid].camp == mPlayerProxy.playerBaseInfo.campID)
            {
                mCityInfoTeamSign = 0;
                // The player's own real team at the head of the defence cannot be taunted.
                if (mUICampPanelPoint.mOneCityInfoTeamDatadef.formid == mNowChooseId && mUICampPanelPoint.mOneCityInfoTeamDatadef.uid == mPlayerProxy.playerBaseInfo.userID && mUICampPanelPoint.mOneCityInfoTeamDatadef.Phantom == 0)
                {
                    Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00013"));
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
                if (mUICampPanelPoint.mCityInfoTeamDatadef.Count > 0 && mUICampPanelPoint.mCityInfoTeamDatadef[0].formid == mNowChooseId && mUICampPanelPoint.mCityInfoTeamDatadef[0].uid == mPlayerProxy.playerBaseInfo.userID && mUICampPanelPoint.mCityInfoTeamDatadef[0].Phantom == 0)
                {
                    Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00014"));
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
                // Taunting from an owned point needs more than one attacker. The last attacker is
                // taken.
                if (mUICampPanelPoint.mCityInfoTeamDataatk.Count > 1)
                {
                    Game.GetAudioManager().PlayUIAudio(700039);
                    PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation").gameObject.SetActive(true);
                    // Example: with three attackers, index 2, the last one, is shown in Item1
                    // against the player's team in Item2.
                    mCityInfoTeamData = mUICampPanelPoint.mCityInfoTeamDataatk[mUICampPanelPoint.mCityInfoTeamDataatk.Count - 1];
                    mUICampPanelPoint.MainInitDataItem(mCityInfoTeamData, PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation/Item1").gameObject, 0);
                    mUICampPanelPoint.MainInitDataItem(GetCityInfoTeamData(mNowChooseId), PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation/Item2").gameObject, 0);
                }
                else
                {
                    Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampTaskDes00053"));
                    Game.GetAudioManager().PlayUIAudio(1002);
                }
            }
            else
            {
                mCityInfoTeamSign = 1;
                if (mUICampPanelPoint.mOneCityInfoTeamDataatk.formid == mNowChooseId && mUICampPanelPoint.mOneCityInfoTeamDataatk.uid == mPlayerProxy.playerBaseInfo.userID && mUICampPanelPoint.mOneCityInfoTeamDataatk.Phantom == 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00013"));
                    return;
                }
                if (mUICampPanelPoint.mCityInfoTeamDataatk.Count > 0 && mUICampPanelPoint.mCityInfoTeamDataatk[0].formid == mNowChooseId && mUICampPanelPoint.mCityInfoTeamDataatk[0].uid == mPlayerProxy.playerBaseInfo.userID && mUICampPanelPoint.mCityInfoTeamDataatk[0].Phantom == 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00014"));
                    return;
                }
                // Taunting at a point the player does not own needs more than two defenders. The
                // second-to-last is taken.
                if (mUICampPanelPoint.mCityInfoTeamDatadef.Count > 2)
                {
                    Game.GetAudioManager().PlayUIAudio(700039);
                    PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation").gameObject.SetActive(true);
                    // Example: with four defenders, index 2 is taken. Here the sides swap: the
                    // defender goes in Item2 and the player's team in Item1.
                    mCityInfoTeamData = mUICampPanelPoint.mCityInfoTeamDatadef[mUICampPanelPoint.mCityInfoTeamDatadef.Count - 2];
                    mUICampPanelPoint.MainInitDataItem(mCityInfoTeamData, PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation/Item2").gameObject, 0);
                    mUICampPanelPoint.MainInitDataItem(GetCityInfoTeamData(mNowChooseId), PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation/Item1").gameObject, 0);
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Facade.Instance.SendNotification(MessageName.ERROR_COMMON_MSG, Game.GetLanguageByKey("CampBattle00015"));
                }
            }
        }
        else if (clickBtn.name.Equals("BtnYesProvocation"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation").gameObject.SetActive(false);
            // Sends the side, the selected team and the stored opponent's uid and team id.
            PlayerCampNewBattleProxy.SendReqCampNewBattleProvocation(mCityInfoTeamSign, mNowChooseId, mCityInfoTeamData.uid, mCityInfoTeamData.teamid);
        }
        else if (clickBtn.name.Equals("BtnCloseProvocation"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelProvocation").gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("OpenCampRank"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseBtnChoose();
            mUICampPanelCampRank.OpenUICampPanelCampRank();
        }
        else if (clickBtn.name.Equals("CloseCampRank"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mUICampPanelCampRank.CloseUICampPanelCampRank();
        }
        else if (clickBtn.name.Equals("OpenGhost"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // Both flags are reset before the request. The reply is shown only because the panel
            // is open by then, as RetrunAckCampNewBattleGhostInfo requires.
            mUICampPanelGhost.bolHasMove = false;
            mUICampPanelGhost.bolHasReq = false;
            PlayerCampNewBattleProxy.SendReqCampNewBattleGhostInfo();
            mUICampPanelGhost.OpenUICampPanelGhost();
        }
        else if (clickBtn.name.Equals("BtnDeleteGhost"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // The parent's name is the index into the ghost list, read again when the confirm
            // runs.
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format("{0}{1}", Game.GetLanguageByKey("CampTaskDes00063"), GetNameFromFormid(mUICampPanelGhost.mCampNewBattleGhostData[int.Parse(clickBtn.transform.parent.name)].teamid)), () => { PlayerCampNewBattleProxy.SendReqCampNewBattleDeleteGhost(mUICampPanelGhost.mCampNewBattleGhostData[int.Parse(clickBtn.transform.parent.name)].teamid); });
        }
        else if (clickBtn.name.Equals("CloseGhost"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mUICampPanelGhost.CloseUICampPanelGhost();
        }
        else if (clickBtn.name.Equals("BtnCloseTask"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mUICampPanelTask.CloseTask();
        }
        else if (clickBtn.name.Equals("BtnGiveUpTask"))
        {
            // Config 237 holds the refresh price after the ':'. After confirmation, the diamond
            // use is recorded and a new self task is requested.
            string tDrawString = DBStore.instance.getCampBase(237).Value;
            string[] tRewardInfo = tDrawString.Split(':');
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, int.Parse(tRewardInfo[1])))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampTaskDes00073"), tRewardInfo[1]), () =>
            {
                PlayerProxy tPlayerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                tPlayerPro.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BATTLE_TASK_REFRESH, 1, int.Parse(tRewardInfo[1]));
                PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskGet();
            });
        }
        else if (clickBtn.name.Equals("BtnTask"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseBtnChoose();
            mUICampPanelTask.OpenTask();
        }
        else if (clickBtn.name.Equals("BtnSelfTask"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            CloseBtnChoose();
            mUICampPanelTask.OpenSelfTask();
        }
        else if (clickBtn.name.Equals("BtnGetReward"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // The button is swapped for its animated twin, with a localized text, before the
            // reward request is sent.
            GameObject tPic = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "BtnGetRewardAn").gameObject;
            if (tPic != null)
            {
                clickBtn.gameObject.SetActive(false);
                tPic.gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UILabel>(tPic, "Text").text = Game.GetLanguageByKey("CustomsPointUI00000016");
            }
            else
            {
                Debug.LogWarning("BtnPoint1An == null");
            }
            mUICampPanelTask.SendGetReward();
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy tVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // Icons built by SetPic carry their item id in UIIconManager, and the VIP proxy shows
            // the matching tip.
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(700039);
            tVIPProxy.OpenTipById(tid);
        }
        else if (clickBtn.name.Equals("fullhp1"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            fullhpsend(60);
        }
        else if (clickBtn.name.Equals("fullhp2"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            fullhpsend(61);
        }
        else if (clickBtn.name.Equals("fullhp3"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            fullhpsend(62);
        }
        else if (clickBtn.name.Equals("BtnAsk"))
        {
            CloseBtnChoose();
            Game.GetAudioManager().PlayUIAudio(700039);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampBattle);
        }
    }

    /// <summary>
    /// The cost is computed once and captured by the confirmation callback. On confirmation it
    /// records the diamond use and requests the refill, whose reply goes to
    /// RetrunAckCampNewBattleFullHp.
    /// </summary>
    public void fullhpsend(uint formid)
    {
        string tDrawString = DBStore.instance.getCampBase(234).Value;
        string[] tRewardInfo = tDrawString.Split(':');

        // totalhp is on a 0..100000 scale, so cost is the configured full price times the missing
        // fraction. With price 50 and totalhp 40000: 60000 * 50 / 100000 = 30. The product is
        // computed in uint before the cast to int.
        int cost = (int)((100000 - mPlayerCampNewBattleProxy.mTeamstatusDic[formid].totalhp) * uint.Parse(tRewardInfo[1])) / 100000;
        // Any nonzero repair costs at least 1, even a nearly full team whose share rounds down to
        // 0.
        if (cost <= 1)
        {
            cost = 1;
        }
        ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampTaskDes00045"), cost),
            () =>
            {
                PlayerProxy tPlayerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                tPlayerPro.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BATTLE_FUHUO, 1, cost);
                PlayerCampNewBattleProxy.SendReqCampNewBattleFullHp(formid);
            });
    }

    /// <summary>
    /// Hides the open marker menu, if any, and forgets its buttons, so the next marker click always
    /// starts a fresh menu.
    /// </summary>
    private void CloseBtnChoose()
    {
        if (BtnChooseLook != null)
        {
            BtnChooseLook.gameObject.SetActive(false);
        }
        if (BtnChooseMove != null)
        {
            BtnChooseMove.gameObject.SetActive(false);
        }
        if (BtnChoose != null)
        {
            BtnChoose.gameObject.SetActive(false);
        }
        BtnChooseLook = null;
        BtnChooseMove = null;
        BtnChoose = null;
    }


    /// <summary>
    /// Builds a display record for one of the player's own teams from player info and its team
    /// status. It is used for notice icons and the taunt panel.
    /// </summary>
    CityInfoTeamData GetCityInfoTeamData(uint formid)
    {
        CityInfoTeamData dat = new CityInfoTeamData();
        dat.formid = formid;
        dat.campid = (byte)mPlayerProxy.playerBaseInfo.campID;
        dat.avatarid = mPlayerCampNewBattleProxy.mTeamstatusDic[formid].heroId;
        dat.camptitle = (ushort)CampProxy.mLastSelfRank;
        dat.name = mPlayerProxy.playerBaseInfo.name;
        dat.power = mPlayerCampNewBattleProxy.mTeamstatusDic[formid].power;
        dat.uid = mPlayerProxy.playerBaseInfo.userID;
        dat.hp = mPlayerCampNewBattleProxy.mTeamstatusDic[formid].totalhp;
        return dat;
    }
    private byte mCityInfoTeamSign;
    private CityInfoTeamData mCityInfoTeamData;

    uint SendPhantomFormid;
    uint SendPhantomCityid;
    /// <summary>
    /// Confirmation callback for BtnPoint4. It places the ghost with the stored formid and city,
    /// then hides the ghost panel.
    /// </summary>
    void SendPhantom()
    {
        isLook = false;
        PlayerCampNewBattleProxy.SendReqCampNewBattlePutPhantom(SendPhantomFormid, SendPhantomCityid);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelPhantom").gameObject.SetActive(false);
    }


    /// <summary>
    /// Centres the camera on a city's Point child. The target is scaled by factors derived from the
    /// camera's orthographic size and clamped to the map bounds.
    /// </summary>
    private void SetMapTran(uint city)
    {
        Transform tempTran = GetObjFromId(city);
        Transform tran = PublicFunction.GetComponentByLocalPath<Transform>(tempTran.gameObject, "Point");
        {
            mUICampNewBattleMove.smoothTimex = 0.2f;
            // Scales map coordinates by camera size. At size 14 both factors are 1. The offsets
            // set how fast the factor changes with zoom.
            float bili = (mUICampNewBattleMove.MainCamera.GetComponent<Camera>().orthographicSize + addtestx) / (14f + addtestx);
            // Example: at size 10, bili is (10 - 20) / (14 - 20), about 1.667, and bili1 is (10 -
            // 80) / (14 - 80), about 1.061.
            float bili1 = (mUICampNewBattleMove.MainCamera.GetComponent<Camera>().orthographicSize + addtesty) / (14f + addtesty);
            mUICampNewBattleMove.targetVector3 = new Vector3(tran.localPosition.x * bili, tran.localPosition.y * bili1, 0);
            // Clamps the camera target to y in [-1113, -46] and x in [-182, 182], scaled by the
            // same factors.
            if (mUICampNewBattleMove.targetVector3.y < -1113 * bili1)
            {
                // Example: with bili1 1, a target y of -1200 becomes -1113 and a y of 0 becomes
                // -46.
                mUICampNewBattleMove.targetVector3 = new Vector3(mUICampNewBattleMove.targetVector3.x, -1113 * bili1, mUICampNewBattleMove.targetVector3.z);
            }

            if (mUICampNewBattleMove.targetVector3.y > -46 * bili1)
            {
                mUICampNewBattleMove.targetVector3 = new Vector3(mUICampNewBattleMove.targetVector3.x, -46 * bili1, mUICampNewBattleMove.targetVector3.z);
            }

            if (mUICampNewBattleMove.targetVector3.x < -182 * bili)
            {
                mUICampNewBattleMove.targetVector3 = new Vector3(-182 * bili, mUICampNewBattleMove.targetVector3.y, mUICampNewBattleMove.targetVector3.z);
            }

            if (mUICampNewBattleMove.targetVector3.x > 182 * bili)
            {
                mUICampNewBattleMove.targetVector3 = new Vector3(182 * bili, mUICampNewBattleMove.targetVector3.y, mUICampNewBattleMove.targetVector3.z);
            }
        }
    }
    /// <summary>
    /// Public offsets that shape how the SetMapTran factors change with camera size.
    /// </summary>
    public float addtestx = -20;
    public float addtesty = -80;


    /// <summary>
    /// Puts a hero icon under objs. An existing BtnIcon child is reused, otherwise a new one is
    /// created. The icon is set to scale 0.8 with its collider on and clicks routed to the BtnIcon
    /// branch, and callers that want no click disable the collider afterwards.
    /// </summary>
    public GameObject SetPic(GameObject objs, int id, int ph, int num, IconType icon, int tld)
    {
        bool bol = false;
        GameObject Pic = null;
        Transform lab = objs.transform;
        for (int i = 0; i < lab.childCount; i++)
        {
            GameObject tempgameobj = lab.GetChild(i).gameObject;
            if (tempgameobj.name == "BtnIcon")
            {
                // An existing BtnIcon child is reused, so refreshes do not stack icons.
                Pic = Game.GetResourceManager().GetIconByKey(tempgameobj, id, icon, ph, IconSize.Fine);
                bol = true;
            }
        };
        if (!bol)
        {
            // Without an existing icon, a null object is passed, and whatever GetIconByKey returns
            // is used.
            Pic = Game.GetResourceManager().GetIconByKey(Pic, id, icon, ph, IconSize.Fine);
        }
        Pic.transform.parent = objs.transform;
        Pic.transform.localPosition = new Vector3(0, 0, 0);
        Pic.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Pic.name = "BtnIcon";
        Pic.GetComponent<BoxCollider>().enabled = true;
        UIEventListener tEventListener = UIEventListener.Get(Pic.gameObject);
        tEventListener.onClick = DealClickUIButton;
        Pic.GetComponent<UIIconManager>().SetPlayerIcon(id, tld);
        return Pic;
    }
    /// <summary>
    /// Base frame rate for the map flag animations, jittered per flag in SetUISpriteAnimationEx.
    /// </summary>
    public int mFramesPerSecond = 12;
    /// <summary>
    /// Camps 1 to 4 get their flag sprite. Any other id, including 0 for no camp, hides the sprite.
    /// </summary>
    public void SetCampSign(uint campid, UISprite mCamp)
    {
        switch (campid)
        {
            case 1:
                mCamp.spriteName = "SG_UI_BCAMP_Flag_wei";
                mCamp.enabled = true;
                break;
            case 2:
                mCamp.spriteName = "SG_UI_BCAMP_Flag_shu";
                mCamp.enabled = true;
                break;
            case 3:
                mCamp.spriteName = "SG_UI_BCAMP_Flag_wu";
                mCamp.enabled = true;
                break;
            case 4:
                mCamp.spriteName = "SG_UI_BCAMP_Flag_qun";
                mCamp.enabled = true;
                break;
            default: mCamp.enabled = false;
                break;
        }
    }


    /// <summary>
    /// Camps 1 to 4 get the animated flag. Any other id hides the sprite.
    /// </summary>
    public void SetCampSignMap(uint campid, UISprite mCamp)
    {
        switch (campid)
        {
            case 1:
                SetUISpriteAnimationEx(campid, mCamp);
                break;
            case 2:
                SetUISpriteAnimationEx(campid, mCamp);
                break;
            case 3:
                SetUISpriteAnimationEx(campid, mCamp);
                break;
            case 4:
                SetUISpriteAnimationEx(campid, mCamp);
                break;
            default: mCamp.enabled = false;
                break;
        }
    }

    private void SetUISpriteAnimationEx(uint campid, UISprite mCamp)
    {
        string spritename = mCamp.spriteName;
        for (int i = 0; i < mCamp.GetComponent<UISpriteAnimationEx>().mSpriteNames.Count; i++)
        {
            string padding = null;
            // Pads the frame index to two digits. Camp 1, frame 3 becomes "1000_03" and frame 12
            // becomes "1000_12".
            if (i < 10)
            {
                padding = "0";
            }
            // Frame names take the camp id, then "000_", then the padded index, so each camp has
            // its own numbered frame set.
            mCamp.GetComponent<UISpriteAnimationEx>().mSpriteNames[i] = campid.ToString() + "000_" + padding + i;
        }
        // Random.Range(int, int) excludes the max, so the rate is 9 to 14 fps at the default of
        // 12. This keeps flags out of sync.
        mCamp.GetComponent<UISpriteAnimationEx>().framesPerSecond = mFramesPerSecond + UnityEngine.Random.Range(-3, 3);
        // The animation is restarted only when the sprite's first character differs from the camp
        // id, which is when the flag changed owner.
        if (spritename[0] != campid.ToString()[0])
        {
            mCamp.GetComponent<UISpriteAnimationEx>().Reset();
        }
        mCamp.enabled = true;
    }

    public void SetCampFlag(uint formid, UISprite Flag)
    {
        switch (formid)
        {
            case 60:
                Flag.spriteName = "SG1_Camp_1dui";
                Flag.enabled = true;
                break;
            case 61:
                Flag.spriteName = "SG1_Camp_2dui";
                Flag.enabled = true;
                break;
            case 62:
                Flag.spriteName = "SG1_Camp_3dui";
                Flag.enabled = true;
                break;
            default:
                Flag.enabled = false;
                break;
        }
        Flag.enabled = false;
    }

    /// <summary>
    /// Localized hero name of a team. It returns null with a warning when the formid has no team
    /// status or its hero is missing from the hero config.
    /// </summary>
    string GetNameFromFormid(uint formid)
    {
        if (!mPlayerCampNewBattleProxy.mTeamstatusDic.ContainsKey(formid))
        {
            Debug.LogWarning("沒有该阵容id = " + formid);
            return null;
        }
        if (!DBStore.instance.HeroDic().ContainsKey((int)mPlayerCampNewBattleProxy.mTeamstatusDic[formid].heroId))
        {
            Debug.LogWarning("沒有该武将id = " + mPlayerCampNewBattleProxy.mTeamstatusDic[formid].heroId);
            return null;
        }
        return Game.GetLanguageByKey(DBStore.instance.HeroDic()[(int)mPlayerCampNewBattleProxy.mTeamstatusDic[formid].heroId].NameID);
    }
}
