/*
 * Shows the reward popup for one limited-recruit box and passes a claim on to the server.
 * ShowReward must run first. It stores the owning window component and fills mRewards with the box
 * rewards plus one hero fragment entry. It then builds one icon per entry, in the same order, into
 * rewardGameList, and sets the box sprite and the claim buttons. OnClickGetBtn sends the claim for
 * the component's clickBoxId, and ShowGetRewardAnim pairs each reward with its icon by index for
 * the collect effect before hiding the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN;
using CALNEREN.Patterns;

public class LimitRecruitBox : MonoBehaviour {

    public UIGrid gridItemSet;
    public GameObject getBtn;
    public GameObject haveGetBtn;
    public GameObject noGetBtn;
    public UISprite bgSprite;
    public UILabel titleLabel;
    public UISprite box;
    List<IDCount> mBoxInfo = new List<IDCount>();
    List<GameObject> rewardGameList = new List<GameObject>();
    Vector3 itemLocalScale = new Vector3(1, 1, 1);
    LimitRecruitWndComponent mlimitComp;
    /// <summary>
    /// Box rewards followed by the fragment entry; entry i belongs to the icon at
    /// rewardGameList[i].
    /// </summary>
    List<IDCount> mRewards = new List<IDCount>();

	// Use this for initialization
	void Start () {
        // Clicking the background sprite closes the popup.
        UIEventListener.Get(bgSprite.gameObject).onClick = OnClickCloseBtn;
	}

    public void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }

    public void OnClickGetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Reads the box id from the window component, so ShowReward must have set mlimitComp
        // before this button can be clicked.
        HeroRecruitProxy.SendReqActiveRecruitReward( mlimitComp.clickBoxId);
    }

    public void ShowGetRewardAnim()
    {
        // With no icons built, no notification is sent, but the popup is still hidden below.
        if (rewardGameList.Count > 0 && null != mBoxInfo)
        {
            ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
            itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            itemCoinCollect.useItemPos = true;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            itemCoinCollect.playItemScale = false;

            for (int i = 0; i < mRewards.Count; i++)
            {
                // Rewards without a matching icon are skipped.
                if (i < rewardGameList.Count)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
                    IDCount reward = mRewards[i];
                    // Type 0 marks an item and type 1 a coin; an id found in neither table is left
                    // out of the collect list.
                    if (null != DBStore.instance.getItem(reward.id))
                    {
                        info.type = 0;
                    }
                    else if (null != DBStore.instance.getCoin(reward.id))
                    {
                        info.type = 1;
                    }
                    else
                        continue;
                    info.tid = (uint)reward.id;
                    info.count = reward.count;
                    // Position and scale are read from the icon built for the same index.
                    info.pos = rewardGameList[i].transform.position;
                    info.localScale = rewardGameList[i].transform.localScale;

                    itemCoinCollect.collects.Add(info);
                }
            }

            Facade.Instance.SendNotification((int)UIEventType.PLAY_ITEMCOLLECT, itemCoinCollect);
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    ///  显示奖励
    /// </summary>
    /// <param name="boxInfo">奖励信息</param>
    /// <param name="heroID">奖励碎片id</param>
    public void ShowReward(List<IDCount> boxInfo, int heroID, LimitRecruitWndComponent limitComp)
    {
        mBoxInfo = boxInfo;
        mlimitComp = limitComp;
        //清除原来的gird
        BetterList<Transform> list = gridItemSet.GetChildList();
        foreach (Transform child in list)
        {
            child.parent = null;
            GameObject.Destroy(child.gameObject);
        }
        gridItemSet.Reposition();
        rewardGameList.Clear();

        // The box id is wrapped in NGUI colour tags and inserted into the localised format string,
        // inside a bold, coloured title.
        titleLabel.text = "[b][4F392C]" + string.Format(Game.GetLanguageByKey("ActiveRecruit1000011"), "[8AFF42]" + mlimitComp.clickBoxId + "[-]");
        mRewards.Clear();
        mRewards.AddRange(mBoxInfo);
        //碎片
        HeroRecruitProxy hp = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        IDCount sd = new IDCount();
        // The count comes from the clicked box's fragtimes and the id is the given hero's
        // fragment; it is appended last, so it becomes the final icon.
        sd.count = (int)mlimitComp.activeReward[mlimitComp.clickBoxIndex].fragtimes;
        sd.id = DBStore.instance.getHero(heroID).Frag;
        mRewards.Add( sd );

        for (int i = 0; i < mRewards.Count; i++)
        {
            // Icons are created in mRewards order so that ShowGetRewardAnim can pair them by
            // index.
            GameObject gameobj = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
            gameobj.transform.parent = gridItemSet.transform;
            gameobj.transform.localPosition = Vector3.zero;
            gameobj.transform.localScale = itemLocalScale;
            gameobj.SetActive(true);
            gameobj.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
            gameobj.GetComponent<UIIconManager>().ActiveIconName(true);
            rewardGameList.Add(gameobj);
        }
        gridItemSet.Reposition();
        // Indices 0 and 1 use iconbox3, 2 and 3 use iconbox2, and any other index uses iconbox1;
        // for example, index 4 shows iconbox1.
        if (mlimitComp.clickBoxIndex == 0 || mlimitComp.clickBoxIndex == 1)
        {
            box.spriteName = "Sanguo_UI_BFuben_iconbox3";
        }
        else if (mlimitComp.clickBoxIndex == 2 || mlimitComp.clickBoxIndex == 3)
        {
            box.spriteName = "Sanguo_UI_BFuben_iconbox2";
        }
        else
        {
            box.spriteName = "Sanguo_UI_BFuben_iconbox1";
        }

        // Status 2 means claimed, 1 claimable and 0 not yet claimable; any other value leaves the
        // three buttons as a previous call set them.
        switch (mlimitComp.activeReward[mlimitComp.clickBoxIndex].status)
        {
            //已领
            case 2:
                getBtn.gameObject.SetActive(false);
                haveGetBtn.SetActive(true);
                noGetBtn.SetActive(false);
                break;
            //可领
            case 1:
                // The click handler is attached only in the claimable case.
                UIEventListener.Get(getBtn).onClick = OnClickGetBtn;
                getBtn.gameObject.SetActive(true);
                haveGetBtn.SetActive(false);
                noGetBtn.SetActive(false);
                break;
            //不可领
            case 0:
                getBtn.gameObject.SetActive(false);
                haveGetBtn.SetActive(false);
                noGetBtn.SetActive(true);
                break;
            default:
                break;
        }
    }
}
