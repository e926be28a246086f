/*
 * Builds the event and action tree for one turn by adding actions as triggered actions of events.
 * Each attack hangs off the event where the previous attack's post stage ended, so attacks are
 * played in sequence. EmptyActions hooked to several events serve as the points where parallel
 * branches meet. Building the guard tree also changes the guarder's pos and guard flags on the
 * UnitEX data at once, before any movement plays.
 */
using SanGuo.Battle;

namespace Battle
{
    /**
     * 整个攻击过程
     */
    public class WholeAtkStage
    {
        public WholeAtkStage()
        {
        }

        /// <summary>
        /// Plays the attacks of the turn one after another, BattleAction.DELAY_TIME apart. For
        /// each: guarders step in front of the units they guard, the attack plays, the attacker
        /// goes back to its spot once its attack animation is over, and the guards, brave glow and
        /// close-up are undone when both are done. The returned event ends the last attack.
        /// </summary>
        public Event GenerateActionTree(Event rootEvt, WholeAttackInfo wholeAtkInfo)
        {
            Event evt = rootEvt;
            for (int i = 0; i < wholeAtkInfo.atkInfoList.Count; ++i)
            {
                AttackInfo atkInfo = wholeAtkInfo.atkInfoList[i];
                // The first attack starts straight from rootEvt. Each later one first waits
                // BattleAction.DELAY_TIME after the previous post stage.
                if (i > 0)
                {
                    DelayAction delayAc = new DelayAction(BattleAction.DELAY_TIME);
                    evt.AddTriggeredAction(delayAc);
                    evt = delayAc.GetEndEvent();
                }

                // When the attack has guards, the attack stage hangs off the event that ends the
                // guard setup instead of evt.
                evt = CreateGuardActionTree(evt, atkInfo);

                AtkStage atkStage = new AtkStage();
                Event atkEndEvt = atkStage.GenerateActionTree(evt, atkInfo);

                MoveBackStage moveBackStage = new MoveBackStage();
                // Moving back is triggered by the end of the attack animation rather than by
                // atkEndEvt, so the attacker can head back before the attack stage has fully
                // ended.
                Event moveBackEndEvt = moveBackStage.GenerateActionTree(atkStage.GetAtkAnimEndEvt(), atkInfo);

                EmptyAction bothEndAc = new EmptyAction();
                atkEndEvt.AddTriggeredAction(bothEndAc);
                moveBackEndEvt.AddTriggeredAction(bothEndAc);

                PostAllCounterAtksStage postStage = new PostAllCounterAtksStage();
                evt = postStage.GenerateActionTree(bothEndAc.GetEndEvent(), atkInfo);
            }
            // An empty atkInfoList runs no loop and returns rootEvt unchanged.
            return evt;
        }

        /// <summary>
        /// Each guarder leaves its spot for the front of the spot of the unit it guards, which
        /// steps back behind it, and takes its guard pose. The guarder holds the guarded spot until
        /// PostAllCounterAtksStage sends both back.
        /// </summary>
        private Event CreateGuardActionTree(Event rootEvt, AttackInfo atkInfo)
        {
            if (atkInfo.atk.guards.Count == 0)
            {
                return rootEvt;
            }
            // allGuardedAc is hooked to each unit's step-back end and to each guard pose start,
            // and the attack waits on its end event.
            EmptyAction allGuardedAc = new EmptyAction();
            rootEvt.AddTriggeredAction(allGuardedAc);
            foreach (Guard guard in atkInfo.atk.guards)
            {
                UnitEX unit = atkInfo.battleAction.GetUnitByID(guard.unit);
                UnitEX guarder = atkInfo.battleAction.GetUnitByID(guard.guarder);
                // A dead guarder is skipped, so its guarded unit keeps its spot and gets no
                // step-back move.
                if (guarder.isDead)
                {
                    continue;
                }
                // Both moves use the guarded unit's camp and spot index. The unit goes behind the
                // spot without turning, and the guarder goes to the front after turning.
                Camp camp = unit.isSelf ? Camp.Self : Camp.Enemy;

                MoveActorToSpotAction moveUnitBack = new MoveActorToSpotAction();
                moveUnitBack.actorMovingToSpotInfo.moveActorId = (int)guard.unit;
                moveUnitBack.actorMovingToSpotInfo.changeDirBeforeMove = false;
                moveUnitBack.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
                moveUnitBack.actorMovingToSpotInfo.destSpotCamp = camp;
                moveUnitBack.actorMovingToSpotInfo.destSpotIdx = unit.pos;
                moveUnitBack.actorMovingToSpotInfo.isForAtk = false;
                moveUnitBack.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Behind;
                moveUnitBack.actorMovingToSpotInfo.useMoveSpeed = true;
                // Because useMoveSpeed is true, 15 is read as a speed and not as a duration.
                moveUnitBack.actorMovingToSpotInfo.moveSpeedOrMoveTime = 15;
                rootEvt.AddTriggeredAction(moveUnitBack);
                moveUnitBack.GetEndEvent().AddTriggeredAction(allGuardedAc);

                MoveActorToSpotAction moveGuarder = new MoveActorToSpotAction();
                moveGuarder.actorMovingToSpotInfo.moveActorId = (int)guard.guarder;
                moveGuarder.actorMovingToSpotInfo.changeDirBeforeMove = true;
                moveGuarder.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
                moveGuarder.actorMovingToSpotInfo.destSpotCamp = camp;
                moveGuarder.actorMovingToSpotInfo.destSpotIdx = unit.pos;
                moveGuarder.actorMovingToSpotInfo.isForAtk = false;
                moveGuarder.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Front;
                moveGuarder.actorMovingToSpotInfo.useMoveSpeed = true;
                moveGuarder.actorMovingToSpotInfo.moveSpeedOrMoveTime = 15;
                rootEvt.AddTriggeredAction(moveGuarder);

                UnLoopAnimAction runAc = new UnLoopAnimAction();
                runAc.actorId = (int)guard.guarder;
                runAc.anim = "Run";
                runAc.isCross = false;
                // The run animation starts with the guarder's move. When the move ends, the
                // guarder turns along the guarded camp's forward, and only then crossfades into
                // Guard over 0.05 s.
                moveGuarder.GetStartEvent().AddTriggeredAction(runAc);

                ChangeActorLookDirAction lookAc = new ChangeActorLookDirAction();
                lookAc.actorId = (int)guard.guarder;
                lookAc.changeActorDirMode = ChangeActorDirMode.UseCampForward;
                lookAc.campThatUsedItsForward = camp;
                lookAc.isInstant = true;
                moveGuarder.GetEndEvent().AddTriggeredAction(lookAc);

                UnLoopAnimAction guardAc = new UnLoopAnimAction();
                guardAc.actorId = (int)guard.guarder;
                guardAc.anim = "Guard";
                guardAc.isCross = true;
                guardAc.fadeLength = 0.05f;
                lookAc.GetEndEvent().AddTriggeredAction(guardAc);
                guardAc.GetStartEvent().AddTriggeredAction(allGuardedAc);

                // The guarder's old spot is saved before pos takes the guarded unit's spot, so the
                // guarder can later be sent back. These data changes happen while the tree is
                // built, not when the actions play.
                guarder.posBeforeGuardIfIsGuarder = guarder.pos;
                guarder.pos = unit.pos;
                guarder.isGuarder = true;
            }
            return allGuardedAc.GetEndEvent();
        }
    }
}
