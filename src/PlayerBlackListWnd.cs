/*
 * Window for the blacklist scene that reloads its scene component's data whenever a friend is
 * invited or deleted. OnOpen must run first to fetch HRSceneBlackListWndComponent from the root
 * object, because both notification branches call it without a null check.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerBlackListWnd : BaseWnd
{
    public static string NAME = "PlayerBlackListWnd";

    public bool mLogSign = false;


    private HRSceneBlackListWndComponent mMainSceneWndComp;

    /// <summary>
    /// These are the only IDs returned through ListNotificationInterests, and both of them lead to
    /// the same full reload through InitData.
    /// </summary>
    private List<int> mListNotification = new List<int>
    {
        CommonDefine.INVITE_FRIEND_SUCCESS_NTF,
        CommonDefine.DELETE_FRIEND_SUCCESS_NTF
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == CommonDefine.INVITE_FRIEND_SUCCESS_NTF)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == CommonDefine.DELETE_FRIEND_SUCCESS_NTF)
        {
            mMainSceneWndComp.InitData();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // This is the field's only assignment, so it stays null until the window has opened.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBlackListWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {
    }
}
