using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Top arena lineup editor. transData is the enemy's user id for an attack lineup; without it the
/// window edits the guard lineups.
/// </summary>
public class TopArenaEmbattleWnd : BaseWnd
{
    public static string NAME = "TopArenaEmbattleWnd";

    private TopArenaEmbattleWndComponent mTopArenaEmbattleWndComp;
    //56324 队伍信息返回
    private List<int> mListNotification = new List<int>() { 56324 };
    private bool mGuard;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// The guard lineups are the proxy's team info, which the caller asks for as it opens the
    /// window: its reply shows them again.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == 56324 && mGuard && IsOpen() && mTopArenaEmbattleWndComp != null)
        {
            mTopArenaEmbattleWndComp.TopArenaEmbattleData(TopArenaProxy.FightType.one,
                TopArenaEmbattleWndComponent.EmbattleType.Guard);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopArenaEmbattleWndComp = WndRootGameobject.GetComponent<TopArenaEmbattleWndComponent>();
        mGuard = transData == null;
        if (transData != null)
        {
            mTopArenaEmbattleWndComp.TopArenaEmbattleData(TopArenaProxy.FightType.one,
                TopArenaEmbattleWndComponent.EmbattleType.Attack, System.Convert.ToUInt64(transData));
        }
        else
        {
            mTopArenaEmbattleWndComp.TopArenaEmbattleData(TopArenaProxy.FightType.one,
                TopArenaEmbattleWndComponent.EmbattleType.Guard);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
