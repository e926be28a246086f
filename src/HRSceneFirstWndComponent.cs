/*
 * Shows a first-recharge gift window in one of three stages. Start requests VIP data and sends
 * child collider clicks to DealClickUIButton. From VIPProxy.mOpenAct and the proxy's mIsFirst
 * flags it shows either the Yes1 or the Yes2 panel, or closes the window when no stage applies,
 * and then calls InitPropsList. InitPropsList picks a RoleBase record by the same flags, parses
 * its value into idcountlist through InitIdcountlist, and builds three icon cells with SetPic. The
 * Yes2 click plays the collect animation, sends the gift request for the current stage, sets that
 * stage's flag to -1 locally and closes the window.
 */
using SanGuo.DB;
using System.Collections.Generic;
using UnityEngine;

public class HRSceneFirstWndComponent : MonoBehaviour
{
    #region Member
    private GameObject Yes1;       //领取完之后的显示界面        
    private GameObject Yes2;        //还差多少钱的显示界面

    /// <summary>
    /// 物品1
    /// </summary>
    private UISprite Icon1;
    /// <summary>
    /// 物品2
    /// </summary>
    private UISprite Icon2;
    /// <summary>
    /// 物品3
    /// </summary>
    private UISprite Icon3;
    private UISprite UISprText;

    public bool DebugSign = true;


    #endregion

    /// <summary>
    /// Fetched once when the component is constructed and shared by every method below.
    /// </summary>
    VIPProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

    /// <summary>
    /// Index i here and index i in objlist belong to the same reward slot.
    /// </summary>
    List<IDCount> idcountlist = new List<IDCount>();
    List<GameObject> objlist = new List<GameObject>();

    void Start()
    {
        proxy.SendVIPDatas();
        BoxCollider[] collider = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider item in collider)
        {
            UIEventListener.Get(item.gameObject).onClick = this.DealClickUIButton;
        }

        //获得组件
        Yes1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Yes1").gameObject;

        Yes2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Yes2").gameObject;


        /// 物品1
        Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon1");

        /// 物品2
        Icon2 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon2");

        /// 物品3
        Icon3 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon3");


        //无物品隐藏框
        Icon1.enabled = false;
        // Only the sprite component is switched off. The slot objects stay active, so SetPic can
        // still parent cells under them.
        Icon2.enabled = false;
        Icon3.enabled = false;

        Transform UISprText1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprText1");
        Transform UISprText2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprText2");
        // InitPropsList, called at the end of Start, sets these text nodes again according to the
        // stage.
        UISprText1.gameObject.SetActive(false);
        UISprText2.gameObject.SetActive(true);


        // For each flag, 0 shows Yes1 and 1 shows Yes2. When mOpenAct is not 1, the second stage
        // is checked before the third. For example, mIsFirst2 -1 with mIsFirst3 1 shows Yes2 for
        // the third stage. Any other combination closes the window.
        if (VIPProxy.mOpenAct == 1)
        {
            if (proxy.mIsFirst1 == 0)
            {
                Yes1.SetActive(true);
                Yes2.SetActive(false);
            }
            else if (proxy.mIsFirst1 == 1)
            {
                Yes1.SetActive(false);
                Yes2.SetActive(true);
            }
            else
            {
                Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
            }
        }
        else
        {
            if (proxy.mIsFirst2 == 0)
            {
                Yes1.SetActive(true);
                Yes2.SetActive(false);
            }
            else if (proxy.mIsFirst2 == 1)
            {
                Yes1.SetActive(false);
                Yes2.SetActive(true);
            }
            else if (proxy.mIsFirst3 == 0)
            {
                Yes1.SetActive(true);
                Yes2.SetActive(false);
            }
            else if (proxy.mIsFirst3 == 1)
            {
                Yes1.SetActive(false);
                Yes2.SetActive(true);
            }
            else
            {
                Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
            }
        }
        InitPropsList();

    }

    void Update()
    {
    }



    public void InitPropsList()
    {
        Transform UISprText1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprText1");
        Transform UISprText2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprText2");
        Transform UISprText3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprText3");

        idcountlist.Clear();

        // Each branch shows one of the three text nodes and loads a different record. All three
        // read indexes 0–2 directly, so the record needs at least three id:count entries; with
        // fewer, the indexing throws. Any extra entries are parsed but not shown.
        if (VIPProxy.mOpenAct == 1)
        {

            UISprText1.gameObject.SetActive(false);
            UISprText2.gameObject.SetActive(true);
            UISprText3.gameObject.SetActive(false);

            RoleBase role = DBStore.instance.getRoleBase(133);
            InitIdcountlist(role);

            objlist.Clear();
            objlist.Add(SetPic(Icon1.gameObject, idcountlist[0].id, 20, idcountlist[0].count, IconType.ItemIcon));
            objlist.Add(SetPic(Icon2.gameObject, idcountlist[1].id, 20, idcountlist[1].count, IconType.ItemIcon));
            objlist.Add(SetPic(Icon3.gameObject, idcountlist[2].id, 20, idcountlist[2].count, IconType.ItemIcon));
        }
        else
        {
            // -1 is the value the claim click writes after the second-stage request is sent, so
            // this branch shows third-stage progress.
            if (proxy.mIsFirst2 == -1)
            {
                UISprText1.gameObject.SetActive(false);
                UISprText2.gameObject.SetActive(false);
                UISprText3.gameObject.SetActive(true);

                UILabel scheduleLab = PublicFunction.GetComponentByLocalPath<UILabel>(UISprText3.gameObject, "ScheduleLab");
                UISlider schedule = PublicFunction.GetComponentByLocalPath<UISlider>(UISprText3.gameObject, "Schedule");

                int chargeNum = 1;
                int.TryParse(DBStore.instance.getRoleBase(234).Value, out chargeNum);
                // [b] is NGUI bold markup. For example, mIsFirst3Data 30 with a target of 100
                // gives the label "30/100" and a slider value of 0.3.
                scheduleLab.text = string.Format("[b]{0}/{1}", proxy.mIsFirst3Data, chargeNum);
                schedule.value = (float)proxy.mIsFirst3Data / (float)chargeNum;

                RoleBase role = DBStore.instance.getRoleBase(233);
                InitIdcountlist(role);

                objlist.Clear();
                objlist.Add(SetPic(Icon1.gameObject, idcountlist[0].id, 20, idcountlist[0].count, IconType.ItemIcon));
                objlist.Add(SetPic(Icon2.gameObject, idcountlist[1].id, 20, idcountlist[1].count, IconType.ItemIcon));
                objlist.Add(SetPic(Icon3.gameObject, idcountlist[2].id, 20, idcountlist[2].count, IconType.ItemIcon));
            }
            else
            {
                UISprText1.gameObject.SetActive(true);
                UISprText2.gameObject.SetActive(false);
                UISprText3.gameObject.SetActive(false);

                RoleBase role = DBStore.instance.getRoleBase(134);
                InitIdcountlist(role);

                objlist.Clear();
                objlist.Add(SetPic(Icon1.gameObject, idcountlist[0].id, 20, idcountlist[0].count, IconType.ItemIcon));
                objlist.Add(SetPic(Icon2.gameObject, idcountlist[1].id, 20, idcountlist[1].count, IconType.ItemIcon));
                objlist.Add(SetPic(Icon3.gameObject, idcountlist[2].id, 20, idcountlist[2].count, IconType.ItemIcon));
            }
        }

    }

    /// <summary>
    /// Appends to idcountlist without clearing it, so the caller clears the list first. The value
    /// must be comma-separated id:count pairs of integers; for example, "5:2,7:1" gives ids 5 and 7
    /// with counts 2 and 1. A pair without a colon, or with a non-numeric part, throws.
    /// </summary>
    private void InitIdcountlist(RoleBase data)
    {

        string[] entries = new string[3];
        string[] pair = new string[2];
        char[] commaSeparator = new char[] { ',' };
        char[] colonSeparator = new char[] { ':' };
        entries = data.Value.Split(commaSeparator);
        for (int i = 0; i < entries.Length; i++)
        {
            pair = entries[i].Split(colonSeparator);
            IDCount idcount = new IDCount();
            idcount.id = int.Parse(pair[0]);
            idcount.count = int.Parse(pair[1]);
            idcountlist.Add(idcount);
        }
    }

    /// <summary>
    /// Fills the slot objs. If the slot has a child named BtnIcon, the last one found is passed to
    /// GetIconByKey; otherwise null is passed. The cell is parented to the slot at unit scale,
    /// renamed BtnIcon so a click opens its tip, and given its count. Item data may then shrink the
    /// slot and switch on its star effect.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, int num, IconType icon)
    {
        bool needResetCount = false;
        GameObject cell = null;

        Transform tf = objs.transform;
        for (int i = 0; i < tf.childCount; i++)
        {
            GameObject childObj = tf.GetChild(i).gameObject;
            if (childObj.name == "BtnIcon")
            {
                cell = Game.GetResourceManager().GetIconByKey(childObj, id, icon, ph, IconSize.Fine);
                needResetCount = true;
            }
        }
        if (!needResetCount)
        {
            cell = Game.GetResourceManager().GetIconByKey(cell, id, icon, ph, IconSize.Fine);
        }
        cell.transform.parent = objs.transform;
        cell.transform.localPosition = new Vector3(0, 0, 0);
        cell.transform.localScale = new Vector3(1, 1, 1);

        cell.name = "BtnIcon";
        cell.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(cell.gameObject).onClick = this.DealClickUIButton;
        cell.GetComponent<UIIconManager>().SetIconCount(num);

        if (DBStore.instance.ItemDic().ContainsKey(id))
        {
            if (id == 400338)
            {
                // The 0.7 scale is applied to the slot, not to the cell, and nothing here resets
                // it for later items placed in the same slot.
                cell.transform.parent.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                PublicFunction.GetComponentByLocalPath<Transform>(cell.transform.parent.gameObject, "SG_Eft_UI_UpStar").gameObject.SetActive(true);
            }

            // For these items, ItemPropValue is used as a hero id, and that hero's StartStar sets
            // the number of stars shown on the cell.
            if (DBStore.instance.getItem(id).ItemSave == 7) //标准，武将时，才显示武将星级
            {
                cell.transform.parent.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                PublicFunction.GetComponentByLocalPath<Transform>(cell.transform.parent.gameObject, "SG_Eft_UI_UpStar").gameObject.SetActive(true);

                if (DBStore.instance.HeroDic().ContainsKey(DBStore.instance.getItem(id).ItemPropValue))
                {
                    cell.GetComponent<UIIconManager>().SetStar(DBStore.instance.getHero(DBStore.instance.getItem(id).ItemPropValue).StartStar, false);
                }
                else
                {
                    Debug.LogWarning("HeroDic is not have =" + DBStore.instance.getItem(id).ItemPropValue);
                }
            }
        }

        // Runs even when the id is missing from ItemDic, so the effect shows for this id
        // regardless of item data.
        if (id == 400338) //玉玺时，强制显示5个星星
        {
            PublicFunction.GetComponentByLocalPath<Transform>(cell.transform.parent.gameObject, "SG_Eft_UI_UpStar").gameObject.SetActive(true);
        }
        return cell;
    }

    #region 按钮响应处理

    /// <summary>
    /// 处理界面按钮点击
    /// </summary>
    /// <param name="clickBtn"></param>
    private void DealClickUIButton(GameObject clickBtn)
    {
        // Buttons are told apart only by GameObject name, so a click matches at most one of the
        // checks below.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            proxy.OpenTipById(clickBtn.GetComponent<UIIconManager>().tid);
        }

        if (clickBtn.name.Equals("Yes1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Closes this window first, then opens the VIP window on the MaxLayer layer with
            // mPanelRechargeSign set.
            Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);

            VIPProxy.mPanelRechargeSign = true;

            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }

        if (clickBtn.name.Equals("Yes2"))
        {
            Game.GetAudioManager().PlayUIAudio(700009);
            ErrorCodeWnd.ItemCoinCollect coinCollect = new ErrorCodeWnd.ItemCoinCollect();
            for (int i = 0; i < objlist.Count; i++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
                info.tid = (uint)idcountlist[i].id;
                info.type = 0;
                info.pos = objlist[i].transform.position;
                info.localScale = new Vector3(1f, 1f, 1f);
                info.count = idcountlist[i].count;
                coinCollect.collects.Add(info);
            }
            coinCollect.useItemPos = true;
            coinCollect.playItemScale = false;
            coinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            // The animation notification goes out here, before the request. The same coinCollect
            // object is also passed along with the request.
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowItemCoinCollectAnim, coinCollect);

            // The gift id follows the stage: 1025 when mOpenAct is 1; otherwise 1026 while
            // mIsFirst2 is above 0; otherwise 1027 once the charge target is met. If none of these
            // applies, no request is sent, but the window still closes. Setting the flag to -1
            // locally lets Start skip that stage on the next open without waiting for new data.
            if (VIPProxy.mOpenAct == 1)
            {
                proxy.SendReqGetLevelGift(2, 1025, coinCollect);
                proxy.mIsFirst1 = -1;
            }
            else
            {
                if (proxy.mIsFirst2 > 0)
                {
                    proxy.SendReqGetLevelGift(2, 1026, coinCollect);
                    proxy.mIsFirst2 = -1;
                }
                else if (HasChargeNum())
                {
                    proxy.SendReqGetLevelGift(2, 1027, coinCollect);
                    proxy.mIsFirst3 = -1;
                }
            }
            Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
        }




    }

    //达到充值数
    private bool HasChargeNum()
    {
        // Unlike the TryParse in InitPropsList, int.Parse here throws if record 234's value is not
        // an integer. A count equal to the target counts as reached.
        return proxy.mIsFirst3Data >= int.Parse(DBStore.instance.getRoleBase(234).Value);
    }
    #endregion

}
