/*
 * Acts as the mediator for the player info window. OnOpen takes the PlayerInfoWndComponent from
 * the root object and activates the window only when PlayerProxy reports its info as updated.
 * HandleNotification tests each id in turn and refreshes the role info, guild name, main scene,
 * experience shop or settings panel. It reads the current data from the guild, player, recycling
 * and snowman proxies. The settings branch passes the player's push list to
 * AudioSetWndComponent.ShowToggle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerInfoWnd : BaseWnd
{
		public static string NAME = "PlayerInfoWnd";

        /// <summary>
        /// Null until OnOpen; most branches in HandleNotification test it before use.
        /// </summary>
        public PlayerInfoWndComponent mPlayerInfoWndComp = null;

        /// <summary>
        /// Returned by ListNotificationInterests as the ids this mediator subscribes to.
        /// </summary>
        private List<int> mListNotification = new List<int> { NotiyDefine.S2C_guild_info_back, NotiyDefine.C2S_Player_RefushZhangli_Atk_Hp_DefTra,
            NotiyDefine.C2S_Player_RefushPlayerInfo, NotiyDefine.C2S_Player_RecyclingResponse, NotiyDefine.M2C_MainScene_Player_ShowInfo,
            NotiyDefine.M2C_MainScene_Player_CloseInfo, NotiyDefine.S2C_SnowMan_ExpShopInfo, NotiyDefine.C2S_PlayerChangeIcon, NotiyDefine.C2S_Player_RetNewMail };
        public override void HandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
	        // The guild name is drawn only when the root object, the component and its role info
	        // part all exist.
	        if(notification.ID ==  NotiyDefine.S2C_guild_info_back && WndRootGameobject!=null && mPlayerInfoWndComp!=null)
	        {
	            GuildProxy _GuildProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
                if(mPlayerInfoWndComp.roleInfocomp != null)
	            mPlayerInfoWndComp.roleInfocomp.ShowleagueName( _GuildProxy.lobbyGuildInfo );
	        }


            if (notification.ID == NotiyDefine.C2S_Player_RefushZhangli_Atk_Hp_DefTra && mPlayerInfoWndComp != null)
            {
                PlayerProxy _PlayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                if( mPlayerInfoWndComp.roleInfocomp!=null)
                mPlayerInfoWndComp.roleInfocomp.ReFresh(_PlayerProxy.playerBaseInfo);
            }//角色武功、品阶、体力、护甲刷新

            // A player info refresh updates both this window's role info and the main scene window
            // from the same playerBaseInfo.
            if (notification.ID == NotiyDefine.C2S_Player_RefushPlayerInfo && mPlayerInfoWndComp != null)
            {
                PlayerProxy _PlayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                if( mPlayerInfoWndComp.roleInfocomp!=null)
                    mPlayerInfoWndComp.roleInfocomp.ReFresh(_PlayerProxy.playerBaseInfo);//角色头像刷新
                MainSceneWnd _MainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator(MainSceneWnd.NAME);
                MainSceneWndComponent _MainSceneWndComponent = _MainSceneWnd.WndRootGameobject.gameObject.GetComponent<MainSceneWndComponent>();
                if (_MainSceneWndComponent != null)
                {
                    _MainSceneWndComponent.ReFresh(_PlayerProxy.playerBaseInfo);//角色头像刷新
                }
            }
            // Clears the recycling proxy's goods list and rebuilds it from the player's itemList,
            // copying tid and count as ints. It then sets the tip text, marks CampResSign and
            // opens the bag tip window on the top layer. Clearing first keeps entries from an
            // earlier response out of the list.
            if(notification.ID == NotiyDefine.C2S_Player_RecyclingResponse && mPlayerInfoWndComp!=null)
            {
                var _RecuclingItemProxyProxy = (RecyclingProxy)this.Facade.RetrieveProxy(RecyclingProxy.NAME);
                _RecuclingItemProxyProxy.mRecyclingGoodsList.Clear();
                _RecuclingItemProxyProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
                var _PlayyerProxy = (PlayerProxy)this.Facade.RetrieveProxy(PlayerProxy.NAME);
                for (int i = 0; i < _PlayyerProxy.itemList.Count; i++)
                {
                    HeroBaseInfo.RecycleItem _TemItem = new HeroBaseInfo.RecycleItem();
                    _TemItem.tid = (int)_PlayyerProxy.itemList[i].tid;
                    _TemItem.count = (int)_PlayyerProxy.itemList[i].count;
                    _RecuclingItemProxyProxy.mRecyclingGoodsList.Add(_TemItem);
                }
                PlayerBagProxy.CampResSign = true;
                Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME,true,false,null, EUILayer.MaxLayer);
            }
            // Activates the settings panel and fills its toggles from the player's push list.
            // setWnd must carry an AudioSetWndComponent.
            if (notification.ID == NotiyDefine.M2C_MainScene_Player_ShowInfo && mPlayerInfoWndComp != null)
            {
                
                PlayerProxy _PlayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                if(mPlayerInfoWndComp.setWnd!=null){
                    mPlayerInfoWndComp.setWnd.SetActive(true);
                    mPlayerInfoWndComp.setWnd.GetComponent<AudioSetWndComponent>().ShowToggle(_PlayerProxy.pushList);
                    mPlayerInfoWndComp.oneBtnOver = true;
                }
            }
            if (notification.ID == NotiyDefine.M2C_MainScene_Player_CloseInfo && mPlayerInfoWndComp != null)
            {
                
                PlayerProxy _PlayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                if (mPlayerInfoWndComp.setWnd != null)
                {
                }
            }
            // The experience shop opens only when the snowman proxy has shop info with curExp
            // above 0; with 0 experience the notification does nothing.
            if(notification.ID == NotiyDefine.S2C_SnowMan_ExpShopInfo && mPlayerInfoWndComp !=null)
            {
                SnowManProxy _SnowManProxy = (SnowManProxy)Facade.RetrieveProxy(SnowManProxy.NAME);
                if(mPlayerInfoWndComp!=null && _SnowManProxy.ExpShopInfo!=null &&_SnowManProxy.ExpShopInfo.curExp>0)
                {
                    mPlayerInfoWndComp.ShowExpShop();
                }
            }

            if (notification.ID == NotiyDefine.C2S_PlayerChangeIcon && mPlayerInfoWndComp != null)
            {
                if(mPlayerInfoWndComp.roleInfocomp!=null)
                mPlayerInfoWndComp.roleInfocomp.ShowChangeIconWnd();
            }

            // A new-mail notification refreshes the role info with the current base info.
            if (notification.ID == NotiyDefine.C2S_Player_RetNewMail)
            {
                PlayerProxy _PlayerProxy = (PlayerProxy)this.Facade.RetrieveProxy(PlayerProxy.NAME);
                if (mPlayerInfoWndComp.roleInfocomp != null)
                {
                    mPlayerInfoWndComp.roleInfocomp.ReFresh(_PlayerProxy.playerBaseInfo);//角色头像刷新
                }
            }
            
        }

        /// <summary>
        /// When the proxy is missing or isInfoUpdate is false, the root is deactivated and
        /// ShowDefaultPlayerInfo is not called.
        /// </summary>
        protected override void OnOpen(object transData)
        {
            base.OnOpen(transData);
            mPlayerInfoWndComp = WndRootGameobject.GetComponent<PlayerInfoWndComponent>();
            var _PlayerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            if(_PlayerProxy != null)
            {
                //处理角色信息过期老信息显示问题
                if(_PlayerProxy.isInfoUpdate)
                {
                    WndRootGameobject.SetActive(true);
                    mPlayerInfoWndComp.ShowDefaultPlayerInfo(_PlayerProxy.playerBaseInfo);
                   
                }
                else
                {
                    WndRootGameobject.SetActive(false);
                }
             
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
        }




        public override IList<int> ListNotificationInterests()
        {
            return mListNotification;
        }
}
