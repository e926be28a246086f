using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Top arena main window. The caller asks for the self info before opening; TopArenaProxy's
/// replies fill the main data, the lineups and the claimable points.
/// </summary>
public class TopArenaMainWnd : BaseWnd
{
    public static string NAME = "TopArenaMainWnd";

    public TopArenaMainWndComponent mTopArenaMainWnd;
    //56322 自身信息, 56324 队伍信息, 56342 领取积分, 56344 购买挑战次数
    private List<int> mListNotification = new List<int>() { 56322, 56324, 56342, 56344 };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mTopArenaMainWnd == null)
            return;

        switch (notification.ID)
        {
            case 56322:
                mTopArenaMainWnd.SetMainTopArenaData();
                break;
            case 56324:
                mTopArenaMainWnd.RefreshEmbattle();
                break;
            case 56342:
            case 56344:
                mTopArenaMainWnd.RefreshHeroCoin();
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopArenaMainWnd = WndRootGameobject.GetComponent<TopArenaMainWndComponent>();
        UIEventListener.Get(mTopArenaMainWnd.close).onClick = delegate(UnityEngine.GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            Game.GetUIManager().CloseWnd(NAME, false);
        };
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
