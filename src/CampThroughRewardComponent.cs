using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// A panel of the camp trial window with one button: on the intro panel the button starts the
/// day's trial; on the reward panel it shows the rewards of the current stage (its flop rewards)
/// and claims the clearance reward once the trial is cleared and the reward not yet taken.
/// </summary>
public class CampThroughRewardComponent : MonoBehaviour
{
    public GameObject rewardBtn;
    public GameObject iconPar;

    private const int ICON_INTERVAL = 150;
    private const float ICON_SCALE_TIME = 0.3f;

    private NewCampThroughWndComponent mCampThroughWnd;
    private List<GameObject> mIcons = new List<GameObject>();

    /// <summary>
    /// The intro: the button starts the trial, and the intro is not shown again today.
    /// </summary>
    public void ShowRewardBtn(NewCampThroughWndComponent campThroughWnd)
    {
        mCampThroughWnd = campThroughWnd;
        gameObject.SetActive(true);
        rewardBtn.SetActive(true);
        UIEventListener.Get(rewardBtn).onClick = OnClickStart;
    }

    public void Show(NewCampThroughWndComponent campThroughWnd, NGAckCampThroughInfo info, bool anim)
    {
        mCampThroughWnd = campThroughWnd;
        gameObject.SetActive(true);
        DestroyIcons();

        CampThrough campThrough = DBStore.instance.getCampThrough((int)info.curTollgateID);
        if (campThrough != null)
        {
            int beginX = -(int)((campThrough.FlopReward.Count - 1) / 2f * ICON_INTERVAL);
            for (int i = 0; i < campThrough.FlopReward.Count; i++)
            {
                IDCount reward = campThrough.FlopReward[i];
                GameObject icon = Game.GetResourceManager().GetIconByKey(null, reward.id, IconType.ItemIcon, 30, IconSize.Fine);
                icon.transform.parent = iconPar.transform;
                icon.transform.localPosition = new Vector3(beginX + i * ICON_INTERVAL, 0, 0);
                icon.transform.localScale = Vector3.one;
                icon.GetComponent<UIIconManager>().SetIconQuantity(reward.count.ToString());
                icon.name = reward.id.ToString();
                UIEventListener.Get(icon).onClick = campThroughWnd.OnClickRewardIcon;
                if (anim)
                {
                    icon.transform.localScale = Vector3.zero;
                    TweenScale.Begin(icon, ICON_SCALE_TIME, Vector3.one);
                }
                mIcons.Add(icon);
            }
        }

        bool canGet = info.isClearance != 0 && info.isGetReward == 0;
        rewardBtn.SetActive(canGet);
        UIEventListener.Get(rewardBtn).onClick = OnClickGetReward;
    }

    private void OnClickStart(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerPrefs.SetInt(CampThroughProxy.START_CAMPTHROUGH_KEY, 1);
        gameObject.SetActive(false);
        mCampThroughWnd.StartCampThrough();
    }

    private void OnClickGetReward(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
        proxy.SendReqGetClearanceReward();
        DestroyIcons();
        gameObject.SetActive(false);
    }

    private void DestroyIcons()
    {
        foreach (GameObject icon in mIcons)
        {
            Destroy(icon);
        }
        mIcons.Clear();
    }
}
