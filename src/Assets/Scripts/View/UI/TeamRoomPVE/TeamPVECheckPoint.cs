/*
 * Holds the client-side state of one team challenge stage: its configuration record, the
 * selectable entry levels, the reward rows and a list of monster states. SetTeamDB loads the
 * record by id and from it rebuilds the monster list, the reward list and the level limit, so it
 * must run before any monster or reward lookup. After that, SetInitMonster applies a snapshot of
 * the monsters. The lock, release, HP and dead handlers then apply single protocol updates, each
 * matched by monster id. MonsterData is a struct, so every update copies the entry, changes the
 * copy and writes it back into the list.
 */
using SanGuo.DB;
using System.Collections.Generic;
using SanGuo.Protocol;
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    /// <summary>
    /// 组队副本怪物类
    /// </summary>
    public class TeamPVECheckPoint
    {
        public TeamPVECheckPoint() { }

        /// <summary>
        /// Loads the record, then sets the limit to the first selectable level, which
        /// TeamDBLevelLimit always fills with RequiredLevel. If the id is unknown, the list is
        /// empty and the limit stays at 0.
        /// </summary>
        public TeamPVECheckPoint(int id)
        {
            SetTeamDB(id);
            if (TeamDBLevelLimit().Count > 0)
            {
                SetChallengeLevelLimit(TeamDBLevelLimit()[0]);//默认设置
            }
        }

        /// <summary>
        /// Built by SetMonster in the order of the record's MonsterGroup. The getter returns this
        /// same list, so callers see later updates but also share the list.
        /// </summary>
        List<MonsterData> m_monsterList = new List<MonsterData>();
        
        public List<MonsterData> MonsterList
        {
            get { return m_monsterList; }
        }

        /// <summary>
        /// 副本开启等级限制
        /// </summary>
        private int levelLimit;

        /// <summary>
        /// Changes only through SetChallengeLevelLimit, so it is either 0 or a value that
        /// TeamDBLevelLimit offered when it was set.
        /// </summary>
        public int LevelLimit
        {
            get { return levelLimit; }
        }
        TeamChallengeLevel m_teamChallengeLevelDB;

        public TeamChallengeLevel teamDB
        {
            get { return m_teamChallengeLevelDB; }
        }

        /// <summary>
        /// Returns 0 until a record has been loaded by SetTeamDB or SetTeamDBPlayerLevel.
        /// </summary>
        public int BossID
        {
            get
            {
                if (m_teamChallengeLevelDB != null)
                {
                    return m_teamChallengeLevelDB.Id;
                }
                return 0;
            }
        }
        /// <summary>
        /// 设置限制等级
        /// </summary>
        /// <param name="level"></param>
        public void SetChallengeLevelLimit(int level)
        {
            // Any level that is not offered is ignored and the previous limit is kept. For
            // example, with RequiredLevel 30 and LevelChoose [40, 50], a call with 45 does nothing
            // and a call with 40 sets the limit.
            if (TeamDBLevelLimit().Count > 0 && TeamDBLevelLimit().Contains(level))
            {
                levelLimit = level;
            }
        }
        /// <summary>
        /// 设置组队副本数据
        /// </summary>
        /// <param name="id"></param>
        public TeamChallengeLevel SetTeamDB(int id)
        {
            
            // An unknown id changes nothing: the previous record, monsters and rewards stay, and
            // that earlier record (or null) is returned.
            if (DBStore.instance.TeamChallengeLevelDic().ContainsKey(id))
            {
                m_teamChallengeLevelDB = DBStore.instance.getTeamChallengeLevel(id);
                // The record must be stored first, because SetChallengeLevelLimit goes through
                // TeamDBLevelLimit, which reads the field.
                SetMonster(m_teamChallengeLevelDB);
                SetRewardList(m_teamChallengeLevelDB.Id);
                SetChallengeLevelLimit(m_teamChallengeLevelDB.RequiredLevel);
            }
            return m_teamChallengeLevelDB;
        }


        /// <summary>
        /// 礼品的信息列表
        /// </summary>
        List<TeamChallengeReward> rewardList;

        void SetRewardList(int challengeID)
        {
            // When the stage has no reward entry, the old rewardList is not cleared, so rewards
            // loaded for a previous stage remain.
            if (DBStore.instance.TeamChallengeRewardDic().ContainsKey(challengeID))
            {
                rewardList = new List<TeamChallengeReward>(DBStore.instance.getTeamChallengeRewardDicByLevelId(challengeID).Values);
            }
        }
        /// <summary>
        /// Persists between calls to GetRewardListInNum, so a lookup with no match returns the
        /// result of the last successful lookup, or null before any match.
        /// </summary>
        TeamChallengeReward rewardDB;
        /// <summary>
        /// 找到礼品价值
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public TeamChallengeReward GetRewardListInNum(int num)
        {
            // Scans the whole list without stopping, so if several rows have the same PlayerNum,
            // the last one wins.
            if (rewardList != null && rewardList.Count > 0)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    if (rewardList[i].PlayerNum == num)
                    {
                        rewardDB = rewardList[i];
                    }
                }
            }
            return rewardDB;
        }
        void SetMonster(TeamChallengeLevel teamlevel)
        {
            if (teamlevel != null)
            {
                // Clears the list first so that loading a new stage replaces its monsters instead
                // of adding to them.
                m_monsterList.Clear();
                if (teamlevel.MonsterGroup.Count >0)
                {
                    for (int i = 0; i < teamlevel.MonsterGroup.Count; i++)
                    {
                        MonsterData monster;
                        monster = new MonsterData();
                        monster.MonsetID = teamlevel.MonsterGroup[i];
                        monster.AttackUID = 0;
                        monster.DieBl = false;
                        // Starts each monster at 10 of 10 HP, alive, unlocked and with no
                        // attacker, until SetMonsterHP writes the server's values.
                        monster.HP = 10;
                        monster.MAXHP = 10;
                        monster.LockBl = false;
                        monster.AttackName = string.Empty;
                        m_monsterList.Add(monster);
                    }
                }
            }
        }

        /// <summary>
        /// 设置初始怪物状态
        /// </summary>
        /// <param name="mosterLocks"></param>
        /// <param name="mosterDead"></param>
        /// <param name="mosterhp"></param>
        public void SetInitMonster(List<SanGuo.Protocol.MonsterLock> mosterLocks, List<MonsterDead> mosterDead, List<SanGuo.Protocol.MonsterHP> mosterhp)
        {
            // The order matters. The dead step clears LockBl, so a monster listed as both locked
            // and dead ends up unlocked. The HP step runs last and overwrites the HP of 0 that the
            // dead step set. All three lists must be non-null, because their Count is read.
            InitMosterLockS(mosterLocks);
            InitMosterDeadS(mosterDead);
            InitMosterHPS(mosterhp);
        }

        void InitMosterLockS(List<SanGuo.Protocol.MonsterLock> mosterLocks)
        {
            if (mosterLocks.Count > 0)
            {
                for (int i = 0; i < mosterLocks.Count; i++)
                {
                    SetMonsterLock(mosterLocks[i]);
                }
            }
        }
        void InitMosterDeadS(List<MonsterDead> dead)
        {
            if (dead.Count >0)
            {
                for (int i = 0; i < dead.Count; i++)
                {
                    SetMonsterDead(dead[i]);
                }
            }
        }
        void InitMosterHPS(List<SanGuo.Protocol.MonsterHP> mosterhp)
        {
            if (mosterhp.Count > 0)
            {
                for (int i = 0; i < mosterhp.Count; i++)
                {
                    SetMonsterHP(mosterhp[i]);
                }
            }
        }
        /// <summary>
        /// 设置怪物锁定状态
        /// </summary>
        public void SetMonsterLock(NGAckLockTarget mosterLock, string attackName)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    // The loop runs over every entry, so duplicate monster ids in MonsterGroup are
                    // all updated together.
                    if (m_monsterList[i].MonsetID == mosterLock.monsterID)
                    {
                        MonsterData monster = m_monsterList[i];
                        monster.HP = m_monsterList[i].HP;
                        monster.AttackPic = (int)mosterLock.pic;
                        monster.AttackUID = (int)mosterLock.uid;
                        monster.DieBl = m_monsterList[i].DieBl;
                        monster.LockBl = true;
                        monster.MAXHP = m_monsterList[i].MAXHP;
                        monster.MonsetID = m_monsterList[i].MonsetID;
                        // This lock comes with the attacker's name, unlike the MonsterLock
                        // overload below, which keeps the stored name.
                        monster.AttackName = attackName;
                        monster.LockTime = mosterLock.lockTime;
                        // Writing the copy back is required: because MonsterData is a struct,
                        // changes to the local copy alone would be lost.
                        m_monsterList[i] = monster;
                    }
                }
            }
        }
        /// <summary>
        /// Used for the initial snapshot. It sets the attacker's picture, uid and lock time, but
        /// keeps the AttackName that is already stored.
        /// </summary>
        public void SetMonsterLock(MonsterLock mosterLock)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == mosterLock.monsterID)
                    {
                        MonsterData monster = m_monsterList[i];
                        monster.HP = m_monsterList[i].HP;
                        monster.AttackPic = (int)mosterLock.pic;
                        monster.AttackUID = (int)mosterLock.uid;
                        monster.DieBl = m_monsterList[i].DieBl;
                        monster.LockBl = true;
                        monster.MAXHP = m_monsterList[i].MAXHP;
                        monster.MonsetID = m_monsterList[i].MonsetID;
                        monster.AttackName = m_monsterList[i].AttackName;
                        monster.LockTime = mosterLock.lockTime;
                        m_monsterList[i] = monster;
                    }
                }
            }
        }
        /// <summary>
        /// 设置怪物解锁状态
        /// </summary>
        public void SetMonsterRelease(NGAckReleaseTarget monsterRelease)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterRelease.monsterID)
                    {
                        MonsterData monster = m_monsterList[i];
                        monster.HP = m_monsterList[i].HP;
                        monster.AttackPic = m_monsterList[i].AttackPic;
                        // On a win, the monster is marked dead with HP 0 and the attacker's uid
                        // and picture are kept. Otherwise, the uid that was just set and the
                        // picture are reset to 0. In both cases the lock is released.
                        monster.AttackUID = (int)monsterRelease.uid;
                        monster.DieBl = (monsterRelease.win != 0);
                        if (monsterRelease.win != 0)
                        {
                            monster.HP = 0;
                        }
                        else
                        {
                            monster.AttackPic = 0;
                            monster.AttackUID = 0;
                        }
                        monster.LockBl = false;
                        monster.MAXHP = m_monsterList[i].MAXHP;
                        monster.MonsetID = m_monsterList[i].MonsetID;
                        monster.AttackName = m_monsterList[i].AttackName;
                        m_monsterList[i] = monster;
                    }
                }
            }
        }

        /// <summary>
        /// 设置怪物血量
        /// </summary>
        public void SetMonsterHP(SanGuo.Protocol.MonsterHP monsterHp)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterHp.monsterID)
                    {
                        MonsterData monster = m_monsterList[i];
                        // The server values replace both HP and MAXHP, for example hp 3500 and
                        // maxHp 5000. This also replaces the initial 10/10 values.
                        monster.HP = (int)monsterHp.hp;
                        monster.AttackPic = m_monsterList[i].AttackPic;
                        monster.AttackUID = m_monsterList[i].AttackUID;
                        monster.DieBl = m_monsterList[i].DieBl;
                        monster.LockBl = m_monsterList[i].LockBl;
                        monster.MAXHP = (int)monsterHp.maxHp;
                        monster.MonsetID = m_monsterList[i].MonsetID;
                        monster.AttackName = m_monsterList[i].AttackName;
                        m_monsterList[i] = monster;
                    }
                }
            }
        }

        /// <summary>
        /// 设置怪物死亡状态
        /// </summary>
        public void SetMonsterDead(MonsterDead dead)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == dead.monsterID)
                    {
                        MonsterData monster = m_monsterList[i];
                        // Death forces HP to 0 and clears the lock. It records the killer's uid,
                        // picture and name from the message.
                        monster.HP = 0;
                        monster.AttackPic = (int)dead.pic;
                        monster.AttackUID = (int)dead.uid;
                        monster.DieBl =  true;
                        monster.LockBl = false;
                        monster.MAXHP = m_monsterList[i].MAXHP;
                        monster.MonsetID = m_monsterList[i].MonsetID;
                        monster.AttackName = dead.attackName;
                        m_monsterList[i] = monster;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first matching entry. When nothing matches, it returns a default
        /// MonsterData, whose id is 0 and whose name is null.
        /// </summary>
        public MonsterData GetMonsterInID(int monsterID)
        {
            MonsterData monster;
            monster = new MonsterData();
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID ==monsterID)
                    {
                        return m_monsterList[i];
                    }
                }
            }
            return monster;
        }

        /// <summary>
        /// Returns the list position of the id. A missing id also returns 0, so it cannot be told
        /// apart from a match on the first entry.
        /// </summary>
        public int GetMonsterIDInIndex(int monsterID)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterID)
                    {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 副本可选等级列表
        /// </summary>
        /// <returns></returns>
        public List<int> TeamDBLevelLimit()
        {
            // A new list is built on each call. It holds RequiredLevel first, then each
            // LevelChoose value in order, and it is empty while no record is loaded.
            List<int> levelList = new List<int>();
            if (m_teamChallengeLevelDB != null)
            {
                levelList.Add(m_teamChallengeLevelDB.RequiredLevel);
                if (m_teamChallengeLevelDB.LevelChoose.Count > 0)
                {
                    for (int i = 0; i < m_teamChallengeLevelDB.LevelChoose.Count; i++)
                    {
                        levelList.Add(m_teamChallengeLevelDB.LevelChoose[i]);
                    }
                }
            }
            return levelList;
        }

        /// <summary>
        /// A value type that is marked Serializable. Its properties only wrap the fields, so the
        /// list setters above must reassign every entry they change.
        /// </summary>
        [System.Serializable]
        public struct MonsterData
        {
            private int monsterID;
            private int hp;
            private int maxHP;
            private int attackUID;
            private int attackPic;
            private bool dieBl;
            private bool lockBl;
            private string attackName;
            private uint lockTime;
            public uint LockTime
            {
                get
                {
                    return lockTime;
                }
                set
                {
                    lockTime = value;
                }
            }
            public string AttackName
            {
                get
                {
                    return attackName;
                }
                set
                {
                    attackName = value;
                }
            }
            public int AttackPic
            {
                get
                {
                    return attackPic;
                }
                set
                {
                    attackPic = value;
                }
            }
            public int MonsetID
            {
                get
                {
                    return monsterID;
                }
                set
                {
                    monsterID = value;
                }
            }
            public int HP
            {
                get
                {
                    return hp;
                }
                set
                {
                    hp = value;
                }
            }
            public int MAXHP
            {
                get
                {
                    return maxHP;
                }
                set
                {
                    maxHP = value;
                }
            }
            public int AttackUID
            {
                get
                {
                    return attackUID;
                }
                set
                {
                    attackUID = value;
                }
            }
            public bool DieBl
            {
                get
                {
                    return dieBl;
                }
                set
                {
                    dieBl = value;
                }
            }
            public bool LockBl
            {
                get
                {
                    return lockBl;
                }
                set
                {
                    lockBl = value;
                }
            }
            
        }
        /// <summary>
        /// 设置限制
        /// </summary>
        /// <param name="level"></param>
        public void SetTeamDBPlayerLevel(int level)
        {
            // Replaces only the record. The monsters, rewards and level limit built by SetTeamDB
            // keep their old values.
            m_teamChallengeLevelDB = ChallengePlayerLevel(level);
        }
        public TeamChallengeLevel ChallengePlayerLevel(int level)
        {
            // Starts from a new instance. While scanning, it keeps the record with the highest
            // RequiredLevel that is still at or below the given level and above the one held so
            // far. If no record qualifies, the new default instance is returned. For example, with
            // levels 10, 20 and 30 and an input of 25, the record for 20 is returned.
            TeamChallengeLevel ChallengeLevel = new TeamChallengeLevel();
            foreach (TeamChallengeLevel teamDB in DBStore.instance.TeamChallengeLevelDic().Values)
            {
                if (ChallengeLevel == null)
                {
                    if (teamDB.RequiredLevel <= level)
                    {
                        ChallengeLevel = teamDB;
                    }
                }
                else
                {
                    if (ChallengeLevel.RequiredLevel < teamDB.RequiredLevel && teamDB.RequiredLevel <= level)
                    {
                        ChallengeLevel = teamDB;
                    }
                }
            }
            return ChallengeLevel;
        }
    }
}
