/*
 * Runs the three-box lottery shown after a battle. Clicks are armed after 1.2 seconds. The first
 * click on any box opens it with the real stamina drop, while the other two boxes show random
 * display items from the matching reward table row. That same click disarms all the boxes, uses up
 * the pending reward on the PVE proxy and arms the background to close the window. Reward icons
 * open an item tip keyed by the item id stored in their object name.
 */
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class BattleLotteryWndComponent : MonoBehaviour {
    //Component
    public UIButton leftItem;
    public UIButton centerItem;
    public UIButton rightItem;
    public UISprite bgSprite;
    public GameObject tipsLabel;
    public GameObject tipsSprite;

    void Start()
    {
        StartCoroutine(RegItemEvent());
        
    }
    IEnumerator RegItemEvent()
    {
        // Boxes stay unclickable for the first 1.2 seconds; the tips appear only once clicking is
        // possible.
        yield return new WaitForSeconds(1.2f);
        if (leftItem != null)
        {
            UIEventListener.Get(leftItem.gameObject).onClick = onClickLeftItem;
        }
        if (centerItem != null)
        {
            UIEventListener.Get(centerItem.gameObject).onClick = onClickCenterItem;
        }
        if (rightItem != null)
        {
            UIEventListener.Get(rightItem.gameObject).onClick = onClickRightItem;
        }
        tipsLabel.SetActive(true);
        tipsSprite.SetActive(true);
    }
    void ShowUserGetReward(GameObject go, int pos)
    {
        // Unhooks every box first so only one pick can happen. A second call would read
        // ntyStaminaReward after it is set to null below.
        UIEventListener.Get(leftItem.gameObject).onClick = null;
        UIEventListener.Get(centerItem.gameObject).onClick = null;
        UIEventListener.Get(rightItem.gameObject).onClick = null;
        tipsLabel.SetActive(false);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        //show stamina item
        if (pveProxy.ntyStaminaReward.drops.Count > 0)
        {
            // Only the first drop is shown. It is placed at the clicked box's position with its
            // count, and its id is written into the object name for OnClickRewardIcon.
            NGTPVEDrop drop = pveProxy.ntyStaminaReward.drops[0];
            GameObject pickedIcon = Game.GetResourceManager().GetIconByKey(null, (int)drop.tid, IconType.ItemIcon, 10, IconSize.Fine);
            pickedIcon.transform.parent = go.transform.parent;
            pickedIcon.transform.localScale = Vector3.one;
            pickedIcon.transform.localPosition = go.transform.localPosition;
            pickedIcon.GetComponent<UIIconManager>().SetIconCount((int)drop.count);
            pickedIcon.name = drop.tid.ToString();
            UIEventListener.Get(pickedIcon).onClick = OnClickRewardIcon;
            go.GetComponent<BattleLotteryItemBoxComponent>().ShowBoxOpen(pickedIcon, true, false);
        }
        //show box item
        Dictionary<int, StaminaReward> rewardTable = DBStore.instance.StaminaRewardDic();
        StaminaReward staminaReward = null;
        // Picks the first row whose level range and lucky range both contain the player's values,
        // inclusive at both ends. Rows with fewer than two bounds in either list are skipped.
        // Example: Level [10,20] and LuckyValue [0,50] match level 15 with lucky 50.
        foreach (StaminaReward reward in rewardTable.Values)
        {
            if (reward.Level.Count > 1 && reward.LuckyValue.Count > 1)
            {
                if (reward.Level[0] <= playerProxy.level && reward.Level[1] >= playerProxy.level && reward.LuckyValue[0] <= pveProxy.ntyStaminaReward.lucky && reward.LuckyValue[1] >= pveProxy.ntyStaminaReward.lucky)
                {
                    staminaReward = reward;break;
                }
            }
        }
        if (staminaReward != null && staminaReward.ShowItemBoxID.Count >= 2)
        {
            // Draws two indexes into ShowItemBoxID, one for each unpicked box.
            List<int> indexList = CommonFunc.RandomList(0, staminaReward.ShowItemBoxID.Count - 1, 2);
            int index = 0;
            for (int i = 0; i < 3; i++)
            {
                if (i != pos)
                {
                    GameObject otherIcon = Game.GetResourceManager().GetIconByKey(null, staminaReward.ShowItemBoxID[indexList[index]].id, IconType.ItemIcon, 10, IconSize.Fine);
                    otherIcon.transform.parent = go.transform.parent;
                    otherIcon.transform.localScale = Vector3.one;
                    GameObject box = null;
                    if (i == 0)
                    {
                        box = leftItem.gameObject;
                    }
                    else if (i == 1)
                    {
                        box = centerItem.gameObject;
                    }
                    else if(i == 2)
                    {
                        box = rightItem.gameObject;
                    }
                    otherIcon.GetComponent<UIIconManager>().SetIconCount(staminaReward.ShowItemBoxID[indexList[index]].count);
                    otherIcon.name = staminaReward.ShowItemBoxID[indexList[index]].id.ToString();
                    UIEventListener.Get(otherIcon).onClick = OnClickRewardIcon;
                    index++;
                    box.GetComponent<BattleLotteryItemBoxComponent>().ShowBoxOpen(otherIcon, false, false);
                }
            }
         }
        // Clears the used reward once all three boxes are filled.
        pveProxy.ntyStaminaReward = null;
        //Enable close wnd
        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite.gameObject).onClick = CloseWnd;
        }
    }

    public void OnClickRewardIcon(GameObject go)
    {
        int tid = 0;
        // A name that does not parse leaves tid at 0, so no tip opens.
        int.TryParse(go.name, out tid);
        if (tid > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                vipProxy.OpenTipById(tid);
            }
        }
    }
    public void onClickLeftItem(GameObject go)
    {
        ShowUserGetReward(go,0);
    }
    public void onClickCenterItem(GameObject go)
    {
        ShowUserGetReward(go, 1);
    }
    public void onClickRightItem(GameObject go)
    {
        ShowUserGetReward(go,2);
    }
    public void CloseWnd(GameObject go)
    {
        // After closing, if the PVE result window is still open, its next-stage button handler
        // runs as if it had been pressed.
        Game.GetUIManager().CloseWnd(BattleLotteryWnd.NAME);
        if (Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME))
        {
            PVEResultWnd wnd = Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd;
            wnd.onClickNextCoustomBtn();
        }
    }
}
