using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Top arena rank list; transData is the zone the caller asked the ranks for. zoneID is the zone
/// whose ranks were asked for last, so the rank reply is shown for it.
/// </summary>
public class TopPVPRankWnd : BaseWnd
{
    public static string NAME = "TopPVPRankWnd";

    public static int zoneID = 0;

    private TopPVPRankWndComponent mTopPVPRankWndComp;
    //56332 排行榜返回, 56321 对手阵容返回
    private List<int> mListNotification = new List<int>() { 56332, 56321 };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mTopPVPRankWndComp == null)
            return;

        if (notification.ID == 56332)
        {
            mTopPVPRankWndComp.Init(zoneID);
        }
        else if (notification.ID == 56321)
        {
            mTopPVPRankWndComp.ShowDetails();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopPVPRankWndComp = WndRootGameobject.GetComponent<TopPVPRankWndComponent>();
        zoneID = (int)transData;
        UIEventListener.Get(mTopPVPRankWndComp.m_closeBtn).onClick = delegate(UnityEngine.GameObject go)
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
