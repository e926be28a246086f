/*
 * Keeps the client-side state of the team PVE challenge (room lobby, current room, the local
 * player, reward and counter values) and drives the screens from server replies. The Ack methods
 * take server replies, update the room and the local player, then send numeric Facade
 * notifications, open confirmation windows or change scenes. The Send methods forward requests
 * through the local player object or static TeamPVEProxy calls, and the answers come back through
 * the matching Ack methods. InitRoomLobby must run before room data is used: it rebuilds the room
 * and the local player and sorts the boss list that SuitPlayerBossID reads.
 */
using Assets.Scripts.View.UI.TeamRoomPVE;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTeamChallenge
{
    /// <summary>
    /// Enemy data handed to the embattle window: the server's monster detail plus power and speed
    /// from the local monster table, which stay 0 when the table has no row for the monster.
    /// </summary>
    public class TeamEnemyMonster
    {
        public int power;

        public int speed;

        public NGAckMonsterDetail monsterDetail = new NGAckMonsterDetail();
    }

    /// <summary>
    /// Shared with the lobby, which receives the current myPlayer before each room list or summary
    /// reply is applied.
    /// </summary>
    private TeamRoomLobby m_roomLobby = new TeamRoomLobby();

    /// <summary>
    /// Replaced with a new instance by InitRoomLobby, so other code should read it through Room
    /// each time and not hold on to an older reference.
    /// </summary>
    private TeamPVERoom m_Room = new TeamPVERoom();

    /// <summary>
    /// Replaced by InitRoomLobby, AckBasicInfo and AckMatchInfo; most outgoing room requests are
    /// sent through whichever instance is current.
    /// </summary>
    private TeamPlayerOneself myPlayer = new TeamPlayerOneself();

    private bool battleBl;

    private TeamChallengeReward passedReward;

    /// <summary>
    /// Set to the configured cooldown by SetRefreshTime and zeroed by the timer callback;
    /// GetRefreshTime reads the timer dictionary, not this field.
    /// </summary>
    private int refreshTime;

    private bool advanceAwardBl;

    private List<IdCount> advanceAward = new List<IdCount>();

    /// <summary>
    /// Starts true so the first AckBasicInfo can offer the continue-or-leave prompt; AckBasicInfo
    /// sets it to false, and only the setter turns it back on.
    /// </summary>
    private bool isOneGoTeam = true;

    private List<IdCount> m_fifstAward = new List<IdCount>();

    private List<TeamAward> leaderFirstAward = new List<TeamAward>();

    private List<IdCount> m_myFirstAward = new List<IdCount>();

    private NGAckMonsterDetail monsterHp = new NGAckMonsterDetail();

    /// <summary>
    /// Set by AckRest so the next room info reply only refreshes views and does not navigate again.
    /// </summary>
    private bool resetBl;

    private bool isOneAward;

    public TeamChallengeReward m_TeamReward;

    private List<TeamChallengeLevel> teamBossList;

    private int m_RoomType;

    private int currBossID;

    private bool friendAwardBl;

    /// <summary>
    /// Server count subtracted from a configured limit in SurplusNum.
    /// </summary>
    private uint awardtime;

    /// <summary>
    /// Loaded from the server, raised by ClearTeamReward, and compared with a configured limit in
    /// GetAdvanceBl.
    /// </summary>
    private uint advanceCount;

    /// <summary>
    /// Loaded from the server, and raised locally by AckPossBoss when a friend reward is granted.
    /// </summary>
    private uint friendtimes;

    public bool BattleBl
    {
        get
        {
            return this.battleBl;
        }
    }

    /// <summary>
    /// Returns the seconds left before ClearRefreshTime fires. It finds the entry by building a new
    /// delegate, which matches the registered one because delegates compare equal by target and
    /// method. The stored value minus the current server time is truncated to int, and the result
    /// is 0 when no refresh timer is pending.
    /// </summary>
    public int GetRefreshTime()
    {
        if (Game.GetTimeManager().Dicinterval.ContainsKey(new TimeManager.Callback(this.ClearRefreshTime)))
        {
            double num = Game.GetTimeManager().Dicinterval[new TimeManager.Callback(this.ClearRefreshTime)];
            return (int)(num - Game.GetTimeManager().serverTime);
        }
        return 0;
    }

    public bool GetAdvanceAwardBl
    {
        get
        {
            return this.advanceAwardBl;
        }
    }

    public List<IdCount> GetAdvanceAward
    {
        get
        {
            return this.advanceAward;
        }
    }

    /// <summary>
    /// Builds one flag per room member, in member order, that is true only for the Ready status.
    /// With no members the list is empty.
    /// </summary>
    public List<bool> MemberReader()
    {
        List<bool> list = new List<bool>();
        if (this.Room.MemberList.Count > 0)
        {
            for (int i = 0; i < this.Room.MemberList.Count; i++)
            {
                if (this.Room.MemberList[i].GetPlayerStatue != TeamPlayerOneself.PlayerStatueEnum.Ready)
                {
                    list.Add(false);
                }
                else
                {
                    list.Add(true);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// True only when the member whose PlayerID equals the logged-in user's ID is Ready; false if
    /// that user is not in the member list.
    /// </summary>
    public bool MyIsReady()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (this.Room.MemberList.Count > 0)
        {
            for (int i = 0; i < this.Room.MemberList.Count; i++)
            {
                if ((long)playerProxy.playerBaseInfo.userID == this.Room.MemberList[i].PlayerID && this.Room.MemberList[i].GetPlayerStatue == TeamPlayerOneself.PlayerStatueEnum.Ready)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the cooldown from configuration parameter 10 and schedules ClearRefreshTime after that
    /// delay, which GetRefreshTime then counts down.
    /// </summary>
    private void SetRefreshTime()
    {
        this.refreshTime = DBStore.instance.getParameters(10).Value[0];
        Game.GetTimeManager().AddCallback(new TimeManager.Callback(this.ClearRefreshTime), (float)this.refreshTime);
    }

    private void ClearRefreshTime()
    {
        this.refreshTime = 0;
    }

    public void CloseAdvanceAward()
    {
        this.advanceAward.Clear();
        this.advanceAwardBl = false;
    }

    public bool ISOneGoTeam
    {
        get
        {
            return this.isOneGoTeam;
        }
        set
        {
            this.isOneGoTeam = value;
        }
    }

    public bool GetIsOneAward
    {
        get
        {
            return this.isOneAward;
        }
    }

    /// <summary>
    /// Lists friends who could be invited: their level is at least the room's level limit and their
    /// uid is not already a member. When RoomID is 0 or there are no friends, the list is empty.
    /// </summary>
    public List<NGTFriend> FriendList()
    {
        List<NGTFriend> list = new List<NGTFriend>();
        FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        List<NGTFriend> list2 = new List<NGTFriend>(friendProxy.FriendDic.Values);
        if (this.m_Room.RoomID != 0 && list2.Count > 0)
        {
            for (int i = 0; i < list2.Count; i++)
            {
                if (list2[i].userLv >= (ushort)this.m_Room.LimitLv)
                {
                    bool flag = false;
                    if (this.m_Room.MemberList.Count > 0)
                    {
                        for (int j = 0; j < this.m_Room.MemberList.Count; j++)
                        {
                            // The loop keeps scanning after a match, but one match is enough to
                            // exclude the friend.
                            if (this.m_Room.MemberList[j].PlayerID == (long)list2[i].idnm.uid)
                            {
                                flag = true;
                            }
                        }
                    }
                    if (!flag)
                    {
                        list.Add(list2[i]);
                    }
                }
            }
        }
        return list;
    }

    public List<IdCount> FirstAward
    {
        get
        {
            return this.m_fifstAward;
        }
    }

    /// <summary>
    /// Clears all three first-award lists together; AckFirstAward and AckRoomCreate depend on
    /// starting from empty lists.
    /// </summary>
    public void ClearFirstAward()
    {
        this.m_fifstAward.Clear();
        this.leaderFirstAward.Clear();
        this.m_myFirstAward.Clear();
    }

    public List<TeamAward> LeaderFirstAward
    {
        get
        {
            return this.leaderFirstAward;
        }
    }

    public List<IdCount> MyFirstAward
    {
        get
        {
            return this.m_myFirstAward;
        }
    }

    /// <summary>
    /// Looks up the reward for the level and player count only when a level ID is given and
    /// SurplusNum is non-zero. Otherwise m_TeamReward keeps its previous value.
    /// </summary>
    public void SetPassedReward(int levelID, int count)
    {
        if (levelID != 0 && this.SurplusNum != 0)
        {
            this.m_TeamReward = DBStore.instance.getTeamChallengeRewardbyLevelIdAndPlayerNum(levelID, count);
        }
    }

    public TeamPlayerOneself MyPlayer
    {
        get
        {
            return this.myPlayer;
        }
    }

    public NGAckMonsterDetail GetMonster
    {
        get
        {
            return this.monsterHp;
        }
    }

    private void SetMonsterDetail(NGAckMonsterDetail monster)
    {
        this.monsterHp = monster;
    }

    public TeamRoomLobby getRoomLobby
    {
        get
        {
            return this.m_roomLobby;
        }
    }

    public TeamPVERoom Room
    {
        get
        {
            return this.m_Room;
        }
    }

    public TeamChallengeReward TeamReward
    {
        get
        {
            return this.m_TeamReward;
        }
    }

    /// <summary>
    /// Besides dropping the reward, counts one more advance use, which GetAdvanceBl checks;
    /// GiveUpAward drops the reward without counting.
    /// </summary>
    public void ClearTeamReward()
    {
        this.advanceCount += 1U;
        this.m_TeamReward = null;
    }

    public void GiveUpAward()
    {
        this.m_TeamReward = null;
    }

    /// <summary>
    /// Configured limit (parameter 2) minus the server's awardtime count; CreateRoom and
    /// SetPassedReward only act on a non-zero result.
    /// </summary>
    public int SurplusNum
    {
        get
        {
            return DBStore.instance.getParameters(2).Value[0] - (int)this.awardtime;
        }
    }

    /// <summary>
    /// True while the advance counter is below configured parameter 15. For example, a limit of 3
    /// with advanceCount 2 gives true, and one more ClearTeamReward makes it false.
    /// </summary>
    public bool GetAdvanceBl()
    {
        return (long)this.advanceCount < (long)DBStore.instance.getParameters(15).Value[0];
    }

    public bool IsNullRoom()
    {
        return this.m_Room != null;
    }

    public List<TeamChallengeLevel> TeamBossList
    {
        get
        {
            return this.teamBossList;
        }
    }

    /// <summary>
    /// Copies every level from the table and sorts it with SortBoss, so SuitPlayerBossID can take
    /// the first entry.
    /// </summary>
    public void SetTeamBossList()
    {
        this.teamBossList = new List<TeamChallengeLevel>(DBStore.instance.TeamChallengeLevelDic().Values);
        this.teamBossList.Sort(new Comparison<TeamChallengeLevel>(this.SortBoss));
    }

    /// <summary>
    /// Puts levels the player can already enter (RequiredLevel at or below the player's level)
    /// first, highest requirement first, and locked levels after them, lowest requirement first.
    /// For example, at level 30 the requirements 10, 25, 35, 50 sort to 25, 10, 35, 50. The player
    /// proxy is fetched again on each comparison.
    /// </summary>
    private int SortBoss(TeamChallengeLevel a, TeamChallengeLevel b)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int result;
        if (a.RequiredLevel > playerProxy.level && b.RequiredLevel > playerProxy.level)
        {
            result = a.RequiredLevel - b.RequiredLevel;
        }
        else if (a.RequiredLevel <= playerProxy.level && b.RequiredLevel <= playerProxy.level)
        {
            result = b.RequiredLevel - a.RequiredLevel;
        }
        else if (a.RequiredLevel > playerProxy.level)
        {
            result = 1;
        }
        else if (b.RequiredLevel > playerProxy.level)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Returns the first sorted level: the highest unlocked one, or the lowest locked one when none
    /// is unlocked. Needs SetTeamBossList first, and throws if the level table is empty.
    /// </summary>
    public int SuitPlayerBossID()
    {
        return this.teamBossList[0].Id;
    }

    public int CurrBossID
    {
        get
        {
            return this.currBossID;
        }
    }

    /// <summary>
    /// Reads the boss ID from the outgoing room before the room is replaced, so the lobby stays on
    /// the last boss. A new room and a new local player carrying the user ID are created, the boss
    /// list is re-sorted, and a boss ID of 0 falls back to SuitPlayerBossID. The room's challenge
    /// point is then set to type 0, and a room list of type 0 is requested.
    /// </summary>
    public void InitRoomLobby()
    {
        this.currBossID = this.m_Room.ChallengePoint.BossID;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        this.m_Room = new TeamPVERoom();
        this.myPlayer = new TeamPlayerOneself();
        this.myPlayer.PlayerID = (int)playerProxy.playerBaseInfo.userID;
        this.m_Room.ClearMemberList();
        this.SetTeamBossList();
        if (this.currBossID == 0)
        {
            this.currBossID = this.SuitPlayerBossID();
        }
        this.m_Room.ChallengePoint.SetTeamDB(0);
        this.SendRoomList(0);
    }

    public void SetRoomLobbyType(int type)
    {
        this.m_roomLobby.SendRoomType(type);
    }

    /// <summary>
    /// Sends the refresh and starts the cooldown that GetRefreshTime reports.
    /// </summary>
    public void SendRoomRefresh(int type)
    {
        this.m_roomLobby.SendRoomRefresh(type);
        this.SetRefreshTime();
    }

    /// <summary>
    /// Asks the player, who is not ready, to get ready. Confirming sends Ready (1) and the other
    /// choice sends Busy (2). Configuration parameter 3 is passed through as the window's numeric
    /// argument.
    /// </summary>
    public void MyNoReady()
    {
        int num = DBStore.instance.getParameters(3).Value[0];
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00030"), delegate
        {
            this.SendRoomReady();
        }, delegate
        {
            this.SendRoomBusy();
        }, num, null, null);
    }

    /// <summary>
    /// Notice with no callbacks for a player who is already ready; it uses the same parameter 3
    /// value.
    /// </summary>
    public void MyYesReady()
    {
        int num = DBStore.instance.getParameters(3).Value[0];
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00068"), null, null, num, null, null);
    }

    public void InitNullRoom()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        this.m_Room.InitNullRoom(playerProxy.level);
    }

    public TeamChallengeLevel SetRoomType(int type)
    {
        return this.m_Room.ChallengePoint.SetTeamDB(type);
    }

    public TeamChallengeReward SetRoomRewaed(int num)
    {
        return this.m_Room.ChallengePoint.GetRewardListInNum(num);
    }

    public void SetLimitLevel(int level)
    {
        this.m_Room.ChallengePoint.SetChallengeLevelLimit(level);
    }

    public void SetRoomLobby(byte type)
    {
        this.m_Room.SetShowinlobby(type);
    }

    public void SetNoFirstAward()
    {
        this.isOneAward = false;
    }

    public void SetBattleBl(bool bl)
    {
        this.battleBl = bl;
    }

    public int getResidueFriendTimes
    {
        get
        {
            return DBStore.instance.getParameters(59).Value[0] - (int)this.friendtimes;
        }
    }

    public bool GetFriendAwardBl
    {
        get
        {
            return this.friendAwardBl;
        }
    }

    public void ClearFriendAwardBl()
    {
        this.friendAwardBl = false;
    }

    /// <summary>
    /// Handles a boss pass. The reward is looked up with the current room's boss and the reported
    /// passedcount. friendtimes is taken from the server and then raised by one locally when more
    /// than one player passed and the count is under limit 59. For example, with a limit of 3, a
    /// server value of 1 and a passedcount of 2, friendAwardBl is set, friendtimes becomes 2 and
    /// getResidueFriendTimes returns 1.
    /// </summary>
    public void AckPossBoss(NGAckPassBoss passBoss)
    {
        this.isOneAward = true;
        this.SetPassedReward(this.Room.ChallengePoint.BossID, (int)passBoss.passedcount);
        this.advanceAward = passBoss.advanceAward;
        this.friendtimes = passBoss.friendtimes;
        if ((int)passBoss.passedcount > 1 && (long)this.friendtimes < (long)DBStore.instance.getParameters(59).Value[0])
        {
            this.friendAwardBl = true;
            this.friendtimes += 1U;
        }
        this.advanceAwardBl = (passBoss.advanceType != 0U);
        Facade.Instance.SendNotification(2097200, null);
    }

    /// <summary>
    /// Keeps the monster detail for GetMonster, then opens the embattle window in team PVE form
    /// with that detail and the table's power and speed, if the table has them.
    /// </summary>
    public void AckMonsterHp(NGAckMonsterDetail monsterDetail)
    {
        this.SetMonsterDetail(monsterDetail);
        PlayerTeamChallenge.TeamEnemyMonster teamEnemyMonster = new PlayerTeamChallenge.TeamEnemyMonster();
        AttackEmbattleWnd.OpenEmbattleData data = new AttackEmbattleWnd.OpenEmbattleData();
        data.embattleType = EmbattleProxy.EmbattleType.TeamPveForm;
        teamEnemyMonster.monsterDetail = monsterDetail;
        TeamChallengeMonster teamChallengeMonster = DBStore.instance.getTeamChallengeMonster((int)monsterDetail.monsterID);
        if (teamChallengeMonster != null)
        {
            teamEnemyMonster.power = teamChallengeMonster.Power;
            teamEnemyMonster.speed = teamChallengeMonster.Speed;
        }
        data.teamEnemyHero = teamEnemyMonster;
        Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, true, false, data, EUILayer.MaxLayer);
    }

    /// <summary>
    /// InitRoomLobby runs first and then the local player is rebuilt from the reply, so the rebuilt
    /// player and the counters overwrite the fresh defaults. When the player is in a team after the
    /// first entry, room info is requested. On the first entry in a team, the continue-or-leave
    /// prompt is shown. If a first award was recorded, the client also returns to the main scene.
    /// Both isOneGoTeam and the battle flag are cleared afterwards.
    /// </summary>
    public void AckBasicInfo(NGAckBasicInfo info)
    {
        this.InitRoomLobby();
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        this.myPlayer = new TeamPlayerOneself(info);
        this.awardtime = info.awardtime;
        this.advanceCount = info.advanceCount;
        this.friendtimes = info.friendtimes;
        this.myPlayer.PlayerID = (int)playerProxy.playerBaseInfo.userID;
        this.m_Room.SetRoomState(info.roomstate);
        this.m_Room.SetRoomID(info.roomId);
        this.SetPassedReward((int)info.passedboss, (int)info.passedcount);
        if (this.myPlayer.IsTeam && !this.isOneGoTeam)
        {
            this.SendRoomInfo();
        }
        else
        {
            if (this.myPlayer.IsTeam)
            {
                this.ShowLeaveWnd();
            }
            if (this.isOneAward)
            {
                this.GotoMainScene();
            }
        }
        this.isOneGoTeam = false;
        this.SetBattleBl(false);
    }

    private void ShowTwoLeave()
    {
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00045"), delegate
        {
            this.SendRoomLeave();
        }, delegate
        {
            this.ShowLeaveWnd();
        }, 0, null, null);
    }

    /// <summary>
    /// Confirming requests room info to go back to the team; the other choice leaves the room.
    /// </summary>
    private void ShowLeaveWnd()
    {
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00054"), delegate
        {
            this.SendRoomInfo();
        }, delegate
        {
            this.SendRoomLeave();
        }, 0, Game.GetLanguageByKey("TrialSweep06"), Game.GetLanguageByKey("TeamChallenge00027"));
    }

    /// <summary>
    /// The lobby gets the current local player first, because myPlayer may have been replaced since
    /// the last reply.
    /// </summary>
    public void AckRoomList(List<RoomItem> summaryList)
    {
        this.m_roomLobby.SetMyPlayer(this.myPlayer);
        this.m_roomLobby.AckRoomList(summaryList);
    }

    public void AckRoomSummary(List<RoomSummary> summaryList)
    {
        this.m_roomLobby.SetMyPlayer(this.myPlayer);
        this.m_roomLobby.AckRoomSummary(summaryList);
    }

    /// <summary>
    /// When the joiner is the local user, basic info is requested again and any pending reward is
    /// dropped. Any other joiner is added to the room and announced with their uid.
    /// </summary>
    public void AckRoomJoin(MemberInfo member)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (member.uid == playerProxy.playerBaseInfo.userID)
        {
            this.SendBasicInfo();
            this.m_TeamReward = null;
        }
        else
        {
            this.m_Room.AddMember(member);
            Facade.Instance.SendNotification(2097191, member.uid);
        }
    }

    /// <summary>
    /// Replies with uid 0 are ignored. Room state 3 requests room info and closes the tip window
    /// after a 1-second delay. Status 2 or 3 resets every member, including the one just updated,
    /// to Busy and names that member in a tip. Other statuses show the ready prompt unless the
    /// state is 3, then play a sound. The uid notification is sent in every non-zero case.
    /// </summary>
    public void AckRoomReady(NGAckRoomReady msg)
    {
        if (msg.uid == 0U)
        {
            return;
        }
        else
        {
            int num = DBStore.instance.getParameters(3).Value[0];
            this.m_Room.AckRoomReady(msg.uid, msg.status);
            if ((long)msg.uid == this.myPlayer.PlayerID)
            {
                this.myPlayer.SetPlayerStatue((TeamPlayerOneself.PlayerStatueEnum)msg.status);
            }
            this.m_Room.SetRoomState((int)msg.rstate);
            if (msg.rstate == 3)
            {
                this.SendRoomInfo();
                Game.GetTimeManager().AddCallback(new TimeManager.Callback(delegate
                {
                    Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                }), 1f);
            }
            if (msg.status == 2 || msg.status == 3)
            {
                this.RestMemberStatue();
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TeamChallenge00048", new object[]
                {
                    this.Room.GetMemberInID((int)msg.uid).MemberInfo.name
                }));
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
            }
            else
            {
                if (msg.rstate != 3)
                {
                    if (this.MyIsReady())
                    {
                        this.MyYesReady();
                    }
                    else
                    {
                        this.MyNoReady();
                    }
                }
                Game.GetAudioManager().PlayUIAudio(700043, 0f);
                Facade.Instance.SendNotification(2097201, null);
            }
            Facade.Instance.SendNotification(2097192, msg.uid);
        }
    }

    /// <summary>
    /// A reply that follows AckRest only clears resetBl and notifies the views. Otherwise an idle
    /// room opens the prepare window and any other state goes to the 3D scene.
    /// </summary>
    public void AckRoomInfo(NGAckRoomInfo info)
    {
        this.m_Room.SetRoomInfo(info);
        if (!this.resetBl)
        {
            if (this.Room.RoomStatue == TeamRoomData.RoomState.Idle)
            {
                this.Go2DWnd();
            }
            else
            {
                this.Go3DScene((uint)this.Room.ChallengePoint.BossID);
            }
        }
        else
        {
            this.resetBl = false;
            Facade.Instance.SendNotification(2097193, null);
        }
    }

    /// <summary>
    /// A kicked local user requests basic info, returns to the main scene, empties the member list
    /// and sees a notice 3 seconds later. For another member, that member is removed, all statuses
    /// reset to Busy and the uid is announced.
    /// </summary>
    public void AckRoomKick(uint uid)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (uid == playerProxy.playerBaseInfo.userID)
        {
            this.SendBasicInfo();
            this.GotoInitMainScene();
            this.m_Room.ClearMemberList();
            Game.GetTimeManager().AddCallback(new TimeManager.Callback(delegate
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00076"), null, false, 0, null, null);
            }), 3f);
        }
        else
        {
            this.m_Room.AckRoomKick(uid);
            this.RestMemberStatue();
            Facade.Instance.SendNotification(2097191, uid);
        }
    }

    public void AckRoomDel()
    {
        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TeamChallenge00075"));
        this.InitRoomLobby();
    }

    /// <summary>
    /// If the local user left, the lobby is rebuilt; otherwise the member is removed, statuses
    /// reset to Busy and the uid is announced.
    /// </summary>
    public void AckRoomLeave(NGAckRoomLeave leave)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (leave.uid == playerProxy.playerBaseInfo.userID)
        {
            this.InitRoomLobby();
        }
        else
        {
            this.m_Room.AckRoomLeave(leave);
            this.RestMemberStatue();
            Facade.Instance.SendNotification(2097191, leave.uid);
        }
    }

    /// <summary>
    /// Sets the new room to state 1 with no members and requests match info, then clears first
    /// awards and any pending reward so the new room starts without them.
    /// </summary>
    public void AckRoomCreate(int roomID)
    {
        this.m_Room.SetRoomID((uint)roomID);
        this.m_Room.SetRoomState(1);
        this.m_Room.ClearMemberList();
        this.SendMatchInfo();
        this.ClearFirstAward();
        this.m_TeamReward = null;
    }

    /// <summary>
    /// Takes the local player from the room's match data, so later requests go through that
    /// instance. An idle room opens the prepare window; otherwise room info is requested.
    /// </summary>
    public void AckMatchInfo(NGAckMatchInfo info)
    {
        this.m_Room.SetMatchInfo(info);
        this.myPlayer = this.m_Room.myPlayerInfo();
        if (this.Room.RoomStatue == TeamRoomData.RoomState.Idle)
        {
            this.Go2DWnd();
        }
        else
        {
            this.SendRoomInfo();
        }
    }

    /// <summary>
    /// Sets resetBl so the room info reply that follows does not navigate again. The local player
    /// is marked Ready and the room goes to state 2, while every member list entry is set to Busy
    /// and the used heroes are cleared. Only an active battle re-enters the 3D scene directly.
    /// </summary>
    public void AckRest()
    {
        this.resetBl = true;
        this.myPlayer.SetPlayerStatue(TeamPlayerOneself.PlayerStatueEnum.Ready);
        this.m_Room.SetRoomState(2);
        this.RestMemberStatue();
        this.myPlayer.ClearHeroused();
        this.SendRoomInfo();
        if (this.battleBl)
        {
            this.Go3DScene((uint)this.Room.ChallengePoint.BossID);
        }
    }

    /// <summary>
    /// Sets every room member to Busy; an empty room needs no work.
    /// </summary>
    public void RestMemberStatue()
    {
        if (this.Room.MemberList.Count > 0)
        {
            for (int i = 0; i < this.Room.MemberList.Count; i++)
            {
                this.Room.MemberList[i].SetPlayerStatue(TeamPlayerOneself.PlayerStatueEnum.Busy);
            }
        }
    }

    /// <summary>
    /// Records the lock with the locking member's name, or an empty name when the uid is not in the
    /// room, then announces the monster ID.
    /// </summary>
    public void AckLockTarget(NGAckLockTarget info)
    {
        if (this.Room.GetMemberInID((int)info.uid) != null)
        {
            this.m_Room.ChallengePoint.SetMonsterLock(info, this.Room.GetMemberInID((int)info.uid).MemberInfo.name);
        }
        else
        {
            this.m_Room.ChallengePoint.SetMonsterLock(info, string.Empty);
        }
        Facade.Instance.SendNotification(2097190, (int)info.monsterID);
    }

    /// <summary>
    /// Applies the release and refreshes the room's attack data; a non-zero win also sends the
    /// 2097192 notification with no payload.
    /// </summary>
    public void AckReleaseTarget(NGAckReleaseTarget info)
    {
        this.m_Room.ChallengePoint.SetMonsterRelease(info);
        this.m_Room.SetPlayerAttack();
        if (info.win != 0)
        {
            Facade.Instance.SendNotification(2097192, null);
        }
        Facade.Instance.SendNotification(2097190, (int)info.monsterID);
    }

    /// <summary>
    /// Splits the first awards: the local user's items are copied into MyFirstAward and every other
    /// player's entry is appended to LeaderFirstAward. Each item is also logged. FirstAward is
    /// cleared here and not filled.
    /// </summary>
    public void AckFirstAward(List<TeamAward> awards)
    {
        this.ClearFirstAward();
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (awards.Count > 0)
        {
            for (int i = 0; i < awards.Count; i++)
            {
                if (awards[i].uid == playerProxy.playerBaseInfo.userID)
                {
                    this.m_myFirstAward = new List<IdCount>(awards[i].awards);
                }
                else
                {
                    this.leaderFirstAward.Add(awards[i]);
                }
                if (awards[i].awards.Count > 0)
                {
                    for (int j = 0; j < awards[i].awards.Count; j++)
                    {
                        CommonDefine.Log(string.Format("{0}>>>>ID{1}>>>>>>>>>>>count{2}>>>>>>>heroID{3}", new object[]
                        {
                            j,
                            awards[i].awards[j].id,
                            awards[i].awards[j].count,
                            awards[i].uid
                        }));
                    }
                }
            }
        }
    }

    /// <summary>
    /// The world, private and legion broadcasts send the same room, boss, advance and level-limit
    /// values; only the private one gives a target uid and name.
    /// </summary>
    public void SendWordTeamStrong()
    {
        ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        chatProxy.SendTeamStronghold(ChatProxy.HeroState.World, this.Room.RoomID, this.Room.ChallengePoint.BossID, (int)this.Room.GetAdvanceID, this.Room.ChallengePoint.LevelLimit, 0, null);
    }

    public void SendPrivateTeamStrong(int uid, string name)
    {
        ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        chatProxy.SendTeamStronghold(ChatProxy.HeroState.Private, this.Room.RoomID, this.Room.ChallengePoint.BossID, (int)this.Room.GetAdvanceID, this.Room.ChallengePoint.LevelLimit, uid, name);
    }

    public void SendLegionTeamStrong()
    {
        ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        chatProxy.SendTeamStronghold(ChatProxy.HeroState.Legion, this.Room.RoomID, this.Room.ChallengePoint.BossID, (int)this.Room.GetAdvanceID, this.Room.ChallengePoint.LevelLimit, 0, null);
    }

    public void SendBasicInfo()
    {
        TeamPVEProxy.SendBasicInfo();
    }

    public void SendMatchInfo()
    {
        TeamPVEProxy.SendMatchInfo();
    }

    public void SendRoomList(int type)
    {
        this.SetRoomLobbyType(type);
    }

    public void SendRoomInfo()
    {
        this.myPlayer.SendRoomInfo();
    }

    /// <summary>
    /// With an advance set and the advance limit used up (GetAdvanceBl false), the player must
    /// confirm first. CreateRoom may then ask a second confirmation.
    /// </summary>
    public void SendCreateRoom(uint bossID)
    {
        if (this.m_Room.GetAdvanceID != 0U && !this.GetAdvanceBl())
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00089"), delegate
            {
                this.CreateRoom(bossID);
            }, (string)null, (string)null);
        }
        else
        {
            this.CreateRoom(bossID);
        }
    }

    /// <summary>
    /// If rewards remain (SurplusNum non-zero) and a claimable reward with items is pending,
    /// creation waits for confirmation; otherwise the request goes out at once.
    /// </summary>
    private void CreateRoom(uint bossID)
    {
        if (this.SurplusNum != 0 && this.TeamReward != null && this.TeamReward.Reward.Count > 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00042"), delegate
            {
                this.myPlayer.SendTeamRoomCreate(bossID, this.m_Room.LimitLv, this.m_Room.Showinlobby, this.m_Room.GetAdvanceID);
            }, (string)null, (string)null);
        }
        else
        {
            this.myPlayer.SendTeamRoomCreate(bossID, this.m_Room.LimitLv, this.m_Room.Showinlobby, this.m_Room.GetAdvanceID);
        }
    }

    /// <summary>
    /// Joining asks for confirmation whenever a pending reward has items, whatever SurplusNum says.
    /// </summary>
    public void SendRoomJoin(uint roomID, uint bossid = 0u)
    {
        if (this.TeamReward != null && this.TeamReward.Reward.Count > 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00042"), delegate
            {
                this.myPlayer.SendTeamPVEGoRoom(roomID, bossid);
            }, (string)null, (string)null);
        }
        else
        {
            this.myPlayer.SendTeamPVEGoRoom(roomID, bossid);
        }
    }

    public void SendRoomReady()
    {
        this.myPlayer.SendPlayerGoCombat(1);
    }

    public void SendRoomBusy()
    {
        this.myPlayer.SendPlayerGoCombat(2);
    }

    public void SendRoomKick(uint uid, byte forbbiden)
    {
        this.myPlayer.SendTeamPlayerKick(uid, forbbiden);
    }

    public void SendRoomLeave()
    {
        this.myPlayer.SendPlayerLeave();
    }

    public void SendReset()
    {
        TeamPVEProxy.SendReset();
    }

    public void SendMonterDetail(uint monster)
    {
        TeamPVEProxy.SendRoomMonsterDetail(monster);
    }

    public void SendGetGround(NGReqGetGround info)
    {
        TeamPVEProxy.SendGetGround(info);
    }

    public void SendGetAward()
    {
        TeamPVEProxy.SendReqGetAward();
    }

    public void SendGiveUpAward()
    {
        TeamPVEProxy.SendReqGiveUpAward();
    }

    /// <summary>
    /// The bossID argument is not used; the scene's ground comes from the current room's boss in
    /// GotoTeamSceneLoadingEnd.
    /// </summary>
    public void Go3DScene(uint bossID)
    {
        this.GotoTeamScene();
    }

    /// <summary>
    /// If the stronghold scene is already loaded, only a notification is sent; otherwise the
    /// fade-in starts and the scene is set up when it ends.
    /// </summary>
    public void GotoTeamScene()
    {
        if (!Game.GetScenesManager().IsSceneLoaded(TeamStrongholdScene.NAME))
        {
            Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.GotoTeamSceneLoadingEnd));
        }
        else
        {
            Facade.Instance.SendNotification(2097193, null);
        }
    }

    /// <summary>
    /// Reads the boss through TeamPVEProxy's TeamChallenge rather than this instance. The
    /// dictionary indexer throws if that boss ID has no level row.
    /// </summary>
    public void GotoTeamSceneLoadingEnd()
    {
        TeamStrongholdScene teamStrongholdScene = Game.GetScenesManager().GetTeamStrongholdScene();
        TeamPVEProxy teamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        string ground = DBStore.instance.TeamChallengeLevelDic()[teamPVEProxy.TeamChallenge.Room.ChallengePoint.BossID].Ground;
        teamStrongholdScene.SetScene(ground);
        teamStrongholdScene.EnterScene(TeamStrongholdScene.NAME);
        Game.GetAudioManager().PlayBackgroundMusic(302);
    }

    public void GotoMainScene()
    {
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.GotoMainSceneLoadingEnd));
    }

    public void GotoMainSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Same steps as GotoMainScene; AckRoomKick uses this path.
    /// </summary>
    public void GotoInitMainScene()
    {
        Facade.Instance.SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(this.GotoInitMainSceneLoadingEnd));
    }

    public void GotoInitMainSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    public void Go2DWnd()
    {
        Game.GetUIManager().OpenWnd(PrepareRoomWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }
}
