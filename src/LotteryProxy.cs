/*
 * Keeps the client's latest lottery and login-lottery state from the game server and sends the
 * matching requests. HandleMSG reads each of four reply types from the NetEventData buffer when
 * its error code is zero, stores it in a field and re-sends it under the same ID for listeners. A
 * login-lottery info reply with no time left, or with a nonzero error, sets a per-user PlayerPrefs
 * flag. SendReqGetLoginLotteryInfo checks that flag and stops asking once it exists. showCanEffect
 * combines loginLotteryInfo, the DBStore table and PlayerProxy to decide whether the next draw is
 * affordable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using System.IO;
using System.Linq;
using CALNEREN.Interfaces;
using SanGuo.DB;
using CALNEREN.Patterns;

//NGAckLotteryInfo 53260
//NGReqLotteryInfo 53259
//NGReqRequestLottery 53261
//NGAckRequestLottery 53262

public class LotteryProxy : NetProxy {
	public static string NAME = "LotteryProxy";	
	public LotteryProxy() : base(NAME)
	{
		// These four IDs are all that ListMSGInterests returns, so HandleMSG has one branch for
		// each.
		mListMSGInterests = new List<int> { (int)PROTO_ID.PROTO_NG_ACK_LOTTERY_INFO, (int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOTTERY,
			(int)PROTO_ID.PROTO_NG_ACK_LOGIN_LOTTERY_INFO, (int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOGIN_LOTTERY };
	}
	public NGAckLotteryInfo			lotteryInfo;
	public NGAckRequestLottery 		lotteryGet;
	public NGAckLotteryInfo			loginLotteryInfo;
	public NGAckRequestLottery 		loginLotteryGet;
	/// <summary>
	/// Set true only when login-lottery info arrives with time remaining; nothing in this class
	/// sets it back to false.
	/// </summary>
	public bool loginLotteryOpen =false;
	private List<int> mListMSGInterests;
	/// <summary>
	/// Looks up the next draw (unCurLottery+1) in the login-lottery table. Example: unCurLottery 2
	/// with 5 table entries checks entry 3; with VIP 1 and cost 50, a VIP 2 player holding 60
	/// diamonds gets true. It is false before any info arrives and after the last entry.
	/// </summary>
	public bool showCanEffect{
		get{
			if(loginLotteryInfo!=null){				
				if(loginLotteryInfo.unCurLottery+1<=DBStore.instance.LoginLotteryDic().Count){
					LoginLottery loginLottery=DBStore.instance.getLoginLottery((int)loginLotteryInfo.unCurLottery+1);
					int vip=loginLottery.VIP;
					// Only the first Cost entry is compared, and only against diamonds.
					int needDiamond=loginLottery.Cost[0].count;
					var player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					if(player.vipLevel>=vip&&player.diamond>=needDiamond){
						return true;
					}
				}
			}
			return false;
		}
	}
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = new NetEventData();

        // A reply with a nonzero error code is dropped and leaves the stored field as it was,
        // which may be null after a request cleared it.
        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_LOTTERY_INFO)
        {
            data = notification.Body as NetEventData;
            if (data != null)// is ok
            {
                if (data.head.uMsgErrno == 0)
                {
                    NGAckLotteryInfo msg = new NGAckLotteryInfo();
                    CommonFunc.ReadMSGByStream<NGAckLotteryInfo>(msg, data.buf);
                    // The field is stored before notifying, so listeners reading lotteryInfo see
                    // the new message.
                    this.lotteryInfo = msg;										
                    SendNotification((int)PROTO_ID.PROTO_NG_ACK_LOTTERY_INFO, msg);
                }
            }
        }
        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOTTERY)
        {
            data = notification.Body as NetEventData;
            if (data != null)// is ok
            {
                if (data.head.uMsgErrno == 0)
                {
                    NGAckRequestLottery msg = new NGAckRequestLottery();
                    CommonFunc.ReadMSGByStream<NGAckRequestLottery>(msg, data.buf);
                    this.lotteryGet = msg;					
					SendNotification((int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOTTERY,msg);
				}
			}
		}
		//login lottery
		if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_LOGIN_LOTTERY_INFO)
		{
			data = notification.Body as NetEventData;
			if (data != null)// is ok
			{
				if (data.head.uMsgErrno == 0)
				{
					NGAckLotteryInfo msg = new NGAckLotteryInfo();
					CommonFunc.ReadMSGByStream<NGAckLotteryInfo>(msg, data.buf);
					this.loginLotteryInfo = msg;
					// With zero or negative time left, no notification is sent, so the
					// login-lottery UI is never told to open.
					if(loginLotteryInfo.unRemainTimeSeconds<=0){
						var player=Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						PlayerPrefs.SetInt("LoginLotteryInfoOver"+player.playerBaseInfo.userID.ToString(),1);
						PlayerPrefs.Save();
					}else{
						loginLotteryOpen=true;
						// The open command goes out before the info notification.
						SendNotification((int)CommandList.CMD_LOGIN_LOTTERY_OPEN);
						SendNotification((int)PROTO_ID.PROTO_NG_ACK_LOGIN_LOTTERY_INFO,msg);
					}
				}
				else{//error or not logined means no request happend this life cycle
					// PlayerPrefs persists, so this flag keeps SendReqGetLoginLotteryInfo from
					// requesting again for this user in later sessions.
					var player=Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					PlayerPrefs.SetInt("LoginLotteryInfoOver"+player.playerBaseInfo.userID.ToString(),1);
					PlayerPrefs.Save();
				}
			}
		}
		if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOGIN_LOTTERY)
		{
			data = notification.Body as NetEventData;
			if (data != null)// is ok
			{
				if (data.head.uMsgErrno == 0)
				{
					NGAckRequestLottery msg = new NGAckRequestLottery();
					CommonFunc.ReadMSGByStream<NGAckRequestLottery>(msg, data.buf);
					this.loginLotteryGet = msg;					
					SendNotification((int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOGIN_LOTTERY,msg);
				}
			}
		}
    }
    /// <summary>
    /// Static, so callers need not retrieve the proxy; the argument is copied into unCurLottery and
    /// defaults to 0.
    /// </summary>
    public static void SendReqLottery(uint ten=0)
    {
        NGReqRequestLottery msg = new NGReqRequestLottery();
        msg.unCurLottery = ten;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqRequestLottery>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)PROTO_ID.PROTO_NG_REQUEST_LOTTERY);
        ms = null;
        msg = null;
    }

    public void SendReqGetRecruitInfo()
    {
        // Both cached infos are cleared, so reads return null until the replies arrive.
        lotteryInfo = null;
		loginLotteryInfo=null;
        Game.GetNetManager().SendProtocolToGS(null, (int)PROTO_ID.PROTO_NG_REQ_LOTTERY_INFO);
    }
	public void SendReqGetLoginLotteryInfo(){
		lotteryInfo=null;
		loginLotteryInfo=null;
		var player=Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Only the key's presence is checked; the value 1 stored in HandleMSG is never read.
		if(!PlayerPrefs.HasKey("LoginLotteryInfoOver"+player.playerBaseInfo.userID)){
			Game.GetNetManager().SendProtocolToGS(null,(int)PROTO_ID.PROTO_NG_REQ_LOGIN_LOTTERY_INFO);
		}
	}
	/// <summary>
	/// Same as SendReqLottery except for the protocol ID, which routes the reply to the
	/// login-lottery branch.
	/// </summary>
	public static void SendReqLoginLottery(uint ten=0)
	{
		NGReqRequestLottery msg = new NGReqRequestLottery();
		msg.unCurLottery = ten;
		MemoryStream ms = CommonFunc.GetMSGStream<NGReqRequestLottery>(msg);				
		Game.GetNetManager().SendProtocolToGS(ms, (int)PROTO_ID.PROTO_NG_REQUEST_LOGIN_LOTTERY);
		ms = null;
		msg = null;
	}
}
