/*
 * Keeps the client-side state of a staged camp challenge in step with the game server. Request
 * methods send protocol messages, and the matching acknowledgements come back through HandleMSG.
 * HandleMSG decodes each successful reply, updates the shared campThroughInfo, and then sends a
 * notification with the same command ID so views can refresh. The first info reply runs InitData
 * and stores campThroughInfo; the start, once-more, reset and reward handlers all write into that
 * object, so an info reply must have arrived before any of them.
 */
using CALNEREN.Patterns;
using System.Collections.Generic;
using System;
using SanGuo.Protocol;
using System.IO;
using SanGuo.DB;
using ProtoBuf;
using CALNEREN.Interfaces;
public class CampThroughProxy : NetProxy
{
    public static string NAME = "CampThroughProxy";
    public CampThroughProxy() : base(NAME)
    {
        // These five acknowledgement IDs are returned by ListMSGInterests and are exactly the
        // branches HandleMSG tests.
        mListMSGInitersts = new List<int> { (int)NetCMD.CMD_CS_GET_CAMP_THROUGH_INFO_ACK, (int)NetCMD.CMD_CS_START_CAMP_THROUGH_ACK,
            (int)NetCMD.CMD_CS_ONCE_MORE_NUM_ACK, (int)NetCMD.CMD_CS_RESET_CAMP_THROUGH_ACK, (int)NetCMD.CMD_CS_GET_CAMP_THROUGH_REWARD_ACK };
    }
    // Sent once the start and the reset replies are dealt with (NewCampThroughWnd: 51204, 51208).
    public const int NOTIFICATION_START_CAMPTHROUGH_S = (int)NetCMD.CMD_CS_START_CAMP_THROUGH_ACK;
    public const int NOTIFTCATION_RESET_C_THROUGH_S = (int)NetCMD.CMD_CS_RESET_CAMP_THROUGH_ACK;
    /// <summary>
    /// Static defaults stay in use until InitData overwrites them from the CampBase table, and
    /// every instance shares them.
    /// </summary>
    public static int startThroughID = 1;
    public static int endThroughID = 8;
    public NGAckCampThroughInfo campThroughInfo = null;
    public NGAckStartCampThrough startCampThroughInfo = null;
    public int maxOneMoreCost = 0;
    public static int MAX_THROUGHT_COUNT = 5;
    /// <summary>
    /// Rebuilt on each successful info reply from the user ID and the current date.
    /// </summary>
    public static string START_CAMPTHROUGH_KEY = string.Empty;
    /// <summary>
    /// Makes InitData run its table reads only once per instance.
    /// </summary>
    bool hasInit = false;
    List<int> mListMSGInitersts;
    public override IList<int> ListMSGInterests()
    {
        return this.mListMSGInitersts;
    }
    public void InitData()
    {
        if (hasInit)
        {
            return;
        }

        CampBase campBase = SanGuo.DB.DBStore.instance.getCampBase((int)CampBase.EnumKeys.campAboutCamerThroughStart);
        if (campBase != null)
        {
            // A missing row keeps the default, but a value that int.TryParse cannot parse writes 0
            // into the static.
            int.TryParse(campBase.Value, out startThroughID);            
        }

        campBase = SanGuo.DB.DBStore.instance.getCampBase((int)CampBase.EnumKeys.campAboutCamerThroughEnd);
        if (campBase != null)
        {
            int.TryParse(campBase.Value, out endThroughID);
        }

        campBase = SanGuo.DB.DBStore.instance.getCampBase((int)CampBase.EnumKeys.campAboutCampThroughMaxOneMoreBuyCOst);
        if (campBase != null)
        {
            int.TryParse(campBase.Value, out maxOneMoreCost);
        }

        hasInit = true;
    }

    /// <summary>
    /// Moves a decoded info reply past a finished tollgate. With at least MAX_THROUGHT_COUNT
    /// records, a record whose type equals the current tollgate's ThroughID counts as a pass.
    /// Example: current 3, ThroughID 7, record types [2,5,7,1,4] match at index 2; with
    /// NextCustomsID 4 the tollgate becomes 4 and the records are emptied. A NextCustomsID of 0
    /// goes back to startThroughID.
    /// </summary>
    public void CheckAndDealPass(NGAckCampThroughInfo msg)
    {
        if (msg.records.Count >= MAX_THROUGHT_COUNT)
        {
            CampThrough rule = SanGuo.DB.DBStore.instance.getCampThrough((int)msg.curTollgateID);
            if (rule != null)
            {
                for (int i = 0; i < msg.records.Count; i++)
                {
                    if (rule.ThroughID == msg.records[i].type)
                    {
                        if (rule.NextCustomsID != 0)
                        {
                            msg.curTollgateID = (uint)rule.NextCustomsID;
                        }
                        else
                        {
                            msg.curTollgateID = (uint)startThroughID;
                        }
                        msg.records.Clear();
                        break;
                    }
                }
            }
        }
    }
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        if (data != null)
        {
            if (notification.ID == (int)NetCMD.CMD_CS_GET_CAMP_THROUGH_INFO_ACK)
            {
                // Loading the table values first means startThroughID is in place before
                // HandleCampThroughInfo and CheckAndDealPass read it.
                InitData();
                this.HandleCampThroughInfo(data);
            }

            if (notification.ID == (int)NetCMD.CMD_CS_START_CAMP_THROUGH_ACK)
            {
                if (data.head.uMsgErrno == (int)eResError.RE_SUCCESS)
                {
                    startCampThroughInfo = new NGAckStartCampThrough();
                    CommonFunc.ReadMSGByStream<NGAckStartCampThrough>(startCampThroughInfo, data.buf);
                    // The new records are appended to the stored info rather than replacing it, so
                    // earlier picks in the round are kept.
                    campThroughInfo.isClearance = startCampThroughInfo.isClearance;
                    for (int i = 0; i < this.startCampThroughInfo.records.Count; i++)
                    {
                        this.campThroughInfo.records.Add(this.startCampThroughInfo.records[i]);                        
                    }

                    // Lowers the remaining count by the number of new records and stops at zero
                    // instead of wrapping the ushort. Example: 6 remaining and 2 records leaves 4;
                    // 3 remaining and 5 records leaves 0.
                    if (campThroughInfo.remainTimeofNums > startCampThroughInfo.records.Count)
                    {
                        campThroughInfo.remainTimeofNums -= (ushort)startCampThroughInfo.records.Count;
                    }
                    else
                    {
                        campThroughInfo.remainTimeofNums = (ushort)0;
                    }

                    this.SendNotification((int)NetCMD.CMD_CS_START_CAMP_THROUGH_ACK);
                }
            }

            if (notification.ID == (int)NetCMD.CMD_CS_ONCE_MORE_NUM_ACK)
            {
                if (data.head.uMsgErrno == (int)eResError.RE_SUCCESS)
                {
                    // Emptying the records starts a fresh round of picks on the same tollgate.
                    campThroughInfo.onceMoreCount++;                    
                    campThroughInfo.records.Clear();
                    SendNotification((int)NetCMD.CMD_CS_ONCE_MORE_NUM_ACK);
                }     
            }

            if (notification.ID == (int)NetCMD.CMD_CS_RESET_CAMP_THROUGH_ACK)
            {
                if (data.head.uMsgErrno == (int)eResError.RE_SUCCESS)
                {
                    campThroughInfo.resetNums++;
                    CampProxy campProxy = (Facade.RetrieveProxy(CampProxy.NAME) as CampProxy);                    
                    VIPProxy vipProxy = (Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy);

                    int campActNum = campProxy.GetCampActNum((int)CampAct.EnumKeys.campAboutCampThrough);                    
                    int vipNums = vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.campThroughTimes);
                    // The count is recomputed as the camp activity allowance plus the VIP-level
                    // bonus, not restored from an earlier value.
                    campThroughInfo.remainTimeofNums = (ushort)(campActNum + vipNums);

                    this.SendNotification((int)NetCMD.CMD_CS_RESET_CAMP_THROUGH_ACK);
                }
            }

            if (notification.ID == (int)NetCMD.CMD_CS_GET_CAMP_THROUGH_REWARD_ACK)
            {
                if (data.head.uMsgErrno == (int)eResError.RE_SUCCESS)
                {
                    // Claiming the reward marks it taken, clears the clearance flag and returns to
                    // startThroughID with no records.
                    campThroughInfo.isGetReward = 1;
                    campThroughInfo.isClearance = 0;
                    campThroughInfo.curTollgateID = (uint)startThroughID;
                    campThroughInfo.records.Clear();

                    this.SendNotification((int)NetCMD.CMD_CS_GET_CAMP_THROUGH_REWARD_ACK);

                }
            }
        }
    }

    public bool ShowCampThroughHit()
    {
        // Compares with the literal 1, so the result depends on the stored tollgate ID and not on
        // startThroughID.
        if (campThroughInfo != null && campThroughInfo.curTollgateID == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Decodes the info reply, passes it through CheckAndDealPass and stores it. It then either
    /// resets a cleared run (isClearance 2) or looks for a pass among the valid records, and
    /// finally notifies listeners. Nothing changes on a failed reply.
    /// </summary>
    void HandleCampThroughInfo(NetEventData data)
    {
        if (data.head.uMsgErrno == (int)eResError.RE_SUCCESS)
        {
            {
                NGAckCampThroughInfo msg = new NGAckCampThroughInfo();
                CommonFunc.ReadMSGByStream<NGAckCampThroughInfo>(msg, data.buf);
                CheckAndDealPass(msg);
                // From here msg and campThroughInfo are the same object, so the edits made through
                // msg below change the stored state.
                this.campThroughInfo = msg;                

                if (this.campThroughInfo.isClearance == 2)
                {
                    campThroughInfo.records.Clear();
                    campThroughInfo.curTollgateID = (uint)startThroughID;
                    campThroughInfo.isClearance = 0;
                }
                else
                {
                    CampThrough campThrough = SanGuo.DB.DBStore.instance.getCampThrough((int)this.campThroughInfo.curTollgateID);
                    for (int i = 0; i < msg.records.Count; i++)
                    {
                        // pos is one-based; subtracting 1 gives an index that must fall in 0 to
                        // CARD_COUNT-1 before the record is considered.
                        int record = msg.records[i].pos - 1;
                        if (CampThroughSceneComp.CARD_COUNT > record && record >= 0)
                        {
                            if (campThrough.ThroughID == msg.records[i].type)
                            {
                                msg.records.Clear();
                                // Here the tollgate advances by a plain increment of one.
                                msg.curTollgateID += 1;
                                break;
                            }
                        }
                    }
                }

                if (campThroughInfo.records.Count == 5)
                {
                    campThroughInfo.records.Clear();
                }

                PlayerProxy playerProxy = (Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);                
                // Example form: user ID, then the fixed text, then the local date as yyyy:MM:dd,
                // so the key differs per user and per day.
                START_CAMPTHROUGH_KEY = playerProxy.playerBaseInfo.userID.ToString() + "START_CAMPTHROUGH_KEY" + System.DateTime.Now.ToString("yyyy:MM:dd");
                                
                this.SendNotification((int)NetCMD.CMD_CS_GET_CAMP_THROUGH_INFO_ACK);
            }
        }
    }

    /// <summary>
    /// Advances locally without a server request. On the last tollgate (NextCustomsID 0) it only
    /// clears isGetReward. Otherwise it moves to the next ID and empties the records. Either way it
    /// re-sends the info notification. It does nothing when the current ID has no table row.
    /// </summary>
    public void GoToNextThrough()
    {
        CampThrough campThrough = SanGuo.DB.DBStore.instance.getCampThrough((int)this.campThroughInfo.curTollgateID);
        if (campThrough != null)
        {
            if (campThrough.NextCustomsID == 0)
            {
                campThroughInfo.isGetReward = 0;
            }
            else
            {
                campThroughInfo.curTollgateID = (uint)campThrough.NextCustomsID;
                campThroughInfo.records.Clear();
            }
            this.SendNotification((int)NetCMD.CMD_CS_GET_CAMP_THROUGH_INFO_ACK);
        }
    }

    /// <summary>
    /// Collects every table tollgate whose ID is at or below the current one, sorted by ID.
    /// Example: current 3 with IDs 1 to 8 gives 1, 2, 3. The list is empty until info has been
    /// received.
    /// </summary>
    public SortedList<int, CampThrough> OpenAndPassCampThrough()
    {        
        SortedList<int, CampThrough> throughs = new SortedList<int, CampThrough>();
        if (campThroughInfo != null)
        {
            foreach (CampThrough through in SanGuo.DB.DBStore.instance.CampThroughDic().Values)
            {
                if (through.ID <= campThroughInfo.curTollgateID)
                {
                    throughs.Add(through.ID, through);
                }
            }
        }

        return throughs;
    }

    /// <summary>
    /// Counts every table row, regardless of the player's progress.
    /// </summary>
    public int TotalCampThrough()
    {
        return SanGuo.DB.DBStore.instance.CampThroughDic().Count;
    }

    #region 发送消息

    public void SendReqCampThroughInfo()
    {
        // Sends no body; the reply comes back as the info acknowledgement handled in
        // HandleCampThroughInfo.
        Game.GetNetManager().SendProtocolToGS(null, (int)NetCMD.CMD_CS_GET_CAMP_THROUGH_INFO, (int)eResource.HTTP_SENDTYPE_GS);
    }

    /// <summary>
    /// Serializes the tollgate, pick type and position. A successful reply appends its records in
    /// the start branch of HandleMSG.
    /// </summary>
    public void SendReqStartCampThrough(uint tollgateID, byte type, byte pos)
    {
        NGReqStartCampThrough msg = new NGReqStartCampThrough();
        msg.type = type;
        msg.pos = pos;
        msg.tollgateID = tollgateID;
        MemoryStream data = CommonFunc.GetMSGStream<NGReqStartCampThrough>(msg);
        Game.GetNetManager().SendProtocolToGS(data, (int)NetCMD.CMD_CS_START_CAMP_THROUGH, (int)eResource.HTTP_SENDTYPE_GS);
        msg = null;
        data = null;
    }

    /// <summary>
    /// costType is passed through unchanged. A successful reply increments onceMoreCount and
    /// empties the records.
    /// </summary>
    public void SendReqOnceMoreNum(byte costType)
    {
        NGReqOnceMoreNum msg = new NGReqOnceMoreNum();
        msg.costType = costType;
        
        MemoryStream data = CommonFunc.GetMSGStream<NGReqOnceMoreNum>(msg);
        Game.GetNetManager().SendProtocolToGS(data, (int)NetCMD.CMD_CS_ONCE_MORE_NUM, (int)eResource.HTTP_SENDTYPE_GS);
        msg = null;
        data = null;
    }

    public void SendReqResetCampThrough()
    {
        // The reply recomputes the remaining count in the reset branch.
        Game.GetNetManager().SendProtocolToGS(null, (int)NetCMD.CMD_CS_RESET_CAMP_THROUGH, (int)eResource.HTTP_SENDTYPE_GS);
    }

    public void SendReqGetClearanceReward()
    {
        // The reply sends the run back to startThroughID in the reward branch.
        Game.GetNetManager().SendProtocolToGS(null, (int)NetCMD.CMD_CS_GET_CAMP_THROUGH_REWARD, (int)eResource.HTTP_SENDTYPE_GS);
    }
    #endregion
}
