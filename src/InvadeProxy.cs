/*
 * Keeps the client side of the Invade mode in step with the game server: public Send methods build
 * and send requests, and HandleMSG decodes each matching reply and writes it into one nested
 * InvadeData object. After each store update it re-broadcasts the reply ID so views can refresh.
 * InvadeData holds the mode state: open and join flags, city health, the waves on each line, the
 * monster lists, hero deaths, award states and player show-info. Several reply handlers schedule
 * time-manager callbacks that send the next request, which keeps basic info and hero-death lists
 * polled until Leave drops those callbacks. Status is fetched first, then basic info, then wave or
 * event details, then pre-battle, get-ground and commit-ground around a fight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

/// <summary>
/// Registered under NAME; other code, including InvadeData's own callbacks, finds this proxy
/// through the facade by that name.
/// </summary>
public class InvadeProxy : NetProxy
{
    /// <summary>
    /// Proxy key used both by the base constructor and by RetrieveProxy lookups in InvadeData.
    /// </summary>
    public static string NAME = "InvadeProxy";

    public InvadeProxy() : base(NAME)
    {
        // The data object is created once here and kept for the proxy's lifetime; reply handlers
        // only update it in place.
        invadeData = new InvadeProxy.InvadeData();
        // Reply IDs this proxy subscribes to; ListMSGInterests returns this list, and HandleMSG
        // has one case for each entry.
        mListMSGInitersts = new List<int> { NetRequestMessage.GetInvadeStatus, NetRequestMessage.GetInvadeOpen, NetRequestMessage.GetInvadeBasicInfo,
            NetRequestMessage.GetInvadeWaveInfo, NetRequestMessage.GetInvadePreBattle, NetRequestMessage.GetInvadeGetGround,
            NetRequestMessage.GetInvadeCommitGround, NetRequestMessage.GetInvadeBuyAlive, NetRequestMessage.GetInvadeFriendAndRank,
            NetRequestMessage.GetInvadeLeave, NetRequestMessage.ResLineupInfo, NetRequestMessage.GetInvadeEventInfo,
            NetRequestMessage.GetInvadeWaveBoom, NetRequestMessage.GetInvadeFinish, NetRequestMessage.GetInvadeHeroDead,
            NetRequestMessage.GetInvadeGetFightAward, NetRequestMessage.GetInvadeFightAwardStatus };
    }
    /// <summary>
    /// The single state store shared by every handler below and exposed through GetInvadeData.
    /// </summary>
    private InvadeProxy.InvadeData invadeData;
    /// <summary>
    /// Set when a get-ground reply succeeds and cleared by a commit-ground success or by
    /// SendInvadeStatus; while set, SendInvadeBasicInfo sends nothing, so the basic-info polling
    /// pauses during a fight.
    /// </summary>
    private bool isBattle;
    /// <summary>
    /// Built in the constructor and returned as is; callers that change it change what the proxy
    /// subscribes to.
    /// </summary>
    private List<int> mListMSGInitersts;

    //  野蛮副本数据
    public InvadeProxy.InvadeData GetInvadeData
    {
        get { return this.invadeData; }
    }

    /// <summary>
    /// Hands the framework the interest list built in the constructor.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return this.mListMSGInitersts;
    }

    /// <summary>
    /// Routes a server reply by its notification ID. Most cases return silently when the header
    /// error number is non-zero, so a failed reply leaves InvadeData untouched and sends no
    /// notification. On success a case decodes into InvadeData and then re-sends the same ID so
    /// views reload from the store.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        // The base handler runs first, before any body decoding below.
        base.HandleMSG(notification);

        // The body is cast with as, so every case below relies on the body being a NetEventData.
        SanGuo.Protocol.NetEventData netEventData = notification.Body as SanGuo.Protocol.NetEventData;
        switch (notification.ID)
        {
            //  返回开放状态，请求数据GetInvadeStatus
            case NetRequestMessage.GetInvadeStatus:
                {
                    // Non-zero errno: drop the reply with no state change and no notification.
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    // Store first, then notify, so listeners read the updated status.
                    this.HandleInvadeStatus(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeStatus);
                }
                break;
            //  开放野蛮
            case NetRequestMessage.GetInvadeOpen:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    // Plays a UI sound by its configured ID before the open state is applied.
                    Game.GetAudioManager().PlayUIAudio(700045, 0f);
                    this.HandleInvadeOpen(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeOpen);
                }
                break;
            //  返回野蛮数据，请求数据GetInvadeBasicInfo
            case NetRequestMessage.GetInvadeBasicInfo:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleInvadeBasic(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeBasicInfo);
                }
                break;
            //  返回波数详情，请求数据GetInvadeWaveInfo
            case NetRequestMessage.GetInvadeWaveInfo:
                {
                    // On failure the wave monster list is emptied and listeners are still told, so
                    // a view showing an old wave gets an empty list instead of stale monsters.
                    if (netEventData.head.uMsgErrno != 0)
                    {
                        this.invadeData.CloseListEnemyDataList();
                        this.SendNotification(NetRequestMessage.GetInvadeWaveInfo);
                        return;
                    }

                    this.HandleInvadeWaveInfo(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeWaveInfo);
                }
                break;
            //  战斗前请求， 请求数据GetInvadePreBattle
            case NetRequestMessage.GetInvadePreBattle:
                {
                    // A failed pre-battle reply refreshes the list the player picked from. The
                    // monster type and selected line and wave were stored by SendInvadeEventInfo
                    // or SendInvadeWaveInfo, so the same list is requested again.
                    if (netEventData.head.uMsgErrno != 0)
                    {
                        // Event-monster selection: ask again for the event monster list.
                        if (invadeData.GetCurrMonsterType == InvadeData.MonsterType.eventmonster)
                        {
                            SendInvadeEventInfo();
                        }
                        if (invadeData.GetCurrMonsterType == InvadeData.MonsterType.monster)
                        {
                            SendInvadeWaveInfo((uint)invadeData.GetSelectMonster.GetWaveidx,(uint)invadeData.GetSelectMonster.GetLine);
                        }
                        return;
                    }
                    // Success: fill the hero and monster data and open the embattle window; see
                    // HandleInvadePreBattle.
                    this.HandleInvadePreBattle(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadePreBattle);
                }
                break;
            //  获得战况
            case NetRequestMessage.GetInvadeGetGround:
                {
                    // A failed ground request closes the embattle window that
                    // HandleInvadePreBattle opened.
                    if (netEventData.head.uMsgErrno != 0)
                    {
                        Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME, false);
                        return;
                    }
                   // Marks the fight as running so that scheduled basic-info polls are skipped
                   // until the commit succeeds.
                   this.isBattle = true;
                   // Records the server time when the fight starts; InitStatus resets it to zero.
                   this.invadeData.SetBattleTime(Game.GetTimeManager().serverTime);
                   this.HandleInvadeGetGround(netEventData);
                }
                break;
            case NetRequestMessage.GetInvadeCommitGround:
                {
                    // A failed commit is forwarded with the whole event data so the listener can
                    // read the error itself.
                    if (netEventData.head.uMsgErrno != 0)
                    {
                        this.SendNotification(NetRequestMessage.GetInvadeCommitGround, netEventData);
                        return;
                    }
                    // Fight over: basic-info requests are allowed again, and the fight-award flag
                    // is cleared by HandleInvadeCommitGround.
                    this.isBattle = false;
                    this.HandleInvadeCommitGround(netEventData);
                }
                break;
            //  购买生命
            case NetRequestMessage.GetInvadeBuyAlive:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleBuyAlive(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeBuyAlive);
                }
                break;
            //  排行榜
            case NetRequestMessage.GetInvadeFriendAndRank:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleInvadeFriendAndRank(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeFriendAndRank);
                }
                break;
            //  正常离开
            case NetRequestMessage.GetInvadeLeave:
                {
                    // A leave reply sends no notification here; only the join flag and the timers
                    // change.
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    // Clears the join flag and drops the scheduled callbacks; see HandleLeave.
                    this.HandleLeave(netEventData);
                }
                break;

            //  形象请求返回
            case NetRequestMessage.ResLineupInfo:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleRoleFormsInfo(netEventData);
                    this.SendNotification(NetRequestMessage.ResLineupInfo);
                }
                break;
            //  事件怪打败事件，请求数据GetInvadeEventInfo
            case NetRequestMessage.GetInvadeEventInfo:
                {
                    // Like wave info: on failure the event list is emptied and listeners are
                    // notified anyway.
                    if (netEventData.head.uMsgErrno != 0)
                    {
                        this.invadeData.CloseEventInfoList();
                        this.SendNotification(NetRequestMessage.GetInvadeEventInfo);
                        return;
                    }

                    this.HandleEventInfo(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeEventInfo);
                }
                break;
            //  波数爆炸
            case NetRequestMessage.GetInvadeWaveBoom:
                {
                    // Wave-boom replies notify nothing here; InitWaveBoom sends its own more
                    // specific notifications.
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleWaveBoom(netEventData);
                }
                break;
            // 野蛮副本，战斗结束
            case NetRequestMessage.GetInvadeFinish:
                {
                    // The finish reply updates state and then re-sends its ID; InitFinish may also
                    // send win or lose notifications first.
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleFinish(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeFinish);
                }
                break;
            // 当前 英雄 死亡 列表
            case NetRequestMessage.GetInvadeHeroDead:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleHeroDead(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeHeroDead);
                }
                break;
            // 领取奖励
            case NetRequestMessage.GetInvadeGetFightAward:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleGetFightAward(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeGetFightAward);
                }
                break;
            //  网络数据状态-返回
            case NetRequestMessage.GetInvadeFightAwardStatus:
                {
                    if (netEventData.head.uMsgErrno != 0)
                        return;

                    this.HandleFightAwardStatus(netEventData);
                    this.SendNotification(NetRequestMessage.GetInvadeFightAwardStatus);
                }
                break;
        }
    }

    //  野蛮数据状态
    private void HandleInvadeStatus(SanGuo.Protocol.NetEventData data)
    {
        // Decodes the status payload from the event buffer into a fresh message and passes it to
        // InitStatus, which resets and rebuilds most of the session state.
        SanGuo.Protocol.NGAckInvadeStatus msg = new SanGuo.Protocol.NGAckInvadeStatus();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeStatus>(msg, data.buf);
        this.invadeData.InitStatus(msg);
    }

    //  开放野蛮
    private void HandleInvadeOpen(SanGuo.Protocol.NetEventData data)
    {
        // The open reply carries nothing that is read; opening only flips the local flags in
        // InitOpen.
        this.invadeData.InitOpen();
    }

    //  野蛮数据基本信息
    private void HandleInvadeBasic(SanGuo.Protocol.NetEventData data)
    {
        SanGuo.Protocol.NGAckInvadeBasicInfo msg = new SanGuo.Protocol.NGAckInvadeBasicInfo();
        // Decodes basic info; InitBasic merges the waves into the map and may schedule the next
        // poll.
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeBasicInfo>(msg, data.buf);
        this.invadeData.InitBasic(msg);
    }

    //  野蛮数据怪物详情
    private void HandleInvadeWaveInfo(SanGuo.Protocol.NetEventData data)
    {
        // Decodes the monster list for one wave; InitWaveInfo replaces the previous list.
        SanGuo.Protocol.NGAckInvadeWaveInfo msg = new SanGuo.Protocol.NGAckInvadeWaveInfo();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeWaveInfo>(msg, data.buf);
        this.invadeData.InitWaveInfo(msg);
    }

    //  战斗前请求
    private void HandleInvadePreBattle(SanGuo.Protocol.NetEventData data)
    {
        // Decodes the pre-battle payload into hero and monster lists before any window opens, so
        // the embattle window reads filled data.
        SanGuo.Protocol.NGAckInvadePreBattle msg = new SanGuo.Protocol.NGAckInvadePreBattle();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadePreBattle>(msg, data.buf);
        this.invadeData.InitPreBattle(msg);
        //  打开第四排
        AttackEmbattleWnd.OpenEmbattleData embattleData = new AttackEmbattleWnd.OpenEmbattleData();
        // Opens the embattle window in invade-formation mode on the top UI layer.
        embattleData.embattleType = EmbattleProxy.EmbattleType.InvadeForm;
        Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, false, true, embattleData, EUILayer.MaxLayer);
    }

    //  获得战况
    private void HandleInvadeGetGround(SanGuo.Protocol.NetEventData data)
    {
        // Drops all pending InvadeData timers before the fight, then forwards the raw event data
        // so a listener can read the ground payload.
        this.invadeData.Leave();
        this.SendNotification(NetRequestMessage.GetInvadeGetGround, data);
    }

    //  战斗上报
    private void HandleInvadeCommitGround(SanGuo.Protocol.NetEventData data)
    {
        // After a committed fight the end-of-fight award counts as not yet claimed;
        // InvadeFightAwardStatus sets it back to true.
        this.invadeData.SetIsGainFightAward(false);
    }

    //  排行榜
    private void HandleInvadeFriendAndRank(SanGuo.Protocol.NetEventData data)
    {
        // Decodes the rank list; InitFriendAndRank reads rankEnum, which SendInvadeFriendAndRank
        // set before sending, to tell which list this is.
        SanGuo.Protocol.NGAckInvadeFriendAndRank msg = new SanGuo.Protocol.NGAckInvadeFriendAndRank();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeFriendAndRank>(msg, data.buf);
        this.invadeData.InitFriendAndRank(msg);
    }

    // Agent形象
    private void HandleRoleFormsInfo(SanGuo.Protocol.NetEventData data)
    {
        // Decodes role show-info and merges it into the raceRankPlayer cache that lock messages
        // and rank views read.
        SanGuo.Protocol.NGAckRoleFormsInfo msg = new SanGuo.Protocol.NGAckRoleFormsInfo();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckRoleFormsInfo>(msg, data.buf);
        this.invadeData.SetRaceRankPlayer(msg);
    }

    //  购买生命
    private void HandleBuyAlive(SanGuo.Protocol.NetEventData data)
    {
        SanGuo.Protocol.NGAckInvadeBuyAlive msg = new SanGuo.Protocol.NGAckInvadeBuyAlive();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeBuyAlive>(msg, data.buf);
        // Only the hero ID from the reply is used; an ID of 0 restores every hero in
        // InvadeBuyAlive.
        this.invadeData.InvadeBuyAlive(msg.hid);
    }

    //  离开野蛮
    private void HandleLeave(SanGuo.Protocol.NetEventData data)
    {
        // Leaving clears the join flag first, so SendInvadeLeave will not send again, then cancels
        // the polling and limit timers.
        this.invadeData.SetIsJoin(false);
        this.invadeData.Leave();
    }

    //  事件大波
    private void HandleEventInfo(SanGuo.Protocol.NetEventData data)
    {
        // Decodes event monsters; InitEventInfo replaces the previous event list.
        SanGuo.Protocol.NGAckInvadeEventInfo msg = new SanGuo.Protocol.NGAckInvadeEventInfo();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeEventInfo>(msg, data.buf);
        this.invadeData.InitEventInfo(msg);
    }

    /// <summary>
    /// Decodes which waves reached the city; InitWaveBoom removes them from the map and updates
    /// city health.
    /// </summary>
    private void HandleWaveBoom(SanGuo.Protocol.NetEventData data)
    {
        SanGuo.Protocol.NGAckInvadeWaveBoom msg = new SanGuo.Protocol.NGAckInvadeWaveBoom();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeWaveBoom>(msg, data.buf);
        this.invadeData.InitWaveBoom(msg);
    }

    //  野蛮副本，战斗结束
    private void HandleFinish(SanGuo.Protocol.NetEventData data)
    {
        SanGuo.Protocol.NGAckInvadeFinish msg = new SanGuo.Protocol.NGAckInvadeFinish();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeFinish>(msg, data.buf);
        this.invadeData.InitFinish(msg);
    }

    /// <summary>
    /// Decodes the current kill list; InitHeroDead updates the existing hero list in place and may
    /// schedule the next poll.
    /// </summary>
    private void HandleHeroDead(SanGuo.Protocol.NetEventData data)
    {
        SanGuo.Protocol.NGAckInvadeHeroDeadList msg = new SanGuo.Protocol.NGAckInvadeHeroDeadList();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeHeroDeadList>(msg, data.buf);
        this.invadeData.InitHeroDead(msg);
    }

    //  领取奖励
    private void HandleGetFightAward(SanGuo.Protocol.NetEventData data)
    {
        // Marks the award tier in the reply as claimed.
        SanGuo.Protocol.NGAckInvadeGetFightAward msg = new SanGuo.Protocol.NGAckInvadeGetFightAward();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeGetFightAward>(msg, data.buf);
        this.invadeData.InvadeGetFightAward(msg);
    }

    //  返回当前状态
    private void HandleFightAwardStatus(SanGuo.Protocol.NetEventData data)
    {
        // Recomputes every award tier from the server's fight count and claimed list.
        SanGuo.Protocol.NGAckInvadeFightAwardStatus msg = new SanGuo.Protocol.NGAckInvadeFightAwardStatus();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckInvadeFightAwardStatus>(msg, data.buf);
        this.invadeData.InvadeFightAwardStatus(msg);
    }

    //  野蛮数据状态
    public void SendInvadeStatus(bool bl = false)
    {
        // Stores whether the status reply should open the main window; InitStatus reads and resets
        // this flag.
        this.invadeData.SetOpenWnd(bl);
        this.isBattle = false;
        // Status requests carry no body; the null stream sends the message ID only.
        Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeStatus, UpdateLoading.eCheckArg.eCheckArg_No);
    }

    //开放野蛮
    public void SendInvadeOpen()
    {
        // Request with no body; the reply runs InitOpen.
        Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeOpen, UpdateLoading.eCheckArg.eCheckArg_No);
    }

    //  野蛮数据基本信息
    //  蛮族主界面
    public void SendInvadeBasicInfo()
    {
        // Skipped during a fight. Because InitBasic schedules the next call only when a reply
        // arrives, a skipped call stops the polling chain until something sends this again.
        if (!this.isBattle)
            Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeBasicInfo, UpdateLoading.eCheckArg.eCheckArg_No);
    }

    //  野蛮数据怪物详情
    //  点击地图上小怪
    public void SendInvadeWaveInfo(uint waveid,uint line)
    {
        // Records what the player tapped before sending, so a failed pre-battle reply can refresh
        // this same wave.
        invadeData.SetCurrMonsterType(InvadeProxy.InvadeData.MonsterType.monster);
        InvadeData.SelectMonster selectMonster = new InvadeData.SelectMonster();
        selectMonster.SetLine((int)line);
        selectMonster.SetWaveidx((int)waveid);
        invadeData.SetSelectMonster(selectMonster);

        // The line and wave are sent as unsigned values; the stored selection keeps them as int.
        SanGuo.Protocol.NGReqInvadeWaveInfo msg = new SanGuo.Protocol.NGReqInvadeWaveInfo();
        msg.line = line;
        msg.waveid = waveid;
        // Serializes the message into a stream that the net manager sends with the request ID.
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqInvadeWaveInfo, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }

    //  战斗前请求
    public void SendInvadePreBattle(uint mid)
    {
        // Any player limit other than none blocks the fight request and shows an error instead.
        if (this.invadeData.GetPlayerLimit != InvadeProxy.InvadeData.PlayerLimit.none)
        {
            if (this.invadeData.GetPlayerLimit == InvadeProxy.InvadeData.PlayerLimit.leaveCD)
            {
                // Remaining cooldown is the absolute end time minus now; for example leaveTime
                // 1030 at serverTime 1000 shows 30 in the message.
                uint leaveTime = this.invadeData.GetLeaveTime - (uint)Game.GetTimeManager().serverTime;
                base.Facade.SendNotification(NetRequestMessage.Error, Game.GetLanguageByKey("Barbarian00014", leaveTime));
            }
            else
                base.Facade.SendNotification(NetRequestMessage.Error, Game.GetLanguageByKey("Barbarian00015"));
            return;
        }
        // Picks the enemy with this mid from the wave or event list; if none matches, the previous
        // current enemy is kept.
        invadeData.SetCurrEnemyData(mid);
        // A locked enemy is rejected only when the locker's show-info is cached, because the error
        // message needs the locker's role name; an uncached locker lets the request go through.
        if(invadeData.GetCurrEnemyData.GetLockHeroId!=0)
        {
            if (invadeData.GetRaceRankPlayer.ContainsKey((uint)invadeData.GetCurrEnemyData.GetLockHeroId))
            {
                base.Facade.SendNotification(NetRequestMessage.Error, Game.GetLanguageByKey("Barbarian00029", invadeData.GetRaceRankPlayer[(uint)invadeData.GetCurrEnemyData.GetLockHeroId].roleName));
                return;
            }
        }

        // Passed all checks: ask the server for pre-battle data on this monster.
        SanGuo.Protocol.NGReqInvadePreBattle msg = new SanGuo.Protocol.NGReqInvadePreBattle();
        msg.mid = mid;
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqInvadePreBattle, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }

    //  选定上下郡
    public void SendInvadeGetGtound(SanGuo.Protocol.NGReqInvadeGetGround data)
    {
        // The incoming message is serialized as given; the new instance created first is replaced
        // by the argument.
        SanGuo.Protocol.NGReqInvadeGetGround msg = new SanGuo.Protocol.NGReqInvadeGetGround();
        msg = data;
        System.IO.MemoryStream data1 = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data1, NetRequestMessage.ReqInvadeGetGround, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data1 = null;
    }

    //  战斗上报
    public void SendInvadeCommitGround(byte[] buff)
    {
        // Packs the fight record bytes with their length as a ushort for the commit request.
        SanGuo.Protocol.NGReqInvadeCommitGround msg = new SanGuo.Protocol.NGReqInvadeCommitGround();
        msg.record = buff;
        msg.buffLen = (ushort)buff.Length;
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqInvadeCommitGround, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }

    //  离开野蛮
    public void SendInvadeLeave()
    {
        // Only a joined player sends the leave request; HandleLeave clears the flag when the reply
        // arrives.
        if (this.invadeData.GetIsJoin)
        {
            Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeLeave, UpdateLoading.eCheckArg.eCheckArg_No);
        }
    }

    //  购买生命
    public void SendInvadeBuyAlive(uint heroid)
    {
        // Asks to restore one hero by ID; the reply's ID, which may be 0 for all heroes, drives
        // InvadeBuyAlive.
        SanGuo.Protocol.NGReqInvadeBuyAlive msg = new SanGuo.Protocol.NGReqInvadeBuyAlive();
        msg.hid = heroid;
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqInvadeBuyAlive, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }

    //  排行榜
    public void SendInvadeFriendAndRank(byte type = 1)
    {
        // The rank type is stored before sending because the reply does not echo it back to
        // InitFriendAndRank; the default 1 is RankEnum.guard.
        invadeData.SetRankEnum((InvadeProxy.InvadeData.RankEnum)type);

        SanGuo.Protocol.NGReqInvadeFriendAndRank msg = new SanGuo.Protocol.NGReqInvadeFriendAndRank();
        msg.type = type;
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqInvadeFriendAndRank, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }


    //  事件怪打败事件
    public void SendInvadeEventInfo()
    {
        // Marks the event list as the current selection so a failed pre-battle reply re-requests
        // event info.
        invadeData.SetCurrMonsterType(InvadeProxy.InvadeData.MonsterType.eventmonster);
        Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeEventInfo, UpdateLoading.eCheckArg.eCheckArg_No);
    }

    //  当前 英雄 死亡 列表
    public void SendInvadeHeroDead()
    {
        // Polled by InvadeData's private SendInvadePreBattle callback after the earliest kill
        // time.
        Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeHeroDead, UpdateLoading.eCheckArg.eCheckArg_No);
    }

    //  请求形象界面
    public void SendReqFormsInfoList(uint dwSessionId, List<SanGuo.Protocol.RoleFormReqForms> forms, byte byShowInfoOnly = 0)
    {
        // Builds a show-info request for the given user IDs; the session ID and show-only flag are
        // passed through from the callers unchanged.
        SanGuo.Protocol.NGReqRoleFormsInfo msg = new SanGuo.Protocol.NGReqRoleFormsInfo();
        msg.dwSessionId = dwSessionId;
        msg.byShowInfoOnly = byShowInfoOnly;
        // Each requested form is added in order to the message's user ID vector.
        for (int i = 0; i < forms.Count; i++)
        {
            msg.vecUserId.Add(forms[i]);
        }
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqLineupInfo, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }
	
     //  领取奖励
    public void SendInvadeGetFightAward(uint num)
    {
        // Sends the award tier the player claims; the reply's fightnum is the tier that gets
        // marked.
        SanGuo.Protocol.NGReqInvadeGetFightAward msg = new SanGuo.Protocol.NGReqInvadeGetFightAward();
        msg.fightnum = num;
        System.IO.MemoryStream data = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(data, NetRequestMessage.ReqInvadeGetFightAward, UpdateLoading.eCheckArg.eCheckArg_No);
        msg = null;
        data = null;
    }

    //  领取奖励状态
    public void SendInvadeFightAwardStatus()
    {
        // Request with no body; the reply sets isGainFightAward and recomputes award states.
        Game.GetNetManager().SendProtocolToGS(null, NetRequestMessage.ReqInvadeFightAwardStatus, UpdateLoading.eCheckArg.eCheckArg_No);
    }

    /// <summary>
    /// Session store for the Invade mode. Its Init methods take decoded replies, fill the fields,
    /// and send facade notifications for views. It also owns the time-manager callbacks that drive
    /// polling: SendBasic, SendInvadePreBattle, SetPlayerLimitNone, SetBuffClose and
    /// SetBuffCloseBattle. Leave cancels all of them.
    /// </summary>
    public class InvadeData
    {
        /// <summary>
        /// close after a finish reply or a closed status; underway while the mode is open.
        /// </summary>
        public enum InvadeState : int
        {
            close = 0,
            underway,
        }

        /// <summary>
        /// none allows fights; leaveCD blocks them until the cooldown callback resets the value to
        /// none.
        /// </summary>
        public enum PlayerLimit : int
        {
            none = 0,
            noLimit,
            leaveCD,
        }

        /// <summary>
        /// 防御/冲榜
        /// </summary>
        public enum RankEnum : int
        {
            guard = 1,  //防御
            rank = 2,  //冲榜
        }

        /// <summary>
        /// none, battle (while the buff fight window runs) or active (while the buff effect lasts),
        /// chosen in InitBasic.
        /// </summary>
        public enum BuffState : int
        {
            none = 0,   //无
            battle,     //多人协作
            active,      //增益buff生效
        }

        /// <summary>
        /// Keys of mapEnemyDataDic; the server's numeric line field is cast straight to this enum.
        /// </summary>
        public enum BattleLine : int
        {
            top = 1,    //上路
            mid,        //中路
            bot,        //下路
            /// <summary>
            /// InitWaveBoom compares a wave line against this value, 999, when the line has no map
            /// entry.
            /// </summary>
            buffLine = 999, //特殊路线
        }

        // 怪物类型
        public enum MonsterType : int        
        {
            monster = 0,    //怪物
            eventmonster,   //事件怪
        }

        /// <summary>
        /// As used by CalculateFightAward: Get for tiers in the claimed list, YesGet for reached
        /// tiers not yet claimed, NoGet for tiers above the fight count.
        /// </summary>
        public enum FightAwardEnum : int
        {
            Get = 0,    //未领取
            YesGet,     //可领取
            NoGet,      //未达成
        }

        //  城墙剩余血量
        private int cityHp;
        //  城墙总血量
        private int cityMaxHp;
        //  距下一波时间
        private int nextTime;
        //  当前波数索引
        private int currWaveIndex;
        //  好友数量
        private int friendNum;
        //  波数总数量
        private int waveNum;
        //  记录战斗时间
        private double BattleTime;
        //  挑战结束城墙剩余生命
        private int overCastlehp;
        //  挑战结束击杀波数
        private int overKillWave;
        //  当前显示怪物类型
        private MonsterType currMonsterType;
        //  当前显示路线信息
        private SelectMonster currSelectMonster;
        //打到的波数
        private int fightnum;

        //  领取奖励记录
        private Dictionary<int, FightAwardEnum> fightAwardDic = new Dictionary<int, FightAwardEnum>();
        //  玩家限制状态
        private PlayerLimit playerLimit;
        //  野蛮状态
        private InvadeState invadeState;
        //  增益buff状态
        private BuffState buffState;
        //  是否已经加入蛮族
        private bool isjoin;
        //  野蛮是否开启的
        private bool isOpen;
        //  是否CD
        private bool isCD;
        //  CD结束时间
        private uint leaveTime;
        //  离开CD 关闭时间
        private uint closeTime;
        //  是否打开界面
        private bool openWnd;
        //  下次刷新时间
        private double nextOpenTime;
        //  增益buff状态下， 玩家战斗结束时间
        private int buffBattleStopTime;
        //  增益buff生效停止时间
        private int buffActiveStopTime;
        //  增益buff ID
        private int buffID;

        //  待显示自己负责查看战场地图的数据
        private Dictionary<BattleLine, List<MapEnemyData>> mapEnemyDataDic = new Dictionary<BattleLine, List<MapEnemyData>>();
        //  野蛮波数怪物信息
        private List<ListEnemyData> listEnemyDataList = new List<ListEnemyData>();
        //  事件大波信息
        private List<ListEnemyData> eventInfoList = new List<ListEnemyData>();
        //  正在挑战的怪物信息
        private ListEnemyData currEnemyData = new ListEnemyData();
        //  是否领取过结束奖励
        bool isGainFightAward = true;

        //  当前英雄死亡
        public List<HeroData> heroDataList = new List<HeroData>();
        //  怪物数据
        public List<SanGuo.Protocol.InvadeMonsterHero> monsterList = new List<SanGuo.Protocol.InvadeMonsterHero>();

        /// <summary>
        /// 挑战结束城墙剩余生命
        /// </summary>
        public int GetOverCastlehp
        {
            // 1 after a win and 0 after a loss in InitFinish; otherwise the castle health from the
            // status reply.
            get { return this.overCastlehp; }
        }
        /// <summary>
        /// The killed-wave count from status, or the finish line number after a loss.
        /// </summary>
        public int GetOverKillWave
        {
            get { return this.overKillWave; }
        }
        /// <summary>
        /// 记录开始战斗时间
        /// </summary>
        /// <param name="value"></param>
        public void SetBattleTime(double value)
        {
            // Set from server time when a ground fight starts.
            this.BattleTime = value;
        }
        public double GetBattleTime
        {
            get { return this.BattleTime; }
        }
        /// <summary>
        /// 设置怪物显示类型
        /// </summary>
        /// <param name="value"></param>
        public void SetCurrMonsterType(MonsterType value)
        {
            // Read by the failed pre-battle handler to pick which list to re-request.
            this.currMonsterType = value;
        }
        public MonsterType GetCurrMonsterType
        {
            get { return this.currMonsterType; }
        }
        /// <summary>
        ///设置当前选择怪物路线波数
        /// </summary>
        /// <param name="value"></param>
        public void SetSelectMonster(SelectMonster value)
        {
            // SelectMonster is a struct, so the stored value is a copy; later changes to the
            // caller's variable do not reach it.
            this.currSelectMonster = value;
        }
        public SelectMonster GetSelectMonster
        {
            get { return this.currSelectMonster; }
        }
        //  奖励状态
        public Dictionary<int, FightAwardEnum> GetFightAwardDic
        {
            // The live dictionary is returned, so callers see later recalculations without
            // fetching it again.
            get { return this.fightAwardDic; }
        }
        //  挑战次数
        public int GetFightNum
    {
            // The fight count from the last status or award-status reply, compared against the
            // award tier keys.
            get { return this.fightnum; }
        }
        //  玩家状态
        public PlayerLimit GetPlayerLimit
        {
            // Checked by SendInvadePreBattle before any fight request.
            get { return this.playerLimit; }
        }
        //  是否加入
        public bool GetIsJoin
        {
            get { return this.isjoin; }
        }
        public void SetIsJoin(bool value)
        {
            // Set to false on leave or on a finish while the breakout window is registered;
            // InitOpen and InitStatus set it back.
            this.isjoin = value;
        }
        //  野蛮状态
        public InvadeState GetInvadeState
        {
            get { return this.invadeState; }
        }
        //  增益BUFF
        public BuffState GetBuffState
        {
            get { return this.buffState; }
        }
        //  距离下一波时间
        public int GetNextTime
        {
            get { return nextTime; }
        }
        /// <summary>
        /// 当前波数索引
        /// </summary>
        public int GetCurrWaveIndex
        {
            get { return currWaveIndex; }
        }
        //  好友数量
        public int GetFriendNum
        {
            get { return friendNum; }
        }
        //  波数总数量
        public int GetWaveNum
        {
            get { return waveNum; }
        }
        //  城墙剩余生命
        public int GetCityHp
        {
            get { return cityHp; }
        }
        //  城墙总生命值
        public int GetCityMaxHp
        {
            get { return cityMaxHp; }
        }
        //  获取地图得数据
        public Dictionary<InvadeProxy.InvadeData.BattleLine, List<InvadeProxy.InvadeData.MapEnemyData>> GetMapEnemyDataDic
        {
            // Live map of waves per line, merged by InitBasic and trimmed by InitWaveBoom.
            get { return this.mapEnemyDataDic; }
        }
        //  野蛮波列表信息
        public void CloseListEnemyDataList()
        {
            // Empties the wave monster list after a failed wave-info reply.
            this.listEnemyDataList.Clear();
        }
        public void CloseEventInfoList()
        {
            // Empties the event monster list after a failed event-info reply.
            this.eventInfoList.Clear();
        }
        public List<InvadeProxy.InvadeData.ListEnemyData> GetEventInfoList
        {
            get { return this.eventInfoList; }
        }
        //  当前正在战斗的怪物信息
        public InvadeProxy.InvadeData.ListEnemyData SetCurrEnemyData(uint mid)
        {
            // Scans the wave list first and then the event list, with no early exit. If a mid
            // appears in both, or twice, the last match in the event list wins.
            if (listEnemyDataList.Count > 0)
            {
                for (int i = 0; i < listEnemyDataList.Count; i++)
                {
                    if (listEnemyDataList[i].GetMid == mid)
                        this.currEnemyData = listEnemyDataList[i];
                }
            }
            // Event monsters are checked after wave monsters, so they override a wave match with
            // the same mid.
            if (eventInfoList.Count > 0)
            {
                for (int i = 0; i < eventInfoList.Count; i++)
                {
                    if (eventInfoList[i].GetMid == mid)
                        this.currEnemyData = eventInfoList[i];
                }
            }
            // Returns the chosen enemy, or the previous one when nothing matched.
            return this.currEnemyData;
        }
        public InvadeProxy.InvadeData.ListEnemyData GetCurrEnemyData
        {
            get { return this.currEnemyData; }
        }
        //  获取野蛮波列表信息
        public List<InvadeProxy.InvadeData.ListEnemyData> GetListEnemyDataList
        {
            get { return this.listEnemyDataList; }
        }
        //  死亡列表
        public List<InvadeProxy.InvadeData.HeroData> GetHeroDataList
        {
            get { return this.heroDataList; }
        }
        public List<SanGuo.Protocol.InvadeMonsterHero> GetMonsterList
        {
            get { return this.monsterList; }
        }
        //  走CD
        public uint GetLeaveTime
        {
            get { return this.leaveTime; }
        }
        //  关闭野蛮世界
        public uint GetCloseTime
        {
            get { return this.closeTime; }
        }
        public void SetOpenWnd(bool value)
        {
            this.openWnd = value;
        }

        /// <summary>
        /// 开放下一场野蛮世界的时间
        /// </summary>
        public double NextOpenTime
        {
            get { return this.nextOpenTime; }
        }
        //  是否领取过结束奖励
        public bool IsGainFightAward
        {
            get { return isGainFightAward; }
        }
        //  野蛮数据状态-返回;
        public void InitStatus(SanGuo.Protocol.NGAckInvadeStatus msg)
        {
            // Status starts a fresh session: award states, the battle time and the wave map are
            // cleared before the new values are read.
            this.fightAwardDic.Clear();
            this.BattleTime = 0;
            bool isShow = false;
            this.isOpen = msg.open == 1;
            // The server sends the cooldown as a remaining amount; adding server time stores an
            // absolute end time. For example, leavetime 30 at serverTime 1000 stores 1030.
            this.leaveTime = msg.leavetime + (uint)Game.GetTimeManager().serverTime;
            // A join value of 1 means joined; any other value means not joined.
            this.isjoin = msg.isjoin == 1;
            this.overCastlehp = (int)msg.castlehp;
            this.overKillWave = (int)msg.killwave;
            // Waves are cleared here so the next basic-info reply rebuilds the map and reports
            // every wave as new.
            this.mapEnemyDataDic.Clear();
            // The limit starts at none and becomes leaveCD below only when the server reports a
            // cooldown.
            this.playerLimit = InvadeProxy.InvadeData.PlayerLimit.none;
            isShow = true;
            // closeTime stays as sent by the server, unlike leaveTime, which is made absolute.
            this.closeTime = msg.closetime;
            // A positive cooldown blocks fights and schedules SetPlayerLimitNone to lift the
            // block.
            if (this.playerLimit != PlayerLimit.noLimit && msg.leavetime > 0)
            {
                this.playerLimit = InvadeProxy.InvadeData.PlayerLimit.leaveCD;
                // Remaining time is clamped to at least 1, so a cooldown that already ended still
                // fires the callback on the next tick rather than with a zero or negative delay.
                int cdTime = (int)this.leaveTime - (int)Game.GetTimeManager().serverTime;
                if (cdTime <= 0)
                    cdTime = 1;
                // When the callback fires, the limit goes back to none and a GetInvadeBasicInfo
                // notification is sent so views refresh.
                Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.SetPlayerLimitNone), cdTime);
            }
            // Open mode goes through InitOpen, which also sets the join flag and sends InvadeOver.
            if (this.isOpen)
            {
                this.invadeState = InvadeProxy.InvadeData.InvadeState.underway;
                this.InitOpen();
            }
            else
            {
                this.invadeState = InvadeProxy.InvadeData.InvadeState.close;
                // Closed mode computes when the next session opens, starting from the server's
                // close time.
                this.CalculateNextOpenTime(msg.closetime);
            }
            // Award states are rebuilt from this reply's fight count and claimed list.
            CalculateFightAward((int)msg.fightnum, msg.fightaward);
            // The window opens only once per SendInvadeStatus(true), because the flag is reset
            // before opening; all other windows except the top one close first.
            if (openWnd)
            {
                openWnd = false;
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetUIManager().OpenWnd(PlayerBreakoutWnd.NAME, false, true, null, EUILayer.MaxLayer);
            }
        }

        //  计算领取奖励状态
        private void CalculateFightAward(int fightnum, List<uint> awardnum)
        {
            // Stores the fight count so GetFightNum matches the states computed below.
            this.fightnum = fightnum;
            // Tier keys come from the times-award table, so each table row gets exactly one state.
            List<int> listKey = new List<int>(SanGuo.DB.DBStore.instance.BarbarianTimesAwardDic().Keys);

            if (listKey.Count > 0)
            {
                for (int i = 0; i < listKey.Count; i++)
                {
                    // Default for tiers above the fight count.
                    FightAwardEnum value = InvadeData.FightAwardEnum.NoGet;
                    //  是否可以领取
                    if (listKey[i] <= fightnum)
                    {
                        // A tier is reached when its key is at most the fight count, for example
                        // key 10 with fightnum 12.
                        value = InvadeData.FightAwardEnum.YesGet;
                        //  检测是否已经领取
                        if (awardnum.Count > 0)
                        {
                            for (int j = 0; j < awardnum.Count; j++)
                            {
                                // A reached tier listed in the claimed list becomes Get. Example:
                                // keys 5, 10 and 20, fightnum 12, claimed [5] give 5 Get, 10
                                // YesGet and 20 NoGet.
                                if (listKey[i] == (int)awardnum[j])
                                    value = InvadeData.FightAwardEnum.Get;
                            }
                        }
                    }
                    // Upsert, so recomputing without clearing overwrites each tier's earlier
                    // state.
                    if (this.fightAwardDic.ContainsKey(listKey[i]))
                        this.fightAwardDic[listKey[i]] = value;
                    else
                        this.fightAwardDic.Add(listKey[i],value);
                }
            }
        }

        //  更新领取奖励状态
        private void GetFightAward(int awardNum)
        {
            // Tiers not in the dictionary are ignored, so a claim for an unknown tier changes
            // nothing.
            if (this.fightAwardDic.ContainsKey(awardNum))
                this.fightAwardDic[awardNum] = InvadeProxy.InvadeData.FightAwardEnum.Get;
        }

        //  计算下次野蛮开放时间
        private void CalculateNextOpenTime(double closetime)
        {
            // Both times are turned into dates so that only the calendar day is compared below.
            System.DateTime closeCDTime = CommonDefine.SeverTimeCDate((long)closetime);
            System.DateTime currDataTime = Game.GetTimeManager().serverDataTime();
            // If the close happened on the current server date, the base moves one day (86400)
            // later before the open times are applied.
            if (closeCDTime.Year == currDataTime.Year && closeCDTime.Month == currDataTime.Month && closeCDTime.Day == currDataTime.Day)
            {
                closetime += 86400;
            }
            // Table rows 21 and 22 give the open-time list and the delay value that CommonDefine
            // turns into the next open time.
            List<int> openTimeList = SanGuo.DB.DBStore.instance.getBarbarianBase(21).Value;
            int delayedTime = SanGuo.DB.DBStore.instance.getBarbarianBase(22).Value[0];
            // The result is stored for display through NextOpenTime.
            this.nextOpenTime = CommonDefine.DataTimeInDelayedS(closetime, openTimeList, delayedTime);
        }


        //  玩家状态解除置空
        private void SetPlayerLimitNone()
        {
            // Lifts the cooldown limit and notifies listeners of the basic-info ID so the main
            // view refreshes.
            this.playerLimit = PlayerLimit.none;
            CALNEREN.Patterns.Facade.Instance.SendNotification(NetRequestMessage.GetInvadeBasicInfo);
        }

        //  野蛮开放
        public void InitOpen()
        {
            // Marks the mode open and underway and the player as joined; InitStatus also calls
            // this when the status says open.
            this.isOpen = true;
            this.isjoin = true;
            this.invadeState = InvadeProxy.InvadeData.InvadeState.underway;
            // Listeners receive InvadeOver every time the mode is opened here.
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeOver);
        }

        //  获取增益BUFF战斗结束时间
        public int GetBuffBattleStopTime
        {
            get { return this.buffBattleStopTime; }
        }

        //  获取增益BUFF生效结束时间
        public int GetBuffActiveStopTime
        {
            get { return this.buffActiveStopTime; }
        }

        //  获取增益BUFF id
        public int GetBuffID
        {
            get { return this.buffID; }
        }

        //  野蛮数据基本信息
        public void InitBasic(SanGuo.Protocol.NGAckInvadeBasicInfo msg)
        {
            // Current castle health from the server; the maximum comes from config, not from the
            // reply.
            this.cityHp = (int)msg.castlehp;
            // Max health is the first value of config row 3.
            this.cityMaxHp = SanGuo.DB.DBStore.instance.getBarbarianBase(3).Value[0];
            // Relative time to the next wave is made absolute; 45 at serverTime 1000 stores 1045.
            this.nextTime = (int)msg.nexttime + (int)Game.GetTimeManager().serverTime;
            this.currWaveIndex = (int)msg.waveidx;
            this.friendNum = (int)msg.friendnum;
            this.waveNum = 0;
            // Buff fight end is made absolute the same way, while ebuftime below is stored as sent
            // and compared with server time directly.
            this.buffBattleStopTime = (int)msg.estoptime + (int)Game.GetTimeManager().serverTime;
            // Stored as sent; the check below treats it as an absolute time.
            this.buffActiveStopTime = (int)msg.ebuftime;
            this.buffID = (int)msg.eventid;
            //  增益BUFFT状态
            if (msg.eventid != 0)
            {
                // Active effect wins over the fight window: a future ebuftime means active,
                // whatever estoptime holds.
                if (msg.ebuftime != 0 && msg.ebuftime > (int)Game.GetTimeManager().serverTime)
                {
                    // Notifies only on a change into active, so repeated polls do not
                    // re-broadcast.
                    if (this.buffState != BuffState.active)
                        this.SetBuffActive();
                    int closeCDTime = (int)msg.ebuftime - (int)Game.GetTimeManager().serverTime;
                    if (closeCDTime <= 0)
                        closeCDTime = 1;
                    // Schedules SetBuffClose after the remaining effect time, at least 1.
                    Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.SetBuffClose), (float)closeCDTime);
                }
                else if (msg.estoptime != 0)
                {
                    // With no live effect but a fight stop time, the state becomes battle,
                    // notifying only on a change.
                    if (this.buffState != BuffState.battle)
                    {
                        this.buffState = BuffState.battle;
                        CALNEREN.Patterns.Facade.Instance.SendNotification(NetRequestMessage.GetInvadeBattle);
                    }
                    // Uses the absolute buffBattleStopTime from above; SetBuffCloseBattle then
                    // re-requests basic info rather than changing state locally.
                    int closeCDTime = this.buffBattleStopTime - (int)Game.GetTimeManager().serverTime;
                    if (closeCDTime <= 0)
                        closeCDTime = 1;
                    Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.SetBuffCloseBattle), (float)closeCDTime);
                }
                else
                    this.buffState = BuffState.none;
            }
            else
            {
                this.buffState = InvadeProxy.InvadeData.BuffState.none;
            }

            // Collects waves first seen in this reply and waves whose alive count changed, so
            // views are told only about differences.
            List<HRSceneBreakoutWndComponent.SelfMapEnemyData> listAttachNewDataList = new List<HRSceneBreakoutWndComponent.SelfMapEnemyData>();
            List<HRSceneBreakoutWndComponent.SelfMapEnemyData> listAttachInfoDataList = new List<HRSceneBreakoutWndComponent.SelfMapEnemyData>();
            //  怪物波数信息
            if (msg.wave.Count > 0)
            {
                for (int i = 0; i < msg.wave.Count; i++)
                {
                    // Config row for the wave; without it the die time keeps the struct default of
                    // 0.
                    SanGuo.DB.Barbarian BarbarianData = SanGuo.DB.DBStore.instance.getBarbarian((int)msg.wave[i].waveid);
                    MapEnemyData mapEnemyData = new MapEnemyData();
                    mapEnemyData.SetAliveCount(msg.wave[i].alivecount);
                    mapEnemyData.SetBronTime(msg.wave[i].borntime);
                    // Die time is the spawn time plus the configured boom delay.
                    if (BarbarianData != null)
                        mapEnemyData.SetDieTime(msg.wave[i].borntime + (uint)BarbarianData.BoomTime);
                    mapEnemyData.SetWaveidx(msg.wave[i].waveid);
                    // Merge by line, then by wave index: a known wave is replaced and a new wave
                    // is appended. Waves missing from this reply stay in the map; only
                    // InitWaveBoom, InitStatus and InitFinish remove them.
                    if (this.mapEnemyDataDic.ContainsKey((InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line))
                    {
                        bool isFound = false;
                        if (this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line].Count > 0)
                        {
                            for (int j = 0; j < this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line].Count; j++)
                            {
                                var item = this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line][j];
                                // Match on wave index within this line only; the same index on
                                // another line is a separate entry.
                                if (item.GetWaveidx == msg.wave[i].waveid)
                                {
                                    var data = this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line][j];
                                    // A changed alive count is reported as an info update, for
                                    // example 5 stored and 4 received.
                                    if (data.GetAliveCount != msg.wave[i].alivecount)
                                    {
                                        HRSceneBreakoutWndComponent.SelfMapEnemyData selfMapEnemyData = new HRSceneBreakoutWndComponent.SelfMapEnemyData();
                                        selfMapEnemyData.line = (InvadeProxy.InvadeData.BattleLine)((int)msg.wave[i].line);
                                        selfMapEnemyData.MapEnemyData = mapEnemyData;
                                        listAttachInfoDataList.Add(selfMapEnemyData);
                                    }
                                    isFound = true;
                                    // The entry is replaced even when unchanged, so the spawn and
                                    // die times always follow the latest reply.
                                    this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line][j] = mapEnemyData;
                                }
                            }
                        }
                        // Not found on a known line: append the wave and report it as new.
                        if (!isFound)
                        {
                            HRSceneBreakoutWndComponent.SelfMapEnemyData selfMapEnemyData = new HRSceneBreakoutWndComponent.SelfMapEnemyData();
                            selfMapEnemyData.line = (InvadeProxy.InvadeData.BattleLine)((int)msg.wave[i].line);
                            selfMapEnemyData.MapEnemyData = mapEnemyData;
                            listAttachNewDataList.Add(selfMapEnemyData);
                            this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line].Add(mapEnemyData);
                        }
                    }
                    else
                    {
                        // First wave for this line: create the line's list and report the wave as
                        // new.
                        HRSceneBreakoutWndComponent.SelfMapEnemyData selfMapEnemyData = new HRSceneBreakoutWndComponent.SelfMapEnemyData();
                        selfMapEnemyData.line = (InvadeProxy.InvadeData.BattleLine)((int)msg.wave[i].line);
                        selfMapEnemyData.MapEnemyData = mapEnemyData;
                        listAttachNewDataList.Add(selfMapEnemyData);
                        this.mapEnemyDataDic.Add((InvadeProxy.InvadeData.BattleLine)(int)msg.wave[i].line, new List<MapEnemyData>() { mapEnemyData });
                    }
                    // waveNum is reset above and summed over this reply. For example, alive counts
                    // 4 and 6 give 10.
                    this.waveNum += (int)msg.wave[i].alivecount;
                }
                // New waves also raise InvadeInitOpenFlag after the attach notification.
                if (listAttachNewDataList.Count > 0)
                {
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeAttachNewMonster, listAttachNewDataList);
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeInitOpenFlag);
                }
                // Changed-count waves go out in a separate notification from new ones.
                if (listAttachInfoDataList.Count > 0)
                {
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeAttachMonsterInfo, listAttachInfoDataList);
                }
            }
            // Keeps polling while the mode is underway and the wave index has not reached the
            // number of rows in the barbarian table.
            if (this.currWaveIndex != SanGuo.DB.DBStore.instance.BarbarianDic().Count && this.invadeState == InvadeProxy.InvadeData.InvadeState.underway)
            {
                int nextDisTime = this.nextTime - (int)Game.GetTimeManager().serverTime;
                if (nextDisTime <= 0)
                    nextDisTime = 1;
                // Schedules SendBasic at the next wave time, at least 1 ahead. Each reply
                // schedules the next, which forms the polling chain that Leave cancels.
                Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.SendBasic), (float)nextDisTime);
            }
        }
        private void SendBasic()
        {
            // Looks the proxy up through the facade, because InvadeData holds no reference to it.
            InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
            invadeProxy.SendInvadeBasicInfo();
        }
        //  无效果BUFF
        private void SetBuffClose()
        {
            // Effect expired: back to none, and listeners are told through the same
            // GetInvadeBattle ID used for the change into active.
            this.buffState = InvadeData.BuffState.none;
            CALNEREN.Patterns.Facade.Instance.SendNotification(NetRequestMessage.GetInvadeBattle);
        }
        //  有效果BUFF
        private void SetBuffActive()
        {
            // Sets active and notifies, for InitBasic's change into active.
            this.buffState = InvadeData.BuffState.active;
            CALNEREN.Patterns.Facade.Instance.SendNotification(NetRequestMessage.GetInvadeBattle);
        }
        //  结束战斗多人BUFF
        private void SetBuffCloseBattle()
        {
            // At the end of the buff fight window the state is refreshed from the server rather
            // than changed here.
            InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
            invadeProxy.SendInvadeBasicInfo();
        }

        //  角色形象(-总)
        private Dictionary<uint, SanGuo.Protocol.RoleShowInfo> raceRankPlayer = new Dictionary<uint, SanGuo.Protocol.RoleShowInfo>();
        //  角色形象(-总)
        public Dictionary<uint, SanGuo.Protocol.RoleShowInfo> GetRaceRankPlayer
        {
            // Show-info cache keyed by user ID. The shown code only adds or replaces entries, so
            // it grows across waves and rank lists.
            get { return this.raceRankPlayer; }
        }

        //  离开野蛮
        public void Leave()
        {
            // Drops every timer this class schedules, each by a new delegate for the same method.
            Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SendBasic));
            Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SendInvadePreBattle));
            Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SetPlayerLimitNone));
            Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SetBuffClose));
            Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SetBuffCloseBattle));
        }

        //  野蛮数据怪物详情
        public void InitWaveInfo(SanGuo.Protocol.NGAckInvadeWaveInfo msg)
        {
            //  主界面信息
            this.listEnemyDataList.Clear();
            // The list was cleared above, so an empty reply leaves it empty.
            if (msg.monsters.Count > 0)
            {
                // Gathers lock owners whose show-info is not cached, so one request fetches their
                // names.
                List<SanGuo.Protocol.RoleFormReqForms> list = new List<SanGuo.Protocol.RoleFormReqForms>();
                for (int i = 0; i < msg.monsters.Count; i++)
                {
                    SanGuo.DB.BarbarianMonster BarbarianMonsterData = SanGuo.DB.DBStore.instance.getBarbarianMonster((int)msg.monsters[i].fightid);
                    ListEnemyData listEnemyData = new ListEnemyData();
                    listEnemyData.SetLevel(msg.monsters[i].level);
                    listEnemyData.SetHp(msg.monsters[i].hp);
                    listEnemyData.SetLockHeroId(msg.monsters[i].lockuid);
                    listEnemyData.SetLockTime(msg.monsters[i].lockTime);
                    // A lockuid of 0 means unlocked; cached lockers are not requested again.
                    if (msg.monsters[i].lockuid != 0 && !this.raceRankPlayer.ContainsKey(msg.monsters[i].lockuid))
                    {
                        SanGuo.Protocol.RoleFormReqForms roleFormReqForms = new SanGuo.Protocol.RoleFormReqForms();
                        roleFormReqForms.dwUserId = msg.monsters[i].lockuid;
                        list.Add(roleFormReqForms);
                    }
                    listEnemyData.SetMaxHp(msg.monsters[i].maxhp);
                    // An empty server name falls back to the localized config name; with no config
                    // row, the name stays unset.
                    if (msg.monsters[i].name.Length == 0)
                    {
                        if (BarbarianMonsterData != null)
                            listEnemyData.SetName(Game.GetLanguageByKey(BarbarianMonsterData.Name));
                    }
                    else
                        listEnemyData.SetName(msg.monsters[i].name);
                    // A non-zero server picture wins; otherwise the config icon is used when a
                    // config row exists.
                    if (msg.monsters[i].pic != 0)
                        listEnemyData.SetTid(msg.monsters[i].pic);
                    else if (BarbarianMonsterData != null)
                        listEnemyData.SetTid((uint)BarbarianMonsterData.MonsterIcon);
                    listEnemyData.SetFightID(msg.monsters[i].fightid);
                    listEnemyData.SetMid(msg.monsters[i].mid);
                    this.listEnemyDataList.Add(listEnemyData);
                }

                // The show-info request goes out only when some locker is uncached; its reply
                // fills raceRankPlayer through SetRaceRankPlayer.
                if (list.Count > 0)
                {
                    InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                    invadeProxy.SendReqFormsInfoList(60242, list, 1);
                }

                // Unlocked monsters are listed first, then locked ones, each group by descending
                // fight ID.
                this.listEnemyDataList.Sort(SortEnemyList);
            }
        }

        //  野蛮数据怪物详情-事件怪信息
        public void InitEventInfo(SanGuo.Protocol.NGAckInvadeEventInfo msg)
        {
            //  主界面信息
            this.eventInfoList.Clear();
            // Same build as InitWaveInfo, but lock owners' show-info is not requested here.
            if (msg.monster.Count > 0)
            {
                for (int i = 0; i < msg.monster.Count; i++)
                {
                    SanGuo.DB.BarbarianMonster BarbarianMonsterData = SanGuo.DB.DBStore.instance.getBarbarianMonster((int)msg.monster[i].fightid);
                    ListEnemyData listEnemyData = new ListEnemyData();
                    listEnemyData.SetHp(msg.monster[i].hp);
                    listEnemyData.SetLockHeroId(msg.monster[i].lockuid);
                    listEnemyData.SetLockTime(msg.monster[i].lockTime);
                    listEnemyData.SetMaxHp(msg.monster[i].maxhp);
                    if (msg.monster[i].name.Length == 0)
                    {
                        if (BarbarianMonsterData != null)
                            listEnemyData.SetName(Game.GetLanguageByKey(BarbarianMonsterData.Name));
                    }
                    else
                        listEnemyData.SetName(msg.monster[i].name);
                    if (msg.monster[i].pic != 0)
                        listEnemyData.SetTid(msg.monster[i].pic);
                    else if (BarbarianMonsterData != null)
                        listEnemyData.SetTid((uint)BarbarianMonsterData.MonsterIcon);
                    listEnemyData.SetLevel(msg.monster[i].level);
                    listEnemyData.SetFightID(msg.monster[i].fightid);
                    listEnemyData.SetMid(msg.monster[i].mid);
                    this.eventInfoList.Add(listEnemyData);
                }
                // Same ordering as the wave list.
                this.eventInfoList.Sort(SortEnemyList);
            }
        }

        //  野蛮数据爆炸信息
        public void InitWaveBoom(SanGuo.Protocol.NGAckInvadeWaveBoom msg)
        {
            // Collects the waves removed from known lines so views can remove their markers.
            List<SanGuo.Protocol.InvadeWaveInfoBoom> removeMap = new List<SanGuo.Protocol.InvadeWaveInfoBoom>();
            // City health changes only notify when the value actually differs.
            if ((int)msg.castlehp != this.cityHp)
            {
                this.cityHp = (int)msg.castlehp;
                CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeCityChangeHp);
            }
            if (msg.wave.Count > 0)
            {
                for (int i = 0; i < msg.wave.Count; i++)
                {
                    SanGuo.Protocol.InvadeWaveInfoBoom item = msg.wave[i];
                    if (this.mapEnemyDataDic.ContainsKey((InvadeProxy.InvadeData.BattleLine)(int)item.line))
                    {
                        if (this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)item.line].Count > 0)
                        {
                            // Walks backwards so RemoveAt does not shift unvisited items; every
                            // entry with this wave index on the line is removed.
                            for (int j = this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)item.line].Count - 1; j >= 0; j--)
                            {
                                if (this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)item.line][j].GetWaveidx == item.waveid)
                                {
                                    this.mapEnemyDataDic[(InvadeProxy.InvadeData.BattleLine)(int)item.line].RemoveAt(j);
                                }
                            }
                        }
                        // Reported as removed whenever the line exists in the map, even if no
                        // entry matched.
                        removeMap.Add(msg.wave[i]);
                    }
                    else if (item.line == 999)
                    {
                        // A buff-line wave cancels the scheduled buff-fight refresh and asks for
                        // basic info at once.
                        Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SetBuffCloseBattle));
                        InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                        invadeProxy.SendInvadeBasicInfo();
                    }
                }
                if (removeMap.Count > 0)
                {
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeRemoveMonster, removeMap);
                }
            }
        }

        //野蛮数据战斗前
        public void InitPreBattle(SanGuo.Protocol.NGAckInvadePreBattle msg)
        {
            //  角色数据
            this.heroDataList.Clear();

            //  怪物数据
            this.monsterList = new List<SanGuo.Protocol.InvadeMonsterHero>(msg.enemy);
            // Heroes come from HeroProxy's dictionary, so the list order follows that dictionary's
            // enumeration.
            HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // This local shadows the field of the same name; this.heroDataList is the HeroData
            // list being rebuilt.
            List<RecruitHero> heroDataList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);

            // Ends as the smallest kill time in the reply, or 0 when nothing was killed.
            int time = 0;
            if (heroDataList.Count > 0)
            {
                for (int i = 0; i < heroDataList.Count; i++)
                {
                    InvadeProxy.InvadeData.HeroData heroData = new HeroData();
                    heroData.SetHeroData(heroDataList[i]);
                    heroData.SetAnger((uint)heroDataList[i].AllProperty[CommonDefine.HeroProperty.Anger]);
                    heroData.SetDie(false);
                    heroData.SetDieTime(0);
                    // Defaults to full health from the hero's properties; the server's self
                    // entries below override it.
                    heroData.SetHp((uint)heroDataList[i].AllProperty[CommonDefine.HeroProperty.HP]);
                    heroData.SetMaxhp((uint)heroDataList[i].AllProperty[CommonDefine.HeroProperty.HP]);
                    //  血量，能量
                    if (msg.self.Count > 0)
                    {
                        // A self entry with a matching hid overrides anger, health and max health.
                        for (int j = 0; j < msg.self.Count; j++)
                        {
                            if (msg.self[j].hid == heroDataList[i].Uid)
                            {
                                heroData.SetAnger(msg.self[j].anger);
                                heroData.SetHp(msg.self[j].hp);
                                heroData.SetMaxhp(msg.self[j].maxhp);
                            }
                        }
                    }
                    if (msg.kill.Count > 0)
                    {
                        // The minimum is recomputed for each hero over the same list; for kill
                        // times 30 and 12 it is 12.
                        time = (int)msg.kill[0].Killtime;
                        for (int j = 0; j < msg.kill.Count; j++)
                        {
                            if (time > (int)msg.kill[j].Killtime)
                                time = (int)msg.kill[j].Killtime;

                            // Killed heroes get zero health and anger and an absolute die time
                            // through SetDieTime.
                            if (msg.kill[j].hid == heroDataList[i].Uid)
                            {
                                heroData.SetAnger(0);
                                heroData.SetDie(true);
                                heroData.SetHp(0);
                                heroData.SetDieTime(msg.kill[j].Killtime);
                            }
                        }
                    }
                    this.heroDataList.Add(heroData);
                }
            }
            // With any kill, the hero-death list is polled after the earliest kill time, for
            // example after 12.
            if (time != 0)
            {
                Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.SendInvadePreBattle), (float)time);
            }
        }

        //  当前 英雄 死亡 列表
        public void InitHeroDead(SanGuo.Protocol.NGAckInvadeHeroDeadList msg)
        {
            // Updates the heroes built by InitPreBattle; with an empty list nothing changes and
            // nothing is scheduled.
            int time = 0;
            if (heroDataList.Count > 0)
            {
                for (int i = 0; i < heroDataList.Count; i++)
                {
                    // Set when this hero appears in the kill list.
                    bool isDead = false;
                    if (msg.kill.Count > 0)
                    {
                        // Smallest kill time, as in InitPreBattle; it is only set when there are
                        // heroes.
                        time = (int)msg.kill[0].Killtime;
                        for (int j = 0; j < msg.kill.Count; j++)
                        {
                            if (time > (int)msg.kill[j].Killtime)
                                time = (int)msg.kill[j].Killtime;

                            if (heroDataList[i].GetHeroData.Uid == msg.kill[j].hid)
                            {
                                isDead = true;
                                // HeroData is a struct, so each change is made on a copy and
                                // written back to the list slot.
                                InvadeData.HeroData item = heroDataList[i];
                                item.SetAnger(0);
                                item.SetDie(true);
                                item.SetHp(0);
                                item.SetDieTime(msg.kill[j].Killtime);
                                // Without this write-back the list would keep the old copy.
                                heroDataList[i] = item;
                                Debug.Log("time>>>>>>>>>" + msg.kill[j].Killtime);
                            }
                        }
                    }
                    // A hero missing from the kill list is alive again: zero anger or health is
                    // refilled from properties, and the death time is cleared.
                    if (!isDead)
                    {
                        InvadeData.HeroData item = heroDataList[i];
                        // Only zero values are refilled; anger already above zero is kept.
                        if (item.GetAnger == 0)
                        {
                            item.SetAnger((uint)item.GetHeroData.AllProperty[CommonDefine.HeroProperty.Anger]);
                        }
                        item.SetDie(false);
                        if (item.GetHp == 0)
                        {
                            item.SetHp((uint)item.GetHeroData.AllProperty[CommonDefine.HeroProperty.HP]);
                        }
                        item.SetDieTime(0);
                        heroDataList[i] = item;
                    }
                }
            }
            // Each reply with kills schedules the next poll, so polling lasts as long as the
            // server reports kills.
            if (time != 0)
            {
                Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.SendInvadePreBattle), (float)time);
            }
        }

        //  野蛮副本，战斗结束
        public void InitFinish(SanGuo.Protocol.NGAckInvadeFinish msg)
        {
            //  设置为不可领取
            this.isGainFightAward = false;
            // The finish reply clears waves, buff and state whether or not the breakout window is
            // registered.
            this.mapEnemyDataDic.Clear();
            this.buffState = InvadeProxy.InvadeData.BuffState.none;
            this.invadeState = InvadeProxy.InvadeData.InvadeState.close;
            // Result handling runs only while the breakout window's mediator is registered.
            if (CALNEREN.Patterns.Facade.Instance.RetrieveMediator(PlayerBreakoutWnd.NAME) as PlayerBreakoutWnd != null)
            {
                this.SetIsJoin(false);
                this.Leave();
                Game.GetTimeManager().RemoveCallback(new TimeManager.Callback(this.SendBasic));
                if (msg.win == 1)
                {
                    // overCastlehp becomes a win/lose marker here: 1 for a win, 0 for a loss.
                    this.overCastlehp = 1;
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeFinishWin);
                }
                else
                {
                    this.overCastlehp = 0;
                    // On a loss the line number is stored in overKillWave and sent with the lose
                    // notification.
                    this.overKillWave = (int)msg.line;
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeFinishLose,msg.line);
                }
            }
            // The next open time is computed from the current server time rather than a
            // server-sent close time.
            this.CalculateNextOpenTime(Game.GetTimeManager().serverTime);
        }

        //  是否显示结束旗帜
        public void InitShowFinishFlag(bool bl, int line)
        {
            // Fills the end-flag window: a win uses two fixed texts, and a loss uses a tip plus a
            // text formatted with the line number.
            FlagEndTypeWnd.FlagEndData data = new FlagEndTypeWnd.FlagEndData();
            // bl selects win or lose texts and is also passed to SetWin.
            if (bl)
            {
                data.SetTest(Game.GetLanguageByKey("BarbarianRule13"));
                data.SetTips(Game.GetLanguageByKey("BarbarianRule11"));
            }
            else
            {
                data.SetTips(Game.GetLanguageByKey("BarbarianRule10"));
                data.SetTest(Game.GetLanguageByKey("BarbarianRule12", line));
            }
            data.SetWin(bl);
            Game.GetUIManager().OpenWnd(FlagEndTypeWnd.NAME, false, false, data, EUILayer.MaxLayer);
        }

        //  请求死亡时间时间
        private void SendInvadePreBattle()
        {
            // Timer target scheduled by the pre-battle and hero-dead handlers; it requests the
            // current hero-death list.
            InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
            invadeProxy.SendInvadeHeroDead();
        }
        //  中途购买生命
        public void InvadeBuyAlive(uint heroID)
        {
            // Restores full health and anger from properties to matching heroes and clears their
            // death.
            if (this.heroDataList.Count > 0)
            {
                for (int i = 0; i < heroDataList.Count; i++)
                {
                    // A hero ID of 0 matches every hero, so all heroes are revived.
                    if ((uint)heroDataList[i].GetHeroData.Uid == heroID || heroID == 0)
                    {
                        // Copy, change and write back, because HeroData is a struct.
                        InvadeData.HeroData item = heroDataList[i];
                        item.SetAnger((uint)heroDataList[i].GetHeroData.AllProperty[CommonDefine.HeroProperty.Anger]);
                        item.SetDie(false);
                        item.SetDieTime(0);
                        item.SetHp((uint)heroDataList[i].GetHeroData.AllProperty[CommonDefine.HeroProperty.HP]);
                        heroDataList[i] = item;
                    }
                }
            }
        }

        //  领取奖励
        public void InvadeGetFightAward(SanGuo.Protocol.NGAckInvadeGetFightAward msg)
        {
            // Marks just this tier as claimed without recomputing the others.
            this.GetFightAward((int)msg.fightnum);
        }

        //  领取奖励
        public void InvadeFightAwardStatus(SanGuo.Protocol.NGAckInvadeFightAwardStatus msg)
        {
            // Award status marks the end-of-fight award as gained and rebuilds the tier states.
            this.isGainFightAward = true;
            this.CalculateFightAward((int)msg.fightnum, msg.fightaward);
        }

        //  排行榜
        private List<SanGuo.Protocol.InvadeRankInfo> rankInfo = new List<SanGuo.Protocol.InvadeRankInfo>();
        /// <summary>
        /// Defaults to guard; SendInvadeFriendAndRank overwrites it before each rank request.
        /// </summary>
        public InvadeData.RankEnum rankEnum = InvadeData.RankEnum.guard;//防御 //冲榜

        //  排行榜
        public List<SanGuo.Protocol.InvadeRankInfo> GetRankInfo
        {
            get { return this.rankInfo; }
        }

        /// <summary>
        //  排行榜类型
        /// </summary>
        public InvadeData.RankEnum GetRankEnum
        {
            get { return this.rankEnum; }
        }

        public void SetRankEnum(InvadeData.RankEnum value) 
        {
            // Called before sending a rank request, so the reply handler reads the type that was
            // asked for.
            this.rankEnum = value;
        }

        //  设置可领取奖励
        public void SetIsGainFightAward(bool bl)
        {
            // Set to false after a committed fight; InvadeFightAwardStatus and the default set it
            // to true.
            isGainFightAward = bl;
        }

        //  排行信息
        public void InitFriendAndRank(SanGuo.Protocol.NGAckInvadeFriendAndRank msg)
        {
            // Only a guard list updates the friend count, which equals the number of entries.
            if (this.rankEnum == InvadeData.RankEnum.guard)
            {
                this.friendNum = msg.list.Count;
                CALNEREN.Patterns.Facade.Instance.SendNotification(NotificationDefine.InvadeInitFriendNum);
            }
            // Copies the list so that sorting does not reorder the message's own list.
            this.rankInfo = new List<SanGuo.Protocol.InvadeRankInfo>(msg.list);
            if (this.rankInfo.Count > 0)
            {
                List<SanGuo.Protocol.RoleFormReqForms> list = new List<SanGuo.Protocol.RoleFormReqForms>();
                for (int i = 0; i < this.rankInfo.Count; i++)
                {
                    // Only uncached players are asked for show-info.
                    if (!this.raceRankPlayer.ContainsKey(this.rankInfo[i].uid))
                    {
                        SanGuo.Protocol.RoleFormReqForms roleFormReqForms = new SanGuo.Protocol.RoleFormReqForms();
                        roleFormReqForms.dwUserId = this.rankInfo[i].uid;
                        list.Add(roleFormReqForms);
                    }
                }

                // Sorted before the show-info request goes out; the order does not depend on the
                // cache.
                this.rankInfo.Sort(SortRankInfo);

                if (list.Count > 0)
                {
                    InvadeProxy invadeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                    // Same show-info request as InitWaveInfo; the reply is merged by
                    // SetRaceRankPlayer.
                    invadeProxy.SendReqFormsInfoList(60242, list, 1);
                }
            }
        }
        //  排序
        private int SortRankInfo(SanGuo.Protocol.InvadeRankInfo a, SanGuo.Protocol.InvadeRankInfo b)
        {
            // Orders by kills descending and breaks ties by kill time descending, since each
            // branch returns b minus a.
            if (a.killnum != b.killnum)
            {
                // For example kills 8 and 5: -8 + 5 = -3, so the entry with 8 kills sorts first.
                return -((int)a.killnum) + (int)b.killnum;
            }
            // Equal kills: the larger killtime sorts first.
            return -((int)a.killtime) + (int)b.killtime;
        }

        //  角色形象
        public void SetRaceRankPlayer(SanGuo.Protocol.NGAckRoleFormsInfo msg)
        {
            // Upsert by user ID, so newer show-info replaces older entries.
            if (msg.vecShowInfoWithForms.Count > 0)
            {
                for (int i = 0; i < msg.vecShowInfoWithForms.Count; i++)
                {
                    if (this.raceRankPlayer.ContainsKey(msg.vecShowInfoWithForms[i].dwUserId))
                        this.raceRankPlayer[msg.vecShowInfoWithForms[i].dwUserId] = msg.vecShowInfoWithForms[i].showInfo;
                    else
                        this.raceRankPlayer.Add(msg.vecShowInfoWithForms[i].dwUserId, msg.vecShowInfoWithForms[i].showInfo);
                }
            }
        }

        //  野蛮波列表排序
        private int SortEnemyList(ListEnemyData a, ListEnemyData b)
        {
            // Both unlocked or both locked: higher fight ID first.
            if (a.GetLockHeroId == 0 && b.GetLockHeroId == 0)
            {
                // For example fight IDs 7 and 3: 3 - 7 = -4 for (7, 3), so 7 comes first.
                return b.GetFightid - a.GetFightid;
            }
            if (a.GetLockHeroId != 0 && b.GetLockHeroId != 0)
            {
                return b.GetFightid - a.GetFightid;
            }
            // A locked entry goes after an unlocked one, which keeps free monsters at the top.
            if (a.GetLockHeroId != 0)
                return 1;
            if (b.GetLockHeroId != 0)
                return -1;
            return 0;
        }

        /// <summary>
        /// 选中怪物信息
        /// </summary>
        public struct SelectMonster
        {
       //  地图上路线属性
            private int line;
            /// <summary>
            /// Wave index of the tapped map marker; the line is kept beside it for re-requests.
            /// </summary>
            private int waveidx;
            public void SetLine(int value)
            {
                this.line = value;
            }
            public void SetWaveidx(int value)
            {
                this.waveidx = value;
            }
            public int GetLine
            {
                get { return this.line; }
            }
            public int GetWaveidx
            {
                get { return this.waveidx; }
            }
        }
        /// <summary>
        /// 路线信息
        /// </summary>
        public struct MapEnemyData
        {
            //  地图上路线属性
            private int borntime;
            /// <summary>
            /// Absolute die time from InitBasic, or 0 with no config row; borntime above is stored
            /// as sent.
            /// </summary>
            private int dietime;
            private int waveidx;
            /// <summary>
            /// The server's unsigned values are kept as int in these fields.
            /// </summary>
            private int alivecount;
            public void SetBronTime(uint value)
            {
                this.borntime = (int)value;
            }
            public void SetDieTime(uint value)
            {
                this.dietime = (int)value;
            }
            public void SetWaveidx(uint value)
            {
                this.waveidx = (int)value;
            }
            public void SetAliveCount(uint value)
            {
                this.alivecount = (int)value;
            }
            public int GetBronTime
            {
                get { return this.borntime; }
            }
            public int GetDieTime
            {
                get { return this.dietime; }
            }
            public int GetWaveidx
            {
                get { return this.waveidx; }
            }
            public int GetAliveCount
            {
                get { return this.alivecount; }
            }
        }
        /// <summary>
        /// 野蛮波怪物属性
        /// </summary>
        public struct ListEnemyData
        {
            /// <summary>
            /// Picture or icon ID chosen in InitWaveInfo or InitEventInfo.
            /// </summary>
            private int tid;
            private int hp;
            private int maxhp;
            /// <summary>
            /// 0 means unlocked; SortEnemyList and SendInvadePreBattle branch on that.
            /// </summary>
            private int lockheroid;
            private int lockTime;
            /// <summary>
            /// Monster ID that SetCurrEnemyData matches against the mid passed in.
            /// </summary>
            private int mid;
            private int fightid;
            private int level;
            private string name;
            public void SetLevel(uint value)
            {
                this.level = (int)value;
            }
            public void SetTid(uint value)
            {
                this.tid = (int)value;
            }
            public void SetHp(uint value)
            {
                this.hp = (int)value;
            }
            public void SetMaxHp(uint value)
            {
                this.maxhp = (int)value;
            }
            public void SetLockHeroId(uint value)
            {
                this.lockheroid = (int)value;
            }
            public void SetLockTime(uint value)
            {
                this.lockTime = (int)value;
            }
            public void SetName(string value)
            {
                this.name = value;
            }
            public void SetMid(uint value)
            {
                this.mid = (int)value;
            }
            public void SetFightID(uint value)
            {
                this.fightid = (int)value;
            }
            public int GetHp
            {
                get { return this.hp; }
            }
            public int GetMaxHp
            {
                get { return this.maxhp; }
            }
            public int GetTid
            {
                get { return this.tid; }
            }
            public int GetLockHeroId
            {
                get { return this.lockheroid; }
            }
            public int GetLockTime
            {
                get { return this.lockTime; }
            }
            public string GetName
            {
                get { return this.name; }
            }
            public int GetMid
            {
                get { return this.mid; }
            }
            public int GetFightid
            {
                get { return this.fightid; }
            }
            public int GetLevel
            {
                get { return this.level; }
            }
        }

        /// <summary>
        /// 角色数据
        /// </summary>
        public struct HeroData
        {
            /// <summary>
            /// Keeps a reference to the RecruitHero so that revives can refill from its AllProperty
            /// values.
            /// </summary>
            private RecruitHero heroData;
            private int hp;
            private int maxhp;
            private int anger;
            private int maxanger;
            private int pos;
            private bool die;
            private int dietime;
            public void SetHeroData(RecruitHero value)
            {
                this.heroData = value;
            }
            public void SetHp(uint value)
            {
                this.hp = (int)value;
            }
            public void SetMaxhp(uint value)
            {
                this.maxhp = (int)value;
            }
            public void SetAnger(uint value)
            {
                this.anger = (int)value;
            }
            public void SetMaxanget(uint value)
            {
                this.maxanger = (int)value;
            }
            public void SetPos(uint value)
            {
                this.pos = (int)value;
            }
            public void SetDie(bool value)
            {
                this.die = value;
            }
            public void SetDieTime(uint value)
            {
                // A positive relative delay becomes an absolute server time; 0 means not dead and
                // is stored as 0.
                if (value > 0)
                    this.dietime = (int)value + (int)Game.GetTimeManager().serverTime;
                else
                    this.dietime = 0;
            }
            public RecruitHero GetHeroData
            {
                get { return this.heroData; }
            }
            public int GetHp
            {
                get { return this.hp; }
            }
            public int GetMaxHp
            {
                get { return this.maxhp; }
            }
            public int GetAnger
            {
                get { return this.anger; }
            }
            public int GetMaxAnger
            {
                get { return this.maxanger; }
            }
            public int GetPos
            {
                get { return this.pos; }
            }
            public bool GetDie
            {
                get { return this.die; }
            }
            public int GetDieTime
            {
                get { return this.dietime; }
            }
        }
    }
}
