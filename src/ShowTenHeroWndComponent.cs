/*
 * Plays the ten-hero recruit reveal. ShowTen builds ten cards that tween from fromList to toList
 * and marks the special entries; the Card coroutine then reveals one card per step, adding a
 * HeroInfo item under the matching infoPosList slot. A special card pauses the chain, hides this
 * object and opens the parent's purple window, and ContiniuShowCard resumes it. After card 9 the
 * cost label and buttons appear. The again button sends a new ten-recruit request, paid by
 * active-recruit diamonds, a voucher or normal diamonds. Return tears the round down and asks for
 * recruit info again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SanGuo.Protocol;
using CALNEREN.Patterns;

public class ShowTenHeroWndComponent : MonoBehaviour {

    public UILabel diaUse = null;//抽10张卡钻石消耗

    public GameObject againBtn = null;//再次抽10张按钮
    public GameObject retureBtn = null;//离开按钮

    public UILabel curTime;

    public List<Transform> infoPosList;
    public GameObject skipBtn;

    private GameObject infoitem = null;//物品
    private List<NGTRecruitHero> message = null;//存储服务器发来的数据信息
    private HeroRecruitWndComponent mainwndComp;

    /// <summary>
    /// Start and end local positions of the ten cards, paired by index. Entries 0-4 are the top row
    /// and 5-9 the bottom row, so card 0 tweens from (-326, 103) to (-289, 140).
    /// </summary>
    private List<Vector3> fromList = new List<Vector3>();
    private List<Vector3> toList = new List<Vector3>();

    private int cardCount = 0;
    public bool isSkip;
    #region
    //十连抽
    private GameObject TenChooseObj;
    /// <summary>
    /// The parent and template for the cards. Cards are later looked up by their names "0" to "9"
    /// under m_cardPar.
    /// </summary>
    public GameObject m_cardPar;
    public GameObject m_card;
    private int cardID = 0;
    #endregion
    //紫将记录
    private List<int> purpleList = new List<int>();
    private List<NGTRecruitHero> purpleListInfo = new List<NGTRecruitHero>();
    private int purpleIndex = 0;
    /// <summary>
    /// The ten card objects of the current round. ShowTen only clears this list; DestroyOldItem
    /// destroys the objects themselves.
    /// </summary>
    private List<GameObject> cardObjList = new List<GameObject>();

    void Start()
    {
        UIEventListener.Get(againBtn).onClick = OnClickAgainBtn;
        UIEventListener.Get(retureBtn).onClick = OnClickReturn;
        UIEventListener.Get(skipBtn).onClick = OnClickSkip;

        // ShowTen also calls InitPosList and may run before Start; the Count checks keep the lists
        // from being filled twice.
        InitPosList();
    }
    /// <summary>
    /// 卡牌的初始位置的列表
    /// </summary>
    void InitPosList()
    {
        if (fromList.Count == 0)
        {
            fromList.Add(new Vector3(-326f, 103f, 0f));
            fromList.Add(new Vector3(-166f, 103f, 0f));
            fromList.Add(new Vector3(-2f, 103f, 0f));
            fromList.Add(new Vector3(162f, 103f, 0f));
            fromList.Add(new Vector3(326f, 103f, 0f));
            fromList.Add(new Vector3(-326f, -99f, 0f));
            fromList.Add(new Vector3(-166f, -99f, 0f));
            fromList.Add(new Vector3(-2f, -99f, 0f));
            fromList.Add(new Vector3(162f, -99f, 0f));
            fromList.Add(new Vector3(326f, -99f, 0f));
        }

        if (toList.Count == 0)
        {
            toList.Add(new Vector3(-289f, 140f, 0f));
            toList.Add(new Vector3(-126f, 140f, 0f));
            toList.Add(new Vector3(39f, 140f, 0f));
            toList.Add(new Vector3(204f, 140f, 0f));
            toList.Add(new Vector3(369f, 140f, 0f));
            toList.Add(new Vector3(-289f, -62f, 0f));
            toList.Add(new Vector3(-126f, -62f, 0f));
            toList.Add(new Vector3(39f, -62f, 0f));
            toList.Add(new Vector3(204f, -62f, 0f));
            toList.Add(new Vector3(369f, -62f, 0f));
        }
    }

    /// <summary>
    /// Starts a round. info must hold at least ten entries, because setScrollAndPaper and Card
    /// index 0 to 9. isComeActive is stored on the parent and later selects the cost, the skip rule
    /// and the return path.
    /// </summary>
    public void ShowTen(List<NGTRecruitHero> info, bool isComeActive = false)
    {
        InitPosList();

        if (cardObjList.Count != 0)
        {
            cardObjList.Clear();
        }
        isSkip = false;
        mainwndComp = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        mainwndComp.isComeActive = isComeActive;
        if (isComeActive)
        {
            mainwndComp.heroRecruitWnd.SetActive(true);
        }
        //十招
        cardID = 0;
        purpleIndex = 0;
        message = info;
        infoitem = PublicFunction.FindChildByNameInTager(this.gameObject, "InfoItem");

        // The cards must exist before setScrollAndPaper, which finds them by name.
        InitCardList();

        //设置播放的数量
        cardCount = cardObjList.Count;

        purpleList.Clear();

        for (int i = 0; i < message.Count; i++)
        {
            // An entry is special when type is 0, or when type is 1 with status 1. The same test
            // picks the sprites in setScrollAndPaper and PlayCardTween and the effects in
            // PlayEffects.
            if (message[i].type == 0 || (message[i].type == 1 && message[i].status == 1))
            {
                purpleList.Add(i);
            }
        }
        // Pairs with the same tid are ordered by type, and others by index. Example: specials at 2
        // (type 1) and 5 (type 0) with one tid sort to [5, 2], so Card later shows message[5] on
        // card 2 and message[2] on card 5, putting the type 0 entry first.
        purpleList.Sort(SortPurpleList);

        purpleListInfo.Clear();
        for (int i = 0; i < purpleList.Count; i++)
        {
            purpleListInfo.Add(message[purpleList[i]]);
        }

        //十连抽牌
        setScrollAndPaper();
        // Each Card run handles one card and then starts Card again for the next.
        StartCoroutine(Card());

        //刷新信息

        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        RefreshDia(proxy.diamond);
    }
    /// <summary>
    /// Gives each of the ten cards the special or normal scroll and paper sprites before any tween
    /// plays.
    /// </summary>
    private void setScrollAndPaper()
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject card = PublicFunction.FindChildByNameInTager(m_cardPar, i.ToString());
            if (message[i].type == 0 || (message[i].type == 1 && message[i].status == 1))
            {
                card.transform.FindChild("leftScroll").GetComponent<UISprite>().spriteName
                    = "SG2_UI_Bre_JZ3";
                card.transform.FindChild("rightScroll").GetComponent<UISprite>().spriteName
                    = "SG2_UI_Bre_JZ3";
                card.transform.FindChild("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ4";
            }
            else
            {
                card.transform.FindChild("leftScroll").GetComponent<UISprite>().spriteName
                    = "SG2_UI_Bre_JZ1";
                card.transform.FindChild("rightScroll").GetComponent<UISprite>().spriteName
                    = "SG2_UI_Bre_JZ1";
                card.transform.FindChild("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ2";
            }
        }
    }
    int SortPurpleList(int a, int b)
    {
        if (message[a].tid == message[b].tid)
        {
            return message[a].type - message[b].type;
        }

        return a - b;
    }
    /// <summary>
    /// Creates ten cards from the template at their start positions with every tween disabled, so
    /// none move until PlayCardTween plays them forward.
    /// </summary>
    private void InitCardList()
    {
        for (int i = 0; i < 10; ++i)
        {
            GameObject card = NGUITools.AddChild(m_cardPar, m_card);
            card.SetActive(true);
            card.name = i.ToString();
            card.transform.localPosition = fromList[i];
            card.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            card.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            card.GetComponent<TweenPosition>().from = fromList[i];
            card.GetComponent<TweenPosition>().to = toList[i];
            card.GetComponent<TweenRotation>().enabled = false;
            card.GetComponent<TweenPosition>().enabled = false;
            card.transform.FindChild("leftScroll").GetComponent<TweenPosition>().enabled = false;
            card.transform.FindChild("rightScroll").GetComponent<TweenPosition>().enabled = false;
            card.transform.FindChild("paper").GetComponent<TweenScale>().enabled = false;
            cardObjList.Add(card);
        }
    }
    /// <summary>
    /// Each run handles card cardID and then either starts a new Card for the next card or stops.
    /// Only the first card waits 0.2 s, since cardID is 0 just once per round.
    /// </summary>
    IEnumerator Card()
    {
        //第一张要有点间隔不然感觉不好
        if (cardID == 0)
            yield return new WaitForSeconds(0.2f);

        //判断是否跳过
        if (isSkip)
        {
            //跳过要全部列出来
            if (cardID < 10)
            {
                // In skip mode the remaining cards are revealed with no wait. ShowCardDetail snaps
                // every card to its final pose, and after card 9 showBtn ends the round. isSkip is
                // read at each step, so skipping takes effect from the next card.
                GameObject card = PublicFunction.FindChildByNameInTager(m_cardPar, cardID.ToString());
                if (card != null)
                {
                    card.GetComponentInChildren<UISprite>().spriteName = "9";
                }
                ShowCardDetail();
                cardID++;
                StartCoroutine(Card());
            }
            else
            {
                //跳过结束，显示按钮
                showBtn();
            }
        }
        else
        {

            //不跳过
            if (cardID < 10)
            {
                //修改数据

                if (purpleList.Contains(cardID))
                {
                    // Swaps in the next sorted special entry. Cards are visited in ascending
                    // order, so the n-th special card receives purpleListInfo[n].
                    message[cardID] = purpleListInfo[purpleIndex];

                    purpleIndex++;
                }
                Game.GetAudioManager().PlayUIAudio(700008); 
                PlayCardTween();

                // Waits for the flip tween before the card's details are shown.
                yield return new WaitForSeconds(0.5f);

                if (purpleList.Contains(cardID))
                {
                    // A special card stops the chain here. Deactivating this object also stops its
                    // coroutines, and no next Card is started. The purple window shows the entry,
                    // and ContiniuShowCard resumes from the incremented cardID.
                    InitPurpleComp();
                    mainwndComp.closeBtn.transform.parent.gameObject.SetActive(false);
                    this.gameObject.SetActive(false);
                    mainwndComp.purplewnd.SetActive(true);

                    mainwndComp.purplewnd.GetComponent<ShowPurpleHeroInfo>().ShowPurPleInfo(
                        message[cardID], false, 10);
                    ShowCardDetail();
                    cardID++;
                }
                else
                {
                    ShowCardDetail();
                    cardID++;
                    StartCoroutine(Card());
                }
            }
            else
            {
                //动画结束
                showBtn();
            }
        }
    }

    /// <summary>
    /// Creates a RenderTexture with a 24-bit depth buffer, sized to the UI root. It is made both
    /// the purple window camera's target and that window's UI texture, so the camera's view appears
    /// on the texture.
    /// </summary>
    private void InitPurpleComp()
    {
        Vector2 clientSize = Game.GetUIManager().GetUIRootSize();
        ShowPurpleHeroInfo com = mainwndComp.purplewnd.GetComponent<ShowPurpleHeroInfo>();
        com.texture.SetRect(-clientSize.x / 2.0f, -6755f - clientSize.y / 2.0f, clientSize.x, clientSize.y);
        RenderTexture rt = new RenderTexture((int)clientSize.x, (int)clientSize.y, 24);
        rt.name = "PurpleRecruit";
        com.texture.mainTexture = rt;
        com.camera.targetTexture = rt;
    }

    //播放翻牌动画
    private void PlayCardTween()
    {

        // Sprites are recomputed because Card may have swapped message[cardID]. A swapped-in entry
        // is always special, so the result matches what setScrollAndPaper chose.
        GameObject card = PublicFunction.FindChildByNameInTager(m_cardPar, cardID.ToString());
        if (message[cardID].type == 0 || (message[cardID].type == 1 && message[cardID].status == 1))
        {
            card.transform.FindChild("leftScroll").GetComponent<UISprite>().spriteName
                = "SG2_UI_Bre_JZ3";
            card.transform.FindChild("rightScroll").GetComponent<UISprite>().spriteName
                = "SG2_UI_Bre_JZ3";
            card.transform.FindChild("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ4";
        }
        else
        {
            card.transform.FindChild("leftScroll").GetComponent<UISprite>().spriteName
                = "SG2_UI_Bre_JZ1";
            card.transform.FindChild("rightScroll").GetComponent<UISprite>().spriteName
                = "SG2_UI_Bre_JZ1";
            card.transform.FindChild("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ2";
        }
        // All five tweens play forward from the disabled state InitCardList left them in.
        card.GetComponent<TweenRotation>().PlayForward();
        card.GetComponent<TweenPosition>().PlayForward();
        card.transform.FindChild("leftScroll").GetComponent<TweenPosition>().PlayForward();
        card.transform.FindChild("rightScroll").GetComponent<TweenPosition>().PlayForward();
        card.transform.FindChild("paper").GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    void showBtn()
    {
        diaUse.gameObject.SetActive(true);
        againBtn.SetActive(true);
        retureBtn.SetActive(true);
        // In active mode the time label shows activeTotalPickCount through the Legend00004 text
        // format.
        if (mainwndComp.isComeActive)
        {
            curTime.gameObject.SetActive(true);
            HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"),proxy.activeTotalPickCount.ToString());
        }
        // Clearing sendNews lets OnClickAgainBtn send another request.
        mainwndComp.sendNews = false;
        // The effects start after a 0.01 s wait rather than within this call.
        StartCoroutine(refreshEffects());        
    }
    //开启英雄特效
    void PlayEffects()
    {
        // The loop runs over message.Count, so infoPosList needs at least as many slots as there
        // are entries. Only special entries get the effect, and mInitFlag is set to false before
        // the effect object is activated.
        for (int i = 0; i < message.Count; i++)
        {
            if (message[i].type == 0 || (message[i].type == 1 && message[i].status == 1))
            {
                // Unity adds a "(Clone)" suffix to instantiated copies, so this finds the item
                // ShowCardDetail added from the InfoItem template.
                GameObject itemObj = PublicFunction.FindChildByNameInTager(infoPosList[i].gameObject, "InfoItem(Clone)");
                if (itemObj != null)
                {
                    //初始化特效
                    itemObj.GetComponent<HeroInfo>().SG_Eft_UI_UpStar.transform.parent.
                        GetComponent<PFixParticle>().mInitFlag = false;
                    itemObj.GetComponent<HeroInfo>().SG_Eft_UI_UpStar.SetActive(true);
                }
            }
        }
    }
    //刷新特效
    IEnumerator refreshEffects()
    {
        yield return new WaitForSeconds(0.01f);
        PlayEffects();
    }
    /// <summary>
    /// Resumes the chain after a special card; Card continues from the already incremented cardID.
    /// </summary>
    public void ContiniuShowCard()
    {
        //继续播放卡片
        StartCoroutine(Card());
    }
    /// <summary>
    /// 显示详细卡信息
    /// </summary>
    void ShowCardDetail()
    {
        if (cardID < 10)
        {
            // The cardID < 10 guard matters because Card calls this before incrementing cardID.
            GameObject itemObj = NGUITools.AddChild(infoPosList[cardID].gameObject, infoitem);
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localRotation = transform.localRotation;
            itemObj.transform.localScale = new Vector3(0.73f, 0.73f, 1f);
            if (isSkip)
            {
                // In skip mode every call resets all ten cards to their final pose (toList
                // position, 90 degree turn, opened scroll positions) with tweens disabled,
                // including cards not flipped yet.
                for (int i = 0; i < cardObjList.Count; i++)
                {
                    cardObjList[i].transform.localPosition = toList[i];
                    cardObjList[i].transform.localEulerAngles = new Vector3(0f, 0f, 90f);
                    cardObjList[i].transform.FindChild("leftScroll").
                       GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
                    cardObjList[i].transform.FindChild("leftScroll").localPosition = new Vector3(0, 105, 0);
                    cardObjList[i].transform.FindChild("rightScroll").localPosition = new Vector3(0, -22, 0);
                    cardObjList[i].transform.FindChild("paper").localScale = new Vector3(4f, 1.1f, 0f);
                    cardObjList[i].GetComponent<TweenRotation>().enabled = false;
                    cardObjList[i].GetComponent<TweenPosition>().enabled = false;
                    cardObjList[i].transform.FindChild("leftScroll"). 
                        GetComponent<TweenPosition>().enabled = false;
                    cardObjList[i].transform.FindChild("rightScroll").
                        GetComponent<TweenPosition>().enabled = false;
                    cardObjList[i].transform.FindChild("paper").GetComponent<TweenScale>().enabled = false;
                }
            }
            itemObj.SetActive(true);

            itemObj.GetComponent<HeroInfo>().ShowHeroInfo(message[cardID], true, this);
        }
    }
    /// <summary>
    ///再次招募时候判断
    /// </summary>
    public void OnClickAgainBtn(GameObject obj)
    {
        // Modes are checked in order: active recruit (cost m_tenUseAc), then a ten-recruit
        // voucher, then normal diamonds (cost m_tenUse). Both diamond paths send only while
        // sendNews is false, which blocks a second request until showBtn clears it. Too few
        // diamonds plays a sound and opens a confirmation that calls HandleTwoSure.
        PlayerProxy playerP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (mainwndComp == null)
        {
            // Found here in case the button is pressed before ShowTen has set it.
            mainwndComp = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        }
        if (mainwndComp.isComeActive)
        {
            if (playerP.diamond >= mainwndComp.m_tenUseAc)
            {
                if (!mainwndComp.sendNews)
                {
                    PlayerProxy proxy = Facade.Instance .RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                    // The diamond use is recorded on PlayerProxy before the request is sent.
                    proxy.SetDiamondUse(PlayerProxy.DiamondUse.TEN_RECRUIT, 1,
                        mainwndComp.m_tenUseAc, 0);
                    HeroRecruitProxy.SendReqActiveRecruit(10);
                    mainwndComp.sendNews = true;
                    // Old cards and items are removed, and the buttons stay hidden until the next
                    // showBtn.
                    DestroyOldItem();
                    diaUse.gameObject.SetActive(false);
                    againBtn.SetActive(false);
                    retureBtn.SetActive(false);
                    curTime.gameObject.SetActive(false);
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);     
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
            }
        }
        else if (mainwndComp.isHaveVouchers_Ten)
        {
            HeroRecruitProxy.SendReqRecruit(ENMRecruitType.TENTYPE);
            mainwndComp.sendNews = true;
            DestroyOldItem();
            diaUse.gameObject.SetActive(false);
            againBtn.SetActive(false);
            retureBtn.SetActive(false);
            curTime.gameObject.SetActive(false);
        }
        else if (playerP.diamond >= mainwndComp.m_tenUse)
        {
            if (!mainwndComp.sendNews)
            {
                PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.TEN_RECRUIT, 1,
                    mainwndComp.m_tenUse, 0);
                HeroRecruitProxy.SendReqRecruit(ENMRecruitType.TENTYPE);
                mainwndComp.sendNews = true;
                DestroyOldItem();
                diaUse.gameObject.SetActive(false);
                againBtn.SetActive(false);
                retureBtn.SetActive(false);
                curTime.gameObject.SetActive(false);
            }

        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure);
        }

        //强制卸载没有使用的Asset
        Resources.UnloadUnusedAssets();

        //强制垃圾回收，GC一般自动调用
        System.GC.Collect();
    }
    public void OnClickReturn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        Return();
    }
    /// <summary>
    /// Clears the round and hands control back. Active mode re-requests active recruit info and
    /// shows the limited-recruit main view; otherwise the normal main view is shown and recruit
    /// info is re-requested.
    /// </summary>
    public void Return()
    {
        DestroyOldItem();
        diaUse.gameObject.SetActive(false);
        againBtn.SetActive(false);
        retureBtn.SetActive(false);
        curTime.gameObject.SetActive(false);
        gameObject.SetActive(false);
        if (mainwndComp == null)
        {
            mainwndComp = gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        }
        if (mainwndComp.isComeActive)
        {
            HeroRecruitProxy.SendReqActiveRecruitInfo();
            mainwndComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>().main.SetActive(true);
        }
        else
        {
            mainwndComp.main.SetActive(true);
            HeroRecruitProxy.SendReqGetRecruitInfo();
        }
        //强制卸载没有使用的Asset
        Resources.UnloadUnusedAssets();

        //强制垃圾回收，GC一般自动调用
        System.GC.Collect();
    }

    /// <summary>
    /// Skipping applies only in active mode and takes effect at the next Card step.
    /// </summary>
    void OnClickSkip(GameObject obj)
    {
        if (mainwndComp.isComeActive)
        {
            isSkip = true;
        }
    }

    /// <summary>
    /// 销毁旧的卡牌和信息
    /// </summary>
    void DestroyOldItem()
    {
        // DestroyImmediate removes cards and items at once. Lookups later in the same frame, such
        // as a new round's setScrollAndPaper, therefore cannot find the old "0" to "9" objects.
        for (int i = 0; i < 10; i++)
        {
            GameObject card = PublicFunction.FindChildByNameInTager(m_cardPar, i.ToString());
            if (card != null)
            {
                DestroyImmediate(card);
            }
        }
        for (int i = 0; i < infoPosList.Count; i++)
        {
            // At most one item clone is removed per slot.
            if (PublicFunction.FindChildByNameInTager(infoPosList[i].gameObject, "InfoItem(Clone)") != null)
            {
                DestroyImmediate(PublicFunction.FindChildByNameInTager(infoPosList[i].gameObject, "InfoItem(Clone)"));
            }
        }
    }
    public void HandleTwoSure()
    {
        // The VIP recharge window opens, with mPanelRechargeSign set first, only when
        // PlayerInfoCheck returns true.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1,false))//确定充值
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// Sets the cost icon and label for the current mode. Active and diamond modes show the cost in
    /// bold, in red via NGUI's [ff0000] markup when diamond is below it; for example, 250 against a
    /// cost of 280 gives "[b][ff0000]280". Voucher mode ignores diamond and shows the voucher count
    /// instead.
    /// </summary>
    public void RefreshDia(int diamond)
    {
        GameObject obj = diaUse.transform.FindChild("diamond").gameObject;
        // Cached for InvockRepeadTenPlay, which spins this icon.
        TenChooseObj = obj;
        if (mainwndComp.isComeActive)
        {
            // The icon spins only in voucher mode, so here any running repeat is cancelled and the
            // scale reset.
            if (IsInvoking("InvockRepeadTenPlay"))
            {
                CancelInvoke("InvockRepeadTenPlay");
            }
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.GetComponent<UISprite>().spriteName = "Icon_1";
            if (diamond >= mainwndComp.m_tenUseAc)
            {
                diaUse.text = "[b]" + mainwndComp.m_tenUseAc.ToString();
            }
            else
            {
                diaUse.text = "[b][ff0000]" + mainwndComp.m_tenUseAc.ToString();
            }
        }
        else if (mainwndComp.isHaveVouchers_Ten)
        {
            PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            obj.GetComponent<UISprite>().spriteName = "Icon40000419S";
            obj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            if (!IsInvoking("InvockRepeadTenPlay"))
            {
                // Starts a spin at once and then every second. The IsInvoking check keeps repeated
                // refreshes from stacking a second repeat.
                InvokeRepeating("InvockRepeadTenPlay", 0, 1);
            }

            diaUse.text = "[b][FFFFFF]" + proxy.GetItemCountByID(mainwndComp.VochersID_Ten).ToString();
        }
        else
        {
            if (IsInvoking("InvockRepeadTenPlay"))
            {
                CancelInvoke("InvockRepeadTenPlay");
            }
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.GetComponent<UISprite>().spriteName = "Icon_1";
            if (diamond >= mainwndComp.m_tenUse)
            {
                diaUse.text = "[b]" + mainwndComp.m_tenUse.ToString();
            }
            else
            {
                diaUse.text = "[b][ff0000]" + mainwndComp.m_tenUse.ToString();
            }
        }
    }


    void InvockRepeadTenPlay()
    {
        // Restarts the icon's rotation tween from the beginning on each call.
        TweenRotation tr = TenChooseObj.GetComponent<TweenRotation>();
        tr.enabled = true;
        tr.ResetToBeginning();
        tr.PlayForward();
    }
}
