using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Charge welfare view: whether the welfare is bought (status 1) and for how many days more, and
/// today's reward, taken or to take; the reward button asks for it.
/// </summary>
public class WareFareWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public UILabel state;
    public UILabel leftDays;
    public GameObject rewardBtn;
    public GameObject rewarded;

    void Start()
    {
        UIEventListener.Get(rewardBtn).onClick = OnClickReward;
    }

    public void ShowStatus(PlayerProxy playerProxy)
    {
        NGWareFareStatus status = playerProxy.wareFareStatus;
        bool bought = status.status == 1;
        state.text = Game.GetLanguageByKey(bought ? "WareFareBought" : "WareFareNotBought");
        leftDays.gameObject.SetActive(bought);
        leftDays.text = Game.GetLanguageByKey("WareFareLeftDays", status.leftDays);
        bool taken = status.rewardStatus == (uint)WAREFARE_REWARD_STATUS.WAREFARE_HAVE_REWARD;
        rewardBtn.SetActive(bought && !taken);
        rewarded.SetActive(bought && taken);
    }

    private void OnClickReward(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        rewardBtn.SetActive(false);
        (Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).SendReqWareFareReward();
    }
}
