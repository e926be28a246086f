/*
 * Runs the talent card-drawing (archery) window. Start reads config rows, restores this account's
 * saved state from PlayerPrefs and asks TalentChooseCardProxy for base info. The proxy's replies
 * come back through ShowMainWnd or RefreshResetShow, which recompute remaining shots, vouchers,
 * costs and the prize grid. A shooting click checks vouchers and diamonds, sends a draw request
 * and hides the main panel. ReturnAckChooseCard then plays the archery on the scene component, and
 * OnceBack or ContinueBack refreshes costs, results, coin text and the lucky bar. The scene
 * component is looked up lazily in Update, so work that needs it earlier is deferred through
 * ResetSign.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// Prize slot ids from the server are 1-based: selectedObjList is indexed at id - 1, and
/// awradObjList[0] is treated as slot 1 by RefreshTargetCard.
/// </summary>
public class TalentChooseCardWndComponent : MonoBehaviour
{
    /// <summary>
    /// Re-fetched from the facade in several handlers before silver, diamond or talentCoin is read,
    /// so it holds the current proxy instance.
    /// </summary>
    private PlayerProxy playerProxy;

    public GameObject closeBtn;
    public GameObject main;

    public UILabel talentCoin;
    public UILabel silver;
    public UILabel diamond;

    public GameObject instructionsBtn;
    public GameObject shopBtn;
    public GameObject chooseCardBtn;
    public GameObject shootingBtn;
    public GameObject continuousShootingBtn;

    public GameObject confirmPanel_CloseBtn;
    public GameObject confirmPanel_Cancel;
    public GameObject confirmPanel_Sure;
    public GameObject freeReset;

    public UILabel confirmPanel_DiamondCount;

    public UILabel resetCost;

    public UILabel shooting_OnceCost;
    public UILabel shooting_ContinuousCost;
    public UISprite shooting_OnceCostType;
    public UISprite shooting_ContinuousCostType;

    public GameObject confirmPanel;
    public GameObject showResults;

    public UIGrid shootingGrid;

    public GameObject leftObj;
    public GameObject rightObj;
    public GameObject continuousBtn;
    public UILabel coin;
    /// <summary>
    /// Starts at the server's exgiftscore and is raised to the player's talentCoin on a shooting
    /// click when lower; SetAndSaveLocalData adds the round's coin reward to it.
    /// </summary>
    private int curTalentCoin;
    /// <summary>
    /// Counted from the bag by IsHaveVouchers, then lowered locally on each click before the server
    /// replies, so the cost labels follow the spend at once.
    /// </summary>
    private int vouchersCount;

    /// <summary>
    /// Diamond price of one shot, Value2 of talent base row 3; compared with playerProxy.diamond
    /// before a single draw.
    /// </summary>
    private int onceConsume;
    /// <summary>
    /// Talent coin per reward, Value2 of row 12; ShowCoin multiplies it by numm.
    /// </summary>
    private int onceTalentCoin;
    private int talentCointType;
    /// <summary>
    /// Worked out by RefreshShootingCost: the full diamond cost of the remaining shots, or zero
    /// when vouchers cover them all.
    /// </summary>
    private int continuousConsume;

    /// <summary>
    /// Cached row 3; its Value2 is the per-shot price used to price several shots at once.
    /// </summary>
    private TalentBase talentChooseCardOnceDrawConsume;

    /// <summary>
    /// Number of rewards in the latest draw result; ShowCoin uses it, and zero leaves the coin
    /// label unchanged.
    /// </summary>
    private int numm;

    private int chooseType;

    /// <summary>
    /// Shots left this round: allShootingCount minus the server's usedcount, lowered locally on
    /// each click.
    /// </summary>
    private int remainingShootingCount = 5;

    /// <summary>
    /// Rewards from the latest draw, taken from talentProxy.mChooseCardAwardList; each entry's
    /// slotid names the prize slot hit.
    /// </summary>
    private List<SanGuo.Protocol.TExtGiftRwd> mListData = new List<SanGuo.Protocol.TExtGiftRwd>();
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();

    /// <summary>
    /// Prize slot visuals; PlayHidden, PlayShowTween and initTweenScale read TweenColor and
    /// TweenScale without a null check, so every entry needs both.
    /// </summary>
    public List<GameObject> awradObjList = new List<GameObject>();
    /// <summary>
    /// Hit markers, one per slot; Update and showAndSave read their activeSelf to tell how many
    /// slots are already hit.
    /// </summary>
    public List<GameObject> selectedObjList = new List<GameObject>();

    private List<GameObject> objlist = new List<GameObject>();

    /// <summary>
    /// Set when the continue button sends a reset; RefreshResetShow clears it when the reset reply
    /// arrives.
    /// </summary>
    public bool isOnClickResetBtn_automatic = false;

    public int VouchersID;

    /// <summary>
    /// Shots per round; for example, usedcount 2 from the server leaves remainingShootingCount 3.
    /// </summary>
    private int allShootingCount = 5;

    private bool isContinousReset = true;
    private bool isRestDataCom = false;

    /// <summary>
    /// Cleared by RefreshResetShow on the next reset reply.
    /// </summary>
    public bool isOnClickRestBtn_manual = false;
    public TalentChooseCardProxy talentProxy;

    /// <summary>
    /// True once every shot of the round is spent: the layout then shows the continue button
    /// instead of the shooting buttons. Stored in PlayerPrefs as 1 or -1, so 0 means nothing was
    /// saved.
    /// </summary>
    private bool isShowContinous = false;

    #region  int data
    /// <summary>
    /// Item shown in prize slot 1. It comes from the window's preselected item, the picker, or the
    /// server's slot-1 item on first display, and is saved to PlayerPrefs.
    /// </summary>
    private int curSpecialitemID;
    #endregion  int data
    #region list data
    /// <summary>
    /// Snapshot of the prize list with each slot's status (1 = hit). It is rebuilt from the proxy
    /// and saved, so a reopened window can redraw the last results.
    /// </summary>
    private List<SanGuo.Protocol.TExtractGiftItem> lastListData = new List<SanGuo.Protocol.TExtractGiftItem>();
    #endregion list data
    #region obj
    /// <summary>
    /// Cost icons spun by the InvokeRepeating callbacks while the player holds vouchers.
    /// </summary>
    private GameObject OneChooseObj;
    private GameObject TenChooseObj;
    public UISlider luckySlider;
    /// <summary>
    /// Current lucky value from the bag proxy, changed by setLucky after each draw and written back
    /// there.
    /// </summary>
    private int curLucky;
    /// <summary>
    /// Value last shown on the slider; when it differs from curLucky, RefreshLuckyValue animates
    /// the fill instead of setting it.
    /// </summary>
    private int lastLucky;
    /// <summary>
    /// Value1 of row 14; the bar is full at or above it.
    /// </summary>
    private int maxLucky;
    /// <summary>
    /// Value1 of row 13, added to curLucky for each reward that misses slot TalentDrawID.
    /// </summary>
    private int luckyUp;
    /// <summary>
    /// Value1 of row 15; a reward landing in this slot resets luck to zero.
    /// </summary>
    private int TalentDrawID;
    #endregion obj

    public GameObject chooseCardPanelObj;
    public GameObject chooseCardPanelObj_CloseBtn;
    public PUIWrapContent wrap;

    private PlayerBagProxy mPlayerBagProxy;
    /// <summary>
    /// The user id as text; every PlayerPrefs key starts with it, so each account keeps its own
    /// saved state.
    /// </summary>
    private string playerIDStr = string.Empty;
    /// <summary>
    /// Read back from PlayerPrefs; it equals playerIDStr only when this account saved state before,
    /// which is how Start tells a returning player.
    /// </summary>
    private string playerID;

    /// <summary>
    /// Setup order matters: playerIDStr must be set before loadLocalData and saveLocalData build
    /// their keys, and the config rows must be read before costs and luck are shown.
    /// </summary>
    void Start()
    {
        if (TalentChooseCardWnd.IsShowDot)
        {
            TalentChooseCardWnd.IsHaveOpenTalentChooseCard = true;
        }
        chooseCardPanelObj.SetActive(false);
        mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Matching lastLucky to curLucky makes the first RefreshLuckyValue set the slider directly
        // rather than animate it.
        curLucky = (int)mPlayerBagProxy.GetArcheryLucky();
        lastLucky = curLucky;
        TalentBase luckuTalentBaseMax = DBStore.instance.getTalentBase(14);
        maxLucky = luckuTalentBaseMax.Value1;
        TalentBase luckuTalentBaseUp = DBStore.instance.getTalentBase(13);
        luckyUp = luckuTalentBaseUp.Value1;
        TalentBase drawID = DBStore.instance.getTalentBase(15);
        TalentDrawID = drawID.Value1;
        luckySlider.showFGValue = 0.006f;


        // The coin label stays hidden until a draw yields rewards and ShowCoin turns it on.
        coin.gameObject.SetActive(false);
        numm = 0;
        ShowCoin();
        Game.GetAudioManager().PlayBackgroundMusic((int)BACKGROUNDSOUND.TALENTCHOOSECARD);

        if (MainSceneWnd.IsFromJump)
        {
            Game.GetUIManager().HideAllWndExceptTopAndTalentChoose();
        }

        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Must come before loadLocalData, because every saved key is prefixed with this string.
        playerIDStr = playerProxy.playerBaseInfo.userID.ToString();
        talentProxy = Facade.Instance.RetrieveProxy(TalentChooseCardProxy.NAME) as TalentChooseCardProxy;
        isContinousReset = true;
        addEventListener();
        setConfirmPanel();
        talentChooseCardOnceDrawConsume = DBStore.instance.getTalentBase(3);
        onceConsume = talentChooseCardOnceDrawConsume.Value2;

        TalentBase talentCoin = DBStore.instance.getTalentBase(12);
        onceTalentCoin = talentCoin.Value2;
        talentCointType = talentCoin.Value1;

        // Turns off the slot tweens so the prizes do not animate until PlayHidden or PlayShowTween
        // starts them.
        initAwardObjList();

        for (int i = 0, length = selectedObjList.Count; i < length; i++)
        {
            selectedObjList[i].SetActive(false);
        }

        setHiddenResultsPanel();

        // Fills playerID, isShowContinous, lastListData and curSpecialitemID from PlayerPrefs.
        loadLocalData();

        // A preselected item is taken as the slot-1 target only when it appears in the choose
        // table; it is then saved right away.
        if (TalentChooseCardWnd.specialitemID != 0)
        {
            foreach (TalentDrawChooseItem chooseItem in DBStore.instance.TalentDrawChooseItemDic().Values)
            {
                if (chooseItem.ItemID == TalentChooseCardWnd.specialitemID)
                {
                    this.curSpecialitemID = TalentChooseCardWnd.specialitemID;
                    saveLocalData();
                }
            }
        }
        // For a returning account this restores the button layout; otherwise it asks the server
        // for base info.
        initBtnShow();
        if (playerIDStr == playerID)
        {
            if (!isShowContinous)
            {
                talentProxy.SendReqTalentChooseCardBaseInfo(false);
            }
            else
            {
                // Counts the restored slots marked as hit.
                int countIndex = 0;
                for (int i = 0; i < lastListData.Count; i++)
                {
                    if (lastListData[i].status == 1)
                    {
                        countIndex++;
                    }
                }
                // The saved flag claims the round is finished but no slot is hit, so the shooting
                // buttons are shown again.
                if (countIndex == 0 && isShowContinous)
                {
                    isShowContinousBtn(false);
                }
                // With all five slots hit, the restored results are redrawn from the snapshot and
                // base info is requested with true; any other count requests with false.
                if (countIndex == 5)
                {
                    RefreshPlayerDiamond();
                    talentProxy.SendReqTalentChooseCardBaseInfo(true);

                    RefreshLuckyValue();
                    ShowLastResultsPanel();
                }
                else
                {
                    talentProxy.SendReqTalentChooseCardBaseInfo(false);
                }
            }
        }
    }
    /// <summary>
    /// Redraws the results panel from the saved snapshot rather than the proxy. Slot 1 shows
    /// curSpecialitemID, and a status of 1 darkens the icon and shows the marker. Entry ids must
    /// lie in 1..selectedObjList.Count for the marker index.
    /// </summary>
    private void ShowLastResultsPanel()
    {
        PlayShowResultsPanel();
        foreach (SanGuo.Protocol.TExtractGiftItem info in lastListData)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(showResults.gameObject, string.Format("{0}/Num", info.id)).text = string.Format("[b]×{0}", info.ic.count);
            if (info.id == 1)
            {
                if (curSpecialitemID == 0)
                {
                    curSpecialitemID = (int)info.ic.id;
                    saveLocalData();
                }
                SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", info.id)).gameObject, curSpecialitemID, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, (int)info.status, 0.6f);
            }
            else
            {
                SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", info.id)).gameObject, (int)info.ic.id, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, (int)info.status, 0.6f);
            }
            if (info.status == 1)
            {
                this.selectedObjList[(int)info.id - 1].SetActive(true);
            }
        }

    }
    /// <summary>
    /// A returning account only needs its saved button layout; any other account requests base
    /// info.
    /// </summary>
    private void initBtnShow()
    {
        if (playerIDStr == this.playerID)
        {
            isShowContinousBtn(this.isShowContinous);
        }
        else
        {
            talentProxy.SendReqTalentChooseCardBaseInfo(false);
        }
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a first visit leaves isShowContinous
    /// false. All eight snapshot entries are read whatever was saved, and missing ones come back as
    /// zeros.
    /// </summary>
    private void loadLocalData()
    {
        this.playerID = PlayerPrefs.GetString(playerIDStr + "playerID");
        int record = PlayerPrefs.GetInt(playerIDStr + "isShowContinous");
        if (record != 0)
        {
            // 1 maps to true and -1 to false; 0 was ruled out by the check above.
            this.isShowContinous = PlayerPrefs.GetInt(playerIDStr + "isShowContinous") == -1 ? false : true;
        }
        if (isShowContinous)
        {
            for (int j = 0, length = 8; j < length; j++)
            {
                TExtractGiftItem giftInfo = new TExtractGiftItem();
                giftInfo.id = (uint)PlayerPrefs.GetInt(string.Format(playerIDStr + "lastListData[{0}].id", j));
                giftInfo.status = (uint)PlayerPrefs.GetInt(string.Format(playerIDStr + "lastListData[{0}].status", j));
                giftInfo.ic = new IdCount();
                giftInfo.ic.id = (uint)PlayerPrefs.GetInt(string.Format(playerIDStr + "lastListData[{0}].ic.id", j));
                giftInfo.ic.count = (uint)PlayerPrefs.GetInt(string.Format(playerIDStr + "lastListData[{0}].ic.count", j));
                lastListData.Add(giftInfo);
            }
        }
        curSpecialitemID = PlayerPrefs.GetInt(playerIDStr + "curSpecialitemID");
    }
    /// <summary>
    /// Writes only lastListData.Count snapshot entries under this account's prefix; entries saved
    /// earlier at higher indexes remain in PlayerPrefs.
    /// </summary>
    public void saveLocalData()
    {
        PlayerPrefs.SetString(playerIDStr + "playerID", playerIDStr);
        // Stored as 1 or -1 so that loadLocalData can tell a saved false from a missing key.
        PlayerPrefs.SetInt(playerIDStr + "isShowContinous", this.isShowContinous ? 1 : -1);
        for (int j = 0; j < lastListData.Count; j++)
        {
            PlayerPrefs.SetInt(string.Format(playerIDStr + "lastListData[{0}].id", j), (int)lastListData[j].id);
            PlayerPrefs.SetInt(string.Format(playerIDStr + "lastListData[{0}].status", j), (int)lastListData[j].status);
            PlayerPrefs.SetInt(string.Format(playerIDStr + "lastListData[{0}].ic.id", j), (int)lastListData[j].ic.id);
            PlayerPrefs.SetInt(string.Format(playerIDStr + "lastListData[{0}].ic.count", j), (int)lastListData[j].ic.count);
        }
        PlayerPrefs.SetInt(playerIDStr + "curSpecialitemID", this.curSpecialitemID);
    }
    /// <summary>
    /// true: the left area plus the continue button; false: both shooting areas with the continue
    /// button hidden.
    /// </summary>
    private void isShowContinousBtn(bool show)
    {
        if (show)
        {
            leftObj.SetActive(true);
            rightObj.SetActive(false);
            continuousBtn.SetActive(true);
        }
        else
        {
            leftObj.SetActive(true);
            rightObj.SetActive(true);
            continuousBtn.SetActive(false);
        }
    }
    private void initAwardObjList()
    {
        for (int i = 0; i < awradObjList.Count; i++)
        {
            TweenColor color = awradObjList[i].GetComponent<TweenColor>();
            TweenScale scale = awradObjList[i].GetComponent<TweenScale>();
            if (color != null)
            {
                color.enabled = false;
            }
            if (scale != null)
            {
                scale.enabled = false;
            }
        }
    }
    /// <summary>
    /// Hides the confirm panel and shows Value2 of row 7 as its diamond amount.
    /// </summary>
    private void setConfirmPanel()
    {
        confirmPanel.SetActive(false);
        TalentBase confirmpanel = DBStore.instance.getTalentBase(7);
        confirmPanel_DiamondCount.text = string.Format("{0}{1}", "[b]", confirmpanel.Value2);
    }

    /// <summary>
    /// Handles the base info reply; for example, usedcount 3 gives remainingShootingCount 2.
    /// </summary>
    public void ShowMainWnd(TalentChooseCardProxy talentCardinfo)
    {
        numm = 0;
        ShowCoin();
        talentProxy = talentCardinfo;
        int todayDrawCount = (int)talentProxy.mNGAckTalentChooseCardBaseInfo.usedcount;
        remainingShootingCount = allShootingCount - todayDrawCount;
        curTalentCoin = (int)talentProxy.mNGAckTalentChooseCardBaseInfo.exgiftscore;
        showMainPanel();
    }

    /// <summary>
    /// IsHaveVouchers must run before RefreshUse, because the cost labels and continuousConsume
    /// depend on vouchersCount.
    /// </summary>
    private void showMainPanel()
    {
        IsHaveVouchers();
        RefreshUse();
        ShowResultsPanel();
        // Without the scene component, ResetSign makes Update run initselectedObj once the
        // component is found.
        if (mTalentChooseCardSceneComp != null)
        {
            this.lastListData.Clear();
            foreach (SanGuo.Protocol.TExtractGiftItem item in talentProxy.mTalentChooseCardBaseList.Values)
            {
                this.lastListData.Add(item);
                if (item.status == 1)
                {
                    mTalentChooseCardSceneComp.ArrowFly((int)item.id);
                    // The marker is moved by the scene's offset for this slot, then shown.
                    this.selectedObjList[(int)item.id - 1].transform.localPosition += mTalentChooseCardSceneComp.mVector3Ram[(int)item.id];
                    this.selectedObjList[(int)item.id - 1].SetActive(item.status == 1);
                }
            }
        }
        else
        {
            this.ResetSign = true;
        }
    }

    /// <summary>
    /// Handles the reset reply. It recounts shots and vouchers, refreshes the labels and redraws
    /// the hit markers; on a full reset it clears the arrows and replays the prize grid tween.
    /// </summary>
    public void RefreshResetShow(TalentChooseCardProxy talentCardinfo)
    {
        numm = 0;
        ShowCoin();
        isOnClickResetBtn_automatic = false;
        isShowContinousBtn(false);
        talentProxy = talentCardinfo;
        int todayDrawCount = (int)talentProxy.mNGAckTalentChooseCardBaseInfo.usedcount;
        remainingShootingCount = allShootingCount - todayDrawCount;
        IsHaveVouchers();
        RefreshUse();
        // After a partial reset the next initselectedObj shows the markers without replaying
        // arrows; initselectedObj then sets IsArrowFly back to true.
        if (remainingShootingCount != 5)
        {
            IsArrowFly = false;
        }
        if (mTalentChooseCardSceneComp != null)
        {
            initselectedObj();
        }
        else
        {
            this.ResetSign = true;
        }
        PlayShowResultsPanel();

        if (isOnClickRestBtn_manual)
        {
            isOnClickRestBtn_manual = false;
        }
        // No shots used means a fresh round, so the old arrows are removed and the prize slots
        // fade out and in with new content.
        if (todayDrawCount == 0)
        {
            mTalentChooseCardSceneComp.ClearAllArchery();
            StartPlay();
        }
    }
    /// <summary>
    /// Rebuilds lastListData from the proxy. When IsArrowFly is true, each hit slot gets an arrow
    /// animation and a marker offset; when it is false, only the markers are shown.
    /// </summary>
    private void initselectedObj()
    {
        this.lastListData.Clear();
        foreach (SanGuo.Protocol.TExtractGiftItem item in talentProxy.mTalentChooseCardBaseList.Values)
        {
            this.lastListData.Add(item);
            if (item.status == 1)
            {
                if (IsArrowFly)
                {
                    mTalentChooseCardSceneComp.ArrowFly((int)item.id);
                    this.selectedObjList[(int)item.id - 1].transform.localPosition += mTalentChooseCardSceneComp.mVector3Ram[(int)item.id];
                }
                this.selectedObjList[(int)item.id - 1].SetActive(item.status == 1);
            }
        }
        if (!this.IsArrowFly)
        {
            this.IsArrowFly = true;
        }
    }
    /// <summary>
    /// Callback for the end of the reward fly-in, so the lucky bar moves only after the rewards
    /// have arrived.
    /// </summary>
    void WhenFinish()
    {
        RefreshLuckyValue();
    }
    /// <summary>
    /// Hides the markers and fades the slots out over 0.2 s; ResetAward then refills the slots and
    /// plays them back in.
    /// </summary>
    private void StartPlay()
    {
        for (int i = 0; i < selectedObjList.Count; i++)
        {
            selectedObjList[i].SetActive(false);
        }
        PlayHidden();
        StartCoroutine(ResetAward());
    }
    private void PlayHidden()
    {
        for (int i = 0; i < awradObjList.Count; i++)
        {
            TweenColor tweenColor = awradObjList[i].GetComponent<TweenColor>();
            tweenColor.ResetToBeginning();
            tweenColor.from = new Color32(255, 255, 255, 255);
            tweenColor.to = new Color32(255, 255, 255, 0);
            tweenColor.duration = 0.2f;
            tweenColor.enabled = true;
            tweenColor.PlayForward();
        }

    }
    /// <summary>
    /// The 0.2 s wait matches PlayHidden's fade, so new icons appear only after the old ones are
    /// transparent.
    /// </summary>
    private IEnumerator ResetAward()
    {
        yield return new WaitForSeconds(0.2f);
        ShowResultsPanel();
        PlayShowTween();
    }

    /// <summary>
    /// Alpha returns to full almost at once (0.01 s) while the scale tween pops the slot over 0.2
    /// s.
    /// </summary>
    private void PlayShowTween()
    {
        for (int i = 0; i < awradObjList.Count; i++)
        {
            TweenColor tweenColor = awradObjList[i].GetComponent<TweenColor>();
            tweenColor.ResetToBeginning();
            tweenColor.from = new Color32(255, 255, 255, 0);
            tweenColor.to = new Color32(255, 255, 255, 255);
            tweenColor.duration = 0.01f;
            tweenColor.enabled = true;
            tweenColor.PlayForward();

            TweenScale tweenScale = awradObjList[i].GetComponent<TweenScale>();
            tweenScale.ResetToBeginning();
            tweenScale.duration = 0.2f;
            tweenScale.enabled = true;
            tweenScale.PlayForward();
        }
    }
    /// <summary>
    /// Stops each slot's scale tween and sets the scale back to 1, so continuous results are drawn
    /// at normal size.
    /// </summary>
    private void initTweenScale()
    {
        for (int i = 0; i < awradObjList.Count; i++)
        {
            TweenScale scale = awradObjList[i].GetComponent<TweenScale>();
            scale.enabled = false;
            awradObjList[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// The voucher item id is Value1 of row 8. vouchersCount stays 0 unless a bag entry with that
    /// id is found, and it is then set to the bag's total for that id.
    /// </summary>
    public void IsHaveVouchers()
    {
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        //伯乐勋章的道具ID
        TalentBase black = DBStore.instance.getTalentBase(8);
        VouchersID = black.Value1;
        vouchersCount = 0;
        foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null)
            {
                if (item.clientInfo.ItemID == VouchersID)
                {
                    vouchersCount = bagProxy.GetItemCountByID(VouchersID);
                }
            }
        }
    }

    /// <summary>
    /// Fills each slot's count label and icon from the proxy's base list; labels and icons are
    /// found by the paths "{id}/Num" and "{id}/pic".
    /// </summary>
    private void ShowResultsPanel()
    {
        PlayShowResultsPanel();
        foreach (SanGuo.Protocol.TExtractGiftItem item in talentProxy.mTalentChooseCardBaseList.Values)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(showResults.gameObject, string.Format("{0}/Num", item.id)).text = string.Format("[b]×{0}", item.ic.count);
            if (item.id == 1)
            {
                // The first time the list is shown with no target chosen, the server's slot-1 item
                // becomes the target and is saved.
                if (curSpecialitemID == 0)
                {
                    curSpecialitemID = (int)item.ic.id;
                    saveLocalData();
                }
                SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", item.id)).gameObject, curSpecialitemID, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, (int)item.status, 0.6f);
            }
            else
            {
                SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", item.id)).gameObject, (int)item.ic.id, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, (int)item.status, 0.6f);
            }
        }

    }
    /// <summary>
    /// Reuses an existing child named BtnIcon as the icon, or asks the resource manager for a new
    /// one when none exists. It darkens it for status 1, places it under objs at the given scale,
    /// and makes it clickable for a tooltip.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, IconType icon, int status, float scale = 0.6f)
    {
        bool hasChild = false;
        GameObject go = null;
        Transform parent = objs.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                // If several children are named BtnIcon, the last one found wins.
                go = Game.GetResourceManager().GetIconByKey(child, id, icon, ph, IconSize.Fine);
                hasChild = true;
            }

        }
        if (!hasChild)
        {
            go = Game.GetResourceManager().GetIconByKey(go, id, icon, ph, IconSize.Fine);
        }
        UIIconManager mrg = go.GetComponent<UIIconManager>();
        UISprite sprite = mrg.icon;
        RefreshState(sprite, status);
        UISprite framespr = mrg.IconFrame;
        RefreshState(framespr, status);
        UISprite debrissprite = mrg.heroDebris;
        RefreshState(debrissprite, status);
        go.transform.parent = objs.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = new Vector3(scale, scale, scale);
        // The fixed name lets later calls reuse this icon, and lets the "pic/BtnIcon" lookups
        // elsewhere find it.
        go.name = "BtnIcon";
        go.GetComponent<BoxCollider>().enabled = true;
        UIEventListener listener = UIEventListener.Get(go.gameObject);
        listener.onClick = DealClickUIButton;
        return go;
    }
    /// <summary>
    /// Only tints a sprite to black when it is active and status is 1; any other status leaves its
    /// color as it is.
    /// </summary>
    private void RefreshState(UISprite sprite, int status)
    {
        if (sprite.gameObject.activeSelf && status == 1)
        {
            sprite.color = new Color(0f, 0f, 0f, 1f);
        }
    }
    /// <summary>
    /// Opens the item tooltip for the tid stored on the clicked icon, when a VIPProxy exists.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {

        int tid = clickBtn.GetComponent<UIIconManager>().tid;
        VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (mVIPProxy != null)
        {
            Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
            mVIPProxy.OpenTipById(tid);
        }
    }

    /// <summary>
    /// Keeps the last remainingShootingCount grid children visible. For example, with 5 children
    /// and 2 shots, children 4 and 3 are shown and 2, 1 and 0 hidden. At zero shots the grid is
    /// left unchanged.
    /// </summary>
    private void RefreshShootingShow()
    {
        if (remainingShootingCount != 0)
        {
            int child = shootingGrid.transform.childCount;
            for (int i = 0; i < child; i++)
            {
                if (remainingShootingCount >= child)
                {
                    shootingGrid.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    if (i < remainingShootingCount)
                    {
                        shootingGrid.transform.GetChild(child - 1 - i).gameObject.SetActive(true);
                    }
                    else
                    {
                        shootingGrid.transform.GetChild(child - 1 - i).gameObject.SetActive(false);
                    }
                }
            }
            shootingGrid.Reposition();
        }
    }
    /// <summary>
    /// RefreshShootingCost runs first because it sets continuousConsume, which the shooting
    /// handlers rely on.
    /// </summary>
    public void RefreshUse()
    {
        RefreshShootingCost();
        RefreshShootingShow();
        RefreshPlayerDiamond();
        RefreshTalentCoin();
        RefreshLuckyValue();

    }
    public void RefreshPlayerDiamond()
    {
        silver.text = string.Format("{0}{1}", "[b]", playerProxy.playerBaseInfo.silver.ToString());
        diamond.text = string.Format("{0}{1}", "[b]", playerProxy.playerBaseInfo.diamond.ToString());
    }
    public void RefreshTalentCoin()
    {
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        talentCoin.text = string.Format("{0}{1}", "[b]", playerProxy.playerBaseInfo.talentCoin.ToString());
    }
    /// <summary>
    /// Hides the bar at 0 and fills it at or above maxLucky. It sets the value directly when
    /// unchanged or reset, and animates through showAdd when luck has risen. For example, last 20,
    /// current 30 and max 100 animate from 20% to 30%.
    /// </summary>
    private void RefreshLuckyValue()
    {
        float ratin = (float)curLucky / (float)maxLucky;
        if (curLucky == 0)
        {
            luckySlider.gameObject.SetActive(false);
        }
        else
        {
            luckySlider.gameObject.SetActive(true);
        }
        if (curLucky >= maxLucky)
        {
            luckySlider.value = 1;
            ratin = 1;
        }
        else
        {
            if (lastLucky == curLucky)
            {
                luckySlider.value = ratin;
            }
            else
            {
                if (curLucky == 0)
                {
                    luckySlider.value = ratin;
                }
                else
                {
                    int addvalue = curLucky - lastLucky;
                    StartCoroutine(showAdd());
                }
            }
        }
        lastLucky = curLucky;
    }
    /// <summary>
    /// Start and end fill as percentages with one decimal, shared across the chained showAdd
    /// coroutines.
    /// </summary>
    private float value1_;
    private float value1;

    private float value2_;
    private float value2;

    /// <summary>
    /// Guards the one-time computation at the start of an animation; showAdd sets it back to true
    /// once the target is reached.
    /// </summary>
    private bool isSet = true;

    /// <summary>
    /// StartCoroutine runs the body up to the first yield at once, so the start and end values are
    /// taken before RefreshLuckyValue overwrites lastLucky. Each step waits 0.01 s, adds one point
    /// and starts the next step.
    /// </summary>
    IEnumerator showAdd()
    {
        if (isSet)
        {
            value1_ = (float)lastLucky / (float)maxLucky;
            // Truncates to a tenth of a percent: 37/120 = 0.30833, times 1000 gives 308, divided
            // by 10 gives 30.8.
            value1 = ((int)(value1_ * 1000)) / 10f;
            value2_ = (float)curLucky / (float)maxLucky;
            value2 = ((int)(value2_ * 1000)) / 10f;
            isSet = false;
        }
        if (value1 + 1 < value2)
        {
            yield return new WaitForSeconds(0.01f);
            value1 += 1;
            luckySlider.value = value1 / 100;
            StartCoroutine(showAdd());
        }
        else
        {
            // Within one point of the end, the fill snaps to the exact target, and the state
            // resets for the next animation.
            if (value1 < value2)
            {
                yield return new WaitForSeconds(0.01f);
                value1 = value2;
                luckySlider.value = value2 / 100;
            }
            StopCoroutine(showAdd());
            lastLucky = curLucky;
            isSet = true;
        }



    }

    /// <summary>
    /// The silver and diamond labels each need a child named "bg", which takes their purchase
    /// click.
    /// </summary>
    private void addEventListener()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(silver.transform.FindChild("bg").gameObject).onClick = OnClickBuyCoin;
        UIEventListener.Get(diamond.transform.FindChild("bg").gameObject).onClick = OnClickBuyDiamond;
        UIEventListener.Get(instructionsBtn).onClick = OnClickStructionsBtn;
        UIEventListener.Get(shopBtn).onClick = OnClickShopBtn;
        UIEventListener.Get(chooseCardBtn).onClick = OnClickChooseCardBtn;
        UIEventListener.Get(chooseCardPanelObj_CloseBtn).onClick = OnClickChooseCard_CloseBtn;
        UIEventListener.Get(shootingBtn).onClick = OnClickShootingBtn;
        UIEventListener.Get(continuousShootingBtn).onClick = OnClickContinuousShootingBtn;
        UIEventListener.Get(continuousBtn).onClick = OnClickcontinuousBtn;
    }
    /// <summary>
    /// The continue button asks the server to reset the round. Its reply reaches RefreshResetShow,
    /// and the saved flag is set back to false so that a reopened window shows the shooting
    /// buttons.
    /// </summary>
    void OnClickcontinuousBtn(GameObject obj)
    {
        if (remainingShootingCount == 0 || continuousBtn.activeSelf)
        {
            coin.gameObject.SetActive(false);
            isOnClickResetBtn_automatic = true;
            talentProxy.SendReqReset();
            this.isShowContinous = false;
            saveLocalData();
        }
    }
    /// <summary>
    /// Continuous draw for every remaining shot. Vouchers pay first and diamonds cover the rest;
    /// counts are lowered locally and the main panel is hidden until ContinueBack shows it again.
    /// </summary>
    public void OnClickContinuousShootingBtn(GameObject obj)
    {
        chooseType = 2;
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        if (remainingShootingCount != 0)
        {
            playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Keeps curTalentCoin at least at the player's current talent coin, for the total
            // computed in SetAndSaveLocalData.
            if (curTalentCoin < playerProxy.playerBaseInfo.talentCoin)
            {
                curTalentCoin = playerProxy.playerBaseInfo.talentCoin;
            }
            // Vouchers cover every shot, so no diamonds are charged and the remaining vouchers are
            // kept.
            if (vouchersCount >= remainingShootingCount)
            {
                main.SetActive(false);
                vouchersCount -= remainingShootingCount;
                remainingShootingCount = 0;
                talentProxy.SendReqChooseCard(2, curSpecialitemID);
            }
            else
            {
                // If there are fewer vouchers than shots, all vouchers are spent and diamonds pay
                // for the shots they do not cover, so every shot is used.
                if (vouchersCount != 0)
                {
                    // For example, per-shot price 20, 5 shots and 2 vouchers: 20 × 3 = 60
                    // diamonds.
                    int temp = talentChooseCardOnceDrawConsume.Value2 * (remainingShootingCount - vouchersCount);
                    if (playerProxy.diamond >= temp)
                    {
                        main.SetActive(false);
                        remainingShootingCount = 0;
                        vouchersCount = 0;
                        // Passes the diamond amount and the continuous-draw usage tag to the
                        // player proxy before sending the request.
                        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_TALENTCHOOSECARD_CONTINUS, 1, temp);
                        talentProxy.SendReqChooseCard(2, curSpecialitemID);
                    }
                    else
                    {
                        // Not enough diamonds: the check window gets the amount needed, nothing is
                        // sent, and the counts stay unchanged.
                        ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, temp, false);
                    }
                }
                else
                {
                    // With no vouchers at all, the recorded amount is continuousConsume, which
                    // RefreshShootingCost last worked out.
                    if (playerProxy.diamond >= continuousConsume)
                    {
                        main.SetActive(false);
                        vouchersCount = 0;
                        remainingShootingCount = 0;
                        int temp = continuousConsume;
                        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_TALENTCHOOSECARD_CONTINUS, 1, temp);
                        talentProxy.SendReqChooseCard(2, curSpecialitemID);
                    }
                    else
                    {
                        ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, continuousConsume, false);
                    }
                }
            }
        }
        // After a continuous draw no shots remain, so the finished-round flag is saved; this also
        // runs when the click happens with zero shots.
        if (remainingShootingCount == 0)
        {
            this.isShowContinous = true;
            saveLocalData();
        }
    }
    /// <summary>
    /// Single draw. One voucher is spent if any remain; otherwise onceConsume diamonds are charged
    /// once the balance covers them.
    /// </summary>
    private void OnClickShootingBtn(GameObject obj)
    {
        chooseType = 1;
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        //当剩余次数不为0才可以查看
        if (remainingShootingCount != 0)
        {
            playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

            if (curTalentCoin < playerProxy.playerBaseInfo.talentCoin)
            {
                curTalentCoin = playerProxy.playerBaseInfo.talentCoin;
            }

            if (vouchersCount > 0)
            {
                main.SetActive(false);
                vouchersCount -= 1;
                remainingShootingCount -= 1;
                // The main panel stays hidden until OnceBack shows it after the archery animation.
                talentProxy.SendReqChooseCard(1, curSpecialitemID);
            }
            else
            {
                if (playerProxy.diamond >= onceConsume)
                {
                    main.SetActive(false);
                    remainingShootingCount -= 1;
                    talentProxy.SendReqChooseCard(1, curSpecialitemID);
                    int temp = onceConsume;
                    playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.CAMP_TALENTCHOOSECARD, 1, temp);
                }
                else
                {
                    ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, onceConsume, false);
                }
            }

        }
        // The last single shot finishes the round, so the flag is saved for a reopened window.
        if (remainingShootingCount == 0)
        {
            this.isShowContinous = true;
            saveLocalData();
        }

    }

    /// <summary>
    /// Builds a fly-in entry for each reward found in the item table (type 0) or the coin table
    /// (type 1); others are skipped. Each starts at its slot's icon and is sent out as a
    /// CampConmand.UPDATE notification, with WhenFinish called at the end.
    /// </summary>
    private void ShowGetAwardContinuousPlay()
    {
        ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
        itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.playEndCallBack = new ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack(WhenFinish);

        for (int i = 0; i < mListData.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
            if (DBStore.instance.getItem((int)mListData[i].ic.id) != null)
            {
                info.type = 0;
            }
            else if (DBStore.instance.getCoin((int)mListData[i].ic.id) != null)
            {
                info.type = 1;
            }
            else
            {
                continue;
            }
            info.tid = mListData[i].ic.id;
            info.count = (int)mListData[i].ic.count;
            int num = (int)mListData[i].slotid;
            UIIconManager item = PublicFunction.GetComponentByLocalPath<UIIconManager>(showResults.gameObject, string.Format("{0}/pic/BtnIcon", num));
            info.pos = item.transform.position;
            //先设置scale写死64%
            info.localScale = new Vector3(0.64f, 0.64f, 0.64f);
            Game.GetAudioManager().PlayUIAudio(UIAUDIO.GIFT);
            itemCoinCollect.collects.Add(info);
        }
        Facade.Instance.SendNotification((int)CampConmand.UPDATE, itemCoinCollect);

    }
    /// <summary>
    /// Flies only the first reward, as an item, from its slot icon through CampProxy.SetFlyGift; if
    /// the icon is missing, pos keeps its default.
    /// </summary>
    private void ShowGetAwardOncePlay()
    {
        int num = (int)mListData[0].slotid;
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.GIFT);
        UIIconManager item = PublicFunction.GetComponentByLocalPath<UIIconManager>(showResults.gameObject, string.Format("{0}/pic/BtnIcon", num));
        TExtGiftRwd giftdata = mListData[0];
        CampProxy mCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
        itemCoinCollect.collects.Clear();
        ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
        info.tid = giftdata.ic.id;
        info.type = 0;
        if (item != null)
        {
            info.pos = item.transform.position;
        }
        //先设置scale写死
        info.localScale = new Vector3(0.64f, 0.64f, 0.64f);
        info.count = (int)giftdata.ic.count;
        itemCoinCollect.collects.Add(info);
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;
        itemCoinCollect.playEndCallBack = new ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack(WhenFinish);
        mCampProxy.SetFlyGift(itemCoinCollect);

    }
    /// <summary>
    /// mListData must be set before numm, ShowCoin, setLucky and RefreshResultsPanelState, since
    /// all of them read it.
    /// </summary>
    private void RefreshOnceResults()
    {
        main.SetActive(true);
        mListData = talentProxy.mChooseCardAwardList;
        this.numm = mListData.Count;
        ShowGetAwardOncePlay();
        ShowCoin();
        setLucky();
        RefreshResultsPanelState();
    }

    /// <summary>
    /// 设置幸运值
    /// </summary>
    private void setLucky()
    {
        // Walks the rewards in order. A reward in slot TalentDrawID resets luck to 0 and stops, a
        // miss at maxLucky also resets to 0, and any other miss adds luckyUp. For example, luckyUp
        // 10, cur 80 and max 100 over three misses give 90, then 100, then 0.
        for (int i = 0; i < mListData.Count; i++)
        {
            if ((int)mListData[i].slotid != TalentDrawID)
            {
                if (curLucky == maxLucky)
                {
                    curLucky = 0;
                    mPlayerBagProxy.SetArcheryLucky((uint)curLucky);
                    return;
                }
                else
                {
                    curLucky += luckyUp;
                }
            }
            else
            {
                curLucky = 0;
                mPlayerBagProxy.SetArcheryLucky((uint)curLucky);
                return;
            }
        }
        mPlayerBagProxy.SetArcheryLucky((uint)curLucky);
    }

    /// <summary>
    /// For example, numm 5 and onceTalentCoin 10 show 50 with the localized prefix; a total of 0
    /// leaves the label as it is.
    /// </summary>
    private void ShowCoin()
    {
        int value = 0;
        if (numm != 0)
        {
            value = numm * onceTalentCoin;
        }
        if (value != 0)
        {
            coin.gameObject.SetActive(true);
            coin.text = string.Format("[f9f3c9]{0}  [5ce10f]{1}", Game.GetLanguageByKey("Artifact00123"), value);
        }
    }

    /// <summary>
    /// Starts the fade-in only when the panel is hidden, so repeated calls do not restart it.
    /// </summary>
    private void PlayShowResultsPanel()
    {
        if (!showResults.activeSelf)
        {
            showResults.GetComponent<TweenColor>().ResetToBeginning();
            showResults.SetActive(true);
            showResults.GetComponent<TweenColor>().enabled = true;
            showResults.GetComponent<TweenColor>().PlayForward();
        }

    }
    /// <summary>
    /// Marks every rewarded slot with an offset marker and a darkened icon; slot 1 shows
    /// curSpecialitemID. It reads the scene component's offsets, so that component must already be
    /// found.
    /// </summary>
    private void RefreshResultsPanelState()
    {
        PlayShowResultsPanel();
        for (int i = 0; i < mListData.Count; i++)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(showResults.gameObject, string.Format("{0}/Num", mListData[i].slotid)).text = string.Format("[b]×{0}", mListData[i].ic.count);
            selectedObjList[(int)mListData[i].slotid - 1].transform.localPosition += mTalentChooseCardSceneComp.mVector3Ram[(int)mListData[i].slotid];
            selectedObjList[(int)mListData[i].slotid - 1].SetActive(true);
            if (mListData[i].slotid == 1)
            {
                SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", mListData[i].slotid)).gameObject, curSpecialitemID, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, 1, 0.6f);
            }
            else
            {
                SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", mListData[i].slotid)).gameObject, (int)mListData[i].ic.id, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, 1, 0.6f);
            }
        }
    }

    /// <summary>
    /// Redraws slot 1 with the newly picked target, undarkened, and replays the show tweens on its
    /// slot object.
    /// </summary>
    private void RefreshTargetCard()
    {
        PlayShowResultsPanel();
        SetPic(PublicFunction.GetComponentByLocalPath<Transform>(showResults.gameObject, string.Format("{0}/pic", 1)).gameObject, curSpecialitemID, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, 0, 0.6f);
        TweenColor tweenColor = awradObjList[0].GetComponent<TweenColor>();
        tweenColor.ResetToBeginning();
        tweenColor.from = new Color32(255, 255, 255, 0);
        tweenColor.to = new Color32(255, 255, 255, 255);
        tweenColor.duration = 0.01f;
        tweenColor.enabled = true;
        tweenColor.PlayForward();

        TweenScale tweenScale = awradObjList[0].GetComponent<TweenScale>();
        tweenScale.ResetToBeginning();
        tweenScale.duration = 0.2f;
        tweenScale.enabled = true;
        tweenScale.PlayForward();
    }

    /// <summary>
    /// Resets the slot scale first, because continuous results can arrive while a previous scale
    /// tween is applied.
    /// </summary>
    private void RefreshContinuousResults()
    {
        main.SetActive(true);
        initTweenScale();
        mListData = talentProxy.mChooseCardAwardList;
        this.numm = mListData.Count;
        ShowGetAwardContinuousPlay();
        ShowCoin();
        setLucky();
        RefreshResultsPanelState();

    }
    private void setHiddenResultsPanel()
    {
        showResults.SetActive(false);
        showResults.GetComponent<TweenColor>().enabled = false;
    }

    /// <summary>
    /// Handles the draw reply. curType 1 runs the single animation with OnceBack, and curType 2
    /// runs the continuous one with ContinueBack, without effects when only one reward came back.
    /// Any other type is only logged.
    /// </summary>
    public void ReturnAckChooseCard()
    {
        talentProxy = Facade.Instance.RetrieveProxy(TalentChooseCardProxy.NAME) as TalentChooseCardProxy;
        if (talentProxy.curType == 1)
        {
            main.SetActive(false);
            setHiddenResultsPanel();
            mTalentChooseCardSceneComp.ClearArchery();
            mTalentChooseCardSceneComp.DoActionArchery(false, talentProxy.mChooseCardAwardList, OnceBack);
            SetAndSaveLocalData();

        }
        else if (talentProxy.curType == 2)
        {
            main.SetActive(false);
            setHiddenResultsPanel();
            mTalentChooseCardSceneComp.ClearArchery();
            bool isShowEffects = true;
            if (talentProxy.mChooseCardAwardList.Count == 1)
            {
                isShowEffects = false;
            }
            mTalentChooseCardSceneComp.DoActionArchery(isShowEffects, talentProxy.mChooseCardAwardList, ContinueBack);
            SetAndSaveLocalData();
        }
        else
        {
            Debug.LogWarning("IDCOUNT ERROR = " + talentProxy.mChooseCardAwardList.Count);
        }

    }
    /// <summary>
    /// Marks each rewarded slot as hit in the snapshot when its slotid fits the list. When no shots
    /// remain, it also stores the round's coin total: 5 rewards × 10 + 200 gives 250.
    /// </summary>
    private void SetAndSaveLocalData()
    {
        for (int i = 0; i < talentProxy.mChooseCardAwardList.Count; i++)
        {
            if (this.lastListData.Count != 0)
            {
                if (this.lastListData.Count >= (int)talentProxy.mChooseCardAwardList[i].slotid)
                {
                    lastListData[(int)talentProxy.mChooseCardAwardList[i].slotid - 1].status = 1;
                }
            }
        }
        if (remainingShootingCount == 0)
        {
            this.isShowContinous = true;
            int rTalentCoin = talentProxy.mChooseCardAwardList.Count;
            TalentChooseCardWnd.lastTalentCoin = rTalentCoin * onceTalentCoin + curTalentCoin;
            saveLocalData();
        }
    }


    /// <summary>
    /// Without vouchers: normal-size diamond icons that do not spin, and prices turn red when
    /// unaffordable; for example, price 20 with 3 shots gives 60. With vouchers: enlarged voucher
    /// icons spin once a second, single shows x1 and continuous shows the voucher count.
    /// </summary>
    private void RefreshShootingCost()
    {
        if (vouchersCount == 0)
        {
            shooting_OnceCostType.transform.localScale = new Vector3(1, 1, 1);
            if (IsInvoking("InvockRepeadOnePlay"))
            {
                CancelInvoke("InvockRepeadOnePlay");
            }

            shooting_ContinuousCostType.transform.localScale = new Vector3(1, 1, 1);
            if (IsInvoking("InvockRepeadTenPlay"))
            {
                CancelInvoke("InvockRepeadTenPlay");
            }
            // With zero shots left, the labels and continuousConsume keep their previous values.
            if (remainingShootingCount != 0)
            {
                shooting_OnceCostType.spriteName = "Icon_1";
                shooting_ContinuousCostType.spriteName = "Icon_1";

                if (playerProxy.diamond >= onceConsume)
                {
                    shooting_OnceCost.text = string.Format("{0}{1}", "[b]", onceConsume);
                }
                else
                {
                    shooting_OnceCost.text = string.Format("{0}{1}{2}", "[b]", "[ff0000]", onceConsume);
                }

                continuousConsume = talentChooseCardOnceDrawConsume.Value2 * remainingShootingCount;
                if (playerProxy.diamond >= continuousConsume)
                {
                    shooting_ContinuousCost.text = string.Format("{0}{1}", "[b]", continuousConsume);
                }
                else
                {
                    shooting_ContinuousCost.text = string.Format("{0}{1}{2}", "[b]", "[ff0000]", continuousConsume);
                }
            }
        }
        else
        {
            shooting_OnceCostType.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            OneChooseObj = shooting_OnceCostType.gameObject;
            // The IsInvoking checks keep repeated refreshes from stacking extra repeating calls.
            if (!IsInvoking("InvockRepeadOnePlay"))
            {
                InvokeRepeating("InvockRepeadOnePlay", 0, 1);
            }
            shooting_ContinuousCostType.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            TenChooseObj = shooting_ContinuousCostType.gameObject;
            if (!IsInvoking("InvockRepeadTenPlay"))
            {
                InvokeRepeating("InvockRepeadTenPlay", 0, 1);
            }

            Item itemInfo = DBStore.instance.getItem(VouchersID);
            shooting_OnceCostType.spriteName = itemInfo.ItemIcon;
            shooting_ContinuousCostType.spriteName = itemInfo.ItemIcon;

            int myCount = 1;
            shooting_OnceCost.text = string.Format("{0}{1}{2}{3}", "[b]", "[00FF00]", "x", myCount);

            // Vouchers cover every shot, so continuousConsume is 0; otherwise it is the price
            // times the shots the vouchers do not cover.
            if (vouchersCount >= remainingShootingCount)
            {
                continuousConsume = 0;
                shooting_ContinuousCost.text = string.Format("{0}{1}{2}{3}", "[b]", "[00FF00]", "x", vouchersCount);
            }
            else
            {
                continuousConsume = talentChooseCardOnceDrawConsume.Value2 * (remainingShootingCount - vouchersCount);
                shooting_ContinuousCost.text = string.Format("{0}{1}{2}{3}", "[b]", "[00FF00]", "x", vouchersCount);
            }
        }
    }
    /// <summary>
    /// Called by name through InvokeRepeating, so the method name must match the string passed
    /// there.
    /// </summary>
    private void InvockRepeadOnePlay()
    {
        TweenRotation tweenRotaion = OneChooseObj.GetComponent<TweenRotation>();
        tweenRotaion.enabled = true;
        tweenRotaion.ResetToBeginning();
        tweenRotaion.PlayForward();
    }
    public void InvockRepeadTenPlay()
    {
        TweenRotation tweenRotaion = TenChooseObj.GetComponent<TweenRotation>();
        tweenRotaion.enabled = true;
        tweenRotaion.ResetToBeginning();
        tweenRotaion.PlayForward();
    }

    /// <summary>
    /// Opens the target picker with one cell per choose-table row and fills the cells through
    /// InitItemData.
    /// </summary>
    private void OnClickChooseCardBtn(GameObject obj)
    {
        chooseCardPanelObj.SetActive(true);
        int chooseSize = DBStore.instance.TalentDrawChooseItemDic().Count;
        PublicFunction.SetPUIWrapContent(wrap, false, chooseSize, 2, null, InitItemData, 0.0f);
    }

    /// <summary>
    /// The cell index is 0-based and choose-table ids start at 1, hence index + 1. The name comes
    /// from the item table, else the coin table; if neither has the id, the label is left as it
    /// was.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        UILabel NameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon/NameLabel");
        GameObject Icon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon/Icon").gameObject;
        GameObject details = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon/details").gameObject;
        int Atid = index + 1;
        TalentDrawChooseItem chooseItem = DBStore.instance.getTalentDrawChooseItem(Atid);
        SetPic(Icon, chooseItem.ItemID, (int)ZOrderType.ZOrderType_51, IconType.ItemIcon, 0, 0.78f);
        Dictionary<int, SanGuo.DB.Item> itemDic = DBStore.instance.ItemDic();
        if (itemDic.ContainsKey(chooseItem.ItemID))
        {
            NameLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(itemDic[chooseItem.ItemID].ItemName));
        }
        else if (DBStore.instance.CoinDic().ContainsKey(chooseItem.ItemID))
        {
            NameLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(DBStore.instance.CoinDic()[chooseItem.ItemID].CoinName));
        }
        UIEventListener.Get(details).onClick = OnClickdetailsBtn;
        // SetPic has just created or renamed this child as BtnIcon, so the lookup finds it.
        GameObject Btnicon = PublicFunction.GetComponentByLocalPath<Transform>(Icon, "BtnIcon").gameObject;
        UIEventListener.Get(Btnicon).onClick = OnClickBtnIconBtn;
    }
    /// <summary>
    /// Picking an icon makes its tid the slot-1 target, saves it, redraws slot 1 and closes the
    /// picker.
    /// </summary>
    void OnClickBtnIconBtn(GameObject obj)
    {
        UIIconManager tooltip = obj.GetComponent<UIIconManager>();
        int itemID = tooltip.tid;
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        this.curSpecialitemID = itemID;
        saveLocalData();
        RefreshTargetCard();
        chooseCardPanelObj.SetActive(false);
    }
    /// <summary>
    /// The details button finds the tooltip target through its parent's Icon/BtnIcon, the icon that
    /// SetPic placed in the same cell.
    /// </summary>
    void OnClickdetailsBtn(GameObject obj)
    {
        UIIconManager tooltip = PublicFunction.GetComponentByLocalPath<Transform>(obj.transform.parent.gameObject, "Icon/BtnIcon").gameObject.GetComponent<UIIconManager>();
        int itemID = tooltip.tid;
        VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (mVIPProxy != null)
        {
            Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
            mVIPProxy.OpenTipById(itemID);
        }
    }
    /// <summary>
    /// Opens the shop window and asks the mall proxy for its items, with isRecvData cleared and the
    /// POINT tab selected first.
    /// </summary>
    private void OnClickShopBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        Game.GetUIManager().OpenWnd(PlayerShopActivityWnd.NAME, true, true, null, EUILayer.MaxLayer);
        MallProxy mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (mMallProxy != null)
        {
            mMallProxy.isRecvData = false;
            PlayerShopWnd.mTypeSign = (int)TypeSign.POINT;
            mMallProxy.SendShopDatasItems();
        }
    }
    private void OnClickStructionsBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.TalentChooseCard, EUILayer.MaxLayer);
    }
    private void OnClickBuyCoin(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        Facade.Instance.SendNotification((int)CampConmand.CAMP_WND, (int)CampConmand.OPEN_WND_GETCOIN);
    }
    /// <summary>
    /// The recharge window opens only when PlayerInfoCheck for one diamond returns true.
    /// </summary>
    private void OnClickBuyDiamond(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BUTTON);
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    private void OnClickChooseCard_CloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BACK);
        chooseCardPanelObj.SetActive(false);
    }

    /// <summary>
    /// Starts the loading fade-in; the window closes only in FadeInSceneLoadingEnd, once the fade
    /// has finished.
    /// </summary>
    private void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(UIAUDIO.BACK);
        Facade.Instance.SendNotification((int)GuideCampSceneConnand.SHOW_SCENELOADING_IN, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    /// <summary>
    /// Closes this window, changes scene and reopens the main window. When the window was opened by
    /// a jump, it clears the flag, refreshes the item-get and hero-awake windows if they exist, and
    /// shows the windows hidden in Start.
    /// </summary>
    private void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseWnd(TalentChooseCardWnd.NAME,false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        if (MainSceneWnd.IsFromJump)
        {
            MainSceneWnd.IsFromJump = false;
            BaseWnd wnd = BaseWnd.GetWndByName("ItemCoinGetWnd");
            BaseWnd heroAwakeWnd = BaseWnd.GetWndByName("HeroAwakeWnd");
            if (wnd != null)
            {
                wnd.WndRootGameobject.GetComponent<ItemGetWndComponent>().OnRefresh();
            }
            Game.GetUIManager().ShowAllHideWnd();
            if (heroAwakeWnd != null)
            {
                heroAwakeWnd.WndRootGameobject.GetComponent<HeroAwakeWndComponent>().RefreshAwake();
            }
        }
    }

    /// <summary>
    /// When false, the next initselectedObj shows markers without arrows; initselectedObj then sets
    /// it back to true.
    /// </summary>
    private bool IsArrowFly = true;
    /// <summary>
    /// Set when results had to be shown before the scene component was found; Update replays
    /// initselectedObj once it is.
    /// </summary>
    private bool ResetSign = false;
    /// <summary>
    /// Found by path under the "CardSceneout" object; null until that object exists.
    /// </summary>
    private TalentChooseCardSceneComp mTalentChooseCardSceneComp;
    /// <summary>
    /// Retries the scene lookup each frame until it succeeds, then initializes it once. While no
    /// shots remain, or slot 1 is hit, and the continue button is hidden, it switches the layout
    /// and saves the flag.
    /// </summary>
    void Update()
    {
        if (mTalentChooseCardSceneComp == null)
        {
            mTalentChooseCardSceneComp = PublicFunction.GetComponentByLocalPath<TalentChooseCardSceneComp>(GameObject.Find("CardSceneout"), "CardScene");
            if (mTalentChooseCardSceneComp != null)
            {
                mTalentChooseCardSceneComp.InitData();
                if (this.ResetSign)
                {
                    this.ResetSign = false;
                    this.initselectedObj();
                }
            }
        }
        // Slot 1 being hit also counts as the round being finished, even with shots left.
        if ((remainingShootingCount == 0 && !continuousBtn.activeSelf) || (selectedObjList[0].activeSelf && !continuousBtn.activeSelf))
        {
            if (main.activeSelf)
            {
                isShowContinousBtn(true);
            }
            this.isShowContinous = true;
            saveLocalData();
        }
    }
    /// <summary>
    /// Callback after the continuous animation; costs and the arrow grid are refreshed before the
    /// results read them.
    /// </summary>
    public void ContinueBack(GameObject obj)
    {
        RefreshShootingCost();
        RefreshShootingShow();
        RefreshContinuousResults();
        showAndSave();
    }
    /// <summary>
    /// Shows the continue button only when no shots remain and all five markers are active.
    /// </summary>
    private void showAndSave()
    {
        int length = 0;
        for (int i = 0; i < selectedObjList.Count; i++)
        {
            if (selectedObjList[i].activeSelf)
            {
                length++;
            }
        }
        if (remainingShootingCount == 0 && length == 5)
        {
            isShowContinousBtn(true);
        }
    }
    /// <summary>
    /// Callback after the single-shot animation; same order as ContinueBack, with the single-result
    /// path.
    /// </summary>
    public void OnceBack(GameObject obj)
    {
        RefreshShootingCost();
        RefreshShootingShow();
        RefreshOnceResults();

        showAndSave();
    }
}
