/*
 * Window wrapper that passes a hero id to its HeroSoulWndComponent on open and redraws that
 * component when soul-upgrade, coin-shortage or item-list messages arrive. OnOpen must run before
 * any message is handled, because mHeroSoulWnd is only assigned there. The coin-shortage and
 * item-list messages cause a redraw only while one of the two coin or item purchase windows is
 * open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

public class HeroSoulWnd : BaseWnd
{
    /// <summary>
    /// 窗口名称
    /// </summary>
    public static string NAME = "HeroSoulWnd";

    /// <summary>
    /// 界面组件
    /// </summary>
    private HeroSoulWndComponent mHeroSoulWnd = null;

    /// <summary>
    /// 消息队列
    /// </summary>
    private List<int> mListNotification = new List<int> { HeroMsg.HMSG_HEROFIGHTSOULUP, MessageTypeDefine.PlayerCoinInsufficient, HeroMsg.HMSG_ITEM_LIST };

    /// <summary>
    /// 注册关注的消息
    /// </summary>
    /// <returns></returns>
    public override IList<int> ListNotificationInterests()
    {
        // The same list instance is returned on every call, so editing mListNotification changes
        // which messages this window receives.
        return mListNotification;
    }

    /// <summary>
    /// 获取消息回调
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case HeroMsg.HMSG_HEROFIGHTSOULUP:
                mHeroSoulWnd.RefreshHeroSoul();
                break;
            case MessageTypeDefine.PlayerCoinInsufficient:
                // A coin shortage redraws the soul rows only when it is raised while a purchase
                // window is open above this one; other shortages are ignored here.
                if (Game.GetUIManager().IsWndOpen(CoinBuyUseTipsWnd.NAME) || Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME))
                {
                    mHeroSoulWnd.RefreshHeroSoul();
                }
                break;
            // Same guard as the coin case: item-list changes redraw fragment and cost colours only
            // while a purchase window is open.
            case HeroMsg.HMSG_ITEM_LIST:
                if (Game.GetUIManager().IsWndOpen(CoinBuyUseTipsWnd.NAME) || Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME))
                {
                    mHeroSoulWnd.RefreshHeroSoul();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 打开
    /// </summary>
    /// <param name="transData"></param>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is fetched again on every open and replaces the reference used by
        // HandleNotification.
        mHeroSoulWnd = WndRootGameobject.GetComponent<HeroSoulWndComponent>();
        if (transData != null)
        {
            ulong heroId = 0;
            // TryParse leaves heroId at 0 when the text is not a valid ulong, and InitHeroSoul is
            // still called with 0.
            ulong.TryParse(transData.ToString(), out heroId);
            mHeroSoulWnd.InitHeroSoul(heroId);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }
}
