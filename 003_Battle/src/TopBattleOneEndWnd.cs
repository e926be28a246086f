using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Result of one round of a top arena fight; BattleScene opens it with a TopBattleEndInfo.
/// </summary>
public class TopBattleOneEndWnd : BaseWnd
{
    public static string NAME = "TopBattleOneEndWnd";

    /// <summary>
    /// One round's result: its report index, both sides' units, the fight statistics, whether it
    /// was won and whether it was the last round.
    /// </summary>
    public class TopBattleEndInfo
    {
        public int curReportIdx;
        public object curBttleSelfUnits;
        public object curBattleEnemyUnits;
        public Battle.FightStats fightStats;
        public bool win;
        public bool allEnd;
    }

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
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
