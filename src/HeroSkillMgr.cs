/*
 * Tracks each hero's skill slot as a HeroSkillInfo with bit-flag status, keyed by server UID. It
 * also keeps GetListSelectedHeroSkillInfo, an ordered queue of heroes chosen to cast, whose head
 * GetWaitingHeroSkill hands out. Initialise must be called with a battle source before the mode
 * setter or SetOperatorMode runs. Outside replay, each accepted skill start snapshots the list
 * into a restore queue. Restore switches to replay and copies those snapshots into
 * mHeroSkillRecordQueue, and skill finishes and the first-fight notice dequeue them to swap in the
 * saved list.
 */
using System;
using System.Collections.Generic;
using SanGuo.Battle;

//横列单位状态
public class HeroSkillInfo
{
    /// <summary>
    /// Combined with |= and cleared with &amp;= ~; SetDeath replaces the whole value instead.
    /// </summary>
    public HeroSkillItemStatus mStatus;
    public uint mHeroID;
    public uint mServerID;
    public uint mAngleSkillID;
    public uint mNormalSkillID;
    public float mAngerValue;

    /// <summary>
    /// Parameter order is server ID, hero ID, normal skill, angle skill, which differs from the
    /// assignment order below; every construction in this class passes them in this order.
    /// </summary>
    public HeroSkillInfo(uint serverID, uint heroID, uint normalSkillID, uint angleSkillID, float angerValue, HeroSkillItemStatus status = HeroSkillItemStatus.Normal)
    {
        mServerID = serverID;
        mHeroID = heroID;
        mAngleSkillID = angleSkillID;
        mNormalSkillID = normalSkillID;
        mStatus = status;
        mAngerValue = angerValue;
    }
}

//战斗记录
public class HeroSkillRecord
{
    public uint mUID;
    public Attack.eType mType;

    public HeroSkillRecord(uint UID, Attack.eType type)
    {
        mUID = UID;
        mType = type;
    }
}

/// <summary>
/// 连续技状态机
/// </summary>
public class HeroSkillMgr
{
    /// <summary>
    /// Methods below reach the selected list and the mode through this static rather than this, so
    /// it must refer to the object they run on.
    /// </summary>
    public static HeroSkillMgr Instance = null;
    //组合技
    public List<HeroSkillInfo> mHeroSkillInfoList = new List<HeroSkillInfo>();
    //用来退回的记录状态
    //！！注意，此队列必须退出界面清除掉，否则以后不同场景会打乱自己的状态。
    public Queue<List<HeroSkillInfo>> mHeroSkillRecordQueue = new Queue<List<HeroSkillInfo>>();
    /// <summary>
    /// Snapshots taken during live play by EnqueueHeroSkillRecord. Restore copies them instead of
    /// draining them, so a battle can be replayed more than once.
    /// </summary>
    private Queue<List<HeroSkillInfo>> mRestoreHeroSkillRecordQueue = new Queue<List<HeroSkillInfo>>();
    //记录中断中的连续技
    public List<HeroSkillInfo> GetListSelectedHeroSkillInfo = new List<HeroSkillInfo>();

    //连击技操作模式;
    public SkillOperatorMode SkillOperatorMode
    {
        get
        {
            return mSkillOperatorMode;
        }
        set
        {
            //选择手动打斗,需要通知引擎;
            if (value == SkillOperatorMode.Manual || value == SkillOperatorMode.Auto)
            {
                // Only Manual and Auto are forwarded, as their numeric enum value; other modes
                // change only the local field.
                mBattleSource.SetManual((uint)value);
            }

            mSkillOperatorMode = value;
        }
    }
    //战斗数据资源;
    Battle.IBattleSource mBattleSource;
    private SkillOperatorMode mSkillOperatorMode;

    public void Initialise(Battle.IBattleSource battleSource)
    {
        mBattleSource = battleSource;

        // Manual is set through the field, not the property, so the battle source is not told.
        // Only the restore snapshots and the info list are cleared; mHeroSkillRecordQueue and the
        // selected list keep their contents.
        mSkillOperatorMode = SkillOperatorMode.Manual;
        //先清理掉;
        mRestoreHeroSkillRecordQueue.Clear();
        mHeroSkillInfoList.Clear();
    }

    public void EnqueueHeroSkillRecord()
    {
        List<HeroSkillInfo> mList = new List<HeroSkillInfo>();
        foreach (var temp in mHeroSkillInfoList)
        {
            // Each entry is copied, so later status or anger changes on the live list do not alter
            // the snapshot.
            mList.Add(new HeroSkillInfo(temp.mServerID, temp.mHeroID, temp.mNormalSkillID, temp.mAngleSkillID, temp.mAngerValue, temp.mStatus));
        }
        mRestoreHeroSkillRecordQueue.Enqueue(mList);
    }

    public List<HeroSkillInfo> DequeueHeroSkillRecord()
    {
        if (mHeroSkillRecordQueue.Count > 0)
        {
            return mHeroSkillRecordQueue.Dequeue();
        }
        return null;
    }

    public void SetHeroInfoList(List<HeroSkillInfo> other)
    {
        // Stores the given list itself, so the caller's list becomes the live one.
        mHeroSkillInfoList = other;
    }


    #region 对于操作模式的切换;
    public void SetOperatorMode(SkillOperatorMode value)
    {
        object mGameAction = null;
        Battle.NextActionType mActionType = mBattleSource.TryPeakNextAction(out mGameAction);
        SanGuo.Battle.Action mAction = mGameAction as SanGuo.Battle.Action;
        // When the next action is a normal attack, its attack and defend speeds are copied into
        // InterCmdCtrl before the mode changes.
        if (mAction != null && mAction.type == SanGuo.Battle.Action.eType.NormalAttack)
        {
            Battle.InterCmdCtrl.pAttack_speed = mAction.attack_speed;
            Battle.InterCmdCtrl.pDefend_speed = mAction.defend_speed;
        }

        //因为从手动切换到自动，还有漫游切换到自动，或者切换到重播
        //或者PVP，重绘手动技能界面;
        if ((SkillOperatorMode == SkillOperatorMode.Manual && value == SkillOperatorMode.Auto) || value == SkillOperatorMode.PVP)
        {
            //在切换到自动时，当前可能操作技能未发送，需要重绘界面
            for (int i = 0; i < mHeroSkillInfoList.Count; i++)
            {
                // Each pass clears the first entry still flagged Selected and removes it from the
                // selected list, so Count passes are enough to clear them all; with none selected,
                // the passes change nothing.
                HeroSkillInfo temp = mHeroSkillInfoList.Find(x => (x.mStatus & HeroSkillItemStatus.Selected) != 0);
                if (temp != null)
                {
                    //清理掉正在选中状态... 在场景加载的时候，能禁用就禁用掉......
                    temp.mStatus &= ~HeroSkillItemStatus.Selected;
                    if (Battle.BattleHudSys.BattleDebugSign)
                    {
                        UnityEngine.Debug.LogWarning("技能" + temp.mHeroID);
                    }
                    HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Remove(temp);
                }
                if (Battle.BattleHudSys.BattleDebugSign)
                {
                    UnityEngine.Debug.Log("**********************");
                }
            }
        }

        SkillOperatorMode = value;
    }
    #endregion


    #region 增加横列单位信息
    //根据获取到的全部武将技能;
    public void AddHeroSkillInfo(uint UID, uint TID, uint normalSkilID, uint angleSkillID, float angerValue)
    {
        // A UID already present is ignored, so the first registration's hero, skills and anger
        // value are kept.
        bool isFind = mHeroSkillInfoList.Exists(x => x.mServerID == UID);
        if (isFind == false)
        {
            mHeroSkillInfoList.Add(new HeroSkillInfo(UID, TID, normalSkilID, angleSkillID, angerValue, HeroSkillItemStatus.Normal));
        }
    }
    #endregion


    #region 查询横列单位信息
    public HeroSkillInfo GetHeroSkillInfoByIndex(int index)
    {
        if (0 <= index && index < mHeroSkillInfoList.Count)
        {
            return mHeroSkillInfoList[index];
        }
        return null;
    }

    public HeroSkillInfo GetHeroSkillInfoByUID(uint UID)
    {
        return mHeroSkillInfoList.Find(x => x.mServerID == UID);
    }

    public HeroSkillInfo GetHeroSkillInfoByTID(uint TID)
    {
        return mHeroSkillInfoList.Find(x => x.mHeroID == TID);
    }

    #endregion


    #region 设置横列单位状态，即三个状态，怒气，死亡，选中

    //teCharacterState.CS_ANGER 设置武将怒气状态;
    public void SetAnger(uint UID, bool value)
    {
        HeroSkillInfo info = GetHeroSkillInfoByUID(UID);
        if (info != null)
        {
            if (value)
            {
                //或上状态;//满怒气;
                info.mStatus |= HeroSkillItemStatus.Anger;
            }
            else
            {
                info.mStatus &= ~HeroSkillItemStatus.Anger;
                //重置状态;//非满怒气;
            }
        }
    }

    public void SetAngerValue(uint UID, float value)
    {
        HeroSkillInfo mHeroSkillInfo = GetHeroSkillInfoByUID(UID);
        if (mHeroSkillInfo != null)
        {
            mHeroSkillInfo.mAngerValue = value;
        }
        else
        {
            UnityEngine.Debug.LogWarning("HeroSkillInfo == null ,UID = " + UID);
        }
    }

    //设置武将死亡状态;
    public void SetDeath(uint UID, bool value)
    {
        HeroSkillInfo mHeroSkillInfo = GetHeroSkillInfoByUID(UID);
        if (mHeroSkillInfo != null)
        {
            if (value)
            {
                // Only the first selected entry with the same hero ID is removed.
                for (int i = 0; i < HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Count; i++)
                {
                    if (HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo[i].mHeroID == mHeroSkillInfo.mHeroID)
                    {
                        if (Battle.BattleHudSys.BattleDebugSign)
                        {
                            UnityEngine.Debug.LogWarning(UID + "武将死亡，技能移除" + mHeroSkillInfo.mHeroID);
                        }
                        HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Remove(HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo[i]);

                        break;
                    }
                }

                // Death replaces the whole status, dropping Anger, Forbid, Selected and Spell, and
                // the stored anger value becomes 0. Reviving sets Normal, which likewise drops
                // every flag.
                mHeroSkillInfo.mStatus = HeroSkillItemStatus.Death;

                SetAngerValue(UID, 0);
            }
            else
            {
                mHeroSkillInfo.mStatus = HeroSkillItemStatus.Normal;
            }
        }
    }

    public void SetForbid(uint UID, bool value)
    {
        HeroSkillInfo info = GetHeroSkillInfoByUID(UID);
        if (info != null)
        {
            //或上状态;
            if (value)
            {
                info.mStatus |= HeroSkillItemStatus.Forbid;
            }
            //重置状态;
            else
            {
                info.mStatus &= ~HeroSkillItemStatus.Forbid;
            }
        }
    }

    public bool HasForbid(uint UID)
    {
        HeroSkillInfo info = GetHeroSkillInfoByUID(UID);
        if (info != null)
        {
            return (info.mStatus & HeroSkillItemStatus.Forbid) == HeroSkillItemStatus.Forbid;
        }
        // An unknown UID reads as not forbidden.
        return false;
    }

    public void SetSpell(uint UID)
    {
        HeroSkillInfo info = GetHeroSkillInfoByUID(UID);
        if (info != null)
        {
            if (Battle.BattleHudSys.BattleDebugSign)
            {
                UnityEngine.Debug.Log("技能释放" + info.mHeroID);
            }
            //清理掉怒气;
            info.mStatus &= ~HeroSkillItemStatus.Anger;
            // Anger is cleared before Spell is set, so a casting hero no longer reads as full of
            // anger.
            info.mStatus |= HeroSkillItemStatus.Spell;
        }
    }

    //设置武将选中状态;
    public void SetSelect(uint UID, bool value)
    {
        HeroSkillInfo info = GetHeroSkillInfoByUID(UID);
        if (info != null)
        {
            //或上状态;
            if (value)
            {
                if (Battle.BattleHudSys.BattleDebugSign)
                {
                    UnityEngine.Debug.Log("开始释放技能" + info.mHeroID);
                }
                // A hero already queued is not queued a second time.
                if (!HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Contains(info))
                {
                    HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Add(info);
                }
                info.mStatus |= HeroSkillItemStatus.Selected;
            }
            else
            {
                if (Battle.BattleHudSys.BattleDebugSign)
                {
                    UnityEngine.Debug.Log("释放完成" + info.mHeroID);
                }
                HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Remove(info);
                info.mStatus &= ~HeroSkillItemStatus.Selected;
            }
            if (Battle.BattleHudSys.BattleDebugSign)
            {
                UnityEngine.Debug.Log("value **********************" + value);
            }

        }
    }
    #endregion

    #region 操作
    public void GetWaitingHeroSkill(out uint UID, out uint skillID)
    {
        // Both outputs are 0 when nothing is queued or when no Selected list entry has the head's
        // hero ID. The loop does not stop at a match, so the last match wins. For example, with
        // hero 12 at the head and a selected list entry for hero 12, that entry's angle skill ID
        // and server UID are returned.
        UID = skillID = 0;
        if (HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mHeroSkillInfoList.Count; i++)
        {
            HeroSkillInfo temp = mHeroSkillInfoList[i];
            if (temp != null && (temp.mStatus & HeroSkillItemStatus.Selected) != 0 && temp.mHeroID == HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo[0].mHeroID)
            {
                skillID = temp.mAngleSkillID;
                UID = temp.mServerID;
            }
        }

    }

    public HeroSkillInfo GetSelectedHeroSkillInfo()
    {
        // Returns the first Selected entry in list order, which need not be the head of the
        // selected queue.
        return mHeroSkillInfoList.Find(x => (x.mStatus & HeroSkillItemStatus.Selected) != 0);
    }
    #endregion

    #region 无记录变化

    //总共有多少新方武将技能item，(一边加3,也包含空白的)
    public int GetHeroSkillInfoCount()
    {
        return mHeroSkillInfoList.Count;
    }


    #endregion

    #region 特殊操作或暂停状态
    public void Restore()
    {
        if (SkillOperatorMode != SkillOperatorMode.RePlay)
        {
            // RePlay goes through the property but is not forwarded to the battle source.
            SkillOperatorMode = SkillOperatorMode.RePlay;

        }
        mHeroSkillRecordQueue.Clear();

        // Each snapshot is copied again, so replaying, which installs these lists as the live
        // list, leaves the restore queue intact for a later Restore.
        foreach (var temp in mRestoreHeroSkillRecordQueue)
        {
            List<HeroSkillInfo> mList = new List<HeroSkillInfo>();
            foreach (var temp2 in temp)
            {
                mList.Add(new HeroSkillInfo(temp2.mServerID, temp2.mHeroID, temp2.mNormalSkillID, temp2.mAngleSkillID, temp2.mAngerValue, temp2.mStatus));
            }
            mHeroSkillRecordQueue.Enqueue(mList);
        }
    }
    #endregion

    #region 战斗事件

    //根据战报的开始，对应修改模式和状态;
    public void NotifyHeroStartSkill(uint UID, Attack.eType type)
    {
        HeroSkillInfo mHeroSkillInfo = GetHeroSkillInfoByUID(UID);
        // An unknown UID is ignored.
        if (mHeroSkillInfo != null && HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo.Count > 0 && HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo[0].mHeroID == mHeroSkillInfo.mHeroID)
        {
            if (Instance.SkillOperatorMode != SkillOperatorMode.RePlay)
            {
                Instance.EnqueueHeroSkillRecord();
            }
            if (Battle.BattleHudSys.BattleDebugSign)
            {
                UnityEngine.Debug.Log("通知武将开始播放技能type = " + type + "//UID = " + UID);
            }
            // Only an angle skill moves the hero from Anger to Spell.
            if (type == Attack.eType.Angle)
            {
                HeroSkillMgr.Instance.SetSpell(UID);
            }
        }
    }

    //根据战报的结束，对应修改模式和状态;
    public void NotifyHeroFinishSkill(uint UID, Attack.eType type)
    {
        // In replay, each finished skill installs the next snapshot as the live list; once the
        // queue is empty, the list is left as it is.
        if (Instance.SkillOperatorMode == SkillOperatorMode.RePlay)
        {
            List<HeroSkillInfo> mList = Instance.DequeueHeroSkillRecord();
            if (mList != null)
            {
                Instance.SetHeroInfoList(mList);
            }
        }
    }

    //双方最初值血量消失倒记录;
    public void NotifyStartFirstFight()
    {
        //对记录进入倒打斗状态；
        if (SkillOperatorMode == SkillOperatorMode.RePlay)
        {
            List<HeroSkillInfo> mList = DequeueHeroSkillRecord();
            if (mList != null)
            {
                SetHeroInfoList(mList);
            }
        }
    }

    #endregion
}
