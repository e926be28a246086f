using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Snowman quiz event, opened from the snowman in the city (MajorCityClick) or by a link
/// (ModuleJumpManager), both of which ask SnowManProxy for the quiz first. It shows what the proxy
/// holds and hands each of its replies to SnowManWndComponent: the quiz, a started question and an
/// answer's result.
/// </summary>
public class SnowManWnd : BaseWnd
{
    public static string NAME = "SnowManWnd";

    private SnowManWndComponent mSnowManWndComp;

    private List<int> mListNotification = new List<int>
    {
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_BASE,
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_START_QUES,
        (int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mSnowManWndComp == null)
        {
            return;
        }
        SnowManProxy proxy = Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_SNOW_BASE)
        {
            mSnowManWndComp.ShowQuiz(proxy);
        }
        else if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_SNOW_START_QUES)
        {
            mSnowManWndComp.ShowQuestion(proxy);
        }
        else if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_SNOW_AWS_QUES)
        {
            mSnowManWndComp.ShowAnswer(proxy);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mSnowManWndComp = WndRootGameobject.GetComponent<SnowManWndComponent>();
        UIEventListener.Get(mSnowManWndComp.closeBtn).onClick = delegate
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(NAME);
        };
        SnowManProxy proxy = Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        if (proxy.SnowBaseInfo != null)
        {
            mSnowManWndComp.ShowQuiz(proxy);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
