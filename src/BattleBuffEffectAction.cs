/*
 * Turns one buff-effect record into a chain of battle presentation actions. While the chain is
 * being built, it also updates the unit's model state: hp, anger, death, dizzy and guard flags.
 * Parse hooks a shared empty action to the root event and plays the buff's hit effect and text. It
 * then picks one of three outcomes: a plain property change, death, or rebirth. A detaching buff
 * afterwards stops its looping effect and icon, and callers chain further actions after the end
 * event of that shared empty action.
 */
using System;
using System.Collections.Generic;
using Battle;
using SanGuo.Battle;
using SanGuo.DB;
using UnityEngine;

public class BattleBuffEffectAction : BattleAction
{
    /// <summary>
    /// Property ids matched against buffEffect.change.prop: 6 routes to the hp path and 7 to the
    /// anger path, while 503 is matched only for other units' changes during death.
    /// </summary>
    const uint PropHpId = 6;
    const uint PropAngerId = 7;
    const uint OtherChangeAngerPropId = 503;
    /// <summary>
    /// Big/small type pairs from the skill element table that the detach step treats as stun (2,1)
    /// and guard (2,17).
    /// </summary>
    const int SkillEffectBigType = 2;
    const int StunSmallType = 1;
    const int GuardSmallType = 17;

    #region interfaces
    public BattleBuffEffectAction()
    {
    }

    /// <summary>
    /// dic maps unit ids to unit models and is stored in mUnitDic; waitAnimEnd makes emptyAC also
    /// wait on the hit effect's finish, the Hit animation end, or the death and rebirth ends. Units
    /// in dic are changed as the tree is built, not when it plays.
    /// </summary>
    public Battle.Event Parse(Battle.Event rootEvt, BuffEffect buffEffect, bool waitAnimEnd, Dictionary<uint, UnitEX> dic)
    {
        // emptyAC is the join point for the whole tree: the root triggers it now, later branches
        // hook it to their finish events, and its end event is what Parse returns.
        Battle.EmptyAction emptyAC = new Battle.EmptyAction();
        rootEvt.AddTriggeredAction(emptyAC);

        Battle.Event lastEvt = rootEvt;
        mUnitDic = dic;
        UnitEX actor = null;
        // An unknown unit id throws before any unit state is touched, though emptyAC is already
        // attached to the root.
        if (!dic.TryGetValue(buffEffect.unit, out actor))
        {
            throw new UnityException("Wrong! unit id = " + buffEffect.unit);
        }

        uint buffId = buffEffect.buff;
        SkillElement buff_info = DBStore.instance.getSkillElement((int)buffId);

        // The hit effect plays only when its name maps to a non-empty resource name; lastEvt moves
        // to the group's end event so the following actions start after it.
        if (!string.IsNullOrEmpty(Battle.BattleGlobal.effectNameAndResNameDic[buff_info.HittingEffect]))
        {
            EffectEvtGrp grp = CreateActorEffectActionTree(lastEvt, buff_info.HittingEffect, (int)buffEffect.unit);
            lastEvt = grp.endEvt;
            // With waitAnimEnd, the effect's finish event also triggers emptyAC; a group without a
            // finish event gives nothing to wait on.
            if (waitAnimEnd && grp.finishEvt != null)
            {
                grp.finishEvt.AddTriggeredAction(emptyAC);
            }

            BattlePlayer.RecordEffectAssetId(buff_info.HittingEffect);
        }

        // 显示额外元素名称
        if (buff_info != null && !string.IsNullOrEmpty(buff_info.SilkBagShow))
        {
            // Shows the element text in a queue keyed by the actor's uid with priority 1, while hp
            // numbers below use the same queue with priority 0.
            ShowSpecialTextAction specialTextAC = new ShowSpecialTextAction();
            specialTextAC.actorId = (int)actor.uid;
            specialTextAC.textId = buff_info.SilkBagShow;
            specialTextAC.flyWordStyle = "Crit";
            specialTextAC.isQueuedShow = true;
            specialTextAC.queueId = (int)actor.uid;
            specialTextAC.queuePriority = 1;
            specialTextAC.strokeCustomEffect = true;
            specialTextAC.strokeEffectStyle = UILabel.Effect.Outline;
            // Colors are 0-255 channels divided by 255: stroke (52,35,0), gradient from
            // (255,233,156) at the top to (255,108,0) at the bottom.
            specialTextAC.strokeColor = new Color(52 / 255f, 35 / 255f, 0);
            specialTextAC.frontCustomSize = 20;
            specialTextAC.frontStyle = UnityEngine.FontStyle.Normal;
            specialTextAC.applyCustomGradient = true;
            specialTextAC.gradientTopColor = new Color(1, 233 / 255f, 156 / 255f);
            specialTextAC.gradientBottomColor = new Color(1, 108 / 255f, 0);
            lastEvt.AddTriggeredAction(specialTextAC);
            // Later actions wait until this text finishes.
            lastEvt = specialTextAC.GetEndEvent();
        }

        // 冒血
        if (!string.IsNullOrEmpty(buff_info.BuffName) && buffEffect.change != null)
        {
            // 是否百分数
            bool isPercent;
            // Props listed in propTypeThatShowPercentDic show their floating number as a
            // percentage.
            if (Battle.BattleGlobal.propTypeThatShowPercentDic.ContainsKey(buffEffect.change.prop))
                isPercent = true;
            else
                isPercent = false;
            // 浮动数字叠加符号
            SgnBeforeZero sgnBeforeZero;
            if (buffEffect.change.hurt)
                sgnBeforeZero = SgnBeforeZero.Negetive;
            else
                sgnBeforeZero = SgnBeforeZero.Positive;

            // The buff name floats from lastEvt without advancing it, so it plays alongside what
            // follows; a null change skips it even when a name exists.
            Battle.Event retAction = CreateFlyWordAction(lastEvt, (int)buffEffect.unit, buff_info.BuffName, buffEffect.change.value,
                true, sgnBeforeZero, buff_info.FlySyle.ToString(), true, (int)buffEffect.unit, buff_info.FlyOrder, FlyWorldGradientType.Buff, isPercent, 0);
        }

        // 作用
        if (buffEffect.status == default(Status))
        {
            // A default status is the alive case: only hp (6) and anger (7) changes are presented
            // here, and any other prop gets only the floating name above.
            if (buffEffect.change != null)
            {
                if (buffEffect.change.prop == PropHpId)
                {
                    // The actor's hp, absorbHP and hpMax are read before actor.hp is overwritten
                    // below.
                    ChangeHpParam changeHpParam = new ChangeHpParam();
                    changeHpParam.actorId = (int)buffEffect.unit;
                    changeHpParam.originHp = actor.hp;
                    changeHpParam.deltaAbsorbHP = 0;
                    changeHpParam.absorbHP = actor.absorbHP;
                    changeHpParam.maxHp = actor.hpMax;
                    changeHpParam.hurtVal = buffEffect.change.value;
                    changeHpParam.isHurt = buffEffect.change.hurt;
                    changeHpParam.isCrit = false;
                    changeHpParam.isQueuedShow = true;
                    changeHpParam.queueId = (int)buffEffect.unit;
                    changeHpParam.queuePriority = 0;

                    // A loss, or a zero-value hit, plays the Hit animation and starts the hp
                    // change with it. For example, value -120 or value 0 with hurt animates, while
                    // value 50 only updates the bar from lastEvt.
                    if (buffEffect.change.value < 0 || (buffEffect.change.value == 0 && buffEffect.change.hurt))
                    {
                        UnLoopAnimAction animCAtion = new UnLoopAnimAction();
                        animCAtion.actorId = (int)buffEffect.unit;
                        animCAtion.anim = "Hit";
                        animCAtion.isCross = false;
                        lastEvt.AddTriggeredAction(animCAtion);

                        Battle.Event clonedEvt;
                        // actor.hp takes the value returned by the tree builder, so the next parse
                        // for this unit starts from the new hp.
                        actor.hp = CreateChangeHpActionTree(animCAtion.GetStartEvent(), changeHpParam, out clonedEvt);
                        // 等待动作播放完毕（减血算到动作播放完毕动作，而不是血条动画完）
                        if (waitAnimEnd)
                        {
                            // Waiting hooks emptyAC to the animation end, so the returned event
                            // follows the Hit motion rather than the hp bar animation.
                            lastEvt = animCAtion.GetEndEvent();
                            lastEvt.AddTriggeredAction(emptyAC);
                        }
                    }
                    else
                    {
                        Battle.Event clonedEvt;
                        actor.hp = CreateChangeHpActionTree(lastEvt, changeHpParam, out clonedEvt);
                    }
                }
                else if (buffEffect.change.prop == PropAngerId)
                {
                    // Anger is updated from the builder's return value; the 'Fury-Blue' fly word
                    // then becomes lastEvt, so the detach step below follows it.
                    actor.anger = CreateChangeAngerHudActionTree(lastEvt, (int)buffEffect.unit, actor.anger, buffEffect.change.value,
                        actor.maxAnger, null);
                    SgnBeforeZero sbz;
                    if (buffEffect.change.hurt)
                        sbz = SgnBeforeZero.Negetive;
                    else
                        sbz = SgnBeforeZero.Positive;
                    lastEvt = CreateFlyWordAction(lastEvt, (int)buffEffect.unit, "Fury-Blue", buffEffect.change.value, true, sbz,
                        BattleGlobal.flyWordStyle_Status, true, (int)buffEffect.unit, 100, FlyWorldGradientType.Buff, false, 0);
                }
            }
        }
        else if (buffEffect.rebirth == null)
        {
            // 濒死减速
            if (IsWillPlayKillSlowEffect(actor))
            {
                // Slow-motion sequence when IsWillPlayKillSlowEffect holds. It scales time by 0.2
                // (1.0 becomes 0.2), enables motion blur, waits 2 seconds, disables blur, restores
                // the stored scale, then triggers emptyAC.
                Battle.ChangeTimeScaleAction changeTimeScaleAC = new Battle.ChangeTimeScaleAction();
                changeTimeScaleAC.changeTimeScaleMode = Battle.ChangeTimeScaleAction.ChangeTimeScaleMode.UseTimeScaleMultiple;
                changeTimeScaleAC.multiple = 0.2f;
                lastEvt.AddTriggeredAction(changeTimeScaleAC);

                Battle.SetCamMotionBlurActiveAction setCamMoblurAC = new Battle.SetCamMotionBlurActiveAction();
                setCamMoblurAC.active = true;
                changeTimeScaleAC.GetEndEvent().AddTriggeredAction(setCamMoblurAC);

                Battle.DelayAction delayAC = new Battle.DelayAction();
                delayAC.delayTime = 2;
                // The delay ignores time scale, so the 2 seconds are not stretched by the 0.2
                // scale set above.
                delayAC.effectByTimeScale = false;
                setCamMoblurAC.GetEndEvent().AddTriggeredAction(delayAC);

                setCamMoblurAC = new Battle.SetCamMotionBlurActiveAction();
                setCamMoblurAC.active = false;
                delayAC.GetEndEvent().AddTriggeredAction(setCamMoblurAC);

                changeTimeScaleAC = new Battle.ChangeTimeScaleAction();
                changeTimeScaleAC.changeTimeScaleMode = Battle.ChangeTimeScaleAction.ChangeTimeScaleMode.UseStoredTimeScale;
                setCamMoblurAC.GetEndEvent().AddTriggeredAction(changeTimeScaleAC);

                changeTimeScaleAC.GetEndEvent().AddTriggeredAction(emptyAC);
            }

            // 死亡先扣血
            if (buffEffect.change != null)
            {
                // The hp loss is hooked to lastEvt and written to actor.hp before the die tree is
                // attached to the same event.
                ChangeHpParam changeHpParam = new ChangeHpParam();
                changeHpParam.actorId = (int)buffEffect.unit;
                changeHpParam.originHp = actor.hp;
                changeHpParam.maxHp = actor.hpMax;
                changeHpParam.hurtVal = buffEffect.change.value;
                changeHpParam.isHurt = buffEffect.change.hurt;
                changeHpParam.isCrit = false;
                changeHpParam.isQueuedShow = true;
                changeHpParam.queueId = (int)buffEffect.unit;
                changeHpParam.queuePriority = 0;

                Battle.Event clonedEvt;
                actor.hp = CreateChangeHpActionTree(lastEvt, changeHpParam, out clonedEvt);
            }

            // Both role base entries must exist, but only shaqinweiInf's Value is used, as the
            // floating text for other units' anger gains.
            SanGuo.DB.RoleBase shaqinweiInf = DBStore.instance.getRoleBase(214);
            SanGuo.DB.RoleBase excutionerInfo = DBStore.instance.getRoleBase(213);

            if (shaqinweiInf != null && excutionerInfo != null)
            {
                // Each listed unit that exists and is alive gets its prop 503 changes shown as
                // anger changes with a plus sign; its other props are skipped.
                foreach (OtherChange otherChange in buffEffect.OtherChanges)
                {
                    SanGuo.Battle.UnitEX unit = GetUnitByID(otherChange.unit);
                    if (unit == null)
                    {
                        continue;
                    }
                    if (unit.isDead)
                    {
                        continue;
                    }
                    foreach (Property change in otherChange.change)
                    {
                        if (change.prop == OtherChangeAngerPropId)
                        {
                            unit.anger = CreateChangeAngerHudActionTree(lastEvt, (int)otherChange.unit, unit.anger, change.value, unit.maxAnger, null);
                            SgnBeforeZero sbz = SgnBeforeZero.Positive;
                            Battle.Event evt = CreateFlyWordAction(lastEvt, (int)otherChange.unit, shaqinweiInf.Value, change.value, true, sbz, BattleGlobal.flyWordStyle_Status,
                                true, (int)otherChange.unit, 100, FlyWorldGradientType.Buff, false, 0);
                        }
                    }
                }
            }

            // 执行死亡
            lastEvt = CreateActorDieActionTree(lastEvt, (int)buffEffect.unit, null, 0.3f);
            // The die tree's end triggers emptyAC, so the returned event waits for the death;
            // isDead is set now, so later parses see the unit as dead.
            lastEvt.AddTriggeredAction(emptyAC);
            actor.isDead = true;

        }
        else
        {
            // Rebirth plays the Die animation first. At its start, the looping effects recorded
            // for the unit are removed and its buff icons cleared; the rebirth tree starts when
            // the animation ends.
            UnLoopAnimAction animCAtion = new UnLoopAnimAction();
            animCAtion.actorId = (int)buffEffect.unit;
            animCAtion.anim = "Die";
            animCAtion.isCross = false;
            lastEvt.AddTriggeredAction(animCAtion);

            RemoveAllForeverActorEffectAction removeAllForeverEffectAc = new RemoveAllForeverActorEffectAction();
            removeAllForeverEffectAc.actorId = (int)buffEffect.unit;
            // The effect id list is read from the recorder while parsing, not when the action
            // plays.
            removeAllForeverEffectAc.actorEffectList = Battle.ForeverActorEffectIdRecorder.Instance.GetActorEffectIdList((int)buffEffect.unit);
            animCAtion.GetStartEvent().AddTriggeredAction(removeAllForeverEffectAc);

            ClearBuffIconAction clearBuffIconAC = new ClearBuffIconAction();
            clearBuffIconAC.actorId = (int)buffEffect.unit;
            animCAtion.GetStartEvent().AddTriggeredAction(clearBuffIconAC);

            lastEvt = CreateRebirthActionTree(animCAtion.GetEndEvent(), (int)buffEffect.unit, buffEffect.rebirth);
            lastEvt.AddTriggeredAction(emptyAC);
        }

        // Detach runs after whichever outcome above was built, hooked to the final lastEvt.
        if (buffEffect.detach)
        {
            if (!string.IsNullOrEmpty(buff_info.BuffEffect))
            {
                // The recorder entry is removed at parse time, so a later rebirth list no longer
                // includes this effect.
                Battle.ForeverActorEffectIdRecorder.Instance.Remove((int)buffEffect.unit, buff_info.BuffEffect);
                CreateStopActorEffectActionTree(lastEvt, (int)buffEffect.unit, buff_info.BuffEffect);
            }

            if (!string.IsNullOrEmpty(buff_info.BuffIcon))
            {
                Battle.SetBuffIconActiveAction iconAC = new Battle.SetBuffIconActiveAction();
                iconAC.actorId = (int)buffEffect.unit;
                iconAC.iconId = buff_info.BuffIcon;
                iconAC.active = false;
                lastEvt.AddTriggeredAction(iconAC);

                // The tips entry is removed immediately, while hiding the icon waits for lastEvt.
                BattleTipsMgr.Instance.RemoveBuff(buffEffect.unit, buffEffect.buff);
            }

            // 撤除禁止技能
            if (actor.unitType == UnitEX.UnitType.Hero || actor.unitType == UnitEX.UnitType.Npc)
            {
                // Only the player's own heroes and NPCs lift the skill ban, and only when the
                // buff's big/small pair is a key in skillElemThatForbidMainActorSkillDic; the
                // looked-up info is not read.
                if (actor.isSelf)
                {
                    BattleGlobal.SkillElemBigSmallType sebsp = new BattleGlobal.SkillElemBigSmallType();
                    sebsp.bigType = buff_info.BigType;
                    sebsp.smallType = buff_info.SmallType;
                    BattleGlobal.ForbidSkillInfo info;
                    if (BattleGlobal.skillElemThatForbidMainActorSkillDic.TryGetValue(sebsp, out info))
                    {
                        HeroSkillMgr.Instance.SetForbid(actor.uid, false);
                    }
                }
            }

            // 取消眩晕相关
            if (buff_info.BigType == SkillEffectBigType && buff_info.SmallType == StunSmallType)
            {
                // Pair (2,1) clears dizzy and pair (2,17) clears guard; other pairs leave both
                // flags unchanged.
                actor.isDizzy = false;
            }
            // 取消守护相关
            else if (buff_info.BigType == SkillEffectBigType && buff_info.SmallType == GuardSmallType)
            {
                actor.isGuard = false;
            }
        }

        return emptyAC.GetEndEvent();
    }

    /// <summary>
    /// Returns linAC unchanged; uid and val are not read.
    /// </summary>
    Battle.Action showBloodAC(uint uid, int val, Battle.Action linAC)
    {
        return linAC;
    }
    #endregion
}
