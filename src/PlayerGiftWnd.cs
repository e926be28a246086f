/*
 * Acts as the mediator for the gift window. It declares a fixed set of notification ids, and for
 * each id it receives it calls the matching refresh on the HRSceneGiftWndComponent found on its
 * root object when the window opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerGiftWnd : BaseWnd
{
    public bool mLogSign = false;
		public static string NAME = "PlayerGiftWnd";

        /// <summary>
        /// Set in OnOpen. HandleNotification uses it without a check, so it relies on the window
        /// having opened first.
        /// </summary>
        private HRSceneGiftWndComponent mMainSceneWndComp = null;
        
        /// <summary>
        /// The ids HandleNotification answers: VIPProxy's records, claims and pay sums.
        /// </summary>
        private List<int> mListNotification = new List<int> { NotiyDefine.C2S_RoleInfo_Refush,
            NotiyDefine.C2S_RoleInfo_BagPropsList_Refush, NotiyDefine.C2S_CallBackPath, NotiyDefine.C2S_Player_RefushUseProps,
            NotiyDefine.M2C_MainScene_Bookstore_Play };
        public override IList<int> ListNotificationInterests()
        {
            return mListNotification;
        }

        public override void HandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
           
            if (notification.ID == NotiyDefine.C2S_RoleInfo_Refush)
            {
                mMainSceneWndComp.InitDataPUIWrapContent();//角色信息刷新
           }
           // timeaddflo is set to 1 before the props list is rebuilt with false.
           if(notification.ID == NotiyDefine.C2S_RoleInfo_BagPropsList_Refush)
           {
               mMainSceneWndComp.timeaddflo = 1;
               mMainSceneWndComp.InitPropsList(false); 
           }
           if(notification.ID == NotiyDefine.C2S_CallBackPath)
           {
               mMainSceneWndComp.RePath();
           }
           if(notification.ID == NotiyDefine.C2S_Player_RefushUseProps)
           {
               mMainSceneWndComp.InitDataPUIWrapContent();//角色信息刷新
           }
           // This id triggers two steps in order: the path is recomputed, then InitNewMethodTyp5
           // runs.
           if (notification.ID == NotiyDefine.M2C_MainScene_Bookstore_Play)
           {
               mMainSceneWndComp.RePath();
               mMainSceneWndComp.InitNewMethodTyp5();
           }
        }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneGiftWndComponent>();
    }


   
    
    protected override void OnClose()
    {

        base.OnClose();
    }

    #region 监听
    private void AddEventListener()
    {
    }
    #endregion


    #region ItemHeadIconData
    /// <summary>
    /// Pairs a server-side TPackItem with its client-side Shopitem record.
    /// </summary>
    public
    class ShopDatas
    {
        public TPackItem serverInfo;
        public Shopitem clientInfo;
    }
    #endregion
}
