/*
 * Control passes along chains of Event objects. Each built tree ends in a StepEndAction from
 * HangNextStep, which calls NextStep on the next frame; NextStep asks the battle source for one
 * more step and plays it through EnterOneAction1, so the source is read only as fast as the scene
 * plays it. State is shared through statics and singletons (sInstance, BattleGlobal,
 * HeroSkillMgr.Instance, HudActorIdMgr, Timer.Instance): StartGround resets them, and ClearBattle
 * and OnDestroy clear them. StopPlaying sets mFinished before it stops the running actions, so no
 * stopped tree fetches a further step. Restore and a queued next turn rebuild the field through
 * RestartWithCurrentGround, which runs StartGround again.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Battle;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Plays a battle from a battle source. DoStart sets up the scene and the HUD, loads the models
    /// and effects the battle uses, then plays the fights one by one: every step of the source is
    /// built into an action tree (BattleAtk for a turn, BattleBuffEffectAction for buff ticks) that
    /// runs until its end event, which fetches the next step. A rage skill of the player's side
    /// waits in manual mode until the player releases it. Between fights the next enemy formation
    /// is put on the field; after the last one the scene's hooks are told the result.
    /// </summary>
    public class InterCmdCtrl : MonoBehaviour, IBattleCommandCenter
    {
        /// <summary>
        /// Set by DoStart and cleared in OnDestroy only while it still points at this instance, so
        /// an older battle going away does not wipe a newer one.
        /// </summary>
        public static InterCmdCtrl sInstance = null;

        /// <summary>
        /// The two sides' speeds of the next normal attack, for the first-attack display.
        /// </summary>
        public static uint pAttack_speed;
        /// <summary>
        /// CreateActionTree overwrites both on every normal attack step, not only on the first one
        /// that shows them.
        /// </summary>
        public static uint pDefend_speed;

        /// <summary>
        /// Twelve blood bars, the same count as the slots of HudActorIdMgr's id array. StartBattle
        /// fills the pools once per battle.
        /// </summary>
        private const int HUD_POOL_COUNT = 12;
        /// <summary>
        /// Each of the three fly word pools (figures, text and special figures) is created with
        /// this many entries.
        /// </summary>
        private const int FLY_WORD_POOL_COUNT = 30;

        public BattleSceneSys mBattleSceneSys;
        public BattleHudSys mBattleHudSys;

        /// <summary>
        /// Restore replaces the source, and so does AllFightEnd when it takes a queued next turn.
        /// Every step is read through this field, so a new source takes effect at the next
        /// StartGround.
        /// </summary>
        private IBattleSource mBattleSource;
        /// <summary>
        /// Holds the caller's flags and callbacks. Restore sets isLocalClientFight to false on this
        /// object, so later grounds are set up as a replay.
        /// </summary>
        private BattleDataCollection mBdc;
        /// <summary>
        /// The ground the field was built from. OneFightEnd compares it by reference with the
        /// source's current ground to decide whether the next fight needs a new field.
        /// </summary>
        private GroundInfo mGround;
        /// <summary>
        /// Working copies of the ground's units, rebuilt by every StartGround. Playback, the
        /// queries and the stats read these copies, not mGround.
        /// </summary>
        private UnitExInfo mUnitExInfo;
        /// <summary>
        /// Null when the battle has no plot or no scene id. Every story method checks for null
        /// first.
        /// </summary>
        private StoryLineData mStoryLineData;
        private UserInputMgr mUserInputMgr;
        /// <summary>
        /// The maximum shown beside the current round on the HUD.
        /// </summary>
        private int mMaxRound;
        /// <summary>
        /// False from StartGround until the assets are loaded and the actors are created. While it
        /// is false, Update, LateUpdate and OnJump do nothing.
        /// </summary>
        private bool mStarted;
        /// <summary>
        /// Set when the source waits for a rage skill. Update then polls the hero skill panel every
        /// frame until a hero is picked, auto mode is switched on, or a jump or EndBattle clears
        /// the flag.
        /// </summary>
        private bool mWaitingSkill;
        /// <summary>
        /// Makes NextStep stop at once. EndBattle and StopPlaying set it; DoStart and Restore clear
        /// it.
        /// </summary>
        private bool mFinished;
        /// <summary>
        /// Reset for each ground, so the first-attack display shows once, on each ground's first
        /// normal attack.
        /// </summary>
        private bool mFirstAttackShown;
        /// <summary>
        /// The hero whose waiting skill was released; 0 means none. Its selection on the panel is
        /// cleared when the next normal attack step is built.
        /// </summary>
        private uint mConsumedSkillUid;
        /// <summary>
        /// The story scene playing, as reportIdx * 2 plus 1 for a scene after the report; -1 when
        /// none plays, which OnStoryLineJump checks.
        /// </summary>
        private int mStoryPlotIdx = -1;
        /// <summary>
        /// The scale to return to when the pause window is left, so a sped-up battle keeps its
        /// speed after a pause.
        /// </summary>
        private float mTimeScaleBeforePause = 1f;
        /// <summary>
        /// Later turns, filled by HandleNextTurnBattlePVP and taken one at a time by AllFightEnd.
        /// Restore empties it.
        /// </summary>
        private Queue<IBattleSource> mNextTurnSourceQueue = new Queue<IBattleSource>();
        // The results of the fights played so far, over the grounds of joined reports (the top
        // arena's rounds); their count is the battle's index of the fight playing.
        private List<bool> mFightResults = new List<bool>();
        // The current ground's fight playing.
        private int mReportIdx;
        // The top arena's next round, started when the round's window is closed.
        private Event mNextRoundEvt;

        /// <summary>
        /// Calls back when the event it hangs on happens.
        /// </summary>
        private class StepEndAction : Action
        {
            /// <summary>
            /// The callback receives the action's own end event, so the caller can hang further
            /// actions after it.
            /// </summary>
            public delegate void StepEndDelegate(Event endEvt);

            private StepEndDelegate mDel;

            public StepEndAction(StepEndDelegate del)
            {
                mDel = del;
            }

            protected override bool IsImmediateEnd()
            {
                return true;
            }

            protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
            {
                // Passes the end event to the callback. HangNextStep relies on this to give
                // NextStep the event that ended the step.
                mDel(GetEndEvent());
            }
        }

        /// <summary>
        /// Each call creates a new GameObject. The instance is not stored in sInstance until
        /// DoStart runs.
        /// </summary>
        public static InterCmdCtrl CreateInstance()
        {
            GameObject go = new GameObject("InterCmdCtrl");
            return go.AddComponent<InterCmdCtrl>();
        }

        /// <summary>
        /// Plays buff ticks one after another from rootEvt; the returned event ends the last.
        /// </summary>
        public static Event ParseBuffEffect(Event rootEvt, uint destActorId, List<BuffEffect> effects, Dictionary<uint, UnitEX> unitDic, bool waitAnimEnd)
        {
            // Each buff action hangs on the end event of the one before, so with ticks A and B, B
            // starts when A ends. With an empty list, rootEvt itself is returned and nothing is
            // added. destActorId is not read.
            Event evt = rootEvt;
            foreach (BuffEffect buffEffect in effects)
            {
                BattleBuffEffectAction buffAction = new BattleBuffEffectAction();
                evt = buffAction.Parse(evt, buffEffect, waitAnimEnd, unitDic);
            }
            return evt;
        }

        #region Start
        /// <summary>
        /// Call this once, after CreateInstance. It resets mFinished and the per-battle globals,
        /// then registers DestroyBattle, Restore and ClearBattle on the data table so that outside
        /// code can end, replay or clean up this battle.
        /// </summary>
        public void DoStart(IBattleSource battleSource, BattleDataCollection bdc)
        {
            sInstance = this;
            mBattleSource = battleSource;
            mBdc = bdc;
            mFinished = false;

            BattleGlobal.isChoosingMainActorScene = bdc.isChoosingMainActorScene;
            BattleGlobal.fightAgainstCityDoor = bdc.fightAgainstCityDoor;
            BattleGlobal.disableExitBtn = bdc.disableExitBtn;
            BattleGlobal.guideSpeedBtn = bdc.guideSpeedBtn;
            BattleGlobal.FightEnd = false;

            BattleDataTable.Instance.destoryDelegate = DestroyBattle;
            BattleDataTable.Instance.replayDelegate = Restore;
            BattleDataTable.Instance.clearDelegate = ClearBattle;

            // Reads role base entry 79 as an integer. The value is 0 when the entry is missing or
            // is not a number.
            mMaxRound = ReadRoleBaseInt(79);

            // A fight entered on its server reply (invasion, team, legion boss) starts while the
            // battle level still loads: its field is set up once the level is in.
            if (!Game.GetScenesManager().GetBattleScene().sceneIsLoad)
            {
                // DoStart returns at once. The coroutine checks every frame and calls StartBattle
                // once the level reports that it is loaded.
                StartCoroutine(StartWhenLevelLoaded());
                return;
            }
            StartBattle();
        }

        private System.Collections.IEnumerator StartWhenLevelLoaded()
        {
            while (!Game.GetScenesManager().GetBattleScene().sceneIsLoad)
            {
                yield return null;
            }
            StartBattle();
        }

        /// <summary>
        /// Builds the field and the huds in the loaded battle level, then starts the first ground.
        /// </summary>
        private void StartBattle()
        {
            mBattleSceneSys = BattleSceneSys.CreateInstance();
            mBattleSceneSys.transform.parent = transform;
            mBattleSceneSys.Init(mBdc.needPlot);

            BattleHudSys.LoadAsset();
            // The HUD prefab is instantiated. If it carries no BattleHudSys, one is added, so
            // mBattleHudSys is set either way.
            Object hudAsset = Resources.Load("Prefabs/Battle/BattleHud/BattleHudSys");
            GameObject hudGo = Object.Instantiate(hudAsset) as GameObject;
            mBattleHudSys = hudGo.GetComponent<BattleHudSys>();
            if (mBattleHudSys == null)
            {
                mBattleHudSys = hudGo.AddComponent<BattleHudSys>();
            }
            mBattleHudSys.transform.parent = transform;
            mBattleHudSys.Init();
            mBattleHudSys.SetInitCamera(mBattleSceneSys.battleCamera.camera);
            mBattleHudSys.camera = mBattleSceneSys.battleCamera.camera;
            // The pools are created here only; a later StartGround does not create them again.
            mBattleHudSys.CreateBloodHudToPool(HUD_POOL_COUNT);
            mBattleHudSys.CreateFlyFigureToPool(FLY_WORD_POOL_COUNT);
            mBattleHudSys.CreateFlyTextToPool(FLY_WORD_POOL_COUNT);
            mBattleHudSys.CreateFlySpecialFigureToPool(FLY_WORD_POOL_COUNT);
            // The button handlers are hooked here and not in StartGround, so a restart or a new
            // ground does not add them a second time.
            HookHudButtons();

            mUserInputMgr = new UserInputMgr();
            // OnJump is also handed to the input manager, so a jump can come through input as well
            // as through the HUD button.
            mUserInputMgr.InitInput(mBattleSceneSys, mBattleHudSys, OnJump, null);

            StartGround();
        }

        /// <summary>
        /// Sets up the units of the source's current ground and loads what they need.
        /// </summary>
        private void StartGround()
        {
            // Cleared while the ground loads, so Update and OnJump leave the half-built field
            // alone.
            mStarted = false;
            mGround = mBattleSource.GetGroundInfo();
            ResetBattleState();

            // Each ground gets a new skill manager. It is put into replay mode unless the fight is
            // played live on this client.
            HeroSkillMgr.Instance = new HeroSkillMgr();
            HeroSkillMgr.Instance.Initialise(mBattleSource);
            if (!mBdc.isLocalClientFight)
            {
                HeroSkillMgr.Instance.SetOperatorMode(SkillOperatorMode.RePlay);
            }

            // Playback changes the units it plays, so it works on copies: the ground stays as it
            // came, for the report and a replay.
            mUnitExInfo = new UnitExInfo();
            foreach (UnitEX unit in mGround.units)
            {
                // Keyed by uid, so a second unit with the same uid replaces the first.
                mUnitExInfo.allUnitDic[unit.uid] = ProtoBuf.Serializer.DeepClone(unit);
            }
            // The source's full list of enemy formations when it is a BattleSourceImpl; otherwise
            // only its current formation.
            mUnitExInfo.FillAllEnemyFormationData(EnemyFormList());
            mUnitExInfo.FillFirstReportSelfFormationData(mBattleSource.GetSelfForm());

            // A story is prepared only when the caller asks for a plot and gives a scene id other
            // than 0.
            if (mBdc.needPlot && mBdc.sceneID != 0)
            {
                mStoryLineData = new StoryLineData();
                mStoryLineData.Prepare(mBdc.sceneID, mUnitExInfo, BattleGlobal.reportCount);
            }
            else
            {
                mStoryLineData = null;
            }

            // Loading is asynchronous: onLoadProgress reports progress, and onLoadAssetFinish
            // carries on with the ground.
            mBattleSceneSys.LoadAsset(CollectResInfo(), onLoadAssetFinish, null, onLoadProgress);
        }

        /// <summary>
        /// Runs at every StartGround, so each new ground starts its round and report counters at 0.
        /// mFightResults is left as it is, and StartReport takes curReportIdx from it.
        /// </summary>
        private void ResetBattleState()
        {
            BattleGlobal.curReportIdx = 0;
            BattleGlobal.RoundIndex = 0;
            BattleGlobal.attackerNumber = 0;
            BattleAtk.Doanger.Clear();
            ClearSharedRecords();
            FlyWordQueueMgr.Instance.Init();
            mWaitingSkill = false;
            mFirstAttackShown = false;
            mConsumedSkillUid = 0;
        }

        private List<SanGuo.Battle.Form> EnemyFormList()
        {
            // Any source that is not a BattleSourceImpl gets a one-item list holding its current
            // enemy formation.
            BattleSourceImpl impl = mBattleSource as BattleSourceImpl;
            if (impl != null)
            {
                return impl.GetEnemyFormList();
            }
            List<SanGuo.Battle.Form> list = new List<SanGuo.Battle.Form>();
            list.Add(mBattleSource.GetEnemyForm());
            return list;
        }

        private static int ReadRoleBaseInt(int id)
        {
            RoleBase roleBase = DBStore.instance.getRoleBase(id);
            int value = 0;
            if (roleBase != null)
            {
                int.TryParse(roleBase.Value, out value);
            }
            return value;
        }

        /// <summary>
        /// The models and mounts of every unit, and the effects of their skills and of every skill
        /// and skill element the ground's attacks use, as far as they have a resource.
        /// </summary>
        private BattleSceneResInfo CollectResInfo()
        {
            // Skills and elements are gathered into sets first, so each id is looked up once
            // however many units or attacks use it. Effect names also go into a set, so each
            // effect is loaded once.
            BattleSceneResInfo resInfo = new BattleSceneResInfo();
            HashSet<string> effects = new HashSet<string>();
            HashSet<uint> skills = new HashSet<uint>();
            HashSet<uint> elems = new HashSet<uint>();
            foreach (UnitEX unit in mGround.units)
            {
                resInfo.battleActorResInfoList.Add(unit.model);
                resInfo.mountResIdList.Add(unit.mount);
                skills.Add(unit.normalSkill);
                skills.Add(unit.angerSkill);
            }
            foreach (Fight fight in mGround.fights)
            {
                foreach (SanGuo.Battle.Action action in fight.actions)
                {
                    foreach (Attack atk in action.attacks)
                    {
                        skills.Add(atk.skill);
                        CollectElems(atk, elems);
                    }
                    foreach (BuffEffect buffEffect in action.buffEffects)
                    {
                        CollectElems(buffEffect, elems);
                    }
                }
            }
            // These two effects are loaded for every ground, whatever its units use.
            effects.Add("AngerEffect");
            effects.Add("DieEffect");
            foreach (uint skillId in skills)
            {
                Skill skill = DBStore.instance.getSkill((int)skillId);
                // Skills and elements missing from the database add no effects.
                if (skill != null)
                {
                    effects.Add(skill.StartEffect);
                    effects.Add(skill.AttackEffect);
                    effects.Add(skill.HittingEffect);
                    effects.Add(skill.MoveEffect);
                }
            }
            foreach (uint elemId in elems)
            {
                SkillElement elem = DBStore.instance.getSkillElement((int)elemId);
                if (elem != null)
                {
                    effects.Add(elem.ActionEffect);
                    effects.Add(elem.BuffEffect);
                    effects.Add(elem.HittingEffect);
                }
            }
            foreach (string effect in effects)
            {
                // Only effects whose entry in the effect map has a non-empty resource name are
                // loaded.
                if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[effect]))
                {
                    BattleEffectResInfo effectResInfo = new BattleEffectResInfo();
                    effectResInfo.effectAssetId = effect;
                    resInfo.battleEffectResInfoList.Add(effectResInfo);
                }
            }
            return resInfo;
        }

        /// <summary>
        /// The CollectElems overloads walk an attack's nested results: its state buffs, its passive
        /// effects with their buff changes, and its damages. Each damage leads on to its buff
        /// changes, its rebirth and the damages it caused to others, so every element the attack
        /// may show is found.
        /// </summary>
        private static void CollectElems(Attack atk, HashSet<uint> elems)
        {
            foreach (uint elem in atk.stateBuffs)
            {
                elems.Add(elem);
            }
            foreach (PassiveEffect passive in atk.passiveEffects)
            {
                elems.Add(passive.elem);
                if (passive.buffChange != null)
                {
                    CollectElems(passive.buffChange, elems);
                }
            }
            foreach (Damage damage in atk.damages)
            {
                CollectElems(damage, elems);
            }
        }

        private static void CollectElems(Damage damage, HashSet<uint> elems)
        {
            foreach (uint elem in damage.stateBuffs)
            {
                elems.Add(elem);
            }
            foreach (BuffChange change in damage.buffs)
            {
                CollectElems(change, elems);
            }
            if (damage.rebirth != null)
            {
                elems.Add(damage.rebirth.elem);
            }
            // Recurses into chained damages. The walk ends at a damage that lists no others.
            foreach (Damage other in damage.damageother)
            {
                CollectElems(other, elems);
            }
        }

        /// <summary>
        /// Takes the attached buff and, for a detach, its element and every removed buff.
        /// </summary>
        private static void CollectElems(BuffChange change, HashSet<uint> elems)
        {
            if (change.attach != null)
            {
                elems.Add(change.attach.buff);
            }
            if (change.detach != null)
            {
                elems.Add(change.detach.elem);
                foreach (uint buff in change.detach.buffs)
                {
                    elems.Add(buff);
                }
            }
            foreach (BuffEffect buffEffect in change.effects)
            {
                CollectElems(buffEffect, elems);
            }
        }

        private static void CollectElems(BuffEffect buffEffect, HashSet<uint> elems)
        {
            elems.Add(buffEffect.buff);
            if (buffEffect.rebirth != null)
            {
                elems.Add(buffEffect.rebirth.elem);
            }
        }

        private void onLoadProgress(float progress)
        {
            // Progress is reported with the done flag false; onLoadAssetFinish sends 1 with the
            // flag true.
            if (mBdc.battleResLoadingEvent != null)
            {
                mBdc.battleResLoadingEvent(progress, false);
            }
        }

        private void onLoadAssetFinish(object userData)
        {
            // Builds one actor per working unit, then shows the HUD and starts the first report.
            // mStarted is set before StartReport, so Update drives the scene from the first frame
            // the report plays.
            ActorListInfo listInfo = new ActorListInfo();
            foreach (UnitEX unit in mUnitExInfo.allUnitDic.Values)
            {
                ActorInfo actorInfo = new ActorInfo();
                actorInfo.assetId = unit.model;
                actorInfo.id = (int)unit.uid;
                actorInfo.scale = unit.scale;
                actorInfo.hasMount = !string.IsNullOrEmpty(unit.mount);
                actorInfo.mountAssetId = unit.mount;
                listInfo.actorInfoList.Add(actorInfo);
                // Whether the model has a dead body is stored on the working unit.
                unit.hasDeadBody = mBattleSceneSys.IsActorAssetHasDeadBody(unit.model);
            }
            mBattleSceneSys.CreateAllActor(listInfo);

            if (mBdc.battleResLoadingEvent != null)
            {
                mBdc.battleResLoadingEvent(1f, true);
            }
            // An id of 0 means no fight music is started.
            if (mBdc.fightMusicId != 0)
            {
                mBattleSceneSys.PlayBkgMusic(mBdc.fightMusicId, false);
            }
            ShowHud();
            mStarted = true;
            StartReport(0);
        }

        private void ShowHud()
        {
            // The auto switch and the hero skill panel show only in a fight played live on this
            // client; a replay hides them.
            bool live = mBdc.isLocalClientFight;
            mBattleHudSys.SetUIPanelVisible(true);
            mBattleHudSys.jumpBtn.SetActive(mBdc.showJumpBtn);
            mBattleHudSys.speedBtn.SetActive(true);
            mBattleHudSys.roundCountUI.SetActive(true);
            mBattleHudSys.SetRoundInfo(0, mMaxRound);
            mBattleHudSys.autoSwitchBtn.SetActive(live);
            mBattleHudSys.autoSwitchBtn.Set(HeroSkillMgr.Instance.SkillOperatorMode);
            mBattleHudSys.mHeroSkillUI.SetActive(live);
            mBattleHudSys.pauseBtn.SetActive(BattleGlobal.isShowPauseBtn);
            // The star estimate belongs to the legion checkpoint fights only.
            mBattleHudSys.mStarEstimate.SetActive(false);
            // League checkpoint fights also get their own HUD set up.
            if (PVEProxyModule() == SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT)
            {
                mBattleHudSys.InitLeagueCarbonHud();
            }
        }

        private void HookHudButtons()
        {
            mBattleHudSys.jumpBtn.jumpEvent += OnJump;
            mBattleHudSys.autoSwitchBtn.autoSwitchEvent += OnAutoSwitch;
            mBattleHudSys.storyLineJumpBtn.jumpEvent += OnStoryLineJump;
            mBattleHudSys.battleCtrlUI.battleCtrlUIBtnClickEvent += OnCtrlUIBtnClick;
            UIEventListener.Get(mBattleHudSys.pauseBtn.gameObject).onClick = OnPauseBtnClick;
        }
        #endregion

        #region Reports
        /// <summary>
        /// Puts the units of report reportIdx on the field, plays the story scene before it if
        /// there is one, then starts its steps.
        /// </summary>
        private void StartReport(int reportIdx)
        {
            // mReportIdx counts fights within the current ground. curReportIdx counts fights over
            // every ground played since mFightResults was last cleared. For example, after two
            // fights on one ground, the first fight of the next ground has mReportIdx 0 and
            // curReportIdx 2.
            mReportIdx = reportIdx;
            BattleGlobal.curReportIdx = mFightResults.Count;
            SanGuo.Battle.Form selfForm = mBattleSource.GetSelfForm();
            SanGuo.Battle.Form enemyForm = mBattleSource.GetEnemyForm();
            mUnitExInfo.FillFormationData_UpdateCurReportUnitData(selfForm, enemyForm, reportIdx);

            Event rootEvt = new Event();
            Event evt = rootEvt;
            // Before any later fight, the bodies from the fight before are removed; the first
            // fight has none to remove.
            if (reportIdx > 0)
            {
                RemoveAllDeadBodysAction removeDeadAc = new RemoveAllDeadBodysAction();
                evt.AddTriggeredAction(removeDeadAc);
                evt = removeDeadAc.GetEndEvent();
            }
            // The chain runs in this order: bodies removed, team placed, story scene, top arena
            // window, then the first step fetched.
            evt = CreatePlaceTeamActionTree(evt);
            evt = CreateStoryLineActionTree(evt, reportIdx, true);
            if (PVEProxyModule() == SERVER_MODULE_ID.ID_MODULE_TOPARENA)
            {
                // The top arena HUD shows which round this is and how the rounds went.
                TopArenaBattleUI topArenaUI = new TopArenaBattleUI();
                // A copy of the results so far, so the window shows the rounds already played.
                topArenaUI.mFightResultList.AddRange(mFightResults);
                evt.AddTriggeredAction(topArenaUI);
                evt = topArenaUI.GetEndEvent();
            }
            HangNextStep(evt);
            // Nothing runs until the root happens, so the whole chain is built before it starts.
            rootEvt.Happen();
        }

        /// <summary>
        /// Every living unit of the current report to its spot, with its bar showing its HP and
        /// rage; the player's heroes join the hero skill panel.
        /// </summary>
        private Event CreatePlaceTeamActionTree(Event rootEvt)
        {
            // placedAc is hung both on rootEvt and on the end of every unit's blood and anger
            // actions. With no living units, it hangs on rootEvt only.
            EmptyAction placedAc = new EmptyAction();
            rootEvt.AddTriggeredAction(placedAc);
            foreach (KeyValuePair<uint, UnitEX> kv in mUnitExInfo.allUnitInCurReportDic)
            {
                UnitEX unit = kv.Value;
                // A dead unit gets no spot, no bar and no entry on the skill panel.
                if (unit.isDead)
                {
                    continue;
                }
                int actorId = (int)unit.uid;
                PlaceActorAction placeAc = new PlaceActorAction();
                placeAc.actorId = actorId;
                placeAc.camp = unit.isSelf ? Camp.Self : Camp.Enemy;
                placeAc.spotIdx = unit.pos;
                rootEvt.AddTriggeredAction(placeAc);

                HeathStatusUI showBarAc = new HeathStatusUI(unit, false);
                placeAc.GetEndEvent().AddTriggeredAction(showBarAc);

                ChangeBloodAction bloodAc = new ChangeBloodAction();
                bloodAc.actorId = actorId;
                // HP 600 of a maximum of 1000 gives 0.6. A maximum of 0 gives 0 instead of
                // dividing by zero.
                bloodAc.percent = unit.hpMax > 0 ? unit.hp / (float)unit.hpMax : 0f;
                bloodAc.HPAbsorbPercent = unit.hpMax > 0 ? unit.absorbHP / (float)unit.hpMax : 0f;
                showBarAc.GetEndEvent().AddTriggeredAction(bloodAc);

                ChangeAngerAction angerAc = new ChangeAngerAction();
                angerAc.actorId = actorId;
                angerAc.unitEx = unit;
                angerAc.angerCount = unit.anger;
                angerAc.angerPercent = unit.maxAnger > 0 ? unit.anger / (float)unit.maxAnger : 0f;
                // The ready effect shows only when the rage skill has a threshold above 0 and the
                // rage reaches it: rage 100 with threshold 100 shows it, and a threshold of 0
                // never does.
                angerAc.showAngerSkillReadyEffect = unit.anger >= unit.minAngerForAngerSkill && unit.minAngerForAngerSkill > 0;
                showBarAc.GetEndEvent().AddTriggeredAction(angerAc);

                bloodAc.GetEndEvent().AddTriggeredAction(placedAc);
                angerAc.GetEndEvent().AddTriggeredAction(placedAc);

                // Only the player's heroes and NPCs join the panel, each with its starting rage
                // ratio.
                if (unit.isSelf && (unit.unitType == UnitEX.UnitType.Hero || unit.unitType == UnitEX.UnitType.Npc))
                {
                    HeroSkillMgr.Instance.AddHeroSkillInfo(unit.uid, unit.tid, unit.normalSkill, unit.angerSkill, angerAc.angerPercent);
                }
            }
            return placedAc.GetEndEvent();
        }

        private Event CreateStoryLineActionTree(Event rootEvt, int reportIdx, bool beforeReportStart)
        {
            // When there is no story for that slot, the event is returned unchanged and the
            // caller's chain goes straight on.
            if (mStoryLineData == null || !mStoryLineData.ExistStoryLine(reportIdx, beforeReportStart))
            {
                return rootEvt;
            }
            StoryLineData.StoryLineActionTree tree = mStoryLineData.GetStoryLineActionTree(reportIdx, beforeReportStart);
            // For report 1, the scene before it gives 2 and the scene after it gives 3.
            // OnStoryLineJump passes this value to GetExitAction.
            mStoryPlotIdx = reportIdx * 2 + (beforeReportStart ? 0 : 1);
            mBattleHudSys.storyLineJumpBtn.SetActive(true);
            rootEvt.AddTriggeredAction(tree.rootAc);
            // Runs when the story tree's end action ends. It hides the skip button and clears the
            // index, so a skip no longer applies.
            StepEndAction storyEndAc = new StepEndAction(delegate(Event e)
            {
                mStoryPlotIdx = -1;
                mBattleHudSys.storyLineJumpBtn.SetActive(false);
            });
            tree.endAc.GetEndEvent().AddTriggeredAction(storyEndAc);
            return storyEndAc.GetEndEvent();
        }

        /// <summary>
        /// The fight module open in the PVE proxy, or the enum's default value when no proxy is
        /// registered.
        /// </summary>
        private static SERVER_MODULE_ID PVEProxyModule()
        {
            PVEProxy pve = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            return pve != null ? pve.openFightModule : default(SERVER_MODULE_ID);
        }
        #endregion

        #region Steps
        /// <summary>
        /// The next step is taken on the frame after evt, so steps that end at once do not pile up
        /// on the stack.
        /// </summary>
        private void HangNextStep(Event evt)
        {
            // The event that ended the step is passed on, so a guide window opened by NextStep can
            // continue from it.
            evt.AddTriggeredAction(new StepEndAction(delegate(Event endEvt)
            {
                Timer.Instance.StartDelay(0f, delegate(object userData) { NextStep(endEvt); }, null);
            }));
        }

        /// <summary>
        /// Takes the next step of the source. A story guide raised by the step before is shown
        /// first; the step goes on when the player has read it.
        /// </summary>
        private void NextStep(Event lastEvt)
        {
            // A delayed step still pending after EndBattle, StopPlaying or a jump finds this flag
            // set and stops.
            if (mFinished)
            {
                return;
            }
            object data;
            NextActionType nextActionType = mBattleSource.TryGetNextAction(out data);
            // When the source waits for a skill, the chain goes idle until TryReleaseWaitingSkill
            // or OnAutoSwitch calls NextStep again.
            if (nextActionType == NextActionType.kNextActionType_WaitSkill)
            {
                mWaitingSkill = true;
                return;
            }
            FightSet guide = SceneInfoAction.TakeRaisedGuide();
            FightGuide fightGuide = guide != null ? DBStore.instance.getFightGuide(guide.ID) : null;
            // A raised guide with no database entry is passed over, and the step plays at once.
            if (fightGuide != null)
            {
                SceneInfoAction.NewBattleSign = true;
                // The guide window is handed this controller and the step's data, error and last
                // event, which are the arguments EnterOneAction1 takes. NewBattleSign stays set
                // until EnterOneAction1 clears it.
                mBattleHudSys.OpenNewBattleBoot(this, data, nextActionType, mBattleSource.GetLastErr(), lastEvt, FirstAttack(data), fightGuide);
                return;
            }
            EnterOneAction1(data, nextActionType, mBattleSource.GetLastErr(), lastEvt);
        }

        private static Attack FirstAttack(object data)
        {
            SanGuo.Battle.Action action = data as SanGuo.Battle.Action;
            return action != null && action.attacks.Count > 0 ? action.attacks[0] : null;
        }

        /// <summary>
        /// Plays one step the source has given.
        /// </summary>
        public void EnterOneAction1(object data, NextActionType nextActionType, BattleSourceErr err, Event lastEvt)
        {
            // Cleared on every step played, whether or not a guide came before it.
            SceneInfoAction.NewBattleSign = false;
            switch (nextActionType)
            {
                case NextActionType.kNextActionType_Action:
                    // The tree ends by fetching the next step, which keeps the chain going.
                    ActionTree tree = CreateActionTree(data as SanGuo.Battle.Action);
                    HangNextStep(tree.endEvt);
                    tree.rootEvt.Happen();
                    break;
                case NextActionType.kNextActionType_OneFightEnd:
                    // For both kinds of fight end, data carries the win flag as a bool.
                    OneFightEnd((bool)data);
                    break;
                case NextActionType.kNextActionType_AllFightEnd:
                    AllFightEnd((bool)data);
                    break;
                default:
                    // Any other kind ends the battle as a loss after the source's error is logged.
                    Debug.LogError("Battle source stopped: " + err);
                    AllFightEnd(false);
                    break;
            }
        }

        /// <summary>
        /// The action tree of one step of the source.
        /// </summary>
        private ActionTree CreateActionTree(SanGuo.Battle.Action action)
        {
            // endEvt starts as rootEvt. A null action, or one with nothing to play, gives a tree
            // whose end is its start, so the next step follows as soon as the root happens.
            ActionTree tree = new ActionTree();
            tree.rootEvt = new Event();
            tree.endEvt = tree.rootEvt;
            if (action == null)
            {
                return tree;
            }
            switch (action.type)
            {
                case SanGuo.Battle.Action.eType.NormalAttack:
                    pAttack_speed = action.attack_speed;
                    pDefend_speed = action.defend_speed;
                    // Only the first normal attack of each ground shows the speeds.
                    if (!mFirstAttackShown)
                    {
                        mFirstAttackShown = true;
                        mBattleHudSys.ShowFirstAttack("[b]" + pAttack_speed, "[b]" + pDefend_speed);
                    }
                    // A normal attack step with no attacks plays nothing but still updates the
                    // speeds and the skill selection.
                    if (action.attacks.Count > 0)
                    {
                        BattleAtk battleAtk = new BattleAtk();
                        tree.endEvt = battleAtk.GenerateActionTree(tree.rootEvt, action.attacks, mUnitExInfo.allUnitInCurReportDic);
                    }
                    // The selection of a hero whose skill was released is cleared once the next
                    // normal attack step is built.
                    if (mConsumedSkillUid != 0)
                    {
                        HeroSkillMgr.Instance.SetSelect(mConsumedSkillUid, false);
                        mConsumedSkillUid = 0;
                    }
                    break;
                case SanGuo.Battle.Action.eType.NewRound:
                    BattleGlobal.RoundIndex = action.round;
                    mBattleHudSys.SetRoundInfo(action.round, mMaxRound);
                    // Only league checkpoint fights move the star estimate with the round.
                    if (PVEProxyModule() == SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT)
                    {
                        mBattleHudSys.ChangeStarEstimate(action.round);
                    }
                    // The round's opening ticks play one after another, each waiting for its
                    // animation to end.
                    tree.endEvt = ParseBuffEffect(tree.rootEvt, 0, action.buffEffects, mUnitExInfo.allUnitInCurReportDic, true);
                    break;
                case SanGuo.Battle.Action.eType.BuffEffect:
                    tree.endEvt = ParseBuffEffect(tree.rootEvt, 0, action.buffEffects, mUnitExInfo.allUnitInCurReportDic, true);
                    break;
            }
            return tree;
        }

        /// <summary>
        /// The tree of the next step; a step that waits for the player, or the end of a fight,
        /// gives none.
        /// </summary>
        public ActionTree GetNextActionTree()
        {
            object data;
            // The step is only peeked at first, so a step that is not a playable action stays in
            // the source for NextStep to handle. Only a playable action is taken and built.
            NextActionType nextActionType = mBattleSource.TryPeakNextAction(out data);
            if (nextActionType != NextActionType.kNextActionType_Action)
            {
                return null;
            }
            mBattleSource.TryGetNextAction(out data);
            return CreateActionTree(data as SanGuo.Battle.Action);
        }

        private void OneFightEnd(bool win)
        {
            // Copied into a local so the callbacks below use this fight's index even if mReportIdx
            // changes before they run.
            int reportIdx = mReportIdx;
            // Recorded first, so the top arena window and the next report's curReportIdx both
            // count this fight.
            mFightResults.Add(win);
            Event rootEvt = new Event();
            Event evt = CreateStoryLineActionTree(rootEvt, reportIdx, false);
            if (mBattleSource.GetGroundInfo() != mGround)
            {
                // The next fight is another ground with its own units.
                evt.AddTriggeredAction(new StepEndAction(delegate(Event e) { RestartWithCurrentGround(); }));
            }
            else
            {
                // Same ground: its next fight follows. For example, after fight 0 the units of
                // report 1 are placed.
                evt.AddTriggeredAction(new StepEndAction(delegate(Event e) { StartReport(reportIdx + 1); }));
            }
            if (PVEProxyModule() == SERVER_MODULE_ID.ID_MODULE_TOPARENA && mBdc.calculateAccountDel != null)
            {
                // The round's window opens; the next round waits for the tap that closes it.
                mNextRoundEvt = rootEvt;
                // The false flag marks this as a round result rather than the battle's result,
                // which EndBattle sends with true.
                mBdc.calculateAccountDel(win, CreateFightStats(), false);
                return;
            }
            rootEvt.Happen();
        }

        /// <summary>
        /// The top arena's round window is closed: the next round is played.
        /// </summary>
        public void NextRound()
        {
            // Fires the root kept by OneFightEnd. That plays the story after the round, then the
            // next report or ground.
            mNextRoundEvt.Happen();
        }

        private void RestartWithCurrentGround()
        {
            // Scene and HUD are restored and the ground's assets unloaded before StartGround loads
            // the assets of whatever ground the current source now gives.
            mBattleSceneSys.Restore(false);
            mBattleHudSys.Restore();
            mBattleSceneSys.UnloadAsset();
            StartGround();
        }

        private void AllFightEnd(bool win)
        {
            if (mNextTurnSourceQueue.Count > 0)
            {
                // A later turn of this fight has come in meanwhile; it goes on with its ground.
                mBattleSource = mNextTurnSourceQueue.Dequeue();
                // The results start over for the new turn, so curReportIdx counts from 0 again.
                mFightResults.Clear();
                RestartWithCurrentGround();
                return;
            }
            EndBattle(win);
        }

        /// <summary>
        /// Tells the scene the result: allFightEndDel first (it submits), then calculateAccountDel
        /// (it opens the result).
        /// </summary>
        private void EndBattle(bool win)
        {
            // Set first, so no delayed step plays after the result.
            mFinished = true;
            BattleGlobal.FightEnd = true;
            mWaitingSkill = false;
            mBattleHudSys.jumpBtn.SetActive(false);
            mBattleHudSys.pauseBtn.SetActive(false);
            mBattleHudSys.autoSwitchBtn.SetActive(false);
            if (mBdc.allFightEndDel != null)
            {
                mBdc.allFightEndDel(win);
            }
            if (mBdc.calculateAccountDel != null)
            {
                mBdc.calculateAccountDel(win, CreateFightStats(), true);
            }
        }

        private FightStats CreateFightStats()
        {
            // A unit the source has no stats for gets 0 in each field, because TryGetValue leaves
            // the out value at its default.
            Stats stats = mBattleSource.GetStats();
            FightStats fightStats = new FightStats();
            foreach (UnitEX unit in mUnitExInfo.allUnitDic.Values)
            {
                FightStats.UnitStats unitStats = new FightStats.UnitStats();
                unitStats.uid = unit.uid;
                unitStats.tid = unit.tid;
                int value;
                stats.atk.TryGetValue(unit.uid, out value);
                unitStats.atk = value;
                stats.hurt.TryGetValue(unit.uid, out value);
                unitStats.hurt = value;
                stats.heal.TryGetValue(unit.uid, out value);
                unitStats.heal = value;
                // A unit counts for the player if it is on the player's side now or was in the
                // first report, so a unit that changed sides still counts as the player's.
                if (mUnitExInfo.selfUnitInFirstReportDic.ContainsKey(unit.uid) || unit.isSelf)
                {
                    fightStats.selfUnitStatsList.Add(unitStats);
                }
                else
                {
                    fightStats.enemyUnitStatsList.Add(unitStats);
                }
            }
            return fightStats;
        }

        /// <summary>
        /// The next turn of a fight played in turns: its report plays once this one is over.
        /// </summary>
        public void HandleNextTurnBattlePVP(INotification notification)
        {
            NetEventData data = notification.Body as NetEventData;
            // Replies with an error number, no body or no buffer are dropped without notice, as
            // are reports that fail the version check.
            if (data == null || data.head.uMsgErrno != 0 || data.buf == null)
            {
                return;
            }
            BattleSourceImpl nextSource = new BattleSourceImpl(BattleSourceImpl.MODE_REPLAY, data.buf);
            if (nextSource.CheckVersion())
            {
                // Queued rather than played, so the fight on screen runs to its end first;
                // AllFightEnd takes it then.
                mNextTurnSourceQueue.Enqueue(nextSource);
            }
        }
        #endregion

        #region Player input
        void Update()
        {
            // Each frame runs in this order: scene, camera, HUD fade, input, bar positions, then
            // the waiting skill poll.
            if (!mStarted || mBattleSceneSys == null)
            {
                return;
            }
            mBattleSceneSys.DoUpdate();
            mBattleSceneSys.DoCameraUpdate();
            mBattleHudSys.DoUpdateFade();
            mUserInputMgr.UpdateInput();
            UpdateHudPos();
            if (mWaitingSkill)
            {
                TryReleaseWaitingSkill();
            }
        }

        void LateUpdate()
        {
            if (mStarted && mBattleSceneSys != null)
            {
                mBattleSceneSys.DoLateUpdate();
            }
        }

        private void UpdateHudPos()
        {
            // A bar whose id is not in use, or whose actor has no head point, keeps its last
            // position. The list is sorted after every pass.
            for (int i = 0; i < HudActorIdMgr.hudActorCommonIdCount; ++i)
            {
                int actorId = HudActorIdMgr.hudActorCommonIdArr[i];
                if (!mBattleHudSys.IsOneBloodHudInUsing(actorId))
                {
                    continue;
                }
                Transform headTrans = mBattleSceneSys.GetActorFixedTrans(actorId, FixedPosition.ActorHeadTop);
                if (headTrans != null)
                {
                    mBattleHudSys.UpdateBloodAngryHud3DPos(actorId, headTrans.position, headTrans);
                }
            }
            mBattleHudSys.SortBloodAngryHudList();
        }

        /// <summary>
        /// In manual mode the waiting skill goes once the player has picked a hero.
        /// </summary>
        private void TryReleaseWaitingSkill()
        {
            uint uid;
            uint skillId;
            HeroSkillMgr.Instance.GetWaitingHeroSkill(out uid, out skillId);
            // A uid of 0 means no hero has been picked yet; the poll runs again next frame.
            if (uid == 0)
            {
                return;
            }
            mWaitingSkill = false;
            mConsumedSkillUid = uid;
            // The source gets the choice before NextStep asks it for the step that follows.
            mBattleSource.SelectSkill(uid, skillId);
            // Called with no last event, since no tree ended here.
            NextStep(null);
        }

        private void OnAutoSwitch()
        {
            HeroSkillMgr mgr = HeroSkillMgr.Instance;
            // Toggles between auto and manual. Any other mode, such as replay, becomes auto.
            SkillOperatorMode mode = mgr.SkillOperatorMode == SkillOperatorMode.Auto ? SkillOperatorMode.Manual : SkillOperatorMode.Auto;
            mgr.SetOperatorMode(mode);
            mBattleHudSys.autoSwitchBtn.Set(mode);
            // Switching to auto while a skill waits lets the source go on without a pick.
            if (mode == SkillOperatorMode.Auto && mWaitingSkill)
            {
                mWaitingSkill = false;
                NextStep(null);
            }
        }

        /// <summary>
        /// Skips to the end: what is playing stops and the rest of the battle is taken from the
        /// source without playing it; the result is the source's.
        /// </summary>
        private void OnJump()
        {
            // Ignored before the field is up and after the battle has ended.
            if (mFinished || !mStarted)
            {
                return;
            }
            mWaitingSkill = false;
            StopPlaying();
            mBattleSceneSys.StopAllWaitings(false);
            mBattleHudSys.StopAllWaitings(false);
            // Auto mode, so the source needs no picks while it is drained.
            HeroSkillMgr.Instance.SetOperatorMode(SkillOperatorMode.Auto);
            object data = null;
            NextActionType nextActionType;
            // Drains the source, skipping actions and fight ends and counting each fight end in
            // curReportIdx, until it gives any other kind. For example, actions, a fight end, more
            // actions and then the battle's end raise curReportIdx by one, and the result is the
            // battle end's flag.
            do
            {
                nextActionType = mBattleSource.TryGetNextAction(out data);
                if (nextActionType == NextActionType.kNextActionType_OneFightEnd)
                {
                    BattleGlobal.curReportIdx++;
                }
            }
            while (nextActionType == NextActionType.kNextActionType_Action || nextActionType == NextActionType.kNextActionType_OneFightEnd);
            // A stop on anything other than the battle's end, such as a skill wait or an error,
            // ends the battle as lost.
            EndBattle(nextActionType == NextActionType.kNextActionType_AllFightEnd && (bool)data);
        }

        /// <summary>
        /// Stops every running action and waiting delay of the battle. The battle is marked
        /// finished first, so the trees stopped do not fetch further steps.
        /// </summary>
        private void StopPlaying()
        {
            mFinished = true;
            Action.StopAllRunningActions(mBattleSceneSys, mBattleHudSys);
            // Pending delays are cleared here too, including any NextStep that HangNextStep has
            // started.
            Timer.Instance.Clear();
        }

        /// <summary>
        /// Skipping a story scene ends it at once: its exit action runs, and the battle goes on.
        /// </summary>
        private void OnStoryLineJump()
        {
            // Ignored when no story scene is playing.
            if (mStoryLineData == null || mStoryPlotIdx < 0)
            {
                return;
            }
            Action exitAc = mStoryLineData.GetExitAction(mStoryPlotIdx);
            if (exitAc != null)
            {
                exitAc.DoAction();
            }
        }

        private void OnPauseBtnClick(GameObject go)
        {
            // A time scale of 0 freezes the battle under the window. The old scale returns on
            // continue, exit or restart.
            mTimeScaleBeforePause = Time.timeScale;
            Time.timeScale = 0f;
            mBattleHudSys.battleCtrlUI.SetActive(true);
            mBattleHudSys.battleCtrlUI.RefreshAudioAndMusic();
        }

        private void OnCtrlUIBtnClick(CtrlUI.BattleCtrlType theType)
        {
            AudioManager audioManager = Game.GetAudioManager();
            switch (theType)
            {
                case CtrlUI.BattleCtrlType.ExitBattle:
                    Time.timeScale = mTimeScaleBeforePause;
                    // Exit is refused while the exit button is disabled, but time resumes either
                    // way.
                    if (!BattleGlobal.disableExitBtn && mBdc.exitBattleDel != null)
                    {
                        mBdc.exitBattleDel();
                    }
                    break;
                // As the settings window does: the flag, and the battle's own sources of that kind.
                case CtrlUI.BattleCtrlType.BattleAudio:
                    audioManager.isPlayEffectAudio = !audioManager.isPlayEffectAudio;
                    BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(AudioSourceType.EffectSound, audioManager.isPlayEffectAudio);
                    BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(AudioSourceType.ModelSound, audioManager.isPlayEffectAudio);
                    mBattleHudSys.battleCtrlUI.RefreshAudioAndMusic();
                    break;
                case CtrlUI.BattleCtrlType.BattleMusic:
                    audioManager.isPlayMusic = !audioManager.isPlayMusic;
                    BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(AudioSourceType.BkgMusic, audioManager.isPlayMusic);
                    mBattleHudSys.battleCtrlUI.RefreshAudioAndMusic();
                    break;
                case CtrlUI.BattleCtrlType.ContinueBattle:
                    Time.timeScale = mTimeScaleBeforePause;
                    break;
                case CtrlUI.BattleCtrlType.ReStartBattle:
                    mBattleHudSys.battleCtrlUI.SetActive(false);
                    Time.timeScale = mTimeScaleBeforePause;
                    // Restart plays the battle again from its start through Restore.
                    Restore();
                    break;
            }
        }
        #endregion

        #region Queries and the result windows' hooks
        public SanGuo.Battle.Unit GetUnitFormId(uint id)
        {
            UnitEX unit;
            // Searches the working copies, not the ground's original units. Returns null before
            // the first StartGround or for an unknown id.
            if (mUnitExInfo != null && mUnitExInfo.allUnitDic.TryGetValue(id, out unit))
            {
                return unit;
            }
            return null;
        }

        public object getCurBttleSelfUnits()
        {
            // The player's units in the report being played.
            return mUnitExInfo.selfUnitInCurReportDic;
        }

        public object getCurBattleEnemyUnits(int reportIdx)
        {
            // Null for a report index outside the list of enemy formations.
            if (reportIdx >= 0 && reportIdx < mUnitExInfo.enemyUnitDicList.Count)
            {
                return mUnitExInfo.enemyUnitDicList[reportIdx];
            }
            return null;
        }

        /// <summary>
        /// Shows the hand tip of the battle guide, when the battle has one.
        /// </summary>
        public void PrepareGuide()
        {
            if (mBdc.hasGuide)
            {
                mBattleHudSys.uiHandTip.SetActive(true);
            }
        }

        /// <summary>
        /// Plays the battle again from its start, as a replay of the report it left.
        /// </summary>
        public void Restore()
        {
            // Only a BattleSourceImpl can be replayed, since the new source is built from its
            // GetReport. With any other source, nothing changes.
            BattleSourceImpl impl = mBattleSource as BattleSourceImpl;
            if (impl == null)
            {
                return;
            }
            StopPlaying();
            mNextTurnSourceQueue.Clear();
            mFightResults.Clear();
            mFinished = false;
            BattleGlobal.FightEnd = false;
            mBattleSource = new BattleSourceImpl(BattleSourceImpl.MODE_REPLAY, impl.GetReport());
            // From here on the battle plays as a replay: StartGround puts the skill manager into
            // replay mode, and the HUD hides the live-only controls.
            mBdc.isLocalClientFight = false;
            RestartWithCurrentGround();
        }

        /// <summary>
        /// Clears what the battle left in the shared battle state.
        /// </summary>
        private void ClearBattle()
        {
            // The time scale is set back to 1, so a pause or a speed-up does not outlast the
            // battle.
            StopPlaying();
            ClearSharedRecords();
            FlyWordQueueMgr.Instance.UnInit();
            Time.timeScale = 1f;
        }

        /// <summary>
        /// The guide triggers, buff tips, looping effects and HUD ids one battle leaves behind.
        /// </summary>
        private static void ClearSharedRecords()
        {
            SceneInfoAction.Clear();
            BattleTipsMgr.Instance.Clear();
            ForeverActorEffectIdRecorder.Instance.Clear();
            HudActorIdMgr.Clear();
        }

        private void DestroyBattle()
        {
            // Cleans up first; destroying the object then runs OnDestroy, which unloads the
            // assets.
            ClearBattle();
            Object.Destroy(gameObject);
        }

        void OnDestroy()
        {
            if (sInstance == this)
            {
                sInstance = null;
            }
            // Delays left by the battle would call into the objects going away with it.
            Timer.Instance.Clear();
            Time.timeScale = 1f;
            if (mBattleSceneSys != null)
            {
                mBattleSceneSys.UnloadAsset();
            }
            BattleHudSys.UnloadAsset();
            // Unregisters only if the table still holds this battle's handler, so the handlers of
            // a newer battle stay in place.
            if (BattleDataTable.Instance.destoryDelegate == DestroyBattle)
            {
                BattleDataTable.Instance.destoryDelegate = null;
                BattleDataTable.Instance.replayDelegate = null;
                BattleDataTable.Instance.clearDelegate = null;
            }
        }
        #endregion
    }
}
