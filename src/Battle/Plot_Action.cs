/*
 * Battle presentation steps: each class is an action that a battle script runs to drive the scene,
 * camera, HUD or sound. Every class except PlayPlotSoundAction derives from SceneAction, and
 * PlayPlotSoundAction derives from Action directly. An action whose IsImmediateEnd returns true
 * finishes once onDoAction returns. The others hand a callback to BattleSceneSys, BattleHudSys,
 * the battle camera, the resource manager or Timer, and that callback raises the end event with
 * NotifyActionEventHappen(GetEndEvent()). State shared across instances lives in the static
 * HudActorIdMgr id array, which the placing and removing actions keep in step with the blood HUDs,
 * and in the stored time scale that an entering camera-mode action saves and an exiting one
 * restores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//这个文件里的Action都是为了实现动画用的
namespace Battle {
	/// <summary>
	/// Plays a scene effect and ends only when the scene system reports that the effect has
	/// finished.
	/// </summary>
	public class EffectAction : SceneAction {		
		public string effectId;		
		public BattleEffectInfo battleEffectInfo = new BattleEffectInfo();		
		public EffectAction() {}
		/// <summary>
		/// This returns false because the end event comes from onEffectFinish, not from onDoAction
		/// returning.
		/// </summary>
		protected override bool IsImmediateEnd(){return false;}
		/// <summary>
		/// The effectId argument is ignored; any finish report for the delegate ends this action.
		/// </summary>
		public void onEffectFinish(string effectId) {
     		NotifyActionEventHappen(GetEndEvent());
		}
		/// <summary>
		/// Reads the effect's configured time events and moves each delayed event of this action to
		/// that event's offset from the start.
		/// </summary>
		protected override void AddTimeEvent(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			TimeEvent[] timeEventArr;
			// The array comes back through an out parameter and may be null when the effect has no
			// time events, in which case no delays are changed.
			battleSceneSys.GetEffectTimeEventArr(effectId, out timeEventArr);
			if(timeEventArr!=null){
				int len = timeEventArr.Length;
				for(int i = 0 ; i < len ; i ++)
				{
					//演出特效中，TimeEvent只有结束事件与开始事件差不多长的时候才有用。
					//因此我们在这里直接使用结束事件。对于委托，什么也不需要做。
					this.ChangeDelayActionTime(timeEventArr[i].eventId, timeEventArr[i].timeSinceStart);
				}
			}
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            // The delegate wraps onEffectFinish, so the end event fires whenever the scene system
            // invokes it after playback.
            battleSceneSys.PlayActorEffect(effectId, battleEffectInfo, new BattleSceneSys.EffectFinishDelegate(onEffectFinish));
		}
		protected override void onStop (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
		}
	}
	
	/// <summary>
	/// Ends the turn head on the scene at once; a null scene system makes it do nothing.
	/// </summary>
	public class EndTurnHeadAction : SceneAction {
		public EndTurnHeadAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			if(null != battleSceneSys){
				battleSceneSys.EndTurnHead();
			}
		}
	}
	/// <summary>
	/// Switches the battle camera into or out of its special mode behind a screen fade. onDoAction
	/// fades to dark, and the swap of HUD, camera, actor visibility and time scale happens in the
	/// fade callback while the screen is dark.
	/// </summary>
	public class EnterOrExitCameraSpecialModeAction : SceneAction {
		public bool enter = false;
		public int transparentMarkId;
		
		/// <summary>
		/// Filled through AddActorId with the attacker and every target; these actors stay visible
		/// while all others are hidden in special mode.
		/// </summary>
		List<int> mAttackerAndTargetActorIdList = new List<int>();
		/// <summary>
		/// Holds the id of the most recent AddActorId call with isAttacker true, and stays 0 if
		/// there was none.
		/// </summary>
		int mAttackerId = 0;
		
		/// <summary>
		/// These are stored in onDoAction because the fade callback receives only userData and
		/// still needs both systems.
		/// </summary>
		BattleSceneSys mBattleSceneSys;
		BattleHudSys mBattleHudSys;

		/// <summary>
		/// Static so that an exiting instance can restore the time scale saved by a different,
		/// entering instance. Only the enter branch writes it.
		/// </summary>
		static float msStoredTimeScale;
		
		/// <summary>
		/// Copies the settings and actor ids one by one, so the clone gets its own list. The stored
		/// systems are not copied; onDoAction sets them again.
		/// </summary>
		public EnterOrExitCameraSpecialModeAction Clone()
		{
			EnterOrExitCameraSpecialModeAction action = new EnterOrExitCameraSpecialModeAction();
			action.enter = enter;
			action.transparentMarkId = transparentMarkId;
			foreach(int i in mAttackerAndTargetActorIdList){
				action.mAttackerAndTargetActorIdList.Add(i);
			}
			action.mAttackerId = mAttackerId;
			return action;
		}

        //用于测试的
        static GameObject mTX_scene1_fight_001 = null;
		/// <summary>
		/// Example: AddActorId(5, true) then AddActorId(8, false) gives mAttackerId 5 and the list
		/// [5, 8]. Duplicate ids are not filtered out.
		/// </summary>
		public void AddActorId(int actorId, bool isAttacker)
		{
			if(isAttacker){
				mAttackerId = actorId;
			}
			mAttackerAndTargetActorIdList.Add(actorId);
		}
		
		public EnterOrExitCameraSpecialModeAction() {}
		protected override bool IsImmediateEnd(){return false;}
		
		/// <summary>
		/// Runs once the fade to dark completes, so the screen is black while the mode changes.
		/// </summary>
		void onFadeToDarkFinish(object userData){
            bool active = false;
			if(enter){
				// Current HUD and camera-control states are backed up before anything is hidden,
				// so the exit branch can restore them with RecoverActive and
				// RecoverCamRotAndZoomActive.
				mBattleHudSys.BackupActiveInfo();
				mBattleSceneSys.battleCamera.BackupCamRotAndZoomActive();
				
				mBattleHudSys.SetUIPanelVisible(true);
				mBattleHudSys.jumpBtn.SetActive(false);
				mBattleHudSys.speedBtn.SetActive(false);
				mBattleHudSys.roundCountUI.SetActive(false);
				mBattleHudSys.storyLineJumpBtn.SetActive(false);
				mBattleHudSys.autoSwitchBtn.SetActive(false);
				mBattleHudSys.mHeroSkillUI.SetActive(false);
                mBattleHudSys.pauseBtn.SetActive(false);
                mBattleHudSys.uiHandTip.SetActive(false);
				
				mBattleSceneSys.battleCamera.SetRotateActive(false);
				mBattleSceneSys.battleCamera.SetCamZoomActive(false);
				
				// Hides every actor except those in the list, and the special camera mode then
				// receives the same list.
				mBattleSceneSys.SetAllActiveVisibleExcept(false, mAttackerAndTargetActorIdList);
				mBattleSceneSys.EnterCameraSpecialMode(mAttackerId, mAttackerAndTargetActorIdList, transparentMarkId);
                active = false;

                // The current scale is saved before it is forced to 1. Example: at 2x battle
                // speed, 2 is stored and the special mode runs at 1.
                msStoredTimeScale = Time.timeScale;
                Time.timeScale = 1;

                //屏蔽时间停止
                BattleGlobal.AddActionFlagAllowed(100);
			}else{
				// Reverses the enter branch: restores the backed-up HUD and camera state, shows
				// all actors again, leaves the mode, puts back the saved time scale and removes
				// the flag that was added on enter.
				mBattleHudSys.RecoverActive();
				mBattleSceneSys.battleCamera.RecoverCamRotAndZoomActive();
				
				mBattleSceneSys.SetAllActiveVisibleExcept(true, mAttackerAndTargetActorIdList);
				mBattleSceneSys.ExitCameraSpecialMode(mAttackerId, mAttackerAndTargetActorIdList, transparentMarkId);	
                active = true;

                Time.timeScale = msStoredTimeScale;

                //归还时间停止
                BattleGlobal.RemoveActionFlagAllowed(100);
			}
            // Fades back from dark over 0.4 s. The third argument is the slot that
            // MakeCameraFadeAction fills with effectByTimeScale: false after entering and true
            // after exiting.
            mBattleHudSys.Fade(false, 0.4f, active, null);
			// The action ends as soon as the fade back starts, without waiting for it to complete.
			NotifyActionEventHappen(GetEndEvent());
		}		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			// Does something only when the camera's current mode differs from the requested one.
			// Example: enter is true and the camera is already in special mode, so the action ends
			// at once with no fade.
			if(battleSceneSys.battleCamera.isInSpecialMode != enter){
                // The fade's third argument follows enter: true when entering and false when
                // exiting.
                bool fadeEffect = false;
				if(enter){
                    fadeEffect = true;
				}else{//退出
                    fadeEffect = false;
				}
				
				mBattleSceneSys = battleSceneSys;
				mBattleHudSys = battleHudSys;
                // Fades to dark over 0.5 s; onFadeToDarkFinish continues the work and ends the
                // action.
                battleHudSys.Fade(true, 0.5f,fadeEffect, onFadeToDarkFinish);
			}else{
				NotifyActionEventHappen(GetEndEvent());
			}
		}
	}
	
	/// <summary>
	/// Makes an actor jump using the impulse stored in the attacker's animation time event for the
	/// given hit of a multi-hit attack.
	/// </summary>
	public class MakeActorJumpAction : SceneAction {
		public int atkActorId;
		public int jumpActorId;
		//谁的动画
		public string atkAnim;
		public int multiAtkHitIndex;

        public MakeActorJumpAction()
        {}
		protected override bool IsImmediateEnd(){return false;}		
		public void onActorJumpFinish() {
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			AtkTimeEvent[] atkTimeEventArr = battleSceneSys.GetActorAtkAnimTimeEventArr(atkActorId, atkAnim);
		// An index past the end of the time-event array is logged and ends the action, so the
		// indexing below is never reached.
		if(atkTimeEventArr.Length<=this.multiAtkHitIndex)
		{
			Debug.LogError(string.Format("Model = {0} , multiAtkHitIndex = {1}",battleSceneSys.GetActorName(atkActorId),this.multiAtkHitIndex));
			onActorJumpFinish();
			return;
		}
			float newAtkImpulse = atkTimeEventArr[multiAtkHitIndex].atkImpulse;
			// An impulse below 0.0001 means no jump, and the action ends immediately.
			if(newAtkImpulse < 0.0001f){
				onActorJumpFinish();
			}else{
				// Example: an impulse of 0.5 becomes 4.5 before being passed to Jump, and
				// onActorJumpFinish ends the action after the jump.
				newAtkImpulse *= 9f;
            		battleSceneSys.Jump(this.jumpActorId, newAtkImpulse, onActorJumpFinish);
	 		}
		}
	}
	/// <summary>
	/// Runs a screen fade with the given direction, duration and time-scale setting, and ends when
	/// the HUD reports that the fade is complete.
	/// </summary>
	public class MakeCameraFadeAction : SceneAction {
		public bool fadeToDark;
		public float fadeTime;
		public bool effectByTimeScale;

        public MakeCameraFadeAction()
        { }
		protected override bool IsImmediateEnd(){return false;}		
		public void onCamFadeFinish(object userData) {
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleHudSys.Fade(this.fadeToDark, this.fadeTime, this.effectByTimeScale, onCamFadeFinish);
		}
		
		protected override void onStop (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			// 对于这一类的类似Tween的工作，当脚本暂停时，要立刻Stop它！
			battleHudSys.StopFade();
		}
	}
	/// <summary>
	/// Turns each actor of one camp toward the camera's position on the ground and ends once every
	/// turn has reported completion.
	/// </summary>
	public class MakeTeamFaceCameraAction : SceneAction {
		public Camp camp;
		/// <summary>
		/// Used as a set of the actor ids whose turn is still pending; the value is always 0 and is
		/// never read.
		/// </summary>
		Dictionary<int, int> mActorThatIsChangingDic = new Dictionary<int, int>();
		
		public MakeTeamFaceCameraAction() {}
		protected override bool IsImmediateEnd(){return false;}		
		/// <summary>
		/// Removing an id that is not present does nothing. The end event fires only when the last
		/// pending turn reports in.
		/// </summary>
		public void onChangeActorLookDirFinish(int actorId) {
			mActorThatIsChangingDic.Remove(actorId);
			if(mActorThatIsChangingDic.Count == 0){
				NotifyActionEventHappen(GetEndEvent());
			}
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			// Cleared first so that a reused instance does not keep ids from an earlier run.
			mActorThatIsChangingDic.Clear();

			Vector3 pos = battleSceneSys.battleCamera.camera.transform.position;
			// Setting y to 0 puts the look target at ground height below the camera.
			pos.y = 0;
            bool isNull;
            int actorId;
            // Checks slot indexes 0 to 5 of the camp and skips empty ones. Dictionary.Add throws
            // if the same actor id comes back for two slots.
            for (int i = 0; i < 6; i++)
            {

                actorId = battleSceneSys.GetActorId(camp, i, out isNull);
                if (!isNull)
                {
                    mActorThatIsChangingDic.Add(actorId, 0);
                }
            }

            // All ids are collected before any turn starts, so a turn that finishes early cannot
            // bring the pending count to zero while other actors are still to be started.
            foreach (KeyValuePair<int, int> kvp in mActorThatIsChangingDic)
            {
                actorId = kvp.Key;
                battleSceneSys.ChangeLookDirection(actorId, pos, false, true, 360, onChangeActorLookDirFinish);
            }
		}
	}
	
	/// <summary>
	/// Base class for movement actions. Besides the normal end event it owns a second event that is
	/// raised when the actor finishes turning, before it starts to move.
	/// </summary>
	public abstract class MoveActorBaseAction : SceneAction {
		Event mRotateEndBeforeMoveEvent;
		public MoveActorBaseAction() {
			// Created in the constructor so the event exists before onDoAction, and other actions
			// can wait on it through GetRotateEndBeforeMoveEvent.
			mRotateEndBeforeMoveEvent = new Event(this);
		}
		protected override bool IsImmediateEnd(){return false;}
		protected void onActorMoveFinish(ActorMovingInfo actorMovingInfo) {
			NotifyActionEventHappen(GetEndEvent());
		}
		public Event GetRotateEndBeforeMoveEvent()
        {

			return mRotateEndBeforeMoveEvent;
		}
		protected void onActorRotateFinishBeforeMove() {
			NotifyActionEventHappen(mRotateEndBeforeMoveEvent);
		}
	}
	public class MoveActorToActorAction : MoveActorBaseAction {
		public ActorMovingToActorInfo actorMovingToActorInfo = new ActorMovingToActorInfo();
		public MoveActorToActorAction() {}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            // Passes both callbacks: the rotation callback raises the rotate-end event, and the
            // move callback ends the action.
            battleSceneSys.MoveActorToActor(actorMovingToActorInfo, new BattleSceneSys.ActorMoveFinishDelegate(onActorMoveFinish), new BattleSceneSys.ActorRotateFinishBeforeMoveDelegate(onActorRotateFinishBeforeMove));
		}
	}
	/// <summary>
	/// Moves an actor to another actor in exactly the length of an animation, and plays that
	/// animation during the move.
	/// </summary>
	public class MoveActorToActorAndAnimAction : MoveActorToActorAction {
		public string anim;
		public MoveActorToActorAndAnimAction() {}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			// These settings are written into the shared info object and remain there after the
			// action. With useMoveSpeed false, moveSpeedOrMoveTime is a duration. Example: a 1.2 s
			// animation gives a move time of 1.2.
			actorMovingToActorInfo.actorMoveMode = ActorMoveMode.Fast;
			actorMovingToActorInfo.useMoveSpeed = false;
			actorMovingToActorInfo.moveSpeedOrMoveTime = battleSceneSys.GetActorAnimLength(actorMovingToActorInfo.moveActorId, anim);
            battleSceneSys.MoveActorToActor(actorMovingToActorInfo, new BattleSceneSys.ActorMoveFinishDelegate(onActorMoveFinish), new BattleSceneSys.ActorRotateFinishBeforeMoveDelegate(onActorRotateFinishBeforeMove));
            //同步当前动作
            battleSceneSys.PlayActorAnim(actorMovingToActorInfo.moveActorId, anim, true, null);
		}
	}
	public class MoveActorToSpotAction : MoveActorBaseAction {
		public ActorMovingToSpotInfo actorMovingToSpotInfo = new ActorMovingToSpotInfo();
		public MoveActorToSpotAction() {}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            battleSceneSys.MoveActorToSpot (actorMovingToSpotInfo, new BattleSceneSys.ActorMoveFinishDelegate(onActorMoveFinish), new BattleSceneSys.ActorRotateFinishBeforeMoveDelegate(onActorRotateFinishBeforeMove));
		}
	}
	/// <summary>
	/// Same timing rule as MoveActorToActorAndAnimAction, but the target is a spot: the move lasts
	/// as long as the animation, and the animation plays in step.
	/// </summary>
	public class MoveActorToSpotAndAnimAction : MoveActorToSpotAction {
		public string anim;
		public MoveActorToSpotAndAnimAction() {}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			// Overwrites the mode, the speed flag and the duration in actorMovingToSpotInfo, so
			// values set on it earlier for these three fields do not survive.
			actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
			actorMovingToSpotInfo.useMoveSpeed = false;
			actorMovingToSpotInfo.moveSpeedOrMoveTime = battleSceneSys.GetActorAnimLength(actorMovingToSpotInfo.moveActorId, anim);
            
            battleSceneSys.MoveActorToSpot(actorMovingToSpotInfo, new BattleSceneSys.ActorMoveFinishDelegate(onActorMoveFinish), new BattleSceneSys.ActorRotateFinishBeforeMoveDelegate(onActorRotateFinishBeforeMove));
            //同步当前动作
            battleSceneSys.PlayActorAnim(actorMovingToSpotInfo.moveActorId, anim, true, null);
		}
	}
	/// <summary>
	/// Moves an actor to a slot at a fight spot and ends when the scene's move callback fires; the
	/// callback's arguments are ignored.
	/// </summary>
	public class MoveActorToSpotOfOneFightAction : SceneAction {
		public int actorId;
		public int fightSpotIdx;
		public Camp spotCamp;
		public int actorSpotIdx;
		
		public MoveActorToSpotOfOneFightAction() {}
		protected override bool IsImmediateEnd(){return false;}
		public void onMoveFinish(BattleActor actor, ActorMoveMode actorMoveMode, object userData) {
			NotifyActionEventHappen(GetEndEvent());
		}		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            battleSceneSys.MoveActorToSpotOfOneFight(actorId, fightSpotIdx, spotCamp, actorSpotIdx, onMoveFinish);
		}
	}
	/// <summary>
	/// Moves the player's team to a road spot, either instantly or over time, and ends when the
	/// scene calls onMoveTeamFinish.
	/// </summary>
	public class MoveSelfTeamAction : SceneAction {
		public int roadSpot;
		public bool instant;
		
		public MoveSelfTeamAction() {}
		protected override bool IsImmediateEnd(){return false;}		
		public void onMoveTeamFinish() {
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			float totalRoadTime = battleSceneSys.MoveToSpot(roadSpot, instant, onMoveTeamFinish);
		}
	}
	/// <summary>
	/// Places an actor on a camp slot at once and keeps the blood HUDs and the HudActorIdMgr id
	/// array in step with the actors on the field.
	/// </summary>
	public class PlaceActorAction : SceneAction {
		public int actorId;
		public Camp camp;
		public int spotIdx;		
		public PlaceActorAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			int tempActorId;
            // When the placement replaces an actor already on the slot, the out id is that
            // replaced actor, and its buff icons, blood HUD and id-array entry are removed.
            if (battleSceneSys.PlaceActorAndGetWhetherReplaceOrNot(actorId, camp, spotIdx, out tempActorId))
            {
				battleHudSys.ClearBuffIcon(tempActorId);
                battleHudSys.RemoveOneBloodHud(tempActorId);
	        	// Swap-remove: the count is decremented and the last entry moves into the found
	        	// slot. Example: [3, 7, 9] with count 3, removing 3, gives [9, 7] with count 2.
	        	// Order is not kept, and only the first match is removed.
	        	for(int i=0;i<HudActorIdMgr.hudActorCommonIdCount;i++)
				{ 
		        	if(HudActorIdMgr.hudActorCommonIdArr[i]==tempActorId)
				    {
					    HudActorIdMgr.hudActorCommonIdCount--;
					    HudActorIdMgr.hudActorCommonIdArr[i]=HudActorIdMgr.hudActorCommonIdArr[HudActorIdMgr.hudActorCommonIdCount];
					    break;
				    }
				}
			}


            // A HUD is created only if the actor has none in use, so placing the same actor again
            // does not add a second id entry.
            if (!battleHudSys.IsOneBloodHudInUsing(actorId))
            {
                battleHudSys.CreateOneBloodHudFromPool(actorId);
                // The id is stored at index count and the count is then incremented.
                HudActorIdMgr.hudActorCommonIdArr[HudActorIdMgr.hudActorCommonIdCount++] = actorId;

				battleHudSys.ClearBuffIcon(actorId);

                BloodHud.ColorMode colorMode;
                // Own-camp HUDs are green and enemy HUDs are red. Any other camp logs an error and
                // uses ColorMode.None.
                switch (camp)
                {
                    case Camp.Self:
                        colorMode = BloodHud.ColorMode.Green;
                        break;
                    case Camp.Enemy:
                        colorMode = BloodHud.ColorMode.Red;
                        break;
                    default:
                        colorMode = BloodHud.ColorMode.None;
                        Debug.LogError("wrong!");
                        break;
                }
                battleHudSys.SetBloodHudColor(actorId, colorMode);
            }
		}
	}
	/// <summary>
	/// Places an actor on a slot of a fight spot at once, passing Util.zeroVec3 as the vector
	/// argument.
	/// </summary>
	public class PlaceActorOnSpotOfFightAction : SceneAction {
		public int actorId;
		public int fightSpotIdx;
		public Camp camp;
		public int actorSpotIdx;		
		public PlaceActorOnSpotOfFightAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            battleSceneSys.PlaceActorOnSpotOfOneFight(actorId, fightSpotIdx, camp, actorSpotIdx, Util.zeroVec3);
		}
	}
	/// <summary>
	/// Places an enemy at the middle fight spot, passing a vector whose length equals the distance
	/// from the previous spot.
	/// </summary>
	public class PlaceEnemyActorBeforeRunAction : SceneAction {
		public int actorId;
		public int middleFightSpotIdx;
		public int preFightSpotIdx;
		public int actorSpotIdx;
	
		public PlaceEnemyActorBeforeRunAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			Vector3 middlePos = battleSceneSys.GetFightFightSpotPos(middleFightSpotIdx);
			Vector3 preSpotPos = battleSceneSys.GetFightFightSpotPos(preFightSpotIdx);
			
			Vector3 movingDir = middlePos - preSpotPos;
			// 不要试图改movingDir，它还要用于计算distance。
			float distance = movingDir.magnitude;
			// Only the length is kept, and it is placed on z. Example: previous spot (3,0,6) and
			// middle spot (0,0,10) give a difference of (-3,0,4) with magnitude 5, so the result
			// is (0,0,5).
			movingDir.x = 0;
			movingDir.y = 0;
			movingDir.z = distance;

            battleSceneSys.PlaceActorOnSpotOfOneFight(actorId, middleFightSpotIdx, Camp.Enemy, actorSpotIdx, movingDir);
		}
	}

	/// <summary>
	/// Puts the player's team on a road spot immediately.
	/// </summary>
	public class PlaceSelfTeamAction : SceneAction {
		public int roadSpot;		
		public PlaceSelfTeamAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.PlaceSelfTeamOnSpot(roadSpot);
		}
	}
	/// <summary>
	/// Turns off camera rotation and zoom, then plays the fight-end camera animation. When the
	/// animation finishes, CheckOcclusion runs on the scene system and the action ends.
	/// </summary>
	public class PlayFightEndCamAnimAction : SceneAction {
		
		/// <summary>
		/// Holds the BattleSceneSys passed to onDoAction, because the camera callback does not
		/// provide it.
		/// </summary>
		BattleSceneSys mBattleHudSys;
		public PlayFightEndCamAnimAction() {}
		protected override bool IsImmediateEnd(){return false;}
		
		
		void onFinish(BattleCamera cam, object userData){
			mBattleHudSys.CheckOcclusion();
			NotifyActionEventHappen(GetEndEvent());
		}
		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			mBattleHudSys = battleSceneSys;
			battleSceneSys.battleCamera.SetRotateActive(false);
			battleSceneSys.battleCamera.SetCamZoomActive(false);
			battleSceneSys.battleCamera.PlayFightEndCamAnim(onFinish);
		}
	}
	/// <summary>
	/// Starts a plot sound and ends immediately. The delay goes to PlayPlotSound, so this action
	/// does not wait for it.
	/// </summary>
	public class PlayPlotSoundAction : Action {
		
		public int soundId;
		public bool is3D;
		public float volume;
		public int channel;
		public float delay;
	
		public PlayPlotSoundAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.PlayPlotSound(soundId, is3D, volume, channel, delay);
		}
	}
	/// <summary>
	/// Plays the PvP opening camera toward a fight spot and ends when that camera reports it has
	/// finished.
	/// </summary>
	public class PlayPvpInitCameraAction : SceneAction {		
		public int destFightSpotIdx;

		BattleHudSys mBattleHudSys;
		
		public PlayPvpInitCameraAction() {}
		protected override bool IsImmediateEnd(){return false;}
		void onFinish(){
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			mBattleHudSys = battleHudSys;

			battleSceneSys.PlayPvpCamera(destFightSpotIdx, onFinish);
		}
	}
	/// <summary>
	/// Prepares the scene for a report and ends at once; it is the only non-public class here.
	/// </summary>
	class PrepareBattleScene : SceneAction{
		public PrepareBattleScene(){}
		protected override bool IsImmediateEnd(){return true;}
		protected override void onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.PrepareReport();
		}
	}
	/// <summary>
	/// Removes an actor from its team and, when the scene actually removes it, tears down that
	/// actor's HUD state. mustHide defaults to true.
	/// </summary>
	public class RemoveActorFromTeamAction : SceneAction {
		public int actorId;
		public bool mustHide = true;
		public RemoveActorFromTeamAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            ExecuteRemove(actorId, mustHide, battleSceneSys, battleHudSys);
		}
        /// <summary>
        /// Static, so code that has no action instance can call it with the same HUD bookkeeping.
        /// </summary>
        public static void ExecuteRemove(int theActorId, bool mustHide, BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			bool executeRemove = battleSceneSys.RemoveOneActorFromTeamAndReturnWhetherExecuteRemove(theActorId, mustHide);
            if (executeRemove)
            {

                battleHudSys.ClearBuffIcon(theActorId);
                battleHudSys.RemoveOneBloodHud(theActorId);
	        	// Same swap-remove as in PlaceActorAction: the last id moves into the removed slot
	        	// and the count drops by one.
	        	for(int i=0;i<HudActorIdMgr.hudActorCommonIdCount;i++)
				{ 
		        	if(HudActorIdMgr.hudActorCommonIdArr[i]==theActorId)
				    {
					    HudActorIdMgr.hudActorCommonIdCount--;
					    HudActorIdMgr.hudActorCommonIdArr[i]=HudActorIdMgr.hudActorCommonIdArr[HudActorIdMgr.hudActorCommonIdCount];
					    break;
				    }
				}
			}
		}
	}
	
	/// <summary>
	/// Removes all dead bodies from the scene immediately.
	/// </summary>
	public class RemoveAllDeadBodysAction : SceneAction {		
		public RemoveAllDeadBodysAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.RemoveAllDeadBodys();
		}
	}

    /// <summary>
    /// For each named actor effect, looks up its configuration and stops every sub-effect whose
    /// start config is marked isForever. A null list stops nothing.
    /// </summary>
    public class RemoveAllForeverActorEffectAction : SceneAction
    {
        public int actorId;
        public List<string> actorEffectList;
        public RemoveAllForeverActorEffectAction() { }
        protected override bool IsImmediateEnd() { return true; }
        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (actorEffectList != null)
            {
                ActorEffectCfg actorEffectCfg;
                ActorEffectCfg.SubEffectInfo[] subEffectInfoArr;
                foreach (string theActorEffect in actorEffectList)
                {
                    actorEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(theActorEffect);
                    subEffectInfoArr = actorEffectCfg.subEffectInfoArr;
                    foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
                    {
                        if (subEffectInfo.effectStartConfig.isForever)
                        {
                            // Passes true as the third argument, whereas StopEffectAction passes
                            // false for a single effect.
                            battleSceneSys.StopActorEffect(actorId, subEffectInfo.subEffectAssetId, true);
                        }
                    }
                }
            }
        }
    }

    //移除所有运行中的技能特效
    public class RemoveAllRunningSkillEffectAction : SceneAction
    {
        /// <summary>
        /// Destroys every battle effect that is still running, and ends immediately.
        /// </summary>
        public RemoveAllRunningSkillEffectAction() { }
        protected override bool IsImmediateEnd() { return true; }
        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.DestoryAllRunningBattleEffect();
        }
    }
	
	/// <summary>
	/// Turns the normal camera gradually to an angle at a given speed and ends when the rotation
	/// completes.
	/// </summary>
	public class RotateNormCamAction : SceneAction {
		public float destAngle;
		public float rotateSpeed;
		
		public RotateNormCamAction() {}
		protected override bool IsImmediateEnd(){return false;}
		
		void onRotateFinish() {
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.battleCamera.RotateCameraGradually(destAngle, rotateSpeed, onRotateFinish);
		}
	}

    /// <summary>
    /// Changes scene behind a fade. It hides the HUD and fades to dark, loads mSceneName when the
    /// screen is black, then resets the battle UI, fades back and ends.
    /// </summary>
    public class SceenTransition : SceneAction
    {
        BattleSceneSys mBattleSceneSys;
        BattleHudSys mBattleHudSys;
		public string mSceneName;
        public SceenTransition() { }
        protected override bool IsImmediateEnd() { return false; }

        /// <summary>
        /// The new modifier hides the base method. Because TransitionFinish passes this method as
        /// the load callback, this version runs, and it calls the base version first.
        /// </summary>
        public new void ActionDelegate<T>(T callbackArg)
        {
            base.ActionDelegate<T>(callbackArg);
			mBattleHudSys.SetUIPanelVisible(true);
			// The speed button is restored before it is hidden.
			mBattleHudSys.speedBtn.Restore();
			mBattleHudSys.speedBtn.SetActive(false);
			mBattleHudSys.jumpBtn.SetActive(false);
			mBattleHudSys.autoSwitchBtn.SetActive(false);
			mBattleHudSys.mHeroSkillUI.SetActive(false);
			mBattleHudSys.storyLineJumpBtn.SetActive(false);
            mBattleHudSys.pauseBtn.SetActive(false);
            mBattleHudSys.uiHandTip.SetActive(false);

            //剧情状态之后一定ufe会公告当前场景名
            mBattleHudSys.mSceneInfo.Hide();
			
			mBattleSceneSys.battleCamera.SetRotateActive(false);
			mBattleSceneSys.battleCamera.SetCamZoomActive(false);
			// Fades back in over 0.4 s, and the action ends without waiting for that fade.
			mBattleHudSys.Fade(false, 0.4f, true, null);
			NotifyActionEventHappen(GetEndEvent());
        }

        void TransitionFinish(object userData)
        {
			// Called once the fade to dark is complete, so the scene loads while the screen is
			// black; ActionDelegate<string> receives the load result.
			Game.GetResourceManager().LoadScene(mSceneName, false,ActionDelegate<string>);
        }

		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            mBattleSceneSys = battleSceneSys;
            mBattleHudSys = battleHudSys;
            battleHudSys.SetHudVisible(false);

            //开始屏幕变暗
            battleHudSys.Fade(true, 0.5f, true, TransitionFinish);

            // HasDelay is set after the fade is started, in the same way that SetDarkActiveAction
            // sets it before waiting on StartDark.
            this.HasDelay = true;
        }
	}

	/// <summary>
	/// Common abstract base for the scene actions. It adds no members, and its protected
	/// constructor allows only subclasses to be created.
	/// </summary>
	public abstract class SceneAction : Action {
		protected SceneAction() {}
	}

	public class SetCamMotionBlurActiveAction : SceneAction {
		public bool active;

		public SetCamMotionBlurActiveAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
		}
	}

	/// <summary>
	/// Turns either the battle camera or the PvP opening camera on or off. Enum values without a
	/// case do nothing.
	/// </summary>
	public class SetCameraActiveAction : SceneAction {
		public CameraType cameraType;
		public bool active;

		public SetCameraActiveAction() {}
		protected override bool IsImmediateEnd(){return true;}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			switch(cameraType){
				case CameraType.BattleCamera:
					battleSceneSys.battleCamera.SetCameraActive(active);
					break;
				case CameraType.PvpInitCamera:
					battleSceneSys.SetPvpCameraActive(active);
					break;
			}
		}

		/// <summary>
		/// The values are explicit, so a new instance with an unset cameraType selects
		/// PvpInitCamera (0).
		/// </summary>
		public enum CameraType {
			PvpInitCamera = 0,
			BattleCamera = 1,
		}
	}

	/// <summary>
	/// Starts or ends the darkened scene. StartDark receives the ids of the actors that stay
	/// bright. Both paths end through ActionDelegate.
	/// </summary>
	public class SetDarkActiveAction : SceneAction {
		public bool active;
		/// <summary>
		/// Read only when active is true; it is ignored when ending the dark.
		/// </summary>
		public List<int> brightActorIdListIfActiveIsTrue = new List<int>();

		public SetDarkActiveAction() {}
		protected override bool IsImmediateEnd(){ return false; }
		/// <summary>
		/// Hides the base method. The base version runs first, and the end event follows, so
		/// whichever dark call invokes it ends the action.
		/// </summary>
		public new void ActionDelegate<T>(T callbackArg)
        {
            base.ActionDelegate<T>(callbackArg);
            NotifyActionEventHappen(GetEndEvent());
		}
		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			if(active){
                battleSceneSys.StartDark(brightActorIdListIfActiveIsTrue, ActionDelegate<object>);

                // HasDelay is true while starting the dark and false while ending it; in the false
                // branch it is set before EndDark is called.
                this.HasDelay = true;
			}else{
                this.HasDelay = false;
                battleSceneSys.EndDark(ActionDelegate<object>);
			}
		}
	}
	
	/// <summary>
	/// Shakes the camera with the given amplitude, cycle time and cycle count, and ends when the
	/// shake reports completion.
	/// </summary>
	public class ShakeCameraAction : SceneAction {
		public float maxAmplitude;
		public float cycleTime;
		public int cycleCount;
		
		public ShakeCameraAction() {}
		protected override bool IsImmediateEnd(){return false;}		
		void onShakeFinish() {
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
            battleSceneSys.battleCamera.DoShake(maxAmplitude, cycleTime, cycleCount, onShakeFinish);
		}
	}
	
	/// <summary>
	/// Plays the monster spawn effect at once; a null scene system makes it do nothing.
	/// </summary>
	public class SpawnMonsterEffectAction : SceneAction {		
		public SpawnMonsterEffectAction() {}
		protected override bool IsImmediateEnd(){return true;}		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			if(null != battleSceneSys){
				battleSceneSys.PlaySpawnMonsterEffect();
			}
		}
	}
	
	/// <summary>
	/// Starts or stops one actor's foot effect immediately.
	/// </summary>
	public class StartOrStopActorFootEffectAction : SceneAction {
		public int actorId;
		public bool start;
	
		public StartOrStopActorFootEffectAction() {}
		protected override bool IsImmediateEnd(){return true;}		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.StartOrStopActorFootEffect(actorId, start);
		}
	}
	/// <summary>
	/// Starts or stops the foot effect for a whole camp immediately.
	/// </summary>
	public class StartOrStopTeamFootEffectAction : SceneAction {
		public bool start;
		public Camp teamCamp;
		
		public StartOrStopTeamFootEffectAction() {}
		protected override bool IsImmediateEnd(){return true;}		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.StartOrStopTeamFootEffect(start, teamCamp);
		}
	}
	/// <summary>
	/// Stops one named effect on one actor at once, passing false as the third argument.
	/// </summary>
	public class StopEffectAction : SceneAction {
		public int actorId;
		public string effectId;
		public StopEffectAction() {}
		protected override bool IsImmediateEnd(){return true;}		
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			battleSceneSys.StopActorEffect(actorId, effectId, false);
		}
	}

	/// <summary>
	/// Switches between the normal camera and the boss camera over a fixed 1 s, and ends when the
	/// switch reports completion.
	/// </summary>
	public class SwitchNormalAndBossCameraAction : SceneAction {
		public bool willBecomeBossCam;
		
		public SwitchNormalAndBossCameraAction() {}
		protected override bool IsImmediateEnd(){return false;}		
		void onChangeCamFinish(){
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			if(willBecomeBossCam){
				battleSceneSys.ChangeToBossCam(1f, onChangeCamFinish);
			}else{
				battleSceneSys.ChangeToNormalCam(1f, onChangeCamFinish);
			}
		}
	}

	/// <summary>
	/// Plays or crossfades one animation on a whole camp. waitAllAnimEnd controls both whether the
	/// action waits and whether the animation is played as a priority animation.
	/// </summary>
	public class TeamAnimAction : SceneAction {
		public Camp camp;
		public string anim;
		public bool isCross;
		public float fadeLength;
		public bool waitAllAnimEnd;
		/// <summary>
		/// Defaults to an empty string and is passed unchanged to both play calls.
		/// </summary>
		public string animAfterFinish = string.Empty;
		
		public TeamAnimAction() {}
		/// <summary>
		/// The action waits only when waitAllAnimEnd is set; otherwise it ends as soon as
		/// onDoAction returns.
		/// </summary>
		protected override bool IsImmediateEnd(){
			if(waitAllAnimEnd){
				return false;
			}else{
				return true;
			}
		}
		void onAllEnemyEnd(object userData){
			NotifyActionEventHappen(GetEndEvent());
		}
		protected override void  onDoAction (BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
		{
			bool playPriorityAnim;
			if(waitAllAnimEnd){
				playPriorityAnim = true;
			}else{
				playPriorityAnim = false;
			}
			
			// The play call returns the time the animation takes, and that time becomes the timer
			// delay. Example: a return of 2.5 ends the action 2.5 s later through onAllEnemyEnd.
			float actionTime;
			if(isCross){
				actionTime = battleSceneSys.CrossActorAnim(camp, anim, fadeLength, animAfterFinish, playPriorityAnim);
			}else{
				actionTime = battleSceneSys.PlayActorAnim(camp, anim, animAfterFinish, playPriorityAnim);
			}
			// Without waitAllAnimEnd, the returned time is not used, and IsImmediateEnd has
			// already made the action end immediately.
			if(waitAllAnimEnd){
				Timer.Instance.StartDelay(actionTime, onAllEnemyEnd, null);
			}
		}
	}
}
