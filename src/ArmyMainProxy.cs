/*
 * Keeps the league main info sent by the game server and sends league requests. IsOpen works out
 * from player data whether the league feature can be used. Static Send methods serialize requests
 * to the GS zone. HandleMSG routes replies by ID, and replies that carry an error number are
 * dropped. A successful main-info reply is stored whole and announced again under the same
 * notification ID, so listeners can then read MainInfo.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections;
using IniParser;
using System.IO;

public class ArmyMainProxy : NetProxy
{
    public bool isRecvData = false;
    SanGuo.Protocol.NGAckLeagueMainInfo mainInfo;

    private List<int> mListMSGInterests = null;
    /// <summary>
    /// Hides the base NAME and is used as this proxy's registration key.
    /// </summary>
    public static new string NAME = "ArmyMainProxy";

    public ArmyMainProxy() : base(NAME)
    {
        mListMSGInterests = new List<int> { ProtocalDefine.NGACK_LEAGUE_MAIN_INFO, ProtocalDefine.NGACK_LEAGUE_SET_BROAD };
    }
    /// <summary>
    /// Returns 2 when the player already has a league (leagueID not 0). With no league it returns 1
    /// when the player level is at least OpenLevel of function-open entry 7, otherwise 0. For
    /// example, with no league, level 20 and OpenLevel 20, the result is 1 because the test is
    /// inclusive. With level 19 the result is 0.
    /// </summary>
    public int IsOpen()
    {
        int openState = 0;
        PlayerProxy temp_player = (Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy);
        if (temp_player.playerBaseInfo.leagueID == 0)
        {
            SanGuo.DB.FunctionOpen temp_FunctionOpen = SanGuo.DB.DBStore.instance.getFunctionOpen(7);
            if (temp_player.level >= temp_FunctionOpen.OpenLevel)
            {
                openState = 1;
            }
            else
            {
                openState = 0;
            }
        }
        else
        {
            openState = 2;
        }
        return openState;
    }

    /// <summary>
    /// 监听的消息数组
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// Null until the first successful NGACK_LEAGUE_MAIN_INFO reply; each later successful reply
    /// replaces it.
    /// </summary>
    public SanGuo.Protocol.NGAckLeagueMainInfo MainInfo
    {
        get { return mainInfo; }
    }

    /// <summary>
    ///  处理相关消息 
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        switch (notification.ID)
        {
            case ProtocalDefine.NGACK_LEAGUE_MAIN_INFO:
                HandleAckLeagueMainInfo(notification);
                break;
            case ProtocalDefine.NGACK_LEAGUE_SET_BROAD:
                HandleAckLeagueSetBroad(notification);
                break;
        }
    }

    /// <summary>
    /// 军团信息
    /// </summary>
    private void HandleAckLeagueMainInfo(INotification notification)
    {
        SanGuo.Protocol.NetEventData neted = notification.Body as SanGuo.Protocol.NetEventData;

        // 发生错误了
        if (neted.head.uMsgErrno != NET.CS_SUCCESS)
        {
            return;
        }
        SanGuo.Protocol.NGAckLeagueMainInfo msg = new SanGuo.Protocol.NGAckLeagueMainInfo();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckLeagueMainInfo>(msg, neted.buf);
        this.mainInfo = msg;
        // Raised only after mainInfo is assigned, so listeners see the new data.
        SendNotification(ProtocalDefine.NGACK_LEAGUE_MAIN_INFO);

    }

    /// <summary>
    /// 修改军团公告
    /// </summary>
    private void HandleAckLeagueSetBroad(INotification notification)
    {
        SanGuo.Protocol.NetEventData neted = notification.Body as SanGuo.Protocol.NetEventData;

        // 发生错误了
        if (neted.head.uMsgErrno != NET.CS_SUCCESS)
        {
            return;
        }

    }





    /// <summary>
    /// Sends no body; the reply is stored by HandleAckLeagueMainInfo.
    /// </summary>
    public static void SendReqLeagueMainInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, ProtocalDefine.NGREQ_LEAGUE_MAIN_INFO, (int)ZoneType.ZONE_GS);
    }
    /// <summary>
    /// Sends the broadcast text as given; the server answers with NGACK_LEAGUE_SET_BROAD, which
    /// HandleAckLeagueSetBroad receives.
    /// </summary>
    public static void SendReqLeagueSetBroad(string str)
    {
        SanGuo.Protocol.NGReqLeagueSetBroad msg = new SanGuo.Protocol.NGReqLeagueSetBroad();
        msg.broad = str;
        MemoryStream ms = CommonFunc.GetMSGStream<SanGuo.Protocol.NGReqLeagueSetBroad>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, ProtocalDefine.NGREQ_LEAGUE_SET_BROAD, (int)ZoneType.ZONE_GS);
        ms = null;
        msg = null;
    }


}
