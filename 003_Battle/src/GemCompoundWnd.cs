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
    /// Never filled here, so the interest list depends on something outside this class.
    /// </summary>
    private List<int> mListNotification;
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // 46086 redraws using the static gemID, and only while the root exists.
        if (notification.ID == 46086 && this.WndRootGameobject != null)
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
        this.mGemCompoundWndComp = this.WndRootGameobject.GetComponent<UI_GemCompoundWndComponent>();
        if (this.mGemCompoundWndComp != null)
        {
            this.WndRootGameobject.SetActive(true);
            // transData has to convert to Int32, or Convert throws. Without the component the root
            // is just hidden.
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
