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
    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopArenaEmbattleWndComp = WndRootGameobject.GetComponent<TopArenaEmbattleWndComponent>();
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
