using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;

/// <summary>
/// Shop window; mTypeSign (set before opening) picks the shop and HRSceneShopWndComponent shows
/// its goods. The opener asks for the goods; MallProxy's replies redraw the component. Also holds
/// the name colouring and slide-in effects that other windows share.
/// </summary>
public class PlayerShopWnd : BaseWnd
{
    public static string NAME = "PlayerShopWnd";

    /// <summary>
    /// The shop type the shop windows and MallProxy requests use.
    /// </summary>
    public static int mTypeSign = 1;

    private const float PANEL_MOVE_TIME = 0.3f;
    private const float ITEM_FLY_DISTANCE = 600f;

    private HRSceneShopWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)ProtocalEventID_GS.NGAckShopData,
        (int)ProtocalEventID_GS.NGAckShopping,
        (int)ProtocalEventID_GS.NGAckRefreshShopList,
        (int)ProtocalEventID_GS.NGAckResetShopBuyCount,
        (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
            return;

        if (notification.ID == (int)ProtocalEventID_GS.NGAckShopData)
        {
            mMainSceneWndComp.EndInitData();
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckShopping
            || notification.ID == (int)ProtocalEventID_GS.NGAckResetShopBuyCount)
        {
            mMainSceneWndComp.ReturnOnClickBuyBack();
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckRefreshShopList)
        {
            mMainSceneWndComp.ReturnOnClickRefreshBack();
        }
        else if (notification.ID == (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO)
        {
            mMainSceneWndComp.RefreshGolds();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopWndComponent>();
        mMainSceneWndComp.mWndName = mStrWndName;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Colours an item, coin or hero name by its quality (ItemColor). Ids 10001 to 10005 keep
    /// their colour.
    /// </summary>
    public static void AddColourWithLabel(UILabel label, int id)
    {
        label.text = AddColourWithLabel(label.text, id);
    }

    public static string AddColourWithLabel(string text, int id)
    {
        if (id >= 10001 && id <= 10005)
        {
            return text;
        }
        int itemColor = -1;
        if (DBStore.instance.ItemDic().ContainsKey(id))
        {
            itemColor = DBStore.instance.ItemDic()[id].ItemColor;
        }
        else if (DBStore.instance.CoinDic().ContainsKey(id))
        {
            itemColor = DBStore.instance.CoinDic()[id].ItemColor;
        }
        else if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            itemColor = DBStore.instance.HeroDic()[id].ItemColor;
        }
        string colourText = CommonDefine.NameColor(itemColor, text);
        return string.IsNullOrEmpty(colourText) ? text : colourText;
    }

    /// <summary>
    /// Slides a panel from one local position to another.
    /// </summary>
    public static void AddPanelBoxPosEffect(GameObject go, Vector3 from, Vector3 to)
    {
        MovePanel(go, from, to);
    }

    /// <summary>
    /// Flies a list row in from the right to where it stands; onFinished runs when it arrives.
    /// </summary>
    public static void AddPanelBoxPosEffect(GameObject item, EventDelegate.Callback onFinished, GameObject owner)
    {
        Vector3 to = item.transform.localPosition;
        TweenPosition tween = MovePanel(item, new Vector3(to.x + ITEM_FLY_DISTANCE, to.y, to.z), to);
        if (onFinished != null)
        {
            tween.SetOnFinished(onFinished);
        }
    }

    public static void AddPanelBoxPosEffect(GameObject item)
    {
        AddPanelBoxPosEffect(item, null, null);
    }

    private static TweenPosition MovePanel(GameObject go, Vector3 from, Vector3 to)
    {
        go.transform.localPosition = from;
        return TweenPosition.Begin(go, PANEL_MOVE_TIME, to);
    }
}
