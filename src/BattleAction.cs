/*
 * Builds the event-and-action trees that play out battle presentation: rebirth, HP and anger
 * changes, actor and scene effects, buff attach and detach, fly words and death. Each builder
 * hangs actions on a root Event through AddTriggeredAction and returns an end Event, so callers
 * chain the next stage from it. Units come from mUnitDic through GetUnitByID. Building a tree also
 * changes state at once: UnitEX fields such as hp, isDead and absorbHP, and the static
 * BattleGlobal remain counters, which rebirth raises, death lowers and IsWillPlayKillSlowEffect
 * reads. So the order in which trees are built matters, not just the order in which they play.
 */
using UnityEngine;
using Battle;
using SanGuo.Battle;
using SanGuo.DB;
using System.Collections.Generic;
using Event = Battle.Event;

public class BattleAction {
    public static readonly float DELAY_TIME = 0.1f;  //轮流攻击之间的间隔

    public bool isInJumpToEndMode;

    /// <summary>
    /// Keyed by actor id cast to uint. GetUnitByID is the only reader here, and nothing in this
    /// class fills it, so it must hold every actor id before a builder that looks up units is
    /// called.
    /// </summary>
    protected Dictionary<uint, UnitEX> mUnitDic;

    /// <summary>
    /// Chains the rebirth stages by reassigning rootEvt. The health-status UI comes first, then a
    /// re-placement if the unit was dead, then an optional hitting effect, then Idle together with
    /// the HP figure and bar, then a 1.3 s delay. The end event of that delay is returned.
    /// </summary>
    public Event CreateRebirthActionTree(Event rootEvt, int actorId, Rebirth rebirth)
    {
        //先显示替血UI(血条换色和挪位置)
        UnitEX unitEX = GetUnitByID((uint)actorId);
        var eventP0 = new HeathStatusUI(unitEX, false);//干掉血条UI上可能批哦是的buff
        rootEvt.AddTriggeredAction(eventP0);
        // From here on, later stages start from the UI action's end event instead of the caller's
        // root.
        rootEvt = eventP0.GetEndEvent();
        //如果死亡了，要显示出来
        if (unitEX.isDead)
        {
            var eventP1 = new PlaceActorAction();
            eventP1.actorId = actorId;
            if (unitEX.isSelf)
            {
                eventP1.camp = Camp.Self;
            }
            else
            {
                eventP1.camp = Camp.Enemy;
            }
            // The actor is placed back on the spot it held before, on the camp chosen from isSelf.
            eventP1.spotIdx = unitEX.pos;
            rootEvt.AddTriggeredAction(eventP1);
            rootEvt = eventP1.GetEndEvent();

            // Cleared while building, not while playing. A second rebirth built for this unit
            // skips the re-placement unless something has marked it dead again.
            unitEX.isDead = false;

            //增加该方剩余数量
            if (unitEX.isSelf)
            {
                BattleGlobal.selfRemainCount++;
            }
            else
            {
                // The enemy count is only kept for the final report (curReportIdx == reportCount -
                // 1). This matches the decrement in CreateActorDieActionTree and the check in
                // IsWillPlayKillSlowEffect.
                if (BattleGlobal.curReportIdx == BattleGlobal.reportCount - 1)
                {
                    BattleGlobal.enemyRemainCountInLastReport++;
                }
            }
        }
        //播放替血动作(内)
        var eventP2 = new DelayAction(1.3f);
        var eventP3 = new UnLoopAnimAction();
        eventP3.actorId = actorId;
	eventP3.anim = "Idle";
        eventP3.isCross = true;
        eventP3.fadeLength = 0.2f;

        // originHp is 0 and hurtVal is the positive rebirth HP, so CreateChangeHpActionTree takes
        // the Cure prefix. For example, rebirth.hp 500 with hpMax 2000 gives a bar at 0.25 and
        // returns 500. Values above hpMax are clamped to hpMax.
        var paramP4 = new ChangeHpParam();
        paramP4.actorId = actorId;
        paramP4.originHp = 0;
        paramP4.deltaAbsorbHP = 0;
        paramP4.absorbHP = unitEX.absorbHP;
        paramP4.maxHp = unitEX.hpMax;
        paramP4.hurtVal = (int)rebirth.hp;
        paramP4.isHurt = false;
        paramP4.isCrit = false;
        paramP4.isQueuedShow = true;
        paramP4.queueId = actorId;
        paramP4.queuePriority = 1;

        Event endEvtP4;
        // Rooted on the Idle animation's start event, so the figure and bar change begin with
        // Idle. The returned HP, already clamped, becomes the unit's hp at build time.
        unitEX.hp = CreateChangeHpActionTree(eventP3.GetStartEvent(), paramP4, out endEvtP4);
	    //播放替血特效
        endEvtP4.AddTriggeredAction (eventP2);
        var elemId = rebirth.elem;
        var elemData = DBStore.instance.getSkillElement((int)elemId);
	    // Without element data, Idle starts straight from the current chain point. When the
	    // element's hitting effect maps to a non-empty resource name, Idle instead waits for that
	    // effect's end event.
	    if(elemData == null)
        {
            rootEvt.AddTriggeredAction(eventP3);
        }
        else
        {
            if (string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[elemData.HittingEffect]))
            {
                rootEvt.AddTriggeredAction(eventP3);
            }
            else
            {
                CreateActorEffectActionTree(rootEvt, elemData.HittingEffect, actorId, 0).endEvt.AddTriggeredAction(eventP3);
                BattlePlayer.RecordEffectAssetId(elemData.HittingEffect);
            }

            var elemBuff = elemData.BuffName;
            if (!string.IsNullOrEmpty(elemBuff))
            {
                // The buff-name fly word starts from the same chain point as the effect and Idle,
                // with no figure, no sign, queue id = actorId and priority 0.
                CreateFlyWordAction(rootEvt, actorId, elemBuff, 0, false, SgnBeforeZero.None, elemData.FlySyle.ToString(), true, actorId, 0, FlyWorldGradientType.Buff, false, 0);
            }
        }

        return eventP2.GetEndEvent();
    }

    /// <summary>
    /// change hp(hurt或者recover)
    /// </summary>
    /// <returns>依次执行后，该actor的hp应该是啥情况</returns>
    public int CreateChangeHpActionTree(Event rootEvt, ChangeHpParam param, out Event endEvt)
    {
        //显示数字
        //确定要显示的数字类型(治疗、掉血、暴击)
        bool canShow = false;
        string figurePrefix_Cure = "Cure";
        string figurePrefix_Normal = "Hurt";
        string figurePrefix_Crit = "HurtCrit";
        string figurePrefix;
        if (param.hurtVal > 0)//治疗
        {
            canShow = true;
            figurePrefix = figurePrefix_Cure;
        }
        else if (param.hurtVal < 0)
        {
            canShow = true;
            if (param.isCrit)//暴击
            {
                figurePrefix = figurePrefix_Crit;
            }
            else//不暴击
            {
                figurePrefix = figurePrefix_Normal;
            }
        }
        else//work-around，没有触发隔挡时，isHurt为false，导致显示的数字不是"伤害"，这样不ok
        {
            if (param.isHurt)
            {
                canShow = true;
                figurePrefix = figurePrefix_Normal;
            }
            else
            {
                canShow = true;
                figurePrefix = figurePrefix_Cure;
            }
        }
        if (canShow)
        {
            //显示
            ShowFigureAction showFigActionP0 = new ShowFigureAction();
            showFigActionP0.actorId = param.actorId;
            showFigActionP0.preWordId = string.Empty;
            showFigActionP0.figurePrefix = figurePrefix;
            showFigActionP0.gradientColorType = FlyWorldGradientType.Attack;
            // The shown number adds the absorbed part back: hurtVal -300 with deltaAbsorbHP 100
            // shows 200 with a minus sign. The bar below uses hurtVal alone, so the number and the
            // bar can differ by the absorbed amount.
            showFigActionP0.figure = param.hurtVal + param.deltaAbsorbHP;
            showFigActionP0.showSgn = true;
            // The sign shown before a zero figure follows isHurt, not the sign of hurtVal.
            if (param.isHurt)
            {
                showFigActionP0.sgnBeforeZero = SgnBeforeZero.Negetive;
            }
            else
            {
                showFigActionP0.sgnBeforeZero = SgnBeforeZero.Positive;
            }
            showFigActionP0.postWordId = string.Empty;
		    // Style precedence: multiAtk wins over everything. Next come the hurt styles, crit or
		    // normal. A crit heal uses the crit blood style, and anything else uses the normal
		    // blood style.
		    if(param.isMultiAtk)
			{
			   showFigActionP0.flyWordStyle = "multiAtk";
			}
			else if(param.isHurt)
			{
				if (param.isCrit)
				{
					showFigActionP0.flyWordStyle = BattleGlobal.flyWordStyle_critHurtHp;
				}
				else
				{
			    	showFigActionP0.flyWordStyle = BattleGlobal.flyWordStyle_normalHurtHp;
				}
			}
            else if (param.isCrit)
            {
                showFigActionP0.flyWordStyle = BattleGlobal.flyWordStyle_critBloodHp;
            }
            else
            {
                showFigActionP0.flyWordStyle = BattleGlobal.flyWordStyle_normalBloodHp;
            }

            //如果是伤害
            if (param.hurtVal < 0)
            {
                //如果被放暴击后显示“暴击”
                if (param.isCrit && !param.isParry)
                {
                    showFigActionP0.postWordId = "Crit";
                }
                if (param.isParry)
                {
                    showFigActionP0.postWordId = "Parry";
                }
            }
            showFigActionP0.isQueuedShow = param.isQueuedShow;
            showFigActionP0.queueId = param.queueId;
            showFigActionP0.queuePriority = param.queuePriority;
            rootEvt.AddTriggeredAction(showFigActionP0);
            endEvt = showFigActionP0.GetEndEvent();
        }
        else
        {
            endEvt = rootEvt;
        }

        //改变血条血量
        return CreateChangeBloodHudAction(rootEvt, param.actorId, param.originHp, param.maxHp, param.hurtVal, param.absorbHP);
    }

    /// <summary>
    /// 改变头顶上血条的显示
    /// </summary>
    /// <returns>最终多少</returns>
    public int CreateChangeBloodHudAction(Event rootEvt, int actorId, int originHp, int maxHp, int changeHp, int absorbHP)
    {
        //改变血量显示
        ChangeBloodAction changeBloodP0 = new ChangeBloodAction();

        changeBloodP0.actorId = actorId;
        //血条是否播放流光
        changeBloodP0.hasEffect = true;
        int endHp = originHp + changeHp;
        if (endHp < 0)
        {
            endHp = 0;
        }
        else if (endHp > maxHp)
        {
            endHp = maxHp;
        }
        changeBloodP0.percent = endHp / (float)maxHp;
        changeBloodP0.HPAbsorbPercent = absorbHP / ((float)maxHp);
        rootEvt.AddTriggeredAction(changeBloodP0);

        return endHp;
    }

    /// <summary>
    /// 改变走字
    /// </summary>
    /// <returns>走字后的怒气数量</returns>
    public static int CreateChangeAngerHudActionTree1(Dictionary<uint, UnitEX> dic, Event rootEvt, int actorId, int originAnger, int changeAnger, int maxAnger, InOutParamEndEvent inOutParamEndEvt = null)
    {
        // Debug logging only for actor ids up to 10, and only when BattleHudSys.BattleDebugSign is
        // on.
        if (actorId <= 10 && BattleHudSys.BattleDebugSign)
        {
            Debug.Log(string.Format("回复怒气rootEvt = {0}//actorId = {1}//originAnger = {2}//changeAnger = {3}//maxAnger = {4}", rootEvt.Id, actorId, originAnger, changeAnger, maxAnger));
        }
        UnitEX unitEX = dic[(uint)actorId];

        ChangeAngerAction changeAngerP0 = new ChangeAngerAction();
        changeAngerP0.actorId = actorId;
        changeAngerP0.unitEx = unitEX;
        // The clamp uses unitEX.maxAnger, while the fraction divides by the maxAnger argument. For
        // example, 900 + 300 with unit max 1000 clamps to 1000, and with argument 1000 the
        // fraction is 1.0.
        int endAnger = originAnger + changeAnger;
        if (endAnger < 0)
        {
            endAnger = 0;
        }
        else if (endAnger > unitEX.maxAnger)
        {
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.LogWarning(string.Format("{0} / {1}", endAnger, unitEX.maxAnger));
            }
            endAnger = unitEX.maxAnger;
        }
        changeAngerP0.angerCount = endAnger;
        changeAngerP0.angerPercent = endAnger / (float)maxAnger;
        // The ready effect shows once the clamped anger reaches minAngerForAngerSkill.
        changeAngerP0.showAngerSkillReadyEffect = endAnger < unitEX.minAngerForAngerSkill ? false : true;
        changeAngerP0.effect = true;
        rootEvt.AddTriggeredAction(changeAngerP0);

        // The same action is also triggered from anotherParentEvt. Its end event is written back
        // so the caller can chain after it.
        if (inOutParamEndEvt != null)
        {
            inOutParamEndEvt.anotherParentEvt.AddTriggeredAction(changeAngerP0);
            inOutParamEndEvt.endEvt = changeAngerP0.GetEndEvent();
        }

        return endAnger;
    }

    /// <summary>
    /// Before the usual clamp, anger above 1000 is carried over per actor in BattleAtk.Doanger and
    /// added back to the next negative change. For example, 900 + 300 stores 200. A later change of
    /// -500 becomes -300 and resets the store to 0.
    /// </summary>
    public int CreateChangeAngerHudActionTree(Event rootEvt, int actorId, int originAnger, int changeAnger, int maxAnger, InOutParamEndEvent inOutParamEndEvt = null)
    {

        // The excess adds to any amount already stored for this actor.
        if (originAnger + changeAnger > 1000)
        {
            if (!BattleAtk.Doanger.ContainsKey(actorId))
            {
                BattleAtk.Doanger[actorId] = 0;
            }
            BattleAtk.Doanger[actorId] += originAnger + changeAnger - 1000;
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("累计上次怒气" + BattleAtk.Doanger[actorId]);
            }
        }
        else if (BattleAtk.Doanger.ContainsKey(actorId) && changeAnger < 0)
        {
            changeAnger += BattleAtk.Doanger[actorId];
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("消耗上次怒气" + BattleAtk.Doanger[actorId]);
            }
            BattleAtk.Doanger[actorId] = 0;
        }

        if (actorId <= 10 && BattleHudSys.BattleDebugSign)
        {
            Debug.Log(string.Format("回复怒气rootEvt = {0}//actorId = {1}//originAnger = {2}//changeAnger = {3}//maxAnger = {4}", rootEvt.Id, actorId, originAnger, changeAnger, maxAnger));
        }
        // The lookup comes after the Doanger update, so an unknown id throws only after the store
        // has already changed.
        UnitEX unitEX = GetUnitByID((uint)actorId);

        ChangeAngerAction changeAngerP0 = new ChangeAngerAction();
        changeAngerP0.actorId = actorId;
        changeAngerP0.unitEx = unitEX;
        // From here the steps match CreateChangeAngerHudActionTree1, using the adjusted
        // changeAnger.
        int endAnger = originAnger + changeAnger;
        if (endAnger < 0)
        {
            endAnger = 0;
        }
        else if (endAnger > unitEX.maxAnger)
        {
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.LogWarning(string.Format("{0} / {1}", endAnger, unitEX.maxAnger));
            }
            endAnger = unitEX.maxAnger;
        }
        changeAngerP0.angerCount = endAnger;
        changeAngerP0.angerPercent = endAnger / (float)maxAnger;
        changeAngerP0.showAngerSkillReadyEffect = endAnger < unitEX.minAngerForAngerSkill ? false : true;
        changeAngerP0.effect = true;
        rootEvt.AddTriggeredAction(changeAngerP0);

        if (inOutParamEndEvt != null)
        {
            inOutParamEndEvt.anotherParentEvt.AddTriggeredAction(changeAngerP0);
            inOutParamEndEvt.endEvt = changeAngerP0.GetEndEvent();
        }

        return endAnger;
    }

    /// <summary>
    /// 每次循环里只有一个特效生成
    /// </summary>
    public EffectEvtGrp CreateSceneHittingEffectActionTree(Event rootEvt, string actorEffectId, Camp destCamp, int oneDestActorId, out float endTime)
    {
        ActorEffectCfg cfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);

        ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = cfg.subEffectInfoArr;

        EmptyAction emptyAction = new EmptyAction();
        // emptyAction is also triggered from rootEvt directly, so endEvt is usable even when no
        // sub-effect matches.
        rootEvt.AddTriggeredAction(emptyAction);

        endTime = 0f;

        EffectAction effectAction;
        float endEventTime;

        float maxBeginToFinishTime = 0f;//fly word的结束，最大开始时间到结束时间的值
        float tmpBegin2FinishTime;

        bool hasAnyFinishTime = false;

        foreach (ActorEffectCfg.SubEffectInfo e in subEffectInfoArr)
        {
            if (e.effectStartConfig.isFixedScenePositionMode)
            {
                //创建特效动作
                effectAction = new EffectAction();
                effectAction.effectId = e.subEffectAssetId;
                effectAction.battleEffectInfo.destCamp = destCamp;
                effectAction.battleEffectInfo.destActorId = oneDestActorId;
                effectAction.battleEffectInfo.effectStartCfg = e.effectStartConfig;
                effectAction.battleEffectInfo.effectDestCfg = e.effectDestConfig;
                rootEvt.AddTriggeredAction(effectAction, e.effectStartConfig.triggerTime, true);
                effectAction.GetEndEvent().AddTriggeredAction(emptyAction);

                // Measured from rootEvt, since triggerTime is the start delay of this sub-effect.
                endEventTime = e.effectStartConfig.triggerTime + e.effectStartConfig.endEventTime;
                if (endEventTime > endTime)
                {//特效的结束时机，它和特效的最大值取得
                    endTime = endEventTime;
                }
                //fly word相关：配置中是否有大于0的值
                if (!hasAnyFinishTime && e.effectStartConfig.finishTime > 0.0001f)
                {
                    hasAnyFinishTime = true;
                }
                tmpBegin2FinishTime = e.effectStartConfig.triggerTime + e.effectStartConfig.finishTime;
                if (maxBeginToFinishTime < tmpBegin2FinishTime)
                {
                    maxBeginToFinishTime = tmpBegin2FinishTime;
                }
            }
        }

        EffectEvtGrp result = new EffectEvtGrp();
        // finishEvt is a delay of the largest triggerTime + finishTime, created only if some
        // finishTime exceeds 0.0001. Otherwise it is null and callers must check it. Once one
        // sub-effect qualifies, the others count too: 0.3+0.4 and 0.5+0 give a 0.7 s delay.
        if (hasAnyFinishTime && maxBeginToFinishTime > 0.0001f)
        {
            DelayAction delayAction = new DelayAction(maxBeginToFinishTime);
            rootEvt.AddTriggeredAction(delayAction);
            result.finishEvt = delayAction.GetEndEvent();
        }
        else
        {
            result.finishEvt = null;
        }
        result.endEvt = emptyAction.GetEndEvent();
        return result;
    }

    /// <param name="onlyRunOneInOneActor"> 每次循环里是否只有一个特效生成</param>
    public static EffectEvtGrp CreateActorEffectActionTree(Event rootEvt, string actorEffectId, int actorId, int destActorId = 0, bool onlyRunOneInOneActor = false)
    {
        //播放该特效的音效
        PlayEffectSoundAction playEffectSoundAction = new PlayEffectSoundAction();
        playEffectSoundAction.bigEffectId = actorEffectId;
        rootEvt.AddTriggeredAction(playEffectSoundAction);

        ActorEffectCfg cfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);

        ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = cfg.subEffectInfoArr;

        EmptyAction emptyAction = new EmptyAction();
        rootEvt.AddTriggeredAction(emptyAction);

        EffectAction effectAction;

        float maxBeginToFinishTime = 0f;//fly word的结束，最大开始时间到结束时间的值
        float tmpBegin2FinishTime;
        bool hasAnyFinishTime = false;

        foreach (ActorEffectCfg.SubEffectInfo e in subEffectInfoArr)
        {
            if (!e.effectStartConfig.isFixedScenePositionMode)
            {
                //创建特效动作
                effectAction = new EffectAction();
                effectAction.effectId = e.subEffectAssetId;
                effectAction.battleEffectInfo.onlyRunOneInOneActor = onlyRunOneInOneActor;
                effectAction.battleEffectInfo.actorId = actorId;
                effectAction.battleEffectInfo.destActorId = destActorId;
                effectAction.battleEffectInfo.effectStartCfg = e.effectStartConfig;
                effectAction.battleEffectInfo.effectDestCfg = e.effectDestConfig;
                rootEvt.AddTriggeredAction(effectAction, e.effectStartConfig.triggerTime, true);
                effectAction.GetEndEvent().AddTriggeredAction(emptyAction);

                //fly word相关：配置中是否有大于0的值
                if (!hasAnyFinishTime && e.effectStartConfig.finishTime > 0.0001f)
                {
                    hasAnyFinishTime = true;
                }
                tmpBegin2FinishTime = e.effectStartConfig.triggerTime + e.effectStartConfig.finishTime;
                if (maxBeginToFinishTime < tmpBegin2FinishTime)
                {
                    maxBeginToFinishTime = tmpBegin2FinishTime;
                }
            }
        }

        EffectEvtGrp result = new EffectEvtGrp();
        if (hasAnyFinishTime && maxBeginToFinishTime > 0.0001f)
        {
            DelayAction delayAction = new DelayAction(maxBeginToFinishTime);
            rootEvt.AddTriggeredAction(delayAction);
            result.finishEvt = delayAction.GetEndEvent();
        }
        else
        {
            result.finishEvt = null;
        }
        result.endEvt = emptyAction.GetEndEvent();
        return result;
    }

    /// <summary>
    /// Adds a stop action for every sub-effect, whatever its position mode, all triggered from
    /// rootEvt. It returns rootEvt itself, so nothing after it waits for the stops.
    /// </summary>
    public static Event CreateStopActorEffectActionTree(Event rootEvt, int actorId, string actorEffectId)
    {
        ActorEffectCfg cfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);

        ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = cfg.subEffectInfoArr;

        StopEffectAction stopEffectAction;
        foreach (ActorEffectCfg.SubEffectInfo e in subEffectInfoArr)
        {
            stopEffectAction = new StopEffectAction();
            stopEffectAction.actorId = actorId;
            stopEffectAction.effectId = e.subEffectAssetId;
            rootEvt.AddTriggeredAction(stopEffectAction);
        }
        return rootEvt;
    }

    /// <summary>
    /// Reported by CreateBuffChangeActionTree from the buff's BigType and SmallType. Unchange means
    /// no buff in the list matched.
    /// </summary>
    public enum DizzyStatus
    {
        attachDizzy,
        Unchange,
        dettachDizzy,
        attachGuard,
        dettachGuard
    }

    /// <summary>
    /// 实现被技能	增加、删除Buff
    /// </summary>
    public Event CreateBuffChangeActionTree(Event rootEvt, int actorId, List<BuffChange> buffChangeArr, out DizzyStatus dizzyStatus)
    {
        // Overwritten by every matching buff, so the last one in the list wins. Attaching dizzy
        // and then detaching it in one list reports dettachDizzy.
        dizzyStatus = DizzyStatus.Unchange;

        EmptyAction emptyActionP0;//保护所有的buff与效果执行完成
        EmptyAction emptyActionP1;

        emptyActionP0 = new EmptyAction();

        emptyActionP1 = new EmptyAction();
        rootEvt.AddTriggeredAction(emptyActionP1);
        emptyActionP1.GetEndEvent().AddTriggeredAction(emptyActionP0);

        uint buffId;
        SkillElement buffElemData;

        Event endEvtP1;
        // Each fly word is rooted on the previous one's end event, so several buff names pop up in
        // sequence instead of at once.
        Event tmpEvt = rootEvt;
        SgnBeforeZero sgnBeforeZeroP1;
        bool showPercentP1;
        int changeValP1;
        UnitEX unit = GetUnitByID((uint)actorId);
        // One key instance is reused, with both fields overwritten before each lookup.
        BattleGlobal.SkillElemBigSmallType key = new BattleGlobal.SkillElemBigSmallType();
        BattleGlobal.ForbidSkillInfo info;
        Event buffIconEvt;
        AttachHPAbsorbAction absorbAction;
        foreach (BuffChange buffChange in buffChangeArr)
        {
            if (buffChange.type == BuffChange.eType.attach)
            {
                //添加Buff
                BattleTipsMgr.Instance.AddBuff((uint)actorId, buffChange.attach.buff);
                buffId = buffChange.attach.buff;
                buffElemData = DBStore.instance.getSkillElement((int)buffId);
                //播放效果
                if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[buffElemData.ActionEffect]))
                {
                    endEvtP1 = CreateActorEffectActionTree(rootEvt, buffElemData.ActionEffect, actorId, 0).endEvt;
                    endEvtP1.AddTriggeredAction(emptyActionP1);
                    BattlePlayer.RecordEffectAssetId(buffElemData.ActionEffect);
                }

                if (buffChange.attach.change == null)
                {
                    changeValP1 = 0;
                }
                else
                {
                    changeValP1 = buffChange.attach.change.value;
                }

                //播放飘字
                if (!string.IsNullOrEmpty(buffElemData.BuffName))
                {
                    if (buffChange.attach.change == null)
                    {
                        showPercentP1 = false;
                        sgnBeforeZeroP1 = SgnBeforeZero.None;
                    }
                    else
                    {
                        // A percent sign is shown when the changed prop is listed in
                        // propTypeThatShowPercentDic. The sign before zero follows the change's
                        // hurt flag.
                        if (BattleGlobal.propTypeThatShowPercentDic.ContainsKey(buffChange.attach.change.prop))
                        {
                            showPercentP1 = true;
                        }
                        else
                        {
                            showPercentP1 = false;
                        }
                        if (buffChange.attach.change.hurt)
                        {
                            sgnBeforeZeroP1 = SgnBeforeZero.Negetive;
                        }
                        else
                        {
                            sgnBeforeZeroP1 = SgnBeforeZero.Positive;
                        }
                    }

                    tmpEvt = CreateFlyWordAction(tmpEvt,
                        actorId,
                        buffElemData.BuffName,
                        changeValP1,
                        true,
                        sgnBeforeZeroP1,
                        buffElemData.FlySyle.ToString(),
                        true,
                        actorId,
                        buffElemData.FlyOrder,
                        FlyWorldGradientType.Buff,
                        showPercentP1,
                        0f);
                }

                // Icons and absorb-bar updates for attached buffs hang on emptyActionP1's end.
                buffIconEvt = emptyActionP1.GetEndEvent();

                //播放buff循环特效
                if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[buffElemData.BuffEffect]))
                {
                    // The recorded id is what CreateActorDieActionTree later passes to
                    // RemoveAllForeverActorEffectAction, and the detach path removes it again. The
                    // effect is built with onlyRunOneInOneActor set.
                    ForeverActorEffectIdRecorder.Instance.Record(actorId, buffElemData.BuffEffect);
                    endEvtP1 = CreateActorEffectActionTree(emptyActionP1.GetEndEvent(), buffElemData.BuffEffect, actorId, 0, true).endEvt;
                    endEvtP1.AddTriggeredAction(emptyActionP0);
                    BattlePlayer.RecordEffectAssetId(buffElemData.BuffEffect);
                }

                //播放Buff Icon
                if (!string.IsNullOrEmpty(buffElemData.BuffIcon))
                {
                    SetBuffIconActiveAction setBuffIconActiveActionP0 = new SetBuffIconActiveAction();
                    setBuffIconActiveActionP0.actorId = actorId;
                    setBuffIconActiveActionP0.iconId = buffElemData.BuffIcon;
                    setBuffIconActiveActionP0.active = true;
                    buffIconEvt.AddTriggeredAction(setBuffIconActiveActionP0);
                }

                // Only Hero or Npc units on the self side can have their skill forbidden, when the
                // element's big/small type pair is a key in skillElemThatForbidMainActorSkillDic.
                // The detach path clears it with the same lookup.
                if (unit.unitType == UnitEX.UnitType.Hero || unit.unitType == UnitEX.UnitType.Npc)
                {
                    if (unit.isSelf)
                    {
                        key.bigType = buffElemData.BigType;
                        key.smallType = buffElemData.SmallType;
                        if (BattleGlobal.skillElemThatForbidMainActorSkillDic.TryGetValue(key, out info))
                        {
                            HeroSkillMgr.Instance.SetForbid(unit.uid, true);
                        }
                    }
                }
                if (buffElemData.BigType == 2 && buffElemData.SmallType == 1)
                {
                    dizzyStatus = DizzyStatus.attachDizzy;
                }
                else if (buffElemData.BigType == 2 && buffElemData.SmallType == 17)
                {
                    dizzyStatus = DizzyStatus.attachGuard;
                }

                if (buffChange.attach.change != null)
                {
                    // For props 84, 85 and 86, the change value replaces unit.absorbHP at build
                    // time, and the bar's absorb part is set to absorbHP / hpMax. For example, 300
                    // / 1500 gives 0.2.
                    if (buffChange.attach.change.prop == 84 || buffChange.attach.change.prop == 85 || buffChange.attach.change.prop == 86)
                    {
                        unit.absorbHP = buffChange.attach.change.value;
                        absorbAction = new AttachHPAbsorbAction();
                        absorbAction.mActorID = actorId;
                        absorbAction.mPercent = (float)unit.absorbHP / (float)unit.hpMax;
                        buffIconEvt.AddTriggeredAction(absorbAction);
                    }
                }
            }
            else if (buffChange.type == BuffChange.eType.detach)
            {
                //删除buff
                BattleTipsMgr.Instance.AddBuff((uint)actorId, buffChange.detach.elem);
                buffId = buffChange.detach.elem;
                buffElemData = DBStore.instance.getSkillElement((int)buffId);

                //播放飘字
                if (!string.IsNullOrEmpty(buffElemData.BuffName))
                {
                    tmpEvt = CreateFlyWordAction(tmpEvt,
                        actorId,
                        buffElemData.BuffName,
                        0,
                        false,
                        SgnBeforeZero.None,
                        buffElemData.FlySyle.ToString(),
                        true,
                        actorId,
                        buffElemData.FlyOrder,
                        FlyWorldGradientType.Buff,
                        false,
                        0f);
                }
                //播放Buff Icon
                foreach (uint id in buffChange.detach.buffs)
                {
                    buffElemData = DBStore.instance.getSkillElement((int)id);

                    // The loop effect is stopped directly from rootEvt, and its id is dropped from
                    // the forever-effect record so death cleanup no longer sees it.
                    if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[buffElemData.BuffEffect]))
                    {
                        ForeverActorEffectIdRecorder.Instance.Remove(actorId, buffElemData.BuffEffect);
                        CreateStopActorEffectActionTree(rootEvt, actorId, buffElemData.BuffEffect);
                    }
                    if (!string.IsNullOrEmpty(buffElemData.BuffIcon))
                    {
                        SetBuffIconActiveAction setBuffIconActiveActionP0 = new SetBuffIconActiveAction();
                        setBuffIconActiveActionP0.actorId = actorId;
                        setBuffIconActiveActionP0.iconId = buffElemData.BuffIcon;
                        setBuffIconActiveActionP0.active = false;
                        rootEvt.AddTriggeredAction(setBuffIconActiveActionP0);
                    }
                    if (unit.unitType == UnitEX.UnitType.Hero || unit.unitType == UnitEX.UnitType.Npc)
                    {
                        if (unit.isSelf)
                        {
                            key.bigType = buffElemData.BigType;
                            key.smallType = buffElemData.SmallType;
                            if (BattleGlobal.skillElemThatForbidMainActorSkillDic.TryGetValue(key, out info))
                            {
                                HeroSkillMgr.Instance.SetForbid(unit.uid, false);
                            }
                        }
                    }
                    if (buffElemData.BigType == 2 && buffElemData.SmallType == 1)
                    {
                        dizzyStatus = DizzyStatus.dettachDizzy;
                    }
                    else if (buffElemData.BigType == 2 && buffElemData.SmallType == 17)
                    {
                        dizzyStatus = DizzyStatus.dettachGuard;
                    }
                }

                // Reads the attach part of the change: when it carries prop 84, 85 or 86, absorbHP
                // is zeroed and the bar's absorb part is cleared from rootEvt.
                if (buffChange.attach != null && buffChange.attach.change != null)
                {
                    if (buffChange.attach.change.prop == 84 || buffChange.attach.change.prop == 85 || buffChange.attach.change.prop == 86)
                    {
                        unit.absorbHP = 0;
                        absorbAction = new AttachHPAbsorbAction();
                        absorbAction.mActorID = actorId;
                        absorbAction.mPercent = 0;
                        rootEvt.AddTriggeredAction(absorbAction);
                    }
                }
            }
        }
        // If no fly word was made, tmpEvt is still rootEvt, so rootEvt triggers emptyActionP0
        // directly as well.
        tmpEvt.AddTriggeredAction(emptyActionP0);

        return emptyActionP0.GetEndEvent();
    }

    /// <summary>
    /// Splits assetInfoString on '-'. With two or more parts, the first is the word id and the
    /// second the figure prefix; any further parts are ignored, and a ShowFigureAction starts
    /// straight from rootEvt. With no '-', the whole string becomes the text id of a
    /// ShowSpecialTextAction. That form ignores changeVal, the sign, percent and gradient.
    /// </summary>
    public static Event CreateFlyWordAction1(Event rootEvt, int actorId, string assetInfoString, int changeVal, bool showSgnBeforeFigure, SgnBeforeZero sgnBeforeZero, string flyWordStyle, bool isQueuedShow, int queueId, int queuePriority, FlyWorldGradientType gradientColorType, bool showPercent = false)
    {
        string[] strs = assetInfoString.Split('-');
        if (strs.Length > 1)
        {
            string wordId = strs[0];
            string figurePrefix = strs[1];
            ShowFigureAction showFig = new ShowFigureAction();
            showFig.actorId = actorId;
            showFig.figure = changeVal;
            showFig.showSgn = showSgnBeforeFigure;
            showFig.sgnBeforeZero = sgnBeforeZero;
            showFig.showPercent = showPercent;
            showFig.figurePrefix = figurePrefix;
            showFig.flyWordStyle = flyWordStyle;
            showFig.isForever = false;
            showFig.isQueuedShow = isQueuedShow;
            showFig.queuePriority = queuePriority;
            showFig.queueId = queueId;
            showFig.gradientColorType = gradientColorType;
            int len = wordId.Length;
            // A word id longer than two characters that ends in "_d" or "_u" gets post word "Down"
            // or "Up". So "atk_u-Buff" shows preWordId "atk_u", prefix "Buff" and post word "Up",
            // while the two-character id "_d" gets none.
            if (wordId.Length > 2 && wordId[len - 2] == '_')
            {
                if (wordId[len - 1] == 'd' || wordId[len - 1] == 'u')
                {
                    if (wordId[len - 1] == 'd')
                    {
                        showFig.postWordId = "Down";
                    }
                    else
                    {
                        showFig.postWordId = "Up";
                    }
                    showFig.preWordId = wordId;
                    rootEvt.AddTriggeredAction(showFig);
                    return showFig.GetEndEvent();
                }
            }
            showFig.postWordId = string.Empty;
            showFig.preWordId = wordId;
            rootEvt.AddTriggeredAction(showFig);
            return showFig.GetEndEvent();
        }
        else
        {
            string textId = strs[0];
            ShowSpecialTextAction showText = new ShowSpecialTextAction();
            showText.actorId = actorId;
            showText.flyWordStyle = flyWordStyle;
            showText.isForever = false;
            showText.textId = textId;
            showText.isQueuedShow = isQueuedShow;
            showText.queuePriority = queuePriority;
            showText.queueId = queueId;
            rootEvt.AddTriggeredAction(showText);
            return showText.GetEndEvent();
        }
    }

    /// <summary>
    /// Same as CreateFlyWordAction1, except that the figure form starts delay seconds after rootEvt.
    /// The special-text form ignores delay.
    /// </summary>
    public Event CreateFlyWordAction(Event rootEvt, int actorId, string assetInfoString, int changeVal, bool showSgnBeforeFigure, SgnBeforeZero sgnBeforeZero, string flyWordStyle, bool isQueuedShow, int queueId, int queuePriority, FlyWorldGradientType gradientColorType, bool showPercent = false,float delay = 0)
    {
        // Parsing matches CreateFlyWordAction1. Only the ShowFigureAction branches below pass
        // delay.
        string[] strs = assetInfoString.Split('-');
        if (strs.Length > 1)
        {
            string wordId = strs[0];
            string figurePrefix = strs[1];
            ShowFigureAction showFig = new ShowFigureAction();
            showFig.actorId = actorId;
            showFig.figure = changeVal;
            showFig.showSgn = showSgnBeforeFigure;
            showFig.sgnBeforeZero = sgnBeforeZero;
            showFig.showPercent = showPercent;
            showFig.figurePrefix = figurePrefix;
            showFig.flyWordStyle = flyWordStyle;
            showFig.isForever = false;
            showFig.isQueuedShow = isQueuedShow;
            showFig.queuePriority = queuePriority;
            showFig.queueId = queueId;
            showFig.gradientColorType = gradientColorType;
            int len = wordId.Length;
            if (wordId.Length > 2 && wordId[len - 2] == '_')
            {
                if (wordId[len - 1] == 'd' || wordId[len - 1] == 'u')
                {
                    if (wordId[len - 1] == 'd')
                    {
                        showFig.postWordId = "Down";
                    }
                    else
                    {
                        showFig.postWordId = "Up";
                    }
                    showFig.preWordId = wordId;
                    rootEvt.AddTriggeredAction(showFig, delay, true);
                    return showFig.GetEndEvent();
                }
            }
            showFig.postWordId = string.Empty;
            showFig.preWordId = wordId;
            rootEvt.AddTriggeredAction(showFig, delay, true);
            return showFig.GetEndEvent();
        }
        else
        {
            string textId = strs[0];
            ShowSpecialTextAction showText = new ShowSpecialTextAction();
            showText.actorId = actorId;
            showText.flyWordStyle = flyWordStyle;
            showText.isForever = false;
            showText.textId = textId;
            showText.isQueuedShow = isQueuedShow;
            showText.queuePriority = queuePriority;
            showText.queueId = queueId;
            rootEvt.AddTriggeredAction(showText);
            return showText.GetEndEvent();
        }
    }

    /// <summary>
    /// A null dieAnimAc gets a new Die animation started from rootEvt. A supplied one is not added
    /// here, so the caller must already have scheduled it. Cleanup of effects and icons, the die
    /// status and the death UI all start with the animation. The returned event depends on
    /// hasDeadBody.
    /// </summary>
    public Event CreateActorDieActionTree(Event rootEvt, int actorId, UnLoopAnimAction dieAnimAc, float removeActorDelayTimeAfterPlayDieAnim)
    {
        UnitEX unitEx = GetUnitByID((uint)actorId);

        if (dieAnimAc == null)
        {
            //死亡动作
            dieAnimAc = new UnLoopAnimAction();
            dieAnimAc.actorId = actorId;
            dieAnimAc.anim = "Die";
            dieAnimAc.isCross = false;
            rootEvt.AddTriggeredAction(dieAnimAc);
        }

        //删除身上的不朽特效和型
        RemoveAllForeverActorEffectAction removeAllForeverActorEffectAction = new RemoveAllForeverActorEffectAction();
        removeAllForeverActorEffectAction.actorId = actorId;
        // The list comes from the ids that CreateBuffChangeActionTree recorded, fetched while the
        // tree is built.
        removeAllForeverActorEffectAction.actorEffectList = ForeverActorEffectIdRecorder.Instance.GetActorEffectIdList(actorId);
        dieAnimAc.GetStartEvent().AddTriggeredAction(removeAllForeverActorEffectAction);

        //删除头上的buff icon
        ClearBuffIconAction clearBuffIconAction = new ClearBuffIconAction();
        clearBuffIconAction.actorId = actorId;
        dieAnimAc.GetStartEvent().AddTriggeredAction(clearBuffIconAction);

        //将状态改变为死亡具体参考方法二.2
        ChangeActorToDieStatusAction changeActorToDieStatusAction = new ChangeActorToDieStatusAction();
        changeActorToDieStatusAction.actorId = actorId;
        dieAnimAc.GetStartEvent().AddTriggeredAction(changeActorToDieStatusAction);

        //播放死亡UI
        HeathStatusUI heathStatusUI = new HeathStatusUI(unitEx, true);
        dieAnimAc.GetStartEvent().AddTriggeredAction(heathStatusUI);

        // The remain counters drop at build time. Call IsWillPlayKillSlowEffect for this unit
        // before this method, or it sees the lowered count.
        if (unitEx.isSelf)
        {
            BattleGlobal.selfRemainCount--;
        }
        else
        {
            if (BattleGlobal.curReportIdx == BattleGlobal.reportCount - 1)
            {
                BattleGlobal.enemyRemainCountInLastReport--;
            }
        }

        //该unit是否对应模型(unit和model是1:n关系)
        if (unitEx.hasDeadBody)
        {
            RemoveActorFromTeamAction removeActorFromTeamAction = new RemoveActorFromTeamAction();
            //死亡后是否覆盖，封装在删除角色中
            removeActorFromTeamAction.actorId = actorId;
            removeActorFromTeamAction.mustHide = false;
            dieAnimAc.GetEndEvent().AddTriggeredAction(removeActorFromTeamAction);
            // When the caller's root is not the animation's end event, rootEvt also triggers the
            // removal directly.
            if (rootEvt != dieAnimAc.GetEndEvent())
            {
                rootEvt.AddTriggeredAction(removeActorFromTeamAction);
            }

            ShakeCameraAction shakeCameraAction = new ShakeCameraAction();
            shakeCameraAction.GetEndEvent().AddTriggeredAction(removeActorFromTeamAction);
            shakeCameraAction.maxAmplitude = 0.4f;
            shakeCameraAction.cycleTime = 0.08f;
            shakeCameraAction.cycleCount = 4;
            dieAnimAc.GetStartEvent().AddTriggeredAction(shakeCameraAction);

            return removeActorFromTeamAction.GetEndEvent();
        }
        else
        {
            // Without a dead body, the DieEffect plays at the start of the animation. After the
            // animation ends, the actor fades to alpha 0 over
            // removeActorDelayTimeAfterPlayDieAnim, then it is removed, then its alpha is reset to
            // 1 with zero duration. The reset's end event is returned.
            CreateActorEffectActionTree(dieAnimAc.GetStartEvent(), "DieEffect", actorId, 0);

            //actor渐隐
            ChangeActorAlphaAction changeActorAlphaAction = new ChangeActorAlphaAction();
            changeActorAlphaAction.actorId = actorId;
            changeActorAlphaAction.destAlpha = 0;
            changeActorAlphaAction.timeSpan = removeActorDelayTimeAfterPlayDieAnim;
            dieAnimAc.GetEndEvent().AddTriggeredAction(changeActorAlphaAction);

            RemoveActorFromTeamAction removeActorFromTeamAction = new RemoveActorFromTeamAction();
            //死亡后是否覆盖，封装在删除角色中
            removeActorFromTeamAction.actorId = actorId;
            removeActorFromTeamAction.mustHide = false;
            changeActorAlphaAction.GetEndEvent().AddTriggeredAction(removeActorFromTeamAction);

            // As with the dead-body branch, a root other than the animation end also starts the
            // fade directly.
            if (rootEvt != dieAnimAc.GetEndEvent())
            {
                rootEvt.AddTriggeredAction(changeActorAlphaAction);
            }

            //还原alpha

            changeActorAlphaAction = new ChangeActorAlphaAction();
            changeActorAlphaAction.actorId = actorId;
            changeActorAlphaAction.destAlpha = 1;
            changeActorAlphaAction.timeSpan = 0;
            removeActorFromTeamAction.GetEndEvent().AddTriggeredAction(changeActorAlphaAction);


            ShakeCameraAction shakeCameraAction = new ShakeCameraAction();
            shakeCameraAction.GetEndEvent().AddTriggeredAction(removeActorFromTeamAction);
            shakeCameraAction.maxAmplitude = 0.4f;
            shakeCameraAction.cycleTime = 0.08f;
            shakeCameraAction.cycleCount = 4;
            dieAnimAc.GetStartEvent().AddTriggeredAction(shakeCameraAction);

            return changeActorAlphaAction.GetEndEvent();
        }
    }

    /// <summary>
    /// Throws UnityException naming the id when the unit is absent, so every builder that looks up
    /// a unit fails for an unknown actor.
    /// </summary>
    public UnitEX GetUnitByID(uint unitId)
    {
        UnitEX result;
        if (mUnitDic.TryGetValue(unitId, out result))
        {
            return result;
        }
        throw new UnityException(string.Format("unit id not found! unitId = {0}", unitId));
    }

    /// <summary>
    /// True when the dying unit is the last one left on its side. For self, that means
    /// selfRemainCount is 1. For an enemy, it only applies in the final report, when
    /// enemyRemainCountInLastReport is 1; earlier reports always give false.
    /// </summary>
    public bool IsWillPlayKillSlowEffect(UnitEX unitExThatWillDie)
    {
        if (unitExThatWillDie.isSelf)
        {
            if (BattleGlobal.selfRemainCount == 1)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (BattleGlobal.curReportIdx == BattleGlobal.reportCount - 1)
            {
                if (BattleGlobal.enemyRemainCountInLastReport == 1)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
