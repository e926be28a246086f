/*
 * Level-up popup window. On open it reads a bool flag from the transfer data, fills its component
 * with level-up data, and, if the PVE result window is open, tells that window to show its button
 * panel. Closing clears the proxy's refresh flag. If the flag was set, a task window is open and
 * the guide has a pending forced step, closing also fades into a scene load whose end callback
 * returns to the main scene.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class PlayerLvUpWnd : BaseWnd
{
    private PlayerLvUpWndComponent mPlayerLvUpWndComp;
    private bool endCheckGuide;
    private List<int> mListNotification;
    public new static string NAME = "PlayerLvUpWnd";

    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Notification 25119 only re-shows the root object, which OnOpen hides when the root has
        // no PlayerLvUpWndComponent.
        if (notification.ID == 25119 && this.WndRootGameobject != null)
        {
            this.WndRootGameobject.SetActive(true);
        }
    }

    public void OnClosePlayerLvUpWnd(GameObject go)
    {
        PlayerLvUpProxy.IfRefresh = false;
        Game.GetUIManager().CloseWnd(PlayerLvUpWnd.NAME, false);
        // endCheckGuide holds the bool passed to OnOpen; when it is false, closing does nothing
        // beyond the two steps above.
        if (this.endCheckGuide)
        {
            if (Game.GetUIManager().IsWndOpen(TaskWnd.NAME))
            {
                GuideProxy guideProxy = (GuideProxy)base.Facade.RetrieveProxy("GuideProxy");
                // ReadyForGuide is called before topForceGuideStep is read, and the fade-in starts
                // only when that step is non-null.
                guideProxy.ReadyForGuide();
                if (guideProxy.topForceGuideStep != null)
                {
                    PVEProxy pVEProxy = (PVEProxy)base.Facade.RetrieveProxy(PVEProxy.NAME);
                    if (pVEProxy != null)
                    {
                        pVEProxy.pveSceneFromGuide = false;
                    }
                    // The fade-in is given GuideFadeInSceneLoadingEnd as its callback, so the
                    // scene switch waits until the fade-in has ended.
                    base.Facade.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.GuideFadeInSceneLoadingEnd));
                }
            }
        }
    }

    public void GuideFadeInSceneLoadingEnd()
    {
        // Other windows are closed before the scene changes, and the main scene window is opened
        // last on the top layer.
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // transData must be a boxed bool; null or any other type makes this cast throw, so every
        // caller of OpenWnd for this window has to pass one.
        this.endCheckGuide = (bool)transData;
        this.mPlayerLvUpWndComp = this.WndRootGameobject.GetComponent<PlayerLvUpWndComponent>();
        PlayerLvUpProxy playerLvUpProxy = (PlayerLvUpProxy)base.Facade.RetrieveProxy(PlayerLvUpProxy.NAME);
        if (this.mPlayerLvUpWndComp != null)
        {
            this.mPlayerLvUpWndComp.SetPlayerLvUpData();
            this.WndRootGameobject.SetActive(true);
            if (Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME))
            {
                PVEResultWnd pVEResultWnd = (PVEResultWnd)base.Facade.RetrieveMediator(PVEResultWnd.NAME);
                pVEResultWnd.ShowButtonPanel();
            }
        }
        else
        {
            this.WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
