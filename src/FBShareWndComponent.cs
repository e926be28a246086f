/*
 * Fills and drives a share-reward window. ShowReward reads share config rows 1, 3 and 4 into the
 * reward list, the title key and the description key. It then sets the buttons from shareStatus,
 * wires the click handlers and rebuilds the reward icons in the grid. ShowGetRewardAnim pairs
 * mRewards with those icons by index to build a collect-animation notification, so it only has
 * data after ShowReward has run. Clicking an icon parses the reward id back from the icon's name
 * to open a tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class FBShareWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject shareBtn;
    public GameObject getBtn;
    public GameObject bgSprite;
    public UIGrid gridItemSet;
    public UILabel hasGetLabel;
    /// <summary>
    /// Icons built by the last ShowReward, in the same order as mRewards; ShowGetRewardAnim reads
    /// their positions and scales.
    /// </summary>
    List<GameObject> rewardGameList = new List<GameObject>();
    private Vector3 itemLocalScale = new Vector3(0.8f, 0.8f, 1f);
    List<IDCount> mRewards = new List<IDCount>();
    private string shareTitle = string.Empty;
    private string shareDes = string.Empty;
    public void ShowGetRewardAnim()
    {
        // No notification is sent when no icons have been built.
        if (rewardGameList.Count > 0)
        {
            ErrorCodeWnd.ItemCoinCollect itemCoinInfo = new ErrorCodeWnd.ItemCoinCollect();
            itemCoinInfo.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            itemCoinInfo.useItemPos = true;
            itemCoinInfo.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            itemCoinInfo.playItemScale = false;
            for (int i = 0; i < mRewards.Count; i++)
            {
                // Keeps the index inside rewardGameList when there are fewer icons than rewards.
                if (i < rewardGameList.Count)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo coinCol = new ErrorCodeWnd.ItemCoinCollectInfo();
                    IDCount item = mRewards[i];
                    // Type 0 marks item rows and type 1 marks coin rows. An id found in neither
                    // table is skipped, so collects can hold fewer entries than mRewards.
                    if (DBStore.instance.getItem(item.id) != null)
                    {
                        coinCol.type = 0;
                    }
                    else if (DBStore.instance.getCoin(item.id) != null)
                    {
                        coinCol.type = 1;
                    }
                    else
                    {
                        continue;
                    }
                    coinCol.tid = (uint)item.id;
                    coinCol.count = item.count;
                    coinCol.pos = rewardGameList[i].transform.position;
                    coinCol.localScale = rewardGameList[i].transform.localScale;
                    itemCoinInfo.collects.Add(coinCol);
                }
            }
            Facade.Instance.SendNotification(NotifyEnum.ShowItemCoinCollectAnim, itemCoinInfo);
        }
    }
    public void ShowReward(NGAckShareInfo shareInfo)
    {
        // Cleared before parsing so that repeated calls do not append rewards twice.
        mRewards.Clear();
        ShareBase share = DBStore.instance.getShareBase(1);
        if (share != null)
        {
            DBStore.StringSplitIDCountListValue(share.Value, mRewards);
        }
        share = DBStore.instance.getShareBase(3);
        if (share != null)
        {
            shareTitle = share.Value;
        }
        share = DBStore.instance.getShareBase(4);
        if (share != null)
        {
            shareDes = share.Value;
        }
        FBShareProxy mFBShare = Facade.Instance.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
        if(hasGetLabel != null)
        {
            hasGetLabel.gameObject.SetActive(false);
        }
        // Status 0 shows only the share button, 1 shows only the get button, and 2 hides both and
        // shows the claimed label. Any other value leaves the buttons as they were.
        if (shareInfo.shareStatus == 0)
        {
            shareBtn.SetActive(true);
            getBtn.SetActive(false);
        }
        if (shareInfo.shareStatus == 1)
        {
            shareBtn.SetActive(false);
            getBtn.SetActive(true);
        }
        if (shareInfo.shareStatus == 2)
        {
            shareBtn.SetActive(false);
            getBtn.SetActive(false);
            if (hasGetLabel != null)
            {
                hasGetLabel.gameObject.SetActive(true);
            }
        }

        // Handlers are reassigned on every call and replace earlier ones. The share report is sent
        // only when the SDK callback reports success.
        UIEventListener.Get(shareBtn).onClick = (go) =>
        {
            PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (mPlayerProxy != null)
            {
                Game.GetSDKProxy().ShowThridShare(mPlayerProxy.playerBaseInfo.name, Game.GetLanguageByKey(shareTitle), Game.GetLanguageByKey(shareDes), (success) =>
                {
                    if (success)
                    {
                        mFBShare.SendReqShareReport();
                    }
                });
            }
        };

        UIEventListener.Get(closeBtn).onClick = (go) =>
        {  
            Game.GetUIManager().CloseWnd(FBShareWnd.NAME, false);
        };

        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite).onClick = (go) =>
            {
                Game.GetUIManager().CloseWnd(FBShareWnd.NAME, false);
            };
        }

        UIEventListener.Get(getBtn).onClick = (go) =>
        {
            mFBShare.SendShareReward();
        };

        //清空已存在的物体
        BetterList<Transform> itemSetChild = gridItemSet.GetChildList();
        foreach (var child in itemSetChild)
        {
            child.parent = null;
            GameObject.Destroy(child.gameObject);
        }
        gridItemSet.Reposition();

        //创建物体
        rewardGameList.Clear();
        for (int i = 0; i < mRewards.Count; i++)
        {
            GameObject gg = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10);
            gg.transform.parent = gridItemSet.transform;
            gg.transform.localPosition = Vector3.zero;
            gg.transform.localScale = itemLocalScale;
            gg.SetActive(true);
            gg.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
            gg.GetComponent<UIIconManager>().ActiveIconName(false);
            // The reward id is stored in the name so that OnClickRewardIcon can recover it.
            gg.name = mRewards[i].id.ToString();
            UIEventListener.Get(gg).onClick = OnClickRewardIcon;
            rewardGameList.Add(gg);
        }
        gridItemSet.Reposition();
    }
    public void OnClickRewardIcon(GameObject go)
    {
        int id = 0;
        // On a failed parse TryParse leaves 0, so names that are not numeric open no tip.
        Int32.TryParse(go.name,out id);
        if (id > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
                vipProxy.OpenTipById(id);
            }
        }
    }
}
