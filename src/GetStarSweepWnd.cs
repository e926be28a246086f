/*
 * Window listing star-sweep icons. OnOpen finds the component on the root, wires its close button
 * and draws the list, and notification 61444 redraws the list once OnOpen has found the component.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
public class GetStarSweepWnd : BaseWnd
{
    private GetStarSweepWndComponent getStarSweepWndComp;
    public static string NAME = "GetStarSweepWnd";
    /// <summary>
    /// Registers 61444 so the icon list is redrawn when it arrives.
    /// </summary>
    private List<int> mListNotification = new List<int> { 61444 };
    public GetStarSweepWnd() : base(GetStarSweepWnd.NAME)
    {
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        this.getStarSweepWndComp = this.WndRootGameobject.GetComponent<GetStarSweepWndComponent>();
        if (this.getStarSweepWndComp != null)
        {
            // The root is hidden while the close handler is attached and shown again just before
            // the list is drawn.
            this.WndRootGameobject.SetActive(false);
            UIEventListener.Get(this.getStarSweepWndComp.m_close).onClick = new UIEventListener.VoidDelegate(this.close);
            this.WndRootGameobject.SetActive(true);
            this.getStarSweepWndComp.ShowIconListGetStar();
        }
    }
    private void close(GameObject obj)
    {
        // Unused assets are unloaded and a garbage collection is forced before the window closes.
        Resources.UnloadUnusedAssets();
        GC.Collect();
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(GetStarSweepWnd.NAME, false);
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Ignored until OnOpen has found the component; a redraw also reactivates the root.
        if (notification.ID == 61444 && this.getStarSweepWndComp != null)
        {
            this.WndRootGameobject.SetActive(true);
            this.getStarSweepWndComp.ShowIconListGetStar();
        }
    }
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }
}
