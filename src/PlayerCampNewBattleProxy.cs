/*
 * Client-side network proxy for the camp battle mode. It sends requests to the TID_MATRIX_SVRD
 * service and routes the matching acknowledgements through HandleMSG to one handler per message
 * ID. Handlers decode the reply into caches (init data, teams by formid, cities by id, rank rows,
 * role show info, ghosts by teamid) and then raise a notification for listeners. Several replies
 * trigger follow-up requests, and a march request makes a two-step round trip through the
 * single-team query before it is sent. It also works out activity open times from config entries
 * and uses the CampBattleSpotLine table to place markers along map lines and sum route lengths.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using CALNEREN.Patterns;

/// <summary>
/// Each Send method serializes a request and returns at once. The matching Retrun handler runs
/// later, when HandleMSG receives the server reply, so cached fields only change on those replies.
/// </summary>
public class PlayerCampNewBattleProxy : NetProxy
{
    public bool isRecvData = false;
    /// <summary>
    /// Last successful init reply, replaced whole on each one and null until the first arrives. The
    /// put-phantom reply overwrites its ghostnr, and GetGhostPrice reads it.
    /// </summary>
    public NGAckCampNewBattleInitData mNGAckCampNewBattleInitData;
    /// <summary>
    /// Team status keyed by formid. It is cleared and rebuilt on each init reply, a single-team
    /// reply replaces one entry, and a march reply replaces the path of an existing entry.
    /// </summary>
    public Dictionary<uint, Teamstatus> mTeamstatusDic = new Dictionary<uint, Teamstatus>();
    /// <summary>
    /// City status keyed by city id. Only the init reply fills it, clearing it first.
    /// </summary>
    public Dictionary<uint, CityStatus> mMapPoinDic = new Dictionary<uint, CityStatus>();

    /// <summary>
    /// Two-step march state. When true, a march request is waiting for the single-team reply, and
    /// hassenddat holds that pending request.
    /// </summary>
    private bool hassend = false;
    private NGReqCampNewBattleStartFind hassenddat;

    public List<CampNewBattleRankData> mCampNewBattleRankData;
    /// <summary>
    /// Show info keyed by roleId. It is never cleared, so entries from earlier rank replies stay
    /// until a later reply overwrites them.
    /// </summary>
    public Dictionary<uint, RoleShowInfo> mRankRoleShowInfo = new Dictionary<uint, RoleShowInfo>();
    /// <summary>
    /// Formid from the last successful full-hp reply; it stays 0 until one arrives.
    /// </summary>
    public uint fullHpformid = 0;

    /// <summary>
    /// Ghost data keyed by teamid. The ghost-info reply rebuilds it and the delete reply removes
    /// single entries; callers read a copy through mCampNewBattleGhostDataList.
    /// </summary>
    protected Dictionary<uint, CampNewBattleGhostData> mCampNewBattleGhostDataDic = new Dictionary<uint, CampNewBattleGhostData>();
    // 0 : 未开启。 1 : 已开启
    public byte TaskOverstatus = 0;
    #region 地图线  头尾挨在一起 

    /// <summary>
    /// SetPos pairs two calls with these fields: sign 1 stores the start transform in mnow, sign 2
    /// stores the end in mnext, and the computation runs only once both flags are set.
    /// </summary>
    private bool sign1 = false;
    private bool sign2 = false;
    private Transform mnow;
    private Transform mnext;

    #endregion

    #region 对象初始化，声明，和声明消息
    private List<int> mListMSGInterests;
    public static string NAME = "PlayerCampNewBattleProxy";
    public PlayerCampNewBattleProxy() : base(NAME)
    {
        // ListMSGInterests hands out this list, and HandleMSG has one branch for each of these 19
        // IDs. Handling a new message needs both an entry here and a branch there.
        mListMSGInterests = new List<int> { (int)GAME_CMD.SCID_NGAckCampNewBattleInitData, (int)GAME_CMD.SCID_NGAckCampNewBattleStartFind,
            (int)GAME_CMD.SCID_NGAckCampNewBattleOneGroupData, (int)GAME_CMD.SCID_NGAckCampNewBattleHit, (int)GAME_CMD.SCID_NGAckCampNewBattleOnePointData,
            (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTask, (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTaskGetGift,
            (int)GAME_CMD.SCID_NGAckCampNewBattlePutPhantom, (int)GAME_CMD.SCID_NGAckCampNewBattleProvocation, (int)GAME_CMD.SCID_NGAckCampNewBattleRank,
            (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGet, (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskData,
            (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGetGift, (int)GAME_CMD.SCID_NGAckCampNewBattleFullHp, (int)GAME_CMD.SCID_NGAckCampNewBattleGhostInfo,
            (int)GAME_CMD.SCID_NGAckCampNewBattleDeleteGhost, (int)GAME_CMD.SCID_NtyCampNewBattleTaskOver, (int)GAME_CMD.SCID_NGAckRoleFormsInfo,
            (int)GAME_CMD.SCID_NGAckSaveForm };
    }
    public override IList<int> ListMSGInterests() { return mListMSGInterests; }
    #region 获得后台消息推送通知
    public override void HandleMSG(INotification notification)
    {
        // Body is cast with as, so a body of another type arrives as null, and most handlers
        // return early on null.
        NetEventData newData = notification.Body as NetEventData;
        if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleInitData)
        {
            RetrunAckCampNewBattleInitData(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleStartFind)
        {
            RetrunAckCampNewBattleStartFind(newData);
        }
       else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleOneGroupData)
        { 
          RetrunAckCampNewBattleOneGroupData(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleHit)
        {
            RetrunAckCampNewBattleHit(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleOnePointData)
         {
          RetrunAckCampNewBattleOnePointData(newData);
          }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTask)
        {
            RetrunAckCampNewBattleNationalTask(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleNationalTaskGetGift)
         {
            RetrunAckCampNewBattleNationalTaskGetGift(newData);
           }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattlePutPhantom)
        {
            RetrunAckCampNewBattlePutPhantom(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleProvocation)
        {
            RetrunAckCampNewBattleProvocation(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleRank)
        {
             RetrunAckCampNewBattleRank(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGet)
        {
            RetrunAckCampNewBattleSelfTaskGet(newData);
        }
       else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskData)
        {
         RetrunAckCampNewBattleSelfTaskData(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGetGift)
        {
        RetrunAckCampNewBattleSelfTaskGetGift(newData);
        }
      else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleFullHp)
        {
            RetrunAckCampNewBattleFullHp(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleGhostInfo)
       {
            RetrunAckCampNewBattleGhostInfo(newData);
       }
      else if (notification.ID == (int)GAME_CMD.SCID_NGAckCampNewBattleDeleteGhost)
       {
         RetrunAckCampNewBattleDeleteGhost(newData);
       }
      else if (notification.ID == (int)GAME_CMD.SCID_NtyCampNewBattleTaskOver)
       {
            NtyCampNewBattleTaskOver(newData);
       }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckRoleFormsInfo)
        {
           // Replies to the role forms request go to the rank show-info handler, which drops any
           // reply whose session id does not match the one the rank request used.
           RetrunAckGetStarRankInfo(newData);
        }
        else if (notification.ID == (int)GAME_CMD.SCID_NGAckSaveForm)
        {
            NetEventData newData1 = notification.Body as NetEventData;

            if (newData1.head.uMsgErrno == 0)
            {
                NGAckSaveForm msg1 = new NGAckSaveForm();
                // The same buffer is decoded again from its start by HandMatrixFrom, this time as
                // NGAckMatrixFrom.
                CommonFunc.ReadMSGByStream(msg1, newData.buf);
                HandMatrixFrom(newData1);
            }
            else
            {
                Debug.LogWarning("AckHeroSaveCamp 异常");
            }
        }
    }


    /// <summary>
    /// For a save-form reply whose dwType is 60, 61 or 62, the dwType value itself is sent as the
    /// id of a single-team request, which refreshes that team's cached status.
    /// </summary>
    void HandMatrixFrom(NetEventData data)
    {
        // 处理返回结果
        if (data.head.uMsgErrno == 0)
        {
            NGAckMatrixFrom msg = new NGAckMatrixFrom();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (msg.dwType == 60 || msg.dwType == 61 || msg.dwType == 62)
            {
                SendReqCampNewBattleOneGroupData(msg.dwType);
            }
        }
    }
    #endregion
    #endregion

    #region 向服务器请求，向服务器发消息
    //请求攻城战信息
    public static void SendReqCampNewBattleInitData(NGReqCampNewBattleInitData dat)
    {
        NGReqCampNewBattleInitData obj = new NGReqCampNewBattleInitData();
        // A null argument is allowed: the task-over handler passes null and gets a default request
        // object.
        if (dat != null)
        {
            obj = dat;
        }
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleInitData, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }
    //请求攻城战信息 返回
    void RetrunAckCampNewBattleInitData(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleInitData msg = new NGAckCampNewBattleInitData();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The old dictionaries are cleared before refilling, so teams or cities missing from
            // this reply disappear. If an id repeats within the reply, the later entry wins.
            mNGAckCampNewBattleInitData = msg;
            mTeamstatusDic.Clear();
            mMapPoinDic.Clear();
            msg.team.ForEach(x => {
                mTeamstatusDic[x.formid] = x;
            });
            msg.city.ForEach(x =>
            {
                mMapPoinDic[x.id] = x;
            });
            // Raised without a body, so listeners read the refreshed fields on this proxy.
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleInitData);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求行军
    //由服务器算路，客统计本地路上点数数据
    public void SendReqCampNewBattleStartFind(NGReqCampNewBattleStartFind dat)
    {
        // First call: the request is stored, the team's current status is requested, and the
        // method returns without sending. The single-team reply sees hassend, may append the
        // team's latest path end, and calls back in. That second call resets the flag and falls
        // through to the path trimming and sending below. A second march request made while one is
        // pending takes the second-call path at once.
        if (!hassend)
        {
            hassend = true;
            hassenddat = dat;
            SendReqCampNewBattleOneGroupData(dat.formid);
            return;
        }
       else
        {
            hassend = false;
        }
       
        // The path list is changed in place. A duplicated final point is dropped here and once
        // more below, so [5,7,7,7] becomes [5,7].
        if (dat.path.Count <= 1)
        {
            Debug.LogWarning("路线异常");
        }
        else if (dat.path[dat.path.Count - 1] == dat.path[dat.path.Count - 2])
        {
            dat.path.RemoveAt(dat.path.Count - 1);
        }
        if (dat.path.Count <= 1)
        {
            Debug.LogWarning("路线异常");
        }
        else if (dat.path[dat.path.Count - 1] == dat.path[dat.path.Count - 2])
        {
            dat.path.RemoveAt(dat.path.Count - 1);
        }
        // A route that steps out and straight back is cut off at its start. For example, [4,9,4]
        // has its last two points removed and becomes [4].
        if (dat.path.Count >= 3)
        { 
            if (dat.path[dat.path.Count - 1] == dat.path[dat.path.Count - 3])
            {
                dat.path.RemoveAt(dat.path.Count - 1);
                dat.path.RemoveAt(dat.path.Count - 1);
            }
        }
        // A single remaining point is doubled, so [4] becomes [4,4] and the request still carries
        // a start and an end.
        if (dat.path.Count == 1)
        {
        dat.path.Add(dat.path[0]);
        }
        bool sbol = false;
        int sstart = 0;
        int send = 0;
      // If the table lists a direct line from the first point to the last one, the whole path is
      // replaced by just those two points. For example, [3,8,6] becomes [3,6] when point 3 links
      // straight to 6.
      Dictionary<int, CampBattleSpotLine> mCampBattleSpotLineDic =   (DBStore.instance as DBStore).CampBattleSpotLineDic();
        mCampBattleSpotLineDic[(int)dat.path[0]].LineSpot.ForEach(x =>
        {
            if (x.id == dat.path[dat.path.Count-1])
            {
                sstart  = (int)dat.path[dat.path.Count - 1];
                send  = (int)dat.path[0];
                sbol = true;
            }
          
        });
        if (sbol)
        {
            dat.path.Clear();
            dat.path.Add((uint)send);
            dat.path.Add((uint)sstart);
        }
        NGReqCampNewBattleStartFind obj = new NGReqCampNewBattleStartFind();
        // The request that is sent is the caller's object with the trimmed path, not the fresh
        // instance created on the line above.
        obj = dat;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleStartFind, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }
    //请求行军 返回
    void RetrunAckCampNewBattleStartFind(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleStartFind msg = new NGAckCampNewBattleStartFind();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The formid must already be cached from an init or single-team reply; otherwise the
            // dictionary indexer throws.
            mTeamstatusDic[msg.formid].path.Clear();
            msg.path.ForEach(x => {
                mTeamstatusDic[msg.formid].path.Add( x);
            });
           
            // The refresh reply normally arrives with hassend false, so it is that reply that
            // tells listeners the team changed.
            SendReqCampNewBattleOneGroupData(msg.formid);

        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求及请求推送单部队数据 
    public static void SendReqCampNewBattleOneGroupData(uint id)
    {
        NGReqCampNewBattleOneGroupData obj = new NGReqCampNewBattleOneGroupData();
        obj.formid = id;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleOneGroupData, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }
    //请求及请求推送单部队数据 返回
    void RetrunAckCampNewBattleOneGroupData(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleOneGroupData msg = new NGAckCampNewBattleOneGroupData();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The whole cached entry is replaced, including the path just written by the march
            // reply.
            mTeamstatusDic[msg.team.formid] = msg.team;
            if (hassend)
            {
                // The stored path is extended only when the team's current path ends somewhere
                // else. With a stored path [4,9] and a team path ending at 4, the path becomes
                // [4,9,4], which the trimming on the second call reduces to [4,4].
                if (hassenddat.path[hassenddat.path.Count - 1] != msg.team.path[msg.team.path.Count - 1])
                {
                    hassenddat.path.Add(msg.team.path[msg.team.path.Count - 1]);
                }
                SendReqCampNewBattleStartFind(hassenddat);
            }
            else
            {
             // The formid is the notification body, so listeners look the team up in
             // mTeamstatusDic.
             SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleOneGroupData, msg.team.formid);
            }
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求攻城战站位 选择前锋后军
    public static void SendReqCampNewBattleChangeSign()
    {
        NGReqCampNewBattleChangeSign obj = new NGReqCampNewBattleChangeSign();
        // The on field is always sent as 0.
        obj.on = 0;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleChangeSign, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }



    public static void SendReqCampNewBattleHit(uint cityid)
    {
        NGReqCampNewBattleHit obj = new NGReqCampNewBattleHit();
        obj.cityid = cityid;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleHit, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }
    void RetrunAckCampNewBattleHit(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleHit msg = new NGAckCampNewBattleHit();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleHit, msg);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    //请求据点内部队数据
    public static void SendReqCampNewBattleOnePointData(uint cityid)
    {
        // City ids 32, 2, 11 and 21 send nothing. Every other id sends a point-data request, and
        // that includes the refresh the put-phantom reply asks for.
        switch (cityid)
        {
            case 32:
                break;
            case 2:
                break;
            case 11:
                break;
            case 21:
                break;

            default:
                NGReqCampNewBattleOnePointData obj = new NGReqCampNewBattleOnePointData();
                obj.cityid = cityid;
                // 序列化结构体
                MemoryStream msgData = CommonFunc.GetMSGStream(obj);
                Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleOnePointData, (int)SERVICE_ID.TID_MATRIX_SVRD);
                msgData = null;
                obj = null;
                break;
        }
       
    }
    //请求据点内部队数据 返回
    void RetrunAckCampNewBattleOnePointData(NetEventData data)
    {
		if (data == null)
		{
			return;
		}
		if (data.head.uMsgErrno == 0)
		{
			NGAckCampNewBattleOnePointData msg = new NGAckCampNewBattleOnePointData();
			CommonFunc.ReadMSGByStream(msg, data.buf);
			SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleOnePointData, msg);
		}
		else
		{
			Debug.LogWarning("失败：" + data.head.uMsgErrno);
		}
    }
    //请求国家任务信息
    public static void SendReqCampNewBattleNationalTask()
    {
        // This request and the other parameterless ones pass a null stream, so only the command
        // and service ids go out.
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleNationalTask, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求国家任务数据 返回
    void RetrunAckCampNewBattleNationalTask(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleNationalTask msg = new NGAckCampNewBattleNationalTask();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleNationalTask, msg);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求国家任务领取大礼
    public static void SendReqCampNewBattleNationalTaskGetGift()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleNationalTaskGetGift, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求国家任务领取大礼 返回
    void RetrunAckCampNewBattleNationalTaskGetGift(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            // After a gift claim, the national task data is fetched again so that listeners
            // receive the updated task state in a later notification.
            SendReqCampNewBattleNationalTask();
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleNationalTaskGetGift);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    /// <summary>
    /// The price list comes from config entry 228, written as "id:count" pairs joined by commas.
    /// Pairs without exactly two parts are skipped, and values that fail to parse become 0. The
    /// cached ghostnr is a 1-based index into the list, and values past the end are clamped to the
    /// last entry. For counts [10,20,30]: ghostnr 2 gives 20, ghostnr 5 gives 30, and ghostnr 0
    /// matches nothing, so it logs a warning and returns 0.
    /// </summary>
    public int GetGhostPrice()
    {
        List<IDCount> mIDCountList = new List<IDCount>();
        CampBase mGhostPriceCampBase = (DBStore.instance as DBStore).getCampBase(228);
        if (mGhostPriceCampBase != null)
        {
            string[] mGhostPriceStr = mGhostPriceCampBase.Value.Split(',');
            mIDCountList.Clear();
            for (var i = 0; i < mGhostPriceStr.Length; i++)
            {
                string[] mTempStr = mGhostPriceStr[i].Split(':');
                if (mTempStr.Length == 2)
                {
                    IDCount id = new IDCount();
                    int itemId = 0;
                    int itemCount = 0;
                    int.TryParse(mTempStr[0], out itemId);
                    int.TryParse(mTempStr[1], out itemCount);
                    id.id = itemId;
                    id.count = itemCount;
                    mIDCountList.Add(id);
                }
            }
        }
        if(mNGAckCampNewBattleInitData.ghostnr >= mIDCountList.Count)
        {
            return mIDCountList[mIDCountList.Count - 1].count;
        }
        else
        {
            for (var i = 0; i < mIDCountList.Count; i++)
            {
                if (i + 1 == mNGAckCampNewBattleInitData.ghostnr)
                {
                    return mIDCountList[i].count;
                }
            }
            Debug.LogWarning("Error ghostnr = " + mNGAckCampNewBattleInitData.ghostnr);
        }
        return 0;
    }
    //请求放置前锋
    public static void SendReqCampNewBattlePutPhantom(uint formid, uint cityid)
    {
        NGReqCampNewBattlePutPhantom obj = new NGReqCampNewBattlePutPhantom();
        obj.cityid = cityid;
        obj.formid = formid;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattlePutPhantom, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }
    //请求放置前锋 返回
    void RetrunAckCampNewBattlePutPhantom(NetEventData data)
    {
       
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattlePutPhantom msg = new NGAckCampNewBattlePutPhantom();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // Updating the cached ghostnr makes the next GetGhostPrice call price the next
            // placement, with no new init request needed.
            mNGAckCampNewBattleInitData.ghostnr = msg.ghostnr;
            // Fetches the city's point data again so listeners can show the placed team; for the
            // four city ids skipped in SendReqCampNewBattleOnePointData, no request goes out.
            SendReqCampNewBattleOnePointData(msg.cityid) ;
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattlePutPhantom);
         
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //发起挑衅
    public static void SendReqCampNewBattleProvocation(byte acktype, uint ackformid, uint targetuid, uint targetformid)
    {
        NGReqCampNewBattleProvocation obj = new NGReqCampNewBattleProvocation();
        obj.acktype=acktype;
        obj.ackformid=ackformid;
        obj.targetuid=targetuid;
        // The targetformid argument is written to the message's targetteamid field.
        obj.targetteamid = targetformid;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleProvocation, (int)SERVICE_ID.TID_MATRIX_SVRD);
        msgData = null;
        obj = null;
    }
    //发起挑衅 返回
    void RetrunAckCampNewBattleProvocation(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleProvocation msg = new NGAckCampNewBattleProvocation();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // Only the report part of the reply goes to listeners.
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleProvocation, msg.report);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求排行榜
    public static void SendReqCampNewBattleRank()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleRank, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求排行榜 返回
    void RetrunAckCampNewBattleRank(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleRank msg = new NGAckCampNewBattleRank();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The rank rows are stored at once, but the rank notification is only raised once show
            // info for the listed roles arrives in RetrunAckGetStarRankInfo.
            mCampNewBattleRankData = msg.list;
            List<RoleFormReqForms> rolelist = new List<RoleFormReqForms>();
            for (var i=0;i<msg.list.Count;i++)
            {
                RoleFormReqForms obj = new RoleFormReqForms();
                obj.dwUserId = msg.list[i].id;
                // Rows with user id 0 are left out of the show-info request.
                if(obj.dwUserId != 0)
                {
                    rolelist.Add(obj);
                }
            }
            PlayerProxy pp = (Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);
            RoleFormReqForms f0 = new RoleFormReqForms();
            // The current player's own id is always appended, even when it already appears in the
            // rank list.
            f0.dwUserId = pp.playerBaseInfo.userID;
            rolelist.Add(f0);

            // The session id 51456 is echoed back in the reply, where RetrunAckGetStarRankInfo
            // uses it to accept only replies to this request.
            SendReqFormsInfoList(51456, rolelist, 1);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //玩家红黑榜 请求获取名将的情况
    static void SendReqFormsInfoList(uint dwSessionId ,List<RoleFormReqForms> forms,byte byShowInfoOnly =0)
    {
        // Each entry of forms is copied into vecUserId in the given order.
        NGReqRoleFormsInfo msgInfo = new NGReqRoleFormsInfo();

        msgInfo.dwSessionId = dwSessionId;
        msgInfo.byShowInfoOnly = byShowInfoOnly;//0  取getShowInfo false ，1 反之
        for (int i =0;i<forms.Count;i++) 
        {
          msgInfo.vecUserId.Add(forms[i]);
        }
        MemoryStream msg = CommonFunc.GetMSGStream(msgInfo);
        Game.GetNetManager().SendProtocolToGS(msg, (int)GAME_CMD.CSID_NGReqRoleFormsInfo, (int)SERVICE_ID.TID_MATRIX_SVRD);

        msgInfo = null;
        msg = null;
    }
 
    /// <summary>
    /// 玩家红黑榜 返回获取名将的情况
    /// </summary>
    /// <param name="data"></param>
    void RetrunAckGetStarRankInfo(NetEventData data)
    {
        if (data == null)
            return;

        // A reply with a non-zero errno is ignored without a log entry.
        if (data.head.uMsgErrno == 0)
        {
            NGAckRoleFormsInfo msgInfo = new NGAckRoleFormsInfo();
           
            CommonFunc.ReadMSGByStream(msgInfo, data.buf);
            if (msgInfo.dwSessionId != 51456)//攻城战阵法
                return;

            foreach(ShowInfoWithFormsList info in msgInfo.vecShowInfoWithForms)
            {
              mRankRoleShowInfo[info.showInfo.roleId] = info.showInfo;
            }
            
                // This fires the rank notification with no body; listeners read
                // mCampNewBattleRankData and mRankRoleShowInfo.
                SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleRank);
        }
    }


    //请求领取个人任务
    public static void SendReqCampNewBattleSelfTaskGet()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleSelfTaskGet, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求领取个人任务 返回
    void RetrunAckCampNewBattleSelfTaskGet(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            // Accepting a personal task triggers a task-data request, and that reply is what
            // notifies listeners.
            SendReqCampNewBattleSelfTaskData();
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求个人任务信息
    public static void SendReqCampNewBattleSelfTaskData()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleSelfTaskData, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求个人任务信息 返回
    void RetrunAckCampNewBattleSelfTaskData(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleSelfTaskData msg = new NGAckCampNewBattleSelfTaskData();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // A task id of 0 is only logged; the message is still forwarded.
            if (msg.taskid == 0)
            {
                Debug.LogWarning("服务器返回任务id = 0" );
            }
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskData, msg);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求领取个人任务奖励
    public static void SendReqCampNewBattleSelfTaskGetGift()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleSelfTaskGetGift, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求领取个人任务奖励 返回
    void RetrunAckCampNewBattleSelfTaskGetGift(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            // Task data is fetched again after the reward is claimed, and the gift notification
            // fires right away without waiting for it.
            SendReqCampNewBattleSelfTaskData();
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleSelfTaskGetGift);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求打满血门将
    public static void SendReqCampNewBattleFullHp(uint formid)
    {
        NGAckCampNewBattleFullHp obj = new NGAckCampNewBattleFullHp();
        obj.formid = formid;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleFullHp, (int)SERVICE_ID.TID_MATRIX_SVRD);
        obj = null;
        msgData = null;
    }
    //请求打满血门将 返回
    void RetrunAckCampNewBattleFullHp(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleFullHp msg = new NGAckCampNewBattleFullHp();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The formid is kept for listeners, then that team's status is fetched again.
            fullHpformid = msg.formid;
            SendReqCampNewBattleOneGroupData(msg.formid);
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleFullHp);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //幽灵将领

    public List<CampNewBattleGhostData> mCampNewBattleGhostDataList()
    {
       // Returns a new list of the dictionary values, so changing it does not change the cache.
       // The order follows dictionary enumeration.
       return new List<CampNewBattleGhostData>(mCampNewBattleGhostDataDic.Values);
    }
    //请求可删除幽灵信息
    public static void SendReqCampNewBattleGhostInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (int)GAME_CMD.CSID_NGReqCampNewBattleGhostInfo, (int)SERVICE_ID.TID_MATRIX_SVRD);
    }
    //请求可删除幽灵信息 返回
    void RetrunAckCampNewBattleGhostInfo(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleGhostInfo msg = new NGAckCampNewBattleGhostInfo();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The ghost cache is replaced whole, so ghosts missing from the reply disappear. For a
            // repeated teamid, the later entry wins.
            mCampNewBattleGhostDataDic.Clear();
            msg.GhostList.ForEach(x =>
            {
                mCampNewBattleGhostDataDic[x.teamid] = x;
            });
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleGhostInfo);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //请求删除幽灵将领
    public static void SendReqCampNewBattleDeleteGhost(uint teamid)
    {
        NGReqCampNewBattleDeleteGhost obj = new NGReqCampNewBattleDeleteGhost();
        obj.teamid = teamid;
        // 序列化结构体
        MemoryStream msgData = CommonFunc.GetMSGStream(obj);
        Game.GetNetManager().SendProtocolToGS(msgData, (int)GAME_CMD.CSID_NGReqCampNewBattleDeleteGhost, (int)SERVICE_ID.TID_MATRIX_SVRD);
        obj = null;
        msgData = null;
    }
    //请求删除幽灵将领 返回
    void RetrunAckCampNewBattleDeleteGhost(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NGAckCampNewBattleDeleteGhost msg = new NGAckCampNewBattleDeleteGhost();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // Removing a teamid that is not cached does nothing, and the notification still fires.
            mCampNewBattleGhostDataDic.Remove(msg.teamid);
            SendNotification((int)GAME_CMD.SCID_NGAckCampNewBattleDeleteGhost);

        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    //活动结束前5（待定）分钟广播
    void NtyCampNewBattleTaskOver(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno == 0)
        {
            NtyCampNewBattleTaskOver msg = new NtyCampNewBattleTaskOver();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // The status is stored, then both init data and national task data are requested again
            // so the caches pick up the changed phase.
            TaskOverstatus = msg.status;
            SendReqCampNewBattleInitData(null);
            SendReqCampNewBattleNationalTask();
            SendNotification((int)GAME_CMD.SCID_NtyCampNewBattleTaskOver);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }
    #endregion

    #region 开放时间活动管理器
    //开放时间活动管理器
    public NewBattleIsOpen GetActIsOpenPublic(int openlv, string openStateValue, int opentime, int closetime, int earlytime = 0)
    {
        // The result starts closed with lesstime 999 and earlyopentime 0. Each early return hands
        // back these defaults unless the branch changed them.
        NewBattleIsOpen obj = new NewBattleIsOpen();
        obj.isopen = false;
        obj.lesstime = 999;
        obj.earlyopentime = 0;
        
        // The comma list is indexed by DayOfWeek, where Sunday is 0, and the day counts as open
        // only when that entry parses to 1.
        string[] mOpenArray1 = openStateValue.Split(',');

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (playerProxy.playerBaseInfo.level < openlv)
        {
            return obj;
        }
        DateTime NowTime = Game.GetTimeManager().serverDataTime();
        int Now = 0;
        int.TryParse(mOpenArray1[(int)NowTime.DayOfWeek], out Now);
        if (Now == 1)
        {
            // The server time is taken modulo 86400 to get seconds within the day, which are
            // compared with opentime and closetime. For example, with opentime 72000, closetime
            // 75600 and earlytime 600: at 71700 the result is closed with earlyopentime 300, at
            // 73000 it is open with lesstime 2600, and at 76000 it is closed.
            if (Game.GetTimeManager().serverRemainTime() % 86400 < opentime)
            {
                if (earlytime != 0 && Game.GetTimeManager().serverRemainTime() % 86400 > opentime - earlytime)
                {
                    obj.earlyopentime = opentime - Game.GetTimeManager().serverRemainTime() % 86400;
                }
                return obj;
            }
            else if (Game.GetTimeManager().serverRemainTime() % 86400 > closetime)
            {
                return obj;
            }
            else
            {
                // Both bounds count as open, so exactly at closetime isopen is true with lesstime
                // 0.
                obj.isopen = true;
                obj.lesstime = closetime - Game.GetTimeManager().serverRemainTime() % 86400;
                return obj;
            }

        }
        return obj;
    }
    //开放时间活动管理器
    public NewBattleIsOpen GetNewBattleIsOpen()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        NewBattleIsOpen obj = new NewBattleIsOpen();
        obj.isopen = false;
        obj.lesstime = 999;
        // A player with campID 0 gets the closed result before any config is read.
        if (playerProxy.playerBaseInfo.campID == 0)
        {
            return obj;
        }
        CampBase mOpenStateCampBase = (DBStore.instance as DBStore).getCampBase(238);

        // Config entries map in order to level threshold, open-day list, open time, close time and
        // early-notice time. int.Parse throws if any of them is not a plain integer.
        return GetActIsOpenPublic(int.Parse((DBStore.instance as DBStore).getCampBase(74).Value),
            mOpenStateCampBase.Value,
            int.Parse((DBStore.instance as DBStore).getCampBase(204).Value),
            int.Parse((DBStore.instance as DBStore).getCampBase(205).Value),
            int.Parse((DBStore.instance as DBStore).getCampBase(243).Value)
            );
    }
    /// <summary>
    /// Result of the open-time check: whether the activity is open now, seconds until close while
    /// open, and seconds until open inside the early-notice window.
    /// </summary>
    public class NewBattleIsOpen
    {
        public bool isopen;
        public int lesstime = 999;
        public int earlyopentime;
    }
    #endregion
    #region 地图连线
   //传入一个点，获得移动进度，返回 目的点 进度
    public UnityEngine.Vector3 SetPos(Transform tran, int hasgo , int sign)
    {
        // (999,999,999) is returned until both ends of a pair have arrived, and also when the
        // table has no line between them, so callers must check for it. Transform names must parse
        // as integers that are spot ids in the table.
        UnityEngine.Vector3 outvec = new Vector3(999f, 999f, 999f);
        //2 为 to  1 为from  
      
        
        if (sign == 1)
        {
            sign1 = true;
            mnow = tran;
         
        }
        if (sign == 2)
        {
            sign2 = true;
            mnext = tran;
           
        }

        // The call that completes the pair computes the point using its own hasgo, then both flags
        // are reset for the next pair. The two calls may come in either order.
        if (sign1 && sign2 )
        {
            sign1 = false;
            sign2 = false;
            Dictionary<int, CampBattleSpotLine> mCampBattleSpotLineDic = (DBStore.instance as DBStore).CampBattleSpotLineDic();
            mCampBattleSpotLineDic[int.Parse(mnow.name)].LineSpot.ForEach(x =>
            {
                if (x.id == int.Parse(mnext.name))
                {
                    if (hasgo <0)
                    {
                        // A negative progress counts back from the far end. For example, with a
                        // line count of 10, hasgo -3 becomes 7.
                        hasgo = x.count + hasgo;
                    }
                    // Progress is a fraction of the line's step count; for example, 4 of 10 gives
                    // 0.4, a point 40% of the way from start to end. The 10000 offset from addpos
                    // is added to both ends, so it cancels in each difference.
                    float type = ((float)hasgo / (float)x.count);
                    // The computed point is offset from the start transform, which itself stays
                    // where it is.
                    outvec = mnow.transform.position
                    + new Vector3(
                        (type *
                        (addpos(mnext.position.x) - addpos(mnow.position.x)))
                      , (type *
                        (addpos(mnext.position.y) - addpos(mnow.position.y)))
                      , (type *
                        (addpos(mnext.position.z) - addpos(mnow.position.z)))
                        )
                    ;
                    // Zero progress returns the start position exactly.
                    if (hasgo == 0)
                    {
                        outvec = mnow.position;
                    }

                }
            });
        }

    
        return outvec;
    }

    float addpos(float flo)
    {
        return (flo + 10000f);
    }
    //通过一个点串，计算总距离
    public int Alllong(List<uint> list , int hasgo)
    {
        // A list with fewer than two points has no hops, so 0 is returned.
        if (list.Count <= 1)
        {
            return 0 ;
        }
        uint totalLength=0;
        int matchedHops = 0;
        Dictionary<int , CampBattleSpotLine> mCampBattleSpotLine = (DBStore.instance as DBStore).CampBattleSpotLineDic();
  
        // For each consecutive pair, the first matching line entry of the earlier point supplies
        // that hop's step count.
        for(var i =0;i< (list.Count -1);i++)
        {
        
            for (var j = 0; j < mCampBattleSpotLine[(int)list[i]].LineSpot.Count; j++)
            {
                if (list[i + 1] == mCampBattleSpotLine[(int)list[i]].LineSpot[j].id)
                {
                    matchedHops++;
                     totalLength += (uint)mCampBattleSpotLine[(int)list[i]].LineSpot[j].count;
                    break;
                }
               
            }

        }
        // The total is returned only if every hop matched. For example, hops 1→2 of 5 and 2→3 of 8
        // with hasgo 3 give 10; one missing link logs a warning and gives 0.
        if (matchedHops == (list.Count - 1))
        {
            return (int)totalLength - hasgo;
        }
       
            Debug.LogWarning("此路线不同，请检查CampBattleSpotLine表");
      
       
        return 0;
    }



    //通过两点位置，计算距离
    public int Alllong(uint Now ,uint to, int hasgo)
    {
        // Returns the remaining steps on the single line from Now to to. For example, a count of 6
        // with hasgo 2 gives 4. Progress past the count logs a warning but still returns the
        // negative value.
        Dictionary<int, CampBattleSpotLine> mCampBattleSpotLine = (DBStore.instance as DBStore).CampBattleSpotLineDic();
 

        for (var j = 0; j < mCampBattleSpotLine[(int)Now].LineSpot.Count; j++)
        {
            if (to == mCampBattleSpotLine[(int)Now].LineSpot[j].id)
            {
                if(mCampBattleSpotLine[(int)Now].LineSpot[j].count - hasgo <0)
                {
                    Debug.LogWarning("count = "+ mCampBattleSpotLine[(int)Now].LineSpot[j].count + "//hasgo = "+ hasgo);
                }
                return mCampBattleSpotLine[(int)Now].LineSpot[j].count - hasgo;
            }

        }
        // If Now has no line to to, the warning is logged and 0 is returned, the same as having
        // arrived.
        Debug.LogWarning("Now and to 不通，请检查配表");
        return 0;
    }
    #endregion




}
