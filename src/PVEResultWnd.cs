/*
 * Battle result window. It reads a win flag from the open data and has its PVEUIResultWndComponent
 * show the result using PVEProxy. It also forwards the battle-drop notification and button actions
 * to that component, skipping them once OnClose has cleared it.
 */
using System.Collections.Generic;

public class PVEResultWnd : BaseWnd 
{
    public new static string NAME = "PVEResultWnd";

    PVEProxy proxy;
    private List<int> mListNotification = new List<int>(){PVEProxy.NOTIFICATION_BATTLE_DROPINFO_UPDATE};
    public PVEUIResultWndComponent pveUIResultWndComp;
    /// <summary>
    /// 0 means nothing to show; OnClose resets it to 0.
    /// </summary>
    private int mShowType = 0; //1，胜利，2，失败

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        pveUIResultWndComp = WndRootGameobject.GetComponent<PVEUIResultWndComponent>();
        // transData must be a boxed bool; any other type makes this cast throw.
        bool isWin = (bool)transData;
        if (isWin == true)
        {
            mShowType = 1;
        }
        else
        {
            mShowType = 2;
        }
        proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // After the branch above mShowType is always 1 or 2, so only a missing proxy prevents the
        // result from showing.
        if (proxy != null && mShowType !=0)
        {

            if (mShowType == 1)
            {
                pveUIResultWndComp.ShowPVEResult(proxy, true);
            }
            else
            {
                pveUIResultWndComp.ShowPVEResult(proxy, false);
            }
        }

    }

    public void ShowButtonPanel()
    {
        if (pveUIResultWndComp != null)
        {
            pveUIResultWndComp.ShowButtonPanel();
        }
    }

    public void ShowResultWnd(bool win)
    {
    }

    protected override void OnClose()
    {
        base.OnClose();
        mShowType = 0;
        pveUIResultWndComp = null;
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        // Only this ID is acted on; any other notification is ignored.
        if (notification.ID == 46079)
        {
            if (pveUIResultWndComp != null)
            {
                pveUIResultWndComp.NotifyBattleDrop();
            }
        }
    }

    public void onClickNextCoustomBtn()
    {
        if(pveUIResultWndComp != null)
        {
            // Passes null as the clicked object.
            pveUIResultWndComp.OnClickNextCoustomBtn(null);
        }
    }
}
