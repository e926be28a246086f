using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Stage window of the campaign: transData is the PVEProxy.ChapterScene to show. Sweeps open
/// their drop windows; chapter, sweep and reset replies redraw the stage.
/// </summary>
public class PVESceneWnd : BaseWnd
{
    public static string NAME = "PVESceneWnd";

    private PVESceneWndComponent mPVESceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)EGameEvent.SGE_ReqPVESweep,
        (int)EGameEvent.SGE_ReqChapterList,
        (int)EGameEvent.SGE_ResetPVEFightCount,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mPVESceneWndComp == null)
            return;

        if (notification.ID == (int)EGameEvent.SGE_ReqPVESweep)
        {
            mPVESceneWndComp.ShowPVESweep((NGAckPVESweepDrop)notification.Body);
        }
        mPVESceneWndComp.UpdateChapterSceneWnd();
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPVESceneWndComp = WndRootGameobject.GetComponent<PVESceneWndComponent>();
        mPVESceneWndComp.Init(Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy);
        mPVESceneWndComp.ShowPVEChapterScenes((PVEProxy.ChapterScene)transData);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The guide presses the battle button of the stage's index-th team.
    /// </summary>
    public void ClickBattleBtn(int index = 0)
    {
        mPVESceneWndComp.ClickBattleBtn(index);
    }

    /// <summary>
    /// The guide sweeps the stage once.
    /// </summary>
    public void ClickBattleSweep()
    {
        mPVESceneWndComp.OnClickOneSweepBtn();
    }
}
