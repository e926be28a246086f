using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war record: one row a fight of the war (LeagueFightProxy.fightLogList, asked for before it
/// opens) under "wrap", with its time and what happened; "closeBtn" closes it.
/// </summary>
public class GuildWarRecordWnd : BaseWnd
{
    public static string NAME = "GuildWarRecordWnd";

    private PUIWrapContent mWrap;
    private List<LeagueFightProxy.FightHistoryInfo> mLogs = new List<LeagueFightProxy.FightHistoryInfo>();
    private List<int> mListNotification = new List<int>()
    {
        56099,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == 56099 && mWrap != null)
        {
            ShowRecords();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "wrap");
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "closeBtn").gameObject).onClick = OnClickClose;
        LeagueFightProxy proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (proxy.fightLogList != null)
        {
            ShowRecords();
        }
    }

    private void ShowRecords()
    {
        LeagueFightProxy proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        mLogs = proxy.fightLogList;
        PublicFunction.SetPUIWrapContent(mWrap, true, mLogs.Count, 1, null, InitItem);
    }

    /// <summary>
    /// The record's text is the language row of its type, given the names the record holds.
    /// </summary>
    private void InitItem(GameObject item, int index)
    {
        LeagueFightProxy.FightHistoryInfo log = mLogs[index];
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Time").text = CommonDefine.SeverTimeCDate(log.ctime).ToString("HH:mm");
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Text").text = Game.GetLanguageByKey("GuildBattleRecord" + log.byType, log.strName);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
