using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Offer to keep the stars of the last guild dungeon spot fight: the stars won and a button that
/// saves them for the chosen spot.
/// </summary>
public class UILegionCheckpointSavePanel : MonoBehaviour
{
    public UILabel starsLabel;
    public GameObject saveBtn;
    public GameObject closeBtn;

    public void InitData()
    {
        LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        starsLabel.text = proxy.CommitCommPveBattleData.stars.ToString();
        UIEventListener.Get(saveBtn).onClick = OnClickSave;
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickSave(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        proxy.SendReqSaveSpotStars((uint)proxy.NowChoosId, proxy.CommitCommPveBattleData.stars, null);
        gameObject.SetActive(false);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
