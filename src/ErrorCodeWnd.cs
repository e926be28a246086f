/*
 * Turns game notifications into on-screen feedback for the player. Error codes and plain text go
 * to the attached ErrorCodeWndComponent as tips. Item and coin IDs are looked up in DBStore and
 * can open ItemCoinGetWnd or CoinBuyUseTipsWnd, and collect payloads are passed to the component
 * as an animation. Static helpers check bag counts and player attributes against a required amount
 * and can prompt the player through notifications or dialogs. The confirmation overloads all hand
 * off to VIPProxy. HandleNotification acts only after OnOpen has cached the component; every
 * branch is skipped while mErrorCodeWndComp is null.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class ErrorCodeWnd: BaseWnd {
    public static string NAME = "ErrorCodeWnd";
    public static ItemCoinCollectdelegate OnClickPurpleHeroListener;//一键领取
    public static ItemCoinCollect OnClickPurpleHeroListenerData;
    /// <summary>
    /// HandleNotification branches only fire for IDs listed here, because this list is what
    /// ListNotificationInterests reports. A new branch needs its ID added here too.
    /// </summary>
    private List<int> mListNotification = new List<int> { NotifyEnum.ShowErrCodeTip_1, NotifyEnum.ShowTextTips, NotifyEnum.ShowItemGetTips,
        NotifyEnum.ShowCoinGetTips, NotifyEnum.ShowCoinBuyUseTips, NotifyEnum.ShowItemCoinCollectAnim };

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }
    /// <summary>
    /// Each ID expects a different body type. ShowErrCodeTip_1, ShowItemGetTips and
    /// ShowCoinBuyUseTips unbox an int, ShowTextTips casts to string and ShowItemCoinCollectAnim
    /// casts to ItemCoinCollect. A body of any other type makes the cast throw. A null body or an
    /// unopened window skips the branch.
    /// </summary>
    public override void HandleNotification(INotification notification) {
        if (notification.ID == NotifyEnum.ShowErrCodeTip_1) {
            if (mErrorCodeWndComp != null && notification.Body != null) {
                int errorcode = (int)notification.Body;
				// An error code with no DB row produces no tip. Otherwise the row's ErrorDes is a
				// language key, and it is translated before display.
				Errorcode error = DBStore.instance.getErrorcode(errorcode);
				if (error != null) {
					mErrorCodeWndComp.ShowTextTips (Game.GetLanguageByKey(error.ErrorDes));
				}
            }
        }
        if (notification.ID == NotifyEnum.ShowTextTips ) {
            if (mErrorCodeWndComp != null && notification.Body != null) {
                string TitleTIps = (string)notification.Body;
                mErrorCodeWndComp.ShowTextTips (TitleTIps);
            }
        } 
        if (notification.ID == NotifyEnum.ShowItemGetTips) {
            if (mErrorCodeWndComp != null && notification.Body != null) {
                int itemID =  (int)notification.Body;
                Item item = DBStore.instance.getItem(itemID);
                // Only items whose configured ErrorType is GO_MODLUE open the get-source window.
                // Any other ErrorType, or an unknown ID, shows nothing.
                if (item != null && item.ErrorType == (int)ItemAndCoinErrorType.GO_MODLUE) {
                    ItemCoinGetInfo info = new ItemCoinGetInfo();
                    info.isItem = true;
                    info.item = item;
                    // ItemCoinGetWnd receives an ItemCoinGetInfo with isItem true, so it reads the
                    // item field and leaves coin null.
                    Game.GetUIManager().OpenWnd(ItemCoinGetWnd.NAME, true, true,info,EUILayer.MaxLayer);
                }
            }
        }

        if (notification.ID == NotifyEnum.ShowCoinGetTips) {
            if (mErrorCodeWndComp != null && notification.Body != null) {
                // Parsing ToString accepts either a boxed int or a numeric string, so callers may
                // send "3" or 3. A non-numeric body throws FormatException. IDs of zero or less
                // are ignored.
                int coinID = int.Parse(notification.Body.ToString());
                if(coinID >0){
                    Coin coin = DBStore.instance.getCoin(coinID);
                    if (coin != null && coin.ErrorType == (int)ItemAndCoinErrorType.GO_MODLUE) {
                        ItemCoinGetInfo info = new ItemCoinGetInfo();
                        info.isItem = false;
                        info.coin = coin;
                        Game.GetUIManager().OpenWnd(ItemCoinGetWnd.NAME, true, true,info,EUILayer.MaxLayer);
                    }
                }
            }
        }
        if (notification.ID == NotifyEnum.ShowCoinBuyUseTips) {
            if (mErrorCodeWndComp != null && notification.Body != null) {
                int coinID = (int)notification.Body;
                Coin coin = DBStore.instance.getCoin(coinID);
                if (coin != null && coin.ErrorType == (int)ItemAndCoinErrorType.GO_BUY_USE) {
                    // PlayerInfoCheck sends this notification for gold, AP and stamina. The
                    // buy/use window therefore appears only if that coin's DB row has ErrorType
                    // GO_BUY_USE, and the coin record itself is the window's data.
                    Game.GetUIManager().OpenWnd(CoinBuyUseTipsWnd.NAME, false, true,coin,EUILayer.MaxLayer);
                }
            }
        }
        if (notification.ID == NotifyEnum.ShowItemCoinCollectAnim) {
            if (mErrorCodeWndComp != null && notification.Body != null) {
                ItemCoinCollect info = (ItemCoinCollect) notification.Body;
                // The component receives the caller's ItemCoinCollect unchanged, including its
                // playEndCallBack.
                mErrorCodeWndComp.ShowItemCoinCollectAnim(info);
            }
        }
    }
    private ErrorCodeWndComponent mErrorCodeWndComp;
    /// <summary>
    /// Caching the component here is what enables every HandleNotification branch and
    /// ClearTipsText. Until then both are no-ops.
    /// </summary>
    protected override void OnOpen (object transData) {
        base.OnOpen (transData);
        mErrorCodeWndComp = WndRootGameobject.GetComponent<ErrorCodeWndComponent>();
    }
    protected override void OnClose ()
    {
        base.OnClose ();
    }
    
    /// <summary>
    /// Wraps the ShowItemGetTips notification so callers only pass an item ID. Nothing appears
    /// unless this window has been opened.
    /// </summary>
    public static void ShowItemGetTips(int itemID){
        Facade.Instance.SendNotification(NotifyEnum.ShowItemGetTips,itemID);
    }

    //判断玩家包裹够不够用
    public static bool PlayerBagCheck(int itemID,int need){
        // The item must exist in the DB because ItemType is read without a null check. Hero
        // fragments are looked up in heroFragmentItems and every other type in packItems, both
        // keyed by the uint item ID. For example, need 5 with a stored count of 3 returns false,
        // and an item absent from the dictionary also returns false.
        Item item = DBStore.instance.getItem (itemID);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME)as PlayerBagProxy;
        if (item.ItemType != (int)PlayerBagProxy.BagItemType.HERO_FRAG) {
            if(playerBagProxy.packItems.ContainsKey((uint)itemID) &&
               playerBagProxy.packItems[(uint)itemID].serverInfo.count >= need){
                return true;
            }
        } else {
            if(playerBagProxy.heroFragmentItems.ContainsKey((uint)itemID) &&
               playerBagProxy.heroFragmentItems[(uint)itemID].serverInfo.count >= need){
                return true;
            }
        }
        return false;
    }

    //物品和将魂碎片获取
    public static void ItemAndHeroFragGet(int itemID,int need)
    {
        // The cache is cleared first so a hero fragment, or a lookup that fails, leaves no stale
        // target behind. Only non-fragment items record their ID and needed count in the PVE
        // proxy. The get-tips notification is sent in every case.
        Item item = DBStore.instance.getItem (itemID);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME)as PlayerBagProxy;
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy (PVEProxy.NAME)as PVEProxy;
        pveProxy.cacheSweepItemInfo = null;
        if (item != null && pveProxy!= null && item.ItemType != (int)PlayerBagProxy.BagItemType.HERO_FRAG) {
            pveProxy.cacheSweepItemInfo = new PVEProxy.PVESweepItemInfo ();
            pveProxy.cacheSweepItemInfo.itemID = itemID;
            pveProxy.cacheSweepItemInfo.needCount = need;
        } 
        Facade.Instance.SendNotification (NotifyEnum.ShowItemGetTips, itemID);
    }

    //判断玩家背包物品数据够不够
    public static bool playerBagCheckJudge(int itemID,int need){
        // Performs the same dictionary checks as PlayerBagCheck, with no prompting either way, and
        // has the same requirement that the item exists in the DB.
        Item item = DBStore.instance.getItem (itemID);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME)as PlayerBagProxy;
        if (item.ItemType != (int)PlayerBagProxy.BagItemType.HERO_FRAG) {
            if(playerBagProxy.packItems.ContainsKey((uint)itemID) &&
                playerBagProxy.packItems[(uint)itemID].serverInfo.count >= need){
                return true;
            }
        } else {
            if(playerBagProxy.heroFragmentItems.ContainsKey((uint)itemID) &&
                playerBagProxy.heroFragmentItems[(uint)itemID].serverInfo.count >= need){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps a PlayerProxy.CoinType ID to the matching RoleAttrType and defers to PlayerInfoCheck,
    /// passing bol through so callers can suppress prompts. MAINHEROEXP, HERO_EXP, EXPMOENY and
    /// unknown IDs return false without checking, so they always count as insufficient.
    /// </summary>
    public static bool  PlayerInfoCoin(int coinID,int need,bool bol = false) {
        switch ((PlayerProxy.CoinType) coinID ) {
            case PlayerProxy.CoinType.DIAMOND :
                return  PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,need,bol);
            case PlayerProxy.CoinType.GOLD:
                return  PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,need,bol);
            case PlayerProxy.CoinType.AP:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP,need,bol);
            case PlayerProxy.CoinType.STAMINA:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA,need,bol);
            case PlayerProxy.CoinType.GONG:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GONG,need,bol);
            case PlayerProxy.CoinType.HONOUR:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_HONOUR,need,bol);
            case PlayerProxy.CoinType.MAINHEROEXP:
                return false;
            case PlayerProxy.CoinType.JADE:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_JADE,need,bol);
            // PlayerInfoCheck has no case for RA_FODDER, RA_VIP_EXP or RA_HEROMOENY. Those three
            // mappings therefore return true whatever need is.
            case PlayerProxy.CoinType.FODDER:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_FODDER,need,bol);
            case PlayerProxy.CoinType.SOUL:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL,need,bol);
            case PlayerProxy.CoinType.NATION_CONTRIBUTE:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE,need,bol);
		    case PlayerProxy.CoinType.EXPLOIT:
			    return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_EXPLOIT,need,bol);
		    case PlayerProxy.CoinType.VIP_EXP:
			    return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_VIP_EXP,need,bol);
            case PlayerProxy.CoinType.HERO_EXP:
                return false;
            case PlayerProxy.CoinType.HEROMOENY:
                return PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_HEROMOENY,need,bol);
            case PlayerProxy.CoinType.EXPMOENY:
                return false;
            default :
                return false;
        }
    }

    /// <summary>
    /// Returns the player's current balance for a PlayerProxy.CoinType ID. GOLD reads the silver
    /// field and MAINHEROEXP reads curLevelExp. FODDER, HERO_EXP, EXPMOENY and unknown IDs report
    /// 0.
    /// </summary>
    public static int  PlayerInfoCoinCount(int coinID) {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME)as PlayerProxy;
        switch ((PlayerProxy.CoinType) coinID) {
            case PlayerProxy.CoinType.DIAMOND:
                return playerProxy.playerBaseInfo.diamond;
            case PlayerProxy.CoinType.GOLD:
                return playerProxy.playerBaseInfo.silver;
            case PlayerProxy.CoinType.AP:
                return playerProxy.playerBaseInfo.power;
            case PlayerProxy.CoinType.STAMINA:
                return playerProxy.playerBaseInfo.stamina;
            case PlayerProxy.CoinType.GONG:
                return playerProxy.playerBaseInfo.gong;
            case PlayerProxy.CoinType.HONOUR:
                return playerProxy.playerBaseInfo.honour;
            case PlayerProxy.CoinType.MAINHEROEXP:
                return playerProxy.playerBaseInfo.curLevelExp;
            case PlayerProxy.CoinType.JADE:
                return playerProxy.playerBaseInfo.jade;
            case PlayerProxy.CoinType.FODDER:
                return 0;
            case PlayerProxy.CoinType.SOUL:
                return playerProxy.playerBaseInfo.soul;
            case PlayerProxy.CoinType.NATION_CONTRIBUTE:
                return playerProxy.playerBaseInfo.nationContribute;
            case PlayerProxy.CoinType.EXPLOIT:
                return playerProxy.playerBaseInfo.exploit;
            case PlayerProxy.CoinType.VIP_EXP:
                return playerProxy.playerBaseInfo.vipExp;
            case PlayerProxy.CoinType.HERO_EXP:
                return 0;
            case PlayerProxy.CoinType.HEROMOENY:
                return playerProxy.playerBaseInfo.dwHeroCoin;
            case PlayerProxy.CoinType.EXPMOENY:
                return 0;
            default :
                return 0;
        }
    }

    //玩家属性
    public static bool  PlayerInfoCheck(PlayerProxy.RoleAttrType roleAttrType,int need,bool bol = false) {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME)as PlayerProxy;
        switch ( roleAttrType) {
            case PlayerProxy.RoleAttrType.RA_DIAMOND:
                if (playerProxy.playerBaseInfo.diamond < need) {
                    // bol true makes this a silent query, so no dialog or notification is raised.
                    if(bol)
                        return false;
                     
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"),
                              () => {
                                // The recharge flag is set before PlayerVIPWnd opens, so the flag
                                // is already in place when that window starts.
                                VIPProxy.mPanelRechargeSign =true;
                                Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true,true,null,EUILayer.MaxLayer);
                              },
                              null,
                              null
                     );
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_GOLD:
                if (playerProxy.playerBaseInfo.silver < need) {
                    if(bol)
                        return false;

                    // CoinType here resolves to this class's nested enum, not
                    // PlayerProxy.CoinType. That sends 2, which HandleNotification looks up as a
                    // coin ID.
                    Facade.Instance.SendNotification(NotifyEnum.ShowCoinBuyUseTips, (int)CoinType.GOLD);
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_AP:
                if (playerProxy.playerBaseInfo.power < need) {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification(NotifyEnum.ShowCoinBuyUseTips, (int)CoinType.AP);
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_STAMINA:
                if (playerProxy.playerBaseInfo.stamina < need) {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification(NotifyEnum.ShowCoinBuyUseTips, (int)CoinType.STAMINA);
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_GONG:
                if (playerProxy.playerBaseInfo.gong < need)
                {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Des0xA10C"));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_HONOUR:
                if (playerProxy.playerBaseInfo.honour < need)
                {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Arena00000031"));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_EXPLOIT:
                if (playerProxy.playerBaseInfo.exploit < need)
                {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Des0xA105"));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_JADE:
                if (playerProxy.playerBaseInfo.jade < need) {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Mysticshop10001"));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_SOUL:
                if (playerProxy.playerBaseInfo.soul < need) {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("UpgradeEro000002"));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_LEVEL:
                if (playerProxy.playerBaseInfo.level < need) {
                    if(bol)
                        return false;
                    // This is the only message formatted with an argument; need is passed so the
                    // required level can appear in the text.
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("OpenLevel10001",need));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_VIP_LEVEL:
                if (playerProxy.playerBaseInfo.vipLevel < need) {
                    if(bol)
                        return false;
                    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Des0xBD06"));
                    return false;
                }
                break;
            case PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE:
            if (playerProxy.playerBaseInfo.nationContribute < need) {
                if(bol)
                    return false;
                Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("ErrorDes11"));
                return false;
            }
            break;
		    case PlayerProxy.RoleAttrType.RA_EQUIPBENEDICTION:
			    if (playerProxy.playerBaseInfo.dwEquipBenediction < need) {
				    if(bol)
					    return false;
				    Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Des0xA10E"));
				    return false;
			    }
			    break;
		// Talent coin reuses the equip-benediction text key, so both shortfalls show the same
		// message.
		case PlayerProxy.RoleAttrType.RA_TALENTCOIN:
			if (playerProxy.playerBaseInfo.talentCoin < need) {
				if(bol)
					return false;
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Des0xA10E"));
				return false;
			}
			break;
        }
        return true;
    }
  
    //清理mErrorCodeWndComp.ShowTextTips
    public void ClearTipsText(){
        if (mErrorCodeWndComp != null) {
            mErrorCodeWndComp.popTexts.Clear ();
        } 
    }
 
	public delegate void Callback();

    /// <summary>
    /// Each short overload fills in the title from the "CampUI00000049" key. Unless given, bol
    /// defaults to true and lesstime to 0, and no noClick is passed. Each then reaches the Callback
    /// form of the full overload, which delegates to VIPProxy.
    /// </summary>
    public static void OpenSecondaryConfirmation(string text,Callback yesClick,string yesText = null, string noText = null)
    {
        OpenSecondaryConfirmation (Game.GetLanguageByKey ("CampUI00000049"), text, yesClick,null ,true, 0,yesText,noText);
    }

    /// <summary>
    /// Lets callers choose bol and lesstime while keeping the default title and no cancel callback.
    /// </summary>
    public static void OpenSecondaryConfirmation(string text,Callback yesClick, bool bol,int lesstime =0, string yesText = null, string noText = null)
    {
        OpenSecondaryConfirmation (Game.GetLanguageByKey ("CampUI00000049"), text, yesClick,null ,bol, lesstime,yesText,noText);
    }

    /// <summary>
    /// The only short form that forwards a cancel callback; bol stays true.
    /// </summary>
    public static void OpenSecondaryConfirmation(string text,Callback yesClick,Callback noClick,int lesstime = 0, string yesText = null, string noText = null)
    {
        OpenSecondaryConfirmation (Game.GetLanguageByKey ("CampUI00000049"), text, yesClick, noClick, true, lesstime,yesText,noText);

    }
	public delegate void Callbackhook(bool bol);
	//点击返回是否同意
	public static void OpenSecondaryConfirmationhook(string text,Callbackhook yesClick,Callbackhook noClick = null,int lesstime = 0, string yesText = null, string noText = null)
	{
		OpenSecondaryConfirmation (Game.GetLanguageByKey ("CampUI00000049"), text, yesClick, noClick, true, lesstime,true,yesText,noText);
	}
    /// <summary>
    /// A custom title with no cancel callback; everything else passes straight through.
    /// </summary>
    public static void OpenSecondaryConfirmation(string tip,string text,Callback yesClick,bool bol,int lesstime =0, string yesText = null, string noText = null)
    {
        OpenSecondaryConfirmation (tip,text, yesClick, null, bol, lesstime,yesText,noText);
    }
	//tip提示文描述
	//text正常文本描述
	//yesClick返回为true，noClick返回为false
	public static void OpenSecondaryConfirmation(string tip,string text,Callback yesClick, Callback NoClick,bool bol,int lesstime =0, string yesText = null, string noText = null)
	{
		// Every Callback overload ends here. The dialog itself, including how bol and lesstime are
		// used, is built by VIPProxy.
		VIPProxy.OpenSecondaryConfirmation (tip, text, yesClick, NoClick, bol, lesstime,yesText,noText);
	}
	//tip提示文描述
	//text正常文本描述
	//yesClick返回为true，noClick返回为false
	public static void OpenSecondaryConfirmation(string tip,string text,Callbackhook yesClick, Callbackhook NoClick,bool bol,int lesstime =0,bool hook = false, string yesText = null, string noText = null)
	{
		// Terminal overload for the Callbackhook family. Its optional hook parameter sits between
		// lesstime and the button texts, so positional callers must supply it before yesText.
		VIPProxy.OpenSecondaryConfirmation (tip, text, yesClick, NoClick, bol, lesstime, hook,yesText,noText);
	}

  	/// <summary>
  	/// Forwards a consumption dialog with both buttons' callbacks to VIPProxy.
  	/// </summary>
  	public static void OpenConsumConfirmation(TipsConsumWnd.TipsConsumData data, Callback yesClick, Callback NoClick, string yesText = null, string noText = null){
		VIPProxy.OpenConsumConfirmation (data, yesClick, NoClick,yesText,noText);
	}

    public static void OpenOneConsumConfirmation(TipsConsumWnd.TipsConsumData data, Callback yesClick, string yesText = null, string noText = null){
        // two is forced to false on the data before forwarding, and only a yes callback is
        // available.
        data.two = false;
        VIPProxy.OpenOneConsumConfirmation (data, yesClick, yesText, noText);
    }

    /// <summary>
    /// Data handed to ItemCoinGetWnd. isItem selects which of item or coin is filled, and the other
    /// stays null.
    /// </summary>
    public class ItemCoinGetInfo
    {
        public Item item;
        public Coin coin;
        public bool isItem = true;
    }

    /// <summary>
    /// Payload for ShowItemCoinCollectAnim, passed as-is to the component. collects starts empty,
    /// and playEndCallBack may be left null.
    /// </summary>
    public class ItemCoinCollect
    {
        public POSANCHOR bagAnchor = POSANCHOR.LEFT;//物品目标位置
        public bool useItemPos = true;//使用物品点击位置
        public bool playItemScale = true;//物品是否还需要变大
        public List<ItemCoinCollectInfo> collects = new List<ItemCoinCollectInfo>();//掉落物品
        public delegate void PlayEndCallBack();
        public PlayEndCallBack playEndCallBack;
    }

    public class ItemCoinCollectInfo
    {
        /// <summary>
        /// tid is read according to type: 0 item, 1 coin, 2 hero fragment, 3 gem fragment.
        /// </summary>
        public int type;//0 item  1 coin 2英雄碎片 3宝石碎片
        public uint tid;
        public int count;
        public Vector3 localScale = Vector3.one;//物品大小
        public Vector3 pos;//物品世界坐标
    }

    /// <summary>
    /// The values are distinct powers of two (1, 2, 4), but the enum has no Flags attribute.
    /// bagAnchor defaults to LEFT.
    /// </summary>
    public enum POSANCHOR
    { 
        LEFT = 0x01,
        RIGHT = 0x02,
        UP = 0x04,
    }

    public delegate void ItemCoinCollectdelegate(ItemCoinCollect go);//一键领取按钮

    /// <summary>
    /// The values skip 9 and 11 to 14. This enum is separate from PlayerProxy.CoinType, which
    /// PlayerInfoCoin and PlayerInfoCoinCount use. PlayerInfoCheck uses this one for its
    /// ShowCoinBuyUseTips bodies.
    /// </summary>
    public enum CoinType {
        DIAMOND     = 1,      //钻石
        GOLD        = 2,      //铜币 元宝
        AP          = 3,      //体力
        STAMINA     = 4,      //行动力
        GONG        = 5,      //功勋
        HONOUR      = 6,      //荣誉
        VIP_LEVEL   = 7,      //VIP等级
        JADE        = 8,      //玉符
        SOUL        = 10,      //魂值
        HERO_COIN	= 15,	  //英雄币
    }

    /// <summary>
    /// Compared against the int ErrorType stored on Item and Coin DB rows. GO_MODLUE opens the
    /// get-source window and GO_BUY_USE opens the buy/use window. NONE or any other value triggers
    /// neither.
    /// </summary>
    private enum ItemAndCoinErrorType {
        NONE        = 0,               //无
        GO_MODLUE   = 1,               //转跳模块
        GO_BUY_USE  = 2,               //使用/购买
    }
}
