/*
 * Drives the camp main window. On Start it fetches the camp, grain and player proxies, requests
 * role rankings and camp data, routes every child BoxCollider click to one dispatcher, sets the
 * faction flag and title, and then fills the activity cards. The cards live in a PUIWrapContent.
 * InitItemData fills each card from proxy.mActIdList and renames it to its list index, and the
 * click handler later parses that name back into the same index. A repeating one-second call
 * updates the grain countdown label that the card fill captured. The scene-entry methods share one
 * flag, so only one fade-in transition starts per component.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class HRSceneCampMainWndComponent : MonoBehaviour
{
    /// <summary>
    /// Ranking panel root. OpenBtn1 looks it up by path and activates it on each call.
    /// </summary>
    protected GameObject Rank;
    protected GameObject Rank1;
    protected GameObject Rank2;
    /// <summary>
    /// Source of grain and resource activity state. Both the card fill and oneSecondRun read it,
    /// and oneSecondRun does nothing while it is null.
    /// </summary>
    private CampGrainProxy mCampGrainProxy;
    /// <summary>
    /// 营地id
    /// </summary>
    private int id;
    /// <summary>
    /// Wrap whose item index WhenDragFinish1 turns into a 1-based level.
    /// </summary>
    private PUIWrapContent wrap;
    /// <summary>
    /// Parent object whose children SetHeroModel clears before it adds a new model.
    /// </summary>
    private GameObject heroModel1;
    /// <summary>
    /// Camp data source for the activity list, week rankings and show-info dictionaries. Both Start
    /// and InitData assign it.
    /// </summary>
    private CampProxy proxy;
    private PlayerProxy proxy1;
    /// <summary>
    /// Snapshot of the player's base info. Its campID, level, mainRoleID and nationContribute drive
    /// the flag, the level gates, the sprites and the contribution line; Start replaces this
    /// initial instance.
    /// </summary>
    private PlayerBaseInfo info = new PlayerBaseInfo();
    /// <summary>
    /// Rows of the open ranking panel, as filtered by OpenBtn1. InitItem1Data and
    /// SetIconByWeekDicInfo index into it by row.
    /// </summary>
    private List<NGRoleScore> rankList = new List<NGRoleScore>();
    /// <summary>
    /// Which ranking panel is open: 1 for the office list, 2 for the score list. InitItem1Data
    /// branches on this value for every row.
    /// </summary>
    protected int mCampBtnType = 1;
    /// <summary>
    /// Wrap list of activity cards. Each child is renamed to the mActIdList index it shows.
    /// </summary>
    public PUIWrapContent CampShow;
    public bool DebugSign = true;
    /// <summary>
    /// Countdown label of the grain card. InitItemData sets it only while grain time remains, and
    /// oneSecondRun clears it once the time runs out.
    /// </summary>
    private UILabel pLessTime;
    /// <summary>
    /// Set by the first OpenCampRes, OpenCampGrain or OpenCampThrough call and never cleared in
    /// this class. Any later call to those three methods on the same component returns at once.
    /// </summary>
    private bool clickCampItemOpen;
    /// <summary>
    /// Gates the locked-card branch of DealClickUIButton. When it is false, that branch sends a
    /// notice instead of opening the activity.
    /// </summary>
    public bool OpenActD = false;

    void Start()
    {
        // Passing false here pairs with the true passed when the window is closed through CloseBtn
        // or Btn2.
        SetMainSceneAndModelState(false);

        mCampGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;

        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Requests both ranking lists, with arguments 1 and 0, before any panel can be opened.
        proxy.SendRoleRank(1);
        proxy.SendRoleRank(0);
        info = proxy1.playerBaseInfo;
        // Passing true includes inactive children, so hidden buttons are hooked too. Colliders
        // added after this point are not covered by this loop.
        BoxCollider[] colliders = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var item in colliders)
        {
            UIEventListener.Get(item.gameObject).onClick = DealClickUIButton;
        }
        // Maps campID 1 to 4 onto a flag sprite. Any other value leaves the flag sprite as
        // authored.
        if (info.campID == 1)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag4";
        }
        else if (info.campID == 2)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag1";
        }
        else if (info.campID == 3)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag2";
        }
        else if (info.campID == 4)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag3";
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Anchor/Tips").text = string.Format("{0}", proxy.GetRoleCampName(info.campID));
        // Camp data is requested before InitData builds the cards from proxy.mActIdList.
        proxy.SendGetCampDatas();
        InitData();
        // Delay 0 makes the first tick run at once, and then it repeats every second until the
        // component is destroyed or the invoke is cancelled.
        InvokeRepeating(nameof(oneSecondRun), 0, 1);
    }

    private void SetMainSceneAndModelState(bool show)
    {
    }

    /// <summary>
    /// Refreshes the grain countdown. At zero or below it blanks the text and drops the label
    /// reference, so later ticks do nothing until InitItemData captures a label again.
    /// </summary>
    private void oneSecondRun()
    {
        if (null != pLessTime && null != mCampGrainProxy)
        {
            if (mCampGrainProxy.GetGrainLessTime() > 0)
            {
                // The remaining seconds are turned into a time string and placed into the
                // localized template CampGrainUI00000048.
                pLessTime.text = string.Format(Game.GetLanguageByKey("CampGrainUI00000048"),
                    PublicFunction.TransTimeSecondIntToString(mCampGrainProxy.GetGrainLessTime()));
            }
            else
            {
                pLessTime.text = null;
                pLessTime = null;
            }
        }

    }

    private void InitDataRank2()
    {
    }

    /// <summary>
    /// Fills one office-privilege row. Row index maps to office key 6 - index in
    /// CampOfficeRightDic, so index 0 reads office 6 and index 5 reads office 1.
    /// </summary>
    private void InitItemDataShow(GameObject item, int index)
    {
        UILabel TiP = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "TiP");
        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BG");
        UISprite Hand = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Hand");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UILabel Text1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
        UILabel Text2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text2");
        ShowNameAndTip(Name, TiP, index);
        Text.text = string.Format(Game.GetLanguageByKey("CampUI00000005"), Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[(6 - index)].OfficeName));
        // Only row 0 gets the distinct background sprite; every other row shares one.
        if (index == 0)
        {
            BG.spriteName = "SG_UI_BCAMP_tq_jzBAR";
        }
        else
        {
            BG.spriteName = "SG_UI_BVIP_BK";
        }
        Text1.text = string.Format(Game.GetLanguageByKey("CampUI00000006"), DBStore.instance.CampOfficeRightDic()[(6 - index)].ThroughOnceMoreNum);
        Text2.text = string.Format("[b]");
        ShowHandSprName(Hand, index);
        Hand.MakePixelPerfect();
    }

    /// <summary>
    /// Picks the portrait sprite for row index 0 to 5. When mainRoleID equals 10000001 it uses one
    /// variant, and otherwise the variant ending in n. Any other index leaves the sprite unchanged.
    /// </summary>
    private void ShowHandSprName(UISprite Hand, int index)
    {
        if (index == 0)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_junzhu_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_junzhu_TQn";
            }
        }
        if (index == 1)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_chengxiang_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_chengxiang_TQn";
            }
        }
        if (index == 2)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_TQn";
            }
        }
        if (index == 3)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_jiangjun_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_jiangjun_TQn";
            }
        }
        if (index == 4)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_dudu_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_dudu_TQn";
            }
        }
        if (index == 5)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_YQSW";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_YQSWn";
            }
        }
    }

    /// <summary>
    /// Sets the title and tip for row index 0 to 5. Name keys count down from MainUI00006 as the
    /// index rises, matching the 6 - index office order in InitItemDataShow; other indexes leave
    /// both labels as they were.
    /// </summary>
    private void ShowNameAndTip(UILabel Name, UILabel TiP, int index)
    {
        if (index == 0)
        {
            Name.text = Game.GetLanguageByKey("MainUI00006");
            TiP.text = Game.GetLanguageByKey("CampUI00000004");
        }
        else if (index == 1)
        {
            Name.text = Game.GetLanguageByKey("MainUI00005");
            TiP.text = Game.GetLanguageByKey("CampUI00000034");
        }
        else if (index == 2)
        {
            Name.text = Game.GetLanguageByKey("MainUI00004");
            TiP.text = Game.GetLanguageByKey("CampUI00000035");
        }
        else if (index == 3)
        {
            Name.text = Game.GetLanguageByKey("MainUI00003");
            TiP.text = Game.GetLanguageByKey("CampUI00000036");
        }
        else if (index == 4)
        {
            Name.text = Game.GetLanguageByKey("MainUI00002");
            TiP.text = Game.GetLanguageByKey("CampUI00000037");
        }
        else if (index == 5)
        {
            Name.text = Game.GetLanguageByKey("MainUI00001");
            TiP.text = Game.GetLanguageByKey("CampUI00000038");
        }
    }

    /// <summary>
    /// Replaces whatever sits under heroModel1 with a fresh instance of obj. If obj is null, the
    /// old children are still removed and nothing takes their place.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (obj != null)
        {
            GameObject model = (UnityEngine.Object.Instantiate(obj) as GameObject);
            float scaleX = model.transform.localScale.x;
            int baseScale = 150000;
            // The scale works out to 80 × scaleX × 150000 / 100000 × 1.5 = 180 × scaleX. For
            // example, an original x-scale of 1 gives 180 on every axis, and 0.5 gives 90.
            float scale = 80f * scaleX * baseScale / 100000f * 1.5f;
            model.transform.parent = heroModel1.transform;
            // These four values are quaternion components (x, y, z, w), not Euler angles.
            model.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
            model.transform.localScale = new Vector3(scale, scale, scale);
            model.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Turns the wrap item's position into a 1-based level, so the item at index 2 passes level 3.
    /// </summary>
    private void WhenDragFinish1(GameObject obj)
    {
        int index = wrap.GetIndex(obj);
        InitDataSoHard(index + 1);
    }

    private void InitDataSoHard(int lv)
    {
    }

    /// <summary>
    /// Re-fetches the proxies and player info, trims the activity list, configures the card wrap,
    /// and fills children 0 to 3 by hand. Start calls it after the flag and title are set.
    /// </summary>
    public void InitData()
    {
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        id = proxy.mActId - 2;

        // 先删除跨国所引起的问题
        for (int i = 0; i < proxy.mActIdList.Count; i++)
        {
            // Removes only the first entry with campId 2 and then stops, so the loop never walks
            // the shifted list. The removal edits the proxy's own list, so the maxNum below and
            // the click lookups by index all see the shortened list.
            if (proxy.mActIdList[i].campId == 2)
            {
                proxy.mActIdList.Remove(proxy.mActIdList[i]);
                break;
            }
        }

        // maxNum must be set after the removal so the wrap's count matches the trimmed list.
        CampShow.maxNum = proxy.mActIdList.Count;
        CampShow.first = 0;
        // Card updates and card clicks go through the same fill and dispatch methods as the rest
        // of the window.
        CampShow.updateItemCallback = InitItemData;
        CampShow.clickCallback = DealClickUIButton;
        // Fills items named 0 to 3 directly. When mActIdList is not empty it is expected to hold
        // at least four entries, because InitItemData indexes it with each of these numbers.
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "0").gameObject, 0);
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "1").gameObject, 1);
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "2").gameObject, 2);
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "3").gameObject, 3);
    }

    /// <summary>
    /// 刷新跨国，用于通关次数变化之后刷新弹出Label
    /// </summary>
    public void RefreshCampThroughItem()
    {
        Transform tmpItem = PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "0");
        // The null checks let this run even when item 0 is absent.
        if (tmpItem != null && tmpItem.gameObject != null)
        {
            InitItemData(tmpItem.gameObject, 0);
        }
    }

    // 设置程序促发区域信息
    void InitItemData(GameObject item, int index)
    {
        // The rename happens before the early return. Choose1 and An clicks parse the parent's
        // name back into an mActIdList index, so the name must always match the index.
        item.name = index.ToString();

        // With no proxy or an empty list, the card keeps its authored look apart from the new
        // name.
        if (proxy == null || proxy.mActIdList.Count == 0)
        {
            return;
        }

        NGCampInfo mInfo = proxy.mActIdList[index];
        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SpriteBG1/Label");
        UILabel mLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SpriteBG1/Label1");
        UISprite mSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG1");
        GameObject mGuang = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        UISprite mLight = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG1/Light");
        UILabel mLessTime = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SpriteBG1/LessTime");
        // Each fill starts with a cleared countdown and a hidden highlight. The steps below only
        // turn these on, so a refilled item keeps nothing from an earlier fill.
        mLessTime.text = null;
        mLight.gameObject.SetActive(false);

        ChangeText1(mInfo.campId, mLabel, mLabel1, mSprite);

        // For campId 4 with grain time left, this label becomes the one oneSecondRun updates.
        // Calling oneSecondRun here shows the text at once instead of after the next tick.
        if (mInfo.campId == 4)
        {
            if (mCampGrainProxy.IsOpenGrain())
            {
                mLight.gameObject.SetActive(true);
            }
            if (mCampGrainProxy.GetGrainLessTime() > 0)
            {
                pLessTime = mLessTime;
                oneSecondRun();
            }
        }
        if (mInfo.campId == 3)
        {
            if (mCampGrainProxy.IsOpenRes())
            {
                mLight.gameObject.SetActive(true);
            }
        }

        // A score of 0 marks the card locked: its Choose1 collider is off, the highlight is hidden
        // and the An overlay is shown. campId 5 is exempt from this rule.
        if (mInfo.score == 0 && mInfo.campId != 5)
        {
            PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Choose1").enabled = false;
            mLight.gameObject.SetActive(false);
            mGuang.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Choose1").enabled = true;
            mGuang.SetActive(false);
        }

        // 时间判断
        if (mInfo.campId == 4 && !mCampGrainProxy.IsOpenGrainInTime(0f))
        {
            // Grain outside its open time gets the overlay even when the score check had hidden
            // it.
            mGuang.SetActive(true);
        }

        // 时间判断(新战役)
        if (mInfo.campId == 5)
        {
            PlayerCampNewBattleProxy mCampNewBattleProxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
            // Only the isopen flag of the new battle state is read.
            bool NewBattelOpenTime = mCampNewBattleProxy.GetNewBattleIsOpen().isopen;
            if (!NewBattelOpenTime)
            {
                mGuang.SetActive(true);
            }
        }

        // 通关判断
        if (mInfo.campId == 1)
        {
            // The through hint alone decides the highlight for campId 1, overriding the score
            // check above.
            CampThroughProxy mCampThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
            if (mCampThroughProxy.ShowCampThroughHit())
            {
                mLight.gameObject.SetActive(true);
            }
            else
            {
                mLight.gameObject.SetActive(false);
            }
        }

        // Each campId compares the player level with one campBase value: entries 72, 73, 75, 76
        // and 74 for ids 1 to 5. Below that value the overlay is shown. These gates can only add
        // the overlay and never hide it.
        if (mInfo.campId == 1)
        {
            if (info.level < int.Parse(DBStore.instance.getCampBase(72).Value))
            {
                mGuang.SetActive(true);
            }
        }
        else if (mInfo.campId == 2)
        {
            if (info.level < int.Parse(DBStore.instance.getCampBase(73).Value))
            {
                mGuang.SetActive(true);
            }
        }
        else if (mInfo.campId == 3)
        {
            if (info.level < int.Parse(DBStore.instance.getCampBase(75).Value))
            {
                mGuang.SetActive(true);
            }
        }
        else if (mInfo.campId == 4)
        {
            if (info.level < int.Parse(DBStore.instance.getCampBase(76).Value))
            {
                mGuang.SetActive(true);
            }
        }
        else if (mInfo.campId == 5)
        {
            if (info.level < int.Parse(DBStore.instance.getCampBase(74).Value))
            {
                mGuang.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets the card's two captions for activity ids 1 to 5, with ids 1 and 2 sharing the same main
    /// caption. Any other id only logs a warning and leaves the labels untouched.
    /// </summary>
    void ChangeText1(int id, UILabel mLabel, UILabel mLabel1, UISprite mSprite)
    {
        if (id == 1)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000007"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampUI00000003"));
        }
        else if (id == 2)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000007"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampTurntableUI00000001"));
        }
        else if (id == 3)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000008"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampChooseUI00000007"));
        }
        else if (id == 4)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000009"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampChooseUI00000008"));
        }
        else if (id == 5)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000010"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampChooseUI00000009"));
        }
        else
        {
            UnityEngine.Debug.LogWarning("id异常 ：" + id);
        }
    }

    /// <summary>
    /// Shows the ranking panel: id 1 the offices of the week (the titles list), 2 the scores; a
    /// row for each ranked role whose show info has come.
    /// </summary>
    public void OpenBtn1(int id, bool bol)
    {
        // Set before the rows are filled, because InitItem1Data reads it for every row.
        mCampBtnType = id;
        Dictionary<uint, RoleShowInfo> shown = id == 1 ? proxy.mWeekDicInfo1 : proxy.mWeekDicInfo2;
        // Keeping only roles whose show info has arrived keeps InitItem1Data's lookups on existing
        // keys. For example, three ranked roles with info only for the first and third give two
        // rows, and the third role shows as row 2.
        rankList = (id == 1 ? proxy.mWeekListInfo1 : proxy.mWeekListInfo2).FindAll(x => shown.ContainsKey(x.roleId));
        Rank = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Rank").gameObject;
        Rank.SetActive(true);
        PUIWrapContent rankWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(Rank, "wrap");
        rankWrap.maxNum = rankList.Count;
        rankWrap.updateItemCallback = InitItem1Data;
        // Fills one child per row, named 0, 1, 2 and so on. The wrap is expected to have a child
        // for every row.
        for (int i = 0; i < rankList.Count; i++)
        {
            InitItem1Data(PublicFunction.GetComponentByLocalPath<Transform>(rankWrap.gameObject, i.ToString()).gameObject, i);
        }
    }

    public void OpenBtn2()
    {
    }

    /// <summary>
    /// Builds a three-part line: the last office name, the player's nationContribute, and the
    /// current office name, with newlines passed in as argument 3. If mSelfRank has no office
    /// entry, the last office name fills both places, so mLastSelfRank must always have an entry.
    /// </summary>
    public void RefreshGolds()
    {
        UILabel comp = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Text2");
        if (DBStore.instance.CampOfficeRightDic().ContainsKey(CampProxy.mSelfRank))
        {
            comp.text = string.Format("[b][448300]{0}[-]{3}[4f392c]{1}[-] {3}[00618a]{2}[-]", Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[CampProxy.mLastSelfRank].OfficeName), info.nationContribute, Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[CampProxy.mSelfRank].OfficeName), "\n");
        }
        else
        {
            comp.text = string.Format("[b][448300]{0}[-]{3}[4f392c]{1}[-] {3}[00618a]{2}[-]", Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[CampProxy.mLastSelfRank].OfficeName), info.nationContribute, Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[CampProxy.mLastSelfRank].OfficeName), "\n");
        }
    }

    /// <summary>
    /// Fills one ranking row from rankList[index]. mCampBtnType 1 uses the office list in
    /// mWeekDicInfo1 and 2 uses the score list in mWeekDicInfo2. Both lookups throw if the role is
    /// missing from the dictionary.
    /// </summary>
    void InitItem1Data(GameObject item, int index)
    {
        UILabel Label1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label1");
        UILabel Label2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label2");
        UILabel Label3 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label3");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Label3/bg");
        UILabel Label4 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label4");
        UILabel Label5 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label5");
        UISprite SprRank = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SprRank");
        UILabel TexRank = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "TexRank");
        UILabel SprRankLab = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SprRank/Label");
        SprRankLab.text = null;

        UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        // Label1 is overwritten at the end of the method, so the row finally shows an office name
        // rather than this number.
        Label1.text = string.Format("[b][D30900]{0}", (index + 1));

        if (mCampBtnType == 1)
        {
            // The office list hides the score background and the numeric rank and shows an office
            // sprite instead.
            bg.enabled = false;
            TexRank.text = string.Empty;
            SprRank.enabled = true;
            ShowSprRankByOffice(SprRank, SprRankLab, index);
            Label2.text = string.Format("[b][513B2D]{0}", proxy.mWeekDicInfo1[rankList[index].roleId].roleName);
            SprRank.MakePixelPerfect();
            Label3.text = null;
            SetIconByWeekDicInfo(proxy.mWeekDicInfo1, Label5, Icon, index);

            // An empty league name shows the fallback text CampUI00000016 after the same prefix.
            if (proxy.mWeekDicInfo1[rankList[index].roleId].leagueName != string.Empty)
            {
                Label4.text = string.Format("[b][8D7871]{1}[513B2D]{0}", proxy.mWeekDicInfo1[rankList[index].roleId].leagueName, Game.GetLanguageByKey("IngameUI0018"));
            }
            else
            {
                Label4.text = string.Format("[b][8D7871]{1}[513B2D]{0}", Game.GetLanguageByKey("CampUI00000016"), Game.GetLanguageByKey("IngameUI0018"));
            }
        }
        else if (mCampBtnType == 2)
        {
            bg.enabled = true;

            if (proxy.mWeekDicInfo2[rankList[index].roleId].leagueName != string.Empty)
            {
                Label4.text = string.Format("[b][8D7871]{1}[513B2D]{0}", proxy.mWeekDicInfo2[rankList[index].roleId].leagueName, Game.GetLanguageByKey("IngameUI0018"));
            }
            else
            {
                Label4.text = string.Format("[b][8D7871]{1}[513B2D]{0}", Game.GetLanguageByKey("CampUI00000016"), Game.GetLanguageByKey("IngameUI0018"));
            }
            Label2.text = string.Format("[b][513B2D]{0}", proxy.mWeekDicInfo2[rankList[index].roleId].roleName);

            // The top three rows use sprites SG_UI_BPVP_1 to SG_UI_BPVP_3, and later rows show
            // their number as text, so index 3 shows 4.
            if (index == 0 || index == 1 || index == 2)
            {
                TexRank.text = string.Empty;
                SprRank.enabled = true;
                SprRank.spriteName = "SG_UI_BPVP_" + (index + 1);
                SprRank.MakePixelPerfect();
            }
            else
            {
                TexRank.text = string.Format("[b]{0}", (index + 1));
                SprRank.enabled = false;
            }

            Label3.text = string.Format("[b]{0}", rankList[index].score);
            SetIconByWeekDicInfo(proxy.mWeekDicInfo2, Label5, Icon, index);
        }
        // The office for a row comes from CampOfficeRankDic at key index + 1, whose Office value
        // then keys CampOfficeRightDic. For example, row 0 reads rank 1.
        Label1.text = string.Format("[b][D30900]{0}", Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[DBStore.instance.CampOfficeRankDic()[(index + 1)].Office].OfficeName));
    }

    /// <summary>
    /// Shows the power value, avatar icon and hero level for rankList[index] from the given
    /// dictionary; a missing role only logs its id. The parameter info hides the field of the same
    /// name inside this method.
    /// </summary>
    private void SetIconByWeekDicInfo(Dictionary<uint, RoleShowInfo> info, UILabel Label5, UISprite Icon, int index)
    {
        if (info.ContainsKey(rankList[index].roleId))
        {
            Label5.text = string.Format("[b]{0}", info[rankList[index].roleId].mainFormPower);
            GameObject bi = InitIcon((int)info[rankList[index].roleId].avatarId, Icon.gameObject, info[rankList[index].roleId].campTitle);
            bi.GetComponent<UIIconManager>().SetNewHeroLv(info[rankList[index].roleId].level);
            // Shrinks the holder to 0.7 and turns off its own sprite, so the built child icon
            // shows in its place.
            Icon.transform.localScale = new Vector3(0.7f, 0.7f, 1);
            Icon.enabled = false;
        }
        else
        {
            UnityEngine.Debug.LogWarning(rankList[index].roleId);
        }
    }

    /// <summary>
    /// Offices 2 to 6 all use the same sprite and differ only in the label key. Office 6 gives
    /// MainUI00011, and each lower office gives the key one lower. Any other office leaves the
    /// sprite as it was and the label as the caller cleared it.
    /// </summary>
    private void ShowSprRankByOffice(UISprite SprRank, UILabel SprRankLab, int index)
    {
        if (DBStore.instance.CampOfficeRankDic()[(index + 1)].Office == 6)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00011");
        }
        else if (DBStore.instance.CampOfficeRankDic()[(index + 1)].Office == 5)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00010");
        }
        else if (DBStore.instance.CampOfficeRankDic()[(index + 1)].Office == 4)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00009");
        }
        else if (DBStore.instance.CampOfficeRankDic()[(index + 1)].Office == 3)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00008");
        }
        else if (DBStore.instance.CampOfficeRankDic()[(index + 1)].Office == 2)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00007");
        }

    }

    GameObject InitIcon(int idd, GameObject mIcon, int tld)//兼容
    {
        bool flg = false;
        GameObject temp = null;
        Transform trm = mIcon.transform;
        // Reuses a child named BtnIcon when one exists; if several share that name, the last one
        // found wins. Otherwise temp stays null and null is passed to GetIconByKey.
        for (int i = 0; i < trm.childCount; i++)
        {
            GameObject ct = trm.GetChild(i).gameObject;
            if (ct.name == "BtnIcon")
            {
                temp = Game.GetResourceManager().GetIconByKey(ct, idd, IconType.HeroIcon, 8, IconSize.Fine);
                flg = true;
            }
        }
        if (!flg)
            temp = Game.GetResourceManager().GetIconByKey(temp, idd, IconType.HeroIcon, 8, IconSize.Fine);

        temp.GetComponent<BoxCollider>().enabled = false;
        temp.transform.parent = mIcon.transform;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        // The rename ensures the next call on the same holder finds and reuses this icon.
        temp.name = "BtnIcon";
        temp.SetActive(true);
        temp.GetComponent<UIIconManager>().SetPlayerIcon(idd, tld);
        return temp.gameObject;
    }

    /// <summary>
    /// Opens the turntable window only while CampProxy.mCloseTimeout is positive. At zero or below
    /// it posts the notice keyed Des0xC504.
    /// </summary>
    public void OpenWndPlayerCampTurntableWnd()
    {
        if (CampProxy.mCloseTimeout > 0)
        {
            Game.GetUIManager().OpenWnd(PlayerCampTurntableWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else
        {
            Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, Game.GetLanguageByKey("Des0xC504"));
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name. Choose1 and An read their parent's name as an
    /// mActIdList index. TryParse leaves val at 0 on failure, so an unparsable name acts on entry
    /// 0.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtnObj)
    {
        if (clickBtnObj.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME);
            // Closing passes true, the opposite of the false call in Start.
            SetMainSceneAndModelState(true);
        }
        else if (clickBtnObj.name.Equals("BtnShop"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);

            // 进入商城
            MallProxy mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (null != mMallProxy)
            {
                // Both values are set before SendShopDatasItems runs.
                mMallProxy.isRecvData = false;
                PlayerShopWnd.mTypeSign = 6;
                mMallProxy.SendShopDatasItems();
            }
        }
        else if (clickBtnObj.name.Equals("No")
            || clickBtnObj.name.Equals("ChBtn1")
            || clickBtnObj.name.Equals("ChBtn2")
            || clickBtnObj.name.Equals("ChBtn3")
            || clickBtnObj.name.Equals("ChBtn4")
            || clickBtnObj.name.Equals("No1")
            || clickBtnObj.name.Equals("Btn1")
        )
        {
        }
        else if (clickBtnObj.name.Equals("BtnShowTip"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            proxy.SendGetCampDatas();
            OpenBtn2();
        }
        else if (clickBtnObj.name.Equals("Btn2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME);
            SetMainSceneAndModelState(true);
            // mBianType is set before camp data is requested and PlayerCampWnd opens.
            proxy.mBianType = true;
            proxy.SendGetCampDatas();
            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
        else if (clickBtnObj.name.Equals("Choose1"))
        {
            int val = 0;
            int.TryParse(clickBtnObj.transform.parent.gameObject.name, out val);
            NGCampInfo tmpInfo = proxy.mActIdList[val];
            // Applies the same locked rule as InitItemData and only plays sound 1002. In every
            // other case the level gate is checked again with the same campBase entry as the card
            // overlay, and a level that is too low sends OpenLevel10001 with the required level.
            if (tmpInfo.score == 0 && tmpInfo.campId != 5)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                if (tmpInfo.campId == 1)
                {
                    if (info.level >= int.Parse(DBStore.instance.getCampBase(72).Value))
                    {
                        OpenCampThrough();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(72).Value)));
                    }

                }
                else if (tmpInfo.campId == 2)
                {
                    if (info.level >= int.Parse(DBStore.instance.getCampBase(73).Value))
                    {
                        proxy.SendTurnItems();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(73).Value)));
                    }
                }
                else if (tmpInfo.campId == 3)
                {
                    if (info.level >= int.Parse(DBStore.instance.getCampBase(75).Value))
                    {
                        // Cleared before OpenCampRes starts the scene transition.
                        CampResWnd.mIsInBattle = 0;
                        OpenCampRes();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(75).Value)));
                    }
                }
                else if (tmpInfo.campId == 4)
                {
                    if (info.level >= int.Parse(DBStore.instance.getCampBase(76).Value))
                    {
                        OpenCampGrain();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(76).Value)));
                    }
                }
                else if (tmpInfo.campId == 5)
                {
                    if (info.level >= (int.Parse(DBStore.instance.getCampBase(74).Value)))
                    {
                        PlayerCampNewBattleProxy mCampNewBattleProxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
                        // The new battle window opens before this window closes.
                        Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
                        Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), (int.Parse(DBStore.instance.getCampBase(74).Value))));
                    }
                }
            }
        }
        else if (clickBtnObj.name.Equals("An"))
        {
            // Clicking the overlay first repeats the level gates and returns after the notice
            // whenever the level is too low.
            Game.GetAudioManager().PlayUIAudio(1002, 0);

            int val = 0;
            int.TryParse(clickBtnObj.transform.parent.gameObject.name, out val);
            NGCampInfo tmpInfo = proxy.mActIdList[val];
            if (tmpInfo.campId == 1)
            {
                if (info.level < int.Parse(DBStore.instance.getCampBase(72).Value))
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(72).Value)));
                    return;
                }
            }
            else if (tmpInfo.campId == 2)
            {
                if (info.level < int.Parse(DBStore.instance.getCampBase(73).Value))
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(73).Value)));
                    return;
                }
            }
            else if (tmpInfo.campId == 3)
            {
                if (info.level < int.Parse(DBStore.instance.getCampBase(75).Value))
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(75).Value)));
                    return;
                }
            }
            else if (tmpInfo.campId == 4)
            {
                if (info.level < int.Parse(DBStore.instance.getCampBase(76).Value))
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(76).Value)));
                    return;
                }
            }
            else if (tmpInfo.campId == 5)
            {
                if (info.level < (int.Parse(DBStore.instance.getCampBase(74).Value)))
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), (int.Parse(DBStore.instance.getCampBase(74).Value))));
                    return;
                }
            }

            // Past the gates, the action is chosen by the card's background sprite name, not by
            // campId. OpenActD then decides whether the activity opens or a notice is sent.
            UISprite mSprite = PublicFunction.GetComponentByLocalPath<UISprite>(clickBtnObj.transform.parent.gameObject, "SpriteBG1");
            if (mSprite.spriteName == "SG2_UI_BCamp_Card2")  // 国力提升--战车战消耗
            {
                if (OpenActD)
                {
                    OpenCampGrain();
                }
                else
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, Game.GetLanguageByKey("CampUI00000009"));
                }
            }
            else if (mSprite.spriteName == "SG2_UI_BCamp_Card4")
            {
                // This card checks the campBase 74 level a second time before OpenActD is
                // consulted.
                if (info.level >= (int.Parse(DBStore.instance.getCampBase(74).Value)))
                {
                    if (OpenActD)
                    {
                        Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
                        Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, Game.GetLanguageByKey("CampUI00000010"));
                    }

                }
                else
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, string.Format(Game.GetLanguageByKey("OpenLevel10001"), (int.Parse(DBStore.instance.getCampBase(74).Value))));
                }
            }
            else if (mSprite.spriteName == "SG2_UI_BCamp_Card1")
            {
                if (OpenActD)
                {
                    OpenCampRes();
                }
                else
                {
                    Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, Game.GetLanguageByKey("CampUI00000008"));
                }
            }
            else if (mSprite.spriteName == "SG_UI_BCAMP_DZP")
            {
                // This card always answers with the Des0xC504 notice.
                Facade.Instance.SendNotification(MsgNoticeID.NEW_NOTICE, Game.GetLanguageByKey("Des0xC504"));
            }

        }
    }

    #region 动画
    private void CloseShow()
    {
    }

    private void OpenShow()
    {
        StartCoroutine(OpenShow1());
    }

    private IEnumerator OpenShow1()
    {
        // Yielding a plain object makes Unity resume on the next frame, so the coroutine ends
        // after one frame.
        yield return (object)1;
    }
    #endregion

    /// <summary>
    /// Runs as the fade-in completion callback and enters the camp resource scene.
    /// </summary>
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
        CampResScene mCampResScene = Game.GetScenesManager().GetCampResScene();
        mCampResScene.EnterScene(CampResScene.NAME);
    }

    /// <summary>
    /// Sends the fade-in notification with ToCampResSceneFadeInSceneLoadingEnd as its completion
    /// delegate; the scene switch happens in that callback, not here. The shared flag stops
    /// repeated clicks from starting a second transition.
    /// </summary>
    public void OpenCampRes()
    {
        if (clickCampItemOpen)
        {
            return;
        }
        clickCampItemOpen = true;
        Facade.Instance.SendNotification(
            MsgNoticeID.SCENE_LOADING_FADEIN,
            new TopLoadingWnd.SceneLoadingFadeInEnd(
            ToCampResSceneFadeInSceneLoadingEnd));
    }

    public void ToCampGrainSceneFadeInSceneLoadingEnd()
    {
        CampGrainScene mCampGrainScene = Game.GetScenesManager().GetCampGrainScene();
        mCampGrainScene.EnterScene(CampGrainScene.NAME);
    }

    /// <summary>
    /// Same pattern as OpenCampRes, with ToCampGrainSceneFadeInSceneLoadingEnd as the completion
    /// delegate.
    /// </summary>
    public void OpenCampGrain()
    {
        if (clickCampItemOpen)
        {
            return;
        }
        clickCampItemOpen = true;
        Facade.Instance.SendNotification(
            MsgNoticeID.SCENE_LOADING_FADEIN,
            new TopLoadingWnd.SceneLoadingFadeInEnd(
                ToCampGrainSceneFadeInSceneLoadingEnd));
    }
    /// <summary>
    /// Same pattern as OpenCampRes, with ToCampThroughFadeInSceneLoadingEnd as the completion
    /// delegate.
    /// </summary>
    public void OpenCampThrough()
    {
        if (clickCampItemOpen)
        {
            return;
        }
        clickCampItemOpen = true;
        Facade.Instance.SendNotification(
            MsgNoticeID.SCENE_LOADING_FADEIN,
            new TopLoadingWnd.SceneLoadingFadeInEnd(
                ToCampThroughFadeInSceneLoadingEnd));
    }
    /// <summary>
    /// Enters the through scene, then closes every window except the top one, and then opens
    /// NewCampThroughWnd on the maximum layer.
    /// </summary>
    public void ToCampThroughFadeInSceneLoadingEnd()
    {
        CampThroughScene mCampThroughScene = Game.GetScenesManager().GetCampThroughScene();
        mCampThroughScene.EnterScene(CampThroughScene.NAME);

        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetUIManager().OpenWnd(NewCampThroughWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
}
