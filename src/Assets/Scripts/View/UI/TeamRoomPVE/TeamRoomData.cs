/*
 * Holds the settings of one team PVE room: id, state, the challenge checkpoint, the lobby
 * visibility flag and an advance id. The level-taking constructor and InitNullRoom do the same
 * setup, configuring the checkpoint from the player level, caching its level limit and turning
 * lobby visibility on.
 */
using SanGuo.Protocol;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    public class TeamRoomData
    {
        public enum RoomState
        {
            Idle = 1,
            Wait = 2,
            Figth = 3,
        }
        private int roomID;
        public int RoomID
        {
            get { return roomID; }
            set { roomID = value; }
        }

        /// <summary>
        /// Starts as Idle until SetRoomState is called.
        /// </summary>
        private RoomState m_roomState = RoomState.Idle;
        public RoomState RoomStatue { get { return m_roomState; } }

        private TeamPVECheckPoint m_challengeLevel = new TeamPVECheckPoint();
        public TeamPVECheckPoint ChallengePoint { get { return m_challengeLevel; } }
        /// <summary>
        /// Replaces the checkpoint with a fresh one; call SetCallengeLevel afterwards to configure
        /// it again.
        /// </summary>
        public void InitChallengePoint()
        {
            m_challengeLevel = new TeamPVECheckPoint();
        }

        private uint m_limitLv;
        /// <summary>
        /// Reads the limit from the current checkpoint on each call, not from m_limitLv, so
        /// SetCheckPointLimitLv changes it at once.
        /// </summary>
        public uint LimitLv { get { return (uint)m_challengeLevel.LevelLimit; } }
        public TeamRoomData()
        {

        }
        public TeamRoomData(int playerLevel)
        {
            SetCallengeLevel(playerLevel);
            m_limitLv = (uint)m_challengeLevel.LevelLimit;
            SetShowinlobby(1);
        }

        public virtual void InitNullRoom(int playerLevel)
        {
            SetCallengeLevel(playerLevel);
            m_limitLv = (uint)m_challengeLevel.LevelLimit;
            SetShowinlobby(1);
        }

        //数据初始化挑战副本信息
        public void SetCallengeLevel(int playerLevel)
        {
            m_challengeLevel.SetTeamDBPlayerLevel(playerLevel);
        }

        public void SetRoomState(int state)
        {
            // The cast is not checked: a state outside 1 to 3 is stored as an unnamed RoomState
            // value.
            m_roomState = (RoomState)state;
        }

        public void SetCheckPointLimitLv(int level)
        {
            ChallengePoint.SetChallengeLevelLimit(level);
        }

        private byte m_showinlobby = 1;
        public byte Showinlobby
        {
            get { return m_showinlobby; }
            set { m_showinlobby = value; }
        }

        private uint advanceID;
        public void SetAdvanceID(uint value)
        {
            advanceID = value;
        }

        public uint GetAdvanceID
        {
            get { return advanceID; }
        }

        public void SetShowinlobby(byte lobby)
        {
            Showinlobby = lobby;
        }
    }
}
