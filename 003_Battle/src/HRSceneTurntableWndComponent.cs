using UnityEngine;

/// <summary>
/// Turntable (roulette) view: the award pond, its record, the turn panel and the log, each shown
/// when LegionCheckpointProxy's reply for it has come.
/// </summary>
public class HRSceneTurntableWndComponent : MonoBehaviour
{
    public GameObject awardPond;
    public GameObject awardPondRecord;
    public GameObject turnPanel;
    public GameObject logPanel;

    public void RefreshAwardPond()
    {
        awardPond.SetActive(true);
    }

    public void RetrunAckPanelRecordTurntable()
    {
        awardPondRecord.SetActive(true);
    }

    public void RetrunAckTurnPanelTurntable()
    {
        turnPanel.SetActive(true);
    }

    public void ReturnAckPanelLog()
    {
        logPanel.SetActive(true);
    }
}
