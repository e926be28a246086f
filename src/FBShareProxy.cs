/*
 * Tracks share status with the game server. Three Send methods issue requests with no payload.
 * HandleMSG stores the share-info ack, sets shareStatus on report and reward acks, and
 * re-broadcasts each ack ID on success.
 */
using SanGuo.Protocol;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// fbshareproxy
/// </summary>
public class FBShareProxy : NetProxy
{
    /// <summary>
    /// Last share info from the server: null until a successful NetAckShareInfo, after which later
    /// acks update its shareStatus in place.
    /// </summary>
    public NGAckShareInfo ackShareInfo;
    private List<int> mListMSGInterests = new List<int>();
    public static string NAME = "FBShareProxy";

    public FBShareProxy() : base(NAME)
    {
        mListMSGInterests.AddRange(new int[] { (int)NET_ID_ACK.NetAckShareInfo, (int)NET_ID_ACK.NetAckShareReport, (int)NET_ID_ACK.AckShareReward });
    }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        if (notification.ID == (int)NET_ID_ACK.NetAckShareInfo)
        {
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno == 0)
            {
                ackShareInfo = new NGAckShareInfo();
                CommonFunc.ReadMSGByStream<NGAckShareInfo>(ackShareInfo, eventData.buf);

                SendNotification((int)NET_ID_ACK.NetAckShareInfo);
            }
        }

        if (notification.ID == (int)NET_ID_ACK.NetAckShareReport)
        {
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno == 0)
            {
                // Relies on ackShareInfo from an earlier NetAckShareInfo; a report ack sets status
                // 1 and a reward ack sets status 2.
                ackShareInfo.shareStatus = 1;
                SendNotification((int)NET_ID_ACK.NetAckShareReport);
            }
        }

        if (notification.ID == (int)NET_ID_ACK.AckShareReward)
        {
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno == 0)
            {
                ackShareInfo.shareStatus = 2;
                SendNotification((int)NET_ID_ACK.AckShareReward);
            }
        }
    }

    //发送分享信息请求
    public  void SendReqShareInfo()
    {
        // No payload is built; a null stream is passed as the body of this request, as in the two
        // methods below.
        MemoryStream MS = null;
        Game.GetNetManager().SendProtocolToGS(MS, (int)NET_ID_REQ.ReqShareInfo);
    }

    //发送分享
    public  void SendReqShareReport()
    {
        MemoryStream MS = null;
        Game.GetNetManager().SendProtocolToGS(MS, (int)NET_ID_REQ.ReqShareReport);
    }

    //发送领取分享奖励
    public  void SendShareReward()
    {
        MemoryStream MS = null;
        Game.GetNetManager().SendProtocolToGS(MS, (int)NET_ID_REQ.ReqShareReward);
    }
}
