/*
 * Walks the decoded grounds with a cursor of ground, fight and action indices that only
 * TryGetNextAction moves; TryPeakNextAction reports the same step without moving it. A per-ground
 * action counter ties each release to the step it unlocked: SelectSkill stores that counter and
 * IsWaitingSkill stops blocking once it matches. Errors stay in mLastErr, and a decode error turns
 * every later next-action call into kNull. NextAction never checks the version, so only
 * CheckVersion reports a mismatch. GetStats, GetRecord and GetReport read the same ground list,
 * and the last two include releases added during play.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using SanGuo.Battle;

namespace Battle
{
    /// <summary>
    /// Reads a battle from the bytes the server sends (or a saved report) and hands its steps to
    /// playback one by one. The bytes hold one or more GroundInfo messages, each preceded by its
    /// length as a base-128 varint, as GetReport writes them; zero bytes after the last one are
    /// padding. Several grounds play one after another.
    /// In a live fight (mode 1) with manual skills, a hero's rage skill waits until the player
    /// releases it with SelectSkill; the releases are kept for GetRecord and GetReport. A replay
    /// (mode 0) never waits.
    /// </summary>
    public class BattleSourceImpl : IBattleSource
    {
        /// <summary>
        /// mMode is only ever compared with MODE_LIVE, so any value other than 1 behaves as a
        /// replay.
        /// </summary>
        public const int MODE_REPLAY = 0;
        public const int MODE_LIVE = 1;

        private int mMode;
        /// <summary>
        /// Only grounds with at least one fight, in the order they appear in the stream.
        /// </summary>
        private List<GroundInfo> mGroundList = new List<GroundInfo>();
        private BattleSourceErr mLastErr = BattleSourceErr.kBattleSourceErr_None;

        private int mGroundIdx;
        /// <summary>
        /// Together with mGroundIdx and mActionIdx this is the playback cursor; when mActionIdx
        /// reaches the fight's action count, the end of that fight is reported instead of an
        /// action.
        /// </summary>
        private int mFightIdx;
        private int mActionIdx;
        // Index of the next action counted over all fights of the current ground.
        private int mGroundActionIdx;
        /// <summary>
        /// Set when the final AllFightEnd is consumed; the call after that returns kNull and
        /// records NoMoreAction.
        /// </summary>
        private bool mAllEndSent;

        // A live fight starts with manual skills, as HeroSkillMgr does.
        private bool mManual = true;
        /// <summary>
        /// The mGroundActionIdx of the step the player released; -1 means nothing is released yet,
        /// and it is reset to -1 at each new ground.
        /// </summary>
        private int mSelectedGroundActionIdx = -1;
        /// <summary>
        /// A form given from outside overrides the report's self forms until the cursor moves to
        /// the next ground.
        /// </summary>
        private Form mSelfFormSet;

        public BattleSourceImpl(int mode, byte[] buf)
        {
            mMode = mode;
            try
            {
                using (MemoryStream ms = new MemoryStream(buf))
                {
                    // With field number 0 each item is framed by a bare varint length with no
                    // field tag, matching how GetRecord and GetReport write.
                    foreach (GroundInfo ground in Serializer.DeserializeItems<GroundInfo>(ms, PrefixStyle.Base128, 0))
                    {
                        // An empty item is the padding after the last ground.
                        if (ground != null && ground.fights.Count > 0)
                        {
                            mGroundList.Add(ground);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Grounds read before the failure stay in the list, but the Decode error makes
                // NextAction return kNull anyway.
                UnityEngine.Debug.LogError("BattleSourceImpl: " + ex.Message);
                mLastErr = BattleSourceErr.kBattleSourceErr_Decode;
            }
            // A stream that reads cleanly but yields no ground with fights counts as unreadable
            // too.
            if (mGroundList.Count == 0 && mLastErr == BattleSourceErr.kBattleSourceErr_None)
            {
                mLastErr = BattleSourceErr.kBattleSourceErr_Decode;
            }
            // Every formation is normalized once here so the getters can return them as they are;
            // SetSelfForm does the same for a form set later.
            foreach (GroundInfo ground in mGroundList)
            {
                foreach (Fight fight in ground.fights)
                {
                    if (fight.selfForm != null)
                    {
                        fight.selfForm.Normalize();
                    }
                    if (fight.enemyForm != null)
                    {
                        fight.enemyForm.Normalize();
                    }
                }
            }
        }

        public GroundInfo GetGroundInfo()
        {
            if (mGroundIdx < mGroundList.Count)
            {
                return mGroundList[mGroundIdx];
            }
            return null;
        }

        private Fight CurFight
        {
            get
            {
                GroundInfo ground = GetGroundInfo();
                // Null once the cursor has passed the last ground, which NextAction treats as
                // kNull.
                if (ground == null || mFightIdx >= ground.fights.Count)
                {
                    return null;
                }
                return ground.fights[mFightIdx];
            }
        }

        public void SetManual(uint unitId)
        {
            // HeroSkillMgr passes the operator mode through this id.
            mManual = unitId == (uint)SkillOperatorMode.Manual;
        }

        /// <summary>
        /// The player's release lets the waiting rage skill go; which hero was picked is kept in
        /// the record.
        /// </summary>
        public void SelectSkill(uint unitId, uint skillId)
        {
            uint waiting;
            // A release while nothing waits is ignored, so it is neither recorded nor able to
            // unblock a later step.
            if (!IsWaitingSkill(out waiting))
            {
                return;
            }
            // Matching mGroundActionIdx makes IsWaitingSkill false for this step, so the next call
            // returns the action itself.
            mSelectedGroundActionIdx = mGroundActionIdx;
            List<uint> ops = GetGroundInfo().skillOps;
            // Each release appends three values to the current ground's skillOps: for example, a
            // release at the ground's fifth step (index 4) by unit 12 with skill 300 appends 4,
            // 12, 300.
            ops.Add((uint)mGroundActionIdx);
            ops.Add(unitId);
            ops.Add(skillId);
        }

        public Form GetSelfForm()
        {
            if (mSelfFormSet != null)
            {
                return mSelfFormSet;
            }
            GroundInfo ground = GetGroundInfo();
            if (ground == null)
            {
                return null;
            }
            // Walks back from the current fight (clamped to the last one) to the nearest fight
            // that carries a self form; for example, at fight 2 when only fight 0 has one, fight
            // 0's form is returned.
            for (int i = Math.Min(mFightIdx, ground.fights.Count - 1); i >= 0; --i)
            {
                if (ground.fights[i].selfForm != null)
                {
                    return ground.fights[i].selfForm;
                }
            }
            return null;
        }

        public void SetSelfForm(Form form)
        {
            if (form != null)
            {
                form.Normalize();
            }
            mSelfFormSet = form;
        }

        public Form GetEnemyForm()
        {
            Fight fight = CurFight;
            return fight == null ? null : fight.enemyForm;
        }

        /// <summary>
        /// The enemy formation of every fight of the current ground, in order.
        /// </summary>
        public List<Form> GetEnemyFormList()
        {
            List<Form> list = new List<Form>();
            GroundInfo ground = GetGroundInfo();
            if (ground != null)
            {
                foreach (Fight fight in ground.fights)
                {
                    list.Add(fight.enemyForm);
                }
            }
            return list;
        }

        public NextActionType TryGetNextAction(out Object data)
        {
            return NextAction(true, out data);
        }

        public NextActionType TryPeakNextAction(out Object data)
        {
            return NextAction(false, out data);
        }

        /// <summary>
        /// In a live fight with manual skills, the next step waits when it is a self hero's rage
        /// skill that has not been released yet.
        /// </summary>
        private bool IsWaitingSkill(out uint attacker)
        {
            attacker = 0;
            // Waiting needs a live fight with manual skills and a step that has not already been
            // released.
            if (mMode != MODE_LIVE || !mManual || mSelectedGroundActionIdx == mGroundActionIdx)
            {
                return false;
            }
            Fight fight = CurFight;
            if (fight == null || mActionIdx >= fight.actions.Count)
            {
                return false;
            }
            SanGuo.Battle.Action action = fight.actions[mActionIdx];
            // Only a NormalAttack whose first attack is a Skill can wait; every other action plays
            // at once.
            if (action.type != SanGuo.Battle.Action.eType.NormalAttack || action.attacks.Count == 0
                || action.attacks[0].type != Attack.eType.Skill)
            {
                return false;
            }
            attacker = action.attacks[0].attacker;
            Form selfForm = GetSelfForm();
            // Membership of the attacker id in the self formation decides, so enemy rage skills
            // never wait.
            return selfForm != null && selfForm.units.Contains(attacker);
        }

        private NextActionType NextAction(bool consume, out Object data)
        {
            data = null;
            Fight fight = CurFight;
            // Only a Decode error stops playback here; a Version error does not.
            if (mLastErr == BattleSourceErr.kBattleSourceErr_Decode || fight == null)
            {
                return NextActionType.kNull;
            }
            if (mActionIdx < fight.actions.Count)
            {
                uint attacker;
                // The wait check comes before consuming, so even TryGetNextAction leaves the
                // cursor in place and hands back the waiting attacker's id.
                if (IsWaitingSkill(out attacker))
                {
                    data = attacker;
                    return NextActionType.kNextActionType_WaitSkill;
                }
                data = fight.actions[mActionIdx];
                if (consume)
                {
                    mActionIdx++;
                    mGroundActionIdx++;
                }
                return NextActionType.kNextActionType_Action;
            }

            // Past the last action, data carries the fight's win value for the end-of-fight
            // results.
            data = fight.win;
            GroundInfo ground = GetGroundInfo();
            bool lastFightOfGround = mFightIdx == ground.fights.Count - 1;
            if (lastFightOfGround && mGroundIdx == mGroundList.Count - 1)
            {
                if (mAllEndSent)
                {
                    mLastErr = BattleSourceErr.kBattleSourceErr_NoMoreAction;
                    return NextActionType.kNull;
                }
                if (consume)
                {
                    mAllEndSent = true;
                }
                return NextActionType.kNextActionType_AllFightEnd;
            }
            // Moving to the next fight keeps mGroundActionIdx counting, so release indices run
            // over the whole ground: fights of 3 and 2 actions use indices 0 to 4. A new ground
            // resets the counters and drops the overriding self form.
            if (consume)
            {
                mActionIdx = 0;
                if (lastFightOfGround)
                {
                    mGroundIdx++;
                    mFightIdx = 0;
                    mGroundActionIdx = 0;
                    mSelectedGroundActionIdx = -1;
                    mSelfFormSet = null;
                }
                else
                {
                    mFightIdx++;
                }
            }
            return NextActionType.kNextActionType_OneFightEnd;
        }

        /// <summary>
        /// The player's releases, for the server to check the fight with.
        /// </summary>
        public byte[] GetRecord()
        {
            // The record holds only the version and all grounds' releases, concatenated in ground
            // order.
            GroundInfo record = new GroundInfo();
            record.version = GroundInfo.VERSION;
            foreach (GroundInfo ground in mGroundList)
            {
                record.skillOps.AddRange(ground.skillOps);
            }
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.SerializeWithLengthPrefix(ms, record, PrefixStyle.Base128, 0);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The whole battle with the player's releases, in the form the constructor reads, so it
        /// can be played again.
        /// </summary>
        public byte[] GetReport()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (GroundInfo ground in mGroundList)
                {
                    // Each ground is framed as the constructor reads it, skillOps included, so
                    // this buffer decodes back into the same grounds.
                    Serializer.SerializeWithLengthPrefix(ms, ground, PrefixStyle.Base128, 0);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Totals over every fight of the current ground.
        /// </summary>
        public Stats GetStats()
        {
            Stats stats = new Stats();
            GroundInfo ground = GetGroundInfo();
            // Once the cursor has passed the last ground, the totals come from the final ground.
            if (ground == null && mGroundList.Count > 0)
            {
                ground = mGroundList[mGroundList.Count - 1];
            }
            if (ground != null)
            {
                foreach (Fight fight in ground.fights)
                {
                    foreach (SanGuo.Battle.Action action in fight.actions)
                    {
                        CollectStats(stats, action);
                    }
                }
            }
            return stats;
        }

        /// <summary>
        /// HP changes from buffs go to the hurt or heal total of the unit carrying the buff, with
        /// no attacker credited; a change of exactly zero goes to heal.
        /// </summary>
        private static void CollectStats(Stats stats, SanGuo.Battle.Action action)
        {
            foreach (Attack atk in action.attacks)
            {
                foreach (Damage damage in atk.damages)
                {
                    CollectStats(stats, atk.attacker, damage);
                }
            }
            foreach (BuffEffect buffEffect in action.buffEffects)
            {
                if (buffEffect.change != null && buffEffect.change.prop == (uint)Property.eType.HP)
                {
                    if (buffEffect.change.value < 0)
                    {
                        Stats.Add(stats.hurt, buffEffect.unit, -buffEffect.change.value);
                    }
                    else
                    {
                        Stats.Add(stats.heal, buffEffect.unit, buffEffect.change.value);
                    }
                }
            }
        }

        /// <summary>
        /// A negative HP change credits both the attacker's atk and the hit unit's hurt: for
        /// example, -120 on unit 7 by attacker 3 adds 120 to each. A positive change adds to the
        /// attacker's heal, and zero is skipped. Nested damageother entries are counted for the
        /// same attacker.
        /// </summary>
        private static void CollectStats(Stats stats, uint attacker, Damage damage)
        {
            foreach (Property prop in damage.props)
            {
                if (prop.prop != (uint)Property.eType.HP)
                {
                    continue;
                }
                if (prop.value < 0)
                {
                    Stats.Add(stats.atk, attacker, -prop.value);
                    Stats.Add(stats.hurt, damage.unit, -prop.value);
                }
                else if (prop.value > 0)
                {
                    Stats.Add(stats.heal, attacker, prop.value);
                }
            }
            foreach (Damage other in damage.damageother)
            {
                CollectStats(stats, attacker, other);
            }
        }

        public bool CheckVersion()
        {
            // After a decode error this returns false and keeps that error; otherwise the first
            // ground whose version differs sets the Version error.
            if (mLastErr == BattleSourceErr.kBattleSourceErr_Decode)
            {
                return false;
            }
            foreach (GroundInfo ground in mGroundList)
            {
                if (ground.version != GroundInfo.VERSION)
                {
                    mLastErr = BattleSourceErr.kBattleSourceErr_Version;
                    return false;
                }
            }
            return true;
        }

        public BattleSourceErr GetLastErr()
        {
            return mLastErr;
        }
    }
}
