using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Appoint (offices) view: the prestige level and the number of opened offices on the main panel;
/// on the detail panel one row an office of the current type (AppointWnd.curType) with its name,
/// level and holder, a button that opens or raises it and one that appoints its strongest fitting
/// hero or dismisses the holder; and the prestige upgrade panel.
/// </summary>
public class AppointWndComponent : MonoBehaviour
{
    public UILabel prestigeLevel;
    public UILabel officeCount;
    public GameObject detailPanel;
    public GameObject upGradePanel;
    /// <summary>
    /// The row the detail panel copies for each office.
    /// </summary>
    public GameObject officeItem;

    private List<GameObject> officeRows = new List<GameObject>();

    public void RefreshMainPanel()
    {
        HeroOfficeProxy.OfficeData officeData = GetOfficeData();
        if (officeData == null)
            return;
        prestigeLevel.text = officeData.GetProstigeLv.ToString();
        officeCount.text = officeData.GetOpenOffice().Count.ToString();
    }

    public void refreshDetailPanel()
    {
        HeroOfficeProxy.OfficeData officeData = GetOfficeData();
        detailPanel.SetActive(officeData != null);
        if (officeData == null)
            return;
        for (int i = 0; i < officeRows.Count; i++)
        {
            Destroy(officeRows[i]);
        }
        officeRows.Clear();
        officeItem.SetActive(false);
        List<HeroOfficeProxy.OfficeData.OfficeBasic> offices = officeData.GetOfficInType(AppointWnd.curType);
        for (int i = 0; i < offices.Count; i++)
        {
            officeRows.Add(ShowOffice(offices[i], i));
        }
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

    private GameObject ShowOffice(HeroOfficeProxy.OfficeData.OfficeBasic office, int index)
    {
        GameObject row = NGUITools.AddChild(detailPanel, officeItem);
        row.name = office.GetOfficID.ToString();
        row.transform.localPosition = officeItem.transform.localPosition + new Vector3(0f, -80f * index, 0f);
        row.SetActive(true);
        PublicFunction.GetComponentByLocalPath<UILabel>(row, "Name").text = Game.GetLanguageByKey(office.GetOfficDB.NameID);
        PublicFunction.GetComponentByLocalPath<UILabel>(row, "Level").text = office.GetOfficLv.ToString();
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero holder = heroProxy.GetRecruitHero((ulong)office.GetOfficHeroId);
        PublicFunction.GetComponentByLocalPath<UILabel>(row, "Hero").text = holder != null ? Game.GetLanguageByKey(holder.NAMEID) : string.Empty;
        int officeID = office.GetOfficID;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(row, "OpenBtn").gameObject).onClick = delegate(GameObject go)
        {
            OpenOffice(officeID);
        };
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(row, "AppointBtn").gameObject).onClick = delegate(GameObject go)
        {
            AppointOffice(officeID);
        };
        return row;
    }

    /// <summary>
    /// Opens the office or raises it a level when the proxy finds its cost held; otherwise shows
    /// where to get the cost.
    /// </summary>
    private void OpenOffice(int officeID)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroOfficeProxy.OfficeData officeData = GetOfficeData();
        HeroOfficeProxy.OfficeData.OfficeBasic office = officeData.GetOfficInOfficId(officeID);
        if (officeData.IsOfficeOpen(officeID))
        {
            AppointWnd.isRefresh = true;
            AppointWnd.isUpGrade = true;
            HeroOfficeProxy.SendReqOfficOpen((uint)officeID, (uint)(office.GetOfficLv + 1));
            return;
        }
        Office next = DBStore.instance.getOfficebyOfficeIDAndLevel(officeID, office.GetOfficLv + 1);
        if (next != null && next.Cost.Count > 0)
        {
            ErrorCodeWnd.ItemAndHeroFragGet(next.Cost[0].id, next.Cost[0].count);
        }
    }

    /// <summary>
    /// Dismisses the holder, or appoints the strongest hero whose job fits an opened office.
    /// </summary>
    private void AppointOffice(int officeID)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroOfficeProxy.OfficeData officeData = GetOfficeData();
        HeroOfficeProxy.OfficeData.OfficeBasic office = officeData.GetOfficInOfficId(officeID);
        if (office.GetOfficHeroId != 0)
        {
            AppointWnd.isRefresh = true;
            HeroOfficeProxy.SendReqOfficPosition(1, (uint)officeID, (uint)office.GetOfficHeroId);
            return;
        }
        List<RecruitHero> heroes = officeData.GetHeroInOfficID(officeID);
        if (heroes.Count > 0)
        {
            AppointWnd.isRefresh = true;
            HeroOfficeProxy.SendReqOfficPosition(0, (uint)officeID, (uint)heroes[0].Uid);
        }
    }

    private HeroOfficeProxy.OfficeData GetOfficeData()
    {
        HeroOfficeProxy proxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        return proxy.MyOfficeData;
    }
}
