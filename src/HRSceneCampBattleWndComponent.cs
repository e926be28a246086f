using UnityEngine;

/// <summary>
/// Camp brawl view. The CampProxy replies show its panels, and a matched target starts the fight
/// from the report CampProxy keeps.
/// </summary>
public class HRSceneCampBattleWndComponent : MonoBehaviour
{
    public GameObject actRankPanel;
    public GameObject roleRankPanel;
    public GameObject rolePanel;
    public GameObject fightRecordPanel;

    public void InitActRankData()
    {
        actRankPanel.SetActive(true);
    }

    public void InitRoleRankData()
    {
        roleRankPanel.SetActive(true);
    }

    public void InitData()
    {
        gameObject.SetActive(true);
    }

    public void InitRoleData()
    {
        rolePanel.SetActive(true);
    }

    public void InitFightRecord()
    {
        fightRecordPanel.SetActive(true);
    }

    public void IntoBattle()
    {
        BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
        battleScene.EnterPVP(CampProxy.rep, true);
    }

    /// <summary>
    /// The brawl is over: the window closes.
    /// </summary>
    public void Closedd()
    {
        Game.GetUIManager().CloseWnd(PlayerCampBattleWnd.NAME, false);
    }
}
