/*
 * Routes incoming notification IDs to refresh, battle-entry and close calls on the camp battle
 * scene component. OnOpen reads that component from the window root, and every branch of
 * HandleNotification then calls it directly, so notifications are expected only after the window
 * has opened. The base handler always runs before the ID is checked.
 */
using System.Collections.Generic;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;

using UnityEngine;

/// <summary>
/// 阵营大乱斗
/// </summary>
public class PlayerCampBattleWnd : BaseWnd
{
    /// <summary>
    /// 窗体名称
    /// </summary>
    public static string NAME = "PlayerCampBattleWnd";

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
    private HRSceneCampBattleWndComponent mMainSceneWndComp;

    /// <summary>
    /// 界面的通知集合
    /// </summary>
    private List<int> mListNotification;


    /// <summary>
    /// Returns the list instance held in mListNotification, not a copy.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }


    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // One else-if chain, so at most one branch runs per notification; an ID that matches
        // nothing gets only the base handling.
        if (notification.ID == 50186)
        {
            mMainSceneWndComp.InitActRankData();
        }
        else if (notification.ID == 50188)
        {
            mMainSceneWndComp.InitRoleRankData();
        }
        else if (notification.ID == 51458)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == 51460)
        {
            mMainSceneWndComp.InitRoleData();
        }
        else if (notification.ID == 51462)
        {
            mMainSceneWndComp.IntoBattle();
        }
        else if (notification.ID == 51464)
        {
            // IDs 51464 and 51465 both reload the fight record in the same way.
            mMainSceneWndComp.InitFightRecord();
        }
        else if (notification.ID == 51465)
        {
            mMainSceneWndComp.InitFightRecord();
        }
        else if (notification.ID == 50303)    //退出窗口
        {
            mMainSceneWndComp.Closedd();
        }
    }


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Read again on every open, so it follows the current window root; GetComponent gives null
        // if the root lacks the component.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampBattleWndComponent>();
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
