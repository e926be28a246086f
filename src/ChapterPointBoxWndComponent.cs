/*
 * A popup that lists the rewards of either a stage's extra chest (ShowSceneReward) or a star prize
 * box (ShowReward). Each show destroys the old reward icons, builds new ones into the grid and
 * sets the title. It then sets the claim button, the claimed marker and the hint label from the
 * claim state. The claim button asks PVEProxy to open the box id of whichever show ran last.
 * ShowGetRewardAnim flies the shown icons to the bag, marks a prize box PASS and closes the
 * window. A click on the background also closes it.
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;
using CALNEREN.Patterns;


public class ChapterPointBoxWndComponent : MonoBehaviour
{
    public UIGrid gridItemSet;      //奖励item
    public GameObject getBtn;       //领取按钮
    public UILabel getLabel;        //领取按钮字体
    public GameObject hasGetObj;    //已经领取标志
    public UISprite bgSprite;       //窗口背景
    public UILabel titleLabel;      //标题
    public UISprite boxSprite;       //宝箱类型

    public GameObject prizeInfoObj;      //奖励信息
    public GameObject scaleObj;          //缩放

    private PVEProxy.ChapterPrizeBox mBoxInfo;
    private bool isSceneBox = false;
    private PVEProxy.ChapterScene mScene = null;
    private List<IDCount> mRewards;
    /// <summary>
    /// Stored by ShowSceneReward but not read by the code shown here.
    /// </summary>
    private ChapterPointBoxComponent mPointBoxComp = null;

    /// <summary>
    /// Parallel by index to mRewards, so ShowGetRewardAnim can take each reward's on-screen
    /// position from its icon.
    /// </summary>
    private List<GameObject> rewardGameList = new List<GameObject>();
    /// <summary>
    /// The scale every reward icon is given; ShowGetRewardAnim also reads it back as the
    /// animation's start scale.
    /// </summary>
    private Vector3 itemLocalScale = new Vector3(0.6f, 0.6f, 0.6f);
    private void Start()
    {
        // Wired once in Start, so closing works however many times the popup is refilled.
        UIEventListener.Get(bgSprite.gameObject).onClick = this.OnClickCloseBtn;
        
    }

    private void Update()
    {

    }

    public void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Claims by the prize box's DropboxID, or by the scene's ExBox for a scene reward, so mBoxInfo
    /// or mScene must be set through ShowReward or ShowSceneReward before this button is clickable.
    /// </summary>
    public void OnClickGetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Reads mScene for a scene chest and mBoxInfo otherwise, matching the last show call.
        uint boxId = isSceneBox ? (uint)mScene.scene.ExBox : (uint)this.mBoxInfo.box.DropboxID;
        pveProxy.SendOpenChapterBox(boxId);
    }

    /// <summary>
    /// 领取场景奖励后执行动画
    /// </summary>
    public void ShowGetRewardAnim()
    {
        // With no icons the animation is skipped, but the prize box is still marked PASS and the
        // window closed.
        if (rewardGameList.Count > 0)
        {
            if (mBoxInfo != null || mScene != null)
            {
                ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect();
                collect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
                collect.useItemPos = true;
                collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
                collect.playItemScale = false;
                // Indexes beyond the icon list are skipped, and so are ids found in neither the
                // item nor the coin table. For example, rewards [item, unknown, coin] produce two
                // entries, with types 0 and 1.
                for (int i = 0; i < mRewards.Count; ++i)
                {
                    if (i < rewardGameList.Count)
                    {
                        ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
                        IDCount idCnt = mRewards[i];
                        if (DBStore.instance.getItem(idCnt.id) != null)
                        {
                            info.type = 0;
                        }
                        else if (DBStore.instance.getCoin(idCnt.id) != null)
                        {
                            info.type = 1;
                        }
                        else
                        {
                            continue;
                        }

                        info.tid = (uint)idCnt.id;
                        info.count = idCnt.count;
                        info.pos = rewardGameList[i].transform.position;
                        info.localScale = rewardGameList[i].transform.localScale;
                        collect.collects.Add(info);
                    }

                }
                // ShowItemCoinCollectAnim is the notification that ErrorCodeWnd handles with the
                // ItemCoinCollect payload.
                Facade.Instance.SendNotification(NotifyEnum.ShowItemCoinCollectAnim, collect);
            }
        }

        // Only prize boxes carry a local state; a scene chest's state is taken from
        // chapterAndSceneBoxs the next time it is shown.
        if (!isSceneBox && mBoxInfo != null)
            mBoxInfo.openSate = PVEProxy.ChapterPrizeBox.OpenSate.PASS;
        this.gameObject.SetActive(false);
    }

    public void ShowSceneReward(PVEProxy.ChapterScene scene, List<IDCount> rewards, ChapterPointBoxComponent pointBoxComp)
    {
        mScene = scene;
        isSceneBox = true;
        mRewards = rewards;
        mPointBoxComp = pointBoxComp;

        // Children are detached before Destroy because Destroy takes effect only later in the
        // frame, and Reposition would otherwise still lay out the old icons.
        BetterList<Transform> item = gridItemSet.GetChildList();
        foreach (var child in item)
        {
            child.parent = null;
            Destroy(child.gameObject);
        }
        gridItemSet.Reposition();
        rewardGameList.Clear();
        titleLabel.text = Game.GetLanguageByKeyValue("ExboxReward", Game.GetLanguageByKey(mScene.scene.CarbonName));
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Same 0/1/2 rule as ChapterPointBoxComponent.ShowSceneBox: 0 means no stars, 1 means
        // stars with ExBox listed, and 2 means stars without it.
        int prizeBoxState = 0;
        if (scene.curStar != 0)
        {
            if (pveProxy.chapterAndSceneBoxs.Contains((uint)mScene.scene.ExBox))
            {
                prizeBoxState = 1;
            }
            else
            {
                prizeBoxState = 2;
            }

        }

        // With null rewards the grid stays empty and the button, marker and label keep whatever
        // the previous show set.
        if (mRewards != null)
        {
            for (int i = 0; i < mRewards.Count; i++)
            {
                GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
                iconObj.transform.parent = gridItemSet.gameObject.transform;
                iconObj.transform.localPosition = Vector3.zero;
                iconObj.transform.localScale = itemLocalScale;
                iconObj.SetActive(true);
                // Unlike ShowReward, these icons keep their prefab name and get no click handler,
                // so OnClickRewardIcon does not react to them.
                iconObj.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
                iconObj.GetComponent<UIIconManager>().ActiveIconName(false);
                rewardGameList.Add(iconObj);
            }
            gridItemSet.Reposition();

            getLabel.gameObject.SetActive(true);
            // State 2 shows only the claimed marker, state 1 wires and shows the claim button, and
            // state 0 shows the clear-the-stage hint.
            switch (prizeBoxState)
            {
                case 2:

                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(true);
                    getLabel.text = string.Empty;
                    break;
                case 1:
                    UIEventListener.Get(getBtn).onClick = this.OnClickGetBtn;
                    getBtn.gameObject.SetActive(true);
                    hasGetObj.SetActive(false);
                    getLabel.text = string.Empty;
                    break;
                case 0:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(false);
                    getLabel.text = Game.GetLanguageByKey("CustomsPointUI00000015");//需要通关
                    break;
            }
        }
    }
    public void OnClickRewardIcon(GameObject go)
    {
        int tipId = 0;
        // The icon's name holds the item id set in ShowReward; a name that is not a number, or is
        // 0 or less, shows no tip.
        int.TryParse(go.name, out tipId);
        if (tipId > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                vipProxy.OpenTipById(tipId);
            }
        }
    }
    public void ShowReward(int prizeBoxIndex, PVEProxy.ChapterPrizeBox boxInfo)
    {
        if (boxSprite != null)
        {
            // Index 1 gives "Sanguo_UI_BFuben_iconbox1", the same sprite family the chest button
            // uses.
            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox" + prizeBoxIndex.ToString();
        }
        Vector2 winSize = Game.GetUIManager().GetUIRootSize();
        bgSprite.mClipCenterSize = new Vector2(90, 90);
        // Places a 90 by 90 clip region over the chest, 90 units further right for each index.
        // With a 1280 by 720 root and index 2 the centre is (-410, -310).
        bgSprite.mClipCenterPos = new Vector2((-winSize.x / 2) + 140 + (prizeBoxIndex - 1) * 90, (-winSize.y / 2) + 50);
        if (scaleObj != null)
        {
            // Starts the window at 0.2 scale so TweenScale replays the pop-in from its start on
            // every open.
            scaleObj.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            TweenScale tween = scaleObj.GetComponent<TweenScale>();
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.PlayForward();
            }
            // The anchor offset follows the same 90-unit step, so index 3 gives (280, 100).
            scaleObj.GetComponent<UIAnchor>().pixelOffset = new Vector2(100 + (prizeBoxIndex - 1) * 90, 100);
            scaleObj.GetComponent<UIAnchor>().enabled = true;
        }


        this.mBoxInfo = boxInfo;
        isSceneBox = false;
        BetterList<Transform> item = gridItemSet.GetChildList();
        foreach (var child in item)
        {
            child.parent = null;
            Destroy(child.gameObject);
        }
        gridItemSet.Reposition();
        rewardGameList.Clear();
        titleLabel.text = Game.GetLanguageByKeyValue("CustomsPointUI00000100", boxInfo.needStar);

        // With no box data the old icons are cleared but the button, marker and label keep their
        // previous state.
        if (mBoxInfo.box != null)
        {
            mRewards = mBoxInfo.box.Items;

            for (int i = 0; i < mRewards.Count; i++)
            {
                GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);

                iconObj.transform.parent = gridItemSet.gameObject.transform;
                iconObj.transform.localPosition = Vector3.zero;
                iconObj.transform.localScale = itemLocalScale;
                iconObj.SetActive(true);
                iconObj.GetComponent<UIIconManager>().SetIconCount(mRewards[i].count);
                iconObj.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
                iconObj.GetComponent<UIIconManager>().ActiveIconName(false);
                // Naming the icon by its id is what lets OnClickRewardIcon find which tip to open.
                iconObj.name = mRewards[i].id.ToString();
                UIEventListener.Get(iconObj).onClick = this.OnClickRewardIcon;
                rewardGameList.Add(iconObj);

            }
            gridItemSet.Reposition();
            getLabel.gameObject.SetActive(true);
            // PASS shows only the claimed marker, OPEN wires and shows the claim button, and CLOSE
            // shows the clear-the-stage hint.
            switch (mBoxInfo.openSate)
            {
                case PVEProxy.ChapterPrizeBox.OpenSate.PASS:                    
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(true);
                    getLabel.text = string.Empty;
                    break;
                case PVEProxy.ChapterPrizeBox.OpenSate.OPEN:
                    UIEventListener.Get(getBtn).onClick = this.OnClickGetBtn;
                    getBtn.gameObject.SetActive(true);
                    hasGetObj.SetActive(false);
                    getLabel.text = string.Empty;
                    break;
                case PVEProxy.ChapterPrizeBox.OpenSate.CLOSE:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(false);
                    getLabel.text = Game.GetLanguageByKey("CustomsPointUI00000015");//需要通关
                    break;
            }
        }
    }
}
