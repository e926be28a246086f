using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Turntable (roulette) view. When it starts it asks LegionCheckpointProxy for the wheel and for
/// the log of turns; the one-turn and ten-turn buttons ask for a turn (type 0 or 1). Each part is
/// shown from the proxy once its reply has come: the prize pool, the wheel's slots, the items the
/// last turn gave (one icon a slot hit, with its count) and the number of turns in the log.
/// </summary>
public class HRSceneTurntableWndComponent : MonoBehaviour
{
    public GameObject awardPond;
    public GameObject awardPondRecord;
    public GameObject turnPanel;
    public GameObject logPanel;

    public UILabel awardPondValue;
    public UIGrid slotGrid;
    public GameObject slotItem;
    public UIGrid rewardGrid;
    public UILabel logCount;

    public GameObject oneTurnBtn;
    public GameObject tenTurnBtn;
    public GameObject closeBtn;

    private LegionCheckpointProxy mProxy;

    void Start()
    {
        mProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        slotItem.SetActive(false);
        UIEventListener.Get(oneTurnBtn).onClick = OnClickOneTurn;
        UIEventListener.Get(tenTurnBtn).onClick = OnClickTenTurn;
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
        RefreshAwardPond();
        mProxy.SendReqRouletteBaseInfo();
        mProxy.SendReqRouletteLog();
    }

    /// <summary>
    /// The prize pool that the server last pushed.
    /// </summary>
    public void RefreshAwardPond()
    {
        awardPond.SetActive(true);
        awardPondValue.text = string.Format("[b]{0}", mProxy.mRouletteAwardPondValue);
    }

    /// <summary>
    /// The wheel: one slot a slot id of the base info, in slot order.
    /// </summary>
    public void RetrunAckPanelRecordTurntable()
    {
        awardPondRecord.SetActive(true);
        ClearChildren(slotGrid.transform, slotItem);
        List<uint> slots = new List<uint>(mProxy.mRouletteBaseList.Keys);
        slots.Sort();
        for (int i = 0; i < slots.Count; i++)
        {
            GameObject slot = NGUITools.AddChild(slotGrid.gameObject, slotItem);
            slot.name = slots[i].ToString();
            slot.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(slot, "Label").text = string.Format("[b]{0}", slots[i]);
        }
        slotGrid.Reposition();
    }

    /// <summary>
    /// The items the last turn gave, each under the slot it hit.
    /// </summary>
    public void RetrunAckTurnPanelTurntable()
    {
        turnPanel.SetActive(true);
        ClearChildren(rewardGrid.transform, null);
        for (int i = 0; i < mProxy.mRouletteList.Count; i++)
        {
            PIDCOUNT reward = mProxy.mRouletteList[i];
            GameObject icon = Game.GetResourceManager().GetIconByKey(null, (int)reward.ic.id, IconType.ItemIcon);
            icon.name = reward.slot.ToString();
            icon.transform.parent = rewardGrid.transform;
            icon.transform.localScale = Vector3.one;
            icon.GetComponent<UIIconManager>().SetIconCount((int)reward.ic.count);
        }
        rewardGrid.Reposition();
    }

    public void ReturnAckPanelLog()
    {
        logPanel.SetActive(true);
        logCount.text = Game.GetLanguageByKey("TurntableLog", mProxy.mRouletteLogList.Count);
    }

    private void OnClickOneTurn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mProxy.SendReqRoulette(0);
    }

    private void OnClickTenTurn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mProxy.SendReqRoulette(1);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerTurntableWnd.NAME, false);
    }

    private void ClearChildren(Transform parent, GameObject keep)
    {
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child != keep)
            {
                child.transform.parent = null;
                Destroy(child);
            }
        }
    }
}
