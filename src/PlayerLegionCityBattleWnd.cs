/*
 * Sends league war replies either to the inner-city component or to its shared
 * UILegionWarCommonPart. The city-specific ids go to HRSceneLegionCityBattleWndComponent.
 * RES_DEF_TIMES, the war chat ids and the camp point refresh go to the common part. CloseInvoke
 * runs both when an end reply arrives and when the window closes.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war inner city window, opened in LegionWarScene (mode 3) or at the end of the flight into
/// the inner city. Like LeagueCityWnd at the city gate it follows the league fight replies and the
/// war chat.
/// </summary>
public class PlayerLegionCityBattleWnd : BaseWnd
{
    public static string NAME = "PlayerLegionCityBattleWnd";

    private HRSceneLegionCityBattleWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        56072,
        NotifyConst.RES_LF_ATT_MEM_INFO,
        56109,
        56097,
        56123,
        NotifyConst.RES_LF_CHALLENGE_CITY_START,
        NotifyConst.RES_DEF_TIMES,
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

        // The common part is read once and used only by the last two branches.
        UILegionWarCommonPart commonPart = mMainSceneWndComp.mUILegionWarCommonPart;
        switch (notification.ID)
        {
            case 56072://内城信息
                mMainSceneWndComp.InitData1();
                break;
            // Opening a building's panel passes false to InitDataMainScene.
            case NotifyConst.RES_LF_ATT_MEM_INFO://a building's players: its panel opens
                mMainSceneWndComp.InitDataMainScene(false);
                break;
            case 56109://复活
            // The revive reply and the city challenge start both lead to UserAlive.
            case NotifyConst.RES_LF_CHALLENGE_CITY_START:
                mMainSceneWndComp.UserAlive();
                break;
            case 56097:
            case 56123://内城结束
                mMainSceneWndComp.CloseInvoke();
                break;
            case NotifyConst.RES_DEF_TIMES:
                commonPart.InitDataMainScene();
                break;
            // Only ids in the interest list get here, so that list decides which ids
            // HandleWarNotification receives; today they are the chat ids and
            // RefreshLegionCampPoint.
            default:
                commonPart.HandleWarNotification(notification.ID);
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>();
    }

    protected override void OnClose()
    {
        // The guard covers a close before OnOpen found the component; CloseInvoke runs before the
        // base close, however the window is left.
        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.CloseInvoke();
        }
        base.OnClose();
    }
}
