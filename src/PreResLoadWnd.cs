/*
 * Loading window that shows resource-update progress on a slider and starts the version check by
 * sending a notification when it opens. OnOpen caches the component that holds the slider and
 * label. HandleNotification and the setter methods use that cached component, so they depend on
 * OnOpen having run first. Each of the two registered notifications reveals the slider and writes
 * its matching progress field into it.
 */
using System.Collections.Generic;

public class PreResLoadWnd : BaseWnd
{
    private float RES_UPDATE_PROGRESS;
    private float RES_ATLAS_PROGRESS;
    public static string NAME = "PreResLoadWnd";
    private PreResLoadWndComponent mPreResLoadWndComp;
    /// <summary>
    /// Only these two notification IDs are reported as interests, so HandleNotification reacts to
    /// nothing else.
    /// </summary>
    List<int> mListNotification = new List<int> { (int)ENotifyType.Game_State_Res_Update, (int)ENotifyType.Load_Atlas_Finished };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == (int)ENotifyType.Game_State_Res_Update)
        {
            SetSliderActive(true);
            float sliderValue = RES_UPDATE_PROGRESS;
            mPreResLoadWndComp.slider.value = sliderValue;
        }

        if (notification.ID == (int)ENotifyType.Load_Atlas_Finished)
        {
            SetSliderActive(true);
            float sliderValue = RES_ATLAS_PROGRESS;
            mPreResLoadWndComp.slider.value = sliderValue;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPreResLoadWndComp = WndRootGameobject.GetComponent<PreResLoadWndComponent>();
        SetUpdateDescLabel(string.Empty);

        SendNotification((int)ENotifyType.Game_State_Version_Check);
    }

    public void SetSliderActive(bool active)
    {
        mPreResLoadWndComp.slider.gameObject.SetActive(active);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void SetUpdateDescLabel(string text)
    {
        mPreResLoadWndComp.updateDescLabel.text = text;
    }
}
