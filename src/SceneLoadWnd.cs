using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Loading screen shown while a battle scene and its resources load. BattleScene reports the
/// progress (a float from 0 to 1) and closes the window when the fight is ready.
/// </summary>
public class SceneLoadWnd : BaseWnd
{
    public static string NAME = "SceneLoadWnd";
    private SceneLoadWndComponent mSceneLoadWndComp;
    private List<int> mListNotification = new List<int>() { NotiConst.TOP_LOADING_UPDATE_PROGRESS };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == NotiConst.TOP_LOADING_UPDATE_PROGRESS && mSceneLoadWndComp != null)
        {
            mSceneLoadWndComp.slider.value = (float)notification.Body;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mSceneLoadWndComp = WndRootGameobject.GetComponent<SceneLoadWndComponent>();
        mSceneLoadWndComp.slider.value = 0f;
        SetSliderActive(true);
        // This screen covers the loading itself, so a scene fade cover still up is taken down.
        SendNotification(1245187);
    }

    public void SetSliderActive(bool active)
    {
        mSceneLoadWndComp.slider.gameObject.SetActive(active);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
