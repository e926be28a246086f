/*
 * Window for combining gems. OnOpen converts transData to an int and passes it to
 * ShowGemCompoundData, and later bag changes redraw through RefreshGemData. The root stays hidden
 * when the window's root object lacks the component.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
public class GemCompoundWnd : BaseWnd
{
    public static uint gemID;
    private UI_GemCompoundWndComponent mGemCompoundWndComp;
    public static string NAME = "GemCompoundWnd";
    /// <summary>
    /// The bag change PlayerBagProxy sends once the combined gems reach the bag.
    /// </summary>
    private List<int> mListNotification = new List<int> { (int)EC2GProtocalID.E_BAG_LIST };
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // A bag change redraws using the static gemID, and only while the root exists.
        if (notification.ID == (int)EC2GProtocalID.E_BAG_LIST && this.WndRootGameobject != null)
        {
            this.WndRootGameobject.SetActive(true);
            if (this.mGemCompoundWndComp != null)
            {
                this.mGemCompoundWndComp.RefreshGemData((int)GemCompoundWnd.gemID);
            }
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is fetched again on each open, so HandleNotification uses the latest one.
        this.mGemCompoundWndComp = this.WndRootGameobject.GetComponent<UI_GemCompoundWndComponent>();
        if (this.mGemCompoundWndComp != null)
        {
            this.WndRootGameobject.SetActive(true);
            // Convert.ToInt32 throws on data it cannot convert, such as a non-numeric string, and
            // turns a null transData into 0.
            this.mGemCompoundWndComp.ShowGemCompoundData(Convert.ToInt32(transData));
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
