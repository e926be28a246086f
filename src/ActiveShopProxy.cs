/*
 * Keeps the client copy of the active shop. HandleMSG turns each successful shop-info push into
 * mShopInfo and then notifies listeners, and it forwards each successful purchase ack as a
 * notification. The two static senders send the info request with no body and the purchase request
 * with an item id and count. Their replies come back through HandleMSG.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections.Generic;
public class ActiveShopProxy : NetProxy
{
    public static string NAME = "ActiveShopProxy";

    public ActiveShopProxy() : base(NAME)
    {
        mListMSGInterests = new List<int> { (int)ServiceProtocl.MSGCodeEnd.ID_NOTIFY_ACTIVE_SHOP_INFO, (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ACTIVE_SHOPPING };
    }

    public NGAckActiveShopInfo mShopInfo;

    List<int> mListMSGInterests;

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        NetEventData netData = new NetEventData();
        netData = notification.Body as NetEventData;

        if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_NOTIFY_ACTIVE_SHOP_INFO)
        {
            // A non-zero uMsgErrno leaves mShopInfo as it was and sends no notification.
            if (netData != null && netData.head.uMsgErrno == 0)
            {
                NGAckActiveShopInfo info = new NGAckActiveShopInfo();
                CommonFunc.ReadMSGByStream<NGAckActiveShopInfo>(info, netData.buf);

                List<NGTActiveShop> list = new List<NGTActiveShop>();

                // Items whose itemID has no entry in the local item table are dropped.
                foreach (var item in info.itemList)
                {
                    var shopitem = DBStore.instance.getItem((int)item.itemID);
                    if (shopitem != null)
                        list.Add(item);
                }
                // A fresh object replaces mShopInfo, so listeners read only the kept items, in
                // reverse order: server items [A, B, C] with B unknown give list [A, C] and
                // itemList [C, A].
                mShopInfo = new NGAckActiveShopInfo();
                mShopInfo.timeOutSeconds = info.timeOutSeconds;


                for (int i = 0; i < list.Count; i++)
                {
                    mShopInfo.itemList.Add(list[list.Count - 1 - i]);
                }

                SendNotification((int)NET_ID_DEFINE.ID.AckActiveShopInfo);
            }
            
        }
        else if (notification.ID == (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ACTIVE_SHOPPING)
        {
            // No data from the purchase ack is read; only a successful one is forwarded.
            if (netData != null && netData.head.uMsgErrno == 0)
                SendNotification((int)NET_ID_DEFINE.ID.AckActiveShopping);
        }
    }

    public static void SendReqShopInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ACTIVE_SHOP_INFO,
                4);
    }

    public static void SendReqShoping(uint id, uint count)
    {
        NGReqActiveShopping info = new NGReqActiveShopping();
        info.itemID = id;
        info.itemCount = count;
        System.IO.MemoryStream pMS = CommonFunc.GetMSGStream<NGReqActiveShopping>(info);
        Game.GetNetManager().SendProtocolToGS(pMS, (int)ServiceProtocl.MSGCodeEnd.ID_REQ_ACTIVE_SHOPPING,
            4);
        pMS = null;
        info = null;
    }
}
