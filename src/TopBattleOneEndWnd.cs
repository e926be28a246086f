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

    private TopBattleEndInfo mInfo;

    /// <summary>
    /// Shows the round (its caption, as the battle HUD names it) and whether it was won. A tap
    /// closes it and plays the next round; once the fight has ended (its last round, or a jump)
    /// the tap leaves the fight for the top arena.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mInfo = transData as TopBattleEndInfo;
        if (mInfo == null)
        {
            return;
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Round").text =
            Game.GetLanguageByKey(string.Format("BattleHud000{0}", mInfo.curReportIdx));
        PublicFunction.GetComponentByLocalPath<UISprite>(WndRootGameobject, "Result").spriteName =
            mInfo.win ? "Sanguo_UI_Bleitai_win" : "Sanguo_UI_Bleitai_lose";
        UIEventListener.Get(WndRootGameobject).onClick = OnClickClose;
    }

    private void OnClickClose(UnityEngine.GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
        if (mInfo != null && (mInfo.allEnd || Battle.BattleGlobal.FightEnd))
        {
            if (Battle.BattleDataTable.Instance.destoryDelegate != null)
            {
                Battle.BattleDataTable.Instance.destoryDelegate();
            }
            SendNotification(NotiConst.TOP_LOADING_BEGIN_LOADING, new TopLoadingWnd.SceneLoadingFadeInEnd(BackToTopArena));
        }
        else
        {
            Battle.InterCmdCtrl.sInstance.NextRound();
        }
    }

    /// <summary>
    /// Back in the city with the top arena open: its self info, asked again, brings the new rank
    /// and the fight's result window (TopArenaProxy.TopArenaISWin).
    /// </summary>
    private void BackToTopArena()
    {
        Game.GetAudioManager().PlayBackgroundMusic(101);
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
        TopArenaProxy.SendReqTopArenaSelfInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
