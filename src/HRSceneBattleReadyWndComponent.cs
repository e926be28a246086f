using CALNEREN.Patterns;
using UnityEngine;

/// <summary>
/// View of the camp battle ready window: what CampProxy.mBattleReady holds for the fight about to
/// start (its tip and text, the guard and the power it recommends, the cost, the tries used of the
/// tries there are, the rewards), and a close button.
/// </summary>
public class HRSceneBattleReadyWndComponent : MonoBehaviour
{
    void Start()
    {
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject).onClick = OnClickClose;
        CampProxy proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        CampProxy.BattleReady ready = proxy != null ? proxy.mBattleReady : null;
        if (ready == null)
        {
            return;
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tips").text = ready.Tips;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Texts").text = ready.Texts;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "GuardName").text = ready.GuardName;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Cost").text = string.Format("[b]{0}", ready.Cost);
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RecommendedCombat").text = string.Format("[b]{0}", ready.RecommendedCombat);
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Num").text = string.Format("[b]{0}/{1}", ready.NowNum, ready.MaxNum);
        PUIWrapContent wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "wrap");
        PublicFunction.SetPUIWrapContent(wrap, true, ready.giftList.Count, PUIWrapContent.ShowType.UpDown, null, delegate(GameObject item, int index)
        {
            PlayerBagTipWnd.ShowGoods(item, ready.giftList[index], 1);
        });
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerBattleReadyWnd.NAME);
    }
}
