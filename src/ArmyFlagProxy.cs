/*
 * Keeps the league flag data sent by the game server and sends the requests that ask for it. The
 * static Send methods serialize a request and send it to the GS zone. Replies come back as
 * notifications, and HandleMSG routes them by ID. Each handler ignores a reply whose error number
 * is not CS_SUCCESS, reads the buffer into a protocol object and stores it. It then raises a
 * notification with the same ID so listeners can read FlagInfo or FlagUpInfo. Both properties stay
 * null until the first successful reply of their kind.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections;
using IniParser;
using System.IO;

public class ArmyFlagProxy : NetProxy
{
    public bool isRecvData = false;
    SanGuo.Protocol.NGTLeagueFlagInfo flagInfo;
    SanGuo.Protocol.NGAckUpLeagueFlag flagUpInfo;

    /// <summary>
    /// IDs returned by ListMSGInterests; HandleMSG switches on exactly these two values.
    /// </summary>
    private List<int> mListMSGInterests = null;
    /// <summary>
    /// `new` hides the base NAME; the value is passed to the base constructor and serves as the
    /// lookup key for Facade.RetrieveProxy.
    /// </summary>
    public static new string NAME = "ArmyFlagProxy";

    public ArmyFlagProxy() : base(NAME)
    {
        mListMSGInterests = new List<int> { ProtocalDefine.NGACK_LEAGUE_FLAG_INFO, ProtocalDefine.NGACK_UPLEAGUE_FLAG };
    }

    /// <summary>
    /// Holds only the nested flag part of the last successful info reply; the rest of that reply is
    /// dropped.
    /// </summary>
    public SanGuo.Protocol.NGTLeagueFlagInfo FlagInfo
    {
        get { return flagInfo; }
    }

    /// <summary>
    /// Holds the whole last successful up-flag reply.
    /// </summary>
    public SanGuo.Protocol.NGAckUpLeagueFlag FlagUpInfo
    {
        get { return flagUpInfo; }
    }

    /// <summary>
    /// 监听的消息数组
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    ///  处理相关消息 
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        // IDs other than the two cases are ignored without error.
        switch (notification.ID)
        {
            case ProtocalDefine.NGACK_LEAGUE_FLAG_INFO:
                HandleAckLeagueFlagInfo(notification);
                break;
            case ProtocalDefine.NGACK_UPLEAGUE_FLAG:
                HandleAckUpLeagueFlag(notification);
                break;
           
        }
    }

    /// <summary>
    /// 军团旗帜信息
    /// </summary>
    private void HandleAckLeagueFlagInfo(INotification notification)
    {
        SanGuo.Protocol.NetEventData neted = notification.Body as SanGuo.Protocol.NetEventData;

        // 发生错误了
        if (neted.head.uMsgErrno != NET.CS_SUCCESS)
        {
            return;
        }

        SanGuo.Protocol.NGAckLeagueFlagInfo info = new SanGuo.Protocol.NGAckLeagueFlagInfo();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckLeagueFlagInfo>(info, neted.buf);

        flagInfo = info.flag;

        // Raised after the field is set so listeners read the new value; a failed reply raises
        // nothing and leaves the old value.
        SendNotification(ProtocalDefine.NGACK_LEAGUE_FLAG_INFO);
    }

    /// <summary>
    /// 修改军团旗帜
    /// </summary>
    private void HandleAckUpLeagueFlag(INotification notification)
    {
        SanGuo.Protocol.NetEventData neted = notification.Body as SanGuo.Protocol.NetEventData;

        // 发生错误了
        if (neted.head.uMsgErrno != NET.CS_SUCCESS)
        {
            return;
        }
        SanGuo.Protocol.NGAckUpLeagueFlag msg = new SanGuo.Protocol.NGAckUpLeagueFlag();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckUpLeagueFlag>(msg, neted.buf);

        this.flagUpInfo = msg;

        // Raised for every successful reply, whatever nOpType is.
        SendNotification(ProtocalDefine.NGACK_UPLEAGUE_FLAG);
        if (msg.nOpType == 0)
        {
            HeroProxy temp_herocard = (Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
        }


    }

    /// <summary>
    /// Sends no body (null stream); the answer arrives as NGACK_LEAGUE_FLAG_INFO.
    /// </summary>
    public static void SendReqLeagueFlagInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, ProtocalDefine.NGREQ_LEAGUE_FLAG_INFO, (int)ZoneType.ZONE_GS);
    }
    public static void SendReqUpLeagueFlag(int type)
    {
        SanGuo.Protocol.NGReqUpLeagueFlag msg = new SanGuo.Protocol.NGReqUpLeagueFlag();
        // The unchecked byte cast keeps only the low 8 bits, so 256 is sent as 0.
        msg.nOpType = (byte)type;
        MemoryStream ms = CommonFunc.GetMSGStream<SanGuo.Protocol.NGReqUpLeagueFlag>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, ProtocalDefine.NGREQ_UPLEAGUE_FLAG, (int)ZoneType.ZONE_GS);
        ms = null;
        msg = null;
    }
}
