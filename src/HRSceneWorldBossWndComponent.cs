/*
 * Drives the world boss window. On start it wires every collider child to one click dispatcher and
 * asks the server for boss info. Each server reply arrives later through PlayerWorldBossWnd
 * calling one of the Ack or Nty methods. InitData is the hub: it caches the boss info, picks the
 * day's boss, loads its model asynchronously into SetHeroModel, and shows either a countdown panel
 * run by the once-per-second oneOneRun ticker or the live battle panel. When the countdown reaches
 * zero it requests boss info again, so the reply runs InitData and the cycle restarts. Press and
 * drag events on the model button set flags that Update reads each frame to turn the model.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using System;
public class HRSceneWorldBossWndComponent : MonoBehaviour {

    public UIShowGiftWorldBoss mUIShowGiftWorldBoss;
    public UIShowRankWorldBoss mUIShowRankWorldBoss;
    public WorldBossProxy mWorldBossProxy;
    /// <summary>
    /// Set once the boss name, descriptions and reward grids are filled, so later InitData calls in
    /// the battle branch skip refilling them.
    /// </summary>
    bool hasbuildbossmodel = false;//为加载地图控制
    public bool DebugSign = true;//测试控制
    /// <summary>
    /// Boss info used by every panel refresh. InitData sets it either to the proxy's record or to a
    /// locally built one, and the ticker, the fight-count label, the model callback and the click
    /// handler read it.
    /// </summary>
    NGAckWBossBaseInfo sNGAckWBossBaseInfo;

    /// <summary>
    /// Seconds left on the shown countdown. -1 means no countdown is running, and oneOneRun then
    /// leaves the label alone.
    /// </summary>
    int opentime = 0;
    UILabel ReadyLab;
    void Start () {
        DebugSign = false;
        // The true argument includes inactive children, so buttons in hidden panels also get the
        // click handler.
        BoxCollider[] collts = gameObject.GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < collts.Length; i++)
        {
            UIEventListener.Get(collts[i].gameObject).onClick = DealClickUIButton;
        }
        // The reply reaches AckWBossBaseInfo through PlayerWorldBossWnd, and that method then
        // builds the panels.
        WorldBossProxy.ReqWBossBaseInfo();
	}

    /// <summary>
    /// Drag state read by Update: spinROL picks the turn direction, moveBl says a drag moved far
    /// enough, isSpin tracks whether the button is held, and moveSum is the degrees turned per
    /// frame.
    /// </summary>
    bool spinROL = false;
    bool moveBl = false;
    bool isSpin = false;
    float moveSum = 0f;
    GameObject heroModel;
    GameObject objparent;
	void Update () {
        // The model turns only while the button is held and the last drag event passed the
        // threshold. The same step repeats every frame until a new drag event or the release
        // changes the flags.
        if (!isSpin)
            return;
        if (!moveBl)
            return;
        if (heroModel != null)
        {
            if (spinROL)
            {
                heroModel.transform.Rotate(0,moveSum,0);
            }
            else
            {
                heroModel.transform.Rotate(0, -moveSum, 0);
            }
        }
	}
    /// <summary>
    /// Set by the rank button so the rank reply can tell the rank panel it was opened from here.
    /// </summary>
    bool isopenrand = false;//当前界面是否是查看下在子界面控制

    /// <summary>
    /// Server reply to the info request. With no proxy or no info, the window closes with sound
    /// 700007; otherwise the panels are rebuilt.
    /// </summary>
    public void AckWBossBaseInfo()
    {
        mWorldBossProxy = (Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy);
        if (mWorldBossProxy == null || mWorldBossProxy.GetNGAckWBossBaseInfo()==null)
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
            return;
        }
        InitData();
    }

    /// <summary>
    /// The boss-born notice is handled the same way as the info reply, so the window rebuilds for
    /// the new boss.
    /// </summary>
    public void NtyBossBorn()
    {
        mWorldBossProxy = (Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy);
        if (mWorldBossProxy == null || mWorldBossProxy.GetNGAckWBossBaseInfo() == null)
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
            return;
        }
        InitData();
    }
    //战斗攻击结果反馈
    public void AckFightwbossBattleGround()
    {
        
    }

    public void AckFightwbossBattleCommit()
    {
    }

    public void AckWBSSDamangeRank()
    {
        mUIShowRankWorldBoss.OpenUI(this, isopenrand);
        // Reset after one use so a later rank reply not started by the button passes false.
        isopenrand = false;
    }

    public void AckWBSSReward()
    {
        TweenRotation rotation5 = PublicFunction.GetComponentByLocalPath<TweenRotation>(gameObject, "PanelBg/Right/TopLeft/BtnLeft3");
        // The gift button's rotation tween runs only while the proxy reports a gift to claim.
        rotation5.enabled = mWorldBossProxy.GetWorldBossHasGift();
        mUIShowGiftWorldBoss.InitData();
        mUIShowGiftWorldBoss.SetBtnAct();

        //奖励通用
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        // The recycling list is cleared before the new notice is filled, so earlier goods are not
        // shown again.
        mRecyclingProxy.mRecyclingGoodsList.Clear();
        mRecyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        ErrorCodeWnd.ItemCoinCollect itemCoins = new ErrorCodeWnd.ItemCoinCollect();
        // Each proxy gift becomes one entry with type 0 and its count cut to int. The whole set is
        // sent as one add-icons notification anchored to the right side.
        for (int i = 0; i < mWorldBossProxy.GetGiftList().Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
            info.tid = mWorldBossProxy.GetGiftList()[i].id;
            info.type = 0;
            info.count = (int)mWorldBossProxy.GetGiftList()[i].count;
            itemCoins.collects.Add(info);
        }
        itemCoins.useItemPos = false;
        itemCoins.playItemScale = false;
        itemCoins.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
        Facade.Instance.SendNotification(NotificationDefine.UI_ADD_ITEM_COINS_ICON, itemCoins);
    }

    public void AckWBSSBuyFightTimes()
    {
        UILabel LesTimelabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/Lesstime");
        // Reads the record cached by InitData, so InitData must have run first. The purchase reply
        // updates only this label.
        LesTimelabel.text = string.Format("[b]{0}", sNGAckWBossBaseInfo.remainfightcount);
    }

    /// <summary>
    /// Countdown tick run once a second by InvokeRepeating. Example: with opentime 3, three ticks
    /// show 2, 1 and 0. At 0 it sets -1 so later ticks do nothing, and it requests boss info; the
    /// reply runs InitData, which cancels this ticker.
    /// </summary>
    private void oneOneRun()
    {
        if (ReadyLab != null && opentime > 0)
        {
            opentime--;
            //活动开始中
            if (sNGAckWBossBaseInfo != null && sNGAckWBossBaseInfo.remainTimeSec > 0)
            {
                ReadyLab.text = string.Format(Game.GetLanguageByKey("TimeLimit004"), PublicFunction.TransTimeSecondIntToString(opentime));
            }
            else
            {
                ReadyLab.text = string.Format(Game.GetLanguageByKey("WorldBoss00006"), PublicFunction.TransTimeSecondIntToString(opentime));
            }
            if (opentime == 0)
            {
                opentime = -1;
                WorldBossProxy.ReqWBossBaseInfo();
            }
        }
    }

    public void InitData()
    {
        // With no info from the proxy, a local record is built with HP 40000 of 50000 and one
        // purchase. Its level is picked at random from 1 to 98 and its boss id from 1 to 4.
        if (mWorldBossProxy.GetNGAckWBossBaseInfo() == null)
        {
            Debug.LogWarning("mWorldBossProxy.GetNGAckWBossBaseInfo == null");
            sNGAckWBossBaseInfo = new NGAckWBossBaseInfo();
            sNGAckWBossBaseInfo.hp = 40000;
            sNGAckWBossBaseInfo.orihp = 50000;
            sNGAckWBossBaseInfo.buytimes = 1;
            sNGAckWBossBaseInfo.lv = (uint)UnityEngine.Random.Range(1, 99);
            sNGAckWBossBaseInfo.bossid = (uint)UnityEngine.Random.Range(1, 5);            
        }
        else
        {
            sNGAckWBossBaseInfo = mWorldBossProxy.GetNGAckWBossBaseInfo();
        }
        // Config row 2 lists boss ids by weekday and is used below once today's window has passed.
        var alldays = DBStore.instance.getWorldBossBase(2).Value;

        objparent = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroModel/Camera").gameObject;
        // Clearing the camera node removes any model left from an earlier call before the new one
        // loads.
        PublicFunction.DestoryTargeAllChildren(objparent);

        // Server time folded into seconds since the start of the day, 0 to 86399, to compare with
        // the window bounds.
        int nowSec = Game.GetTimeManager().serverRemainTime() % 86400;

        // Config row 1 holds the daily window: index 0 is the start second and index 1 the end
        // second.
        var opentimes = DBStore.instance.getWorldBossBase(1).Value;

        // After today's window ends, the boss id is replaced from the weekday list. DayOfWeek runs
        // from 0 for Sunday to 6, so the +1 index picks the next day's entry. Example: on
        // Wednesday (3) it reads index 4; with only four entries, 4 <= 4 sends it to index 0.
        if (nowSec > opentimes[1])//刷新根据天
        {
            DateTime serverdataTime = Game.GetTimeManager().serverDataTime();

            int zhouday = 0;

            if (alldays.Count <= (int)serverdataTime.DayOfWeek + 1)
            {
                zhouday = alldays[0];
            }
            else
            {
                zhouday = alldays[(int)serverdataTime.DayOfWeek + 1];
            }

            sNGAckWBossBaseInfo.bossid = (uint)zhouday;
        }
        // The boss row must exist for the chosen id. Its monster model is loaded asynchronously
        // and handed to SetHeroModel.
        var _WorldBoss = DBStore.instance.WorldBossDic()[(int)sNGAckWBossBaseInfo.bossid];

        Game.GetResourceManager().LoadResByKey(DBStore.instance.getMonsterBase(_WorldBoss.MonsterID).Model, SetHeroModel);

        // Press, drag and click on the model button drive the turning and the special idle
        // animation.
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BtnRunHero").gameObject).onPress = OnPress;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BtnRunHero").gameObject).onDrag = OnDrag;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/BtnRunHero").gameObject).onClick = OnClick;

        Transform _BottomRight = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg");
        Transform _BottomLeft = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelReady");
        ReadyLab = PublicFunction.GetComponentByLocalPath<UILabel>(_BottomLeft.gameObject, "ReadyLab");
        this.CancelInvoke("oneOneRun");


        // Three states. A remaining time sent by the server shows the countdown panel. Inside the
        // window with a live boss, the battle panel shows. Anything else shows a countdown to the
        // next start or the already-challenged message.
        if ((int)sNGAckWBossBaseInfo.remainTimeSec > 0)//活动中传过来的状态可用//注意：开始的时候及到了时间的时候让其更新状态
        {
            //活动开始中
            opentime = (int)sNGAckWBossBaseInfo.remainTimeSec;
            // Any earlier ticker is cancelled above, so only one runs at a time.
            this.InvokeRepeating("oneOneRun", 0f, 1f);
            _BottomRight.gameObject.SetActive(false);
            _BottomLeft.gameObject.SetActive(true);
        }
        else if (nowSec >= opentimes[0] && nowSec <= opentimes[1] && (sNGAckWBossBaseInfo.hp > 0 && sNGAckWBossBaseInfo.orihp > 0))
        {
            //活动开始中
            opentime = -1;
            _BottomRight.gameObject.SetActive(true);
            _BottomLeft.gameObject.SetActive(false);

            // Name, descriptions and reward grids depend only on the boss row, so they are filled
            // on the first battle-branch pass only.
            if (!hasbuildbossmodel)
            {
                UILabel _NameTips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/NameTips");
                UILabel _Des = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/Des");
                UILabel _Tips1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/Tips1/Text");
                UILabel _Tips2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/Tips2/Text");
                UILabel _Tips3 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/Tips3/Text");

                _NameTips.text = Game.GetLanguageByKey(_WorldBoss.Name);
                _Des.text = Game.GetLanguageByKey(_WorldBoss.BossInfo);
                _Tips1.text = Game.GetLanguageByKey(_WorldBoss.BossDes);
                _Tips2.text = Game.GetLanguageByKey(_WorldBoss.BossSkillDes);
                _Tips3.text = Game.GetLanguageByKey(_WorldBoss.BuffHeroDes);

                //挑战奖励
                UIGrid grid3 = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "PanelBg/Right/Gift1");
                UIGrid grid4 = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "PanelBg/Right/Gift2");

                // Each grid slot shows one award while awards remain and is hidden after that, so
                // awards beyond the slot count are not shown. Reposition then lays out the visible
                // slots.
                for (int x = 0; x < grid3.transform.childCount; x++)
                {
                    if (x < _WorldBoss.ChallengeAward.Count)
                    {
                        grid3.transform.GetChild(x).gameObject.SetActive(true);
                        SetPic(grid3.transform.GetChild(x).gameObject, _WorldBoss.ChallengeAward[x].id, IconType.ItemIcon, _WorldBoss.ChallengeAward[x].count);
                    }
                    else
                    {
                        grid3.transform.GetChild(x).gameObject.SetActive(false);
                    }
                }
                for (int x = 0; x < grid4.transform.childCount; x++)
                {
                    if (x < _WorldBoss.KillAward.Count)
                    {
                        grid4.transform.GetChild(x).gameObject.SetActive(true);
                        SetPic(grid4.transform.GetChild(x).gameObject, _WorldBoss.KillAward[x].id, IconType.ItemIcon, _WorldBoss.KillAward[x].count);
                    }
                    else
                    {
                        grid4.transform.GetChild(x).gameObject.SetActive(false);
                    }
                }
                grid3.Reposition();
                grid4.Reposition();

                hasbuildbossmodel = true;
            }

            TweenRotation rotation5 = PublicFunction.GetComponentByLocalPath<TweenRotation>(gameObject, "PanelBg/Right/TopLeft/BtnLeft3");
            rotation5.enabled = mWorldBossProxy.GetWorldBossHasGift();
            UILabel curDamageLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/curDamage");
            UILabel curRankLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/curRank");
            // Damage and rank labels are written only for positive values, so a zero leaves the
            // previous text in place.
            if (sNGAckWBossBaseInfo.curDamage > 0)
            {
                curDamageLabel.text = string.Format("[b]{0}", sNGAckWBossBaseInfo.curDamage);
            }
            if (sNGAckWBossBaseInfo.curRank > 0)
            {
                curRankLabel.text = string.Format("[b]{0}", sNGAckWBossBaseInfo.curRank);
            }

            UILabel LevelLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Lv");
            UILabel LesTimelabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Right/Lesstime");

            UISprite HPSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/HPSprite");
            UILabel HPLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/HPLabel");

            //BufferHero
            UIGrid grid5 = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "PanelBg/Right/HeroList");

            // Config buff heroes come first, then the server's hero list, and they fill the hero
            // grid slots in that order.
            List<int> herolst = new List<int>();

            _WorldBoss.BuffHeroList.ForEach(x => {
                herolst.Add(x);
            });

            sNGAckWBossBaseInfo.heroList.ForEach(x =>
            {
                herolst.Add((int)x);
            });

            for (int x = 0; x < grid5.transform.childCount; x++)
            {
                if (x < herolst.Count)
                {
                    grid5.transform.GetChild(x).gameObject.SetActive(true);
                    SetPic(grid5.transform.GetChild(x).gameObject, herolst[x], IconType.HeroIcon, 0);
                }
                else
                {
                    grid5.transform.GetChild(x).gameObject.SetActive(false);
                }
            }
            grid5.Reposition();

            LevelLabel.text = string.Format(Game.GetLanguageByKey("EquipUI000053"), sNGAckWBossBaseInfo.lv);
            LesTimelabel.text = string.Format("[b]{0}", sNGAckWBossBaseInfo.remainfightcount);
            // The HP bar is 250 wide at full HP and scales linearly: 40000 of 50000 gives 200. A
            // non-positive total shows a bar 2 wide.
            double totalHP = sNGAckWBossBaseInfo.orihp;
            double nowHP = sNGAckWBossBaseInfo.hp;
            if (totalHP <= 0)
            {
                HPSprite.SetDimensions(2, 28);
            }
            else
            {
                HPSprite.SetDimensions((int)((250 * nowHP) / totalHP), 28);
            }
            HPLabel.text = string.Format("[b]{0}/{1}", nowHP, totalHP);
        }
        else
        {
            // Before the window, the countdown runs to today's start; after it, to tomorrow's
            // start. Example: with start 72000 and now 80000, 86400 - 80000 + 72000 = 78400
            // seconds.
            if (nowSec < opentimes[0])
            {
                opentime = opentimes[0] - nowSec;
                this.InvokeRepeating("oneOneRun", 0f, 1f);
            }
            else if (nowSec > opentimes[1])
            {
                opentime = 86400 - nowSec + opentimes[0];
                this.InvokeRepeating("oneOneRun", 0f, 1f);
            }
            else
            {
                // Inside the window but with no live boss, the ready label shows a fixed message
                // and no ticker runs.
                ReadyLab.text = string.Format(Game.GetLanguageByKey("Des0xD724"));
                opentime = -1;//当天已经挑战过了
            }
            _BottomRight.gameObject.SetActive(false);
            _BottomLeft.gameObject.SetActive(true);
        }


    }

    /// <summary>
    /// Releasing the button clears moveBl, so the model stops turning at once.
    /// </summary>
    void OnPress(GameObject go, bool isPressed)
    {
        isSpin = isPressed;
        if (!isPressed)
            moveBl = false;
    }
    /// <summary>
    /// Horizontal movement beyond one unit sets the direction and a per-frame turn of half the
    /// movement. Example: delta.x of 6 turns 3 degrees around Y each frame. Movement of one unit or
    /// less stops the turn.
    /// </summary>
    void OnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x > 1)
        {
            spinROL = true;
            moveBl = true;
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
    /// Ignored while there is no model or the special idle is already playing. Otherwise it plays
    /// the boss click sound if one is set, cross-fades to the special idle, and schedules
    /// CutAnimation after the clip's length to return to Idle.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (heroModel == null || heroModel.transform.FindChild("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle"))
            return;
        if (heroModel != null && heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
        {
            if (sNGAckWBossBaseInfo != null && DBStore.instance.WorldBossDic().ContainsKey((int)sNGAckWBossBaseInfo.bossid))
            {
                WorldBoss mNgWorldBoss = DBStore.instance.WorldBossDic()[(int)sNGAckWBossBaseInfo.bossid];
                if (mNgWorldBoss != null && mNgWorldBoss.ClickSound != 0)
                {
                    Game.GetAudioManager().PlayUIAudio(mNgWorldBoss.ClickSound, mNgWorldBoss.ClickSoundDelay);
                }
            }
            heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
            float length = heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
            this.Invoke("CutAnimation", length);
        }
    }

    void CutAnimation()
    {
        if(heroModel!=null)
        {
            heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }

    /// <summary>
    /// Load callback for the boss model. The this == null check catches a component Unity destroyed
    /// before the load finished.
    /// </summary>
    void SetHeroModel(string id, UnityEngine.Object obj, System.Object userData = null)
    {

        if (obj != null)
        {
            if (this == null)
                return;
            if (objparent.gameObject == null)
                return;
            GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
            if (go.gameObject == null)
                return;
            // Fixed pose under the camera: 3500 ahead and 600 down, turned -160 degrees, scaled
            // evenly by the boss row's Zoom.
            Vector3 posvc = new Vector3(0f, -600f, 3500f);
            WorldBoss _WorldBoss = DBStore.instance.WorldBossDic()[(int)sNGAckWBossBaseInfo.bossid];
            float zoom = _WorldBoss.Zoom;
            go.transform.parent = objparent.transform;
            PublicFunction.DestoryTargeAllChildren(objparent, go);
            go.transform.localEulerAngles = new Vector3(0, -160f, 0);
            go.transform.localScale = new Vector3(zoom, zoom, zoom);
            go.transform.localPosition = posvc;//设置位置
            heroModel = go;
            Animation cameraAnim = PublicFunction.GetComponentByLocalPath<Animation>(go.gameObject, "Mesh");
            if (cameraAnim != null)
            {
                if (sNGAckWBossBaseInfo != null && DBStore.instance.WorldBossDic().ContainsKey((int)sNGAckWBossBaseInfo.bossid))
                {
                    WorldBoss mNgWorldBoss = DBStore.instance.WorldBossDic()[(int)sNGAckWBossBaseInfo.bossid];
                    // Opening sounds play only when the sound and delay lists pair up one to one.
                    if (mNgWorldBoss != null && mNgWorldBoss.OpenSound.Count == mNgWorldBoss.OpenSoundDelay.Count)
                    {
                        for (int i = 0; i < mNgWorldBoss.OpenSound.Count; i++)
                        {
                            Game.GetAudioManager().PlayUIAudio(mNgWorldBoss.OpenSound[i], mNgWorldBoss.OpenSoundDelay[i]);
                        }
                    }
                }
                // Attack02 plays first, Idle is queued behind it, and Idle becomes the default
                // clip.
                cameraAnim.Play("Attack02");
                cameraAnim.PlayQueued("Idle");
                cameraAnim.clip = cameraAnim.GetClip ("Idle");
            }
            if (heroModel == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }
            if (heroModel.GetComponent<CapsuleCollider>() != null)
            {
                UnityEngine.Object.DestroyImmediate(heroModel.GetComponent<CapsuleCollider>());
            }
        }
    }

    /// <summary>
    /// Places an icon in a grid slot. It reuses a child named BtnIcon when present, resets its
    /// parent, position and scale, and names it BtnIcon so DealClickUIButton recognises it. The
    /// count is shown only when positive.
    /// </summary>
    GameObject SetPic(GameObject objs, int id, IconType mIconType = IconType.HeroIcon, int count = 0)
    {
        bool bl_Floor = false;
        GameObject myItemPicture = null;
        Transform _imgBase1 = objs.transform;
        for (int i = 0; i < _imgBase1.childCount; i++)
        {
            GameObject baseObj = _imgBase1.GetChild(i).gameObject;
            if (baseObj.name == "BtnIcon")
            {
                myItemPicture = Game.GetResourceManager().GetIconByKey(baseObj, id, mIconType, 20, IconSize.Fine);
                bl_Floor = true;
            }
        }
        if (!bl_Floor)
        {
            myItemPicture = Game.GetResourceManager().GetIconByKey(myItemPicture, id, mIconType, 20, IconSize.Fine);
        }
        myItemPicture.transform.parent = objs.transform;
        myItemPicture.transform.localPosition = new Vector3(0, 0, 0);//设置道具零启始位置
        myItemPicture.transform.localScale = Vector3.one;
        myItemPicture.name = "BtnIcon";

        UIEventListener Listener = UIEventListener.Get(myItemPicture.gameObject);
        Listener.onClick = DealClickUIButton;

        if (count > 0)
        {
            myItemPicture.GetComponent<UIIconManager>().SetIconCount(count);
        }
        return myItemPicture;
    }

    /// <summary>
    /// One dispatcher for every button, chosen by GameObject name. Clicks from collider children
    /// and from icons made by SetPic all arrive here.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
        }
        else if (clickBtn.name.Equals("BtnLeft2"))//排行
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            mWorldBossProxy.ReqWBSSDamangeRank(true);
            isopenrand = true;
        }
        else if (clickBtn.name.Equals("BtnLeft3"))//奖励
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            mUIShowGiftWorldBoss.OpenUI(this);
        }
        else if (clickBtn.name.Equals("BtnBuyTime"))//购买
        {
            // Config row 8 lists the price of each extra purchase, indexed by purchases already
            // made. Example: with prices [20, 50, 100], buytimes 2 costs 100, and buytimes 3 is
            // refused with sound 1002.
            if(DBStore.instance.getWorldBossBase(8).Value.Count <= (int)mWorldBossProxy.GetNGAckWBossBaseInfo().buytimes)
            {                
                Facade.Instance.SendNotification(NotificationDefine.ERROR_CODE_NOTIF, (string.Format(Game.GetLanguageByKey("Des0xFa09"))));
                Game.GetAudioManager().PlayUIAudio(1002, 0.0f);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

            var zhuangbei = DBStore.instance.getWorldBossBase(8).Value[(int)mWorldBossProxy.GetNGAckWBossBaseInfo().buytimes];

            // The server request is sent only after the player confirms, through DoBtnBuyTime.
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Arena00000044"), (int)zhuangbei,
                Game.GetLanguageByKey(DBStore.instance.getCoin(1).CoinName), (int)1), DoBtnBuyTime
                );

            PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            _playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_BETTLE_HUANYIN, 1, (int)zhuangbei, (int)mWorldBossProxy.GetNGAckWBossBaseInfo().buytimes);
        }
        else if (clickBtn.name.Equals("BtnIcon"))//点击奖励
        {
            // Only item icons whose grandparent is the Gift1 or Gift2 grid open a tip; hero icons
            // in the hero list do nothing.
            if (clickBtn.transform.parent.parent.name.Equals("Gift1") || clickBtn.transform.parent.parent.name.Equals("Gift2"))
            {
                VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                int _tid = clickBtn.GetComponent<UIIconManager>().tid;
                Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
                _VIPProxy.OpenTipById(_tid);
            }
        }else if (clickBtn.name.Equals("battleBtn"))//挑战
        {
            Debug.LogWarning("点击挑战");
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

            // Fighting is refused with an error notice when no attempts remain. Otherwise the
            // lineup window opens with the boss id and the server hero list.
            if (mWorldBossProxy.GetNGAckWBossBaseInfo().remainfightcount <= 0)
            {
                Facade.Instance.SendNotification(NotificationDefine.ERROR_CODE_NOTIF, (string.Format(Game.GetLanguageByKey("Des0xDC16"))));
                return;
            }

            EmbattleSceneWnd.OpenEmbattleData _openData = new EmbattleSceneWnd.OpenEmbattleData();
            _openData.index = (int)mWorldBossProxy.GetNGAckWBossBaseInfo().bossid;
            _openData.embattleType = EmbattleProxy.EmbattleType.WorldBoss;
            _openData.value4 = mWorldBossProxy.GetNGAckWBossBaseInfo().heroList;
            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, _openData);            
        }
        else if (clickBtn.name.Equals("BtnLeft1"))//说明
        {
            Debug.LogWarning("点击说明");
            Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME,false,true,CampSys.WorldBoss);
        }
    }

    /// <summary>
    /// Runs on confirmation; the server's reply reaches AckWBSSBuyFightTimes through the window.
    /// </summary>
    void DoBtnBuyTime()
    {
        mWorldBossProxy.ReqWBSSBuyFightTimes();
    }
}
