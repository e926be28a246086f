/*
 * Arena main window. On open it takes ArenaWndComponent from its root object, binds the close
 * button and requests arena info by notification. It listens for the ids in mListNotification and
 * routes each one to a refresh method on that component. Every route, like ClickFristPK and
 * ClickSetDefenseForm, does nothing while the component is missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class ArenaWnd : BaseWnd
{
    // the component of ArenaWnd contains data in the scene;
    public ArenaWndComponent mArenaWndCmp;

    /// <summary>
    /// Returned by ListNotificationInterests; a case in HandleNotification runs only if its id is
    /// listed here.
    /// </summary>
    private List<int> mListNotification = new List<int>() { (int)NOTICEENUM.RANK_READ, (int)NOTICEENUM.ARENAREPORT_READ,
        (int)NOTICEENUM.ARENARANKS_READ, (int)NOTICEENUM.ARENABATTLE_READ, (int)NOTICEENUM.ARENABATTLELOSE_READ,
        (int)NOTICEENUM.ARENASIXBATTLEREPORT_READ, (int)NOTICEENUM.ARENA_ADDRESS_PROMPT, (int)NOTICEENUM.ARENA_PARK,
        (int)NOTICEENUM.MSG_TEST_EMBATTLE, (int)NOTICEENUM.ARENADEFENSE_INFO };

    // set NAME to window's name;
    public static string NAME = "ArenaWnd";

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mArenaWndCmp = this.WndRootGameobject.GetComponent<ArenaWndComponent>();        // get ArenaWnd Component;

        if (null != mArenaWndCmp)
        {
            // 这里进行关闭按钮的事件绑定
            UIEventListener.Get(mArenaWndCmp.m_close).onClick = delegate(GameObject go) {
                Game.GetAudioManager().PlayUIAudio(700007, 0f);
                Game.GetUIManager().CloseWnd(NAME, false);
                Resources.UnloadUnusedAssets();

				GuideProxy guideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
				guideProxy.ReadyForGuide();
				this.SendNotification((int)Notifies.MSG_GUIDE_OPERATIONCOMPLETION);
            };   
        }

        // Sent last, once mArenaWndCmp is set, so the handlers below can use the component when
        // the reply comes.
        this.SendNotification((int)Notifies.OBSERVER_ARENA_GETINFO);

    }

    /// <summary>
    /// 这个窗口关注的协议消息
    /// </summary>
    /// <returns></returns>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// 对监控的协议进行处理
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == (int)NOTICEENUM.RANK_READ)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckMatchList();
            }
        }
        else if(notification.ID == (int)NOTICEENUM.ARENAREPORT_READ)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckReports();
            }
        }
        else if (notification.ID == (int)NOTICEENUM.ARENARANKS_READ)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckArenaRanks();
            }
        }
        else if (notification.ID == (int)NOTICEENUM.ARENABATTLE_READ)
        {
            // Win and loss replies both lead to HandleAckClickPk.
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckClickPk();
            }
        }
        else if (notification.ID == (int)NOTICEENUM.ARENABATTLELOSE_READ)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckClickPk();
            }
        }
        else if (notification.ID == (int)NOTICEENUM.ARENASIXBATTLEREPORT_READ)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckSeeResult();
            }
        }
		else if (notification.ID == (int)NOTICEENUM.ARENA_ADDRESS_PROMPT)
		{
			if( null != mArenaWndCmp )
			{
				// Refreshes the formation prompt sprite on the opponent list.
				mArenaWndCmp.m_arenaMatch.SetPromptSpr();
			}
		} else if (notification.ID == (int)NOTICEENUM.ARENA_PARK) {
			if( null != mArenaWndCmp )
			{
				// Refreshes the purchase count shown by the component.
				mArenaWndCmp.RefreshPayTimes();
			}
		} else if (notification.ID == (short)NOTICEENUM.MSG_TEST_EMBATTLE) {
           if(null != mArenaWndCmp)
           {
               mArenaWndCmp.RefreshShengwang();
           }
        } else if (notification.ID == (int)NOTICEENUM.ARENADEFENSE_INFO)
        {
            if (mArenaWndCmp != null)
            {
                // Shows the defense info panel on the component.
                mArenaWndCmp.ShowArenaDefend();
            }
        }
    }
    public void ClickFristPK() {
		if( mArenaWndCmp != null )
		{
			mArenaWndCmp.ClickFristPK();
		}
	}
	public void ClickSetDefenseForm()
	{
		if(mArenaWndCmp != null)
		{
			mArenaWndCmp.ClickSetDefenseForm();
		}
	}
}
