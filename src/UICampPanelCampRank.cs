using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Camp rank panel of the nation war map. Opening it asks for the ranks; the reply shows one row
/// per ranked entry.
/// </summary>
public class UICampPanelCampRank : MonoBehaviour
{
    public PUIWrapContent wrap;

    private List<CampNewBattleRankData> mRankData = new List<CampNewBattleRankData>();

    public void OpenUICampPanelCampRank()
    {
        gameObject.SetActive(true);
        PlayerCampNewBattleProxy.SendReqCampNewBattleRank();
    }

    public void CloseUICampPanelCampRank()
    {
        gameObject.SetActive(false);
    }

    public void InitData()
    {
        PlayerCampNewBattleProxy proxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
        mRankData = proxy.mCampNewBattleRankData ?? new List<CampNewBattleRankData>();
        PublicFunction.SetPUIWrapContent(wrap, true, mRankData.Count, 1, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Rank").text = (index + 1).ToString();
    }
}
