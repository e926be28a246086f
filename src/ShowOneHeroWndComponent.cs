/*
 * Shows the result of a single hero recruit and lets the player confirm it or recruit again.
 * ShowOne stores the result, finds the parent HeroRecruitWndComponent, and sets the button label
 * and cost display. It then plays the scroll and card tweens and, after 0.4 seconds, either hands
 * the result to the parent's purple window or fills a copy of the "Item" template. OnClickSureBtn
 * tears the reveal down and reopens the matching recruit panel. OnClickAgainBtn checks the cost
 * for the current mode and sends a new request, using the parent's sendNews flag to block repeat
 * requests. ShowOne must run before either click handler or RefreshDia, because they all read
 * recruitComp.
 */
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;
using SanGuo.DB;
using System;

public class ShowOneHeroWndComponent : MonoBehaviour
{
    public GameObject againBtn;  //重抽按钮
    public GameObject sureBtn;   //确定按钮
    public UILabel curTime;      //抽卷次数
    public GameObject card;      //卡片
    public GameObject leftScroll; //左边卷轴
    public GameObject rightScroll;//右边卷轴
    public GameObject paper;  //纸背景
    /// <summary>
    /// Cost label; RefreshDia also drives its child sprite named "diamond" as the currency icon.
    /// </summary>
    public UILabel diaUSE;
    public UILabel free;

    /// <summary>
    /// The hidden "Item" template found by CreatacItem; cItem is the visible copy that is filled
    /// with the hero info and destroyed on each teardown.
    /// </summary>
    GameObject item;
    GameObject cItem;
    /// <summary>
    /// Result passed to ShowOne; PlayCard, Card and ShowDetail all read it, so they depend on
    /// ShowOne having stored it.
    /// </summary>
    NGTRecruitHero oneInfo = null;
    GameObject cardClone = null;
    /// <summary>
    /// Parent window found in ShowOne; holds the mode flags, costs, voucher IDs and the sendNews
    /// in-flight flag that this class reads and sets.
    /// </summary>
    HeroRecruitWndComponent recruitComp;
    /// <summary>
    /// Set true each time OnClickAgainBtn sends a request; never reset in this class.
    /// </summary>
    public bool isAgain = false;
    /// <summary>
    /// Icon captured by RefreshDia so the repeating InvockRepeadOnePlay can restart its rotation
    /// tween.
    /// </summary>
    GameObject OneChooseObj = null;
    /// <summary>
    /// friendType from ShowOne; 0 selects the normal recruit path and any other value selects the
    /// friend-voucher path, in both RefreshDia and OnClickAgainBtn.
    /// </summary>
    int isFriendBtn = 0;
	void Start ()
    {
        // Assigning onClick through NGUI's UIEventListener replaces any handler set earlier on
        // these buttons.
        UIEventListener.Get(againBtn.gameObject).onClick = OnClickAgainBtn;
        UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
	}
    void PlayCard()
    {
        // The same test as in Card: type 0, or type 1 with status 1, takes the first sprite set;
        // type 1 with status 0 takes the second.
        if(oneInfo.type==0 || (oneInfo.type==1 && oneInfo.status==1))
        {
            leftScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
            rightScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
            paper.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ4";
        }
        else
        {
            leftScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
            rightScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
            paper.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ2";
        }
        // Tweens play forward from their current factor, so resetOnePlay has to rewind them before
        // a repeat draw can animate again.
        againBtn.transform.parent.GetComponent<TweenColor>().PlayForward();
        card.GetComponent<TweenPosition>().PlayForward();
        card.GetComponent<TweenRotation>().PlayForward();
        leftScroll.GetComponent<TweenPosition>().PlayForward();
        rightScroll.GetComponent<TweenPosition>().PlayForward();
        paper.GetComponent<TweenScale>().PlayForward();
    }
    void CreatacItem()
    {
        // The template is looked up on every call, but it is cloned only when cItem tests null.
        // Unity's overloaded == treats a destroyed object as null, so a copy destroyed in
        // OnClickSureBtn is rebuilt here.
        item = PublicFunction.FindChildByNameInTager(gameObject, "Item");
        if (cItem == null)
        {
            cItem = NGUITools.AddChild(gameObject, item);
            cItem.transform.localPosition = item.transform.localPosition;
            // The copy keeps the template's local position but takes this window's own local
            // rotation and scale.
            cItem.transform.localRotation = transform.localRotation;
            cItem.transform.localScale = transform.localScale;
        }
        // The template stays hidden, so only the copy is visible.
        item.SetActive(false);
        cItem.SetActive(true);
     
    }
    public void ShowOne(NGTRecruitHero info,bool isComeActive=false,int friendType=0)
    {
        isFriendBtn = friendType;
        // The label key depends only on friendType: 0 picks one key and any other value picks the
        // other.
        UILabel label = againBtn.transform.FindChild("Label").GetComponent<UILabel>();
        if (friendType == 0)
        {
            label.text = Game.GetLanguageByKey("RecruitUI00000008");
        }
        else
        {
            label.text = Game.GetLanguageByKey("RecruitUI00000043");
        }
        oneInfo = info;
        // GetComponentInParent searches this object first and then its ancestors.
        recruitComp = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        recruitComp.isComeActive = isComeActive;
        // In active-event mode the parent's heroRecruitWnd is shown and the event pick total is
        // formatted into curTime; otherwise the counter is hidden.
        if (isComeActive)
        {
            recruitComp.heroRecruitWnd.SetActive(true);
            HeroRecruitProxy limitRecruitProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), limitRecruitProxy.activeTotalPickCount.ToString());
            curTime.gameObject.SetActive(true);
        }
        else
        {
            curTime.gameObject.SetActive(false);
        }
        // The animation and item copy are set up first. RefreshDia is called afterwards and needs
        // recruitComp, which was assigned above.
        PlayCard();
        CreatacItem();
        PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        RefreshDia(player.diamond);
        Game.GetAudioManager().PlayUIAudio(700008, 0);
        StartCoroutine(Card());
    }
    /// <summary>
    /// If card is null the coroutine ends at once. Otherwise it waits 0.4 seconds of scaled time
    /// before branching on the result kind.
    /// </summary>
    IEnumerator Card()
    {
        if (card != null)
        {
            yield return new WaitForSeconds(0.4f);
            if (oneInfo.type == 0 || (oneInfo.type == 1 && oneInfo.status == 1))
            {
                InitPurpleComp();
                recruitComp.purplewnd.SetActive(true);
                recruitComp.closeBtn.transform.parent.gameObject.SetActive(false);
                // Deactivating this object stops its coroutines at their next resume, but the rest
                // of this step still runs to the end.
                gameObject.SetActive(false);
                // Snaps everything to its end pose so the window is already settled when it is
                // shown again.
                InitOneShow();
                recruitComp.purplewnd.GetComponent<ShowPurpleHeroInfo>().ShowPurPleInfo(oneInfo, false, 1);
            }
            else
            {
                cItem.GetComponent<HeroInfo>().ShowHeroInfo(oneInfo, false, null);
            }
        }
    }
    void InitPurpleComp()
    {
        Vector2 size = Game.GetUIManager().GetUIRootSize();
        ShowPurpleHeroInfo purpleComp = recruitComp.purplewnd.GetComponent<ShowPurpleHeroInfo>();
        // The rect is centred horizontally and offset downward by the fixed value. For a 1280x720
        // UI root, x = -640, y = -6755 - 360 = -7115, width 1280 and height 720.
        purpleComp.texture.SetRect(-size.x / 2.0f, -6755f - size.y / 2.0f, size.x, size.y);
        // A new render texture with a 24-bit depth buffer is created on each call and is shared by
        // the camera, which draws into it, and the UITexture, which displays it.
        RenderTexture rex = new RenderTexture((int)size.x, (int)size.y, 24);
        rex.name = "PurpleRecruit";
        purpleComp.texture.mainTexture = rex;
        purpleComp.camera.targetTexture = rex;
      
    }
    void InitOneShow()
    {
        // These are the end values of the reveal tweens. Disabling the tweens afterwards stops
        // them from overwriting these values.
        card.transform.localPosition = new Vector3(54,53, 0);
        card.transform.localEulerAngles = new Vector3(0, 0, 90);
        leftScroll.transform.localPosition = new Vector3(0, 105, 0);
        rightScroll.transform.localPosition = new Vector3(0, -22, 0);
        paper.transform.localScale = new Vector3(4, 1, 1);
        // Full alpha matches the end state of the button parent's colour tween.
        againBtn.transform.parent.GetComponent<UIBasicSprite>().color = new Color(1, 1, 1, 1);
        card.transform.GetComponent<TweenPosition>().enabled = false;
        card.transform.GetComponent<TweenRotation>().enabled = false;
        leftScroll.transform.GetComponent<TweenPosition>().enabled = false;
        rightScroll.transform.GetComponent<TweenPosition>().enabled = false;
        paper.transform.GetComponent<TweenScale>().enabled = false;
        againBtn.transform.parent.GetComponent<TweenColor>().enabled = false;
    }
    public void ShowDetail()
    {
        // Refills the existing copy from the stored result; cItem must already exist.
        cItem.GetComponent<HeroInfo>().ShowHeroInfo(oneInfo, false, null);
    }
    void resetOnePlay()
    {
        // Rewinds each tween to factor zero, so the next PlayForward starts from the beginning.
        againBtn.transform.parent.GetComponent<TweenColor>().ResetToBeginning();
        card.GetComponent<TweenPosition>().ResetToBeginning();
        card.GetComponent<TweenRotation>().ResetToBeginning();
        leftScroll.GetComponent<TweenPosition>().ResetToBeginning();
        rightScroll.GetComponent<TweenPosition>().ResetToBeginning();
        paper.GetComponent<TweenScale>().ResetToBeginning();

        // Start pose that matches InitOneShow's end pose: card at the origin and unrotated,
        // scrolls close together, paper at scale 1.
        card.transform.localPosition = new Vector3(0, 0, 0);
        card.transform.localEulerAngles = new Vector3(0, 0, 0);
        leftScroll.transform.localPosition = new Vector3(0, 59, 0);
        rightScroll.transform.localPosition = new Vector3(0, 23, 0);
        paper.transform.localScale = new Vector3(1, 1, 1);
    }
	public  void OnClickSureBtn(GameObject obj)
    {
        // Order: hide, rewind, destroy the copies, request fresh recruit info for the current
        // mode, reopen that mode's main panel, then free memory.
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        gameObject.SetActive(false);
        resetOnePlay();
        // cItem is not set to null here; the destroyed object still tests null, so CreatacItem
        // rebuilds it.
        DestroyImmediate(cItem);
            DestroyImmediate(cardClone);
            cardClone = null;

            // Uses the mode flag that ShowOne stored on the parent.
            if (recruitComp.isComeActive)
            {
                HeroRecruitProxy.SendReqActiveRecruitInfo();
                recruitComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>().main.SetActive(true);
            }
            else
            {
                HeroRecruitProxy.SendReqGetRecruitInfo();
                recruitComp.main.SetActive(true);
            }
        // UnloadUnusedAssets runs asynchronously; GC.Collect forces a managed collection right
        // away.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
    public void OnClickAgainBtn(GameObject obj)
    {
        // Every successful branch below destroys the copies, sends a recruit request, rewinds the
        // tweens and sets sendNews. While sendNews is true, clicks do nothing.
        PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (recruitComp.isComeActive)
        {
            // Active mode compares diamonds with m_oneUseAc. For example, a cost of 300 and a
            // balance of 250 plays the error sound and opens the confirmation that leads to
            // HandleTwoSure.
            if (player.diamond >= recruitComp.m_oneUseAc)
            {
                if (!recruitComp.sendNews)
                {
                    DestroyImmediate(cItem);
                    cItem = null;
                    DestroyImmediate(cardClone);
                    cardClone = null;
                    PlayerProxy playProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    playProxy.SetDiamondUse(PlayerProxy.DiamondUse.ONE_RECRUIT, 1, recruitComp.m_oneUseAc);
                    HeroRecruitProxy.SendReqActiveRecruit(1);
                    resetOnePlay();
                    recruitComp.sendNews = true;
                    isAgain = true;
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
            }
        }
        else
        {
            if (isFriendBtn == 0)
            {
                // Normal mode order: a free draw first, then vouchers, then diamonds. A shortfall
                // of diamonds opens the same confirmation as in active mode.
                if (!recruitComp.isFree)
                {
                    if (recruitComp.isHaveVouchers)
                    {
                        if (!recruitComp.sendNews)
                        {
                            DestroyImmediate(cItem);
                            cItem = null;
                            DestroyImmediate(cardClone);
                            cardClone = null;
                            HeroRecruitProxy.SendReqRecruit(0);
                            resetOnePlay();
                            recruitComp.sendNews = true;
                            isAgain = true;
                        }
                    }
                    else
                        if (player.diamond >= recruitComp.m_oneUse)
                        {
                            if (!recruitComp.sendNews)
                            {
                                DestroyImmediate(cItem);
                                cItem = null;
                                DestroyImmediate(cardClone);
                                cardClone = null;
                                PlayerProxy playProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                playProxy.SetDiamondUse(PlayerProxy.DiamondUse.ONE_RECRUIT, 1, recruitComp.m_oneUse);
                                HeroRecruitProxy.SendReqRecruit(0);
                                resetOnePlay();
                                recruitComp.sendNews = true;
                                isAgain = true;
                            }
                        }
                        else
                        {
                            Game.GetAudioManager().PlayUIAudio(1002, 0);
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
                        }
                }
                else
                {
                    if (!recruitComp.sendNews)
                    {
                        recruitComp.isFree = false;
                        // Taking the free draw clears isFree and reloads the countdown from
                        // recruit record 1. int.Parse throws if Value is not numeric.
                        RecruitBase recruit = DBStore.instance.getRecruitBase(1);
                        recruitComp.countDown = int.Parse(recruit.Value);
                        DestroyImmediate(cItem);
                        cItem = null;

                        DestroyImmediate(cardClone);
                        cardClone = null;
                        HeroRecruitProxy.SendReqRecruit(0);
                        resetOnePlay();
                        recruitComp.sendNews = true;
                        isAgain = true;
                    }
                }
            }
            else
            {
                PlayerBagProxy bag = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
              // Friend mode compares the owned count of the friend voucher item with m_Friend. A
              // shortfall opens the item-acquire prompt for that item instead of the recharge
              // confirmation.
              int count = bag.GetItemCountByID(recruitComp.VochersID_Friend);
              if (count >= recruitComp.m_Friend)
              {
                  if (!recruitComp.sendNews)
                  {
                      DestroyImmediate(cItem);
                      cItem = null;
                      DestroyImmediate(cardClone);
                      cardClone = null;
                      // Request type 2 is used for the friend path; the normal and free paths send
                      // 0.
                      HeroRecruitProxy.SendReqRecruit(2);
                      resetOnePlay();
                      recruitComp.sendNews = true;
                      isAgain = true;
                  }
              }
              else
              {
                  Game.GetAudioManager().PlayUIAudio(1002, 0);
                  ErrorCodeWnd.ItemAndHeroFragGet(recruitComp.VochersID_Friend,0);
              }
            }
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
    public void HandleTwoSure()
    {
        // Opens the VIP window on the top layer only when PlayerInfoCheck returns true. The
        // recharge sign is set first, before the window opens.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true,true,null,EUILayer.MaxLayer);
        }
    }
    void  InvockRepeadOnePlay()
    {
        // Runs once a second through InvokeRepeating from RefreshDia in voucher mode. Re-enabling
        // and rewinding the rotation tween makes the icon replay its rotation each time.
        TweenRotation toRestore = OneChooseObj.GetComponent<TweenRotation>();
        toRestore.enabled = true;
        toRestore.ResetToBeginning();
        toRestore.PlayForward();
    }
    public void RefreshDia(int diamond)
    {
        // The amount is shown in bold NGUI text, white when the player can afford it and red when
        // not.
        GameObject daimon = diaUSE.transform.FindChild("diamond").gameObject;
        OneChooseObj = daimon;
        if (recruitComp.isComeActive)
        {
            // Every branch except voucher mode cancels the repeating rotation and restores scale
            // 1, so switching modes never leaves the icon animating or enlarged.
            if (IsInvoking("InvockRepeadOnePlay"))
            {
                CancelInvoke("InvockRepeadOnePlay");
            }
            daimon.transform.localScale = new Vector3(1, 1, 1);
            daimon.GetComponent<UISprite>().spriteName = "Icon_1";
            if (diamond >= recruitComp.m_oneUseAc)
            {
                diaUSE.text = "[b][FFFFFF]" + recruitComp.m_oneUseAc.ToString();
            }
            else
            {
                diaUSE.text = "[b][ff0000]" + recruitComp.m_oneUseAc.ToString();
            }
        }
        else
        {
            if (isFriendBtn == 0)
            {
                if (recruitComp.isHaveVouchers)
                {
                    PlayerBagProxy bag = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                    daimon.GetComponent<UISprite>().spriteName = "Icon_21";
                    daimon.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    // Checking IsInvoking first keeps repeated refreshes from stacking a second
                    // repeat on the same method.
                    if (!IsInvoking("InvockRepeadOnePlay"))
                    {
                        InvokeRepeating("InvockRepeadOnePlay", 0, 1);
                    }
                    // Voucher mode shows the number of vouchers owned, not a cost, so it is always
                    // white.
                    diaUSE.text = "[b][FFFFFF]" + bag.GetItemCountByID(recruitComp.VouchersID).ToString();
                }
                else
                {
                    if (IsInvoking("InvockRepeadOnePlay"))
                    {
                        CancelInvoke("InvockRepeadOnePlay");
                    }
                    daimon.transform.localScale = new Vector3(1, 1, 1);
                    daimon.GetComponent<UISprite>().spriteName = "Icon_1";
                    if (diamond >= recruitComp.m_oneUse)
                    {
                        diaUSE.text = "[b][FFFFFF]" + recruitComp.m_oneUse.ToString();
                    }
                    else
                    {
                        diaUSE.text = "[b][ff0000]" + recruitComp.m_oneUse.ToString();
                    }
                }
            }
            else
            {
                if (IsInvoking("InvockRepeadOnePlay"))
                {
                    CancelInvoke("InvockRepeadOnePlay");
                }
                daimon.transform.localScale = new Vector3(1, 1, 1);
                daimon.GetComponent<UISprite>().spriteName = "Icon40000734s";
                PlayerBagProxy bag = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                int count = bag.GetItemCountByID(recruitComp.VochersID_Friend);
                // For example, with 3 friend vouchers owned and m_Friend equal to 5, the cost 5 is
                // shown in red.
                if (count>= recruitComp.m_Friend)
                {
                    diaUSE.text = "[b][FFFFFF]" + recruitComp.m_Friend.ToString();
                }
                else
                {
                    diaUSE.text = "[b][ff0000]" + recruitComp.m_Friend.ToString();
                }
            }

        }
    }
}
