using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Appoint (offices) view: the prestige level and the number of offices on the main panel, the
/// office list on the detail panel and the prestige upgrade panel.
/// </summary>
public class AppointWndComponent : MonoBehaviour
{
    public UILabel prestigeLevel;
    public UILabel officeCount;
    public GameObject detailPanel;
    public GameObject upGradePanel;

    public void RefreshMainPanel()
    {
        HeroOfficeProxy.OfficeData officeData = GetOfficeData();
        if (officeData == null)
            return;
        prestigeLevel.text = officeData.GetProstigeLv.ToString();
        officeCount.text = officeData.OfficBasicList.Count.ToString();
    }

    public void refreshDetailPanel()
    {
        detailPanel.SetActive(GetOfficeData() != null);
    }

    public void RefreshPrestigeUpGradePanel()
    {
        upGradePanel.SetActive(true);
    }

    /// <summary>
    /// The currencies changed: the main panel is drawn again.
    /// </summary>
    public void RefreshVochers()
    {
        RefreshMainPanel();
    }

    private HeroOfficeProxy.OfficeData GetOfficeData()
    {
        HeroOfficeProxy proxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        return proxy.MyOfficeData;
    }
}
