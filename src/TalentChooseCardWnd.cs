using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// Talent card draw (archery) window, opened by TalentChooseCardScene; transData is the special
/// item to aim for (0 keeps the last one). The component asks for the draw info when it starts.
/// </summary>
public class TalentChooseCardWnd : BaseWnd
{
    public static string NAME = "TalentChooseCardWnd";
    private const int SLOT_COUNT = 5;

    public static bool IsShowDot = false;//红点标记
    public static bool IsHaveOpenTalentChooseCard = false;//是否打开过
    public static int specialitemID = 0;
    /// <summary>
    /// Set with the draw info request: true when only the talent coin has to be redrawn.
    /// </summary>
    public static bool isReqTalentCoin = false;
    public static int lastTalentCoin = 0;

    public TalentChooseCardWndComponent mTalentChooseCardWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_DATA,
        (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift,
        (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_CLEANUP,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mTalentChooseCardWndComp == null)
            return;

        TalentChooseCardProxy talentProxy = Facade.RetrieveProxy(TalentChooseCardProxy.NAME) as TalentChooseCardProxy;
        if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_DATA)
        {
            if (isReqTalentCoin)
            {
                mTalentChooseCardWndComp.RefreshTalentCoin();
            }
            else
            {
                mTalentChooseCardWndComp.ShowMainWnd(talentProxy);
            }
        }
        else if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift)
        {
            mTalentChooseCardWndComp.ReturnAckChooseCard();
        }
        else if (notification.ID == (int)MsgID.MSGID_GS2CLT_ACK_ExtractGift_CLEANUP)
        {
            mTalentChooseCardWndComp.RefreshResetShow(talentProxy);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        if (transData != null && (int)transData != 0)
        {
            specialitemID = (int)transData;
        }
        mTalentChooseCardWndComp = WndRootGameobject.GetComponent<TalentChooseCardWndComponent>();
        TakeSlots(mTalentChooseCardWndComp);
    }

    /// <summary>
    /// The prefab lists in the component, slot by slot (1 to 5, as the target's), each prize
    /// (showResults/slot) and each hit marker (selected/slot); where it lists none, they are taken
    /// by those names.
    /// </summary>
    private void TakeSlots(TalentChooseCardWndComponent comp)
    {
        if (comp.awradObjList.Count > 0)
        {
            return;
        }
        for (int slot = 1; slot <= SLOT_COUNT; slot++)
        {
            comp.awradObjList.Add(PublicFunction.GetComponentByLocalPath<Transform>(comp.showResults, slot.ToString()).gameObject);
            comp.selectedObjList.Add(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "selected/" + slot).gameObject);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
