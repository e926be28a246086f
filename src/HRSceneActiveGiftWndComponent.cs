/*
 * Shows a timed online reward window. Start asks the server for the reward base info, sends every
 * child collider's click to DealClickUIButton and caches the grid, the claim button and two
 * labels. InitPropsList rebuilds the reward icons from the activity record chosen by
 * proxy.nowOnlineRewardD and then calls DoRunTime. DoRunTime either shows the claim button or
 * starts a countdown that Update ticks until server time reaches unGetLastTime plus the record's
 * Time. Clicking the claim button sends the reward request, with a collect animation built from
 * the two parallel lists.
 */
using SanGuo.DB;
using System.Collections.Generic;
using UnityEngine;

public class HRSceneActiveGiftWndComponent : MonoBehaviour
{
    #region Member
    private UIGrid mUIGrid;
    private Transform mBtnGetGift;
    private UILabel mTime;
    private UILabel mLastTime;

    public bool DebugSign = true;


    #endregion

    /// <summary>
    /// Fetched once when the component is constructed and shared by every method below.
    /// </summary>
    VIPProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;

    /// <summary>
    /// Parallel to objlist: index i in both lists describes the same reward, because InitPropsList
    /// fills both in the same loop.
    /// </summary>
    List<IDCount> idcountlist = new List<IDCount>();
    List<GameObject> objlist = new List<GameObject>();

    void Start()
    {
        VIPProxy.SendReqOnlineRewardBaseInfo();
        BoxCollider[] collider = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider item in collider)
        {
            UIEventListener.Get(item.gameObject).onClick = this.DealClickUIButton;
        }

        mUIGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "UISprbgLeft/Grid");
        mBtnGetGift = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprbgLeft/BtnGetGift");

        mTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "UISprbgLeft/Time");
        mLastTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "UISprbgLeft/LastTime");
    }

    /// <summary>
    /// Set only by DoRunTime; while it is true, Update rewrites the countdown each frame. It stays
    /// false until InitPropsList has loaded activeReward, so Update never reads the record before
    /// it exists.
    /// </summary>
    bool StartRunTime = false;
    ActiveReward activeReward = null;

    void Update()
    {
        if (StartRunTime)
        {
            // The reward is claimable once server time reaches the last claim time plus the wait.
            // For example, with a last claim of 1000 and Time 600, the button appears at server
            // time 1600, and at 1500 the label shows 100 seconds left.
            if ((uint)Game.GetTimeManager().serverTime >= proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time)
            {
                DoRunTime(true);
            }
            else
            {
                mTime.text = string.Format(Game.GetLanguageByKey("ActiviteReward00004"), PublicFunction.TransTimeSecondIntToString(proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time - (uint)Game.GetTimeManager().serverTime));
            }
        }
    }


    public void InitPropsList()
    {
        // Old icon cells are detached and destroyed before new ones are made, so repeated calls do
        // not stack icons in the grid.
        idcountlist.Clear();
        foreach (GameObject obj in objlist)
        {
            if (obj != null)
            {
                obj.transform.parent = null;
                Destroy(obj);
            }
        }
        objlist.Clear();
        // Turns the claim button back on after the claim click turned it off.
        mBtnGetGift.GetComponent<BoxCollider>().enabled = true;

        // The number is read as text: digits 0–3, 4–5 and 6–7 become three integers for the
        // format. A value with fewer than eight digits makes Substring throw.
        string nowtime = proxy.mNGAckOnlineRewardBaseInfo.unRemianTimeOutSec.ToString();
        mLastTime.text = string.Format("{0}:{1}", Game.GetLanguageByKey("Lottery1000005"), 
            string.Format(Game.GetLanguageByKey("AdditionalWord32"), int.Parse(nowtime.Substring(0, 4)), int.Parse(nowtime.Substring(4, 2)), int.Parse(nowtime.Substring(6, 2))));


        // Zero means there is no running activity; the window closes after the old icons have
        // already been cleared.
        if (proxy.nowOnlineRewardD == 0)
        {
            Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME, false);
            Debug.LogWarning("该活动已经结束");
            return;
        }

        if (DBStore.instance.ActiveRewardDic().ContainsKey(proxy.nowOnlineRewardD))
        {
            activeReward = DBStore.instance.getActiveReward(proxy.nowOnlineRewardD);

            for (int i = 0; i < activeReward.ItemReward.Count; i++)
            {
                IDCount idcount = new IDCount();
                idcount.id = activeReward.ItemReward[i].id;
                idcount.count = activeReward.ItemReward[i].count;
                idcountlist.Add(idcount);

                GameObject tempObj = SetPic(idcount.id, 20, idcount.count, IconType.ItemIcon);
                objlist.Add(tempObj);
            }

            // Lays out the grid only after all new cells have been parented to it.
            mUIGrid.Reposition();

            if ((uint)Game.GetTimeManager().serverTime >= proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time)
            {
                DoRunTime(true);
            }
            else
            {
                DoRunTime(false);
            }
        }
        else
        {
            Debug.LogWarning("不存在的活动id = proxy.nowOnlineRewardD");
        }
    }

    /// <summary>
    /// true means claimable: the button is shown, the countdown stops and the label is cleared.
    /// false starts the countdown and writes the bare remaining time, which Update then replaces
    /// with the formatted text on the next frame.
    /// </summary>
    void DoRunTime(bool bol)
    {
        StartRunTime = !bol;
        mBtnGetGift.gameObject.SetActive(bol);
        if (bol)
        {
            mTime.text = null;
        }
        else
        {
            mTime.text = PublicFunction.TransTimeSecondIntToString(proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime + activeReward.Time - (uint)Game.GetTimeManager().serverTime);
        }

    }

    /// <summary>
    /// Builds one icon cell from the Icon1 template. If the template has a child named BtnIcon, the
    /// last one found is passed to GetIconByKey; otherwise null is passed. The result is moved into
    /// the grid with the template's scale, renamed BtnIcon so a click opens its tip, and given its
    /// count.
    /// </summary>
    private GameObject SetPic(int id, int ph, int num, IconType icon)
    {

        Transform tr = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "UISprbgLeft/Icon1");
        bool needResetCount = false;
        GameObject cell = null;

        Transform tf = tr.transform;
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

        cell.transform.parent = mUIGrid.transform;
        cell.transform.localPosition = new Vector3(0, 0, 0);
        cell.transform.localScale = tr.transform.localScale;

        cell.name = "BtnIcon";
        cell.gameObject.SetActive(true);
        cell.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(cell.gameObject).onClick = this.DealClickUIButton;
        cell.GetComponent<UIIconManager>().SetIconCount(num);
        return cell;
    }

    #region 按钮响应处理

    // 处理界面按钮点击
    public void DealClickUIButton(GameObject clickBtn)
    {

        // Buttons are told apart only by their GameObject name.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            proxy.OpenTipById(clickBtn.GetComponent<UIIconManager>().tid);
        }

        if (clickBtn.name.Equals("BtnGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700009);


            if (proxy.nowOnlineRewardD == 0)
            {
                Debug.LogWarning("该活动已经结束");
                return;
            }

            ErrorCodeWnd.ItemCoinCollect coinCollect = new ErrorCodeWnd.ItemCoinCollect();

            // Loops over objlist.Count and reads idcountlist at the same index, so it relies on
            // both lists having equal length.
            for (int i = 0; i < objlist.Count; i++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
                info.tid = (uint)idcountlist[i].id;
                info.type = 0;
                info.pos = objlist[i].transform.position;
                info.localScale = new Vector3(0.64f, 0.64f, 0.64f);
                info.count = idcountlist[i].count;
                coinCollect.collects.Add(info);
            }
            coinCollect.useItemPos = true;
            coinCollect.playItemScale = false;
            coinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;

            proxy.SendReqGetOnlineReward((uint)proxy.nowOnlineRewardD, coinCollect);
            // Blocks repeat requests until InitPropsList runs again.
            mBtnGetGift.GetComponent<BoxCollider>().enabled = false;
        }
    }
    #endregion

}
