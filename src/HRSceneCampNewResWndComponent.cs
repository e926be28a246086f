using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System;



/// <summary>
/// Mine ids come from the names "1", "2" and "3" of the mine panels under CampResMain/Mine. The
/// collect and harvest click handlers parse the clicked button's parent name as the mine id, so
/// those names have to stay numeric.
/// </summary>
public class HRSceneCampNewResWndComponent : MonoBehaviour
{

    public bool DebugSign = true;

    public GameObject addSilverBtn;
    public GameObject addDiamondBtn;

    /// <summary>
    /// Coin templates for mines 1 to 3. LoadCoinMethod clones the template of the harvested mine,
    /// so each template needs a TweenPosition component.
    /// </summary>
    public GameObject coin1;
    public GameObject coin2;
    public GameObject coin3;

    /// <summary>
    /// Template for the object the coins fly to. Each harvest clones it into tempcoin1.
    /// </summary>
    public GameObject coinShow;

    /// <summary>
    /// Looked up at Start. It is also the target of the CloseThis callbacks that CardCloseShow
    /// adds, and of FlyShow after a speed-up reply.
    /// </summary>
    private HRUICampResEntry mCampResEntry;//攻占 拥有的矿山状态的提示窗
    private GameObject mCampResUpLv;
    private GameObject mCampResSpeed;

    /// <summary>
    /// Panels for mines 1 to 3, each named after its id. They hold the Text, Name, Get, Case, Fly,
    /// MoveTest and button children read below.
    /// </summary>
    private GameObject mObjSingleMine1;
    private GameObject mObjSingleMine2;
    private GameObject mObjSingleMine3;


    /// <summary>
    /// Same label as CampResMain/TopRight/Gold1/Label. FightMove writes the animated silver count
    /// into it.
    /// </summary>
    private UILabel silverNum;


    /// <summary>
    /// CardCloseShow moves and scales this object, and MoveOver hides it again.
    /// </summary>
    public GameObject mObjBuffMove;//丢飞出去的 BUFF 天平集合

    /// <summary>
    /// Speed-up countdown badges, one per mine, found under each panel's Text child.
    /// ShowLessSpeedTime shows a badge only while speed time remains.
    /// </summary>
    public GameObject mObjBuff1;

    public GameObject mObjBuff2;

    public GameObject mObjBuff3;

    /// <summary>
    /// Hidden at Start.
    /// </summary>
    public GameObject Find;// 矿山上面的状态显示
    public UILabel FindText;

    private NewCampResData DoSecondRundata;//每秒刷新一次的数据

    private MineProduction DoSecondRunsMineProduction;//每秒刷新一次的数据

    /// <summary>
    /// Set when an upgrade countdown reaches zero and a list request goes out. It blocks a new
    /// request on every later tick until RetrunAckMineInfo clears it.
    /// </summary>
    private bool SendGetLessUpLvTime = false;

    /// <summary>
    /// Same guard as the upgrade flag, but for the end of a speed-up.
    /// </summary>
    private bool SendGetLessSpeedTime = false;

    /// <summary>
    /// True from a harvest click until the harvest or mine-info reply arrives. While it is set,
    /// RefreshGolds leaves the silver label alone.
    /// </summary>
    private bool ShowRewardIng = false;

    /// <summary>
    /// 1 when the proxy holds data for that mine and 0 otherwise. InitData passes these values to
    /// InitDataOneRes to choose which buttons to show.
    /// </summary>
    private uint mMainResSign1;
    private uint mMainResSign2;
    private uint mMainResSign3;

    /// <summary>
    /// Mine that unlock, harvest, upgrade and speed-up act on. It is set by the BtnCollect and Get
    /// clicks and is read by both detail panels.
    /// </summary>
    public uint mMainResSignNow = 1;

    /// <summary>
    /// Clone of coinShow, shared by LoadCoinMethod and OverMove. Each new harvest overwrites it.
    /// </summary>
    private GameObject tempcoin1;

    private int fight1 = 0;

    /// <summary>
    /// Silver value the counter animation starts from. InitData sets it to current silver, and
    /// ModifyFight does the same when an animation ends.
    /// </summary>
    private int fight = 0;

    /// <summary>
    /// Scene objects found by name on each 30-second refresh. They stay null until the scene has
    /// loaded, and while they are null DoSecondRun skips its checks for ended timers.
    /// </summary>
    private GameObject Res1;


    private GameObject Res2;


    private GameObject Res3;


    /// <summary>
    /// Replaced at Start by the facade's instance. If that lookup returns null, Start returns
    /// before any timer is scheduled.
    /// </summary>
    public CampResProxy proxy = new CampResProxy();

    private PlayerProxy proxy1 = new PlayerProxy();
    private PlayerBaseInfo info = new PlayerBaseInfo();

    /// <summary>
    /// When true, InitData30Time sends a list request. Callers that already hold fresh data set it
    /// to false first, and InitData30Time sets it back to true, so only that one call skips the
    /// request.
    /// </summary>
    private bool InitData30Timesend = true;

    /// <summary>
    /// The "Spr" child of the objLast passed to CardCloseShow, shown by MoveOver.
    /// </summary>
    private GameObject mObjLast;

    /// <summary>
    /// The Get button last clicked. RetrunAckMineReward hides it once the harvest reply arrives.
    /// </summary>
    private GameObject chooseobj;

    /// <summary>
    /// Label that oneSecondRun refreshes while the upgrade panel shows a running upgrade. It is
    /// null at all other times.
    /// </summary>
    private UILabel mShowUpLvLab;

    /// <summary>
    /// Label that oneSecondRun refreshes while the speed panel shows an active speed-up. It is null
    /// at all other times.
    /// </summary>
    private UILabel mShowSpeedLab;


#region unity3d段函数

    /// <summary>
    /// Lookups run before the proxy check. If the proxy is missing, neither timer starts and no
    /// music or currency labels are set.
    /// </summary>
    void Start()
    {
        // Passing true includes inactive children, so buttons inside the hidden upgrade and speed
        // panels also get the handler.
        BoxCollider[] children = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider child in children)
        {
            // The Gold1 and Gold2 colliders get no click handler from here.
            if (child.gameObject.name != "Gold1" && child.gameObject.name != "Gold2")
            {
                UIEventListener theUIEventListener = UIEventListener.Get(child.gameObject);
                theUIEventListener.onClick = DealClickUIButton;
            }

        }

        mCampResEntry = PublicFunction.GetComponentByLocalPath<HRUICampResEntry>(gameObject, "CampResEntry");
        mCampResUpLv = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResUpLv").gameObject;
        mCampResSpeed = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResSpeed").gameObject;


        mObjBuffMove = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/TopLeft/BuffMove").gameObject;

        mObjSingleMine1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/Mine/1").gameObject;
        mObjSingleMine2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/Mine/2").gameObject;
        mObjSingleMine3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/Mine/3").gameObject;

        mObjBuff1 = PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine1.gameObject, "Text/Buff1").gameObject;
        mObjBuff2 = PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine2.gameObject, "Text/Buff2").gameObject;
        mObjBuff3 = PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine3.gameObject, "Text/Buff3").gameObject;

        Find = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/Find").gameObject;
        FindText = PublicFunction.GetComponentByLocalPath<UILabel>(Find.gameObject, "GameObject/Label");
        Find.SetActive(false);

        silverNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold1/Label");

        // Other windows and proxies reach this data through the facade's shared CampResProxy, so
        // the default instance created in the field is dropped.
        proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (proxy == null)
        {
            return;
        }

        proxy1 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;


        // A delay of 0 runs the first tick right away and then every second.
        InvokeRepeating("oneSecondRun", 0f, 1);

        // Also runs right away. Because InitData30Timesend starts true, the first run sends a list
        // request.
        InvokeRepeating("InitData30Time", 0, 30);

        // The music id is the integer text of a role-base entry. int.Parse throws if that text is
        // not a whole number.
        int soundStr = int.Parse(DBStore.instance.getRoleBase(122).Value);
        Game.GetAudioManager().PlayBackgroundMusic(soundStr);

        // The [b] prefix is the NGUI bold tag, used on every currency label in this class.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold1/Label").text = string.Format("[b]{0}", info.silver.ToString());
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold2/Label").text = string.Format("[b]{0}", info.diamond.ToString());
    }

    /// <summary>
    /// Only mines present in the dictionary are processed. The Res objects are passed as they stand
    /// and may still be null.
    /// </summary>
    void oneSecondRun()
    {


        if (proxy.mNewCampResDataDic.ContainsKey(1))
        {
            DoSecondRun(1, mObjBuff1, Res1);
        }
        if (proxy.mNewCampResDataDic.ContainsKey(2))
        {
            DoSecondRun(2, mObjBuff2, Res2);
        }
        if (proxy.mNewCampResDataDic.ContainsKey(3))
        {
            DoSecondRun(3, mObjBuff3, Res3);
        }

        //更新打开 矿山升级详情view 的时间
        if (mShowUpLvLab!=null && GetLessUpLvTime( mMainResSignNow) > 0)
        {
            // The label changes only while time remains. When the countdown reaches 0, the label
            // keeps its last text until the panel is reopened by a refresh.
            mShowUpLvLab.text = string.Format(Game.GetLanguageByKey("Mine0007"), PublicFunction.TransTimeSecondIntToString(GetLessUpLvTime( mMainResSignNow)));
        }
        //更新打开 矿山加速view 的时间
        if (mShowSpeedLab!=null && GetLessSpeedTime(mMainResSignNow) > 0)
        {
            // Same rule as the upgrade label. For example, 90 seconds left shows the formatted
            // 90-second string.
            mShowSpeedLab.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(GetLessSpeedTime( mMainResSignNow)));
        }


    }

    /// <summary>
    /// It always refreshes the speed badge. It detects a finished timer by comparing the live
    /// countdown with the effects the last refresh left active in the scene.
    /// </summary>
    private void DoSecondRun(uint id, GameObject obj, GameObject Resobj, bool send = true)
    {
        if (obj!=null)
        {
            // The caller has already checked the key, so this indexer cannot throw for it.
            DoSecondRundata = proxy.mNewCampResDataDic[id];
            DoSecondRunsMineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(DoSecondRundata.id), (int)DoSecondRundata.leve);

            // Runs even before the scene has loaded, because it only touches the UI badges.
            ShowLessSpeedTime(id);

            if (Resobj!=null)
            {

                // An upgrade has ended when its countdown is at 0, UpgradeEffect is still active
                // from the last refresh, and no request is pending yet. All three must hold.
                if (GetLessUpLvTime(id) <= 0
                    && PublicFunction.GetComponentByLocalPath<Transform>(Resobj.gameObject, "UpgradeEffect").gameObject.activeSelf
                    && !SendGetLessUpLvTime
                    )//发送矿山升级的测试
                {
                    // Turning the object off and on again raises OnDisable and then OnEnable, so
                    // anything that starts on enable plays again.
                    PublicFunction.GetComponentByLocalPath<Transform>(Resobj.gameObject, "UpgradeEffectShow").gameObject.SetActive(false);
                    PublicFunction.GetComponentByLocalPath<Transform>(Resobj.gameObject, "UpgradeEffectShow").gameObject.SetActive(true);
                    SendGetLessUpLvTime = true;

                    // One request only. RetrunAckMineInfo clears the flag and redraws, which turns
                    // UpgradeEffect off.
                    proxy.ReqMineList();
                }
                // SG_Env_Mine_Res3 being active means the last refresh saw a running speed-up, so
                // a countdown of 0 now means it has ended.
                if (GetLessSpeedTime(id) <= 0 
                    && PublicFunction.GetComponentByLocalPath<Transform>(Resobj.gameObject, "SG_Env_Mine_Res3").gameObject.activeSelf
                    && !SendGetLessSpeedTime
                    )//发送矿山加速结束 消除BUFF
                {
                    SendGetLessSpeedTime = true;
                    proxy.ReqMineList();
                }
              

               
            }
        }

    }

    /// <summary>
    /// Ids other than 2 and 3 fall through to badge 1. The badge shows the remaining time, for
    /// example 300 seconds, and is hidden at 0.
    /// </summary>
    private void ShowLessSpeedTime(uint id)
    {
        GameObject objShow = null;
        if (id == 3)
        {
            objShow = mObjBuff3;
        }
        else if (id == 2)
        {
            objShow = mObjBuff2;
        }
        else
        {
            objShow = mObjBuff1;
        }
        if (GetLessSpeedTime(id) > 0)
        {
            objShow.gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(objShow.gameObject, "Label").text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(GetLessSpeedTime(id)));
        }
        else
        {
            objShow.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Sets the sprite of the mine panel's Get/Icon and shows or hides Get, which is the button
    /// used to harvest.
    /// </summary>
    private void SetGiftShow(GameObject obj, string str, bool bol = true)
    {
        GameObject IconShow = PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Get").gameObject;
        PublicFunction.GetComponentByLocalPath<UISprite>(IconShow.gameObject, "Icon").spriteName = str;
        IconShow.SetActive(bol);
    }

    void Update()
    {


    }

    /// <summary>
    /// When both flags are pending, one reply clears the speed flag and the next reply clears the
    /// upgrade flag. ShowRewardIng is reset on every reply.
    /// </summary>
    public void RetrunAckMineInfo()//获取列表中含有该id的消息
    {

        if(SendGetLessSpeedTime)
        {
            SendGetLessSpeedTime=false;
        }
        else if(SendGetLessUpLvTime)
        {
                SendGetLessUpLvTime=false;
        }
        ShowRewardIng = false;
        InitData();//刷新数据
    }


    /// <summary>
    /// An unlock changes which buttons a mine panel shows, so it gets the full redraw.
    /// </summary>
    public void RetrunAckUnlockMine()
    {
        InitData();
    }

    /// <summary>
    /// The coin part plays the first coin entry's count as floating text plus a coin burst. The
    /// item part adds up all item counts, shows the total half a second later, and hands the list
    /// to the bag tip window. Both parts run when the reply holds both.
    /// </summary>
    public void RetrunAckMineReward()//返回收获成功的协议
    {
        ShowRewardIng = false;
        if (proxy.NGAckMineHarvest == null)
        {
            return;
        }
        // Only coin[0].count is shown, even when the list holds more entries.
        if (proxy.NGAckMineHarvest.coin.Count > 0)
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Gold);
            if (proxy.NGAckMineHarvest.mineid == 1)
            {
                ShowWordFly(mObjSingleMine1, (int)proxy.NGAckMineHarvest.coin[0].count);
            }
            else if (proxy.NGAckMineHarvest.mineid == 2)
            {
                ShowWordFly(mObjSingleMine2, (int)proxy.NGAckMineHarvest.coin[0].count);
            }
            else if (proxy.NGAckMineHarvest.mineid == 3)
            {
                ShowWordFly(mObjSingleMine3, (int)proxy.NGAckMineHarvest.coin[0].count);
            }
            // These checks pick the same mine as the chain above, this time for the coin burst.
            if (proxy.NGAckMineHarvest.mineid == 1)
            {
                ShowInGold(coin1);
            }
            if (proxy.NGAckMineHarvest.mineid == 2)
            {
                ShowInGold(coin2);
            }
            if (proxy.NGAckMineHarvest.mineid == 3)
            {
                ShowInGold(coin3);
            }
            fight1 = info.silver;

        }
        // time stays 0, so the item text starts 0.5 s after the coin text and uses the type 2
        // icon.
        if (proxy.NGAckMineHarvest.list.Count > 0)
        {
            float time = 0;
            int maxn =0;
            // Adds up all item counts. For example, items with counts 3 and 5 show "+8".
            proxy.NGAckMineHarvest.list.ForEach(delegate(IdCount x)
            {
                maxn += (int)x.count;
            });
            if (proxy.NGAckMineHarvest.mineid == 1)
            {
                ShowWordFly(mObjSingleMine1, maxn, time+0.5f, 2);
            }
            else if (proxy.NGAckMineHarvest.mineid == 2)
            {
                ShowWordFly(mObjSingleMine2, maxn, time+0.5f, 2);
            }
            else if (proxy.NGAckMineHarvest.mineid == 3)
            {
                ShowWordFly(mObjSingleMine3, maxn, time+0.5f, 2);
            }

            RecyclingProxy recyclingProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            // Cleared first so the tip window lists only this harvest's items.
            recyclingProxy.mRecyclingGoodsList.Clear();
            recyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
            for (int i = 0; i < proxy.NGAckMineHarvest.list.Count; i++)
            {
                HeroBaseInfo.RecycleItem temp = new HeroBaseInfo.RecycleItem();
                temp.tid = (int)proxy.NGAckMineHarvest.list[i].id;
                temp.count = (int)proxy.NGAckMineHarvest.list[i].count;
                recyclingProxy.mRecyclingGoodsList.Add(temp);
            }
            PlayerBagProxy.CampResSign = true;

            Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
        // Hides the Get button that started the harvest. It is null if no Get click has happened
        // yet.
        if (chooseobj != null)
        {
            chooseobj.gameObject.SetActive(false);
        }

        // Redraws without another request. InitData30Time sets the flag back to true.
        InitData30Timesend = false;
        InitData30Time();
    }




    /// <summary>
    /// Same refresh pattern as the harvest reply: redraw from the data already held, without a new
    /// list request.
    /// </summary>
    public void AckMineLevelUp()//升级矿山成功
    {
        InitData30Timesend = false;
        InitData30Time();
    }

    /// <summary>
    /// The redraw swaps the scene model to the speed-up model before the entry window plays
    /// FlyShow.
    /// </summary>
    public void RetrunAckSpeedMine()
    {
        InitData30Timesend = false;
        InitData30Time();//引发buff的加和减少
        mCampResEntry.FlyShow();
    }



    /// <summary>
    /// Diamonds are always rewritten. Silver is skipped between a harvest click and its reply, so
    /// the count does not jump ahead of the coin animation.
    /// </summary>
    public void RefreshGolds()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold2/Label").text = string.Format("[b]{0}", info.diamond.ToString());
        if (!ShowRewardIng)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold1/Label").text = string.Format("[b]{0}", info.silver.ToString());
        }
    }

    /// <summary>
    /// Each harvest bursts 8 coins.
    /// </summary>
    private void ShowInGold(GameObject obj)
    {
        StartCoroutine(LoadCoinMethod(obj, 8));
    }

    /// <summary>
    /// Spawns one target clone, then one coin every 0.1 s, so 8 coins take 0.8 s. Each coin rises,
    /// then flies to the target and calls OverMove, which means the counter animation is started
    /// once per coin.
    /// </summary>
    private IEnumerator LoadCoinMethod(GameObject obj, int num)
    {


        // The target is parented beside the coin template and then placed at coinShow's world
        // position.
        tempcoin1 = (GameObject)Instantiate(coinShow, coinShow.transform.localPosition, Quaternion.identity);
        tempcoin1.transform.parent = obj.transform.parent;
        tempcoin1.transform.position = coinShow.transform.position;




        // Integer Random.Range excludes the maximum, so x shifts by -30 to 29 and y by -10 to 19
        // from the template's local position.
        for (int i = 0; i < num; i++)
        {

            Vector3 pos = obj.transform.localPosition;
            pos.x += UnityEngine.Random.Range(-30, 30);
            pos.y += UnityEngine.Random.Range(-10, 20);
            yield return new WaitForSeconds(0.1f);
            GameObject tempcoin = (GameObject)Instantiate(obj, pos, Quaternion.identity);
            tempcoin.transform.parent = obj.transform.parent;
            tempcoin.transform.localScale = obj.transform.localScale;
            // The clone's existing TweenPosition makes a short rise of 20 units. The component
            // added below carries the flight to the target.
            tempcoin.GetComponent<TweenPosition>().from = pos;
            tempcoin.GetComponent<TweenPosition>().to = pos + new Vector3(0, 20, 0);
            tempcoin.gameObject.SetActive(true);
            Keyframe[] ks = new Keyframe[2];
            ks[0] = new Keyframe(0f, 0f);
            ks[0].inTangent = 2f;
            ks[0].outTangent = 2f;
            ks[1] = new Keyframe(1f, 1f);
            ks[1].inTangent = 0f;
            ks[1].outTangent = 0f;

            // Keyframe tangents of 2 at the start and 0 at the end make the flight start fast and
            // slow into the target. The flight starts after 0.8 s and lasts 0.5 s.
            TweenPosition poss = tempcoin.AddComponent<TweenPosition>();
            poss.animationCurve = new AnimationCurve(ks);
            poss.from = pos;
            poss.to = tempcoin1.transform.localPosition;
            poss.duration = 0.5f;
            poss.delay = 0.8f;
            poss.ignoreTimeScale = false;
            EventDelegate EventDelegates = new EventDelegate();
            EventDelegates.target = this;
            EventDelegates.methodName = "OverMove";
            poss.onFinished.Add(EventDelegates);
            // The coin's flight ends at 1.3 s, before the coin is destroyed at 1.5 s. Every coin
            // schedules the target's destruction 2.3 s after it spawns.
            Destroy(tempcoin1, 2.3f);
            Destroy(tempcoin, 1.5f);
           
        }

    }

    /// <summary>
    /// Shows the target, then counts the silver label up with iTween. The animation goes from 0 to
    /// the gap between current silver and fight over 0.6 s, and passes current silver to
    /// ModifyFight when it finishes.
    /// </summary>
    private void OverMove()
    {
        if (tempcoin1 != null)
        {
            tempcoin1.SetActive(true);
        }
        // For example, with fight at 1000 and silver at 1250, FightMove is fed 0 to 250, so the
        // label reads 1000 to 1250.
        int maxn = info.silver - fight;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", maxn, "time", 0.6f, "onupdate", "FightMove",
            "oncomplete", "ModifyFight", "oncompleteparams", info.silver));

    }

    /// <summary>
    /// The cast truncates the tweened float, so the label shows whole numbers only.
    /// </summary>
    private void FightMove(float value)
    {
       silverNum.text = string.Format("[b]{0}[-]", fight + (int)value);
    }

    /// <summary>
    /// iTween hands back the boxed silver value given in oncompleteparams. Storing it makes it the
    /// start of the next animation.
    /// </summary>
    private void ModifyFight(object value)
    {
        fight = System.Convert.ToInt32(value);
    }

    /// <summary>
    /// Clones the panel's Fly label so several floating numbers can show at once. The type picks
    /// the icon: 1 uses Icon_2 and 2 uses the gem sprite.
    /// </summary>
    private void ShowWordFly(GameObject obj, int num, float time = 0, int type = 1)
    {
        // Zero or negative amounts show nothing.
        if (num <= 0)
            return;

        UILabel temp = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Fly");
        GameObject tempgo = Instantiate(temp.gameObject) as GameObject;
        tempgo.transform.parent = temp.transform.parent;
        tempgo.transform.localScale = temp.transform.localScale;
        tempgo.transform.localPosition = temp.transform.localPosition;
        // The extra time is added to whatever delays the template's tweens already have, so the
        // clone starts later by that amount.
        tempgo.GetComponent<TweenPosition>().delay += time;
        tempgo.GetComponent<TweenColor>().delay += time;
        tempgo.gameObject.SetActive(true);
        // Its life is stretched by the same delay, so a delayed label still gets its full 2
        // seconds.
        Destroy(tempgo, 2f + time);
        tempgo.GetComponent<UILabel>().text = string.Format("[b]+{0}", (num));
        UISprite tempsp = PublicFunction.GetComponentByLocalPath<UISprite>(tempgo.gameObject, "Gold");
        // Any other type leaves the template's sprite as it is.
        if (type == 1)
        {
            tempsp.spriteName = "Icon_2";
        }
        else if (type == 2)
        {
            tempsp.spriteName = "SG_UI_BCAMP_baoshi";
        }
        // The icon is placed at an x offset of half the label's width.
        tempsp.transform.localPosition = new Vector3(tempgo.GetComponent<UILabel>().width / 2, 0, 0);



    }

    /// <summary>
    /// Sends the list request unless it is suppressed, and redraws any open detail panel. It then
    /// finds the scene objects by name and redraws each mine: mines with data get their full state,
    /// the others get the default model.
    /// </summary>
    public void InitData30Time()
    {
        // Callers that already hold fresh data set the flag to false to skip this request.
        if (InitData30Timesend)
        {
            proxy.ReqMineList();
        }
        // Set back so the next timer tick sends a request again.
        InitData30Timesend = true;

        // Reopening an open panel re-reads the current data for mMainResSignNow.
        if (mCampResUpLv.activeSelf)
        {
            OpenCampResUpLv();
        }
        if (mCampResSpeed.activeSelf)
        {
            OpenCampResSpeed();
        }

        // GameObject.Find returns only active objects, so these stay null until the scene is in
        // place. Only the Res1 case is logged.
        Res1 = GameObject.Find("Res1");
        Res2 = GameObject.Find("Res2");
        Res3 = GameObject.Find("Res3");

        if (Res1 == null)
        {
            Debug.LogWarning("场景尚未加载出来");
        }
        UILabel mText1 = PublicFunction.GetComponentByLocalPath<UILabel>(mObjSingleMine1.gameObject, "Text");
        UILabel mText2 = PublicFunction.GetComponentByLocalPath<UILabel>(mObjSingleMine2.gameObject, "Text");
        UILabel mText3 = PublicFunction.GetComponentByLocalPath<UILabel>(mObjSingleMine3.gameObject, "Text");
        // Blanked first so a mine without data shows no text.
        if (mText1!=null)
        {
            mText1.text = null;
        }
        if (mText2 != null)
        {
            mText2.text = null;
        }
        if (mText3 != null)
        {
            mText3.text = null;
        }

        uint nowTime = (uint)Game.GetTimeManager().serverTimeLkTest;

        if (proxy.mNewCampResDataDic.ContainsKey(1))
        {
            NewCampResData MineData = proxy.mNewCampResDataDic[1];
            
            if (Res1 != null)
            {
                DoNewCampResDataFormDat(1, MineData,Res1,  mText1,  mObjSingleMine1);
            }
        }
        else
        {
            // With no data, the mine's sign is 0 and its scene object shows only the first model.
            // The panel buttons change on the next InitData.
            mMainResSign1 = 0;

            if (Res1 != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(Res1.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<Transform>(Res1.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(Res1.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive(false);
            }

        }
        if (proxy.mNewCampResDataDic.ContainsKey(2))
        {
            NewCampResData MineData = proxy.mNewCampResDataDic[2];
            
            if (Res2 != null)
            {
                DoNewCampResDataFormDat(2, MineData, Res2, mText2, mObjSingleMine2);
            }
        }
        else
        {
            mMainResSign2 = 0;
            if (Res2 != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(Res2.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<Transform>(Res2.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(Res2.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive(false);
            }
        }
        if (proxy.mNewCampResDataDic.ContainsKey(3))
        {
            NewCampResData MineData = proxy.mNewCampResDataDic[3];
           
            if (Res3 != null)
            {
                DoNewCampResDataFormDat(3, MineData, Res3, mText3, mObjSingleMine3);
            }
        }
        else
        {
            mMainResSign3 = 0;

            
            if (Res3 != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(Res3.gameObject,"SG_Env_Mine_Res1").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<Transform>(Res3.gameObject,"SG_Env_Mine_Res2").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(Res3.gameObject,"SG_Env_Mine_Res3").gameObject.SetActive(false);
            }
        }
    }


    


    /// <summary>
    /// The scene models are mutually exclusive. Res3 shows during a speed-up and Res2 when the mine
    /// is owned without one, while Res1 is set by the caller for mines without data. It also sets
    /// the level text, the Case marker and the harvest icon.
    /// </summary>
    private void DoNewCampResDataFormDat(uint sid, NewCampResData data, GameObject Res, UILabel mText, GameObject mObjSingleMine)//init数据
    {
        MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data.id), (int)data.leve);
        uint nowTime = (uint)Game.GetTimeManager().serverTimeLkTest;
        // The upgrade effect stays on for the whole countdown. DoSecondRun later reads this state
        // to detect that the upgrade has ended.
        if (GetLessUpLvTime(sid) > 0)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "UpgradeEffect").gameObject.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "UpgradeEffect").gameObject.SetActive(false);
        }
   
        // Text keys differ by mine type (1 or 2) and by whether a speed-up is running. Any other
        // type only logs an error.
        if (GetLessSpeedTime(sid) > 0)
        {

            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive(true);

            // The speed-up variant of the type 2 name, filled with the mine's level.
            if (GetTypeByMineid(data.id) == 2)
            {
                mText.text = string.Format(Game.GetLanguageByKey("MineName202"), data.leve);
            }
            else if (GetTypeByMineid(data.id) == 1)
            {
                mText.text = string.Format(Game.GetLanguageByKey("MineName102"), data.leve);
            }
            else
            {
                Debug.LogError("Error" + GetTypeByMineid(data.id));
            }
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(Res.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive(false);
            if (GetTypeByMineid(data.id) == 2)
            {
                mText.text = string.Format(Game.GetLanguageByKey("MineName201"), data.leve);
            }
            else if (GetTypeByMineid(data.id) == 1)
            {
                mText.text = string.Format(Game.GetLanguageByKey("MineName101"), data.leve);
            }
            else
            {
                Debug.LogError("Error" + GetTypeByMineid(data.id));
            }
        }

        // Case shows when the mine has held production for longer than MaxTime, or when an upgrade
        // is possible. An upgrade is possible when none is running, a next level exists, the
        // player's level meets RequiredLv, and silver covers the first upgrade cost.
        if (mineProduction != null)
        {
            PlayerProxy plaetProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            MineProduction mineProduction2 = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data.id), (int)data.leve + 1);
            // For example, with harvesttime 1000 and MaxTime 3600, the first test holds only once
            // the server time passes 4600.
            PublicFunction.GetComponentByLocalPath<UISprite>(mObjSingleMine.gameObject, "Case").gameObject.SetActive(
            (data.harvesttime + mineProduction.MaxTime) < (uint)Game.GetTimeManager().serverTimeLkTest
            || (GetLessUpLvTime(sid) <= 0 && mineProduction2 != null && plaetProxy.playerBaseInfo.level >= mineProduction.RequiredLv && plaetProxy.playerBaseInfo.silver >= mineProduction.UpgradeCost[0].count)
            );
        }

        // The harvest icon appears once DropRatio has passed since the last harvest. For example,
        // with harvesttime 1000 and DropRatio 600, it shows from a server time of 1601.
        if (data.harvesttime + mineProduction.DropRatio < nowTime)
        {
            SetGiftShow(mObjSingleMine, mineProduction.ShowIcon,true);
        }
        else
        {
            SetGiftShow(mObjSingleMine, mineProduction.ShowIcon,false);
        }
    }

    /// <summary>
    /// Redraws what does not tick with time: the currency labels, the main sections and each mine
    /// panel's buttons. It then runs the timed redraw without a new request.
    /// </summary>
    public void InitData()//init 无时间变化的数据
    {

       
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold1/Label").text = string.Format("[b]{0}", info.silver.ToString());
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CampResMain/TopRight/Gold2/Label").text = string.Format("[b]{0}", info.diamond.ToString());
        // Sets the counter animation's start point to current silver.
        fight = info.silver;
        fight1 = info.silver;

        
        // These sections are turned on here, whatever their earlier state.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/BottomLeft").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/TopLeft").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/TopRight/CloseBtn").gameObject.SetActive(true);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CampResMain/Mine").gameObject.SetActive(true);

        // Sign 1 means the proxy holds data for the mine, which InitDataOneRes reads as owned.
        if (proxy.mNewCampResDataDic.ContainsKey(1))
        {

            mMainResSign1 = 1;
        }
        else
        {
            mMainResSign1 = 0;
        }
        if (proxy.mNewCampResDataDic.ContainsKey(2))
        {
            mMainResSign2 = 1;
        }
        else
        {
            mMainResSign2 = 0;
        }
        if (proxy.mNewCampResDataDic.ContainsKey(3))
        {

            mMainResSign3 = 1;
        }
        else
        {
            mMainResSign3 = 0;
        }
        // The type argument is the mine id used to look up MineUnlockDic.
        InitDataOneRes(mObjSingleMine1, mMainResSign1, 1);//init数据
        InitDataOneRes(mObjSingleMine2, mMainResSign2, 2);
        InitDataOneRes(mObjSingleMine3, mMainResSign3, 3); 



        // The caller already holds a fresh list, so this redraw skips the request.
        InitData30Timesend = false;
          InitData30Time();//其他的开始



    }

  

    /// <summary>
    /// A mine is unlocked when the player's level meets RequiredLevel, or when the VIP level meets
    /// a nonzero RequiredVipLevel. Looking up a type missing from MineUnlockDic throws
    /// KeyNotFoundException.
    /// </summary>
    private  void InitDataOneRes(GameObject obj,uint sign,int type)//id为1.2.3 矿山id
    {
        UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
        GameObject moveTest = PublicFunction.GetComponentByLocalPath<MoveTest>(obj.gameObject, "MoveTest").gameObject;
        GameObject btnCint = PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "BtnCollect").gameObject;
        GameObject btnInfo = PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "BtnInfo").gameObject;
        UILabel bntError = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "BtnError");
        UILabel bntErrorVip = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "BtnErrorVip");
        UILabel textName = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "BtnError/Text");
        UILabel textNameVip = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "BtnErrorVip/Text");
        UISprite Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Name/Icon");
        GameObject ObjIcon = PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Get").gameObject;

        Dictionary<int, MineUnlock> MineUnlockDic = new Dictionary<int,MineUnlock>();
        MineUnlockDic = DBStore.instance.MineUnlockDic();
        
        // For example, with a required level of 20 and VIP 3, a level 15 player at VIP 4 passes
        // through the VIP check. The same player at VIP 2 falls to the level branch.
        if (info.level >= MineUnlockDic[type].RequiredLevel || (info.vipLevel >= MineUnlockDic[type].RequiredVipLevel && MineUnlockDic[type].RequiredVipLevel != 0))
        {
            bntError.gameObject.SetActive(false);
            bntErrorVip.gameObject.SetActive(false);
            // InitData passes only 0 or 1. With 0, only the collect button shows; with 1, the
            // MoveTest child and the info button show, and the harvest icon keeps the state set by
            // the timed redraw.
            if (sign == 0)
            {
                level.gameObject.SetActive(false);
                moveTest.gameObject.SetActive(false);
                btnCint.gameObject.SetActive(true);
                btnInfo.gameObject.SetActive(false);
               
                ObjIcon.gameObject.SetActive(false);
            }
            else if (sign == 1 || sign == 2)
            {
                level.gameObject.SetActive(false);
                moveTest.gameObject.SetActive(true);
                btnCint.gameObject.SetActive(false);
                btnInfo.gameObject.SetActive(true);
               
            }
            else 
            {
                level.gameObject.SetActive(false);
                moveTest.gameObject.SetActive(false);
                btnCint.gameObject.SetActive(false);
                btnInfo.gameObject.SetActive(true);
                
                ObjIcon.gameObject.SetActive(false);
            }

            }
       
            else if (info.level < MineUnlockDic[type].RequiredLevel)
            {
                // Locked by level: only the level error label shows. If VIP also falls short, the
                // VIP route is added to the tip text.
                level.gameObject.SetActive(false);
                moveTest.gameObject.SetActive(false);
                btnCint.gameObject.SetActive(false);
                btnInfo.gameObject.SetActive(false);
                 ObjIcon.gameObject.SetActive(false);
                bntError.gameObject.SetActive(true);
                // The bare level number stored here is what the BtnError click puts into its tip.
                bntError.text = "" + MineUnlockDic[type].RequiredLevel;

                    textName.text =string.Format(Game.GetLanguageByKey("CampMineTitle00026"), MineUnlockDic[type].RequiredLevel);
                // Built from three localized parts: the level text, a joining text and the VIP
                // text.
                if (info.vipLevel < MineUnlockDic[type].RequiredVipLevel)
                {
                    textName.text = textName.text + Game.GetLanguageByKey("RelicsUI003") +string.Format(Game.GetLanguageByKey("CampMineTitle00027"), MineUnlockDic[type].RequiredVipLevel);
                }
                
                bntErrorVip.gameObject.SetActive(false);

            }
            else if (info.vipLevel < MineUnlockDic[type].RequiredVipLevel)
            {
                // Reached only when the level check fails as an unlock route but is no longer
                // short, which leaves VIP as the missing condition.
                level.gameObject.SetActive(false);
                moveTest.gameObject.SetActive(false);
                btnCint.gameObject.SetActive(false);
                btnInfo.gameObject.SetActive(false);
                ObjIcon.gameObject.SetActive(false);
                bntError.gameObject.SetActive(false);
                bntErrorVip.gameObject.SetActive(true);
                // The BtnErrorVip click reads this text back to format its tip.
                bntErrorVip.text = "VIP" +" "+ MineUnlockDic[type].RequiredVipLevel.ToString();
                
                
             textNameVip.text = string.Format(Game.GetLanguageByKey("CampMineTitle00027"), MineUnlockDic[type].RequiredVipLevel);
               
            }

    }

    /// <summary>
    /// Clicks BtnOpen (1) or Btn3 (2) on mine 1's MoveTest. Any other value does nothing.
    /// </summary>
    public void ShowNewHandSign(int i)
    {
        MoveTest tempMoveTest1 = PublicFunction.GetComponentByLocalPath<MoveTest>(mObjSingleMine1.gameObject, "MoveTest");
        if (i == 1)
            tempMoveTest1.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(tempMoveTest1.gameObject, "BtnOpen").gameObject);
        else if (i == 2)
            tempMoveTest1.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(tempMoveTest1.gameObject, "Btn3").gameObject);
    }

    /// <summary>
    /// Shows the mine's production rate on its Name label. The rate is multiplied by speedNum, and
    /// the text is green while a speed-up runs.
    /// </summary>
    public void SetInfoData(GameObject obj, uint sign)
    {
        if (proxy.mNewCampResDataDic.ContainsKey(sign))
        {
            NewCampResData data2 = proxy.mNewCampResDataDic[sign];
            UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Name/Icon");

            uint nowTime = (uint)Game.GetTimeManager().serverTimeLkTest;

            MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data2.id), (int)data2.leve);

            // speedNum stays 1 unless a next level exists and a speed-up is running.
            int speedNum = 1;
            MineProduction mineProduction2 = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data2.id), (int)data2.leve+1);
            if (mineProduction2 != null && GetLessSpeedTime(data2.id)>0)
            {
                MineBase MineBaseDic = DBStore.instance.MineBaseDic()[2];
                // Integer division. For example, a Value[0] of 100000 gives 2, while any value
                // from 0 to 99999 gives 1.
                speedNum = (MineBaseDic.Value[0] + 100000) / 100000;
            }

            if (mineProduction == null)
            {
                Debug.LogError("sMineProduction == null id = " + GetTypeByMineid(data2.id) + "  //lv = " + data2.leve);
                return;
            }

            if (GetTypeByMineid(data2.id) == 1)
            {
                // Type 1 shows an hourly amount: 3600 divided by DropRatio, times the first coin
                // count, times speedNum. For example, a DropRatio of 600, a count of 10 and a
                // speedNum of 2 give 6 × 10 × 2 = 120.
                name.text = string.Format(Game.GetLanguageByKey("LingKai1015082"), (3600 / mineProduction.DropRatio) * mineProduction.AwardCoin[0].count * speedNum);
                // [00FF00] is an NGUI color tag that turns the text green for as long as the
                // speed-up lasts.
                if (data2.speedtime >= nowTime)
                {                   
                    name.text = "[00FF00]" + name.text;
                }
            }
            else if (GetTypeByMineid(data2.id) == 2)
            {
                // Type 2 shows DropRatio divided by 60 as one value, and the first item count
                // times speedNum as another.
                name.text = string.Format(Game.GetLanguageByKey("LingKai1015081"), mineProduction.DropRatio / 60, mineProduction.AwardItem[0].count * speedNum);
                if (data2.speedtime >= nowTime)
                {
                    name.text = "[00FF00]" + name.text;
                }
            }
            else
            {
                Debug.LogError("Error" + GetTypeByMineid(data2.id));
            }

            // Shown after the text is set. An id missing from the dictionary only logs a warning.
            Icon.spriteName = mineProduction.ShowIcon;
            name.gameObject.SetActive(true);
            Icon.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogWarning("矿山id异常：id="+sign);
        }
    }

    /// <summary>
    /// Called back by the top loading window once its fade-in ends. It closes this window and
    /// changes to the main scene.
    /// </summary>
    private void FadeInSceneLoadingEnd()
    {
        GuideProxy guideProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        // The guide step and the fight-end notification run only when the guide proxy exists.
        if (guideProxy != null)
        {
            guideProxy.ReadyForGuide();
            CALNEREN.Patterns.Facade.Instance.SendNotification(ConstInGame.CAMP_WAR_FIGHT_END);
        }
        // Closing this window, changing the scene and opening the main window run in that order.
        Game.GetUIManager().CloseWnd(CampResWnd.NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Shrinks obj to half size over 0.3 s and fades it out over 0.2 s, after which MoveOver and
    /// the entry window's CloseThis run. objLast needs a "Spr" child, which MoveOver reveals.
    /// </summary>
    public void CardCloseShow(GameObject obj,bool bol,GameObject objLast)
    {
        // Stored for MoveOver, which runs when the fade ends.
        mObjLast = PublicFunction.GetComponentByLocalPath<Transform>(objLast.gameObject, "Spr").gameObject;

        // Any earlier tween is destroyed and a new one added, so a repeated call starts from the
        // current scale.
        TweenScale tweenScale = obj.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            Destroy(obj.GetComponent<TweenScale>());
        }
        tweenScale = obj.AddComponent<TweenScale>();
        tweenScale.from = new Vector3(tweenScale.transform.localScale.x, tweenScale.transform.localScale.y, tweenScale.transform.localScale.z);
        tweenScale.to = new Vector3(0.5f, 0.5f, 0.5f);      
        tweenScale.duration = 0.3f;
        tweenScale.ignoreTimeScale = false;

        // The fade uses the same replace pattern. Its onFinished list is where both callbacks are
        // attached.
        TweenColor tweenColor = obj.GetComponent<TweenColor>();
        if (tweenColor != null)
        {
            Destroy(obj.GetComponent<TweenColor>());
        }
        tweenColor = obj.AddComponent<TweenColor>();
        tweenColor.from = new Color(1, 1, 1, 1);
        tweenColor.to = new Color(1, 1, 1, 0);
        tweenColor.duration = 0.2f;
        tweenColor.ignoreTimeScale = false;
        // Two callbacks on the same fade: this window's MoveOver, then the entry window's
        // CloseThis.
        EventDelegate theEventDelegate = new EventDelegate();
        theEventDelegate.target = this;
        theEventDelegate.methodName = "MoveOver";
        tweenColor.onFinished.Add(theEventDelegate);
        EventDelegate theEventDelegate1 = new EventDelegate();
        theEventDelegate1.target = mCampResEntry;
        theEventDelegate1.methodName = "CloseThis";
        tweenColor.onFinished.Add(theEventDelegate1);
        // With bol false, MoveOver still runs when the fade ends, which hides the buff object and
        // shows mObjLast.
        if (bol)
        {
            Keyframe[] ks = new Keyframe[2];
            ks[0] = new Keyframe(0f, 0f);
            ks[0].inTangent = 2f;
            ks[0].outTangent = 2f;
            ks[1] = new Keyframe(1f, 1f);
            ks[1].inTangent = 0f;
            ks[1].outTangent = 0f;
            // The buff object starts at obj, then moves to 10 units above objLast after 0.8 s over
            // 0.5 s, growing from half to full size after 0.5 s over 0.8 s.
            mObjBuffMove.SetActive(true);
            mObjBuffMove.transform.position = obj.transform.position;
            mObjBuffMove.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            TweenPosition tweenPosition = mObjBuffMove.GetComponent<TweenPosition>();
            if (tweenPosition != null)
            {
                Destroy(mObjBuffMove.GetComponent<TweenPosition>());
            }
            tweenPosition = mObjBuffMove.AddComponent<TweenPosition>();
            tweenPosition.from = mObjBuffMove.transform.localPosition;
            // The target is objLast's local position, so both objects are expected to share a
            // parent space.
            tweenPosition.to = objLast.transform.localPosition + new Vector3(0f, 10f, 0f);
            tweenPosition.duration = 0.5f;
            tweenPosition.delay = 0.8f;
            tweenPosition.ignoreTimeScale = false;
            tweenPosition.animationCurve = new AnimationCurve(ks);

            TweenScale tweenBoon = mObjBuffMove.GetComponent<TweenScale>();
            if (tweenBoon != null)
            {
                Destroy(mObjBuffMove.GetComponent<TweenScale>());
            }
            tweenBoon = mObjBuffMove.AddComponent<TweenScale>();
            tweenBoon.from = new Vector3(0.5f, 0.5f, 0.5f);
            tweenBoon.to = Vector3.one;
            tweenBoon.duration = 0.8f;
            tweenBoon.delay = 0.5f;
            tweenBoon.ignoreTimeScale = false;
            tweenBoon.animationCurve = new AnimationCurve(ks);

            // objLast starts fully transparent and fades in after 1 s over 0.3 s, on the same
            // ease-out curve.
            objLast.gameObject.SetActive(true);
            objLast.GetComponent<UISprite>().color = new Color(1, 1, 1, 0);
            TweenColor tweenColor1 = objLast.GetComponent<TweenColor>();
            if (tweenColor1 != null)
            {
                Destroy(objLast.GetComponent<TweenColor>());
            }
            tweenColor1 = objLast.AddComponent<TweenColor>();
            tweenColor1.from = new Color(1, 1, 1, 0);
            tweenColor1.to = new Color(1, 1, 1, 1);
            tweenColor1.duration = 0.3f;
            tweenColor1.delay = 1f;
            tweenColor1.ignoreTimeScale = false;
            tweenColor1.animationCurve = new AnimationCurve(ks);
            EventDelegate theEventDelegate2 = new EventDelegate();
            theEventDelegate2.target = mCampResEntry;
            theEventDelegate2.methodName = "CloseThis";
            tweenColor1.onFinished.Add(theEventDelegate2);

                // Calls MoveOver again once the scale-up ends at 1.3 s.
                EventDelegate theEventDelegate3 = new EventDelegate();
                theEventDelegate3.target = this;
                theEventDelegate3.methodName = "MoveOver";
                tweenBoon.onFinished.Add(theEventDelegate3);

        }


    }

    /// <summary>
    /// Needs CardCloseShow to have set mObjLast first.
    /// </summary>
    void MoveOver()
    {
        mObjLast.gameObject.SetActive(true);
        mObjBuffMove.gameObject.SetActive(false);
    }

    /// <summary>
    /// Goes through the normal click path, so the panel's numeric name is parsed into
    /// mMainResSignNow.
    /// </summary>
    public void NewHandUnlock(int id)//新手解锁
    {
        if (id == 1)
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine1.gameObject, "BtnCollect").gameObject);
        else if (id == 2)
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine2.gameObject, "BtnCollect").gameObject);
        else if (id == 3)
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine3.gameObject, "BtnCollect").gameObject);
    }

    /// <summary>
    /// Same idea as NewHandUnlock for the Get button, which starts a harvest request.
    /// </summary>
    public void NewHandHarvest(int id)//新手收获
    {
        if (id == 1)
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine1.gameObject, "Get").gameObject);
        else if (id == 2)
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine2.gameObject, "Get").gameObject);
        else if (id == 3)
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(mObjSingleMine3.gameObject, "Get").gameObject);
    }

    /// <summary>
    /// Clicks BtnOpen on the chosen mine's MoveTest. A missing MoveTest is skipped.
    /// </summary>
    public void NewHandClick(int id)//新手点击
    {
        if (id == 1)
        {
            MoveTest tempMoveTest1 = PublicFunction.GetComponentByLocalPath<MoveTest>(mObjSingleMine1.gameObject, "MoveTest");
            if(tempMoveTest1!=null)
            tempMoveTest1.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(tempMoveTest1.gameObject, "BtnOpen").gameObject);
        }
        else if (id == 2)
        {
            MoveTest tempMoveTest2 = PublicFunction.GetComponentByLocalPath<MoveTest>(mObjSingleMine2.gameObject, "MoveTest");
            if (tempMoveTest2 != null)
            tempMoveTest2.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(tempMoveTest2.gameObject, "BtnOpen").gameObject);
        }
        else if (id == 3)
        {
            MoveTest tempMoveTest3 = PublicFunction.GetComponentByLocalPath<MoveTest>(mObjSingleMine3.gameObject, "MoveTest");
            if (tempMoveTest3 != null)
            tempMoveTest3.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(tempMoveTest3.gameObject, "BtnOpen").gameObject);
        }
    
    }
	#endregion


    /// <summary>
    /// Dispatches on the clicked object's name, so every button with the same name gets the same
    /// branch.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        // Only the collect, harvest, info and mine-panel buttons depend on their parent's name;
        // the rest need nothing from where they sit.
        if (clickBtn.name.Equals("CloseBtn"))//关闭按钮
        {
			Game.GetAudioManager().PlayUIAudio(AudioID.BTN_Close);
            // The scene change is deferred: the loading window calls FadeInSceneLoadingEnd once
            // its fade-in ends.
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationName.SHOW_TOP_LOADING_WND, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else if (clickBtn.name.Equals("RankingButton"))
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.UI_Rank);

            // The three rank requests go out before the rank window opens.
            CampProxy proxy2 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;         
            proxy2.SendReqCampActSelfRank(3);
            proxy2.SendActRoleRank(3, (uint)proxy1.playerBaseInfo.campID);
            proxy2.SendActCampRank(3, (uint)proxy1.playerBaseInfo.campID);

            

            Game.GetUIManager().OpenWnd(CampRankWnd.NAME, false, true, 3, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("RuleButton"))
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.UI_Rank);

            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampRes, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnCollect"))//攻占
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Click);
          
                // uint.Parse throws if the parent is not named with a number. The parsed id
                // becomes the current mine.
                mMainResSignNow = uint.Parse(clickBtn.transform.parent.name);

                // The reply arrives through RetrunAckUnlockMine.
                proxy.ReqMineUnlock(mMainResSignNow);
        }
        else if (clickBtn.name.Equals("BtnInfo"))//info
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.Click_Town);
            // Only parents named "1", "2" or "3" are handled.
            if (clickBtn.transform.parent.name.Equals("1"))
                SetInfoData(mObjSingleMine1, 1);
            else if (clickBtn.transform.parent.name.Equals("2"))
                SetInfoData(mObjSingleMine2,2);
            else if (clickBtn.transform.parent.name.Equals("3"))
                SetInfoData(mObjSingleMine3, 3);
        }

        else if (clickBtn.name.Equals("CloseInfo"))//关闭info
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BTN_Close);
            // Hides whatever object directly contains this button.
            clickBtn.transform.parent.gameObject.SetActive(false);
        }

        else if (clickBtn.name.Equals("Get"))//矿山icon奖励提差 只有名字是1.2.3可以这么做
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Icon);
            // Set before the request so RefreshGolds does not overwrite the coin animation's
            // count.
            ShowRewardIng = true;
            mMainResSignNow = uint.Parse(clickBtn.transform.parent.name);
             proxy.ReqMineHarvest(mMainResSignNow);
           
            // Kept so RetrunAckMineReward can hide this button.
            chooseobj = clickBtn.gameObject;
         
        }


        else if (clickBtn.name.Equals("BtnError"))
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Can);
            // The label's text is the required level written by InitDataOneRes.
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationName.SHOW_FLOATING_TIP, string.Format(Game.GetLanguageByKey("OpenLevel10001"), clickBtn.GetComponent<UILabel>().text));
        }
        else if (clickBtn.name.Equals("BtnErrorVip"))
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Can);
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationName.SHOW_FLOATING_TIP, string.Format(Game.GetLanguageByKey("OpenLevel10001"), clickBtn.GetComponent<UILabel>().text));
        }



        else if (clickBtn.name.Equals("CloseUpLv"))//关闭CampResUpLv
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BTN_Close);
            ClearmShowUpLvLab();
            mCampResUpLv.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnUpLv"))//升级点击
        {
            // The indexer throws if the current mine has no data. OpenCampResUpLv returns early in
            // that case, so the panel holding this button never opens for it.
            NewCampResData tempdata = proxy.mNewCampResDataDic[mMainResSignNow];
            MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(tempdata.id), (int)tempdata.leve);
            // Only the level is checked here. Silver is not checked before the request goes out.
            if (proxy1.playerBaseInfo.level >= mineProduction.RequiredLv)
            {
                Game.GetAudioManager().PlayUIAudio(AudioID.UI_Change);
                ClearmShowUpLvLab();
                mCampResUpLv.SetActive(false);
                proxy.ReqMineLevelUp(mMainResSignNow);
            }
            else
            {
                CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationName.SHOW_FLOATING_TIP, string.Format(Game.GetLanguageByKey("Mine0011"), mineProduction.RequiredLv));
                Game.GetAudioManager().PlayUIAudio(AudioID.UI_Rank);
            }
        }

        else if (clickBtn.name.Equals("CloseSpeed"))//关闭CampResSpeed
        {
            Game.GetAudioManager().PlayUIAudio(AudioID.BTN_Close);
            ClearmShowSpeedLab();
            mCampResSpeed.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnSpeed1"))//加时1
        {
            // If diamonds fall short against tier 1's first price, it plays a sound and stops
            // before anything is recorded or sent.
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, DBStore.instance.MineSpeedDic()[1].Price[0].count))
            {
                Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Can);
                return;
            }
            // Records the diamond use before the request.
            proxy1.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_HIGH_LEVE_MINE, 1, DBStore.instance.MineSpeedDic()[1].Price[0].count);
            Game.GetAudioManager().PlayUIAudio(AudioID.UI_Change);
            ClearmShowSpeedLab();
            mCampResSpeed.SetActive(false);
            // If a harvest is due, the harvest request goes out before the speed-up request.
            if (proxy.mNewCampResDataDic.ContainsKey(mMainResSignNow))
            {
                NewCampResData tempdata = proxy.mNewCampResDataDic[mMainResSignNow];
                MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(tempdata.id), (int)tempdata.leve);
                if (tempdata.harvesttime + (uint)mineProduction.DropRatio <= (uint)Game.GetTimeManager().serverTimeLkTest)
                {
                    proxy.ReqMineHarvest(mMainResSignNow);
                }
            }
            // The reply arrives through RetrunAckSpeedMine.
            proxy.ReqMineSpeedUp(mMainResSignNow, 1);
        }
        else if (clickBtn.name.Equals("BtnSpeed2"))//加时2
        {
            // Same steps as BtnSpeed1, using tier 2 for the price check, the recorded diamond use
            // and the request.
            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, DBStore.instance.MineSpeedDic()[2].Price[0].count))
            {
                Game.GetAudioManager().PlayUIAudio(AudioID.BCAMP_Res_Can);
                return;
            }
            proxy1.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_HIGH_LEVE_MINE, 1, DBStore.instance.MineSpeedDic()[2].Price[0].count);
            ClearmShowSpeedLab();
            mCampResSpeed.SetActive(false);
            Game.GetAudioManager().PlayUIAudio(AudioID.UI_Change);
            if (proxy.mNewCampResDataDic.ContainsKey(mMainResSignNow))
            {
                NewCampResData tempdata = proxy.mNewCampResDataDic[mMainResSignNow];
                MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(tempdata.id), (int)tempdata.leve);
                if (tempdata.harvesttime + (uint)mineProduction.DropRatio <= (uint)Game.GetTimeManager().serverTimeLkTest)
                {
                    proxy.ReqMineHarvest(mMainResSignNow);
                }
            }
            proxy.ReqMineSpeedUp(mMainResSignNow, 2);
        }
    }

    /// <summary>
    /// Blanks the label and detaches it so oneSecondRun stops writing to it.
    /// </summary>
    void ClearmShowUpLvLab()
    {
        if (mShowUpLvLab != null)
        {
            mShowUpLvLab.text = null;
        }
        mShowUpLvLab = null;
    }

    /// <summary>
    /// Fills the upgrade panel for mMainResSignNow with the current rate, the next level's rate,
    /// the upgrade cost and either a running countdown or the upgrade's duration.
    /// </summary>
    public void OpenCampResUpLv()
    {
        // With no data for the mine, the panel stays in its current state.
        if (!proxy.mNewCampResDataDic.ContainsKey(mMainResSignNow))
        {
            return;
        }
        NewCampResData data2 = proxy.mNewCampResDataDic[mMainResSignNow];
        mCampResUpLv.SetActive(true);
        UILabel tips = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/Tips");
        UILabel texDate1 = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/TexDate1");
        UISprite texDate1Pic = PublicFunction.GetComponentByLocalPath<UISprite>(mCampResUpLv.gameObject, "Main/TexDate1Pic");
        UILabel texDate2 = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/TexDate2");
        UISprite texDate2Pic = PublicFunction.GetComponentByLocalPath<UISprite>(mCampResUpLv.gameObject, "Main/TexDate2Pic");
        UILabel btnUppLvLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/BtnUpLv/Price");
        UISprite btnUppLvIcon = PublicFunction.GetComponentByLocalPath<UISprite>(mCampResUpLv.gameObject, "Main/BtnUpLv/Price/pic");
        Transform btnUpBntObj = PublicFunction.GetComponentByLocalPath<Transform>(mCampResUpLv.gameObject, "Main/BtnUpLv");
        Transform upLvIng = PublicFunction.GetComponentByLocalPath<Transform>(mCampResUpLv.gameObject, "Main/UpLvIng");
        UISprite speedpic = PublicFunction.GetComponentByLocalPath<UISprite>(mCampResUpLv.gameObject, "Main/SpeedPic");
        UILabel maxLvObj = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/MaxLv");//矿山可以升级的信息
        UILabel upLvTime = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/NeedTime");//矿山可以升级剩余时间
        UILabel upLvNeedLv = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResUpLv.gameObject, "Main/NeedLv");//矿山可以升级的等级提示

        MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data2.id), (int)data2.leve);

        texDate1Pic.spriteName = mineProduction.ShowIcon;
        btnUppLvLabel.text = string.Format("[b]{0}", mineProduction.UpgradeCost[0].count);
        // The sprite name is built from the cost entry's id. For example, id 2 gives "Icon_2", the
        // same coin sprite ShowWordFly uses.
        btnUppLvIcon.spriteName = string.Format("Icon_{0}", mineProduction.UpgradeCost[0].id);
        if (GetTypeByMineid(data2.id) == 1)
        {
            tips.text = string.Format(Game.GetLanguageByKey("MineName101"), data2.leve);
            texDate1.text = string.Format(Game.GetLanguageByKey("LingKai1015082"), (3600 / mineProduction.DropRatio) * mineProduction.AwardCoin[0].count);
            speedpic.spriteName = "SG2_UI_BCamp_icon5";

        }
        else if (GetTypeByMineid(data2.id) == 2)
        {
            tips.text = string.Format(Game.GetLanguageByKey("MineName201"), data2.leve);
            texDate1.text = string.Format(Game.GetLanguageByKey("LingKai1015081"), mineProduction.DropRatio / 60, mineProduction.AwardItem[0].count);
            speedpic.spriteName = "SG2_UI_BCamp_icon4";

        }
        else
        {
            Debug.LogError("Error" + GetTypeByMineid(data2.id));
        }
        speedpic.MakePixelPerfect();




        // While upgrading, the countdown label is attached to the per-second refresh and the
        // upgrade button is hidden.
        if (GetLessUpLvTime(data2.id) > 0)
        {
            mShowUpLvLab = upLvTime;
            mShowUpLvLab.text = string.Format(Game.GetLanguageByKey("Mine0007"), PublicFunction.TransTimeSecondIntToString(GetLessUpLvTime(mMainResSignNow)));
            upLvIng.gameObject.SetActive(true);
            btnUpBntObj.gameObject.SetActive(false);
            upLvNeedLv.gameObject.SetActive(false);
        }
        else
        {

            // When the player's level is below RequiredLv, a note about the required level is
            // shown.
            upLvNeedLv.gameObject.SetActive((proxy1.playerBaseInfo.level < mineProduction.RequiredLv));
            if (proxy1.playerBaseInfo.level < mineProduction.RequiredLv)
            {
            upLvNeedLv.text = string.Format(Game.GetLanguageByKey("Mine0011"), mineProduction.RequiredLv);
            }
                    ClearmShowUpLvLab();
            // The static duration is shown in whole hours or whole minutes, truncated. For
            // example, 5400 seconds shows as 1 hour and 1800 seconds as 30 minutes.
            if (mineProduction.UpgradeTime >= 3600)
            {
                upLvTime.text = string.Format(Game.GetLanguageByKey("Mine0007"), string.Format(Game.GetLanguageByKey("CampMineTitle00029"), (int)(mineProduction.UpgradeTime / 3600.0f)));
            }
            else
            {
              
                upLvTime.text = string.Format(Game.GetLanguageByKey("Mine0007"), string.Format(Game.GetLanguageByKey("Mine0009"), (int)(mineProduction.UpgradeTime / 60.0f)));
            }


            upLvIng.gameObject.SetActive(false);
            btnUpBntObj.gameObject.SetActive(true);
        }

        MineProduction mineProduction2 = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data2.id), (int)data2.leve + 1);
        // At the last level, the time text is cleared, the max-level label shows, and the
        // next-level picture is hidden.
        if (mineProduction2 == null)
        {
            upLvTime.text = null;
            maxLvObj.gameObject.SetActive(true);
            texDate2.text = Game.GetLanguageByKey("Arms0012");
            texDate2Pic.enabled = false;

        }
        else
        {
            maxLvObj.gameObject.SetActive(false);
            if (GetTypeByMineid(data2.id) == 1)
            {
                texDate2.text = string.Format(Game.GetLanguageByKey("LingKai1015082"), (3600 / mineProduction2.DropRatio) * mineProduction2.AwardCoin[0].count);
            }
            else if (GetTypeByMineid(data2.id) == 2)
            {
                texDate2.text = string.Format(Game.GetLanguageByKey("LingKai1015081"), mineProduction2.DropRatio / 60, mineProduction2.AwardItem[0].count);
            }
            else
            {
                Debug.LogError("Error" + GetTypeByMineid(data2.id));
            }
            texDate2Pic.spriteName = mineProduction.ShowIcon;
            texDate2Pic.enabled = true;
        
        }
    }

    /// <summary>
    /// Mirrors ClearmShowUpLvLab for the speed panel's countdown label.
    /// </summary>
    void ClearmShowSpeedLab()
    {
        if (mShowSpeedLab != null)
        {
            mShowSpeedLab.text = null;
        }
        mShowSpeedLab = null;
    }

    /// <summary>
    /// Fills the speed panel for mMainResSignNow with each tier's duration and price, the boosted
    /// production rate, and a countdown when a speed-up is running.
    /// </summary>
    public void OpenCampResSpeed()
    {
        if (!proxy.mNewCampResDataDic.ContainsKey(mMainResSignNow))
        {
            return;
        }
        NewCampResData data2 = proxy.mNewCampResDataDic[mMainResSignNow];
        mCampResSpeed.SetActive(true);
        UILabel btnSpeed1Price = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/BtnSpeed1/SpeedPrice");
        UILabel btnSpeed1Time = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/BtnSpeed1/SpeedTime");
        UILabel btnSpeed2Price = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/BtnSpeed2/SpeedPrice");
        UILabel btnSpeed2Time = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/BtnSpeed2/SpeedTime");
        // Tier durations are shown in whole hours, truncated. For example, a LastTime of 7200
        // shows 2 and one of 5400 shows 1.
        btnSpeed1Time.text = string.Format(Game.GetLanguageByKey("CampMineTitle00029"), (int)(DBStore.instance.MineSpeedDic()[1].LastTime / 3600.0f));
        btnSpeed2Time.text = string.Format(Game.GetLanguageByKey("CampMineTitle00029"), (int)(DBStore.instance.MineSpeedDic()[2].LastTime / 3600.0f));
        btnSpeed1Price.text = string.Format("[b]{0}", DBStore.instance.MineSpeedDic()[1].Price[0].count);
        btnSpeed2Price.text = string.Format("[b]{0}", DBStore.instance.MineSpeedDic()[2].Price[0].count);

        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/Name");
        UILabel texDate = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/TexDate");
        UISprite texDatePic = PublicFunction.GetComponentByLocalPath<UISprite>(mCampResSpeed.gameObject, "Main/TexDatePic");
        UISprite speedpic = PublicFunction.GetComponentByLocalPath<UISprite>(mCampResSpeed.gameObject, "Main/SpeedPic");
        Transform inSpeedPic = PublicFunction.GetComponentByLocalPath<Transform>(mCampResSpeed.gameObject, "Main/InSpeedPic");
        MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data2.id), (int)data2.leve);
        texDatePic.spriteName = mineProduction.ShowIcon;
        texDatePic.gameObject.SetActive(true);
        if (mineProduction == null)
        {
            Debug.LogError("sMineProduction == null id = " + GetTypeByMineid(data2.id) + "  //lv = " + data2.leve);
            return;
        }
        MineBase MineBaseDic = DBStore.instance.MineBaseDic()[2];
        // Same integer formula as SetInfoData, but here speedNum is applied without checking for a
        // running speed-up.
        int speedNum = (MineBaseDic.Value[0] + 100000) / 100000;
        if (GetTypeByMineid(data2.id) == 1)
        {
            texDate.text = string.Format(Game.GetLanguageByKey("LingKai1015082"), (3600 / mineProduction.DropRatio) * mineProduction.AwardCoin[0].count * speedNum);
            name.text = string.Format(Game.GetLanguageByKey("MineName101"), data2.leve);
            speedpic.spriteName = "SG2_UI_BCamp_icon5";
        }
        else if (GetTypeByMineid(data2.id) == 2)
        {
            texDate.text = string.Format(Game.GetLanguageByKey("LingKai1015081"), mineProduction.DropRatio / 60, mineProduction.AwardItem[0].count * speedNum);
            name.text = string.Format(Game.GetLanguageByKey("MineName201"), data2.leve);
            speedpic.spriteName = "SG2_UI_BCamp_icon4";
        }
        else
        {
            Debug.LogError("Error" + GetTypeByMineid(data2.id));
        }
        speedpic.MakePixelPerfect();

        // An active speed-up attaches the InSpeedPic/Time label to the per-second refresh.
        // Otherwise the label is detached and hidden.
        if (GetLessSpeedTime(data2.id) > 0)
        {
            mShowSpeedLab = PublicFunction.GetComponentByLocalPath<UILabel>(mCampResSpeed.gameObject, "Main/InSpeedPic/Time");
            mShowSpeedLab.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(GetLessSpeedTime(mMainResSignNow)));
            inSpeedPic.gameObject.SetActive(true);
        }
        else
        {
            ClearmShowSpeedLab();
            inSpeedPic.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Opens the entry window for the given type, then resets two of its children to zero rotation
    /// so they start unrotated.
    /// </summary>
    public void ClickBtnCollectvoid(int type)
    {
        mCampResEntry.gameObject.SetActive(true);
        mCampResEntry.InitData(type);

        GameObject theGameObject1 = PublicFunction.GetComponentByLocalPath<Transform>(mCampResEntry.gameObject, "UpLv/Single_11").gameObject;
        GameObject theGameObject2 = PublicFunction.GetComponentByLocalPath<Transform>(mCampResEntry.gameObject, "UpLv/Single_22").gameObject;

        // Setting the local Euler angles to zero removes any rotation left from an earlier
        // opening.
        theGameObject1.transform.localEulerAngles = Vector3.zero;
        theGameObject2.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Reads the mine's type from the unlock table.
    /// </summary>
    private int GetTypeByMineid(uint id)
    {
        if (DBStore.instance.MineUnlockDic().ContainsKey((int)id))
        {
            return DBStore.instance.MineUnlockDic()[(int)id].Type;
        }
        else
        {
            // An id missing from the table is logged and treated as type 1.
            Debug.LogError("MineId Error id = " + id);
            return 1;
        }
    }



    /// <summary>
    /// Returns the seconds left on a mine's speed-up, or 0 when it has ended or the mine has no
    /// data.
    /// </summary>
    public int GetLessSpeedTime(uint id)
    {
        if (proxy.mNewCampResDataDic.ContainsKey(id))
        {
            uint nowTime = (uint)Game.GetTimeManager().serverTimeLkTest;
            // Checking before subtracting keeps the uint subtraction from wrapping. For example, a
            // speedtime of 1300 at server time 1000 gives 300, and at 1400 gives 0.
            if (proxy.mNewCampResDataDic[id].speedtime >= nowTime)
            {
                return (int)(proxy.mNewCampResDataDic[id].speedtime - nowTime);
            }
            else
            {
                return 0;
            }
        }
        else
        {
            Debug.LogError("MineId Error id = " + id);
            return 0;
        }

    }
    /// <summary>
    /// Same calculation against leveluptime. DoSecondRun and the upgrade panel use it to detect the
    /// end of an upgrade.
    /// </summary>
    public int GetLessUpLvTime(uint id)
    {
        if (proxy.mNewCampResDataDic.ContainsKey(id))
        {
            uint nowTime = (uint)Game.GetTimeManager().serverTimeLkTest;
            if (proxy.mNewCampResDataDic[id].leveluptime >= nowTime)
            {
                return (int)(proxy.mNewCampResDataDic[id].leveluptime - nowTime);
            }
            else
            {
                return 0;
            }
        }
        else
        {
            Debug.LogError("MineId Error id = " + id);
            return 0;
        }

    }

    /// <summary>
    /// Compares the player's level with RequiredLv of the mine's current level. A mine with no data
    /// is logged and gives false.
    /// </summary>
    public bool LvIsEnough(uint id)
    {
        if (proxy.mNewCampResDataDic.ContainsKey(id))
        {
            NewCampResData data2 = proxy.mNewCampResDataDic[id];
            MineProduction mineProduction = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(data2.id), (int)data2.leve);
            PlayerProxy plaetProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            return plaetProxy.playerBaseInfo.level >= mineProduction.RequiredLv;
        }
        else
        {
            Debug.LogError("MineId Error id = " + id);
            return false;
        }

    }
}
