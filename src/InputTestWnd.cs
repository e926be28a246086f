/*
 * Mediates the input test window. It subscribes to no notifications and only forwards open and
 * close to the base class. InputTestWndComponent closes it by NAME.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class InputTestWnd:BaseWnd {
    private List<int> mListNotification = new List<int>();

    public static string NAME = "InputTestWnd";
    public InputTestWnd() : base(NAME) {
    }

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
    }

    protected override void OnClose() {
        base.OnClose();
    }
}
