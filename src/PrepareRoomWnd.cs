/*
 * Prepare-room window that forwards framework notifications to its component and to that
 * component's chat panel. OnOpen fetches the component from the root object, then shows the root
 * and calls Init only when the component exists. HandleNotification maps each notification ID to a
 * refresh, clear or close call. Most cases check the component for null first, so those cases do
 * nothing until a component has been found.
 */
using System.Collections.Generic;

public class PrepareRoomWnd : BaseWnd
{
    public static string NAME = "PrepareRoomWnd";
    public PrepareRoomWndComponent poWndComp;
    List<int> mListNotification;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        switch (notification.ID)
        {
            case (int)ENotifyType.NoticeIsFood:
                poWndComp.RefreshPrepareItem();
                break;
            case (int)ENotifyType.NoticeStartMatch:
                // A match start closes this window through the UI manager instead of updating the
                // component.
                Game.GetUIManager().CloseWnd(PrepareRoomWnd.NAME, false);
                break;
           
            case (int)ENotifyType.AckIdcatr:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.ClearAllData10();
                    // ClearAllData10 runs before ClearAllData(false) here, the same order the
                    // level-count case uses when GunMain3 is set.
                    poWndComp.ChatWndComponent.ClearAllData(false);
                }
                break;
            case (int)ENotifyType.AddChangLevelCount:
                      if (poWndComp != null)
                {
                    // The chat proxy's GunMain3 flag chooses between ClearAllData10 and
                    // ClearAllData11; either way, ClearAllData(false) runs afterwards.
                    ChatProxy TempChatProxy = this.Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                    
                    if (TempChatProxy.GunMain3)
                    {
                        poWndComp.ChatWndComponent.ClearAllData10();
                    }
                    else
                    {
                        poWndComp.ChatWndComponent.ClearAllData11();
                    }
                    poWndComp.ChatWndComponent.ClearAllData(false);
                }
                break;
            case (int)ENotifyType.NOticeAchieveGnum:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.InitRPGData();
                }
                break;
            case (int)ENotifyType.Gun_Main_Scene_numberModel:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.ClearAllData1(true);
                }
                break;
            case (int)ENotifyType.AckRolesComp:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.AckRolesShowInfo();
                }
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        poWndComp = WndRootGameobject.GetComponent<PrepareRoomWndComponent>();
        if (poWndComp != null)
        {
            // The root is activated only when the component was found; otherwise its active state
            // is left as it was.
            WndRootGameobject.gameObject.SetActive(true);
            poWndComp.Init();
        }
    }
}
