/*
 * Drives the hero equipment window. OnOpen gets the component from the root object and refreshes
 * the hero list, and when the open data starts with mode 1 it passes an equipment id and an actor
 * id to the component. Notifications and OnRefresh keep the window visible and redraw the
 * equipment, and the unload-all-gems notification also closes the gem sub-window. The close button
 * and the background both route to CloseWnd, which plays a sound, closes the window, sends the
 * equipment buff record request and lets the guide system continue.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections;

public class EquipmentWnd : BaseWnd
{
    public static string NAME = "EquipmentWnd";
    public EquipmentSceneWndComponent mEquipWndComp;
    /// <summary>
    /// ListNotificationInterests returns only these two IDs, and HandleNotification compares each
    /// incoming notification's ID against its branches.
    /// </summary>
    private List<int> mListNotification = new List<int> { NotificationId.EquipRefreshEx, NotificationId.EquipUnloadAllGems };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == NotificationId.EquipRefresh)
        {
            HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy proxyEquip = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                }
            }
        }
        else if (notification.ID == NotificationId.EquipRefreshEx)
        {
            HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy proxyEquip = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    // Redraws the equipment list and then the main icon, so both show the changed
                    // equipment.
                    mEquipWndComp.RefreshEquip();
                    mEquipWndComp.mainIcon.Refresh();
                }
            }
        }
        else if (notification.ID == NotificationId.EquipAddGem)
        {
            HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy proxyEquip = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    uint gemId = 0;
                    if (notification.Body != null)
                    {
                        // gemId stays 0 when the body is not an unsigned integer.
                        uint.TryParse(notification.Body.ToString(), out gemId);
                    }
                }
            }
        }
        else if (notification.ID == NotificationId.EquipUnloadAllGems)
        {
            HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy proxyEquip = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    // After all gems are removed, the equipment is redrawn and the gem sub-window
                    // is closed.
                    mEquipWndComp.RefreshEquip();
                    mEquipWndComp.CloseGemWnd();
                }
            }
        }
        else if (notification.ID == NotificationId.EquipAddGemFail)
        {
			HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy proxyEquip = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                }
            }
		}
        // This check sits outside the else-if chain, so it runs whichever branch above matched.
        if (notification.ID == NotificationId.EquipChange && WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (mEquipWndComp != null)
            {
                
            }
        }
    }

#region Interface

    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);
        // The component must be fetched before AddEventListener runs, because that method needs it
        // to wire the close and background clicks.
        mEquipWndComp = WndRootGameobject.GetComponent<EquipmentSceneWndComponent>();
        HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        pxy.RefreshHeroList();
        if (pxy != null)
        {
            WndRootGameobject.SetActive(true);
            if (transData != null)
            {
                // Open data is a comma-separated string of mode, equipment id and actor id. For
                // example, "1,42,3" gives mode 1, equipId 42 and actorid 3 and calls InitEquip,
                // while any other mode only shows the window.
                string[] strParams = transData.ToString().Split(',');
                int enum_num = 0;
                int.TryParse(strParams[0], out enum_num);
                if (enum_num == 1)
                {
                    ulong equipId = 0;
                    int actorid = 0;
                    // Parsed as ulong, the width of the hero uids InitEquip looks up.
                    ulong.TryParse(strParams[1], out equipId);
                    int.TryParse(strParams[2], out actorid);
                    mEquipWndComp.InitEquip(equipId, actorid);
                }
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
        // Listeners are attached on each open, and the assignment replaces any onClick delegate
        // set by an earlier open.
        AddEventListener();
        // Announces that this window has opened, after the click listeners are in place.
        this.SendNotification(NotificationId.EquipmentWnd);
    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        HeroProxy pxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        EquipmentProxy proxyEquip = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        pxy.RefreshHeroList();
        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (mEquipWndComp != null)
            {
                // OnRefresh repeats the hero list refresh from OnOpen before it redraws the
                // equipment.
                mEquipWndComp.RefreshEquip();
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
#endregion
    private void AddEventListener()
    {
        if (mEquipWndComp != null)
        {
            UIEventListener.Get(mEquipWndComp.close).onClick = CloseWnd;
            UIEventListener.Get(mEquipWndComp.bg).onClick = CloseWnd;
        }
    }

    private void CloseWnd(GameObject go)
    {
        // Shared click handler for both the close button and the background, set in
        // AddEventListener.
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
        EquipmentProxy proxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        // After the window closes, the equipment proxy sends its buff record request and the guide
        // proxy is told it may continue.
        proxy.SendReqRecordEquipBuffByKey();

        GuideProxy guideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
        guideProxy.ReadyForGuide();
    }
}
