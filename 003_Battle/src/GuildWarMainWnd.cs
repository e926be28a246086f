using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war map window, opened in GuildWarMainScene when the camera has flown in. It draws the
/// cities from LeagueFightProxy.selfInfo and redraws them when the self info or a city owner
/// changes; it also follows the war chat.
/// </summary>
public class GuildWarMainWnd : BaseWnd
{
    public static string NAME = "GuildWarMainWnd";

    private GuildWarMainWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        56066,
        56097,
        NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT_ROLE,
        NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT,
        NotifyConst.NOTIFY_ADD_LG_WAR_CHAT,
        NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT,
        NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT_ROLE,
        NotifyConst.RefreshLegionCampPoint,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
            return;

        UILegionWarCommonPart commonPart = mMainSceneWndComp.mUILegionWarCommonPart;
        switch (notification.ID)
        {
            case 56066://自身信息
            case 56097://城池易主
                mMainSceneWndComp.Init();
                break;
            default:
                commonPart.HandleWarNotification(notification.ID);
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<GuildWarMainWndComponent>();
        LeagueFightProxy leagueFightProxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (leagueFightProxy.selfInfo != null)
        {
            mMainSceneWndComp.Init();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
