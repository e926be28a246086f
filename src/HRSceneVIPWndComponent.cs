/*
 * Drives a VIP window with two views: a centred list of VIP levels showing each level's
 * privileges, daily gift, free gift and discounted bundle, and a recharge panel listing pay
 * entries in rows. Start asks VIPProxy for VIP and pay status, loads the VIP and pay tables from
 * DBStore, sorts them and wires colliders to DealClickUIButton. The PUIWrapContent lists call
 * InitItemDataShow and InitItemDataMain to fill reused items by index, so list positions map
 * straight into mVIPXMLList and mPayList. Item labels hold hidden indices or item IDs that the
 * click handler parses back. The static VIPProxy.mPanelRechargeSign decides which view is live and
 * whether a level list reset is put off until later.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// Unity calls Start and Update; other code enters through the public methods InitPropsList,
/// InitDataRecharge, RefreshGolds and InitDataRefreshList. State is kept in these fields and in
/// static values on VIPProxy and PlayerVIPWnd.
/// </summary>
public class HRSceneVIPWndComponent : MonoBehaviour
{
    public bool DebugSign = true;

    /// <summary>
    /// Set when InitPropsList runs while the recharge panel is open, so the VIPShow reset is
    /// skipped; the BtnGoToVIP handler checks it and then resets the list from the first index
    /// InitPropsList stored, instead of from the current position.
    /// </summary>
    bool oncebol = false;

    public PUIWrapContent VIPShow;
    public PUIWrapContent VIPRecharge;
    public GameObject arrow;

    /// <summary>
    /// Left and right paging arrows of the level list. InitDataRecharge scales them to zero, the
    /// level view paths restore them to 1.1, and they are disabled at the first and last level.
    /// </summary>
    private UISprite CaseMove1;
    private UISprite CaseMove2;

    /// <summary>
    /// Marker on the BtnGoToVIP button, shown only while VIPProxy.VipGiftHaveSign is set (see
    /// InitDataCase).
    /// </summary>
    private UISprite mCase;

    /// <summary>
    /// Number of pay entries, set by InitDataRecharge from mPayList.Count; InitItemDataMain hides
    /// row slots whose pay index reaches this value.
    /// </summary>
    public int num1 = 0;

    /// <summary>
    /// Copied from VIPRecharge.EachPageNum in InitDataRecharge; InitItemDataMain builds its row
    /// slots from this value, so rows must not be filled before that copy.
    /// </summary>
    protected int EachTypeNum = 0;// 一行几个
    protected int EachTypeSpacing = 0;// 一行template之间的间隔

    #region 充值UI部分
    public UILabel mLabelTip1;
    public UILabel mLabelTip21;
    public UILabel mLabelTip22;
    public UILabel mLabelTip3;
    public UISprite mLabelTip4;
    public UILabel mLabelTiptext1;
    //进度条
    public UISprite mSpriteTipBar1;
    public UILabel mLabelTipBar1;

    #endregion
    public GameObject PanelRecharge;

    /// <summary>
    /// Updated on centring, on a Buy click and in InitPropsList; the Sprite1 and Sprite2 arrows
    /// step from it, and InitItemDataType highlights the entry whose level equals it.
    /// </summary>
    private int ChooseVIP = 0; //选取VIP等级 

    /// <summary>
    /// Tables from DBStore keyed by VIP level, except mVIPBaseDic, which InitItemDataShow indexes
    /// by privilege id; Start replaces all four.
    /// </summary>
    private Dictionary<int, VipCount> mVIPXMLDic = new Dictionary<int, VipCount>();
    private Dictionary<int, VipBase> mVIPBaseDic = new Dictionary<int, VipBase>();
    private Dictionary<int, VipGift> mVIPGiftDic = new Dictionary<int, VipGift>();
    private Dictionary<int, SanGuo.DB.Vip> mVIPExpDic = new Dictionary<int, SanGuo.DB.Vip>();

    /// <summary>
    /// Values of mVIPExpDic sorted by ascending Level in Start; VIPShow list index i reads entry i,
    /// so the list shows levels in order, and when levels start at 0 with no gaps the index equals
    /// the level.
    /// </summary>
    private List<SanGuo.DB.Vip> mVIPXMLList = new List<SanGuo.DB.Vip>();

    //充值界面所需数据
    private Dictionary<int, Pay> mPayDic = new Dictionary<int, Pay>();
    /// <summary>
    /// Pay entries sorted by descending Part. InitItemData writes each entry's index into its slot
    /// label and the BuyRecharge click reads it back to pick the entry, so this order must not
    /// change between rendering and clicking.
    /// </summary>
    private List<Pay> mPayList = new List<Pay>();

    /// <summary>
    /// 买完后是否用滚到到购买所在页面
    /// </summary>
    public bool OpenCharge = false;

    /// <summary>
    /// 刷新登录支付状态时间
    /// </summary>
    float LatterTime = 0;


    /// <summary>
    /// Requests VIP and pay status before the tables load. The collider search passes true so
    /// inactive children, such as those under a hidden recharge panel, also get DealClickUIButton;
    /// objects created later are wired where they are created.
    /// </summary>
    void Start()
    {
        VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (_VIPProxy != null)
        {
            _VIPProxy.SendVIPDatas();
            _VIPProxy.SendReqPayStatus();
        }
        VIPProxy.VerificationPayBill();
        DebugSign = false;
        BoxCollider[] mAllBoxes = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider box in mAllBoxes)
        {
            UIEventListener ButtonListener = UIEventListener.Get(box.gameObject);
            ButtonListener.onClick = DealClickUIButton;
        }
        CaseMove1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBuy/Sprite1");
        CaseMove2 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBuy/Sprite2");
        mCase = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelRecharge/BtnGoToVIP/Case");

        mVIPXMLDic = DBStore.instance.VipCountDic();
        mVIPBaseDic = DBStore.instance.VipBaseDic();
        mVIPGiftDic = DBStore.instance.VipGiftDic();
        mVIPExpDic = DBStore.instance.VipDic();

        // Rebuilt from the dictionary values so the order comes only from CompareList(Vip, Vip),
        // not from dictionary order.
        mVIPXMLList.Clear();
        foreach (SanGuo.DB.Vip mD in mVIPExpDic.Values)
        {
            mVIPXMLList.Add(mD);
        }
        mVIPXMLList.Sort(CompareList);

        //XML读取充值信息
        mPayDic = Address.HRXmlVip.GetAllProvinceName();
        mPayList = new List<Pay>();
        foreach (Pay mDic in mPayDic.Values)
        {
            this.mPayList.Add(mDic);
        }
        // This picks the CompareList(Pay, Pay) overload, which orders by descending Part: Parts 1,
        // 3, 2 end up as 3, 2, 1.
        this.mPayList.Sort(CompareList);


        // mPanelRechargeSign is static and outlives this component, so the view open last time is
        // restored here.
        if (VIPProxy.mPanelRechargeSign == false)
        {
            PanelRecharge.SetActive(false);
        }
        else
        {
            PanelRecharge.SetActive(true);
        }

        InitDataCase();
    }

    /// <summary>
    /// Called from Start, InitPropsList and the BtnGoToCharge click, so the gift marker follows
    /// VipGiftHaveSign each time a view is rebuilt.
    /// </summary>
    void InitDataCase()
    {
        mCase.gameObject.SetActive(VIPProxy.VipGiftHaveSign);
    }

    void Update()
    {
        // LatterTime is a purchase cooldown: the BuyRecharge click sets it to 1 and ignores clicks
        // while it is above 0. Here it grows by frame time from 1 until it passes 3, then drops to
        // 0. Example: set to 1, after about 2 seconds it exceeds 3 and the next frame resets it. A
        // value of 0 stays 0, since neither branch changes it.
        if (LatterTime > 3)
        {
            LatterTime = 0;
        }
        else if (LatterTime >= 1)
        {
            LatterTime += Time.deltaTime;
        }

        // The arrow under the recharge list is shown while the scroll container's local y is at
        // most 112 and hidden once the list is scrolled past that point; it is only updated while
        // the recharge panel is active.
        int mMaxY = 112;
        Transform mNowObj = VIPRecharge.transform.parent;
        if (PanelRecharge.activeSelf)
        {
            if (mNowObj.localPosition.y > mMaxY)
            {
                arrow.SetActive(false);
            }
            else
            {
                arrow.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新元宝数量
    /// </summary>
    public void RefreshGolds()
    {
        // Only acts while the recharge panel is open: it asks again for VIP data, pay status and
        // the recharge activity record, setting mRewardRecordType to 1 just before that request,
        // then shows a text tip.
        if (PanelRecharge.activeSelf)
        {
            VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (_VIPProxy != null)
            {
                _VIPProxy.SendVIPDatas();
                _VIPProxy.SendReqPayStatus();
                //充值活动记录请求
                VIPProxy.mRewardRecordType = 1;
                _VIPProxy.SendReqActGiftRecord();
            }
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Code1000023"));
        }
    }

    /// <summary>
    /// The parameters are named in reverse, so List.Sort's first argument lands in b and the result
    /// compares the second entry's Part with the first's, which gives descending Part.
    /// </summary>
    private int CompareList(Pay b, Pay a)
    {
        return a.Part.CompareTo(b.Part);
    }

    public void InitDataRecharge()
    {
        // Returns at once when the recharge list's grandparent is inactive, so calls made while
        // the panel is hidden leave the list as it was.
        if (VIPRecharge.transform.parent.parent.gameObject.activeSelf == false)
        {
            return;
        }

        num1 = mPayList.Count;
        // The paging arrows belong to the level view, so they are shrunk to nothing while recharge
        // rows are shown.
        CaseMove1.transform.localScale = Vector3.zero;
        CaseMove2.transform.localScale = Vector3.zero;

        EachTypeNum = VIPRecharge.EachPageNum;
        EachTypeSpacing = VIPRecharge.EachPageSpacing;

        // maxNum is the row count, a ceiling division of entries by slots per row. Example: 7
        // entries, 2 per row, 7 % 2 = 1, so (7 + 1) / 2 = 4 rows; 6 entries give 3 rows and 0
        // entries give 0. This needs EachPageNum to be positive.
        if (num1 % EachTypeNum == 0)
        {
            VIPRecharge.maxNum = num1 / EachTypeNum;
        }
        else
        {
            VIPRecharge.maxNum = (num1 + (EachTypeNum - (num1 % EachTypeNum))) / EachTypeNum;
        }

        // Any list that has entries and fits in one row gets exactly one row.
        if (num1 <= EachTypeNum && num1 > 0)
        {
            VIPRecharge.maxNum = 1;
        }

        VIPRecharge.first = 0;

        // The callbacks are set before Reset so the rebuild fills rows through InitItemDataMain
        // and routes their clicks to DealClickUIButton.
        VIPRecharge.updateItemCallback = InitItemDataMain;
        VIPRecharge.clickCallback = DealClickUIButton;

        // Reset only runs when the recharge panel is flagged open; otherwise only the settings
        // above change.
        if (VIPProxy.mPanelRechargeSign)
        {
            VIPRecharge.Reset(false);
        }

        // Two rows or fewer fit without scrolling, so dragging is turned off; three or more rows
        // turn the scroll view back on.
        if (VIPRecharge.maxNum <= 2)
        {
            VIPRecharge.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            VIPRecharge.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Fills one recharge row. A row has a main child "Item" plus siblings named "Item0", "Item1"
    /// and so on. Missing siblings are cloned from "Item" and spaced EachTypeSpacing apart to the
    /// right, so the row gains its full set of slots. Row r covers pay entries from r * EachTypeNum
    /// upward.
    /// </summary>
    void InitItemDataMain(GameObject item, int index)
    {
        List<bool> IsExistence = new List<bool>();
        GameObject itema = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> rowItems = new List<GameObject>();

        // IsExistence tracks which extra slots exist; the main Item is not counted in it.
        for (int _i = 0; _i < EachTypeNum - 1; _i++)
        {
            IsExistence.Add(false);
        }
        Transform mBossList1 = itema.transform.parent;
        // Collects existing slots in sibling order; rowItems holds them in this scan order
        // followed by any clones, and pay entries are handed out in that order.
        for (int i = 0; i < mBossList1.childCount; i++)
        {
            GameObject mNowObj = mBossList1.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (mNowObj.name == "Item" + j)
                {
                    IsExistence[j] = true;
                    rowItems.Add(mNowObj);
                }
            }
        }
        //补位
        for (int k = 0; k < IsExistence.Count; k++)
        {
            if (!IsExistence[k])
            {
                // Listeners are attached to the clone's colliders here so its buttons reach
                // DealClickUIButton, because Start only wired objects that existed at that time.
                GameObject clone = GameObject.Instantiate(itema) as GameObject;
                clone.transform.parent = itema.transform.parent;
                // Slot k sits (k + 1) spacings to the right of Item: with spacing 200, Item0 is at
                // x + 200 and Item1 at x + 400.
                clone.transform.localPosition = new Vector3(itema.transform.localPosition.x + (k + 1) * EachTypeSpacing, itema.transform.localPosition.y, itema.transform.localPosition.z);
                clone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                clone.name = "Item" + k;
                IsExistence[k] = true;
                rowItems.Add(clone);

                BoxCollider[] mAllBoxes = clone.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider box in mAllBoxes)
                {
                    UIEventListener ButtonListener = UIEventListener.Get(box.gameObject);
                    ButtonListener.onClick = DealClickUIButton;
                }
            }
        }

        // Converts the row index to its first pay index. Example: 3 per row, row 2 starts at 6;
        // Item shows entry 6, rowItems[0] entry 7 and rowItems[1] entry 8, and with only 8 entries
        // rowItems[1] (index 8) is hidden.
        index = index * EachTypeNum;
        //为正确的Item赋值
        //主内容
        InitItemData(itema, index);

        //其余内容
        for (int k = 0; k < rowItems.Count; k++)
        {
            // Slots past the last entry are hidden instead of filled, so the last row can be
            // partial. The main Item is filled without a check, so each row must start at a valid
            // entry, which the ceiling row count provides.
            if (index + k + 1 >= num1)
            {
                rowItems[k].SetActive(false);
            }
            else
            {
                rowItems[k].SetActive(true);

                InitItemData(rowItems[k], index + k + 1);
            }
        }
    }

    /// <summary>
    /// Fills one pay slot from mPayList[index]. The slot's own UILabel stores the index as text;
    /// the BuyRecharge click reads it back from the button's parent, so that label must stay on the
    /// slot root.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        //节点内特殊元素赋值
        item.GetComponent<UILabel>().text = index.ToString();

        SanGuo.DB.Pay mNowData = mPayList[index];

        UISprite mIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");//图标
        UILabel mLabLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelText");//文本
        UILabel mTipLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Labtip");//文本
        UILabel mPrice = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelSprice");//右侧价格文本
        UILabel mWord = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "LabelObtain");//右侧内容文本
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "txgpkr").enabled = false;//占位字
        // ItemIcon is used as a format string with no arguments; the sprite is set to its native
        // size and then scaled to 0.8.
        mIcon.spriteName = string.Format(mNowData.ItemIcon);
        mIcon.MakePixelPerfect();
        mIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // Without the proxy the method stops here, so the icon is set but the description and
        // price keep whatever the reused slot showed before.
        if (_VIPProxy == null)
        {
            Debug.LogWarning("未获取proxy");
            return;
        }
        // The description depends on whether the proxy has a pay status for this entry's ID.
        // Without one, Type 2 and Type 3 show duration and return, then a first purchase bonus
        // (FirstGain) takes priority over a regular bonus (GiveGain), else the plain amount is
        // shown. Tagged cases show Labtip with the localized mark unless the mark field is the
        // literal string "null".
        mWord.transform.localPosition = new Vector3(0, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
        string mNextString = null;
        if (!_VIPProxy.PayStatusDic.ContainsKey((uint)mNowData.ID))
        {
            if (mNowData.Type == 2)
            {
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100004"), mNowData.BuyDay, mNowData.Return);
                if (mNowData.MarkIcon != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.MarkIcon);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else if (mNowData.Type == 3)
            {
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100006"), mNowData.BuyDay, mNowData.Return);
                if (mNowData.MarkIcon != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.MarkIcon);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else if (mNowData.FirstGain > 0)
            {
                // The first purchase case fills in FirstGain and tags with FirstMark; every other
                // branch tags with MarkIcon. FirstGain is only checked in this branch, where no
                // pay status exists.
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100002"), Game.GetLanguageByKey("PayUnit100001"), mNowData.FirstGain, mNowData.Paynull, mNowData.Gain);
                //条ICON
                if (mNowData.FirstMark != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.FirstMark);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else if (mNowData.GiveGain > 0)
            {
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100003"), Game.GetLanguageByKey("PayUnit100001"), mNowData.GiveGain, mNowData.Paynull, mNowData.Gain);
                //条ICON
                if (mNowData.MarkIcon != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.MarkIcon);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else
            {
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100001"), Game.GetLanguageByKey("PayUnit100001"), mNowData.Paynull, mNowData.Gain);
                mWord.transform.localPosition = new Vector3(0, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                mNextString = null;
                mTipLabel.gameObject.SetActive(false);
            }

        }
        else
        {
            // With a status, Type 2 and Type 3 show the status's remaining count (left) in place
            // of BuyDay.
            if (mNowData.Type == 2)
            {
                //VIP
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100005"), _VIPProxy.PayStatusDic[(uint)mNowData.ID].left, mNowData.Return);
                if (mNowData.MarkIcon != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.MarkIcon);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else if (mNowData.Type == 3)
            {
                //周卡
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100007"), _VIPProxy.PayStatusDic[(uint)mNowData.ID].left, mNowData.Return);
                if (mNowData.MarkIcon != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.MarkIcon);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else if (mNowData.GiveGain > 0)
            {
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100003"), Game.GetLanguageByKey("PayUnit100001"), mNowData.GiveGain, mNowData.Paynull, mNowData.Gain);
                //条ICON
                if (mNowData.MarkIcon != "null")
                {
                    mWord.transform.localPosition = new Vector3(30, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                    mNextString = "         ";
                    mTipLabel.gameObject.SetActive(true);
                    mTipLabel.text = Game.GetLanguageByKey(mNowData.MarkIcon);
                }
                else
                {
                    mTipLabel.gameObject.SetActive(false);
                }
            }
            else
            {
                mLabLabel.text = string.Format(Game.GetLanguageByKey("PayDes100001"), Game.GetLanguageByKey("PayUnit100001"), mNowData.Paynull, mNowData.Gain);
                mWord.transform.localPosition = new Vector3(0, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
                mNextString = null;
                mTipLabel.gameObject.SetActive(false);
            }

        }

        // The price comes from the SDK's per-item price text when it has an entry for ItemID;
        // otherwise the localized price template is filled with Paynull and that colour tag is
        // removed from the result.
        if (Game.GetSDKProxy().payItemInfoDic.ContainsKey(mNowData.ItemID))
        {
            mPrice.text = string.Format("[b]{0}", Game.GetSDKProxy().payItemInfoDic[mNowData.ItemID]);
        }
        else
        {
            mPrice.text = string.Format(Game.GetLanguageByKey("VipUI00000003"), mNowData.Paynull).Replace("[ddba7f]", string.Empty);
        }

        // The x position set in the branches above is reset to 0 here and the text centred, so the
        // reward line always takes the same layout.
        mWord.transform.localPosition = new Vector3(0, mWord.transform.localPosition.y, mWord.transform.localPosition.z);
        mWord.alignment = NGUIText.Alignment.Center;
        mWord.text = string.Format(Game.GetLanguageByKey("VipUI00000004") + "", mNowData.Gain);

        // Type 2 and Type 3 replace the reward text and the table icon with fixed sprites; the
        // gain value is prefixed with NGUI tags that close the previous colour and open a new one.
        if (mNowData.Type == 2)
        {
            mWord.text = string.Format(Game.GetLanguageByKey("LingKai1015030"), "[-][bbfd5b]" + mNowData.Gain);
            mIcon.spriteName = string.Format("SG_UI_BRecharge_8");
            mIcon.MakePixelPerfect();
            mIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else if (mNowData.Type == 3)
        {
            mWord.text = string.Format(Game.GetLanguageByKey("LingKai1015031"), "[-][bbfd5b]" + mNowData.Gain);
            mIcon.spriteName = string.Format("SG_UI_BRecharge_7");
            mIcon.MakePixelPerfect();
            mIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
    }


    /// <summary>
    /// 根据VIP等级递增排序
    /// </summary>
    private int CompareList(SanGuo.DB.Vip a, SanGuo.DB.Vip b)
    {
        // Ascending by Level; Start uses it to order mVIPXMLList.
        return a.Level.CompareTo(b.Level);
    }

    //初始加载
    public void InitPropsList(bool bol, int it)
    {
        // Refreshes the level view: a header with the player's VIP level, progress toward the next
        // level and the VIPShow position. bol is passed to VIPShow.Reset, and a positive it
        // overrides the level to open on. The paging arrows get back the 1.1 scale that
        // InitDataRecharge set to zero.
        InitDataCase();

        CaseMove1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        CaseMove2.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo BaseInfo = _PlayerProxy.playerBaseInfo;

        //玩家VIP等级
        PlayerVIPWnd.mVIPType = BaseInfo.vipLevel;

        // Level 0 shows only the prefix, with no number.
        mLabelTip1.text = string.Format("[b]Z{0}", PlayerVIPWnd.mVIPType);
        if (PlayerVIPWnd.mVIPType == 0)
        {
            mLabelTip1.text = string.Format("[b]" + "Z");
        }

        int mAdd = 0; //还需充多少钱
        int mNowValue = BaseInfo.vipExp;//当前充值数
        int mNextValue = 0;


        // At the last level or the one before it, no next threshold is read: the bar is drawn full
        // at 310 wide and only the current total is shown. Example: with GetMaxVIP returning 13,
        // levels 12 and above take this path.
        if (PlayerVIPWnd.mVIPType >= GetMaxVIP() - 1)
        {
            mLabelTip21.text = string.Format(Game.GetLanguageByKey("VipUI00000005"));
            mLabelTip22.text = null;
            PublicFunction.GetComponentByLocalPath<UISprite>(mLabelTip21.gameObject, "Day").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UILabel>(mLabelTip21.gameObject, "Day1").gameObject.SetActive(false);

            mLabelTip3.text = string.Format("[b]{0}", mNowValue);
            mLabelTip4.SetDimensions(310, 36);
            mLabelTip4.enabled = true;
        }
        else
        {
            //计算下一阶段信息
            mNextValue = DBStore.instance.getVip(PlayerVIPWnd.mVIPType + 1).Pay;
            // Amount still needed. A negative value means the stored level is behind the recorded
            // experience.
            mAdd = (mNextValue - mNowValue);
            if (mAdd < 0)
            {
                // Walks the VIP table from its last value down and takes the first level whose Pay
                // is below the current total, writing it back into the player's base info. This
                // relies on the dictionary's value order matching level order. Example: Pays 0,
                // 100, 500, 2000 and total 600: 2000 fails, 500 passes, so the level becomes 2,
                // the next Pay is 2000 and 1400 is needed.
                List<SanGuo.DB.Vip> m = new List<SanGuo.DB.Vip>(DBStore.instance.VipDic().Values);
                for (int Level = m.Count - 1; Level >= 0; Level--)
                {
                    if (mNowValue > m[Level].Pay)
                    {
                        BaseInfo.vipLevel = m[Level].Level;
                        PlayerVIPWnd.mVIPType = BaseInfo.vipLevel;
                        mNextValue = DBStore.instance.getVip(PlayerVIPWnd.mVIPType + 1).Pay;
                        mAdd = (mNextValue - mNowValue);
                        break;
                    }
                }
            }

            mLabelTip21.text = string.Format(Game.GetLanguageByKey("AdditionalWord34"), mAdd);
            mLabelTip22.text = string.Format(Game.GetLanguageByKey("AdditionalWord35"));
            UISprite mDay = PublicFunction.GetComponentByLocalPath<UISprite>(mLabelTip21.gameObject, "Day");
            UILabel mDay1 = PublicFunction.GetComponentByLocalPath<UILabel>(mLabelTip21.gameObject, "Day1");
            mDay1.text = string.Format("Z{0}", PlayerVIPWnd.mVIPType + 1);

            mDay1.enabled = true;
            mDay.enabled = true;

            mLabelTip3.text = string.Format("[b]{0}/{1}", mNowValue, mNextValue);

            float mIns = 0;
            //计算进度条
            mIns = (float)mNowValue / (float)mNextValue;
            if (mIns <= 0)
            {
                mIns = 0.001f;
            }
            mIns = 310 * mIns;

            // Widths of 16 or less hide the fill sprite and keep it at 16 wide; wider fills are
            // shown at their width. Example: 40 of 2000 gives 6.2, so the fill is hidden.
            if (mIns <= 16 + 0)
            {
                mLabelTip4.SetDimensions(16, 36);
                mLabelTip4.enabled = false;
            }
            else
            {
                mLabelTip4.enabled = true;
                mLabelTip4.SetDimensions((int)mIns, 36);
            }


        }

        // Wired again on each call, without the include-inactive flag, so active colliders added
        // since Start, such as reward icons, also reach DealClickUIButton.
        BoxCollider[] mAllBoxes = this.gameObject.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider box in mAllBoxes)
        {
            UIEventListener ButtonListener = UIEventListener.Get(box.gameObject);
            ButtonListener.onClick = DealClickUIButton;
        }

        // ChooseVIP follows the player's level, with negatives clamped to 0, until the list is
        // centred elsewhere.
        ChooseVIP = PlayerVIPWnd.mVIPType;

        if (ChooseVIP <= 0)
        {
            ChooseVIP = 0;
        }

        // maxNum is the number of levels, so valid list indices run from 0 to GetMaxVIP() - 1.
        VIPShow.maxNum = GetMaxVIP();

        // A positive it chooses the level to open on; otherwise the player's level is used, and
        // negatives are clamped to 0.
        if (it <= 0)
        {
            VIPShow.first = PlayerVIPWnd.mVIPType;
        }
        else
        {
            VIPShow.first = it;
        }

        if (VIPShow.first <= 0)
        {
            VIPShow.first = 0;
        }

        VIPShow.updateItemCallback = InitItemDataShow;
        VIPShow.clickCallback = DealClickUIButton;
        VIPShow.centerCallback = WhenDragFinish1;

        // While the recharge panel is open the reset is put off by setting oncebol; the BtnGoToVIP
        // handler performs it later.
        if (VIPProxy.mPanelRechargeSign == false)
        {
            VIPShow.Reset(bol);
        }
        else
        {
            oncebol = true;
        }

        // The left arrow is disabled at the first level and the right one at the last, in the same
        // way as in WhenDragFinish1.
        if (VIPShow.first == 0)
        {
            CaseMove1.enabled = false;
        }
        else
        {
            CaseMove1.enabled = true;
        }

        if (VIPShow.first == GetMaxVIP() - 1)
        {
            CaseMove2.enabled = false;
        }
        else
        {
            CaseMove2.enabled = true;
        }
    }

    /// <summary>
    /// Runs when VIPShow centres an item: the centred index becomes the selected level and the
    /// arrows are updated for the ends. InitDataSoHard with false does not move the list. The clip
    /// softness is set to 0 across and 20 down each time.
    /// </summary>
    void WhenDragFinish1(GameObject obj)
    {
        int mIndex = VIPShow.GetIndex(obj);
        ChooseVIP = mIndex;
        InitDataSoHard(mIndex, false);
        if (mIndex == 0)
        {
            CaseMove1.enabled = false;
        }
        else
        {
            CaseMove1.enabled = true;
        }
        if (mIndex == GetMaxVIP() - 1)
        {
            CaseMove2.enabled = false;
        }
        else
        {
            CaseMove2.enabled = true;
        }
        VIPShow.transform.parent.GetComponent<UIPanel>().clipSoftness = new Vector2(0, 20);
    }

    /// <summary>
    /// Builds the fly-to-bag animation for rewards just claimed at the level held in the proxy's
    /// mSendGetVIPDatas. type 1 uses the level's free gift, 2 the shop bundle whose ID matches the
    /// level's ShopID, 3 the daily gift; any other type sends an empty collection. Item i starts at
    /// the position of "Icon" i+1 under the proxy's stored button object, and InitDataRefreshList1
    /// runs when the animation ends.
    /// </summary>
    public void InitDataRefreshList(int type)
    {
        VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (_VIPProxy != null)
        {
            ErrorCodeWnd.ItemCoinCollect mSayWord = new ErrorCodeWnd.ItemCoinCollect();
            mSayWord.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            mSayWord.useItemPos = true;
            mSayWord.playItemScale = false;
            mSayWord.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            mSayWord.playEndCallBack = InitDataRefreshList1;

            int mNowVIP = 0;
            if (type == 1)
            {
                mNowVIP = _VIPProxy.mSendGetVIPDatas;
                for (int i = 0; i < DBStore.instance.DropboxDic()[mVIPGiftDic[mNowVIP].FreeGiftID].Items.Count; i++)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo aCollect = new ErrorCodeWnd.ItemCoinCollectInfo();
                    aCollect.type = 0;
                    aCollect.tid = (uint)DBStore.instance.DropboxDic()[mVIPGiftDic[mNowVIP].FreeGiftID].Items[i].id;
                    aCollect.count = DBStore.instance.DropboxDic()[mVIPGiftDic[mNowVIP].FreeGiftID].Items[i].count;
                    aCollect.pos = PublicFunction.GetComponentByLocalPath<UILabel>(_VIPProxy.mSendGetVIPObj, "Icon" + (i + 1)).transform.position;
                    UIIconManager mIconManager = PublicFunction.GetComponentByLocalPath<UIIconManager>(_VIPProxy.mSendGetVIPObj, "Icon" + (i + 1) + "/BtnIcon");
                    mSayWord.collects.Add(aCollect);
                }
            }
            else if (type == 2)
            {
                mNowVIP = _VIPProxy.mSendGetVIPDatas;
                List<Shopitem> m = new List<Shopitem>();
                m.Clear();

                Dictionary<int, Shopitem> ShopItem = DBStore.instance.ShopitemDic();
                // Stops at the first shop item whose ID matches; its ShopItemID is the drop box
                // that holds the bundle's items.
                foreach (Shopitem mD in ShopItem.Values)
                {
                    if (mVIPGiftDic[mNowVIP].ShopID == mD.ID)
                    {
                        for (int i = 0; i < DBStore.instance.DropboxDic()[mD.ShopItemID].Items.Count; i++)
                        {
                            ErrorCodeWnd.ItemCoinCollectInfo aCollect = new ErrorCodeWnd.ItemCoinCollectInfo();
                            aCollect.type = 0;
                            aCollect.tid = (uint)DBStore.instance.DropboxDic()[mD.ShopItemID].Items[i].id;
                            aCollect.count = DBStore.instance.DropboxDic()[mD.ShopItemID].Items[i].count;
                            aCollect.pos = PublicFunction.GetComponentByLocalPath<UILabel>(_VIPProxy.mSendGetVIPObj, "Icon" + (i + 1)).transform.position;
                            UIIconManager mIconManager = PublicFunction.GetComponentByLocalPath<UIIconManager>(_VIPProxy.mSendGetVIPObj, "Icon" + (i + 1) + "/BtnIcon");
                            mSayWord.collects.Add(aCollect);
                        }
                        break;
                    }
                }
            }
            else if (type == 3)
            {
                mNowVIP = _VIPProxy.mSendGetVIPDatas;
                for (int i = 0; i < DBStore.instance.DropboxDic()[mVIPGiftDic[mNowVIP].DailyGiftID].Items.Count; i++)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo aCollect = new ErrorCodeWnd.ItemCoinCollectInfo();
                    aCollect.type = 0;
                    aCollect.tid = (uint)DBStore.instance.DropboxDic()[mVIPGiftDic[mNowVIP].DailyGiftID].Items[i].id;
                    aCollect.count = DBStore.instance.DropboxDic()[mVIPGiftDic[mNowVIP].DailyGiftID].Items[i].count;
                    aCollect.pos = PublicFunction.GetComponentByLocalPath<UILabel>(_VIPProxy.mSendGetVIPObj, "Icon" + (i + 1)).transform.position;
                    UIIconManager mIconManager = PublicFunction.GetComponentByLocalPath<UIIconManager>(_VIPProxy.mSendGetVIPObj, "Icon" + (i + 1) + "/BtnIcon");
                    mSayWord.collects.Add(aCollect);
                }
            }

            _VIPProxy.SetFlyGift(mSayWord);
        }
    }

    /// <summary>
    /// Called when the reward animation ends; the level list is refreshed only while
    /// mPanelRechargeSign is false.
    /// </summary>
    public void InitDataRefreshList1()
    {
        if (VIPProxy.mPanelRechargeSign == false)
        {
            VIPShow.RefreshList();
        }
    }

    //搜索内容初始化
    void InitItemDataType(GameObject item, int index)
    {
        // Removes every UIDragScrollView under the item, inactive ones included, so a drag on it
        // no longer moves a list, then shows the BuyAn marker only on the entry whose level equals
        // ChooseVIP.
        UIDragScrollView[] ass = item.gameObject.GetComponentsInChildren<UIDragScrollView>(true);
        foreach (UIDragScrollView www in ass)
        {
            if (www != null)
            {
                Destroy(www);
            }
        }

        SanGuo.DB.Vip mNowData = mVIPXMLList[index];

        GameObject mBuyAn = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject;

        if (ChooseVIP == mNowData.Level)
        {
            mBuyAn.SetActive(true);
        }
        else
        {
            mBuyAn.SetActive(false);
        }
    }

    //显示信息初始化
    void InitItemDataShow(GameObject item, int index)
    {
        // Fills one level page for the list index. Side1 holds up to four daily gift slots, Side2
        // the bundle with its prices and buy buttons, Side3 the title and privilege text, Side4
        // the free gift and its claim button. Reward slots store the item ID as label text for the
        // BtnIcon click, and a reward status from the proxy decides which buttons show.
        SanGuo.DB.Vip mNowData = mVIPXMLList[index];
        int mNowReward = 0;
        int mNowVIP = PlayerVIPWnd.mVIPType;

        VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (mVIPProxy != null)
        {
            // Reward status for this level, or 0 when the proxy has no entry for it; statuses 1, 2
            // and 3 are handled at the end.
            for (int i = 0; i < mVIPProxy.mVIPDataList.Count; i++)
            {
                if (mVIPProxy.mVIPDataList[i].level == mNowData.Level)
                {
                    mNowReward = mVIPProxy.mVIPDataList[i].status;
                    break;
                }
            }
        }

        if (mNowData.Level == 0)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side3/TextTip").text = Game.GetLanguageByKey("VipUI00000017");
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side3/TextTip").text = string.Format(Game.GetLanguageByKey("VipUI00000020"), mNowData.Level);
        }
        UILabel mLabTip = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/TipLab");
        UILabel mDay = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/TiP");
        UILabel mDay1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/TiP1");
        UILabel mPriceA = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Text1");
        UISprite mPriceAS = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Side2/Text1/Side");
        UILabel mPriceB = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Text2");

        UILabel mNext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Buy1/Label");
        GameObject mNextAn = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Side2/Buy1").gameObject;
        GameObject mNextAn1 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Side2/Buy1An").gameObject;
        GameObject mNextAn2 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Side2/Buy1An1").gameObject;

        GameObject mNextAn3 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Side4/Buy1An").gameObject;
        GameObject mNextAn4 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Side4/Buy1An1").gameObject;
        UILabel mNext1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Buy1An1/Label");
        UILabel mNext2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side4/Buy1An1/Label");

        UILabel mNext3 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side4/Buy1/Label");
        GameObject mNextAn5 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Side4/Buy1").gameObject;

        //辅助比较 每日礼包
        List<UILabel> mRewardList = new List<UILabel>();
        // All four daily slots are switched back on first because pages are reused and an earlier
        // level may have hidden some.
        for (int i = 1; i < 5; i++)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon" + i).gameObject.SetActive(true);
            mRewardList.Add(PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon" + i));
        }

        //辅助比较 首次赠送
        List<UILabel> mRewardList1 = new List<UILabel>();
        for (int i = 1; i < 5; i++)
        {
            mRewardList1.Add(PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Icon" + i));
        }

        //辅助比较 树内资源
        List<UILabel> mRewardList2 = new List<UILabel>();
        for (int i = 1; i < 5; i++)
        {
            mRewardList2.Add(PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side4/Icon" + i));
        }




        // Only counts of 2 and 3 trim the slots here. For any other count, slots past the last
        // item are hidden in the loop below.
        if (DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].DailyGiftID].Items.Count == 3)
        {
            mRewardList.Remove(PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon4"));
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon4").gameObject.SetActive(false);
        }

        if (DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].DailyGiftID].Items.Count == 2)
        {
            mRewardList.Remove(PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon3"));
            mRewardList.Remove(PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon4"));
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon3").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side1/Icon4").gameObject.SetActive(false);
        }

        // Each remaining slot past the last drop box item is hidden; the others get an icon.
        // Example: with 1 item, slots 2 to 4 are hidden here.
        for (int i = 0; i < mRewardList.Count; i++)
        {
            if (DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].DailyGiftID].Items.Count - 1 < i)
            {
                mRewardList[i].gameObject.SetActive(false);
                continue;
            }
            int mItemID = DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].DailyGiftID].Items[i].id;
            int mItemNum = DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].DailyGiftID].Items[i].count;

            bool iconFound = false;
            GameObject mItemIcon = null;
            //设置物品数量
            Transform slot = mRewardList[i].transform;
            // An existing child named BtnIcon is passed to GetIconByKey so the icon from an
            // earlier fill goes back in; with none, null is passed. Items of ItemType 5 use the
            // gem icon set.
            for (int j = 0; j < slot.childCount; j++)
            {
                GameObject child = slot.GetChild(j).gameObject;
                if (child.name == "BtnIcon")
                {
                    if (DBStore.instance.ItemDic()[mItemID].ItemType == 5)
                    {
                        mItemIcon = Game.GetResourceManager().GetIconByKey(child, mItemID, IconType.GemIcon, 8, IconSize.Fine);
                    }
                    else
                    {
                        mItemIcon = Game.GetResourceManager().GetIconByKey(child, mItemID, IconType.ItemIcon, 8, IconSize.Fine);
                    }
                    iconFound = true;
                }
            }
            if (!iconFound)
            {
                if (DBStore.instance.ItemDic()[mItemID].ItemType == 5)
                {
                    mItemIcon = Game.GetResourceManager().GetIconByKey(mItemIcon, mItemID, IconType.GemIcon, 8, IconSize.Fine);
                }
                else
                {
                    mItemIcon = Game.GetResourceManager().GetIconByKey(mItemIcon, mItemID, IconType.ItemIcon, 8, IconSize.Fine);
                }
            }
            // The icon is reparented to the slot and named BtnIcon, which lets the next fill find
            // it and routes its clicks to the BtnIcon case of DealClickUIButton.
            mItemIcon.transform.parent = mRewardList[i].transform;
            mItemIcon.transform.localPosition = Vector3.zero;
            mItemIcon.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            mItemIcon.name = "BtnIcon";

            //节点内特殊元素赋值
            mRewardList[i].text = mItemID.ToString();
            // The slot label keeps the item ID as text for the click handler but is disabled so
            // the number is not drawn.
            mRewardList[i].enabled = false;

            // Counts of 1 or less hide the quantity badge.
            if (mItemNum > 1)
            {
                mItemIcon.GetComponent<UIIconManager>().quantity.text = "[b]" + mItemNum.ToString();
                mItemIcon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
            }
            else
            {
                mItemIcon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
            }

            // The drag component points at VIPShow's scroll view so a drag that starts on an icon
            // still moves the level list.
            UIDragScrollView mDragScrollView = null;
            mDragScrollView = mItemIcon.GetComponent<UIDragScrollView>();
            if (mDragScrollView == null)
            {
                mDragScrollView = mItemIcon.AddComponent<UIDragScrollView>();
            }
            mDragScrollView.scrollView = VIPShow.transform.parent.GetComponent<UIScrollView>();

            BoxCollider[] mAllBoxes = mItemIcon.gameObject.GetComponentsInChildren<BoxCollider>(true);
            foreach (BoxCollider box in mAllBoxes)
            {
                UIEventListener ButtonListener = UIEventListener.Get(box.gameObject);
                ButtonListener.onClick = DealClickUIButton;
            }
        }

        //设置节点开关
        PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Side3/Move").enabled = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side3/Text1/Text1").drawingDimensions.y > 300;
        // The Move collider is on only when the privilege text's drawn height is over 300; the
        // text is moved back to y 136 so each fill starts from the same place.
        PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side3/Text1/Text1").transform.localPosition = new Vector3(0, 136, 0);
        UILabel mWord = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side3/Text1/Text1");
        mWord.text = "[b]";
        // Each privilege with a positive count whose base entry has Reveal 1 appends its localized
        // template filled with the count; then every VipShow line for this level is appended after
        // the bold tag.
        for (int i = 0; i < mVIPXMLDic[mNowData.Level].Privilege.Count; i++)
        {
            if (mVIPXMLDic[mNowData.Level].Privilege[i].count > 0 && mVIPBaseDic[mVIPXMLDic[mNowData.Level].Privilege[i].id].Reveal == 1)
            {
                string suijidui = Game.GetLanguageByKey(mVIPBaseDic[mVIPXMLDic[mNowData.Level].Privilege[i].id].Value) + "";
                mWord.text += string.Format(suijidui, mVIPXMLDic[mNowData.Level].Privilege[i].count);
            }
        }
        List<VipShow> mShow = new List<VipShow>(DBStore.instance.VipShowDic().Values);
        for (int i = 0; i < mShow.Count; i++)
        {
            if (mShow[i].Level == mNowData.Level)
            {
                mWord.text += string.Format(Game.GetLanguageByKey(mShow[i].Language));
            }
        }

        // Level 0 shows a plain label instead of the level tag.
        if (mNowData.Level > 0)
        {
            mDay.text = string.Format(("[b]Z{0}"), mNowData.Level);
            mDay1.text = null;
        }
        else
        {
            mDay.text = null;
            mDay1.text = Game.GetLanguageByKey("VipUI00000017");
        }

        //树内资源
        for (int i = 0; i < mRewardList2.Count; i++)
        {
            //没有那么多树内资源,break
            if (DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].FreeGiftID].Items.Count - 1 < i)
            {
                break;
            }

            // The Side4 free gift uses the same icon build as the daily slots, but always with the
            // item icon set, and slots past the item count are left as they were rather than
            // hidden.
            int mItemID = DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].FreeGiftID].Items[i].id;
            int mItemNum = DBStore.instance.DropboxDic()[mVIPGiftDic[mNowData.Level].FreeGiftID].Items[i].count;

            bool iconFound = false;
            GameObject mItemIcon = null;
            //设置物品数量
            Transform slot = mRewardList2[i].transform;
            for (int j = 0; j < slot.childCount; j++)
            {
                GameObject child = slot.GetChild(j).gameObject;
                if (child.name == "BtnIcon")
                {
                    mItemIcon = Game.GetResourceManager().GetIconByKey(child, mItemID, IconType.ItemIcon, 8, IconSize.Fine);
                    iconFound = true;
                }
            }
            if (!iconFound)
            {
                mItemIcon = Game.GetResourceManager().GetIconByKey(mItemIcon, mItemID, IconType.ItemIcon, 8, IconSize.Fine);
            }
            //ITEMID
            mItemIcon.transform.parent = mRewardList2[i].transform;
            mItemIcon.transform.localPosition = Vector3.zero;
            mItemIcon.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            mItemIcon.name = "BtnIcon";

            //节点内特殊元素赋值
            mRewardList2[i].text = mItemID.ToString();
            mRewardList2[i].enabled = false;

            if (mItemNum > 1)
            {
                mItemIcon.GetComponent<UIIconManager>().quantity.text = "[b]" + mItemNum.ToString();
                mItemIcon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
            }
            else
            {
                mItemIcon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
            }

            UIDragScrollView mDragScrollView = null;
            mDragScrollView = mItemIcon.GetComponent<UIDragScrollView>();
            if (mDragScrollView == null)
            {
                mDragScrollView = mItemIcon.AddComponent<UIDragScrollView>();
            }
            mDragScrollView.scrollView = VIPShow.transform.parent.GetComponent<UIScrollView>();

            BoxCollider[] mAllBoxes = mItemIcon.gameObject.GetComponentsInChildren<BoxCollider>(true);
            foreach (BoxCollider box in mAllBoxes)
            {
                UIEventListener ButtonListener = UIEventListener.Get(box.gameObject);
                ButtonListener.onClick = DealClickUIButton;
            }

        }

        mLabTip.text = string.Format(Game.GetLanguageByKey("VipUI00000009"));

        // Bundles are shop items in shop 1 that a VipGift points to through its ShopID; each gift
        // adds at most one match.
        Dictionary<int, Shopitem> mDIC = DBStore.instance.ShopitemDic();
        List<Shopitem> mShop = new List<Shopitem>();
        mShop.Clear();

        List<VipGift> vipGifts = new List<VipGift>();
        foreach (VipGift mD in DBStore.instance.VipGiftDic().Values)
        {
            vipGifts.Add(mD);
        }

        for (int i = 0; i < vipGifts.Count; i++)
        {
            foreach (Shopitem mD in mDIC.Values)
            {
                if (mD.ShopID == 1 && vipGifts[i].ShopID == mD.ID)
                {
                    mShop.Add(mD);
                    break;
                }
            }
        }

        // The bundle for this page is the one whose Limit[1] equals the level; if several match,
        // the last one wins. Its ShopItemID is the drop box of contents, and PayValue[1] and
        // CostValue[1] fill the two price labels.
        int mNowA = 0;
        for (int i = 0; i < mShop.Count; i++)
        {
            if (mShop[i].Limit[1] == mNowData.Level)
            {
                mNowA = mShop[i].ShopItemID;

                mPriceA.text = string.Format("[b][FF6400]{0}", mShop[i].PayValue[1]);
                mPriceB.text = string.Format("[b][4E9E12]{0}", mShop[i].CostValue[1]);
            }
        }

        // With no bundle the method returns here, so the Side2 icons and all button states below
        // keep what the reused page last showed.
        if (mNowA == 0)
        {
            Debug.LogWarning("没有找到该物品");
            return;
        }

        UILabel ICon1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Icon1/aa");
        UILabel ICon2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Icon2/aa");
        UILabel ICon3 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Icon3/aa");
        UILabel ICon4 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Side2/Icon4/aa");

        // Side2 bundle slots also get each item's localized name in their "aa" child, coloured by
        // PlayerShopWnd.AddColourWithLabel.
        for (int i = 0; i < mRewardList1.Count; i++)
        {
            UILabel mNameLab = PublicFunction.GetComponentByLocalPath<UILabel>(mRewardList1[i].gameObject, "aa");

            if (DBStore.instance.DropboxDic()[mNowA].Items.Count - 1 < i)
            {
                break;
            }

            int mItemID = DBStore.instance.DropboxDic()[mNowA].Items[i].id;
            int mItemNum = DBStore.instance.DropboxDic()[mNowA].Items[i].count;
            mNameLab.text = string.Format("[b]{0}", Game.GetLanguageByKey(DBStore.instance.ItemDic()[mItemID].ItemName));
            PlayerShopWnd.AddColourWithLabel(mNameLab, mItemID);

            bool iconFound = false;
            GameObject mItemIcon = null;
            //设置物品数量
            Transform slot = mRewardList1[i].transform;
            for (int j = 0; j < slot.childCount; j++)
            {
                GameObject child = slot.GetChild(j).gameObject;
                if (child.name == "BtnIcon")
                {
                    mItemIcon = Game.GetResourceManager().GetIconByKey(child, mItemID, IconType.ItemIcon, 8, IconSize.Fine);
                    iconFound = true;
                }
            }
            if (!iconFound)
            {
                mItemIcon = Game.GetResourceManager().GetIconByKey(mItemIcon, mItemID, IconType.ItemIcon, 8, IconSize.Fine);
            }
            mItemIcon.transform.parent = mRewardList1[i].transform;
            mItemIcon.transform.localPosition = Vector3.zero;
            mItemIcon.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
            mItemIcon.name = "BtnIcon";

            //节点内特殊元素赋值
            mRewardList1[i].text = mItemID.ToString();
            mRewardList1[i].enabled = false;

            if (mItemNum > 1)
            {
                mItemIcon.GetComponent<UIIconManager>().quantity.text = "[b]" + mItemNum.ToString();
                mItemIcon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
            }
            else
            {
                mItemIcon.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
            }

            UIDragScrollView mDragScrollView = null;
            mDragScrollView = mItemIcon.GetComponent<UIDragScrollView>();
            if (mDragScrollView == null)
            {
                mDragScrollView = mItemIcon.AddComponent<UIDragScrollView>();
            }
            mDragScrollView.scrollView = VIPShow.transform.parent.GetComponent<UIScrollView>();

            BoxCollider[] mAllBoxes = mItemIcon.gameObject.GetComponentsInChildren<BoxCollider>(true);
            foreach (BoxCollider box in mAllBoxes)
            {
                UIEventListener ButtonListener = UIEventListener.Get(box.gameObject);
                ButtonListener.onClick = DealClickUIButton;
            }
        }


        //设置按钮可用否


        if (mNowReward == 0)
        {
            // Status 0: the Side4 claim button shows once the player has reached this level,
            // otherwise Side4's Buy1An shows; the Side2 buy button is shown.
            if (mNowVIP >= mNowData.Level)
            {
                mNext3.text = Game.GetLanguageByKey("VipUI00000013"); //领取
                mNextAn5.SetActive(true);
                mNextAn3.SetActive(false);
            }
            else
            {
                mNext3.text = Game.GetLanguageByKey("VipUI00000013"); //领取
                mNextAn5.SetActive(false);
                mNextAn3.SetActive(true);
            }
            mNext.text = Game.GetLanguageByKey("VipUI00000011");
            mNextAn1.SetActive(false);
            mNextAn.SetActive(true);
            mNextAn4.SetActive(false);

        }
        else
        {
            // Any nonzero status first switches Side4 to Buy1An1 with the VipUI00000014 text.
            // Status 3 then returns Side4 to the claim or locked state, as with status 0. Status 1
            // keeps the Side2 buy button, while 2 and 3 swap it for Buy1An. Other nonzero values
            // leave Side2 as it was.
            mNext3.text = Game.GetLanguageByKey("VipUI00000014");
            mNext2.text = string.Format("[CC3D3D]{0}", Game.GetLanguageByKey("VipUI00000014"));

            mNextAn5.SetActive(false);
            mNextAn3.SetActive(false);
            mNextAn4.SetActive(true);
            if (mNowReward == 1)
            {
                mNext.text = Game.GetLanguageByKey("VipUI00000011");
                mNextAn1.SetActive(false);
                mNextAn.SetActive(true);

            }
            else if (mNowReward == 2)
            {
                mNext.text = Game.GetLanguageByKey("VipUI00000012");
                mNextAn1.SetActive(true);
                mNextAn2.SetActive(false);
                mNextAn.SetActive(false);
            }
            else if (mNowReward == 3)
            {
                if (mNowVIP >= mNowData.Level)
                {
                    mNext3.text = Game.GetLanguageByKey("VipUI00000013"); //领取
                    mNextAn5.SetActive(true);
                    mNextAn3.SetActive(false);
                }
                else
                {
                    mNext3.text = Game.GetLanguageByKey("VipUI00000013"); //领取
                    mNextAn5.SetActive(false);
                    mNextAn3.SetActive(true);
                }
                mNextAn4.SetActive(false);
                mNext.text = Game.GetLanguageByKey("VipUI00000012");
                mNextAn1.SetActive(true);
                mNextAn2.SetActive(false);
                mNextAn.SetActive(false);
            }
        }

        // Levels above the player's override the Side2 buttons with Buy1An1, whose label names the
        // level needed.
        if (mNowData.Level <= PlayerVIPWnd.mVIPType)
        {
            mNextAn2.SetActive(false);
        }
        else
        {
            mNextAn2.SetActive(true);
            mNextAn1.SetActive(false);
            mNextAn.SetActive(false);
        }
        mNext1.text = string.Format(Game.GetLanguageByKey("VipUI00000016"), mNowData.Level);

    }

    //滚动特产位置
    void InitDataSoHard(int id, bool iss)
    {
        // Springs VIPShow to id only when iss is true; with false nothing happens.
        if (iss == true)
        {
            VIPShow.SpringList(id);
        }
    }

    /// <summary>
    /// Routes each wired click by the clicked object's name. Several cases read data from the
    /// hierarchy: Buy reads the level from its parent's name, GetDayGift and Buy1 from the
    /// grandparent's name, and BtnIcon and BuyRecharge from the parent's UILabel text. A name that
    /// fails to parse leaves the value at 0.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            // Closing also asks the proxy for the login pay sum and the level gift record of type
            // 2, and runs the pay bill check.
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(700007, 0);

            UIManager uiManager = Game.GetUIManager();
            uiManager.CloseWnd(PlayerVIPWnd.NAME, false);
            VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            _VIPProxy.SendReqLoginPaySum();
            VIPProxy.SendReqLevelGiftRecord(2);
            VIPProxy.VerificationPayBill();
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            int itemID = 0;
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out itemID);
            VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (_VIPProxy != null)
            {
                AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
                _VIPProxy.OpenTipById(itemID);
            }
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
            int vipLevel = 0;
            // Choosing a level springs the list to it.
            int.TryParse(clickBtn.transform.parent.name, out vipLevel);
            ChooseVIP = vipLevel;
            InitDataSoHard(ChooseVIP, true);
        }
        else if (clickBtn.name.Equals("BtnGoToCharge"))//充值
        {
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The recharge panel opens when payment is enabled in VIPProxy or OpenCharge is set;
            // otherwise a tip is shown.
            if (VIPProxy.IsOpenPay || OpenCharge)
            {
                InitDataCase();
                VIPProxy.mPanelRechargeSign = true;
                PanelRecharge.SetActive(true);
                InitDataRecharge();
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("ErrorTestcode000001"));
            }
        }
        else if (clickBtn.name.Equals("BuyRecharge"))///充值角标按钮
        {
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
            // Clicks during the LatterTime cooldown are dropped; Update runs the timing.
            if (LatterTime > 0)
            {
                return;
            }
            LatterTime = 1;
            int num1 = 0;
            // This local num1 hides the field; it holds the mPayList index that InitItemData
            // stored in the slot label.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out num1);

            SanGuo.DB.Pay mNowPayData = mPayList[num1];//获取文本

            //如果点击周卡或VIP,会检测到天数足够,弹提示/////////////
            PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo BaseInfo = _PlayerProxy.playerBaseInfo;
            VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // Type 2 and Type 3 purchases are refused with a tip when the remaining count already
            // exceeds a limit read from role base entries 130 and 224; Int32.Parse throws if that
            // value is not a number. With no status the purchase goes ahead.
            if (mNowPayData.Type == 2)
            {
                if (_VIPProxy.PayStatusDic.ContainsKey((uint)mNowPayData.ID) == true)
                {
                    if (_VIPProxy.PayStatusDic[(uint)mNowPayData.ID].left > Int32.Parse(DBStore.instance.getRoleBase(130).Value))
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("PayCodeDes100001"));
                        return;
                    }
                }
            }
            else if (mNowPayData.Type == 3)
            {
                if (_VIPProxy.PayStatusDic.ContainsKey((uint)mNowPayData.ID) == true)
                {
                    if (_VIPProxy.PayStatusDic[(uint)mNowPayData.ID].left > Int32.Parse(DBStore.instance.getRoleBase(224).Value))
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("PayCodeDes100002"));
                        return;
                    }
                }
            }
            ///////////////////////////////////////////////////////

            WWWForm form = new WWWForm();
            // The order request posts account, server, pay entry ID and channel. The proxy first
            // stores the entry's localized name and ItemID for later use, and the two numbers
            // passed to the net manager are message IDs.
            form.AddField("account", Game.GetSDKProxy().userID);
            form.AddField("serverid", LoginWnd.selectedServer);
            form.AddField("itemid", mNowPayData.ID);
            form.AddField("channel", SDKProxy.GetSDKChannel());

            VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (mVIPProxy != null)
            {
                mVIPProxy.PayBillIdSuccessName = Game.GetLanguageByKey(mNowPayData.NameID);
                mVIPProxy.PayBillIdSuccessId = mNowPayData.ItemID;
            }

            Game.GetNetManager().ReqPostHttpURL(ClientConfig.instance.payNoIDAddress, form.data, 2097159, 2097160);

        }
        else if (clickBtn.name.Equals("BtnGoToVIP"))//VIP
        {
            CaseMove1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            CaseMove2.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            VIPProxy.mPanelRechargeSign = false;
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
            PanelRecharge.SetActive(false);
            // If InitPropsList put off its reset, the list resets from the first index stored
            // then; otherwise it resets at its current position from GetNowSize.
            if (oncebol)
            {
                VIPShow.maxNum = GetMaxVIP();
                VIPShow.Reset(false);
            }
            else
            {
                VIPShow.first = VIPShow.GetNowSize();
                VIPShow.maxNum = GetMaxVIP();
                VIPShow.Reset(false);
                oncebol = false;
            }
        }
        else if (clickBtn.name.Equals("Sprite1"))
        {
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The arrows step one level left or right from ChooseVIP.
            VIPShow.SpringList(ChooseVIP - 1);
        }
        else if (clickBtn.name.Equals("Sprite2"))
        {
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
            VIPShow.SpringList(ChooseVIP + 1);
        }
        //领取当日资源
        else if (clickBtn.name.Equals("GetDayGift"))
        {
            int vipLevel = 0;
            // The daily gift claim sends the level parsed from the grandparent's name and the
            // button's parent object to the proxy.
            int.TryParse(clickBtn.transform.parent.parent.name, out vipLevel);
            VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (_VIPProxy != null)
            {
                AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);
                _VIPProxy.SendGetDayVIPDatas(vipLevel, clickBtn.transform.parent.gameObject);
            }

        }
        //领取每日超值礼包按钮
        else if (clickBtn.name.Equals("Buy1"))
        {
            AudioSource audio = Game.GetAudioManager().PlayUIAudio(1001, 0);

            int num = 0;
            int.TryParse(clickBtn.transform.parent.parent.name, out num);

            UILabel cha = PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label");
            // The label text decides the action: the localized VipUI00000013 text sends a claim
            // for level num, and any other text goes through a purchase.
            if (cha.text == Game.GetLanguageByKey("VipUI00000013"))
            {
                VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                if (_VIPProxy != null)
                {
                    _VIPProxy.SendGetVIPDatas(num, clickBtn.transform.parent.gameObject);
                }
            }
            else
            {
                Dictionary<int, Shopitem> mDIC = DBStore.instance.ShopitemDic();
                List<Shopitem> mShop = new List<Shopitem>();
                mShop.Clear();

                List<VipGift> ddd = new List<VipGift>();
                foreach (VipGift mD in DBStore.instance.VipGiftDic().Values)
                {
                    ddd.Add(mD);
                }

                foreach (Shopitem mD in mDIC.Values)
                {
                    for (int i = 0; i < ddd.Count; i++)
                    {
                        if (mD.ShopID == 1 && ddd[i].ShopID == mD.ID)
                        {
                            mShop.Add(mD);
                            break;
                        }
                    }
                }
                // For a bundle with Limit[1] equal to num and CostValue[0] equal to 1, the diamond
                // balance is checked against CostValue[1]; too few returns with no request,
                // otherwise the diamond use is recorded. The shop request is still sent when no
                // bundle matches.
                for (int i = 0; i < mShop.Count; i++)
                {
                    if (mShop[i].Limit[1] == num && mShop[i].CostValue[0] == 1)
                    {
                        if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, mShop[i].CostValue[1],false))
                        {
                            //补存钱
                            return;
                        }
                        PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        _PlayerProxy.SetDiamondUse(PlayerProxy.DiamondUse.BUY_VIPGIFT, 1, mShop[i].CostValue[1], num);
                        //扣钻石
                    }
                }

                VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                if (_VIPProxy != null)
                {
                    _VIPProxy.SendShopingFrag(num, clickBtn.transform.parent.gameObject);
                }
            }
        }


    }

    /// <summary>
    /// 发起SDK支付第一步
    /// </summary>
    void SendWWWPay()
    {
        // Sends an order request by GET with fixed literal query values and zero message IDs.
        string url = string.Format("http://pay.example/?m=paycenter&c=index&a=createOrder&account={0}&serverid={1}&channel={2}&itemid={3}", "testaccount", "1", "xy", "100001");
        Game.GetNetManager().ReqHttpURL(url, 0, 0);
    }

    /// <summary>
    /// 发起SDK支付第二步
    /// </summary>
    void SendPay(string price, string billNo, string billTitle, string roleId, string zoneId)
    {

        // Passes price, bill number and title to the SDK payment call, with the player's userID
        // and the selected server as the role and zone arguments and empty strings for the last
        // two.
        PlayerProxy _PlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo BaseInfo = _PlayerProxy.playerBaseInfo;
        Game.GetSDKProxy().PayWithAmount(price, billNo, billTitle, BaseInfo.userID.ToString(), LoginWnd.selectedServer.ToString(), "", "");
    }


    /// <summary>
    /// Returns the MD5 of a file's bytes as 32 uppercase hex characters, or an empty string when
    /// the path does not exist.
    /// </summary>
    public static string GenerateFileMD5Upper(string url)
    {
        if (!System.IO.File.Exists(url))
        {
            return "";
        }
        byte[] file = System.IO.File.ReadAllBytes(url);
        if (file == null)
        {
            return "";
        }

        byte[] md5 = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(file);

        return byteArrayToString(md5);
    }

    /// <summary>
    /// Writes two uppercase hex digits per byte in order, so bytes 10 and 255 give "0AFF"; the
    /// builder's starting capacity is only a size hint.
    /// </summary>
    private static string byteArrayToString(byte[] arrInput)
    {
        System.Text.StringBuilder sOutput = new System.Text.StringBuilder(arrInput.Length);
        for (int i = 0; i < arrInput.Length; i++)
        {
            sOutput.Append(arrInput[i].ToString("X2"));
        }

        return sOutput.ToString();
    }

    /// <summary>
    /// Returns the lowercase hex MD5 of the text encoded with Encoding.Default, which varies by
    /// platform, so non-ASCII text can give different hashes on different machines. Bytes 10 and
    /// 255 give "0aff".
    /// </summary>
    public static string MD5Encrypt(string CryptText)
    {
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] data = System.Text.Encoding.Default.GetBytes(CryptText);
        data = md5.ComputeHash(data);

        System.Text.StringBuilder md5Str = new System.Text.StringBuilder();

        foreach (byte b in data)
        {
            md5Str.AppendFormat("{0:x2}", b);
        }

        return md5Str.ToString();
    }

    /// <summary>
    /// Number of VIP levels in the list, from the proxy's VipMaxLevel function value; callers treat
    /// GetMaxVIP() - 1 as the last index. Example: 13 gives indices 0 to 12.
    /// </summary>
    int GetMaxVIP()
    {
        VIPProxy _VIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        return _VIPProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.VipMaxLevel);
    }
}
