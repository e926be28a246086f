/*
 * Shows a rival's details in the top-arena window. When opened with a TopArenaDetail, the
 * component displays it at once. When opened with nothing, the window stays hidden until
 * notification 56328 reveals it and calls Init, and 56323 refreshes the detail view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class TopPVPRivalWnd : BaseWnd
{

	public TopPVPRivalWndComponent topPVPRivalWndWndComp;
	//56328 对手信息返回, 56323 对手阵容返回
	private List<int> mListNotification = new List<int>() { 56328, 56323 };

    // 这里是类名 用的时候能点出来
    public static string NAME = "TopPVPRivalWnd";


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        // If the root has no such component, the window neither shows data nor wires the close
        // button.
        topPVPRivalWndWndComp = this.WndRootGameobject.GetComponent<TopPVPRivalWndComponent>();
        if (topPVPRivalWndWndComp != null)
        {
            if (transData != null)
            {
                var data = (TopArenaDetail)transData;
                topPVPRivalWndWndComp.ShowDetail(data.data, data.fighttype, data.zoneID);
            }
            else
            {
                this.WndRootGameobject.SetActive(false);
                // The close button is wired only on this path.
                UIEventListener.Get(topPVPRivalWndWndComp.m_closeBtn).onClick=close;
            }
        }
    }

    void close(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        
        Game.GetUIManager().CloseWnd(NAME, false);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Both branches use the component found in OnOpen.
        if (notification.ID == 56328)
        {
            this.WndRootGameobject.SetActive(true);
            topPVPRivalWndWndComp.Init();
        }
        if (notification.ID == 56323)
        {
            topPVPRivalWndWndComp.ShowDetail();
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// The OnOpen payload: the target data plus the fight type and zone id, which are passed to
    /// ShowDetail.
    /// </summary>
    public class TopArenaDetail
    {
        public int fighttype;
        public int zoneID;
        public TopArenaProxy.TopArenaTargetData data = new TopArenaProxy.TopArenaTargetData();
    }
} 
