/*
 * Keeps one team PVE player's state, filled from MemberInfo, MemberSummary or NGAckBasicInfo
 * protocol messages, and forwards room actions to TeamPVEProxy. The Send methods each build or
 * pass their arguments to one proxy call. The Ack and most event methods are empty virtual hooks a
 * subclass can override. Derived flags such as IsTeam, IsPassedBoss and isLeader are computed on
 * each read from the stored fields.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    public class TeamPlayerOneself : TeamPlayerData, ITeamKick, ITeamPlayerGetAward, ITeamPlayerGoCombat,
                                            ITeamRoomCombat, ITeamRoomCreate
                                                , ITeamRoomLeave, ITeamRoomRendInvitations, ITeamRoomResetRoom
    {
        public enum PlayerStatueEnum
        {
            Ready = 1,
            Busy = 2,
            /// <summary>
            /// Countdown finished.
            /// </summary>
            TimeOut = 3,    // 倒计时完成    
        }

        public enum PlayerTypeEnum
        {
            Leader = 1,
            Member = 2,
        }

        private int awardTime;
        private uint roomID;
        private MemberInfo m_memberInfo = new MemberInfo();
        public MemberSummary MemberSummary
        {
            get { return m_memberSummary; }
        }
        public MemberInfo MemberInfo
        {
            get { return m_memberInfo; }
        }
        private MemberSummary m_memberSummary = new MemberSummary();
        /// <summary>
        /// Starts as Member and nothing in this class changes it, so isLeader stays false unless
        /// this field is set elsewhere.
        /// </summary>
        private PlayerTypeEnum m_PlayerType = PlayerTypeEnum.Member;
        /// <summary>
        /// Starts as Busy until SetPlayerStatue is called.
        /// </summary>
        private PlayerStatueEnum m_PlayerStatue = PlayerStatueEnum.Busy;

        public int AwardTime
        {
            get { return awardTime; }
        }

        //Heroused： uint32[]    已经使用的英雄    在战斗过程中，将该玩家已经使用过的英雄
        private List<uint> heroused = new List<uint>();
        public List<uint> Heroused
        {
            get { return heroused; }
        }

        private int attackNum;
        private int advanceCount;
        public int GetAdvanceCount
        {
            get { return advanceCount; }
        }
        public int GetAttackNum
        {
            get { return attackNum; }
        }

        public void SetAttackNum(int num)
        {
            attackNum = num;
        }
        /// <summary>
        /// Builds the player from full member data; level and PlayerID are taken from it.
        /// </summary>
        public TeamPlayerOneself(MemberInfo memberInfo)
        {
            SetMemberInfo(memberInfo);
        }

        /// <summary>
        /// Builds the player from summary data; MemberInfo keeps its empty default.
        /// </summary>
        public TeamPlayerOneself(MemberSummary memberInfo)
        {
            SetMemberInfo(memberInfo);
        }

        private uint passedboss;
        /// <summary>
        /// Builds the player from the basic-info reply: room, passed boss, award time, used heroes
        /// and advance count are copied, but PlayerID, level and member data keep their defaults.
        /// </summary>
        public TeamPlayerOneself(NGAckBasicInfo info)
        {
            roomID = info.roomId;
            passedboss = info.passedboss;
            awardTime = (int)info.awardtime;
            // Copies into a new list, so later changes to info.heroused do not reach this player.
            heroused = new List<uint>(info.heroused);
            advanceCount = (int)info.advanceCount;
        }

        public TeamPlayerOneself()
        {
        }

        private int level;
        public int PlayerLevel { get { return level; } }
        public void SetMemberInfo(MemberInfo memberInfo)
        {
            // Each overload stores its own message type and overwrites level and PlayerID, so the
            // last call wins. A uid above int.MaxValue becomes negative under the default
            // unchecked cast.
            m_memberInfo = memberInfo;
            level = (int)memberInfo.level;
            PlayerID = (int)memberInfo.uid;
        }
        public void SetMemberInfo(MemberSummary memberInfo)
        {
            m_memberSummary = memberInfo;
            level = (int)memberInfo.level;
            PlayerID = (int)memberInfo.uid;
        }

        public void ClearHeroused()
        {
            heroused.Clear();
        }

        public void SetAwardTime(int num)
        {
            awardTime = num;
        }

        #region 请求界面状态回调
        /// <summary>
        /// Any nonzero boss id counts as passed; 0 means none.
        /// </summary>
        public bool IsPassedBoss { get { return !(passedboss == 0); } }
        public uint PassedBoss
        {
            get
            {
                return passedboss;
            }
        }

        public void InitPlayerBasic()
        {

        }
        #endregion

        #region TeamPlayerOneselfLogic

        /// <summary>
        /// roomID is set only by the NGAckBasicInfo constructor, so players built another way
        /// report no team.
        /// </summary>
        public bool IsTeam { get { return roomID != 0; } }

        public bool isLeader { get { return m_PlayerType == PlayerTypeEnum.Leader; } }

        /// <summary>
        /// 发送进入邀请的房间
        /// </summary>
        public override void SendTeamPVEGoRoom(uint roomID, uint bossid)
        {
            TeamPVEProxy.SendRoomJoin(roomID, bossid);
        }

        /// <summary>
        /// 响应进入房间操作
        /// </summary>
        public override void AckTeamPVEGoRoom(uint uid, uint roomID)
        {

        }


        //--------------------------请求 响应事件------------------------//
        public virtual void AckRoomInfo()
        {

        }


        public virtual void SendRoomInfo()
        {
            TeamPVEProxy.SendRoomInfo();
        }

        public virtual void PlayerGetAward()
        {

        }

        public virtual void SendPlayerGoCombat(byte status)
        {
            TeamPVEProxy.SendRoomReady(status);
        }

        /// <summary>
        /// 响应处理接口
        /// </summary>
        public virtual void AckPlayerGoCombat(uint uid, byte status)
        {
        }

        public virtual void PlayerCombat()
        {

        }

        public virtual void SendPlayerLeave()
        {
            TeamPVEProxy.SendRoomLeave();
        }

        /// <summary>
        /// 响应退出该房间接口
        /// </summary>
        /// <param name="uid"></param>
        public virtual void AckPlayerLeave(uint uid)
        {

        }

        public virtual void PlayerRendInvitations()
        {
        }

        public virtual void PlayerResetRoom()
        {
        }

        /// <summary>
        /// 向服务器请求踢另一个玩家
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="forbbiden"></param>
        public void SendTeamPlayerKick(uint uid, byte forbbiden)
        {
            TeamPVEProxy.SendKickMember(uid, forbbiden);
        }

        //------------------------------请求响应事件A-------------------------//
        /// <summary>
        /// 创建队伍
        /// </summary>
        public void SendTeamRoomCreate(uint bossID, uint limitlv, byte showinLobby, uint advanceID)
        {
            // Packs the create arguments into one request; showinLobby is a byte flag and
            // advanceID goes to the advance field.
            NGReqRoomCreate reqRoomCreate = new NGReqRoomCreate();
            reqRoomCreate.bossid = bossID;
            reqRoomCreate.limitlv = limitlv;
            reqRoomCreate.showinlobby = showinLobby;
            reqRoomCreate.advance = advanceID;
            TeamPVEProxy.SendRoomCreate(reqRoomCreate);

        }

        public void AckTeamRoomCreate()
        {

        }

        //--------------------------------TeamPlayerOneself For OnEvent----------------------//

        public void SetPlayerStatue(PlayerStatueEnum status)
        {
            m_PlayerStatue = status;
        }
        public PlayerStatueEnum GetPlayerStatue
        {
            get { return m_PlayerStatue; }
        }

        #endregion
    }
}
