/*
 * Routes incoming notification IDs to refresh calls on the camp main scene component that OnOpen
 * reads from the window root. The list of interests is fixed when the window is created, and
 * HandleNotification matches it ID by ID after the base handler has run. Every branch checks the
 * component for null, so a notification that comes before OnOpen, or to a root without the
 * component, is ignored.
 */
using System.Collections.Generic;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;

using UnityEngine;

/// <summary>
/// 阵营主界面
/// </summary>
public class PlayerCampMainWnd : BaseWnd
{
    /// <summary>
    /// 窗体名称
    /// </summary>
    public static string NAME = "PlayerCampMainWnd";

    /// <summary>
    /// 是否输出日志
    /// </summary>
    public bool mLogSign;

    /// <summary>
    /// vip条目类型0为玩家个人，1为vip
    /// </summary>
    public static int mVIPType;

    /// <summary>
    /// 主场景组件
    /// </summary>
    private HRSceneCampMainWndComponent mMainSceneWndComp;

    /// <summary>
    /// 界面的通知集合
    /// </summary>
    private List<int> mListNotification = new List<int> { 45574, 50177, 50303, 50178, 25118, 50186, 50188, 50434, 51202 };


    /// <summary>
    /// Returns the field's list itself, so any later change to it also changes the interests
    /// reported here.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }


    /// <summary>
    /// Several IDs share an action: 50303 and 50178 both run InitData, and 50177 and 25118 both run
    /// RefreshGolds. IDs 50186 and 50188 are in the interest list but have empty branches, so only
    /// the base handler reacts to them.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == 45574)
        {
            if (mMainSceneWndComp != null)
            {
                // Passes the fixed arguments 1 and false through as they stand.
                mMainSceneWndComp.OpenBtn1(1, false);
            }
        }
        else if (notification.ID == 50177)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.RefreshGolds();
            }
        }
        else if (notification.ID == 50303)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.InitData();
            }
        }
        else if (notification.ID == 50178)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.InitData();
            }
        }
        else if (notification.ID == 25118)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.RefreshGolds();
            }
        }
        else if (notification.ID == 50186)
        { }
        else if (notification.ID == 50188)
        { }
        else if (notification.ID == 50434)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.OpenWndPlayerCampTurntableWnd();
            }
        }
        else if (notification.ID == 51202)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.RefreshCampThroughItem();
            }
        }
    }


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Stays null if the root has no such component, which the null checks above allow for.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampMainWndComponent>();
    }


    protected override void OnClose()
    {
        base.OnClose();
    }


    /// <summary>
    /// 添加事件监听
    /// </summary>
    private void AddEventListener()
    {


    }
}
