/*
 * Shows the top-arena rival list and each rival's details, reading all its data from the
 * TopArenaProxy held by the facade. Awake caches the player's fight type and zone and picks the
 * formation types to ask for, and Init then copies the proxy's targets into rivalList, which feeds
 * the wrap-content rows. A click on a row's challenge button opens the embattle window for that
 * rival. A click elsewhere on a row records the rival and sends a formation request, and
 * ShowDetail later finds the recorded rival in rivalList to fill the detail panel.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class TopPVPRivalWndComponent : MonoBehaviour
{
    public GameObject m_closeBtn;
    public PUIWrapContent m_puiWrap;
    public GameObject m_rivalDetail;
    public GameObject m_item;

    /// <summary>
    /// Filled from the proxy's target dictionary by Init; initItem indexes it directly, so a row
    /// index must stay below its count.
    /// </summary>
    private List<TopArenaProxy.TopArenaTargetData> rivalList = new List<TopArenaProxy.TopArenaTargetData>();
    /// <summary>
    /// Formation types sent with every formation request: five group formations for the super-group
    /// fight type, three for each of the other two types, and none for any other type.
    /// </summary>
    private List<uint> queues;
    private int fighttype;
    /// <summary>
    /// Set by a row click outside the challenge button and read by ShowDetail() to pick which rival
    /// to show.
    /// </summary>
    private uint currentClickID;
    private int zoneID;
    /// <summary>
    /// First rival's user id, or 0 when Init found no rivals, which makes GuideFight do nothing.
    /// </summary>
    private uint guideUserID;

    void Awake()
    {
        TopArenaProxy proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        // Both values come from the proxy's self info at Awake and are not refreshed later.
        fighttype = proxy.TopArenaSelfInfo.byFightType;
        zoneID = proxy.TopArenaSelfInfo.byZoneId;
        queues = new List<uint>();
        switch (fighttype)
        {
            case (int)EFightingType.FIGHTING_TYPE_SUPER_GROUP:
                queues.Add((uint)EFormationType.FORM_GROUP1);
                queues.Add((uint)EFormationType.FORM_GROUP2);
                queues.Add((uint)EFormationType.FORM_GROUP3);
                queues.Add((uint)EFormationType.FORM_GROUP4);
                queues.Add((uint)EFormationType.FORM_GROUP5);
                break;
            case (int)EFightingType.FIGHTING_TYPE_ZHENLONGQIXIANG:
                queues.Add((uint)EFormationType.FORM_ZHENLONGQIXIANG);
                queues.Add((uint)EFormationType.FORM_ZHENLONGQIXIANG_GOD1);
                queues.Add((uint)EFormationType.FORM_ZHENLONGQIXIANG_GOD2);
                break;
            case (int)EFightingType.FIGHTING_TYPE_TENGHUJIAOLONG:
                queues.Add((uint)EFormationType.FORM_TENGHUJIAOLONG);
                queues.Add((uint)EFormationType.FORM_TENGHUJIAOLONG_GOD1);
                queues.Add((uint)EFormationType.FORM_TENGHUJIAOLONG_GOD2);
                break;
        }
    }

    public void Init()
    {
        TopArenaProxy proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        rivalList.Clear();
        // Copies the dictionary's values into rivalList in the dictionary's enumeration order.
        foreach (TopArenaProxy.TopArenaTargetData target in proxy.TargetInfoDic.Values)
        {
            rivalList.Add(target);
        }
        if (rivalList == null || rivalList.Count == 0)
        {
            m_item.SetActive(false);
        }
        else
        {
            m_item.SetActive(true);
        }
        // The first rival in that order becomes the target for GuideFight.
        guideUserID = rivalList.Count > 0 ? rivalList[0].targetInfo.dwUserId : 0u;

        // The first count is capped at 4 while the second stays at 4, so with six rivals only four
        // rows are created, and with three rivals three rows are created.
        if (rivalList.Count > 4)
        {
            PublicFunction.SetPUIWrapContent(m_puiWrap, false, 4, 4, onClickItem, initItem);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(m_puiWrap, false, rivalList.Count, 4, onClickItem, initItem);
        }
    }

    void initItem(GameObject obj, int index)
    {
        obj.GetComponent<TopPVPRivalItem>().InitItem(rivalList[index], index);
    }

    void onClickItem(GameObject obj)
    {
        // The challenge button is a child of the row, so the rival's id comes from the parent's
        // TopPVPRivalItem rather than from obj itself.
        if (obj.name.Contains("Challenge"))
        {
            Game.GetAudioManager().PlayUIAudio(700038, 0);
            uint userid = obj.transform.parent.GetComponent<TopPVPRivalItem>().userid;
            Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, userid, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700038, 0);
            uint userid = obj.GetComponent<TopPVPRivalItem>().userid;
            currentClickID = userid;
            // One request entry for the clicked rival, asking for every formation type in queues.
            List<RoleFormReqForms> list = new List<RoleFormReqForms>();
            RoleFormReqForms info = new RoleFormReqForms();
            info.dwUserId = userid;
            info.vecForms.AddRange(queues);
            list.Add(info);
            TopArenaProxy.SendReqFormsInfoList(56323u, list);
        }
    }

    public void GuideFight()
    {
        if (guideUserID != 0)
        {
            Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, guideUserID, EUILayer.MaxLayer);
        }
    }
    /// <summary>
    /// Shows the panel even when no rival matches currentClickID; in that case InitDetail is not
    /// called and the panel keeps its earlier contents.
    /// </summary>
    public void ShowDetail()
    {
        m_rivalDetail.SetActive(true);
        foreach (TopArenaProxy.TopArenaTargetData item in rivalList)
        {
            if (item.targetInfo.dwUserId == currentClickID)
            {
                m_rivalDetail.GetComponent<TopPVPRivalDetail>().InitDetail(item, fighttype, zoneID);
                // Here the close button uses the detail component's own close handler, unlike the
                // overload below, which closes the whole window.
                UIEventListener.Get(m_rivalDetail.GetComponent<TopPVPRivalDetail>().m_close).onClick = m_rivalDetail.GetComponent<TopPVPRivalDetail>().onClickClose;
                break;
            }
        }
    }

    /// <summary>
    /// The parameters hide the fields of the same names, so the fight type and zone passed in are
    /// used instead of the cached ones.
    /// </summary>
    public void ShowDetail(TopArenaProxy.TopArenaTargetData data, int fighttype, int zoneID)
    {
        m_rivalDetail.GetComponent<TopPVPRivalDetail>().InitDetail(data, fighttype, zoneID);

        // Hides the list's background and panel children so that only the detail view stays
        // visible.
        var bg = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "BG");
        bg.gameObject.SetActive(false);
        var panel = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Panel");
        panel.gameObject.SetActive(false);

        m_rivalDetail.SetActive(true);
        // Closing the detail here closes the whole TopPVPRivalWnd instead of returning to the
        // list.
        UIEventListener.Get(m_rivalDetail.GetComponent<TopPVPRivalDetail>().m_close).onClick = delegate(GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            Game.GetUIManager().CloseWnd(TopPVPRivalWnd.NAME, false);
        };
    }
}
