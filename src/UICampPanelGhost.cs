using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;

/// <summary>
/// Phantom (ghost) list of the nation war map: one row per ghost, each row named by its index so
/// the owner's buttons find the ghost. Opening asks for the list once.
/// </summary>
public class UICampPanelGhost : MonoBehaviour
{
    public PUIWrapContent wrap;
    public bool bolHasMove = false;
    public bool bolHasReq = false;
    public List<CampNewBattleGhostData> mCampNewBattleGhostData = new List<CampNewBattleGhostData>();

    public void OpenUICampPanelGhost()
    {
        gameObject.SetActive(true);
        if (!bolHasReq)
        {
            bolHasReq = true;
            PlayerCampNewBattleProxy.SendReqCampNewBattleGhostInfo();
        }
    }

    public void CloseUICampPanelGhost()
    {
        gameObject.SetActive(false);
    }

    public void InitData(List<CampNewBattleGhostData> ghostData, bool resetPosition = true)
    {
        mCampNewBattleGhostData = ghostData;
        PublicFunction.SetPUIWrapContent(wrap, resetPosition, ghostData.Count, 1, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        item.name = index.ToString();
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Team").text = mCampNewBattleGhostData[index].teamid.ToString();
    }
}
