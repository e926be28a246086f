/*
 * Window wrapper for a camp-through screen that forwards calls to a NewCampThroughWndComponent on
 * its root object. A scene component passed to ShowCampThrough is stored, so it is shown again
 * when OnOpen runs. HandleNotification reacts to three numeric notification IDs. One shows a
 * card-turn animation with start data from CampThroughProxy, one shows a reset tip and hides the
 * view, and one refreshes the ingot and contribution displays.
 */
using System.Collections.Generic;

public class NewCampThroughWnd : BaseWnd
{
    public new static string NAME = "NewCampThroughWnd";
    private CampThroughSceneComp mCampThroughSceneComp;
	public NewCampThroughWndComponent mCampThroughWndComp;
    /// <summary>
    /// Notifications this window subscribes to; HandleNotification matches them by numeric ID.
    /// </summary>
    private List<int> mListNotification = new List<int>() {
		CampThroughProxy.NOTIFICATION_START_CAMPTHROUGH_S,
		CampThroughProxy.NOTIFTCATION_RESET_C_THROUGH_S,
		(int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO
	};

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public void ShowCampThrough(CampThroughSceneComp campThroughSceneComp)
    {
        mCampThroughSceneComp = campThroughSceneComp;
		if (mCampThroughWndComp != null)
		{
			mCampThroughWndComp.gameObject.SetActive(true);
			// Called with false first and then with true and the scene component, so the component
			// always passes through its hide path before showing.
			mCampThroughWndComp.ShowCampThrough(false, null);
			mCampThroughWndComp.ShowCampThrough(true, campThroughSceneComp);
		}
    }

    public void ShowCampThroughOneLevelInfo(  bool isPass, int totalGuoGong, int guoGongID, NewCampThroughWndComponent.OneLevelCloseCallBack callback)
	{
        if (mCampThroughWndComp!= null)
        {
            mCampThroughWndComp.ShowCampThroughOneLevelInfo(isPass, totalGuoGong, guoGongID, callback);
        }
	}

	public void PlayCardMoveAnimEnd()
	{
		if (mCampThroughWndComp!= null)
		{
			mCampThroughWndComp.PlayCardMoveAnimEnd();
		}
	}

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {


        CampThroughProxy cam = Facade.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
        // Notifications are ignored while the window has no root object.
        if (WndRootGameobject != null)
        {
            //副本开始的协议
            if (notification.ID == 51204)
            {
                SanGuo.Protocol.NGAckStartCampThrough ackInfo = cam.startCampThroughInfo;
                mCampThroughWndComp.ShowCampThrough(false, null);
                mCampThroughWndComp.ShowTurnCardAnim(ackInfo);
            }
			//重置副本
			if (notification.ID == 51208)
			{
                this.SendNotification(NotifyEnum.ShowTextTips, "重置成功！");
				mCampThroughWndComp.ShowCampThrough(false, null);

			}

			//刷新国贡和元宝
			if (notification.ID == 25118)
			{
				mCampThroughWndComp.ShowYuanBaoHave(true);
                mCampThroughWndComp.ShowNationContributeHave(true);
			}

        }
    }



    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

		// The component is fetched again on each open and kept hidden until ShowCampThrough
		// activates it.
		mCampThroughWndComp = this.WndRootGameobject.GetComponent<NewCampThroughWndComponent>();
        mCampThroughWndComp.gameObject.SetActive(false);
		if (mCampThroughSceneComp != null)
		{
			ShowCampThrough (mCampThroughSceneComp);
		}
        Game.GetAudioManager().PlayBackgroundMusic(700024);
    }

    protected override void OnClose()
    {
        base.OnClose();

    }
}
