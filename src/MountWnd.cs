/*
 * Drives the mount scene window from notifications. For each ID it registers, it reads
 * mountBaseInfo from MountProxy, activates the window root and calls one refresh method on the
 * MountSceneWndComponent. OnOpen fetches that component from the root; while mMountWndComp is
 * null, the handlers only activate the root. A feed notification whose body is true also opens
 * MountUpgradeWnd with the mount's tid. OnRefresh redraws the whole mount in the main scene after
 * clearing its feed flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class MountWnd : BaseWnd
{
    /// <summary>
    /// Filled from the window root in OnOpen; every refresh path below checks it for null before
    /// use.
    /// </summary>
    public MountSceneWndComponent mMountWndComp;
    public static string NAME = "MountWnd";

    /// <summary>
    /// Each of the nine IDs listed below has a matching branch in HandleNotification; a new branch
    /// needs its ID added there as well.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    List<int> mListNotification = new List<int> { 46850, 46856, 46852, 46854, 46858, (int)EC2GProtocalID.E_BAG_LIST, 46860, 46868, 46866 };
    /// <summary>
    /// The branches are separate ifs, but each tests a different ID, so at most one of them runs
    /// per notification.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
         base.HandleNotification(notification);
         //坐骑信息更新
         if (notification.ID == 46850)
         {
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.SetMountData(_proxy.mountBaseInfo);
                 }
                 WndRootGameobject.SetActive(true);
             }

         }
         //喂养更新
         if (notification.ID == 46856)
         {
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 WndRootGameobject.SetActive(true);
                 if (mMountWndComp != null)
                 {
                     // A null body converts to false. When true, the upgrade window is opened on
                     // EUILayer.MaxLayer with the tid as transData, which MountUpgradeWnd parses
                     // back to an int. Either way, the feed view is then refreshed.
                     if (Convert.ToBoolean(notification.Body))
                     {
                         Game.GetUIManager().OpenWnd(MountUpgradeWnd.Name, true, false, _proxy.mountBaseInfo.tid, EUILayer.MaxLayer);
                         mMountWndComp.RefreshMountFeed(_proxy.mountBaseInfo);
                     }
                     else
                     {
                         mMountWndComp.RefreshMountFeed(_proxy.mountBaseInfo);
                     }
                 }
             }
             
         }
         //追加属性
         if (notification.ID == 46852)
         {
             // This branch and the next both redraw the equipment view with RefreshMountEquip.
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 WndRootGameobject.SetActive(true);
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.RefreshMountEquip(_proxy.mountBaseInfo);
                 }
             }
         }
         //刷新检阅属性
         if (notification.ID == 46854)
         {
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 WndRootGameobject.SetActive(true);
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.RefreshMountEquip(_proxy.mountBaseInfo);
                 }
             }
         }
         //刷新装备进阶界面
         if (notification.ID == 46858)
         {
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 WndRootGameobject.SetActive(true);
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.RefreshMountEquipUpgrade(_proxy.mountBaseInfo);
                 }
             }

         }
         //背包物品改变
         if (notification.ID == (int)EC2GProtocalID.E_BAG_LIST)
         {
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             PlayerBagProxy.PackItemChange info = new PlayerBagProxy.PackItemChange();
             info = (PlayerBagProxy.PackItemChange)notification.Body;
             if (info != null)
             {
                 for (int i = 0; i < info.changeList.Count; i++)
                 {
                     if (SanGuo.DB.DBStore.instance.getItem((int)info.changeList[i]) != null)
                     {
                         if (SanGuo.DB.DBStore.instance.getItem((int)info.changeList[i]).ItemType == 6)
                         {
                             if (WndRootGameobject != null)
                             {
                                 WndRootGameobject.SetActive(true);
                                 if (mMountWndComp != null)
                                 {
                                     mMountWndComp.RefreshMountEquipInlay(_proxy.mountBaseInfo);
                                 }
                             }
                             break;
                         }
                     }
                 }
             }
         }
         //刷新坐骑皮肤
         if (notification.ID == 46860)
         {
             // No proxy data is needed here, because ChangeSkin takes no arguments.
             if (WndRootGameobject != null)
             {
                 WndRootGameobject.SetActive(true);
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.ChangeSkin();
                 }
             }
         }
         //升阶成功回退界面
         if (notification.ID == 46868)
         {
             // This branch and the next redraw the whole mount with RefreshMount rather than one
             // section.
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.RefreshMount(_proxy.mountBaseInfo);
                 }
                 WndRootGameobject.SetActive(true);
             }
         }
         //培养成功回退界面
         if (notification.ID == 46866)
         {
             MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
             if (WndRootGameobject != null)
             {
                 if (mMountWndComp != null)
                 {
                     mMountWndComp.RefreshMount(_proxy.mountBaseInfo);
                 }
                 WndRootGameobject.SetActive(true);
             }
         }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMountWndComp = WndRootGameobject.GetComponent<MountSceneWndComponent>();
        MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
        // The component is filled only once the proxy data has hasInit set; otherwise it stays
        // empty until notification 46850 calls SetMountData.
        if (mMountWndComp != null && _proxy.mountBaseInfo.hasInit)
        {
            mMountWndComp.SetMountData(_proxy.mountBaseInfo);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        if (WndRootGameobject != null && mMountWndComp != null)
        {
            // Runs only in the main scene. feedBl is cleared on the shared proxy data before the
            // redraw, so both RefreshMount and any later reader of mountBaseInfo see it as false.
            if (Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME)
            {
                MountProxy _proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
                _proxy.mountBaseInfo.feedBl = false;
                mMountWndComp.RefreshMount(_proxy.mountBaseInfo);
            }
        }
    }

}
