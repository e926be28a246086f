using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Relics view: the chosen relic's strengthen rows (one RelicsStrongItem per property) and the
/// effects played after a strengthen, an upgrade or an activation.
/// </summary>
public class RelicsWndCpmponent : MonoBehaviour
{
    public UILabel relicsLevel;
    public List<RelicsStrongItem> strongItems;
    public GameObject strongEff;
    public GameObject relicsEff;
    public GameObject activateEff;

    private int mCurIndex = 0;

    public void InitRelics()
    {
        mCurIndex = 0;
        RefreshRelics();
    }

    public void RefreshRelics()
    {
        RelicsProxy proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        if (mCurIndex >= proxy.RelicsList.Count)
            return;

        RelicsProxy.RelicsData data = proxy.RelicsList[mCurIndex];
        relicsLevel.text = data.RelicsDB.LevelMax.ToString();
        for (int i = 0; i < strongItems.Count; i++)
        {
            strongItems[i].gameObject.SetActive(i < data.StrengthProList.Count);
            if (i < data.StrengthProList.Count)
            {
                strongItems[i].ShowNameEff(data.StrengthProList[i]);
            }
        }
    }

    /// <summary>
    /// 解锁: asks the server to unlock the relic shown; its reply (62984) plays the activation.
    /// </summary>
    public void MSGUnLock(GameObject go)
    {
        RelicsProxy proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        if (mCurIndex >= proxy.RelicsList.Count)
            return;

        RelicsProxy.SendReqRelicsUnlock((uint)proxy.RelicsList[mCurIndex].RelicsID);
    }

    public void ShowStrongEff()
    {
        PlayEff(strongEff);
    }

    public void ShowRelicsEff()
    {
        PlayEff(relicsEff);
    }

    public void ShowActivate()
    {
        PlayEff(activateEff);
    }

    private void PlayEff(GameObject eff)
    {
        // Re-enabling restarts the effect.
        eff.SetActive(false);
        eff.SetActive(true);
    }
}
