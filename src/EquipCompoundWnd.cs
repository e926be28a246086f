/*
 * Shows the compound panel for one mount equipment slot. OnOpen reads a slot index from the open
 * data, passes that slot to the component when it holds equipment, and otherwise hides and closes
 * the window. While open, the window listens for two notifications: when equipment changes it asks
 * the component to redo the compound step, and when the equipment list is refreshed it closes
 * itself.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections;

public class EquipCompoundWnd : BaseWnd
{
    public static string NAME = "EquipCompoundWnd";
    public UI_EquipCompoundWndComponent m_EquipWndCmp;
    /// <summary>
    /// ListNotificationInterests returns this list as it is, so these two IDs decide which
    /// notifications reach HandleNotification.
    /// </summary>
    private List<int> mListNotification = new List<int> { NotificationId.EquipChange, NotificationId.RefreshEquipList };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == NotificationId.EquipChange && WndRootGameobject != null && m_EquipWndCmp != null)
        {
            m_EquipWndCmp.SeverItemCompound();
        }
        if(notification.ID == NotificationId.RefreshEquipList)
        {
            Game.GetUIManager().CloseWnd(NAME, false);
        }
    }

    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);
        m_EquipWndCmp = WndRootGameobject.GetComponent<UI_EquipCompoundWndComponent>();
        if (m_EquipWndCmp != null)
        {
			if (transData != null)
			{
				int itemSlot = 0;
				// TryParse leaves itemSlot at 0 when the open data is not an integer, so for
				// example "abc" selects slot 0.
				int.TryParse(transData.ToString(), out itemSlot);
				MountProxy mountProxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
				if (mountProxy.mountBaseInfo.mountEquip[itemSlot].equip != null)
				{
					WndRootGameobject.SetActive(true);
					m_EquipWndCmp.EquipClick(mountProxy.mountBaseInfo.mountEquip[itemSlot]);
				}
				else 
				{
					WndRootGameobject.SetActive(false);
					Game.GetUIManager().CloseWnd(NAME, false);
				}
			}

        }
        else
        {
            // With no component on the root object, the window stays hidden.
            WndRootGameobject.SetActive(false);
        }
    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (m_EquipWndCmp != null)
            {
                m_EquipWndCmp.RefreshGetItem();
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

}
