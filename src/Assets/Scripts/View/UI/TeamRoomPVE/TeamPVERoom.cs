/*
 * Holds the client-side state of one team PVE room: the leader id, a timestamp, the room summary
 * and a member list that is kept ordered with the leader first. The state is built from or
 * refreshed by server messages (room summary, room info, match info), and each of them merges
 * members through SetTeamPlayer. Room info also resets the challenge point and loads monster
 * lock/dead/HP state. It then fills in attacker names and per-member kill counts, which look
 * members up by id, so members must be merged before those two steps. Ready, leave and kick
 * acknowledgements update or remove single members and re-sort the list.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// Extends TeamRoomData, which supplies RoomID, ChallengePoint and InitChallengePoint used
    /// below.
    /// </summary>
    public class TeamPVERoom : TeamRoomData
    {
        public SanGuo.Protocol.RoomSummary RoomSummary
        {
            get { return m_RoomSummary; }
        }
        public uint Leaberid
        {
            get { return leaberid; }
        }
        public uint Timestamp
        {
            get { return timestamp; }
        }
        private uint leaberid;
        private uint timestamp;
        /// <summary>
        /// Starts as an empty summary, so the RoomSummary getter returns this instance unless the
        /// summary constructor replaced it.
        /// </summary>
        private SanGuo.Protocol.RoomSummary m_RoomSummary = new SanGuo.Protocol.RoomSummary();
        /// <summary>
        /// Re-sorted with SortMember after every change, so index 0 is the leader while the leader
        /// is present, and the rest follow by level, highest first.
        /// </summary>
        private List<TeamPlayerOneself> memberList = new List<TeamPlayerOneself>();
        public TeamPVERoom()
            : base()
        {

        }
        /// <summary>
        /// leaberid is set before SetTeamPlayer because the sort at the end of SetTeamPlayer reads
        /// it to put the leader first.
        /// </summary>
        public TeamPVERoom(SanGuo.Protocol.RoomSummary room)
            : base()
        {
            m_RoomSummary = room;
            this.leaberid = room.leader;
            SetRoomID(room.roomId);
            SetTeamPlayer(room.members);
            SetRoomtimestamp(room.timeStamp);
            this.ChallengePoint.SetTeamDB((int)room.bossid);
            this.ChallengePoint.SetChallengeLevelLimit((int)room.limitlv);
        }
        public TeamPVERoom(uint timestamp)
            : base()
        {
            SetRoomtimestamp(timestamp);
        }
        /// <summary>
        /// Sets only the leader and members; challenge point and monster state are left to
        /// SetRoomInfo.
        /// </summary>
        public TeamPVERoom(SanGuo.Protocol.NGAckRoomInfo roomInfo)
            : base()
        {
            this.leaberid = roomInfo.leaderID;
            SetTeamPlayer(roomInfo.members);
        }

        public void SetRoomtimestamp(uint time)
        {
            this.timestamp = time;
        }
        public void SetMatchInfo(SanGuo.Protocol.NGAckMatchInfo info)
        {
            this.leaberid = info.leaderid;
            SetTeamPlayer(info.members);
            this.ChallengePoint.SetTeamDB((int)info.bossid);
            this.ChallengePoint.SetChallengeLevelLimit((int)info.limitlv);
        }
        /// <summary>
        /// InitChallengePoint runs before SetTeamDB and SetInitMonster so the monster state loads
        /// into a fresh challenge point; members are merged before SetMonsterAttackName and
        /// SetPlayerAttack because both match monster AttackUID against memberList.
        /// </summary>
        public void SetRoomInfo(SanGuo.Protocol.NGAckRoomInfo roomInfo)
        {
            this.leaberid = roomInfo.leaderID;
            SetAdvanceID(roomInfo.advanceID);
            InitChallengePoint();
            SetTeamPlayer(roomInfo.members);
            this.ChallengePoint.SetTeamDB((int)roomInfo.bossid);
            this.ChallengePoint.SetInitMonster(roomInfo.monsterlock, roomInfo.momsterdead, roomInfo.monsterhp);
            SetMonsterAttackName();
            SetPlayerAttack();
        }

        /// <summary>
        /// For every monster with a nonzero AttackUID, copies the matching member's name into the
        /// monster's AttackName; monsters whose attacker is not in the room keep their old name.
        /// </summary>
        private void SetMonsterAttackName()
        {
            if (this.ChallengePoint.MonsterList.Count > 0)
            {
                for (int i = 0; i < this.ChallengePoint.MonsterList.Count; i++)
                {
                    if (this.ChallengePoint.MonsterList[i].AttackUID != 0 && memberList.Count > 0)
                    {
                        for (int j = 0; j < memberList.Count; j++)
                        {
                            if (memberList[j].PlayerID == this.ChallengePoint.MonsterList[i].AttackUID)
                            {
                                TeamPVECheckPoint.MonsterData data;
                                data = new TeamPVECheckPoint.MonsterData();
                                // The list element is read into a local, changed and stored back
                                // at the same index so the new name is kept in the list.
                                data = this.ChallengePoint.MonsterList[i];
                                data.AttackName = memberList[j].MemberInfo.name;
                                this.ChallengePoint.MonsterList[i] = data;
                            }
                        }
                    }
                }
            }
        }
        public override void InitNullRoom(int playerLevel)
        {
            base.InitNullRoom(playerLevel);
        }
        public void ClearMemberList()
        {
            memberList.Clear();
        }

        /// <summary>
        /// Merges the incoming members into memberList by uid: existing entries are updated in
        /// place, unknown ones are added, and entries missing from the input are removed. Example:
        /// list {A,B}, input {B,C} gives B updated, C added, A removed, leaving {B,C} before
        /// sorting. An empty input clears the list.
        /// </summary>
        public void SetTeamPlayer(List<SanGuo.Protocol.MemberInfo> members)
        {
            if (members.Count > 0)
            {
                for (int i = 0; i < members.Count; i++)
                {
                    bool find = false;
                    if (memberList.Count > 0)
                    {
                        for (int j = 0; j < memberList.Count; j++)
                        {
                            // uid is cast to int to match PlayerID; the inner loop does not stop,
                            // so every entry with this id is updated.
                            if ((int)members[i].uid == memberList[j].PlayerID)
                            {
                                find = true;
                                this.memberList[j].SetMemberInfo(members[i]);
                            }
                        }
                    }
                    if (!find)
                    {
                        TeamPlayerOneself teamPlayer = new TeamPlayerOneself(members[i]);
                        this.memberList.Add(teamPlayer);
                    }
                }
            }
            if (memberList.Count > 0 && members.Count > 0)
            {
                // Runs backwards so RemoveAt does not shift entries that are still to be checked.
                for (int j = memberList.Count - 1; j >= 0; j--)
                {
                    bool containsMember = false;
                    for (int i = 0; i < members.Count; i++)
                    {
                        if (memberList[j].PlayerID == (int)members[i].uid)
                        {
                            containsMember = true;
                            break;
                        }
                    }
                    if (!containsMember)
                    {
                        memberList.RemoveAt(j);
                    }
                }
            }
            else if (members.Count <= 0)
            {
                // Only reached when the input is empty; if the input has members and the list is
                // empty, the add step above has already filled it.
                memberList.Clear();
            }
            memberList.Sort(SortMember);
        }
		
		/// <summary>
		/// Same merge as above for the MemberSummary list carried in a RoomSummary.
		/// </summary>
		public void SetTeamPlayer(List<SanGuo.Protocol.MemberSummary> members)
        {
            if (members.Count > 0)
            {
                for (int i = 0; i < members.Count; i++)
                {
                    bool find = false;
                    if (memberList.Count > 0)
                    {
                        for (int j = 0; j < memberList.Count; j++)
                        {
                            if ((int)members[i].uid == memberList[j].PlayerID)
                            {
                                find = true;
                                this.memberList[j].SetMemberInfo(members[i]);
                            }
                        }
                    }
                    if (!find)
                    {
                        TeamPlayerOneself teamPlayer = new TeamPlayerOneself(members[i]);
                        this.memberList.Add(teamPlayer);
                    }
                }
            }
            if (memberList.Count > 0 && members.Count > 0)
            {
                for (int j = memberList.Count - 1; j >= 0; j--)
                {
                    bool containsMember = false;
                    for (int i = 0; i < members.Count; i++)
                    {
                        if (memberList[j].PlayerID == (int)members[i].uid)
                        {
                            containsMember = true;
                            break;
                        }
                    }
                    if (!containsMember)
                    {
                        memberList.RemoveAt(j);
                    }
                }
            }
            else if (members.Count <= 0)
            {
                memberList.Clear();
            }
            memberList.Sort(SortMember);
        }
        public void SetRoomID(uint roomID)
        {
            this.RoomID = (int)roomID;
        }
        /// <summary>
        /// Linear search by PlayerID; returns the first match or null when no member has that id.
        /// </summary>
        public TeamPlayerOneself GetMemberInID(int memberId)
        {
            if (memberList.Count > 0)
            {
                for (int i = 0; i < memberList.Count; i++)
                {
                    if (memberList[i].PlayerID == memberId)
                    {
                        return memberList[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Sets each member's kill count to the number of dead monsters whose AttackUID is that
        /// member's id; counts are rebuilt from zero on every call. Example: three dead monsters,
        /// two with AttackUID 5, gives member 5 a count of 2.
        /// </summary>
        public void SetPlayerAttack()
        {
            if (memberList.Count > 0)
            {
                for (int i = 0; i < memberList.Count; i++)
                {
                    int num = 0;
                    if (ChallengePoint.MonsterList.Count > 0)
                    {
                        for (int j = 0; j < ChallengePoint.MonsterList.Count; j++)
                        {
                            if (ChallengePoint.MonsterList[j].DieBl)
                            {
                                if (ChallengePoint.MonsterList[j].AttackUID == memberList[i].PlayerID)
                                {
                                    num++;
                                }

                            }
                        }
                    }
                    this.memberList[i].SetAttackNum(num);
                }
            }
        }
        public List<TeamPlayerOneself> MemberList
        {
            get { return memberList; }
        }
        /// <summary>
        /// True while the room has fewer members than its maximum; the maximum is 0 without a
        /// teamDB, so the result is then false.
        /// </summary>
        private bool IsInvite()
        {
            if (RoomPlayerNum() < RoomPlayerMaxNum())
            {
                return true;

            }
            return false;
        }
        public TeamPlayerOneself LeaderInfo()
        {
            if (memberList.Count > 0)
            {
                for (int i = 0; i < memberList.Count; i++)
                {
                    if (leaberid == memberList[i].PlayerID)
                    {
                        return memberList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the local player's userID from PlayerProxy with the stored leader id; the
        /// result does not depend on whether the leader is in memberList.
        /// </summary>
        public bool IsMyLeader()
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (playerProxy.playerBaseInfo.userID == leaberid)
            {
                return true;
            }
            return false;
        }

        public TeamPlayerOneself myPlayerInfo()
        {
            if (memberList.Count > 0)
            {
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                for (int i = 0; i < memberList.Count; i++)
                {
                    if (playerProxy.playerBaseInfo.userID == memberList[i].PlayerID)
                    {
                        return memberList[i];
                    }
                }
            }
            return null;
        }
        public int RoomPlayerNum()
        {
            int num = 0;
            if (memberList.Count > 0)
            {
                num += memberList.Count;
            }
            return num;
        }
        /// <summary>
        /// The capacity comes from the challenge point's teamDB and falls back to 0 until SetTeamDB
        /// has given it one.
        /// </summary>
        public int RoomPlayerMaxNum()
        {
            int num = 0;
            if (ChallengePoint.teamDB != null)
            {
                num = ChallengePoint.teamDB.MaxPlayerNum;
            }
            return num;

        }
        public void AckPlayerGoCombat()
        {
        }
        /// <summary>
        /// The status byte is cast straight to PlayerStatueEnum and applied to every member with
        /// that uid; unknown uids are ignored.
        /// </summary>
        public void AckRoomReady(uint uid, byte status)
        {
            if (memberList.Count > 0)
            {
                for (int i = 0; i < memberList.Count; i++)
                {
                    if (memberList[i].PlayerID == uid)
                    {
                        this.memberList[i].SetPlayerStatue((TeamPlayerOneself.PlayerStatueEnum)status);
                    }
                }
            }
        }
        /// <summary>
        /// Appends without checking for an existing uid, then re-sorts.
        /// </summary>
        public void AddMember(SanGuo.Protocol.MemberInfo member)
        {
            TeamPlayerOneself player = new TeamPlayerOneself(member);
            this.memberList.Add(player);
            memberList.Sort(SortMember);
        }
        /// <summary>
        /// Walks backwards and removes every entry with this uid, so duplicates are removed too.
        /// </summary>
        private void RemoveMember(uint uid)
        {
            if (memberList.Count > 0)
            {
                for (int i = memberList.Count - 1; i >= 0; i--)
                {
                    if (memberList[i].PlayerID == (int)uid)
                    {
                        this.memberList.RemoveAt(i);
                    }
                }
            }
            IsInvite();
            memberList.Sort(SortMember);
        }
        /// <summary>
        /// The leader always compares as smaller and sorts first; otherwise the order is by level,
        /// descending. Example: a at level 30, b at level 45, neither the leader, gives 45 - 30 =
        /// 15 &gt; 0, so b goes before a.
        /// </summary>
        private int SortMember(TeamPlayerOneself a, TeamPlayerOneself b)
        {
            if (a.PlayerID == (int)leaberid)
            {
                return -1;
            }
            if (b.PlayerID == (int)leaberid)
            {
                return 1;
            }
            return b.PlayerLevel - a.PlayerLevel;
        }
        public void AckRoomLeave(NGAckRoomLeave leave)
        {
            RemoveMember(leave.uid);
            // A new leader id is taken only when the leaving uid was the leader and leave.leaderid
            // is still in the room; the final sort then moves that member to the front.
            if (leave.uid == leaberid)
            {
                if (memberList.Count > 0)
                {
                    for (int i = 0; i < memberList.Count; i++)
                    {
                        if (memberList[i].PlayerID == leave.leaderid)
                        {
                            this.leaberid = leave.leaderid;
                        }
                    }
                }
            }
            memberList.Sort(SortMember);
        }
        public void AckRoomKick(uint uid)
        {
            // Kicks aimed at the leader are ignored.
            if (uid == leaberid)
            {
                return;
            }
            RemoveMember(uid);
        }
    }
}
