using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// Rules text of a game mode; transData is the CampSys entry. The title and the rules are the
/// language texts "CampInstructionTitle" and "CampInstructionText" followed by that entry.
/// </summary>
public class CampInstructionWnd : BaseWnd
{
    public static string NAME = "CampInstructionWnd";

    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        int sys = transData is int ? (int)transData : 0;
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Title").text = Game.GetLanguageByKey("CampInstructionTitle" + sys);
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Text").text = Game.GetLanguageByKey("CampInstructionText" + sys);
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "CloseBtn").gameObject).onClick = OnClickClose;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }
}
