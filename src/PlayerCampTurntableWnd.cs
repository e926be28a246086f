using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// Camp turntable, opened from the camp main window once CampProxy holds the turntable's items.
/// It lists the wheel's slots (their item and the count each has left), the turns taken, the items
/// left and the time until the turntable closes, and asks for the camp's turntable events; the
/// roll button asks CampProxy for a turn, and the item it gave shows.
/// </summary>
public class PlayerCampTurntableWnd : BaseWnd
{
    public static string NAME = "PlayerCampTurntableWnd";

    private CampProxy mCampProxy;
    private List<int> mListNotification = new List<int>()
    {
        (int)CMDGS.ACK_CAMP_ITEM_ITEMS,
        (int)CMDGS.ACK_CAMP_ITEM_ROLL,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mCampProxy == null)
            return;

        if (notification.ID == (int)CMDGS.ACK_CAMP_ITEM_ITEMS)
        {
            ShowItems();
        }
        else if (notification.ID == (int)CMDGS.ACK_CAMP_ITEM_ROLL)
        {
            ShowItems();
            PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Result").text =
                PlayerBagTipWnd.GoodsName((int)mCampProxy.RetrunAckTurnRollid);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCampProxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "RollBtn").gameObject).onClick = OnClickRoll;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "CloseBtn").gameObject).onClick = OnClickClose;
        ShowItems();
        mCampProxy.SendTurnEvent();
    }

    protected override void OnClose()
    {
        base.OnClose();
        mCampProxy = null;
    }

    private void ShowItems()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "TurnCount").text = string.Format("[b]{0}", mCampProxy.mTurnCount);
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "ItemNum").text = string.Format("[b]{0}", mCampProxy.mAllItemNum);
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Time").text = PublicFunction.TransTimeSecondIntToString(CampProxy.mCloseTimeout);
        PUIWrapContent wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "wrap");
        PublicFunction.SetPUIWrapContent(wrap, false, mCampProxy.mTurnListInfo.Count, PUIWrapContent.ShowType.UpDown, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        PlayerBagTipWnd.ShowGoods(item, (int)mCampProxy.mTurnListInfo[index].itemId, (int)mCampProxy.mTurnListInfo[index].itemCount);
    }

    private void OnClickRoll(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mCampProxy.SendTurnRoll();
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }
}
