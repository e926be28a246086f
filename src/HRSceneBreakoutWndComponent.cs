/*
 * Runs a screen where enemy waves advance along three battle lines (top, mid, bot) toward a house
 * whose health is shown on a slider, plus a panel of tiered fight rewards. State comes from an
 * InvadeProxy fetched through Facade. The public Breakout* and Ack* methods are its entry points:
 * they spawn clones of per-line templates, refresh or remove them, and update counters and labels.
 * mAllMonsterList maps each line to wave index and spawned record, and every spawn or removal
 * recomputes the alive-count board. InitData must run before enemies are spawned, because it
 * caches the templates, the NPCList parent and the house sprites that the other methods use.
 * IsOpen, when true, makes most event handlers ignore incoming updates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// Attached to the breakout window. It keeps no server state of its own beyond the spawned clones
/// and the cached UI references; all enemy, health and reward data is read back from mInvadeProxy
/// each time.
/// </summary>
public class HRSceneBreakoutWndComponent : MonoBehaviour
{
    /// <summary>
    /// Provides both the invade data that is read and the request methods that are sent. Start,
    /// BreakoutTimesStateChange and InitData each fetch it again through Facade.
    /// </summary>
    InvadeProxy mInvadeProxy = null;
    public HRSceneChatWndComponent ChatWndComponent = null;
    /// <summary>
    /// Reused for every reward tier. RecyclingListRef refills it with the selected tier's items and
    /// their screen positions, and AckInvadeGetFightAward passes it to RecyclingProxy.SetFlyGift
    /// after a claim.
    /// </summary>
    ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();

    /// <summary>
    /// Pairs one enemy wave's server data with the line it runs on and the GameObject cloned for
    /// it, so removal can find and destroy the clone.
    /// </summary>
    public struct SelfMapEnemyData
    {
        public InvadeProxy.InvadeData.BattleLine line;
        public InvadeProxy.InvadeData.MapEnemyData MapEnemyData;
        public GameObject obj;
    }

    /// <summary>
    /// Static, so the camera position survives closing and reopening the window. A zero vector
    /// counts as unset, and Start then replaces it with (Left, Down).
    /// </summary>
    public static Vector3 mNowChooseVec = new Vector3(0, 0, 0);
    public UIBreakoutMove mUIBreakoutMove = null;
    public UIBreakoutFly mUIBreakoutFly = null;

    public UIBreakoutFly mUIBreakoutBossFly = null;

    public UIBreakoutBuff mUIBreakoutBuff = null;

    /// <summary>
    /// Keyed by line, then by wave index. InitData and ClearData create all three line
    /// dictionaries, and lookups elsewhere index by line without checking, so those keys must exist
    /// before any spawn or removal.
    /// </summary>
    Dictionary<InvadeProxy.InvadeData.BattleLine, Dictionary<int, SelfMapEnemyData>> mAllMonsterList = new Dictionary<InvadeProxy.InvadeData.BattleLine, Dictionary<int, SelfMapEnemyData>>();

    public UIBreakoutBuff mBoard = null;
    /// <summary>
    /// Seconds added to the born time to give the die time of waves spawned by the NPCOut flags or
    /// keypad keys. The cast to uint drops any fraction.
    /// </summary>
    public float SetTime;
    /// <summary>
    /// When set, Update spawns one test wave on the matching line on its next frame and clears the
    /// flag, so each set yields exactly one spawn.
    /// </summary>
    public bool NPCOut1 = false;
    public bool NPCOut2 = false;
    public bool NPCOut3 = false;

    UISprite mStarT = null;
    GameObject mState = null;
    GameObject Duang = null;
    GameObject NPCObj1 = null;
    GameObject NPCObj2 = null;
    GameObject NPCObj3 = null;
    GameObject NPCList = null;

    UISlider mUISlider = null;
    UILabel mUISliderLabel = null;
    TweenPosition mCameraShake = null;
    UISprite mHouse = null;
    UISprite mHouseAn = null;

    GameObject mPanelNPC = null;
    PUIWrapContent wrap = null;
    GameObject mOutNPC;

    /// <summary>
    /// Target health fraction, clamped to 0..1 by AppHp. The slider is not set from it directly
    /// except in InitData; Update animates the slider toward it.
    /// </summary>
    float MainSceneHp;
    /// <summary>
    /// Rate, in slider units per second, at which Update lowers the slider toward MainSceneHp.
    /// </summary>
    public float UISliderSign;
    /// <summary>
    /// The list that backs the wrap content in the NPC panel; InitItemData indexes into it, so it
    /// must not change while the panel shows it.
    /// </summary>
    List<InvadeProxy.InvadeData.ListEnemyData> mListEnemyData = new List<InvadeProxy.InvadeData.ListEnemyData>();

    /// <summary>
    /// Wires every click, sets up the camera and works out the window state. mUIBreakoutMove.Start1
    /// runs before Left and Down are read, so those bounds are available when the default camera
    /// position is computed.
    /// </summary>
    void Start()
    {
        // The true argument includes inactive children, so buttons under panels that are hidden at
        // start (gift panel, NPC panel) are wired too. All of them share DealClickUIButton, which
        // tells them apart by object name.
        BoxCollider[] box = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider b in box)
        {
            UIEventListener.Get(b.gameObject).onClick = DealClickUIButton;
        }

        mUIBreakoutMove.Start1();

        // Only the first opening, or a reopening after a reset to zero, falls back to the
        // bottom-left corner; otherwise the camera returns to where the player left it.
        if (mNowChooseVec == new Vector3(0, 0, 0))
        {
            mNowChooseVec = new Vector3(mUIBreakoutMove.Left, mUIBreakoutMove.Down, 0);
        }
        mUIBreakoutMove.MainCamera.gameObject.transform.localPosition = mNowChooseVec;
        mUIBreakoutMove.targetVector3 = mNowChooseVec;

        // Runs before mInvadeProxy is assigned below, which is why BreakoutTimesStateChange
        // fetches the proxy itself when it is null.
        BreakoutTimesStateChange();

        Game.GetAudioManager().PlayBackgroundMusic(302);
        // SendLeave and the close-button branch set this back to true when the window is left.
        MainScene.IsShowBackgroundMusic = false;

        mInvadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        ////界面打开请求奖励状态
        mInvadeProxy.SendInvadeFightAwardStatus();
    }

    /// <summary>
    /// Debounce for enemy clicks: 0 is idle, and a click sets it to 1. Update then adds deltaTime
    /// until it reaches 2 and resets it, so further clicks are ignored for about one second.
    /// </summary>
    float OnClickNPCSign = 0;
    /// <summary>
    /// The enemy whose info panel was last requested. BreakoutNPCDie compares against it to close
    /// the panel when that enemy is removed.
    /// </summary>
    UIMoveCars mNowChooseEnemyData = null;

    void Update()
    {
        // Only counts while a click is pending, so values between 0 and 1 never occur.
        if (OnClickNPCSign >= 1)
        {
            OnClickNPCSign += Time.deltaTime;
            if (OnClickNPCSign >= 2)
            {
                OnClickNPCSign = 0;
            }
        }

        // Builds a local test wave without the server. The born time is the server time, or 1 if
        // there is no time manager; the die time is born plus SetTime, e.g. born 1000 and SetTime
        // 30 give 1030. The wave index comes from the counter bo, which grows by one with each
        // test spawn on any line.
        if (NPCOut1 || Input.GetKeyDown(KeyCode.Keypad1))
        {
            NPCOut1 = false;
            InvadeProxy.InvadeData.MapEnemyData data = new InvadeProxy.InvadeData.MapEnemyData();
            if (Game.GetTimeManager() == null)
            {
                data.SetBronTime(1);
            }
            else
            {
                data.SetBronTime((uint)Game.GetTimeManager().serverTime);
            }
            data.SetDieTime((uint)data.GetBronTime + (uint)SetTime);
            data.SetAliveCount(1);
            data.SetWaveidx(bo);
            bo++;
            SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine.top, data);

            // Refreshes the flying effect after each spawn, in the same way BreakoutNPCBuild does.
            mUIBreakoutFly.InitData();
        }
        // Same as the top-line block above, but for the mid line.
        if (NPCOut2 || Input.GetKeyDown(KeyCode.Keypad2))
        {
            NPCOut2 = false;
            InvadeProxy.InvadeData.MapEnemyData data = new InvadeProxy.InvadeData.MapEnemyData();
            if (Game.GetTimeManager() == null)
            {
                data.SetBronTime(1);
            }
            else
            {
                data.SetBronTime((uint)Game.GetTimeManager().serverTime);
            }
            data.SetDieTime((uint)data.GetBronTime + (uint)SetTime);
            data.SetAliveCount(1);
            data.SetWaveidx(bo);
            bo++;
            SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine.mid, data);

            mUIBreakoutFly.InitData();
        }
        // Same again for the bot line.
        if (NPCOut3 || Input.GetKeyDown(KeyCode.Keypad3))
        {
            NPCOut3 = false;
            InvadeProxy.InvadeData.MapEnemyData data = new InvadeProxy.InvadeData.MapEnemyData();
            if (Game.GetTimeManager() == null)
            {
                data.SetBronTime(1);
            }
            else
            {
                data.SetBronTime((uint)Game.GetTimeManager().serverTime);
            }
            data.SetDieTime((uint)data.GetBronTime + (uint)SetTime);
            data.SetAliveCount(1);
            data.SetWaveidx(bo);
            bo++;
            SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine.bot, data);

            mUIBreakoutFly.InitData();
        }

        // The compound assignment changes MainSceneHp before the call, so AppHp receives the new
        // value and clamps it. For example, 0.95 becomes 1.05 and is clamped back to 1.
        if (Input.GetKeyDown(KeyCode.KeypadPlus))
        {
            AppHp(MainSceneHp += 0.1f);
        }

        if (Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            AppHp(MainSceneHp -= 0.1f);
        }

        // Keypad 8 and 9 force the win and lose sequences, and keypad 5 runs Test; they are local
        // triggers with no server request.
        if (Input.GetKeyDown(KeyCode.Keypad8))
        {
            BreakoutWin();
        }
        if (Input.GetKeyDown(KeyCode.Keypad9))
        {
            BreakoutLost(0);
        }

        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            Test();
        }

        // The slider and its label are cached only in InitData, so nothing here runs until
        // InitData has run once.
        if (mUISlider != null && mUISliderLabel != null)
        {
            if (mStarT != null)
            {
                // The star marker is hidden once health is exactly 0.
                mStarT.enabled = (MainSceneHp > 0.0f);
            }

            // Drains gradually. For example, with UISliderSign 0.5 the slider falls from 0.8 to
            // 0.6 in 0.4 s. The step is not clamped to the target, so the slider can dip just
            // below it, and the next frame's else-if branch snaps it back up. The label rounds up,
            // so 0.601 shows 61%.
            if (mUISlider.value > MainSceneHp)
            {
                mUISlider.value -= UISliderSign * Time.deltaTime;
                mUISliderLabel.text = string.Format("[b]{0}%", Math.Ceiling(mUISlider.value * 100));

                // Reached on the frame the decrement first takes the slider to zero or below; once
                // the slider equals a zero target, this branch stops running.
                if (mUISlider.value <= 0)
                {
                    Fail();
                }
            }
            else if (mUISlider.value < MainSceneHp)
            {
                // Rises are not animated: the slider jumps straight to the target.
                mUISlider.value = MainSceneHp;
                mUISliderLabel.text = string.Format("[b]{0}%", Math.Ceiling(mUISlider.value * 100));
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Entry point for newly spawned waves; ignored while IsOpen is true. Only the first list
    /// entry's wave index is used for the banner and the born sound. ExtraShow 1 or 2 picks one of
    /// two boss banners; any other value shows none but still plays the sound. After every entry
    /// has been spawned, the fly effect, wave timer and friend count are refreshed.
    /// </summary>
    public void BreakoutNPCBuild(List<SelfMapEnemyData> list)
    {
        if (IsOpen)
        {
            return;
        }

        Game.GetAudioManager().PlayUIAudio(700045);

        if (list.Count > 0)
        {
            if (DBStore.instance.BarbarianDic().ContainsKey(list[0].MapEnemyData.GetWaveidx))
            {
                if (DBStore.instance.BarbarianDic()[list[0].MapEnemyData.GetWaveidx].ExtraShow == 1)
                {
                    mUIBreakoutBossFly.Clone(Game.GetLanguageByKey("Barbarian00027"));
                }
                else if (DBStore.instance.BarbarianDic()[list[0].MapEnemyData.GetWaveidx].ExtraShow == 2)
                {
                    mUIBreakoutBossFly.Clone(Game.GetLanguageByKey("Barbarian00028"));
                }

                Game.GetAudioManager().PlayUIAudio(DBStore.instance.BarbarianDic()[list[0].MapEnemyData.GetWaveidx].BornSound, DBStore.instance.BarbarianDic()[list[0].MapEnemyData.GetWaveidx].BornSoundDelay);
            }
        }

        // Each entry goes through SetBattleLineFormDic, which clones the template, stores the
        // record and refreshes the board once per entry.
        list.ForEach(x =>
        {
            SetBattleLineFormDic(x.line, x.MapEnemyData);
        });

        mUIBreakoutFly.InitData();
        InitDataBoardOutTime();
        InitDataPlayerNum();
    }

    /// <summary>
    /// Re-sends fresh server data to clones that already exist, matched by line and wave index.
    /// Unknown wave indexes are only logged and never spawned here, so a wave must arrive through
    /// BreakoutNPCBuild or InitData first.
    /// </summary>
    public void BreakoutNPCInit(List<SelfMapEnemyData> list)
    {
        if (IsOpen)
        {
            return;
        }

        list.ForEach(x =>
        {
            if (mAllMonsterList[x.line].ContainsKey(x.MapEnemyData.GetWaveidx))
            {
                mAllMonsterList[x.line][x.MapEnemyData.GetWaveidx].obj.GetComponent<UIMoveCars>().InitData(x.line, x.MapEnemyData);
            }
            else
            {
                Debug.LogError("data.MapEnemyData.GetWaveidx Error = " + x.MapEnemyData.GetWaveidx);
            }
        });
    }

    /// <summary>
    /// Removes finished waves. The die sound is taken from the first entry only, because entries
    /// that end together share one sound. The incoming line is cast through int to BattleLine, so
    /// its numeric values must match that enum.
    /// </summary>
    public void BreakoutNPCDie(List<InvadeWaveInfoBoom> list)
    {
        if (IsOpen)
        {
            return;
        }
        //同时结束敌人的时间一样
        if (list.Count > 0 && DBStore.instance.BarbarianDic().ContainsKey((int)list[0].waveid))
        {
            Game.GetAudioManager().PlayUIAudio(DBStore.instance.BarbarianDic()[(int)list[0].waveid].DieSound);
        }

        list.ForEach(x =>
        {
            if (mAllMonsterList.ContainsKey((InvadeProxy.InvadeData.BattleLine)(int)x.line))
            {
                if (mAllMonsterList[(InvadeProxy.InvadeData.BattleLine)(int)x.line].ContainsKey((int)x.waveid))
                {
                    // Matches the open info panel by both route and wave index, because the same
                    // wave index can exist on different lines.
                    if (mNowChooseEnemyData != null && (int)(mNowChooseEnemyData.Route) == (int)x.line && mNowChooseEnemyData.mMapEnemyData.GetWaveidx == x.waveid)
                    {
                        CloseNPCWnd();
                    }
                    // OverMove looks up the record by the clone's own Route and its name-parsed
                    // index. Remove on the next line returns false without throwing if that key is
                    // already gone.
                    OverMove(mAllMonsterList[(InvadeProxy.InvadeData.BattleLine)(int)x.line][(int)x.waveid].obj);
                    mAllMonsterList[(InvadeProxy.InvadeData.BattleLine)(int)x.line].Remove((int)x.waveid);
                }
                else
                {
                    Debug.LogError("data.MapEnemyData.GetWaveidx Error = " + x.waveid);
                }
            }
            else
            {
                Debug.LogWarning("BattleLine Error = " + x.line);
            }
        });
    }

    /// <summary>
    /// Turns city health into a fraction and passes it to AppHp with effects, e.g. 450 of 1000
    /// gives 0.45, which shows smoke without fire and an orange star. A missing proxy or a zero max
    /// health is skipped rather than divided by.
    /// </summary>
    public void BreakoutGetHurt()
    {
        if (IsOpen)
        {
            return;
        }

        if (mInvadeProxy == null || mInvadeProxy.GetInvadeData == null || mInvadeProxy.GetInvadeData.GetCityMaxHp == 0)
        {
            return;
        }
        // The cast to float makes the division fractional; with integer division every value below
        // max would become 0.
        AppHp(mInvadeProxy.GetInvadeData.GetCityHp / (float)mInvadeProxy.GetInvadeData.GetCityMaxHp);
    }

    /// <summary>
    /// Clears the field, closes the NPC panel and puts out the house effects, then lets the camera
    /// be dragged again before reporting a win with 0 to InitShowFinishFlag.
    /// </summary>
    public void BreakoutWin()
    {
        if (IsOpen)
        {
            return;
        }

        ClearData();
        CloseNPCWnd();

        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/House/Smoke").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/House/Fire").gameObject.SetActive(false);

        mUIBreakoutMove.isCanDrag = true;

        if (mInvadeProxy == null)
        {
            return;
        }
        mInvadeProxy.GetInvadeData.InitShowFinishFlag(true, 0);
    }

    uint bo = 0;
    uint LostTime = 0;
    /// <summary>
    /// Starts the lose sequence. Dragging is locked, and a TweenPosition added to the camera pans
    /// it back to (Left, Down) over 0.5 s. Lost then runs from the tween's finish callback. flo is
    /// kept in LostTime because the callback takes no arguments.
    /// </summary>
    public void BreakoutLost(uint flo)
    {
        if (IsOpen)
        {
            return;
        }

        ClearData();
        CloseNPCWnd();

        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/House/Smoke").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/House/Fire").gameObject.SetActive(false);

        mUIBreakoutMove.isCanDrag = false;

        TweenPosition tweenPosition = mUIBreakoutMove.MainCamera.AddComponent<TweenPosition>();
        tweenPosition.from = mUIBreakoutMove.MainCamera.transform.localPosition;
        tweenPosition.to = new Vector3(mUIBreakoutMove.Left, mUIBreakoutMove.Down, 0);
        tweenPosition.duration = 0.5f;
        LostTime = flo;
        EventDelegate del = new EventDelegate();

        del.target = this;
        // The callback is bound by method name as a string, so renaming Lost silently stops the
        // lose sequence after the pan.
        del.methodName = "Lost";
        tweenPosition.onFinished.Add(del);
    }

    /// <summary>
    /// Runs after the camera pan ends. It swaps in the destroyed-house sprites, replays the shake
    /// and colour tweens, and spawns a copy of the Duang object under NPCList that is destroyed
    /// after 2 s. Only then does it report the loss with the stored LostTime.
    /// </summary>
    void Lost()
    {
        mHouse.spriteName = "SG2_UI_NM_FX";
        mHouseAn.spriteName = "SG2_UI_NM_FXshadow";

        mHouse.MakePixelPerfect();
        mHouseAn.MakePixelPerfect();

        mCameraShake.enabled = true;
        mCameraShake.tweenFactor = 0;
        mCameraShake.PlayForward();

        TweenColor color = mHouse.GetComponent<TweenColor>();
        color.ResetToBeginning();
        color.PlayForward();

        // The copy takes the template's local position and scale after reparenting, so it appears
        // where the template sits even though its parent changes.
        GameObject obj = Instantiate(Duang) as GameObject;
        obj.transform.parent = NPCList.transform;
        obj.transform.localPosition = Duang.transform.localPosition;
        obj.transform.localScale = Duang.transform.localScale;
        obj.gameObject.SetActive(true);
        Destroy(obj, 2.0f);

        if (mInvadeProxy == null)
        {
            return;
        }
        mInvadeProxy.GetInvadeData.InitShowFinishFlag(false, (int)LostTime);
    }

    /// <summary>
    /// Refreshes the buff panel from the proxy; ignored while IsOpen is true or before the proxy
    /// and panel exist.
    /// </summary>
    public void BreakoutLumber()
    {
        if (IsOpen)
        {
            return;
        }

        if (mInvadeProxy == null || mUIBreakoutBuff == null)
        {
            return;
        }

        mUIBreakoutBuff.InitData(mInvadeProxy);
    }

    /// <summary>
    /// Restarts the wave countdown when the server changes the times; ignored while IsOpen is true.
    /// </summary>
    public void BreakoutTimesChange()
    {
        if (IsOpen)
        {
            return;
        }
        InitDataBoardOutTime();
    }

    /// <summary>
    /// When true, the Breakout* handlers and the lumber, home and enemy buttons do nothing.
    /// BreakoutTimesStateChange sets it for the close and underway states, and InitData clears it.
    /// </summary>
    bool IsOpen = false;
    GameObject mBuff = null;
    UILabel mLabelLumber = null;
    UILabel mLabelLumberTime = null;
    UILabel mLessTime = null;
    /// <summary>
    /// Guards the InvokeRepeating of oneOneRun so that entering the close state again does not
    /// schedule a second one-second timer.
    /// </summary>
    bool startLesstime = false;
    /// <summary>
    /// Server time, in seconds, at which the closed-state countdown ends; oneOneRun shows the
    /// difference from the current server time.
    /// </summary>
    double OverTime = 0;

    /// <summary>
    /// Chooses the layout from the server's invade state. In the close state it shows the result
    /// banner and a countdown to the next opening. In the underway state it requests basic info,
    /// and the answer reaches InitData through AckInvadeBasicInfo. With no proxy it builds directly
    /// through InitData. Any other state leaves IsOpen and the layout unchanged.
    /// </summary>
    public void BreakoutTimesStateChange()
    {
        if (mInvadeProxy == null)
        {
            mInvadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
        }

        if (mState == null)
        {
            mState = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/State").gameObject;
        }

        // Hidden first so that only the close branch below shows it.
        GameObject Close = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/State/Close").gameObject;
        Close.gameObject.SetActive(false);

        if (mOutTime == null)
        {
            mOutTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Top/Time");
        }

        if (mOutTimeNum == null)
        {
            mOutTimeNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Num");
        }

        if (mInvadeProxy != null)
        {
            switch (mInvadeProxy.GetInvadeData.GetInvadeState)
            {
                case InvadeProxy.InvadeData.InvadeState.close:
                    {
                        IsOpen = true;

                        mState.gameObject.SetActive(true);
                        Close.gameObject.SetActive(true);

                        UILabel sign = PublicFunction.GetComponentByLocalPath<UILabel>(Close.gameObject, "TopLeft/sign");

                        // A positive remaining castle health selects one message and gradient;
                        // otherwise the message is filled with the number of waves killed.
                        if (mInvadeProxy.GetInvadeData.GetOverCastlehp > 0)
                        {
                            sign.text = Game.GetLanguageByKey("Barbarian00025");
                            sign.gradientTop = new Color(202f / 255f, 1f, 246f / 255f);
                            sign.gradientBottom = new Color(24f / 255f, 1f, 0.8f);
                        }
                        else
                        {
                            sign.text = string.Format(Game.GetLanguageByKey("Barbarian00024"), mInvadeProxy.GetInvadeData.GetOverKillWave);
                            sign.gradientTop = new Color(1f, 237f / 255f, 176f / 255f);
                            sign.gradientBottom = new Color(1f, 138f / 255f, 12f / 255f);
                        }

                        // Clears spawned enemies and hides the slider, timer and wave number while
                        // the event is closed.
                        ClearData();

                        BarbarianBase mBarbarianBase = DBStore.instance.getBarbarianBase(21);
                        int Num = DBStore.instance.getBarbarianBase(22).Value[0];

                        // The countdown target comes from config rows 21 and 22 through
                        // CommonDefine.DataTimeInDelayedS. When the server remaining time modulo
                        // one day (86400 s) is larger than row 22's first value, the same
                        // calculation starts one day later. For example, a remainder of 50000
                        // against 40000 uses serverTime + 86400.
                        if (Game.GetTimeManager().serverRemainTime() % (24 * 3600) > Num)
                        {
                            OverTime = CommonDefine.DataTimeInDelayedS(Game.GetTimeManager().serverTime + (24 * 3600), mBarbarianBase.Value, DBStore.instance.getBarbarianBase(22).Value[0]);
                        }
                        else
                        {
                            OverTime = CommonDefine.DataTimeInDelayedS(Game.GetTimeManager().serverTime, mBarbarianBase.Value, DBStore.instance.getBarbarianBase(22).Value[0]);
                        }

                        // The first close-state entry caches the label and starts a one-second
                        // repeating update from now; later entries reuse both.
                        if (!startLesstime)
                        {
                            mLessTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/State/Close/LessTime");
                            startLesstime = true;
                            InvokeRepeating("oneOneRun", 0f, 1f);
                        }
                        // oneOneRun only writes while time remains, so a target already in the
                        // past is shown as zero here instead.
                        if (OverTime - Game.GetTimeManager().serverTime <= 0)
                        {
                            mLessTime.text = PublicFunction.TransTimeSecondIntToStringWithDay(0);
                        }
                    }
                    break;
                case InvadeProxy.InvadeData.InvadeState.underway:
                    {
                        // Updates stay blocked until the basic-info answer arrives and InitData
                        // clears IsOpen.
                        IsOpen = true;
                        mInvadeProxy.SendInvadeBasicInfo();
                    }
                    break;
            }
        }
        else
        {
            InitData();
        }
    }

    /// <summary>
    /// Called every second once the close state has been entered; while time remains it writes the
    /// remaining seconds as a day-aware string. It is never cancelled, so it keeps running after
    /// the state changes, but it writes nothing once the target has passed.
    /// </summary>
    private void oneOneRun()
    {
        if (OverTime > 0 && mLessTime != null && OverTime - Game.GetTimeManager().serverTime > 0)
        {
            mLessTime.text = PublicFunction.TransTimeSecondIntToStringWithDay(OverTime - Game.GetTimeManager().serverTime);
        }
    }

    /// <summary>
    /// Resets the field to empty. It hides the slider, timer and wave number, recreates the three
    /// line dictionaries, recomputes the board (which hides every count label, since all are zero),
    /// refreshes the buff panel and destroys every child of NPCList, which includes enemy clones
    /// and any Duang copies.
    /// </summary>
    void ClearData()
    {
        PublicFunction.GetComponentByLocalPath<UISlider>(gameObject, "PanelBg/Move/Schedule").gameObject.SetActive(false);

        if (mOutTime != null)
        {
            mOutTime.gameObject.SetActive(false);
        }

        if (mOutTimeNum != null)
        {
            mOutTimeNum.text = null;
        }

        // The keys are recreated rather than left missing, so later lookups by line still find an
        // empty dictionary instead of throwing.
        mAllMonsterList.Clear();
        mAllMonsterList[InvadeProxy.InvadeData.BattleLine.top] = new Dictionary<int, SelfMapEnemyData>();
        mAllMonsterList[InvadeProxy.InvadeData.BattleLine.mid] = new Dictionary<int, SelfMapEnemyData>();
        mAllMonsterList[InvadeProxy.InvadeData.BattleLine.bot] = new Dictionary<int, SelfMapEnemyData>();

        InitDataBoard();
        if (mUIBreakoutBuff != null && mInvadeProxy != null)
        {
            mUIBreakoutBuff.InitData(mInvadeProxy);
        }
        PublicFunction.DestoryTargeAllChildren(NPCList);
    }

    public void BreakoutNPCNumChange()
    {
        InitDataPlayerNum();
    }

    /// <summary>
    /// Answer to the wave-info request sent when an enemy is clicked; it opens the NPC panel
    /// without the lumber section.
    /// </summary>
    public void AckInvadeWaveInfo()
    {
        if (mInvadeProxy != null)
        {
            ShowNPC(mInvadeProxy.GetInvadeData.GetListEnemyDataList);
        }
    }

    /// <summary>
    /// Answer to the event-info request sent from BtnShowLumber; it opens the same panel with the
    /// lumber section shown.
    /// </summary>
    public void AckInvadeEventInfo()
    {
        ShowNPC(mInvadeProxy.GetInvadeData.GetEventInfoList, true);
    }

    /// <summary>
    /// Only builds the field while IsOpen is true. Because InitData clears the flag, repeated
    /// answers after the first are ignored until the state is entered again.
    /// </summary>
    public void AckInvadeBasicInfo()
    {
        if (IsOpen)
        {
            InitData();
        }
    }

    /// <summary>
    /// Pairs award i with object i, taking its world position as the fly start at a fixed scale of
    /// 0.75. obj must have at least as many entries as the award list, which ChooseGift arranges by
    /// adding only item slots whose names are below the award count.
    /// </summary>
    void RecyclingListRef(List<IDCount> recycleSoulList, List<GameObject> obj)
    {
        itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
            collect.tid = (uint)recycleSoulList[i].id;
            collect.pos = obj[i].transform.position;
            collect.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            collect.type = 0;
            collect.count = recycleSoulList[i].count;
            itemCoinCollect.collects.Add(collect);
        }


        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;

    }

    /// <summary>
    /// Reply to a claim. If the gift panel is open, the selected tier is redrawn with its new
    /// status and the tier's items are handed to RecyclingProxy to fly into the bag. The badge is
    /// refreshed in either case.
    /// </summary>
    public void AckInvadeGetFightAward()
    {
        if (PanelGift.gameObject.activeSelf)
        {
            ShowGift(nowchoose);

            RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

            if (mRecyclingProxy != null && itemCoinCollect != null)
            {
                mRecyclingProxy.SetFlyGift(itemCoinCollect);
            }
        }

        AckInvadeFightAwardStatus();
    }

    /// <summary>
    /// The badge on the gift button is lit whenever at least one tier can be claimed.
    /// </summary>
    public void AckInvadeFightAwardStatus()
    {
        PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/TopLeft/GiftButton/Case").enabled = InvadeFightCanGetReward();
    }

    /// <summary>
    /// YesGet marks a tier that is ready to claim (ChooseGift shows the GetGift button for it), so
    /// the check returns true on the first such tier and false for an empty dictionary.
    /// </summary>
    public bool InvadeFightCanGetReward()
    {
        foreach (InvadeProxy.InvadeData.FightAwardEnum var in mInvadeProxy.GetInvadeData.GetFightAwardDic.Values)
        {
            if (var == InvadeProxy.InvadeData.FightAwardEnum.YesGet)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the running field from the proxy. It clears IsOpen, caches the scene objects by path,
    /// applies the city health without effects, syncs the slider directly so Update does not
    /// animate from an old value, spawns every enemy listed per line, and then refreshes the board,
    /// friend count, wave timer and buffs. Spawning and most of the other methods depend on the
    /// references cached here.
    /// </summary>
    public void InitData()
    {
        IsOpen = false;

        mInvadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;

        if (mState == null)
        {
            mState = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/State").gameObject;
        }
        mState.gameObject.SetActive(false);

        // These objects serve as templates: Clone instantiates NPCObj1, 2 and 3 for the top, mid
        // and bot lines, and Lost instantiates Duang.
        Duang = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Duang").gameObject;
        NPCObj1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/1").gameObject;
        NPCObj2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/2").gameObject;
        NPCObj3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/3").gameObject;
        NPCList = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/List").gameObject;

        mUISlider = PublicFunction.GetComponentByLocalPath<UISlider>(gameObject, "PanelBg/Move/Schedule");
        mUISliderLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Move/Schedule/SliderLabel");
        mCameraShake = PublicFunction.GetComponentByLocalPath<TweenPosition>(gameObject, "PanelBg/Move/GameObject");
        mHouse = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/Move/House");
        mHouseAn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/Move/House/An");

        mPanelNPC = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelNPC").gameObject;
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelNPC/popPanel/PanelShow/Items");
        mOutNPC = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/GameObject/MainCamera/popPanel/OutNPC").gameObject;

        // Replacing the dictionaries drops the old records but does not destroy their clones;
        // ClearData is the path that also destroys them.
        mAllMonsterList[InvadeProxy.InvadeData.BattleLine.top] = new Dictionary<int, SelfMapEnemyData>();
        mAllMonsterList[InvadeProxy.InvadeData.BattleLine.mid] = new Dictionary<int, SelfMapEnemyData>();
        mAllMonsterList[InvadeProxy.InvadeData.BattleLine.bot] = new Dictionary<int, SelfMapEnemyData>();

        // With no proxy only the empty board is drawn, and the slider, timer and enemies stay as
        // they were.
        if (mInvadeProxy == null)
        {
            InitDataBoard();
            return;
        }

        // The true argument skips the sound, shake and tint, so opening the window does not play a
        // hit effect. A zero max keeps the previous MainSceneHp and only logs.
        if (mInvadeProxy.GetInvadeData.GetCityMaxHp > 0)
        {
            AppHp(mInvadeProxy.GetInvadeData.GetCityHp / (float)mInvadeProxy.GetInvadeData.GetCityMaxHp, true);
        }
        else
        {
            Debug.LogWarning("Max = " + mInvadeProxy.GetInvadeData.GetCityMaxHp);
        }
        mUISlider.gameObject.SetActive(true);
        mUISlider.value = MainSceneHp;
        mUISliderLabel.text = string.Format("[b]{0}%", Math.Ceiling(mUISlider.value * 100));

        SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine.top);
        SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine.mid);
        SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine.bot);

        InitDataBoard();
        InitDataPlayerNum();
        InitDataBoardOutTime();

        if (mInvadeProxy == null || mUIBreakoutBuff == null)
        {
            return;
        }
        mUIBreakoutBuff.InitData(mInvadeProxy);
    }

    /// <summary>
    /// Spawns every enemy the proxy lists for one line; a line missing from the proxy's dictionary
    /// spawns nothing.
    /// </summary>
    void SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine line)
    {
        if (mInvadeProxy.GetInvadeData.GetMapEnemyDataDic.ContainsKey(line))
        {
            mInvadeProxy.GetInvadeData.GetMapEnemyDataDic[line].ForEach(x =>
            {
                SetBattleLineFormDic(line, x);
            });
        }
    }

    /// <summary>
    /// Spawns one enemy: it clones the line's template, initialises its mover with the line and
    /// data, and stores the record under the wave index. A second data item with the same wave
    /// index replaces the stored record, and the earlier clone stays under NPCList. The board is
    /// recomputed after every single spawn.
    /// </summary>
    void SetBattleLineFormDic(InvadeProxy.InvadeData.BattleLine line, InvadeProxy.InvadeData.MapEnemyData data)
    {
        SelfMapEnemyData mSelfMapEnemyData = new SelfMapEnemyData();
        mSelfMapEnemyData.MapEnemyData = data;
        mSelfMapEnemyData.line = line;
        mSelfMapEnemyData.obj = Clone(line, data);
        mSelfMapEnemyData.obj.GetComponent<UIMoveCars>().InitData(line, data);
        mAllMonsterList[line][data.GetWaveidx] = mSelfMapEnemyData;

        InitDataBoard();
    }

    #region 测试函数

    public GameObject Testobj = null;
    public float Testfl1;

    /// <summary>
    /// Preview aid for the tweens under Testobj. For each tween, it reads a number from the
    /// grandparent's name, or from the parent's name if that gives 0. TryParse leaves 0 when a name
    /// is not numeric. It then sets every tween to Testfl1 and logs Testfl1 minus 0.1 per step,
    /// e.g. 0.5 and step 3 log 0.2.
    /// </summary>
    public void Test()
    {

        TweenPosition[] box = Testobj.gameObject.GetComponentsInChildren<TweenPosition>(true);
        foreach (TweenPosition b in box)
        {
            int i = 0;
            int.TryParse(b.transform.parent.parent.name, out i);
            if (i == 0)
            {
                int.TryParse(b.transform.parent.name, out i);
            }

            b.tweenFactor = Testfl1;
            Debug.Log(b.name + " = " + (Testfl1 - (0.1f * i)));
            b.PlayForward();
        }
    }

    #endregion

    /// <summary>
    /// Sums alive counts per line into the labels Data1, Data2 and Data3 for top, mid and bot; for
    /// example, top waves with 3 and 2 alive show "[b]5". The whole board is shown only while the
    /// invade state is underway.
    /// </summary>
    public void InitDataBoard()
    {
        GameObject Board = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/TopLeft/Board").gameObject;
        {
            UILabel Boardtext = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Board/Data1");
            if (Boardtext != null)
            {
                int smax = 0;
                // The dictionary values are copied into a List only so that ForEach can be used;
                // the sum is the same as a plain loop.
                new List<SelfMapEnemyData>(mAllMonsterList[InvadeProxy.InvadeData.BattleLine.top].Values).ForEach(x =>
                    {
                        smax += x.MapEnemyData.GetAliveCount;
                    });
                SetBoardtext(Boardtext, smax);
            }
        }

        {
            UILabel Boardtext = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Board/Data2");
            if (Boardtext != null)
            {
                int smax = 0;
                new List<SelfMapEnemyData>(mAllMonsterList[InvadeProxy.InvadeData.BattleLine.mid].Values).ForEach(x =>
                    {
                        smax += x.MapEnemyData.GetAliveCount;
                    });
                SetBoardtext(Boardtext, smax);
            }
        }

        {
            UILabel Boardtext = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Board/Data3");
            if (Boardtext != null)
            {
                int smax = 0;
                new List<SelfMapEnemyData>(mAllMonsterList[InvadeProxy.InvadeData.BattleLine.bot].Values).ForEach(x =>
                {
                    smax += x.MapEnemyData.GetAliveCount;
                });
                SetBoardtext(Boardtext, smax);
            }
        }

        if (mInvadeProxy != null && mInvadeProxy.GetInvadeData != null)
        {
            Board.SetActive(mInvadeProxy.GetInvadeData.GetInvadeState == InvadeProxy.InvadeData.InvadeState.underway);
        }
    }

    /// <summary>
    /// Replays the label's position tween from the start on every update, so each change pops, and
    /// hides the label when the count is 0.
    /// </summary>
    void SetBoardtext(UILabel Boardtext, int smax)
    {
        Boardtext.text = string.Format("[b]{0}", smax);

        TweenPosition position = Boardtext.GetComponent<TweenPosition>();
        position.ResetToBeginning();
        position.PlayForward();
        Boardtext.gameObject.SetActive(smax > 0);
    }

    UILabel mOutTime = null;
    UILabel mOutTimeNum = null;
    /// <summary>
    /// Whole seconds until the next wave, never below 0.
    /// </summary>
    int mIntOutTime = 0;

    /// <summary>
    /// Shows "current wave of total", where the total is the number of rows in BarbarianDic, and
    /// restarts the one-second countdown. When the current wave index has reached that total, the
    /// timer label is hidden and the countdown is not restarted.
    /// </summary>
    public void InitDataBoardOutTime()
    {
        if (mInvadeProxy == null)
        {
            return;
        }

        if (mOutTime == null)
        {
            mOutTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Top/Time");
        }

        if (mOutTimeNum == null)
        {
            mOutTimeNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TopLeft/Num");
        }

        mOutTimeNum.text = string.Format(Game.GetLanguageByKey("Barbarian00003"), mInvadeProxy.GetInvadeData.GetCurrWaveIndex, DBStore.instance.BarbarianDic().Count);
        mIntOutTime = mInvadeProxy.GetInvadeData.GetNextTime - (int)Game.GetTimeManager().serverTime + 2;
        if (mIntOutTime <= 0)
        {
            mIntOutTime = 0;
        }

        // Only OneDoBoardOutTime is cancelled, so the closed-state countdown "oneOneRun" keeps
        // running.
        CancelInvoke("OneDoBoardOutTime");

        if (mInvadeProxy.GetInvadeData.GetCurrWaveIndex >= DBStore.instance.BarbarianDic().Count)
        {
            mOutTime.gameObject.SetActive(false);
        }
        else
        {
            mOutTime.gameObject.SetActive(true);
            InvokeRepeating("OneDoBoardOutTime", 0, 1f);
        }
    }

    /// <summary>
    /// Called each second by InvokeRepeating; it recomputes the seconds left from GetNextTime and
    /// the current server time, clamps them at 0 and formats them with
    /// TransTimeSecondIntToStringRemoveHour.
    /// </summary>
    void OneDoBoardOutTime()
    {
        if (mInvadeProxy == null || mOutTime == null)
        {
            return;
        }

        mIntOutTime = mInvadeProxy.GetInvadeData.GetNextTime - (int)Game.GetTimeManager().serverTime;
        if (mIntOutTime <= 0)
        {
            mIntOutTime = 0;
        }
        mOutTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(mIntOutTime));
    }

    /// <summary>
    /// Writes the proxy's friend count onto the label by the house.
    /// </summary>
    public void InitDataPlayerNum()
    {
        if (mInvadeProxy == null)
        {
            return;
        }

        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Move/Schedule/Home/Num").text = string.Format("[b]{0}", mInvadeProxy.GetInvadeData.GetFriendNum);
    }

    /// <summary>
    /// Instantiates the template for the line under NPCList and names the clone after the wave
    /// index, which OverMove later parses back. Children named "0" to "9" are enemy units. Unit j
    /// is activated when j is below the table's Amount, and its busf and buss tweens, and their
    /// first children's tweens, gain j × Pace of delay so the units set off one after another. For
    /// example, Pace 1.5 and Amount 4 activate units 0–3 with extra delays of 0, 1.5, 3 and 4.5 s.
    /// </summary>
    GameObject Clone(InvadeProxy.InvadeData.BattleLine Route, InvadeProxy.InvadeData.MapEnemyData data)
    {
        GameObject NPC = null;

        // An unknown line logs an error and returns null, and the caller does not check for null.
        if (Route == InvadeProxy.InvadeData.BattleLine.top)
        {
            NPC = NPCObj1;
        }
        else if (Route == InvadeProxy.InvadeData.BattleLine.mid)
        {
            NPC = NPCObj2;
        }
        else if (Route == InvadeProxy.InvadeData.BattleLine.bot)
        {
            NPC = NPCObj3;
        }
        else
        {
            Debug.LogError("Route Error = " + Route);
            return null;
        }

        GameObject npc = Instantiate(NPC) as GameObject;
        npc.name = data.GetWaveidx.ToString();
        npc.transform.parent = NPCList.transform;
        npc.transform.localPosition = Vector3.zero;
        npc.transform.localScale = Vector3.one;

        // The table row keyed by wave index supplies Pace and Amount; units at or above Amount
        // keep the active state they have in the template.
        if (DBStore.instance.BarbarianDic().ContainsKey(data.GetWaveidx))
        {
            float mTime = DBStore.instance.BarbarianDic()[data.GetWaveidx].Pace;
            for (int j = 0; j < 10; j++)
            {
                Transform LineTran = npc.transform;
                for (int i = 0; i < LineTran.childCount; i++)
                {
                    if (LineTran.GetChild(i).name == j.ToString())
                    {
                        if (j <= DBStore.instance.BarbarianDic()[data.GetWaveidx].Amount - 1)
                        {
                            LineTran.GetChild(i).gameObject.SetActive(true);
                        }
                        PublicFunction.GetComponentByLocalPath<TweenPosition>(LineTran.GetChild(i).gameObject, "busf").delay += j * mTime;
                        PublicFunction.GetComponentByLocalPath<TweenPosition>(LineTran.GetChild(i).gameObject, "buss").delay += j * mTime;
                        PublicFunction.GetComponentByLocalPath<Transform>(LineTran.GetChild(i).gameObject, "busf").GetChild(0).GetComponent<TweenPosition>().delay += j * mTime;
                        PublicFunction.GetComponentByLocalPath<Transform>(LineTran.GetChild(i).gameObject, "buss").GetChild(0).GetComponent<TweenPosition>().delay += j * mTime;
                    }
                }
            }
        }
        else
        {
            // With no table row, a 3 s stagger is used and only units 0–2 are active; the other
            // units are switched off explicitly.
            float mTime = 3f;
            for (int j = 0; j < 10; j++)
            {
                Transform LineTran = npc.transform;
                for (int i = 0; i < LineTran.childCount; i++)
                {
                    if (LineTran.GetChild(i).name == j.ToString())
                    {
                        LineTran.GetChild(i).gameObject.SetActive(j <= 2);
                        PublicFunction.GetComponentByLocalPath<TweenPosition>(LineTran.GetChild(i).gameObject, "busf").delay += j * mTime;
                        PublicFunction.GetComponentByLocalPath<TweenPosition>(LineTran.GetChild(i).gameObject, "buss").delay += j * mTime;
                        PublicFunction.GetComponentByLocalPath<Transform>(LineTran.GetChild(i).gameObject, "busf").GetChild(0).GetComponent<TweenPosition>().delay += j * mTime;
                        PublicFunction.GetComponentByLocalPath<Transform>(LineTran.GetChild(i).gameObject, "buss").GetChild(0).GetComponent<TweenPosition>().delay += j * mTime;
                    }
                }
            }
            Debug.LogWarning("BarbarianDic have not " + data.GetWaveidx);
        }

        npc.gameObject.SetActive(true);

        return npc;
    }

    /// <summary>
    /// Removes one enemy clone: it drops the record found under the clone's Route and its name
    /// parsed as an int, recomputes the board and destroys the object. A missing record is only
    /// logged, and the object is still destroyed.
    /// </summary>
    public void OverMove(GameObject obj)
    {
        UIMoveCars car = obj.GetComponent<UIMoveCars>();
        // Relies on the name Clone gave the object, i.e. the wave index; a non-numeric name makes
        // int.Parse throw.
        int id = int.Parse(car.name);

        if (mAllMonsterList[car.Route].ContainsKey(id))
        {
            mAllMonsterList[car.Route].Remove(id);
        }
        else
        {
            Debug.LogWarning("mAllMonsterList is haven't " + id);
        }

        InitDataBoard();

        Destroy(obj);
    }

    /// <summary>
    /// Sets the target health, clamped to 0..1, and restyles the house. Below 0.3 it shows smoke
    /// and fire with a red star; below 0.6, smoke only with an orange star; otherwise neither, with
    /// a green star. For example, 0.25 lights the fire. The sprites are reset to the intact camp,
    /// which undoes Lost's swap. bol true stops before the sound, shake and tint.
    /// </summary>
    public void AppHp(float app, bool bol = false)
    {
        if (mStarT == null)
        {
            mStarT = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/Move/Schedule/StarT");
        }

        MainSceneHp = app;

        if (MainSceneHp <= 0)
        {
            MainSceneHp = 0;
        }

        if (MainSceneHp >= 1)
        {
            MainSceneHp = 1;
        }

        mHouse.spriteName = "SG2_UI_NM_camp";
        mHouseAn.spriteName = "SG2_UI_NM_campshadow";

        mHouse.MakePixelPerfect();
        mHouseAn.MakePixelPerfect();

        Transform Smoke = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/House/Smoke");
        Transform Fire = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Move/House/Fire");

        if (MainSceneHp < 0.3)
        {
            Smoke.gameObject.SetActive(true);
            Fire.gameObject.SetActive(true);
            mStarT.color = new Color(235f / 255f, 24f / 255f, 11f / 255f);
        }
        else if (MainSceneHp < 0.6)
        {
            Smoke.gameObject.SetActive(true);
            Fire.gameObject.SetActive(false);
            mStarT.color = new Color(1f, 132f / 255f, 57f / 255f);
        }
        else
        {
            Smoke.gameObject.SetActive(false);
            Fire.gameObject.SetActive(false);
            mStarT.color = new Color(125f / 255f, 227f / 255f, 91f / 255f);
        }

        // The scale is reset to 1.5 after MakePixelPerfect, which resizes the sprite to its source
        // pixels.
        mHouse.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

        if (bol)
        {
            return;
        }
        
        Game.GetAudioManager().PlayUIAudio(700046);

        mCameraShake.enabled = true;
        mCameraShake.tweenFactor = 0;
        mCameraShake.PlayForward();

        TweenColor color = mHouse.GetComponent<TweenColor>();
        color.ResetToBeginning();
        color.PlayForward();
    }

    /// <summary>
    /// Opens the shared NPC info panel. The list is stored even when it is empty, but an empty list
    /// leaves the panel as it was. bol shows the lumber section, which only the event-info answer
    /// asks for. Items are built through InitItemData, and their clicks go to DealClickUIButton.
    /// </summary>
    private void ShowNPC(List<InvadeProxy.InvadeData.ListEnemyData> list, bool bol = false)
    {
        mListEnemyData = list;

        if (mListEnemyData.Count <= 0)
        {
            return;
        }

        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelNPC/popPanel/Lumber").gameObject.SetActive(bol);

        mOutNPC.gameObject.SetActive(true);
        mPanelNPC.gameObject.SetActive(true);
        PublicFunction.SetPUIWrapContent(wrap, true, mListEnemyData.Count, 6, DealClickUIButton, InitItemData, 0);
    }

    /// <summary>
    /// index comes from the wrap content and must be within mListEnemyData, whose count was given
    /// to SetPUIWrapContent.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UIBreakoutNPCItem>().InitData(mListEnemyData[index]);
    }

    /// <summary>
    /// Confirmed leave while the event is underway. It re-enables the main-scene music flag, resets
    /// the remembered camera spot, plays the background music whose id is row 120 of the role table
    /// parsed as an int, swaps back to the main window and tells the server the player left.
    /// </summary>
    private void SendLeave()
    {
        MainScene.IsShowBackgroundMusic = true;

        mNowChooseVec = new Vector3(mUIBreakoutMove.Left, mUIBreakoutMove.Down, 0);
        int musicid = int.Parse(DBStore.instance.getRoleBase(120).Value);
        Game.GetAudioManager().PlayBackgroundMusic(musicid);

        Game.GetAudioManager().PlayUIAudio(700007);

        Game.GetUIManager().CloseWnd(PlayerBreakoutWnd.NAME, false);

        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        mInvadeProxy.SendInvadeLeave();
    }

    /// <summary>
    /// Single click dispatcher for every button, matched by the clicked object's exact name, so
    /// renaming a scene object breaks its button. The wrap items and the reward icons created in
    /// ChooseGift are routed here too.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            // During the underway state, leaving asks for confirmation and goes through SendLeave;
            // in other states the window closes at once without a leave request.
            if (mInvadeProxy.GetInvadeData.GetInvadeState == InvadeProxy.InvadeData.InvadeState.underway)
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Barbarian00013"), SendLeave);
            }
            else
            {
                mNowChooseVec = new Vector3(mUIBreakoutMove.Left, mUIBreakoutMove.Down, 0);
                Game.GetAudioManager().PlayUIAudio(700007);

                Game.GetUIManager().CloseWnd(PlayerBreakoutWnd.NAME, false);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);

                MainScene.IsShowBackgroundMusic = true;
                int musicid = int.Parse(DBStore.instance.getRoleBase(120).Value);
                Game.GetAudioManager().PlayBackgroundMusic(musicid);
            }

        }
        else if (clickBtn.name.Equals("RuleButton"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.BarbarianBreakout);
        }
        else if (clickBtn.name.Equals("RankingButton"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            Game.GetUIManager().OpenWnd(BarbarianBreakoutDetailesWnd.NAME, false, true, BarbarianBreakoutDetailesWnd.Type.KILLLIST);
            mInvadeProxy.SendInvadeFriendAndRank(2);
        }
        else if (clickBtn.name.Equals("Chat Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            ChatWndComponent.OpenChat();
        }
        else if (clickBtn.name.Equals("BtnShowLumber"))
        {
            // Ignored while IsOpen is true or when there is no buff. The camera target is
            // remembered, so a later reopening returns to this view.
            if (IsOpen)
            {
                return;
            }

            if (mInvadeProxy != null)
            {
                if (mInvadeProxy.GetInvadeData.GetBuffState == InvadeProxy.InvadeData.BuffState.none)
                {
                    return;
                }
                Game.GetAudioManager().PlayUIAudio(1001);

                mInvadeProxy.SendInvadeEventInfo();
                if (mUIBreakoutMove != null)
                {
                    mNowChooseVec = mUIBreakoutMove.targetVector3;
                }
            }
        }
        else if (clickBtn.name.Equals("BtnShowHome"))
        {
            if (IsOpen)
            {
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);

            Game.GetUIManager().OpenWnd(BarbarianBreakoutDetailesWnd.NAME, false, true, BarbarianBreakoutDetailesWnd.Type.FREND);
            mInvadeProxy.SendInvadeFriendAndRank(1);
        }
        else if (clickBtn.name.Equals("OnClick"))
        {
            // Ignored while IsOpen is true or during the roughly one-second debounce that Update
            // counts down.
            if (IsOpen)
            {
                return;
            }

            if (OnClickNPCSign > 0f)
            {
                return;
            }

            OnClickNPCSign = 1f;

            Game.GetAudioManager().PlayUIAudio(1001);

            // The clicked collider sits three levels below the enemy root that holds UIMoveCars,
            // so this depends on the prefab hierarchy.
            UIMoveCars sUIMoveCars = clickBtn.transform.parent.parent.parent.GetComponent<UIMoveCars>();
            if (sUIMoveCars != null)
            {
                if (mUIBreakoutMove != null)
                {
                    mNowChooseVec = mUIBreakoutMove.targetVector3;
                }

                mNowChooseEnemyData = sUIMoveCars;

                // Only one highlight is shown at a time: the previous enemy's case object is
                // hidden before the new one is shown.
                if (mChooseCase != null)
                {
                    mChooseCase.gameObject.SetActive(false);
                }
                mChooseCase = sUIMoveCars.mCase.gameObject;
                mChooseCase.SetActive(true);

                if (mInvadeProxy != null)
                {
                    // The reply comes back as AckInvadeWaveInfo, which fills and opens the NPC
                    // panel.
                    mInvadeProxy.SendInvadeWaveInfo((uint)sUIMoveCars.mMapEnemyData.GetWaveidx, (uint)sUIMoveCars.Route);
                }
            }
            else
            {
                Debug.LogWarning(string.Format("sUIMoveCars == null name = {0}", clickBtn.transform.parent.parent.name));
            }
        }
        else if (clickBtn.name.Equals("CloseOccupationData"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);

            CloseNPCWnd();
        }
        else if (clickBtn.name.Equals("Buff"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Only the target is set; mUIBreakoutMove moves the camera toward it.
            mUIBreakoutMove.targetVector3 = new Vector3(mUIBreakoutMove.Right, mUIBreakoutMove.Up, 0);
        }
        else if (clickBtn.name.Equals("OpenActBtn"))
        {
            if (mInvadeProxy != null)
            {
                // The open request is sent only after the player confirms the dialog.
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Barbarian00012"), delegate()
                {
                    mInvadeProxy.SendInvadeOpen();
                    Game.GetAudioManager().PlayUIAudio(700045);
                });
            }
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            int tid = clickBtn.GetComponent<UIIconManager>().tid;

            VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (mVIPProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                mVIPProxy.OpenTipById(tid);
            }
        }
        else if (clickBtn.name.Equals("GiftButton"))
        {
            // Opens the reward panel on the first tier.
            ShowGift(0);
        }
        else if (clickBtn.name.Equals("BtnCloseGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);

            PanelGift.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("GetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            // Claims the selected tier by its ChallengeNum; the reply is handled by
            // AckInvadeGetFightAward.
            mInvadeProxy.SendInvadeGetFightAward((uint)mBarbarianTimesAwardList[nowchoose].ChallengeNum);
        }
        else if (clickBtn.name.Equals("case1"))
        {
            // case1 to case5 select tiers 0 to 4 in the table's value order.
            ChooseGift(0);
        }
        else if (clickBtn.name.Equals("case2"))
        {
            ChooseGift(1);
        }
        else if (clickBtn.name.Equals("case3"))
        {
            ChooseGift(2);
        }
        else if (clickBtn.name.Equals("case4"))
        {
            ChooseGift(3);
        }
        else if (clickBtn.name.Equals("case5"))
        {
            ChooseGift(4);
        }
    }

    Transform PanelGift = null;
    /// <summary>
    /// Index of the selected tier in mBarbarianTimesAwardList; set only by ChooseGift.
    /// </summary>
    int nowchoose;
    GameObject mChooseCase;
    /// <summary>
    /// Rebuilt from BarbarianTimesAwardDic's values on every ChooseGift, so its order is the
    /// dictionary's enumeration order. ShowGift calls ChooseGift before reading it.
    /// </summary>
    List<BarbarianTimesAward> mBarbarianTimesAwardList;

    /// <summary>
    /// Fills and shows the reward panel: the fight count, the selected tier through ChooseGift, and
    /// each tier's threshold label Num/i. For each tier with a reported status, box i is updated:
    /// Get shows it with the "_1" sprite and no rotation, YesGet shows it rotating, and NoGet hides
    /// it.
    /// </summary>
    void ShowGift(int typ)
    {
        if (PanelGift == null)
        {
            PanelGift = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelGift");
        }

        Transform Num = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "Num");
        Transform Case = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "Case");

        PublicFunction.GetComponentByLocalPath<UILabel>(PanelGift.gameObject, "BetNum").text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Barbarian00034"), mInvadeProxy.GetInvadeData.GetFightNum);

        PanelGift.gameObject.SetActive(true);

        // Must come before the loop below, because ChooseGift is what fills
        // mBarbarianTimesAwardList.
        ChooseGift(typ);

        for (int i = 0; i < mBarbarianTimesAwardList.Count; i++)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(Num.gameObject, i.ToString()).text = string.Format(Game.GetLanguageByKey("ActiveRecruit1000010"), mBarbarianTimesAwardList[i].ChallengeNum);
            // A Case child's name only decides whether tier i is updated; the box that changes is
            // the Case child at position i.
            for (int j = 0; j < Case.childCount; j++)
            {
                // ShowGift drives box i's visibility and sprite from Case children named by index.
                // A tier the server has not yet reported is skipped, as ChooseGift checks
                // ContainsKey before the GetFightAwardDic[ChallengeNum] lookup.
                if (mBarbarianTimesAwardList.Count > int.Parse(Case.GetChild(j).name) && mBarbarianTimesAwardList[i].ChallengeNum == mBarbarianTimesAwardList[int.Parse(Case.GetChild(j).name)].ChallengeNum
                    && mInvadeProxy.GetInvadeData.GetFightAwardDic.ContainsKey(mBarbarianTimesAwardList[i].ChallengeNum))
                {
                    InvadeProxy.InvadeData.FightAwardEnum sta = mInvadeProxy.GetInvadeData.GetFightAwardDic[mBarbarianTimesAwardList[i].ChallengeNum];

                    if (sta == InvadeProxy.InvadeData.FightAwardEnum.Get)
                    {
                        Case.GetChild(i).gameObject.SetActive(true);
                        UISprite Gift = PublicFunction.GetComponentByLocalPath<UISprite>(Case.GetChild(i).gameObject, "Gift");
                        Gift.spriteName = string.Format("Sanguo_UI_BFuben_iconbox{0}_1", i);
                        Gift.MakePixelPerfect();
                        Gift.GetComponent<TweenRotation>().enabled = false;
                    }
                    else if (sta == InvadeProxy.InvadeData.FightAwardEnum.YesGet)
                    {
                        Case.GetChild(i).gameObject.SetActive(true);
                        UISprite Gift = PublicFunction.GetComponentByLocalPath<UISprite>(Case.GetChild(i).gameObject, "Gift");
                        Gift.spriteName = string.Format("Sanguo_UI_BFuben_iconbox{0}", i);
                        Gift.MakePixelPerfect();
                        Gift.GetComponent<TweenRotation>().enabled = true;

                    }
                    else if (sta == InvadeProxy.InvadeData.FightAwardEnum.NoGet)
                    {
                        Case.GetChild(i).gameObject.SetActive(false);
                        UISprite Gift = PublicFunction.GetComponentByLocalPath<UISprite>(Case.GetChild(i).gameObject, "Gift");
                        Gift.spriteName = string.Format("Sanguo_UI_BFuben_iconbox{0}", i);
                        Gift.MakePixelPerfect();
                        Gift.GetComponent<TweenRotation>().enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Selects tier choose. It fills item slots with that tier's awards, prepares the fly-to-bag
    /// data, moves CaseSign onto the tier's box and shows exactly one of GetGift, NoGet or HasGet
    /// for its status. A tier the server has not reported is shown as NoGet.
    /// </summary>
    void ChooseGift(int choose)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        nowchoose = choose;

        Transform Item = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "Item");
        Transform Case = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "Case");
        Transform CaseSign = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "CaseSign");
        Transform GetGift = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "GetGift");
        Transform NoGet = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "NoGet");
        Transform HasGet = PublicFunction.GetComponentByLocalPath<Transform>(PanelGift.gameObject, "HasGet");

        Dictionary<int, BarbarianTimesAward> mDic = DBStore.instance.BarbarianTimesAwardDic();
        // choose is used as an index into this rebuilt list, so it must be below the number of
        // tiers in the table.
        mBarbarianTimesAwardList = new List<BarbarianTimesAward>(mDic.Values);

        BarbarianTimesAward ba = mBarbarianTimesAwardList[nowchoose];

        //物品
        List<GameObject> objl = new List<GameObject>();
        for (int i = 0; i < Item.childCount; i++)
        {
            // A slot's name decides whether it is used, while award i is taken by slot position;
            // slots are assumed to be named "0", "1" and so on in child order.
            if (int.Parse(Item.GetChild(i).name) < ba.Award.Count)
            {
                objl.Add(Item.GetChild(i).gameObject);

                // The returned icon object is wired to DealClickUIButton so that its clicks reach
                // the shared dispatcher.
                UIEventListener UIGoto = UIEventListener.Get(PublicFunction.SetPic(Item.GetChild(i).gameObject, ba.Award[i].id, 20, ba.Award[i].count, 0, IconType.ItemIcon));
                UIGoto.onClick = DealClickUIButton;
            }
            else
            {
                Item.GetChild(i).gameObject.SetActive(false);
            }
        }

        RecyclingListRef(ba.Award, objl);

        //标签
        for (int i = 0; i < Case.childCount; i++)
        {
            // The marker goes to the first Case child whose named tier has the selected
            // ChallengeNum.
            if (mBarbarianTimesAwardList[nowchoose].ChallengeNum == mBarbarianTimesAwardList[int.Parse(Case.GetChild(i).name)].ChallengeNum)
            {
                CaseSign.position = Case.GetChild(i).transform.position;
                break;
            }
        }


        if (mInvadeProxy.GetInvadeData.GetFightAwardDic.ContainsKey(ba.ChallengeNum))
        {
            InvadeProxy.InvadeData.FightAwardEnum sta = mInvadeProxy.GetInvadeData.GetFightAwardDic[ba.ChallengeNum];

            if (sta == InvadeProxy.InvadeData.FightAwardEnum.Get)
            {
                GetGift.gameObject.SetActive(false);
                NoGet.gameObject.SetActive(false);
                HasGet.gameObject.SetActive(true);
            }
            else if (sta == InvadeProxy.InvadeData.FightAwardEnum.YesGet)
            {
                GetGift.gameObject.SetActive(true);
                NoGet.gameObject.SetActive(false);
                HasGet.gameObject.SetActive(false);

            }
            else if (sta == InvadeProxy.InvadeData.FightAwardEnum.NoGet)
            {
                GetGift.gameObject.SetActive(false);
                NoGet.gameObject.SetActive(true);
                HasGet.gameObject.SetActive(false);

            }
        }
        else
        {
            GetGift.gameObject.SetActive(false);
            NoGet.gameObject.SetActive(true);
            HasGet.gameObject.SetActive(false);

            Debug.Log("未找到id = " + ba.ChallengeNum);
        }
    }

    /// <summary>
    /// Hides the NPC info panel and the selected enemy's highlight. It does nothing before InitData
    /// has cached the panels, and the close sound plays only if the panel was visible.
    /// </summary>
    public void CloseNPCWnd()
    {
        if (mOutNPC == null || mPanelNPC == null)
        {
            return;
        }

        if (mPanelNPC.gameObject.activeSelf)
        {
            Game.GetAudioManager().PlayUIAudio(700007);
        }

        if (mChooseCase != null)
        {
            mChooseCase.gameObject.SetActive(false);
        }

        mOutNPC.gameObject.SetActive(false);
        mPanelNPC.gameObject.SetActive(false);
    }

    /// <summary>
    /// The only effect of the slider reaching zero is a log entry; the actual loss sequence comes
    /// from BreakoutLost.
    /// </summary>
    void Fail()
    {
        Debug.Log("You Are Fail!");
    }

}
