/*
 * Promotions window that shows its component's promotion view when it opens and on two scene
 * notifications. OnOpen shows the root and calls ShowPromotionsWnd if the root carries the
 * component, and hides the root otherwise. Each handled notification looks the component up again
 * before using it, so it acts on whatever component the root holds at that moment.
 */
using System.Collections.Generic;

public class PromotionsWnd : BaseWnd
{
    public static string NAME = "PromotionsWnd";
    public PromotionsWndComponent mPromtionsWndComp;
    List<int> mListNotification = new List<int> { (int)ENotifyType.Gun_Main_Scene_QihuoModel, (int)ENotifyType.Gun_Main_Scene_DownModel };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        switch (notification.ID)
        {
            // QihuoModel re-shows the whole promotion view, while DownModel below only calls
            // ShowPromotionsData.
            case (int)ENotifyType.Gun_Main_Scene_QihuoModel:
                {
                    mPromtionsWndComp = WndRootGameobject.GetComponent<PromotionsWndComponent>();
                    if (mPromtionsWndComp != null)
                    {
                        mPromtionsWndComp.ShowPromotionsWnd();
                    }
                    break;
                }
            case (int)ENotifyType.Gun_Main_Scene_DownModel:
                {
                    mPromtionsWndComp = WndRootGameobject.GetComponent<PromotionsWndComponent>();
                    if (mPromtionsWndComp != null)
                    {
                        mPromtionsWndComp.ShowPromotionsData();
                    }
                    break;
                }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPromtionsWndComp = WndRootGameobject.GetComponent<PromotionsWndComponent>();
        if (mPromtionsWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            mPromtionsWndComp.ShowPromotionsWnd();
        }
        else
        {
            // Without the component, the window stays hidden instead of showing an empty root.
            WndRootGameobject.SetActive(false);
        }
       
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
