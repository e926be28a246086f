/*
 * Runs a gift window with three views, chosen by the Typ1 to Typ3 tab objects: a list of login
 * rewards, a single purchasable gift, and a list of charge-based rewards. Start caches the panel
 * parts and routes every collider's clicks to DealClickUIButton. It then asks the shared
 * LegionCheckpointProxy for gift data and starts a countdown that closes the window once the
 * remaining time reaches zero. The ack callbacks mark tabs that have claimable rows and redraw the
 * view stored in nowchoose. Rows are filled from proxy.mNGAckBackGift and from DBStore tables,
 * matched by actlevel and Turn. Claims and purchases are sent through proxy.SendReqOPBackAll
 * together with itemCoinCollect, which holds the world positions of the visible reward icons.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class HRSceneBackGiftWndComponent : MonoBehaviour
{
    /// <summary>
    /// Shared data source for every view: Start looks it up through the Facade, and all row, price
    /// and status reads go through its mNGAckBackGift.
    /// </summary>
    public LegionCheckpointProxy proxy;
    GameObject mTyp1;
    GameObject mTyp2;
    GameObject mTyp3;
    /// <summary>
    /// Highlight object that NewMethodDo moves onto the selected tab and labels with that tab's
    /// Tips text.
    /// </summary>
    GameObject mTyp;
    /// <summary>
    /// Purchase panel, shown only by the nowchoose 2 view when a BackGift row for the next turn
    /// exists; mNull is shown in its place when none does.
    /// </summary>
    GameObject mBuy;
    GameObject mNull;
    UILabel mLesstime;
    /// <summary>
    /// Recycling list shared by views 1 and 3; each switch rebinds it with that view's row count
    /// and fill method.
    /// </summary>
    public PUIWrapContent mWrap;
    /// <summary>
    /// Set once the countdown runs out, so that the close step and its sound happen only once.
    /// </summary>
    bool isOver = false;

    void Start()
    {
        // Passing true includes inactive children, so hidden buttons and row templates get the
        // handler too. Icons created later by SetPic are not in this array and are hooked there
        // instead.
        BoxCollider[] mBoxs = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var m in mBoxs)
        {
            UIEventListener listenClick = UIEventListener.Get(m.gameObject);
            listenClick.onClick = DealClickUIButton;
        }


        // View 2 is chosen before any data arrives, so the first RetrunAckBackGift draws the
        // purchase view.
        nowchoose = 2;

        DebugSign = false;
        proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        mTyp1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Typ1").gameObject;
        mTyp2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Typ2").gameObject;
        mTyp3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Typ3").gameObject;
        // Tab markers start hidden and are only switched on by the ack callbacks when some row has
        // status 1.
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp1, "case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp2, "case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp3, "case").gameObject.SetActive(false);
        mTyp = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Typ").gameObject;
        mBuy = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy").gameObject;
        mNull = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Null").gameObject;
        mLesstime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Lesstime");
        mWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelShow/Items");

        // The request goes out before the countdown starts. The views are drawn only once the ack
        // callback runs, because the proxy has no data before then.
        proxy.SendReqBackGift();
        // Zero delay and a one-second interval, so the time label is filled at once and then
        // refreshed every second.
        InvokeRepeating("fiveSecondRun", 0, 1);
    }

    private void fiveSecondRun()
    {
        if (isOver)
        {
            return;
        }

        // The remaining time is read from the proxy on each tick and cast to long for formatting,
        // e.g. 3725 seconds goes to TransTimeSecondIntToString as 3725.
        if (proxy.mLessTimeOver() > 0)
        {
            this.mLesstime.text = string.Format(Game.GetLanguageByKey("LingKai1015022"), PublicFunction.TransTimeSecondIntToString((long)proxy.mLessTimeOver())); // 剩余
        }
        else
        {           
            // The repeating invoke is never cancelled, so later ticks keep running and simply
            // return because of this flag.
            this.isOver = true;
            Debug.Log("活动已结束");
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerBackGiftWnd.NAME, false);
        }
    }



    #region 设定

    /// <summary>
    /// Refreshes the tab markers from the new ack, then redraws the view currently in nowchoose.
    /// The tab object itself is passed as clickBtn, so NewMethodDo keeps the highlight on that tab.
    /// </summary>
    public void RetrunAckBackGift()
    {
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp1, "case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp2, "case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp3, "case").gameObject.SetActive(false);
        // One login row with status 1 is enough to show the Typ1 marker; further matches just set
        // it active again.
        for (int i = 0; i < proxy.mNGAckBackGift.bglistlogin.Count; i++)
        {
            if (proxy.mNGAckBackGift.bglistlogin[i].status == 1)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(mTyp1, "case").gameObject.SetActive(true);
            }
        }
        // Only the Typ1 and Typ3 tabs can get a marker; Typ2's marker stays hidden here.
        for (int i = 0; i < proxy.mNGAckBackGift.bglistchrge.Count; i++)
        {
            if (proxy.mNGAckBackGift.bglistchrge[i].status == 1)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(mTyp3, "case").gameObject.SetActive(true);
            }
        }

        if (nowchoose == 1)
        {
            NewMethodTyp1(mTyp1);
        }
        if (nowchoose == 2)
        {
            NewMethodTyp2(mTyp2);
        }
        if (nowchoose == 3)
        {
            NewMethodTyp3(mTyp3);
        }

    }

    /// <summary>
    /// Same marker refresh as RetrunAckBackGift, but the visible view is not redrawn.
    /// </summary>
    public void RetrunAckOPBackAll()
    {
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp1, "case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp2, "case").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mTyp3, "case").gameObject.SetActive(false);
        for (int i = 0; i < proxy.mNGAckBackGift.bglistlogin.Count; i++)
        {
            if (proxy.mNGAckBackGift.bglistlogin[i].status == 1)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(mTyp1, "case").gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < proxy.mNGAckBackGift.bglistchrge.Count; i++)
        {
            if (proxy.mNGAckBackGift.bglistchrge[i].status == 1)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(mTyp3, "case").gameObject.SetActive(true);
            }
        }
    }

    void InitData()
    {

    }

    /// <summary>
    /// Fills one recycled login row. The row's index into bglistlogin selects its status and also,
    /// as Turn = index + 1, its BackLogin reward entry.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        // The index is stored as the row's own label text, because the btnGet branch of
        // DealClickUIButton parses it back from the button's parent to know which row was clicked.
        item.GetComponent<UILabel>().text = index.ToString();
        var bg = proxy.mNGAckBackGift.bglistlogin[index];

        // Shown number is one-based, e.g. row index 0 is shown as 1.
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text").text = string.Format(Game.GetLanguageByKey("BackRewardUI100006"), index + 1);

        var iconNone = new System.Collections.Generic.List<UISprite>();
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon4"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon5"));
        // Login rows never use the charge button, so it is always hidden here.
        PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGoCharge").gameObject.SetActive(false);

        // Any status other than 0 or 1 falls to the last branch and shows the already-claimed
        // button.
        if (bg.status == 0)//不可领取
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGet").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnHasGet").gameObject.SetActive(false);
        }
        else if (bg.status == 1)//可领取
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGet").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnHasGet").gameObject.SetActive(false);
        }
        else //已领取
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGet").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnHasGet").gameObject.SetActive(true);
        }

        // All five slots are hidden first, because a recycled row may still show icons from the
        // row it held before.
        for (int i = 0; i < iconNone.Count; i++)
        {
            iconNone[i].gameObject.SetActive(false);
        }

        // A table entry matches when actlevel lies in the half-open range [Level[0], Level[1]) and
        // its Turn equals index + 1. For example, actlevel 35 with Level {30, 40} and Turn 2
        // matches row index 1, while actlevel 40 does not match that entry.
        System.Collections.Generic.List<BackLogin> Backs = new System.Collections.Generic.List<BackLogin>(DBStore.instance.BackLoginDic().Values);
        for (int i = 0; i < Backs.Count; i++)
        {
            if (proxy.mNGAckBackGift.actlevel >= Backs[i].Level[0] && proxy.mNGAckBackGift.actlevel < Backs[i].Level[1] && Backs[i].Turn == index + 1)
            {
                // Reward j goes into slot j, so the visible slots are contiguous from Icon1. The
                // btnGet handler relies on that order when it pairs rewards with icon positions.
                for (int j = 0; j < Backs[i].LoginReward.Count; j++)
                {
                    iconNone[j].gameObject.SetActive(true);
                    SetPic(iconNone[j].gameObject, Backs[i].LoginReward[j].id, 20, Backs[i].LoginReward[j].count, IconType.ItemIcon);
                }
            }
        }
    }

    /// <summary>
    /// Fills one recycled charge row from bglistchrge[index], using the same index-in-label scheme
    /// and the same BackPay level and Turn match as InitItemData.
    /// </summary>
    void InitItemData1(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        var bg = proxy.mNGAckBackGift.bglistchrge[index];

        var iconNone = new System.Collections.Generic.List<UISprite>();
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon4"));
        iconNone.Add(PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon5"));

        if (bg.status == 0)//不可领取
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGet").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnHasGet").gameObject.SetActive(false);
            // An unmet row shows the go-charge button, which also carries the progress text and
            // slider filled further down.
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGoCharge").gameObject.SetActive(true);
        }
        else if (bg.status == 1)//可领取
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGet").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnHasGet").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGoCharge").gameObject.SetActive(false);
        }
        else //已领取
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGet").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnHasGet").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(item, "btnGoCharge").gameObject.SetActive(false);
        }

        for (int i = 0; i < iconNone.Count; i++)
        {
            iconNone[i].gameObject.SetActive(false);
        }

        System.Collections.Generic.List<BackPay> Backs = new System.Collections.Generic.List<BackPay>(DBStore.instance.BackPayDic().Values);
        for (int i = 0; i < Backs.Count; i++)
        {
            if (proxy.mNGAckBackGift.actlevel >= Backs[i].Level[0] && proxy.mNGAckBackGift.actlevel < Backs[i].Level[1] && Backs[i].Turn == index + 1)
            {
                // The row text shows the entry's Cost, and is only written when a table entry
                // matches.
                PublicFunction.GetComponentByLocalPath<UILabel>(item, "Text").text = string.Format(Game.GetLanguageByKey("LingKai1015047"), Backs[i].Cost);
                if (bg.status == 0)
                {
                    // Progress is only drawn for unmet rows. For example, totalcharge 60 and Cost
                    // 100 give the text 60/100 and a slider value of 0.6.
                    PublicFunction.GetComponentByLocalPath<UILabel>(item, "btnGoCharge/Sum").text = "[b]" + string.Format("{0}/{1}", proxy.mNGAckBackGift.totalcharge, Backs[i].Cost);
                    PublicFunction.GetComponentByLocalPath<UISlider>(item, "btnGoCharge/Schedule").value = (float)proxy.mNGAckBackGift.totalcharge / (float)Backs[i].Cost;
                }
              
                for (int j = 0; j < Backs[i].Item.Count; j++)
                {
                    iconNone[j].gameObject.SetActive(true);
                    SetPic(iconNone[j].gameObject, Backs[i].Item[j].id, 20, Backs[i].Item[j].count, IconType.ItemIcon);

                }
            }
        }

    }
    /// <summary>
    /// One instance is reused for every claim; RecyclingListRef clears and refills it just before
    /// each SendReqOPBackAll call.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    //代码传入相应的礼包item
    private void RecyclingListRef(System.Collections.Generic.List<IDCount> WinAward, System.Collections.Generic.List<GameObject> obj)
    {
        this.itemCoinCollect.collects.Clear();

        for (int i = 0; i < WinAward.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo temp = new ErrorCodeWnd.ItemCoinCollectInfo();
            temp.tid = (uint)WinAward[i].id;
            temp.pos = obj[i].transform.position;
            temp.localScale = obj[i].transform.localScale;
            temp.type = 0;
            temp.count = WinAward[i].count;
            this.itemCoinCollect.collects.Add(temp);
        }

        this.itemCoinCollect.useItemPos = true;
        this.itemCoinCollect.playItemScale = false;
        this.itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// Puts one icon under parent and returns it. An existing child named BtnIcon is handed to
    /// GetIconByKey for reuse; without one, null is passed in its place.
    /// </summary>
    GameObject SetPic(GameObject parent, int id, int depth, int count, IconType icon)
    {
        bool reused = false;
        GameObject iconObject = null;
        Transform tra = parent.transform;
        for (int i = 0; i < tra.childCount; i++)
        {
            GameObject child = tra.GetChild(i).gameObject;
            // The loop does not stop at the first match, so if several children are named BtnIcon,
            // the last one is used.
            if (child.name == "BtnIcon")
            {
                iconObject = Game.GetResourceManager().GetIconByKey(child, id, icon, depth, IconSize.Fine);
                reused = true;
            }
        }
        if (!reused)
        {
            iconObject = Game.GetResourceManager().GetIconByKey(iconObject, id, icon, depth, IconSize.Fine);
        }
        iconObject.transform.parent = parent.transform;
        iconObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        iconObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        // Renaming to BtnIcon lets the next SetPic on this parent find the icon again, and sends
        // its clicks to the BtnIcon branch of the dispatcher.
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<BoxCollider>().enabled = true;
        UIEventListener listenClick = UIEventListener.Get(iconObject.gameObject);
        // Icons made here appear after Start has hooked the colliders, so their click handler is
        // attached here.
        listenClick.onClick = DealClickUIButton;
        iconObject.GetComponent<UIIconManager>().SetIconCount(count);
        return iconObject;
    }

    #endregion

    #region GuideSpecific

    int nowchoose;//1登录 2充值 3累充
    public bool DebugSign = true;
    /// <summary>
    /// Single click handler for the window, chosen by the clicked object's name. Tabs, icons, row
    /// buttons and the close button all arrive here.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))//关闭窗口
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerBackGiftWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("Typ1"))//左边menu
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp1(clickBtn);
        }

        else if (clickBtn.name.Equals("Typ2"))//左边menu
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp2(clickBtn);
        }

        else if (clickBtn.name.Equals("Typ3"))//左边menu
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            NewMethodTyp3(clickBtn);
        }

        else if (clickBtn.name.Equals("BtnIcon"))
        {
            // The icon's tid selects the tip that VIPProxy opens.
            int tid = clickBtn.GetComponent<UIIconManager>().tid;

            Game.GetAudioManager().PlayUIAudio(1001);
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            vipProxy.OpenTipById(tid);

        }
        else if (clickBtn.name.Equals("btnBuy"))//购买
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The gift on offer is the entry whose Turn is one past the number already bought,
            // e.g. two entries in bglistgift select Turn 3.
            System.Collections.Generic.List<BackGift> Backs = new System.Collections.Generic.List<BackGift>(DBStore.instance.BackGiftDic().Values);
            for (int i = 0; i < Backs.Count; i++)
            {
                if (proxy.mNGAckBackGift.bglistgift.Count + 1 == Backs[i].Turn)
                {
                    PlayerProxy pPxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    // Price[1] is recorded as the diamond cost, the same value NewMethodTyp2 shows
                    // as the new price.
                    pPxy.SetDiamondUse(PlayerProxy.DiamondUse.HUIGUI_BUY, 1, Backs[i].Price[1], (int)Backs[i].Turn);
                    
                    System.Collections.Generic.List<GameObject> temp = new System.Collections.Generic.List<GameObject>();
                    // Only active icons are collected, in the order Icon11, Icon22, Icon33, and
                    // they are paired in that order with Backs[i].Item.
                    if (PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon11").gameObject.activeSelf)
                    {
                        temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon11").gameObject);
                    }
                    if (PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon22").gameObject.activeSelf)
                    {
                        temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon22").gameObject);
                    }
                    if (PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon33").gameObject.activeSelf)
                    {
                        temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon33").gameObject);
                    }

                    this.RecyclingListRef(Backs[i].Item, temp);

                    // The first argument 2 matches the nowchoose value of the purchase view, and
                    // the second is the same next turn found above.
                    proxy.SendReqOPBackAll(2, (uint)(proxy.mNGAckBackGift.bglistgift.Count + 1),itemCoinCollect);//2prc
                    // Returning here means at most one matching entry is acted on per click.
                    return;
                }
            }
        }
        else if (clickBtn.name.Equals("btnGet"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int itemIndex = 0;
            // A failed parse leaves itemIndex at 0, which selects the first row's turn.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out itemIndex);

            // Only views 1 and 3 handle btnGet; with nowchoose 2 the click does nothing.
            if (nowchoose == 1)
            {
                System.Collections.Generic.List<BackLogin> Backs = new System.Collections.Generic.List<BackLogin>(DBStore.instance.BackLoginDic().Values);
                for (int i = 0; i < Backs.Count; i++)
                {

                    if (proxy.mNGAckBackGift.actlevel >= Backs[i].Level[0] && proxy.mNGAckBackGift.actlevel < Backs[i].Level[1] && Backs[i].Turn == itemIndex + 1)
                    {
                        System.Collections.Generic.List<GameObject> temp = new System.Collections.Generic.List<GameObject>();
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon4").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon4").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon5").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon5").gameObject);
                        }
                        this.RecyclingListRef(Backs[i].LoginReward, temp);

                        // The login claim sends the entry's Turn as the second argument.
                        proxy.SendReqOPBackAll((uint)nowchoose, (uint)Backs[i].Turn, itemCoinCollect);
                        return;
                    }
                }
            }
            else if (nowchoose == 3)
            {
                System.Collections.Generic.List<BackPay> Backs = new System.Collections.Generic.List<BackPay>(DBStore.instance.BackPayDic().Values);
                for (int i = 0; i < Backs.Count; i++)
                {

                    if (proxy.mNGAckBackGift.actlevel >= Backs[i].Level[0] && proxy.mNGAckBackGift.actlevel < Backs[i].Level[1] && Backs[i].Turn == itemIndex + 1)
                    {
                        System.Collections.Generic.List<GameObject> temp = new System.Collections.Generic.List<GameObject>();
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon4").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon4").gameObject);
                        }
                        if (PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon5").gameObject.activeSelf)
                        {
                            temp.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon5").gameObject);
                        }
                        this.RecyclingListRef(Backs[i].Item, temp);

                        // The charge claim sends the entry's Cost as the second argument, where
                        // the login claim sends Turn.
                        proxy.SendReqOPBackAll((uint)nowchoose, (uint)Backs[i].Cost, itemCoinCollect);
                        return;
                    }
                }
            }



        }
        else if (clickBtn.name.Equals("btnGoCharge"))
        {
            // Closes this window before opening the VIP window at the top layer.
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().CloseWnd(PlayerBackGiftWnd.NAME, false);
            // The static flag is set before the VIP window opens, so that window can read it as it
            // opens.
            VIPProxy.mPanelRechargeSign = true;
             Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }


    }

    /// <summary>
    /// Shows the charge list. With no ack data yet, it only logs a warning and leaves nowchoose and
    /// PanelShow unchanged.
    /// </summary>
    private void NewMethodTyp3(GameObject clickBtn)
    {
        NewMethodDo(clickBtn);


        if (proxy.mNGAckBackGift != null)
        {
            nowchoose = 3;
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelShow").gameObject.SetActive(true);
            // The list is bound with one row per bglistchrge entry, with InitItemData1 as the fill
            // method and this window's dispatcher for clicks.
            PublicFunction.SetPUIWrapContent(mWrap, false, proxy.mNGAckBackGift.bglistchrge.Count, 3, DealClickUIButton, InitItemData1, 0.0f);
        }
        else
        {
            Debug.LogWarning("proxy.mNGAckBackGift == null");
        }
        // The purchase and empty panels are hidden whether or not the data was present.
        mBuy.SetActive(false);
        mNull.SetActive(false);
    }

    /// <summary>
    /// Shows the purchase view. It hides the recycling list and shows either the next gift in mBuy
    /// or, if no BackGift entry has the next turn, mNull.
    /// </summary>
    private void NewMethodTyp2(GameObject clickBtn)
    {
        NewMethodDo(clickBtn);
        nowchoose = 2;
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelShow").gameObject.SetActive(false);
        System.Collections.Generic.List<BackGift> Backs = new System.Collections.Generic.List<BackGift>(DBStore.instance.BackGiftDic().Values);
        for (int i = 0; i < Backs.Count; i++)
        {
            if (proxy.mNGAckBackGift.bglistgift.Count + 1 == Backs[i].Turn)
            {
                mBuy.SetActive(true);
                mNull.SetActive(false);
                // ShowPrice[1] fills the old price label and Price[1] the new one; btnBuy charges
                // Price[1].
                PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Buy/old/Num").text = "[b]" + Backs[i].ShowPrice[1].ToString();
                PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Buy/new/Num").text = "[b]" + Backs[i].Price[1].ToString();

                for (int j = 0; j < Backs[i].Item.Count; j++)
                {
                    // The slot path repeats the one-based digit, so j = 0 gives Icon11 and j = 1
                    // gives Icon22, the same names the btnBuy branch reads.
                    SetPic(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/Buy/Icon" + (j + 1).ToString() + (j + 1).ToString()).gameObject, Backs[i].Item[j].id, 20, Backs[i].Item[j].count, IconType.ItemIcon);
                }
                return;
            }
        }
        // Reached only when no entry has the next turn, for example after every gift turn has been
        // bought.
        mBuy.SetActive(false);
        mNull.SetActive(true);
    }

    /// <summary>
    /// Shows the login list. As in the charge view, missing ack data leaves nowchoose unchanged and
    /// only logs a warning.
    /// </summary>
    private void NewMethodTyp1(GameObject clickBtn)
    {
        NewMethodDo(clickBtn);

        if (proxy.mNGAckBackGift != null)
        {
            nowchoose = 1;
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelShow").gameObject.SetActive(true);
            PublicFunction.SetPUIWrapContent(mWrap, false, proxy.mNGAckBackGift.bglistlogin.Count, 3, DealClickUIButton, InitItemData, 0.0f);
        }
        else
        {
            Debug.LogWarning("proxy.mNGAckBackGift == null");
        }
        mBuy.SetActive(false);
        mNull.SetActive(false);
    }

    /// <summary>
    /// Moves the highlight onto the chosen tab and copies its Tips text, so clickBtn must have a
    /// Tips child with a UILabel. That holds both for clicked tabs and for the tab objects passed
    /// in by RetrunAckBackGift.
    /// </summary>
    private void NewMethodDo(GameObject clickBtn)
    {
        mTyp.transform.localPosition = clickBtn.transform.localPosition;
        PublicFunction.GetComponentByLocalPath<UILabel>(mTyp, "Tips").text = PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn, "Tips").text;
    }

    #endregion
}
