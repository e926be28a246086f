/*
 * Runs the battle HUD: pooled blood/anger bars, three kinds of floating numbers and texts, the
 * fade overlay, guide and narrator popups, arena cups and the league star estimate. The
 * CreateXToPool methods make widgets ahead of time and push them onto stacks.
 * CreateOneBloodHudFromPool and the ShowXAt3DPos methods pop them into dictionaries of in-use
 * items, and RemoveOneBloodHud, onFlyWordFlyOver or StopForeverFlyWord push them back. Restore
 * returns every in-use widget to its stack between battles, and onRelease releases them all and
 * nulls the collections. Projections and the tips raycast all use mCam, which the camera property
 * sets and Restore resets to the camera given to SetInitCamera; the fade only advances while the
 * owner keeps calling DoUpdateFade.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;
using SanGuo.Battle;

namespace Battle
{
    /// <summary>
    /// 系统层中，管理跟Battle有关的HUD内容的系统。
    /// </summary>
    public class BattleHudSys : EntBase
    {
        #region 回合系统、报错模块
        // 回合系统相关，是否显示大报错
        public static bool BattleDebugSign;
        #endregion

        #region 血怒条
        static public bool isArmsShow = false;
        /// <summary>
        /// Cached from bloodHudGrpTrans in onInit. IsHudVisible reads its activeInHierarchy, so the
        /// answer also depends on every parent being active.
        /// </summary>
        GameObject mBloodHudGrpGameObj;         // 血怒条组的父物体
        /// <summary>
        /// The camera passed to every bar position update, every fly widget, every say tip and the
        /// raycast in ShowBattleTips. It starts null, so the camera setter, or SetInitCamera
        /// followed by Restore, must run before any of those calls.
        /// </summary>
        Camera mCam;                            // HUD相机
        /// <summary>
        /// Only stored by SetInitCamera and copied into mCam by Restore, so a camera set through
        /// the camera property during a battle is dropped when the HUD is restored.
        /// </summary>
        Camera mInitCam;                        // HUD相机

        /// <summary>
        /// Idle bars, filled by CreateBloodHudToPool. CreateOneBloodHudFromPool throws when this is
        /// empty, so the number of bars made ahead caps how many units can have a bar at once.
        /// </summary>
        Stack<BloodAngryPart> mUnusedHudStack;  // 未使用的血怒条的栈

        /// <summary>
        /// Holds every bar taken from the pool, visible or hidden, keyed by the unit id given to
        /// CreateOneBloodHudFromPool. Most per-id methods below use the indexer, which throws
        /// KeyNotFoundException for an id that is not here.
        /// </summary>
        Dictionary<int, BloodAngryPart> mBloodAngryHudDict;     // 根据id检索正在使用的血怒条的字典
        /// <summary>
        /// Filled alongside mBloodAngryHudDict in CreateOneBloodHudFromPool, but with the indexer,
        /// so a repeated id overwrites the entry here instead of throwing.
        /// </summary>
        public Dictionary<int, BloodAngryPart> pBloodAngryPartDic = new  Dictionary<int, BloodAngryPart>();

        // 正在使用的血怒条的列表。
        // 这个存在的唯一的目的是每次血怒条添加或者移除的时候不用重新排序。
        List<BloodAngryPart> mActiveHudList;    

        #endregion



        #region 飘字
        Stack<FlyFigure> mFlyFigureStack;                        // 闲置的飘数字的栈
        /// <summary>
        /// The key is the widget's own Id property, not a caller id. It is added when the widget is
        /// shown and removed on fly-over or StopForeverFlyWord, and Dictionary.Add throws if that
        /// Id is already present.
        /// </summary>
        Dictionary<int, FlyFigure> mActiveFlyFigureDict;        // 正在使用中的飘数字的组。根据放飘字UI传进来的id检索对应的飘数字。
        Stack<FlyText> mFlyTextStack;                            // 闲置的飘字的栈
        Dictionary<int, FlyText> mActiveFlyTextDict;            // 正在使用中的飘字的组。根据放飘字UI传进来的id检索对应的飘字。
        Stack<FlySpecialFigure> mFlySpecialFigureStack;          // 闲置的特殊飘数字的栈
        Dictionary<int, FlySpecialFigure> mActiveFlySpecialFigureDict;      // 正在使用中的特殊飘数字的组。根据放飘字UI传进来的id检索对应的飘数字。
        #endregion

        // 常驻的飘字的组。
        // 不会在mActiveFlyWordDict移除，所以UI结构必须自己处理释放的问题
        
        // 常驻飘字 - FlyFigure 
        Dictionary<string, FlyFigure> mRunningForeverFlyFigureDict;
        
        // 常驻飘字 - FlyText
        Dictionary<string, FlyText> mRunningForeverFlyTextDict;

        // 常驻飘字 - FlySpecialFigure
        Dictionary<string, FlySpecialFigure> mRunningForeverFlySpecialFigureDict;

        #region UI元素
            
        public Transform bloodHudGrpTrans;      // 血怒条组的Transform
        /// <summary>
        /// Parent for pooled FlyFigure, FlyText and FlySpecialFigure objects, while bars are
        /// parented under bloodHudGrpTrans. SetHudVisible toggles only the bar group.
        /// </summary>
        public Transform figureHudGrpTrans;     // 飘数字UI的组的Transform

        public string bloodHudPrefix;           // 血怒条Hud前缀名字，与Hud处理相关

        public SceneInfo mSceneInfo;            // 场景文字提示
        public FirstAttack mFirstAttack;        // 先手攻击提示
        public BattleTips mBattleTips;          // 游戏中信息提示

        public AngerAttack mAttackerAngerAttack;// 左下怒气技提示
        public AngerAttack mDefenderAngerAttack;// 右上怒气技提示
        public GameObject mArmsShow;// 武具特效
        public JumpBtn jumpBtn;                 // 跳过战斗按钮
        public UISprite fadeTex;                // 渐变贴图
        public SpeedBtn speedBtn;               // 加速按钮
        public UIPanel uiPanel;                 // UI的panel
        public SayTipList sayTipList;           // 说话框列表
        public RoundCountUI roundCountUI;       // 回合数的UI
        public HeroSkillUI mHeroSkillUI;        // 英雄技能
        public StoryLineJumpBtn storyLineJumpBtn;   // 跳剧情按钮
        public AutoSwitchBtn autoSwitchBtn;     // 手动自动切换按钮
        public BattleSkillNameUI battleSkillNameUI; // 战斗技能名字UI
        public PauseBtn pauseBtn;               // 暂停按钮
        public CtrlUI battleCtrlUI;             // 战斗控制UI
        public BkgBtn bkgBtn;                   // 背景捕捉点击事件
        private BkgBtn.BkgBtnClickDelegate mBkgBtnClickDel;

        /// <summary>
        /// Hidden by onInit, by Restore and by SetUIPanelVisible(false), and its flag is saved and
        /// restored by BackupActiveInfo and RecoverActive.
        /// </summary>
        public GameObject uiHandTip;
        public UILabel guideLabel;
        public GameObject guideMiss;
        #endregion

        #region 竞技场

        public GameObject mProgressForTopArena;     // 竞技场UI
        public GameObject mHeroInfoForTopArenaLeft; // 英雄信息
        public GameObject mHeroInfoForTopArenaRight; // 英雄信息
        bool mTopArena;                             // 是否是竞技场

        #endregion


        #region UI元素激活情况备份信息
        /// <summary>
        /// One snapshot of activeSelf flags, written by BackupActiveInfo and read back by
        /// RecoverActive. There is only one instance, so a second backup overwrites the first
        /// rather than nesting.
        /// </summary>
        private class ActiveInfo
        {
            public bool isJumpBtnActive;                // JumpBtn是否激活
            public bool isSpeedBtnActive;               // SpeedBtn是否激活
            public bool isBattleProgressUIActive;       // 进度条是否激活
            public bool isRoundCountUIActive;           // 回合数UI是否激活
            public bool isStoryLineJumpBtnActive;       // 跳剧情按钮是否激活
            public bool isAutoSwitchBtnActive;          // 手动自动切换按钮是否激活
            public bool isHeroSkillUIActive;            // 英雄技能UI
            public bool isPauseBtnActive;               // 暂停按钮
            public bool isUIHandTipActive;              // 手势指引是否激活
        }

        /// <summary>
        /// Created at the end of onInit, so BackupActiveInfo and RecoverActive need onInit to have
        /// run. A RecoverActive with no earlier backup applies the default false to every control.
        /// </summary>
        private ActiveInfo mBackupActiveInfo;
        #endregion

        /// <summary>
        /// Shown by InitLeagueCarbonHud when its conditions hold. ChangeStarEstimate does nothing
        /// while this object is inactive.
        /// </summary>
        public GameObject mStarEstimate;    // 星级估计
        /// <summary>
        /// ShowSpecialTextAt3DPos takes parameters with these same names, which hide these fields
        /// inside that method, so the values used there are always the caller's.
        /// </summary>
        public int frontCustomSize;                     // 修改飘字字号
        public bool applyCustomGradient;
        public Color gradientTopColor = Color.white;    // 修改飘字颜色
        public Color gradientBottomColor = Color.white; // 修改飘字颜色
        public bool strokeCustomEffect;
        public UILabel.Effect strokeEffectStyle;        // 修改飘字描边
        public Color strokeColor;                       // 修改飘字描边

        /// <summary>
        /// The single tween behind fadeTex.alpha. Fade sets its from and to values, DoUpdateFade
        /// advances it, and StopFade, Restore and StopAllWaitings end it early.
        /// </summary>
        private UTweenFloat mFadeTween = new UTweenFloat();

        /// <summary>
        /// 生成新版手引
        /// </summary>
        public void OpenNewBattleBoot(InterCmdCtrl mInterCmdCtrl, object data, NextActionType nextActionType, BattleSourceErr err, Event lastEvt, SanGuo.Battle.Attack mAttack, FightGuide mFightGuide,bool bol=true)
        {
            // These nodes are looked up again on every call, including the recursive calls from
            // the click handler. Apart from the lists inside mFightGuide, nothing is kept between
            // guide steps.
            Transform sNewBoot = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot");
            Transform Main = PublicFunction.GetComponentByLocalPath<Transform>(sNewBoot.gameObject, "Main");
            Transform UI_HandTips = PublicFunction.GetComponentByLocalPath<Transform>(sNewBoot.gameObject, "UI_HandTips");
            BoxCollider box = PublicFunction.GetComponentByLocalPath<BoxCollider>(sNewBoot.gameObject, "Main/Bkg");
            UILabel mTalkUILabel = PublicFunction.GetComponentByLocalPath<UILabel>(sNewBoot.gameObject, "Main/TalkUILabel");
            // When SceneInfoAction.NewBattleSign is off, the method returns without calling
            // EnterOneAction1, so the pending action is not resumed from here.
            if (SceneInfoAction.NewBattleSign)
            {
                sNewBoot.gameObject.SetActive(true);
                // With no talk lines left, the guide either shows the pointing hand (Click
                // non-zero) or closes at once and resumes the action.
                if (mFightGuide.Talk.Count <= 0)
                {
                    if (mFightGuide.Click != 0)
                    {
                        Main.gameObject.SetActive(false);
                        UI_HandTips.gameObject.SetActive(true);
                        Transform Hand = PublicFunction.GetComponentByLocalPath<Transform>(UI_HandTips.gameObject, "Hand");
                        // The hand moves 88 units left per Click step from x = -55 at y = 59.
                        // Click 1 gives x -55, Click 2 gives -143 and Click 3 gives -231.
                        Hand.localPosition = new Vector3(-55 - (mFightGuide.Click - 1) * 88, 59, 0);
                        BoxCollider handBox = PublicFunction.GetComponentByLocalPath<BoxCollider>(UI_HandTips.gameObject, "Hand/Bkg");
                        UIEventListener lis = UIEventListener.Get(handBox.gameObject);
                        // Assigning onClick replaces any earlier handler instead of adding one.
                        // The click hides NewBoot and resumes the action with the arguments this
                        // call received.
                        lis.onClick = delegate(GameObject go1) { sNewBoot.gameObject.SetActive(false); mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt); };
                    }
                    else
                    {
                        sNewBoot.gameObject.SetActive(false);
                        mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt);
                    }
                    return;
                }
                Main.gameObject.SetActive(true);
                UI_HandTips.gameObject.SetActive(false);
                // bol is true (the default) when a talk line is first shown and false when the
                // handler re-enters after a click during typing. Only the first case reloads and
                // slides the portrait. HeroIcon is indexed in step with Talk and both lose their
                // first entry together, so HeroIcon needs at least as many entries as Talk.
                if (bol)
                {
                    SetTextrue(DBStore.instance.HeroDic()[mFightGuide.HeroIcon[0].id].AngerIcon);
                    SetTran(mFightGuide.HeroIcon[0].count == 1);
                }
                if (bol == true)
                {
                    // The label is switched off and on around the text change so the enabled
                    // TypewriterEffect gets a fresh enable for the new line.
                    mTalkUILabel.GetComponent<TypewriterEffect>().enabled = true;
                    mTalkUILabel.gameObject.SetActive(false);
                    mTalkUILabel.text = Game.GetLanguageByKey(mFightGuide.Talk[0]);
                    mTalkUILabel.gameObject.SetActive(true);
                }
                else
                {
                    // Skip-typing path: with the typewriter disabled, the whole line is set at
                    // once. The next click then finds the full text and advances.
                    mTalkUILabel.GetComponent<TypewriterEffect>().enabled = false;
                    mTalkUILabel.text = Game.GetLanguageByKey(mFightGuide.Talk[0]);

                }
                // The handler treats the label as finished when its text equals the full localized
                // line. So while the typewriter is still running, the first click completes the
                // line (bol false) and a second click advances.
                UIEventListener.Get(box.gameObject).onClick = delegate(GameObject go)
                {
                    if (mTalkUILabel.text == Game.GetLanguageByKey(mFightGuide.Talk[0]))
                    {
                        // Removes the first talk line and icon from the guide object the caller
                        // passed in, so its lists are used up as the guide runs. The recursive
                        // call uses the default bol true, which loads the next portrait and
                        // restarts typing.
                        if (mFightGuide.Talk.Count > 1)
                        {
                            mFightGuide.Talk.RemoveAt(0);
                            mFightGuide.HeroIcon.RemoveAt(0);
                            OpenNewBattleBoot(mInterCmdCtrl, data, nextActionType, err, lastEvt, mAttack, mFightGuide);
                        }
                        else
                        {
                            // Ends the guide the same way as the no-talk branch above: show the
                            // hand when Click is set, otherwise close and resume at once.
                            if (mFightGuide.Click != 0)
                            {
                                Main.gameObject.SetActive(false);
                                UI_HandTips.gameObject.SetActive(true);
                                Transform Hand = PublicFunction.GetComponentByLocalPath<Transform>(UI_HandTips.gameObject, "Hand");
                                Hand.localPosition = new Vector3(-55 - (mFightGuide.Click - 1) * 88, 59, 0);
                                BoxCollider handBox = PublicFunction.GetComponentByLocalPath<BoxCollider>(UI_HandTips.gameObject, "Hand/Bkg");
                                UIEventListener lis = UIEventListener.Get(handBox.gameObject);
                                lis.onClick = delegate(GameObject go1) { sNewBoot.gameObject.SetActive(false); mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt); };
                            }
                            else
                            {
                                sNewBoot.gameObject.SetActive(false);
                                mInterCmdCtrl.EnterOneAction1(data, nextActionType, err, lastEvt);
                            }
                        }
                    }
                    else
                    {
                        OpenNewBattleBoot(mInterCmdCtrl, data, nextActionType, err, lastEvt, mAttack, mFightGuide,false);
                    }
                };
            }
        }
        /// <summary>
        /// Clears the texture first so the previous portrait is not shown while the load runs. The
        /// load callback assigns the result cast with as, which gives null when the loaded object
        /// is not a Texture2D.
        /// </summary>
        void SetTextrue(string str)
        {
            UITexture mTexture = PublicFunction.GetComponentByLocalPath<UITexture>(gameObject, "NewBoot/Main/Texture");
            mTexture.mainTexture = null;
            Game.GetResourceManager().LoadTexture2D(str, (key, obj, userData) =>
            {
                mTexture.mainTexture = obj as Texture2D;

            }, null);
        }
        /// <summary>
        /// bol true places the portrait at (-312,256) and the text at (-60,160), and the portrait
        /// slides in from 200 units to its left, (-512,256). bol false mirrors this: portrait at
        /// (312,256) sliding from (512,256), with the text at (-445,160). ResetToBeginning before
        /// PlayForward restarts the slide even if an earlier one is still running.
        /// </summary>
        void SetTran(bool bol)
        {
            TweenPosition tween = PublicFunction.GetComponentByLocalPath<TweenPosition>(gameObject, "NewBoot/Main/Texture");
            if (bol)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/Texture").localPosition = new Vector3(-312, 256, 0);
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/TalkUILabel").localPosition = new Vector3(-60, 160, 0);
                tween.from = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/Texture").localPosition + new Vector3(-200, 0, 0);
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/Texture").localPosition = new Vector3(312, 256, 0);
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/TalkUILabel").localPosition = new Vector3(-445, 160, 0);
                tween.from = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/Texture").localPosition + new Vector3(200, 0, 0);
            }
            tween.to = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "NewBoot/Main/Texture").localPosition;
            tween.ResetToBeginning();
            tween.PlayForward();
        }

        /// <summary>
        /// Static, so it runs without an instance. It calls LoadAsset on BloodAngryPart, FlyFigure,
        /// FlyText and FlySpecialFigure in that order.
        /// </summary>
        public static void LoadAsset()
        {
            BloodAngryPart.LoadAsset();
            FlyFigure.LoadAsset();
            FlyText.LoadAsset();
            FlySpecialFigure.LoadAsset();
        }

        /// <summary>
        /// Unloads BloodAngryPart, FlyFigure and FlyText assets, then asks Unity to free
        /// unreferenced assets. Resources.UnloadUnusedAssets runs asynchronously, and this method
        /// does not wait for it.
        /// </summary>
        public static void UnloadAsset()
        {
            BloodAngryPart.UnloadAsset();
            FlyFigure.UnloadAsset();
            FlyText.UnloadAsset();
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Builds empty pools and brings child UI to its start state. The pools hold nothing until
        /// the CreateXToPool methods run, and every Show method and CreateOneBloodHudFromPool
        /// throws while its stack is empty. The narrator starts only in the choose-main-actor
        /// scene.
        /// </summary>
        protected override void onInit()
        {
            if (BattleGlobal.isChoosingMainActorScene)
                StartNarratorLabelInit();
            else
            {
                if (BattleDebugSign)
                    Debug.Log("-------No Narrator--------");
            }
            // Static setup for the bar type runs before any bar is created from the pool.
            BloodAngryPart.StaticInit();

            // 血怒条初始化
            mBloodHudGrpGameObj = bloodHudGrpTrans.gameObject;
            // The capacity of 13 only presizes the collection. Stacks, dictionaries and the list
            // all grow past it when more widgets are added.
            mUnusedHudStack = new Stack<BloodAngryPart>(13);
            mBloodAngryHudDict = new Dictionary<int, BloodAngryPart>(13);
            mActiveHudList = new List<BloodAngryPart>(13);

            // 飘数字初始化
            mFlyFigureStack = new Stack<FlyFigure>(13);
            mActiveFlyFigureDict = new Dictionary<int, FlyFigure>(13);

            // 飘字初始化
            mFlyTextStack = new Stack<FlyText>(13);
            mActiveFlyTextDict = new Dictionary<int, FlyText>(13);

            // 加速飘数字初始化
            mFlySpecialFigureStack = new Stack<FlySpecialFigure>(13);
            mActiveFlySpecialFigureDict = new Dictionary<int, FlySpecialFigure>(13);

            // 持续飘字初始化
            mRunningForeverFlyFigureDict = new Dictionary<string, FlyFigure>();
            mRunningForeverFlyTextDict = new Dictionary<string, FlyText>();
            mRunningForeverFlySpecialFigureDict = new Dictionary<string, FlySpecialFigure>();

            // speedBtn初始化
            speedBtn.Init(this);

            // TalkTip初始化
            sayTipList.Init();

            // RoundCountUI初始化
            roundCountUI.Init();

            // JumpBtn初始化
            jumpBtn.SetActive(false);

            // 初始化跳剧情按钮
            storyLineJumpBtn.SetActive(false);

            // 初始化自动切换按钮
            autoSwitchBtn.Init();
            // Initialized and then hidden. Restore later calls autoSwitchBtn.Restore instead of
            // repeating Init.
            autoSwitchBtn.SetActive(false);

            // 初始化fadeTex
            InitFade();

            // 初始化mHeroSkillUI
            mHeroSkillUI.SetActive(false);

            // _battleSkillNameUI初始化
            battleSkillNameUI.Init();

            // 战斗控制UI初始化
            battleCtrlUI.Init();
            // Initialized and then hidden. SetUIPanelVisible also hides it whenever the panel's
            // active flag changes.
            battleCtrlUI.SetActive(false);

            // 背景点击初始化
            bkgBtn.Init();

            uiHandTip.SetActive(false);

            // Created last, so a BackupActiveInfo call made during the initializations above would
            // hit a null object.
            mBackupActiveInfo = new ActiveInfo();
        }


        /// <summary>
        /// Resets the HUD for another battle without destroying anything. Every in-use bar and fly
        /// widget is hidden and pushed back onto its stack, so afterwards the stacks again hold
        /// every widget that was created. The panel is hidden first, which also hides the hand tip.
        /// </summary>
        public void Restore()
        {
            SetUIPanelVisible(false);

            // 血怒条
            bloodHudGrpTrans.gameObject.SetActive(true);    // 父节点设置为可见
            // Any camera set through the camera property during the battle is replaced here.
            mCam = mInitCam;                                // 恢复摄像机

            // Every bar goes back to the pool below, so the visible list is emptied before the
            // loop rather than item by item.
            mActiveHudList.Clear();
            // 遍历血怒条组，回收已经在使用的血怒条
            foreach (var kv in mBloodAngryHudDict)
            {
                NGUITools.SetActive(kv.Value.cachedGameobject, false);
                mUnusedHudStack.Push(kv.Value);
            }
            mBloodAngryHudDict.Clear();

            // 飘数字
            // 遍历飘数字组，回收已经在使用的飘数字
            foreach (var kv in mActiveFlyFigureDict)
            {
                // Fly widgets get their own Restore before pooling. Bars are only hidden and
                // pushed.
                kv.Value.Restore();
                NGUITools.SetActive(kv.Value.cachedGameobject, false);
                mFlyFigureStack.Push(kv.Value);
            }
            mActiveFlyFigureDict.Clear();

            // 特殊飘数字
            // 遍历特殊飘数字组，回收已经在使用的飘数字
            foreach (var kv in mActiveFlySpecialFigureDict)
            {
                kv.Value.Restore();
                NGUITools.SetActive(kv.Value.cachedGameobject, false);
                mFlySpecialFigureStack.Push(kv.Value);
            }
            mActiveFlySpecialFigureDict.Clear();

            // 飘字
            // 遍历飘字组，回收已经在使用的飘字
            foreach (var kv in mActiveFlyTextDict)
            {
                kv.Value.Restore();
                NGUITools.SetActive(kv.Value.cachedGameobject, false);
                mFlyTextStack.Push(kv.Value);
            }
            mActiveFlyTextDict.Clear();
            // Forever widgets were also stored in the active dictionaries by the Show methods, so
            // the loops above already pooled them. Clearing here drops only the string ids.
            mRunningForeverFlyFigureDict.Clear();   // 持续飘字重置
            mRunningForeverFlyTextDict.Clear();
            mRunningForeverFlySpecialFigureDict.Clear();

            // Hides the overlay at alpha 0, then ends any running tween with the same call
            // StopFade uses. Otherwise DoUpdateFade would keep writing alpha to the hidden sprite.
            InitFade();
            mFadeTween.FinishChanging(false, false);

            // SpeedBtn复原
            speedBtn.Restore();

            // TalkTip复原
            sayTipList.Restore();

            // JumpBtn复原
            jumpBtn.SetActive(false);

            // RoundCountUI复原

            RoleBase roleBase = DBStore.instance.getRoleBase(79);
            // The round counter restarts at 0 out of the value stored in role base entry 79.
            // int.Parse throws if that value is not an integer string.
            int maxRound = int.Parse(roleBase.Value);
            roundCountUI.SetRoundCount(0, maxRound);

            // 跳过剧情按钮复原
            storyLineJumpBtn.SetActive(false);

            // 自动切换按钮复原
            autoSwitchBtn.Restore();

            mHeroSkillUI.SetActive(false);
            // The HeroSkillMgr singleton is reset together with the hidden skill UI.
            HeroSkillMgr.Instance.Restore();

            // 战斗技能名称UI复原
            battleSkillNameUI.Init();

            // The pause button is hidden. BackupActiveInfo and RecoverActive are the other places
            // in this class that change its active state.
            pauseBtn.SetActive(false);

            // 战斗信息隐藏
            mSceneInfo.Hide();
            
            // 重置背景点击
            bkgBtn.Restore();

            uiHandTip.SetActive(false);
        }

        /// <summary>
        /// Final teardown: Release is called on every widget, in use or idle, and each collection
        /// is then set to null. Any later call that touches these collections throws
        /// NullReferenceException, so this must run last. Widgets in the forever dictionaries are
        /// also in the active dictionaries and reach Release through both loops.
        /// </summary>
        protected override void onRelease()
        {
            // 回收所有正在使用的飘数字
            foreach (var kv in mActiveFlyFigureDict)
            {
                kv.Value.Release();
            }
            mActiveFlyFigureDict.Clear();
            mActiveFlyFigureDict = null;

            // 回收所有未使用的飘数字
            foreach (FlyFigure figure in mFlyFigureStack)
            {
                figure.Release();
            }
            mFlyFigureStack.Clear();
            mFlyFigureStack = null;

            // 回收所有正在使用的特殊飘数字
            foreach (var kv in mActiveFlySpecialFigureDict)
            {
                kv.Value.Release();
            }
            mActiveFlySpecialFigureDict.Clear();
            mActiveFlySpecialFigureDict = null;

            // 回收所有未使用的特殊飘数字
            foreach (FlySpecialFigure figure in mFlySpecialFigureStack)
            {
                figure.Release();
            }
            mFlySpecialFigureStack.Clear();
            mFlySpecialFigureStack = null;

            // 回收所有正在使用的飘字
            foreach (var kv in mActiveFlyTextDict)
            {
                kv.Value.Release();
            }
            mActiveFlyTextDict.Clear();
            mActiveFlyTextDict = null;
            // 回收所有未使用的飘字
            foreach (FlyText flyText in mFlyTextStack)
            {
                flyText.Release();
            }
            mFlyTextStack.Clear();
            mFlyTextStack = null;
            // Each part in this list is also a value in mBloodAngryHudDict and is released there,
            // so the list is only cleared.
            mActiveHudList.Clear();
            mActiveHudList = null;
            // 回收所有正在使用的血怒条
            foreach (var kv in mBloodAngryHudDict)
            {
                kv.Value.Release();
            }
            mBloodAngryHudDict.Clear();
            mBloodAngryHudDict = null;

            // 回收所有未使用的血怒条
            while (mUnusedHudStack.Count > 0)
            {
                mUnusedHudStack.Pop().Release();
            }
            mUnusedHudStack = null;

            // 回收常驻飘字 - FlyFigure 
            foreach (var kv in mRunningForeverFlyFigureDict)
            {
                kv.Value.Release();
            }
            mRunningForeverFlyFigureDict.Clear();
            mRunningForeverFlyFigureDict = null;

            // 回收常驻飘字 - FlyText
            foreach (var kv in mRunningForeverFlyTextDict)
            {
                kv.Value.Release();
            }
            mRunningForeverFlyTextDict.Clear();
            mRunningForeverFlyTextDict = null;

            // 回收常驻飘字 - FlySpecialFigure
            foreach (var kv in mRunningForeverFlySpecialFigureDict)
            {
                kv.Value.Release();
            }
            mRunningForeverFlySpecialFigureDict.Clear();
            mRunningForeverFlySpecialFigureDict = null;
        }

        /// <summary>
        /// 初始化军团副本关卡HUD
        /// </summary>
        public void InitLeagueCarbonHud()
        {
            // Reads the checkpoint chosen in LegionCheckpointProxy and looks up its spot and star
            // condition. The star panel is turned on only when NowChooseType is 1 and the
            // condition's Id is 3; otherwise mStarEstimate keeps its current state.
            LegionCheckpointProxy legionCheckpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;

            GuildDungeonSpot guildDungeonSpot = DBStore.instance.getGuildDungeonSpot(legionCheckpointProxy.NowChoosId);
            StarCondition starCondition = DBStore.instance.getStarCondition(guildDungeonSpot.StarCondition);
            if (legionCheckpointProxy.NowChooseType == 1 && starCondition.Id == 3)
            {
                mStarEstimate.SetActive(true);
                mStarEstimate.transform.FindChild("StarEstimateA").gameObject.SetActive(true);

                UILabel tip = mStarEstimate.transform.Find("StarEstimateB/BGSprite/TIPS").gameObject.GetComponent<UILabel>();
                tip.text = Game.GetLanguageByKey("StarCondition0003");
                // Fills labels 0 to 3 from Value2[0..3], so Value2 needs at least four entries
                // here or the indexer throws. The "[b]" prefix is NGUI bold markup.
                for (int i = 0; i < 4; ++i)
                {
                    Transform trans = mStarEstimate.transform.Find("StarEstimateB/BGSprite/Label" + i.ToString());
                    UILabel label = trans.gameObject.GetComponent<UILabel>();
                    label.text = "[b]" + starCondition.Value2[i];
                }
            }
        }

        /// <summary>
        /// 改变星级估计
        /// </summary> 
        public void ChangeStarEstimate(int round)
        {
            // starCount ends at the index of the first threshold that is at least round, or at
            // Value2.Count if none is. For example, with thresholds [5,10,15,20] and round 12 it
            // stops at 2, dimming stars 0 and 1 and turning labels 0 and 1 red. Round 3 changes
            // nothing and round 25 dims all four.
            if (mStarEstimate.activeSelf)
            {
                LegionCheckpointProxy legionCheckpointProxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;

                GuildDungeonSpot guildDungeonSpot = DBStore.instance.getGuildDungeonSpot(legionCheckpointProxy.NowChoosId);
                StarCondition starCondition = DBStore.instance.getStarCondition(guildDungeonSpot.StarCondition);
                int starCount = 0;
                for (; starCount < starCondition.Value2.Count; ++starCount)
                {
                    if (round <= starCondition.Value2[starCount])
                        break;
                }
                // This method only ever dims stars and reddens labels. A later call with a smaller
                // round leaves earlier changes in place.
                for (int i = 0; i < starCount; ++i)
                {
                    Transform trans = mStarEstimate.transform.Find("StarEstimateA/BGSprite/Star" + i.ToString());
                    UISprite starSprite = trans.gameObject.GetComponent<UISprite>();
                    starSprite.color = new Color(0f, 0f, 0f, 0.5f);

                    trans = mStarEstimate.transform.Find("StarEstimateB/BGSprite/Star" + i.ToString());
                    starSprite = trans.gameObject.GetComponent<UISprite>();
                    starSprite.color = new Color(0f, 0f, 0f, 0.5f);

                    trans = mStarEstimate.transform.Find("StarEstimateB/BGSprite/Label" + i.ToString());
                    UILabel label = trans.gameObject.GetComponent<UILabel>();
                    label.color = new Color(1f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// obj is expected to be the star estimate root holding both StarEstimateA and
        /// StarEstimateB. A is hidden and B is shown with its slide played forward; a missing
        /// TweenPosition just skips the slide.
        /// </summary>
        public void OnLeagueCarbonClickA(GameObject obj)
        {
            Transform A = obj.transform.FindChild("StarEstimateA");
            Transform B = obj.transform.FindChild("StarEstimateB");

            A.gameObject.SetActive(false);
            B.gameObject.SetActive(true);
            TweenPosition tweenPos = B.gameObject.GetComponent<TweenPosition>();
            if (null != tweenPos)
            {
                tweenPos.PlayForward();
            }
        }

        /// <summary>
        /// Plays B's slide backward without hiding it. A comes back only through
        /// NotifyLeagueCarbonTweenFinished.
        /// </summary>
        public void OnLeagueCarbonClickB(GameObject obj)
        {
            Transform B = obj.transform.FindChild("StarEstimateB");
            B.gameObject.SetActive(true);
            TweenPosition tweenPos = B.gameObject.GetComponent<TweenPosition>();
            if (null != tweenPos)
            {
                tweenPos.PlayReverse();
            }
        }

        /// <summary>
        /// Shows A again only when B's local y is above 0. Which end of B's tween meets that test
        /// depends on the from and to values set on B's TweenPosition.
        /// </summary>
        public void NotifyLeagueCarbonTweenFinished(GameObject obj)
        {
            Transform A = obj.transform.FindChild("StarEstimateA");
            Transform B = obj.transform.FindChild("StarEstimateB");
            if (B.gameObject.transform.localPosition.y > 0)
            {
                A.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// 初始化竞技场HUD
        /// </summary>
        public void InitTopArenaHud(List<bool> resultList)
        {
            // Swaps the normal round counter for the arena progress panel. curReportIdx 0 to 4
            // selects one of five language keys; any other value sets the label text to null.
            roundCountUI.SetActive(false);
            mProgressForTopArena.SetActive(true);
            Transform trans = mProgressForTopArena.transform.Find("Turns");
            UILabel label = trans.gameObject.GetComponent<UILabel>();
            string text = null;
            if (BattleGlobal.curReportIdx == 0)
                text = Game.GetLanguageByKey("BattleHud0000");
            else if (BattleGlobal.curReportIdx == 1)
                text = Game.GetLanguageByKey("BattleHud0001");
            else if (BattleGlobal.curReportIdx == 2)
                text = Game.GetLanguageByKey("BattleHud0002");
            else if (BattleGlobal.curReportIdx == 3)
                text = Game.GetLanguageByKey("BattleHud0003");
            else if (BattleGlobal.curReportIdx == 4)
                text = Game.GetLanguageByKey("BattleHud0004");
            label.text = text;

            // Hero panels need both the arena proxy and an opponent record. Without them both
            // panels are hidden and the cups are not touched.
            TopArenaProxy topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            if (topArenaProxy != null && topArenaProxy.CurrentPlayerData != null)
            {
                mHeroInfoForTopArenaLeft.SetActive(true);
                mHeroInfoForTopArenaRight.SetActive(true);
                PeakArenaFormat peakArenaFormat = DBStore.instance.getPeakArenaFormat((int)topArenaProxy.TopArenaSelfInfo.byFightType);
                // 刷新杯子显示
                trans = mHeroInfoForTopArenaLeft.transform.FindChild("Cups");
                // Up to five cups per side; cups at or above WinTimes are hidden. A left cup is
                // white when resultList has true at that index, and a right cup is white when it
                // has false. Cups with no result yet stay dark at half alpha. For example, with
                // WinTimes 3, results [true,false] and curReportIdx 2, left cup 0 and right cup 1
                // are white, the rest dark, and right cup 1 pulses.
                for (int i = 0; i < 5; ++i)
                {
                    Transform cupTrans = trans.FindChild("Cup" + i.ToString());
                    if (null != cupTrans)
                    {
                        if (i < peakArenaFormat.WinTimes)
                        {
                            cupTrans.gameObject.SetActive(true);
                            UISprite cup = cupTrans.gameObject.GetComponent<UISprite>();
                            if (i < resultList.Count && resultList[i])
                            {
                                cup.color = Color.white;
                            }
                            else
                            {
                                cup.color = new Color(0.0f, 0.0f, 0.0f, 0.5f);
                            }

                            // Only the cup for the report just finished (curReportIdx - 1) pulses,
                            // on the side that won it. resultList[curReportIdx - 1] is read
                            // without a count check, so the list must reach that index whenever
                            // that cup is within WinTimes.
                            if (i == BattleGlobal.curReportIdx - 1 && resultList[BattleGlobal.curReportIdx - 1])
                            {
                                TweenScale tweenScale = cupTrans.gameObject.GetComponent<TweenScale>();
                                tweenScale.from = new Vector3(1f, 1f);
                                tweenScale.to = new Vector3(1.5f, 1.5f);
                                tweenScale.delay = 0.3f;
                                tweenScale.duration = 1.5f;
                                tweenScale.style = UITweener.Style.Once;
                                // The left pulse lasts 1.5 s and the right pulse, set further
                                // down, lasts 3 s. Both use a 0.3 s delay and a 1 to 1.5 scale.
                                tweenScale.PlayForward();
                                tweenScale.PlayReverse();
                            }
                        }
                        else
                        {
                            cupTrans.gameObject.SetActive(false);
                        }
                    }
                }

                trans = mHeroInfoForTopArenaRight.transform.FindChild("Cups");
                for (int i = 0; i < 5; ++i)
                {
                    Transform cupTrans = trans.FindChild("Cup" + i.ToString());
                    if (null != cupTrans)
                    {
                        if (i < peakArenaFormat.WinTimes)
                        {
                            cupTrans.gameObject.SetActive(true);
                            UISprite cup = cupTrans.gameObject.GetComponent<UISprite>();
                            if (i < resultList.Count && !resultList[i])
                            {
                                cup.color = Color.white;
                            }
                            else
                            {
                                cup.color = new Color(0.0f, 0.0f, 0.0f, 0.5f);
                            }

                            if (i == BattleGlobal.curReportIdx - 1 && !resultList[BattleGlobal.curReportIdx - 1])
                            {
                                TweenScale tweenScale = cupTrans.gameObject.GetComponent<TweenScale>();
                                tweenScale.from = new Vector3(1f, 1f);
                                tweenScale.to = new Vector3(1.5f, 1.5f);
                                tweenScale.delay = 0.3f;
                                tweenScale.duration = 3f;
                                tweenScale.style = UITweener.Style.Once;
                                tweenScale.PlayForward();
                                tweenScale.PlayReverse();
                            }
                        }
                        else
                        {
                            cupTrans.gameObject.SetActive(false);
                        }
                    }
                }

                // 刷新英雄信息
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            
                CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;

                // The left panel shows the local player from PlayerProxy. When the portrait id is
                // found as a hero with HeroType 1, the icon comes from MountProxy using the static
                // CampProxy.mLastSelfRank, and only when CampProxy is registered.
                Hero hero = DBStore.instance.getHero((int)playerProxy.playerBaseInfo.playerPicID);
                trans = mHeroInfoForTopArenaLeft.transform.Find("HeroIconBG/HeroIcon");
                UISprite icon = trans.gameObject.GetComponent<UISprite>();
                // A portrait that is no hero (an official avatar of RoleAvatar) leaves the hero icon as it is.
                if (hero != null)
                {
                    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                    if (campProxy != null && hero.HeroType == 1)
                    {
                        icon.spriteName = MountProxy.GetRoleIconByTitleID((int)playerProxy.playerBaseInfo.playerPicID, CampProxy.mLastSelfRank);
                    }
                    else
                    {
                        icon.spriteName = hero.Icon;
                    }
                }
                trans = mHeroInfoForTopArenaLeft.transform.Find("Name");
                UILabel name = trans.gameObject.GetComponent<UILabel>();
                // Name and level get NGUI bold markup; the name carries the tag twice.
                name.text = "[b][b]" + playerProxy.playerBaseInfo.name;

                trans = mHeroInfoForTopArenaLeft.transform.Find("LevelBG/Level");
                UILabel level = trans.gameObject.GetComponent<UILabel>();
                level.text = "[b]" + playerProxy.playerBaseInfo.level;

                trans = mHeroInfoForTopArenaRight.transform.Find("HeroIconBG/HeroIcon");
                icon = trans.gameObject.GetComponent<UISprite>();
                // The right panel uses the opponent's avatarId and campTitle. The HeroType 1
                // branch here does not check CampProxy.
                hero = DBStore.instance.getHero((int)topArenaProxy.CurrentPlayerData.showInfo.avatarId);
                if (hero != null)
                {
                    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                    if (hero.HeroType == 1)
                    {
                        icon.spriteName = MountProxy.GetRoleIconByTitleID((int)topArenaProxy.CurrentPlayerData.showInfo.avatarId, topArenaProxy.CurrentPlayerData.showInfo.campTitle);
                    }
                    else
                    {
                        icon.spriteName = hero.Icon;
                    }
                }

                trans = mHeroInfoForTopArenaRight.transform.Find("Name");
                name = trans.gameObject.GetComponent<UILabel>();
                name.text = "[b][b]" + topArenaProxy.CurrentPlayerData.showInfo.roleName;

                trans = mHeroInfoForTopArenaRight.transform.Find("LevelBG/Level");
                level = trans.gameObject.GetComponent<UILabel>();
                level.text = "[b]" + topArenaProxy.CurrentPlayerData.showInfo.level;
            }
            else
            {
                mHeroInfoForTopArenaLeft.SetActive(false);
                mHeroInfoForTopArenaRight.SetActive(false);
            }
        }

        /// <summary>
        /// 设置回合数信息
        /// </summary>
        public void SetRoundInfo(int currRound, int maxRound)
        {
            // In the arena module the round count goes to the arena panel's Rounds label, so
            // currRound 3 of 30 reads "[b]3/30". Otherwise it goes to the regular counter, which
            // is skipped if roundCountUI is null.
            PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            if (proxy != null && proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TOPARENA)
            {
                Transform trans = mProgressForTopArena.transform.Find("Rounds");
                UILabel label = trans.gameObject.GetComponent<UILabel>();
                label.text = string.Format("[b]{0}/{1}", currRound, maxRound);
            }
            else if (null != roundCountUI)
            {
                roundCountUI.SetRoundCount(currRound, maxRound);
            }
        }


        /// <summary>
        /// 备份Active状态
        /// </summary>
        public void BackupActiveInfo()
        {
            // Captures each control's own activeSelf flag, not activeInHierarchy, so a control
            // under an inactive parent can still be saved as active.
            mBackupActiveInfo.isJumpBtnActive = jumpBtn.gameObject.activeSelf;
            mBackupActiveInfo.isSpeedBtnActive = speedBtn.cachedGameobj.activeSelf;
            mBackupActiveInfo.isRoundCountUIActive = roundCountUI.cachedGameobj.activeSelf;
            mBackupActiveInfo.isStoryLineJumpBtnActive = storyLineJumpBtn.gameObject.activeSelf;
            mBackupActiveInfo.isAutoSwitchBtnActive = autoSwitchBtn.gameObject.activeSelf;
            mBackupActiveInfo.isHeroSkillUIActive = mHeroSkillUI.gameObject.activeSelf;
            mBackupActiveInfo.isPauseBtnActive = pauseBtn.gameObject.activeSelf;
            mBackupActiveInfo.isUIHandTipActive = uiHandTip.activeSelf;
        }

        /// <summary>
        /// 恢复Active状态
        /// </summary>
        public void RecoverActive()
        {
            // Writes back the flags saved by the last BackupActiveInfo through each control's
            // SetActive.
            jumpBtn.SetActive(mBackupActiveInfo.isJumpBtnActive);
            speedBtn.SetActive(mBackupActiveInfo.isSpeedBtnActive);
            roundCountUI.SetActive(mBackupActiveInfo.isRoundCountUIActive);
            storyLineJumpBtn.SetActive(mBackupActiveInfo.isStoryLineJumpBtnActive);
            autoSwitchBtn.SetActive(mBackupActiveInfo.isAutoSwitchBtnActive);
            mHeroSkillUI.SetActive(mBackupActiveInfo.isHeroSkillUIActive);
            pauseBtn.SetActive(mBackupActiveInfo.isPauseBtnActive);
            uiHandTip.SetActive(mBackupActiveInfo.isUIHandTipActive);
        }

        /// <summary>
        /// Only records the camera for Restore; mCam does not change until Restore runs or the
        /// camera setter is used.
        /// </summary>
        public void SetInitCamera(Camera cam)
        {
            mInitCam = cam;
        }

        /// <summary>
        /// Write-only; assigning it redirects every later projection and raycast to the new camera
        /// right away.
        /// </summary>
        public Camera camera
        {
            set
            {
                mCam = value;
            }
        }

        // 当前血怒条的数量
        public int bloodHudCount
        {
            // Counts every bar taken from the pool, including hidden ones that are not in
            // mActiveHudList.
            get { return mBloodAngryHudDict.Count; }
        }

        /// 创建血怒条到池子中
        /// nCount {int} - 创建的数量
        public void CreateBloodHudToPool(int nCount)
        {
            // Setting Transform.parent keeps world scale, so localScale is reset to one after
            // reparenting to match the group's scale. Each part is hidden before it goes onto the
            // stack.
            for (int i = 0; i < nCount; ++i)
            {
                BloodAngryPart part = BloodAngryPart.CreateInstanceFromAsset();

                part.Init();
                part.cachedGameobject.SetActive(false);
                part.cachedTransform.parent = bloodHudGrpTrans;
                part.cachedTransform.localScale = Vector3.one;
                mUnusedHudStack.Push(part);
            }
        }

        // 血怒条管理接口 - 非EM系统调用
        // 从池子中创建一个血怒条
        public void CreateOneBloodHudFromPool(int id)
        {
            // The bar starts hidden and is not yet in mActiveHudList. SetBloodAngryHudActive(id,
            // true) must be called to show it and include it in SortBloodAngryHudList.
            // Dictionary.Add throws on an id already in use, so check IsOneBloodHudInUsing first.
            if (mUnusedHudStack.Count > 0)
            {
                BloodAngryPart part = mUnusedHudStack.Pop();
                mBloodAngryHudDict.Add(id, part);
                part.intkey = (uint)id;
                pBloodAngryPartDic[id] = part;
                // Arms come from the battle unit with the same id. When InterCmdCtrl or the unit
                // is missing, only a warning is logged and the bar keeps whatever arms it showed
                // last.
                if (InterCmdCtrl.sInstance != null)
                {
                    SanGuo.Battle.Unit data = InterCmdCtrl.sInstance.GetUnitFormId((uint)id);
                    if (data != null && part != null)
                    {
                        // armsid goes through int before the enum cast, so any integer value maps
                        // onto BloodArmsType without a check.
                        part.ShowArms((BloodArms.BloodArmsType)(int)data.armsid, data.armslv);
                    }
                    else
                    {
                        if (data == null)
                        {
                            Debug.LogWarning("data == null");
                        }
                        if (part == null)
                        {
                            Debug.LogWarning("bloodAngryPart == null");
                        }
                    }
                }
                else
                {
                    Debug.LogWarning("InterCmdCtrl.sInstance == null");
                }
            }
            else
            {
                // The pool does not grow on demand; CreateBloodHudToPool must have made enough
                // bars beforehand.
                throw new UnityException("Hud Stack is empty");
            }
        }

        // 查询某个志Id的角色的血怒条是否在使用中
        public bool IsOneBloodHudInUsing(int id)
        {
            return mBloodAngryHudDict.ContainsKey(id);
        }

        // 回收某个id的血怒条
        public void RemoveOneBloodHud(int id)
        {
            // An unknown id is ignored. Only a visible bar is in mActiveHudList, so the list is
            // touched only in that case, and the bar is hidden before it goes back to the pool.
            BloodAngryPart bloodAngryPart;
            if (mBloodAngryHudDict.TryGetValue(id, out bloodAngryPart))
            {
                // 如果是正在使用中的血怒条，要从正在使用血怒条列表移除
                if (bloodAngryPart.cachedGameobject.activeSelf)
                {
                    bloodAngryPart.cachedGameobject.SetActive(false);
                    mActiveHudList.Remove(bloodAngryPart);
                }
                mUnusedHudStack.Push(bloodAngryPart);
                mBloodAngryHudDict.Remove(id);
            }
        }

        // 改变某个id的血条颜色
        public void SetBloodHudColor(int id, BloodHud.ColorMode colorMode)
        {
            // Unlike RemoveOneBloodHud and ClearBuffIcon, an unknown id here throws.
            BloodAngryPart part;
            if (mBloodAngryHudDict.TryGetValue(id, out part))
            {
                part.SetBloodHudColor(colorMode);
            }
            else
            {
                throw new UnityException("Hud not found");
            }
        }

        /// <summary>
        /// 创建飘数字到池子中
        /// nCount {int} - 创建的数量
        /// </summary>
        public void CreateFlyFigureToPool(int nCount)
        {
            // Same steps as the bar pool, but parented under figureHudGrpTrans and hidden with
            // NGUITools.SetActive after parenting.
            for (int i = 0; i < nCount; ++i)
            {
                FlyFigure flyFigure = FlyFigure.CreateInstanceFromAsset();
                flyFigure.Init();
                flyFigure.cachedTransform.parent = figureHudGrpTrans;
                NGUITools.SetActive(flyFigure.cachedGameobject, false);
                flyFigure.cachedTransform.localScale = Vector3.one;
                mFlyFigureStack.Push(flyFigure);
            }
        }

        /// <summary>
        /// 创建飘字到池子中
        /// nCount {int} - 创建的数量
        /// </summary>
        public void CreateFlyTextToPool(int nCount)
        {
            // Fills the FlyText pool that ShowSpecialTextAt3DPos draws from.
            for (int i = 0; i < nCount; ++i)
            {
                FlyText flyText = FlyText.CreateInstanceFromAsset();
                flyText.Init();
                flyText.cachedTransform.parent = figureHudGrpTrans;
                NGUITools.SetActive(flyText.cachedGameobject, false);
                flyText.cachedTransform.localScale = Vector3.one;
                mFlyTextStack.Push(flyText);
            }
        }

        public void CreateFlySpecialFigureToPool(int nCount)
        {
            for (int i = 0; i < nCount; ++i)
            {
                // Fills the pool used by ShowSpecialFigureAt3DPos.
                FlySpecialFigure figure = FlySpecialFigure.CreateInstanceFromAsset();
                figure.Init();
                figure.cachedTransform.parent = figureHudGrpTrans;
                NGUITools.SetActive(figure.cachedGameobject, false);
                figure.cachedTransform.localScale = Vector3.one;
                mFlySpecialFigureStack.Push(figure);
            }
        }
        /// <summary>
        /// 根据hudId更新3D位置
        /// hudId {int} - 唯一标识
        /// pos {Vector3} - 三维空间的坐标
        /// 坐标是相对于摄像机选取的基坐标
        /// </summary>
        public void UpdateBloodAngryHud3DPos(int hudId, Vector3 pos, Transform tran)
        {
            // Throws KeyNotFoundException for an id with no bar, and uses whatever camera mCam
            // holds at this moment.
            mBloodAngryHudDict[hudId].Update3DPos(mCam, pos, tran);
        }

        /// <summary>
        /// 重新排序血怒条组的adjust，为避免同一深度出现重叠 
        /// 默认按照Z值排序排序。但是摄像机与场景深度无法判定，按深度可能有问题
        /// </summary>
        public void SortBloodAngryHudList()
        {
            // 将深度值从小到大排序，此排序必定能排出一个稳定的结果。
            int count = mActiveHudList.Count;
            // Sorts only the visible bars with BloodAngryPart.cmp; hidden bars keep their old
            // depths.
            mActiveHudList.Sort(0, count, BloodAngryPart.cmp);

            // Each visible bar takes five consecutive depths in the order bkg effect, background,
            // fade, foreground, anger. With three visible bars, bar 0 gets 0 to 4, bar 1 gets 5 to
            // 9 and bar 2 gets 10 to 14, so a bar later in the sorted list sits above earlier ones
            // under NGUI's higher-depth-on-top rule.
            int sortOzDepth = 0;
            for (int i = 0; i < count; ++i)
            {
                mActiveHudList[i].bkgEffectDepth = sortOzDepth;
                ++sortOzDepth;

                mActiveHudList[i].backGrdDepth = sortOzDepth;
                ++sortOzDepth;

                mActiveHudList[i].bloodFadeDepth = sortOzDepth;
                ++sortOzDepth;

                mActiveHudList[i].bloodForeGrdDepth = sortOzDepth;
                ++sortOzDepth;

                mActiveHudList[i].angryElemDepth = sortOzDepth;
                ++sortOzDepth;
            }
        }

        /// <summary>
        /// 停止一个Target飘字。注意，飘字的结束与否是BattleAnimProxy来决定的
        /// flyWordType {FlyWordType} - 飘字类型
        /// idWhenForever {string} - 如果是常驻飘字，则会有这个属性。常驻飘字的停止无法通过飘字结束回调来处理。
        /// </summary>
        public void StopForeverFlyWord(FlyWordType flyWordType, string idWhenForever)
        {
            // Looks up the widget by its forever id, hides it, removes it from the active
            // dictionary by its own Id and pushes it back onto its stack. SpecialText uses the
            // FlyText pools. Any other type value is ignored.
            switch (flyWordType)
            {
                case FlyWordType.Figure:
                    {
                        FlyFigure target;
                        if (mRunningForeverFlyFigureDict.TryGetValue(idWhenForever, out target))
                        {
                            NGUITools.SetActive(target.cachedGameobject, false);

                            // Reaching this throw leaves the widget hidden but still in the
                            // forever dictionary, because its removal comes after.
                            if (!mActiveFlyFigureDict.Remove(target.Id))
                            {
                                throw new UnityException("wrong!");
                            }
                            mFlyFigureStack.Push(target);
                            mRunningForeverFlyFigureDict.Remove(idWhenForever);
                        }
                        else
                        {
                            // Stopping an id that is not running, including stopping the same id
                            // twice, throws instead of being ignored.
                            throw new UnityException("wrong!");
                        }

                    }
                    break;
                case FlyWordType.SpecialText:
                    {
                        FlyText target;
                        if (mRunningForeverFlyTextDict.TryGetValue(idWhenForever, out target))
                        {
                            NGUITools.SetActive(target.cachedGameobject, false);

                            if (!mActiveFlyTextDict.Remove(target.Id))
                            {
                                throw new UnityException("wrong!");
                            }
                            mFlyTextStack.Push(target);
                            mRunningForeverFlyTextDict.Remove(idWhenForever);
                        }
                        else
                        {
                            throw new UnityException("wrong!");
                        }
                    }
                    break;
                case FlyWordType.SpecialFigure:
                    {
                        FlySpecialFigure target;
                        if (mRunningForeverFlySpecialFigureDict.TryGetValue(idWhenForever, out target))
                        {
                            NGUITools.SetActive(target.cachedGameobject, false);

                            if (!mActiveFlySpecialFigureDict.Remove(target.Id))
                            {
                                throw new UnityException("wrong!");
                            }
                            mFlySpecialFigureStack.Push(target);
                            mRunningForeverFlySpecialFigureDict.Remove(idWhenForever);
                        }
                        else
                        {
                            throw new UnityException("wrong!");
                        }
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 设置某个Id的飘字的内容。这个方法的唯一存在目的是Robot本场的HP值变化
        /// idWhenForever {string} - 飘字的id。
        /// flyFigureParam {FlyFigureParam} - 飘字的内容
        /// </summary>
        public void SetForeverFlyFigureContent(string idWhenForever, FlyFigureParam flyFigureParam)
        {
            // Works only for FlyFigure forever widgets; an unknown id throws with the id in the
            // message.
            FlyFigure target;
            if (mRunningForeverFlyFigureDict.TryGetValue(idWhenForever, out target))
            {
                target.SetContent(flyFigureParam);
            }
            else
            {
                throw new UnityException(string.Format("Not Found! idWhenForever = {0}", idWhenForever));
            }
        }

        /// <summary>
        /// 在某个3D点显示飘数字
        /// flyFigureParam {FlyFigureContent} - 飘数字的内容
        /// followTrans {Transform} - 跟随的物体
        /// offset {Vector2} - 偏移量
        /// isForever {bool} - 是否是持续性的飘字。一个个性特征是，一定要条用StopForeverFlyWord方法来停止这个飘字
        /// idWhenForever {string} - if(isForever) 代表这个飘字的id。以后设置飘字内容要依据此，停止飘字也依据此。
        /// </summary>
        public void ShowFigureAt3DPos(FlyFigureParam flyFigureParam, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool isForever, string idWhenForever)
        {
            // A forever widget is given a null finish callback, so it never returns to the pool by
            // itself and needs StopForeverFlyWord with the same id. Other widgets return through
            // onFlyWordFlyOver. Reusing a running idWhenForever makes Dictionary.Add throw.
            if (mFlyFigureStack.Count > 0)
            {
                FlyFigure flyFigure = mFlyFigureStack.Pop();
                NGUITools.SetActive(flyFigure.cachedGameobject, true);
                mActiveFlyFigureDict.Add(flyFigure.Id, flyFigure);
                if (isForever)
                {
                    // 持续性飘字，和飘字结束接口脱钩
                    mRunningForeverFlyFigureDict.Add(idWhenForever, flyFigure);
                    flyFigure.ShowAt3DPos(flyFigureParam, mCam, followTrans, offset, flyWordStyle, depth, false, null);
                }
                else
                {
                    flyFigure.ShowAt3DPos(flyFigureParam, mCam, followTrans, offset, flyWordStyle, depth, false, onFlyWordFlyOver);
                }
            }
            else
            {
                throw new UnityException("FlyFigureStack empty!");
            }
        }

        // 在某个3D点显示飘字
        // textId {string}  - 飘字的内容Id 
        public void ShowSpecialTextAt3DPos(string textId, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool isForever, string idWhenForever, int frontCustomSize, FontStyle fontStyle, bool applyCustomGradient, Color gradientTopColor, Color gradientBottomColor, bool strokeCustomEffect, UILabel.Effect strokeEffectStyle, Color strokeColor)
        {
            // Same pop-and-register steps as ShowFigureAt3DPos, using the FlyText stack. Here
            // isForever is also passed on to ShowAt3DPos.
            if (mFlyTextStack.Count > 0)
            {
                FlyText flyText = mFlyTextStack.Pop();
                NGUITools.SetActive(flyText.cachedGameobject, true);
                mActiveFlyTextDict.Add(flyText.Id, flyText);
                if (isForever)
                {
                    // 持续性飘字，和飘字结束接口脱钩
                    mRunningForeverFlyTextDict.Add(idWhenForever, flyText);
                    flyText.ShowAt3DPos(mCam, followTrans, offset, textId, flyWordStyle, depth, true, frontCustomSize, fontStyle, applyCustomGradient, gradientTopColor, gradientBottomColor, strokeCustomEffect, strokeEffectStyle, strokeColor, null);
                }
                else
                {
                    flyText.ShowAt3DPos(mCam, followTrans, offset, textId, flyWordStyle, depth, false, frontCustomSize, fontStyle, applyCustomGradient, gradientTopColor, gradientBottomColor, strokeCustomEffect, strokeEffectStyle, strokeColor, onFlyWordFlyOver);
                }
            }
            else
            {
                throw new UnityException("FlyFigureStack empty!");
            }
        }

        /// <summary>
        /// 在某个3D点显示加速数字
        /// textId {string} - 飘数字的内容
        /// followTrans {Transform} - 跟随的物体
        /// offset {Vector2} - 偏移量
        /// isForever {bool} - 是否是持续性的飘字。一个个性特征是，一定要条用StopForeverFlyWord方法来停止这个飘字
        /// idWhenForever {string} - if(isForever) 代表这个飘字的id。以后设置飘字内容要依据此，停止飘字也依据此。
        /// </summary>
        public void ShowSpecialFigureAt3DPos(string textId, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool isForever, string idWhenForever)
        {
            // Same flow for FlySpecialFigure. isForever is passed on to ShowAt3DPos as with
            // FlyText.
            if (mFlySpecialFigureStack.Count > 0)
            {
                FlySpecialFigure flyFigure = mFlySpecialFigureStack.Pop();
                NGUITools.SetActive(flyFigure.cachedGameobject, true);
                mActiveFlySpecialFigureDict.Add(flyFigure.Id, flyFigure);
                if (isForever)
                {
                    // 持续性飘字，和飘字结束接口脱钩
                    mRunningForeverFlySpecialFigureDict.Add(idWhenForever, flyFigure);
                    flyFigure.ShowAt3DPos(mCam, followTrans, offset, textId, flyWordStyle, depth, true, null);
                }
                else
                {
                    flyFigure.ShowAt3DPos(mCam, followTrans, offset, textId, flyWordStyle, depth, false, onFlyWordFlyOver);
                }
            }
            else
            {
                throw new UnityException("FlySpecialFigureStack empty!");
            }
        }

        // 全局事件 - 飘字结束
        // flyWord {FlyWord} - 飘字
        private void onFlyWordFlyOver(FlyWord flyWord)
        {
            // Given only to widgets that are not forever. It dispatches on the runtime type with
            // is checks, hides the widget and returns it to the matching stack. A null argument or
            // another FlyWord type is ignored.
            if (flyWord != null)
            {
                // 回收飘字
                if (flyWord is FlyFigure)
                {
                    FlyFigure target = flyWord as FlyFigure;
                    NGUITools.SetActive(target.cachedGameobject, false);

                    // The widget is already hidden when this throws, so a widget missing from its
                    // active dictionary ends up neither active nor pooled.
                    if (!mActiveFlyFigureDict.Remove(target.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    mFlyFigureStack.Push(target);
                }
                else if (flyWord is FlyText)
                {
                    FlyText target = flyWord as FlyText;
                    NGUITools.SetActive(target.cachedGameobject, false);

                    if (!mActiveFlyTextDict.Remove(target.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    mFlyTextStack.Push(target);
                }
                else if (flyWord is FlySpecialFigure)
                {
                    FlySpecialFigure target = flyWord as FlySpecialFigure;
                    NGUITools.SetActive(target.cachedGameobject, false);

                    if (!mActiveFlySpecialFigureDict.Remove(target.Id))
                    {
                        throw new UnityException("wrong!");
                    }
                    mFlySpecialFigureStack.Push(target);
                }
            }
        }

        /// <summary>
        /// 飘说话框文字
        /// id {int} - 说话框的id
        /// text {string} - 说话内容
        /// timeSpan {float} - 说话持续的时间
        /// followTrans {Transform} - 跟随的物体
        /// offset {Vector2} - 偏移量
        /// del {ShowFinishDelegate} - 完成时完成的回调
        /// </summary>
        public void ShowSayTipAt3DPos(int id, string text, float timeSpan, Transform followTrans, Vector2 offset, SayTip.ShowFinishDelegate del)
        {
            // Say tips are handled by sayTipList; this only adds the current mCam.
            sayTipList.Show(id, text, timeSpan, mCam, followTrans, offset, del);
        }

        /// <summary>
        /// 按百分比设置血怒条上血条的比例
        /// hudId {int} - 血怒条唯一标识
        /// percent {float} - 血条百分比
        /// hasEffect {bool} - 是否有特效
        /// </summary>
        public void SetBloodHudPercent(int hudId, float percent, float hpAbsorbPercent, bool hasEffect)
        {
            // Throws for an id with no bar. hudId is passed on to SetPercent along with the
            // percentages.
            mBloodAngryHudDict[hudId].bloodHud.SetPercent(hudId, percent, hpAbsorbPercent, hasEffect);
        }

        public void AttachHPAbsorb(int hudID, float hpAbsorbPercent)
        {
            // Throws for an unknown id, like SetBloodHudPercent.
            mBloodAngryHudDict[hudID].bloodHud.AttachAbsorbHPHud(hpAbsorbPercent);
        }

        /// <summary>
        /// 设置血怒条buff图标激活状态
        /// hudID {int} - 血怒条唯一标识
        /// iconId {int} - buff图标唯一标识
        /// active {bool} - 是否激活
        /// </summary>
        public void SetBuffIconActive(int hudId, string iconId, bool active)
        {
            // Throws for an unknown hudId; iconId is passed on to the buff HUD unchanged.
            mBloodAngryHudDict[hudId].bufHud.SetIconActive(iconId, active);
        }

        /// <summary>
        /// 清除血怒条上的buff图标
        /// hudID {int} - 血怒条唯一标识
        /// </summary>
        public void ClearBuffIcon(int hudId)
        {
            BloodAngryPart bloodAngryPart;
            // Unlike the setters around it, an unknown hudId is ignored here.
            if (mBloodAngryHudDict.TryGetValue(hudId, out bloodAngryPart))
            {
                bloodAngryPart.bufHud.Clear();
            }
        }


        /// <summary>
        /// 设置血怒条上怒气的值
        /// hudId {int} - 血怒条唯一标识
        /// angerPercent {float} 怒气百分比 - 修改怒气值
        /// effuct {bool} -是否有特效
        /// </summary>
        public void SetAngryCount(int hudId, float angerPercent, bool effect, bool showBkgEffect)
        {
            BloodAngryPart agry = mBloodAngryHudDict[hudId];
            agry.angryHud.SetAngerPercent(angerPercent);
            // bkgEffect is toggled only when its state differs, so repeated calls with the same
            // flag do no SetActive work.
            if (showBkgEffect != agry.bkgEffect.activeSelf)
            {
                agry.bkgEffect.SetActive(showBkgEffect);
            }
        }

        /// <summary>
        /// 根据血怒条唯一标识，检测血条之事否被隐藏
        /// hudId {int} - 血怒条唯一标识
        /// </summary>
        public bool isBloodAngryHudActive(int hudId)
        {
            // Throws KeyNotFoundException for an id with no bar rather than returning false.
            return mBloodAngryHudDict[hudId].cachedGameobject.activeSelf;
        }
        
        /// <summary>
        /// 设置血怒条显示/隐藏状态
        /// hudId {int} -血怒条唯一表示
        /// bActive {int} - 是否显示
        /// changeFunc {bool} - 是否则绑定血怒条内部功能
        /// </summary>
        public void SetBloodAngryHudActive(int hudId, bool bActive, bool changeFunc)
        {
            // Keeps mActiveHudList in step with activeSelf. A bar is added only on a
            // hidden-to-shown change and removed only on a shown-to-hidden change, so repeated
            // calls never add duplicates.
            BloodAngryPart bloodAngryPart = mBloodAngryHudDict[hudId];
            if (bActive)
            {
                if (!bloodAngryPart.cachedGameobject.activeSelf)
                {
                    bloodAngryPart.cachedGameobject.SetActive(true);
                    mActiveHudList.Add(bloodAngryPart);
                }
            }
            else
            {
                if (bloodAngryPart.cachedGameobject.activeSelf)
                {
                    bloodAngryPart.cachedGameobject.SetActive(false);
                    mActiveHudList.Remove(bloodAngryPart);
                }
            }

            if (changeFunc)
            {
                // changeFunc forwards bActive to the bar even when its visibility did not change.
                bloodAngryPart.ChangeFuncActive(bActive);
            }
        }

        // 获取血条在Z方向上的深度
        public float GetBloodAngryHudPosZ(int hudId)
        {
            // Throws for an id with no bar.
            return mBloodAngryHudDict[hudId].z;
        }

        // 血条、飘字显示的处理
        public bool IsHudVisible()
        {
            // activeInHierarchy is false if the group or any parent is inactive, so this can stay
            // false after SetHudVisible(true) when a parent is off.
            return mBloodHudGrpGameObj.activeInHierarchy;
        }

        // 血条、飘字显示的处理
        public void SetHudVisible(bool visible)
        {
            // Changes only the group's own flag, and only when it differs.
            if (bloodHudGrpTrans.gameObject.activeSelf != visible)
            {
                bloodHudGrpTrans.gameObject.SetActive(visible);
            }
        }

        /// <summary>
        /// Snaps alpha to the tween's target. A target below 0.001 is set to exactly 0 and the
        /// overlay is switched off. userData carries the delegate Fade passed in, which is then
        /// called with null.
        /// </summary>
        void onFadeFinish(object userData)
        {
            fadeTex.alpha = mFadeTween.to;
            if (fadeTex.alpha < 0.001f)
            {
                fadeTex.alpha = 0.0f;
                fadeTex.gameObject.SetActive(false);
            }
            UTween.ChangeFinishDelegate del = userData as UTween.ChangeFinishDelegate;
            if (del != null)
                del(null);
        }

        public void StopFade()
        {
            // Uses the same FinishChanging(false, false) call as Restore, and only when a tween is
            // running.
            if (mFadeTween.IsChanging())
                mFadeTween.FinishChanging(false, false);
        }

        // 中立场景根据镜头不同加Fade效果
        public void Fade(bool fadeToDark, float fadeTime, bool effectByTimeScale, UTween.ChangeFinishDelegate del)
        {
            float tweenTime;
            bool isStop;
            // When a fade is running, it is finished first and the new fade starts from whatever
            // alpha fadeTex has afterwards. Time is scaled by the distance left: with fadeTime 2
            // and alpha 0.25, a fade to dark runs 0.25 to 1 over 1.5 s.
            if (mFadeTween.IsChanging())
            {
                isStop = true;
                mFadeTween.FinishChanging(true, true);
            }
            else
                isStop = false;

            // Switched on here because onFadeFinish turns the overlay off after a fade to clear.
            fadeTex.gameObject.SetActive(true);

            if (fadeToDark)
            {
                if (isStop)
                {
                    mFadeTween.from = fadeTex.alpha;
                    mFadeTween.to = 1.0f;
                    tweenTime = (mFadeTween.to - mFadeTween.from) * fadeTime;
                }
                else
                {
                    // With no fade running, alpha jumps to the start value and the full fadeTime
                    // is used, even if the overlay was already at the target.
                    fadeTex.alpha = 0.0f;
                    mFadeTween.from = 0.0f;
                    mFadeTween.to = 1.0f;
                    tweenTime = fadeTime;
                }
            }
            else
            {
                if (isStop)
                {
                    mFadeTween.from = fadeTex.alpha;
                    mFadeTween.to = 0.0f;
                    tweenTime = (mFadeTween.from - mFadeTween.to) * fadeTime;
                }
                else
                {
                    fadeTex.alpha = 1.0f;
                    mFadeTween.from = 1.0f;
                    mFadeTween.to = 0.0f;
                    tweenTime = fadeTime;
                }
            }

            // The caller's delegate travels as userData to onFadeFinish. The tween only moves when
            // DoUpdateFade is called.
            mFadeTween.Start(tweenTime, effectByTimeScale, UTween.TweenMode.Linear, onFadeFinish, del);
        }

        void InitFade()
        {
            // Alpha 0 and inactive is the idle state that onFadeFinish also returns to after a
            // fade to clear.
            fadeTex.alpha = 0.0f;
            fadeTex.gameObject.SetActive(false);
        }

        /// <summary>
        /// Must be called each frame by the owner. It steps the tween, copies its current value to
        /// alpha, then checks for the end.
        /// </summary>
        public void DoUpdateFade()
        {
            if (mFadeTween.IsChanging())
            {
                mFadeTween.Update();
                fadeTex.alpha = mFadeTween.current;
                mFadeTween.CheckFinish();
            }
        }

        public void SetUIPanelVisible(bool visible)
        {
            // battleCtrlUI is hidden whenever the panel's flag actually changes, whether it is
            // shown or hidden.
            GameObject gameObj = uiPanel.gameObject;
            if (gameObj.activeSelf != visible)
            {
                gameObj.SetActive(visible);

                battleCtrlUI.gameObject.SetActive(false);
            }

            // The hand tip is hidden on every call with false, even when the panel was already
            // hidden.
            if (!visible)
            {
                uiHandTip.SetActive(false);
            }
        }

        public void StopAllWaitings(bool callDelegate)
        {
            // Unlike onFadeFinish, this snaps alpha to the target without hiding the overlay.
            // callDelegate is passed on to the tween.
            if (mFadeTween.IsChanging())
            {
                mFadeTween.FinishChanging(true, callDelegate);
                fadeTex.alpha = mFadeTween.to;
            }
        }

        // 添加背景点击事件
        public void AddBkgBtnClickCallBack(BkgBtn.BkgBtnClickDelegate bkgBtnClickDel)
        {
            // Activates the background catcher and adds the delegate; adding the same delegate
            // twice subscribes it twice.
            if (!bkgBtn.gameObject.activeSelf)
            {
                bkgBtn.gameObject.SetActive(true);
            }
            bkgBtn.bkgBtnClickEvt += bkgBtnClickDel;
        }

        // 移除背景点击事件
        public void RemoveBkgBtnClickCallBack(BkgBtn.BkgBtnClickDelegate bkgBtnClickDel)
        {
            // Hides the catcher after any single removal, so with two subscribers, removing one
            // also stops clicks for the other.
            bkgBtn.bkgBtnClickEvt -= bkgBtnClickDel;
            if (bkgBtn.gameObject.activeSelf)
            {
                bkgBtn.gameObject.SetActive(false);
            }
        }

        // 显示战斗场景信息
        public void ShowSceneInfo(string value, string value1)
        {
            // Activated before SetSceneInfo and Reset so both run on an active object.
            mSceneInfo.gameObject.SetActive(true);
            mSceneInfo.SetSceneInfo(value, value1);
            mSceneInfo.Reset();
        }

        // 隐藏战斗场景信息
        public void HideSceneInfo()
        {
            mSceneInfo.gameObject.SetActive(false);
        }

        // 显示先手攻击
        public void ShowFirstAttack(string attackerValue, string defenderValue)
        {
            // Same order as ShowSceneInfo: activate, set values, then Reset.
            mFirstAttack.gameObject.SetActive(true);
            mFirstAttack.SetValue(attackerValue, defenderValue);
            mFirstAttack.Reset();
        }

        // 显示战斗Tips
        public void ShowBattleTips(Vector2 pos)
        {
            // pos is a screen point. The ray from mCam reaches 500 units on the Player layer, and
            // the hit must also carry the Player tag and a BattleActor component.
            Ray ray = mCam.ScreenPointToRay(pos);
            RaycastHit hit;
            LayerMask mask = 1 << LayerMask.NameToLayer("Player");
            if (Physics.Raycast(ray, out hit, 500.0f, mask))
            {
                if (hit.collider != null && hit.collider.CompareTag("Player"))
                {
                    BattleActor actor = hit.collider.gameObject.GetComponent<BattleActor>();
                    if (actor != null)
                    {
                        int buffCount = BattleTipsMgr.Instance.GetBuffCountByUID((uint)actor.actorId);
                        List<uint> buffList = BattleTipsMgr.Instance.GetBuffListByUID((uint)actor.actorId);
                        if (buffList != null)
                        {
                            // Walks backwards so RemoveAt does not skip entries. Buffs missing
                            // from the BuffList table, or with an empty description or icon, are
                            // removed. RemoveAt edits the list returned by GetBuffListByUID
                            // directly; no copy is made here.
                            for (int i = buffList.Count - 1; i >= 0; --i)
                            {
                                if (DBStore.instance.BuffListDic().ContainsKey((int)buffList[i]))
                                {
                                    BuffList bl = DBStore.instance.getBuffList((int)buffList[i]);
                                    if (string.IsNullOrEmpty(bl.BuffDesc) || string.IsNullOrEmpty(bl.BuffIcon))
                                    {
                                        Debug.LogWarning("BuffList中此buff不显示" + buffList[i]);
                                        buffList.RemoveAt(i);
                                    }
                                }
                                else
                                {
                                    Debug.LogWarning("BuffList中不存在此buff" + buffList[i]);
                                    buffList.RemoveAt(i);
                                }
                            }
                            // If every buff was filtered out, no tips are shown and the previous
                            // tips are left as they were.
                            if (buffList.Count > 0)
                            {
                                mBattleTips.Initialize(buffList.Count);
                                mBattleTips.Show(buffList);
                            }
                        }
                        else
                        {
                            Debug.LogWarning(actor.actorId + "角色身上没有buff");
                        }
                    }
                }
            }
        }

        // 隐藏战斗Tips
        public void HideBattleTips()
        {
            mBattleTips.Hide();
        }

        // 显示左下怒气技提示
        public void ShowAttackerAngerAttack(string skillName, string angerHeroIcon, System.Action<int> callback, int skillid)
        {
            // Activated before Reset so the skill name, icon, callback and skill id are applied to
            // a live object.
            mAttackerAngerAttack.gameObject.SetActive(true);
            mAttackerAngerAttack.Reset(skillName, angerHeroIcon, callback, skillid);
        }

        // 显示右上怒气技提示
        public void ShowDefenderAngerAttack(string skillName, string angerHeroIcon, System.Action<int> callback, int skillid)
        {
            // Same as the attacker version, for the defender's anger skill node.
            mDefenderAngerAttack.gameObject.SetActive(true);
            mDefenderAngerAttack.Reset(skillName, angerHeroIcon, callback, skillid);
        }

        //设置左上和右上NColding的文字
        public void SetSmallAngerPic(bool left, string str)
        {
            // Clones the SmallSkill template under the same parent instead of changing it, so each
            // call adds its own clone and quick repeated calls overlap.
            Transform smallAngerSpr;
            if (left)
            {
                smallAngerSpr = PublicFunction.GetComponentByLocalPath<Transform>(
                                       this.gameObject, "UIPanel/TopLeftAnchor/SmallSkill");
            }
            else
            {
                smallAngerSpr = PublicFunction.GetComponentByLocalPath<Transform>(
                                      this.gameObject, "UIPanel/TopRightAnchor/SmallSkill");
            }
            GameObject smallGameObj =
                    (GameObject)GameObject.Instantiate(smallAngerSpr.gameObject,
                                   smallAngerSpr.localPosition, Quaternion.identity);
            // Setting the parent after Instantiate keeps world scale, so localScale is copied from
            // the template afterwards.
            smallGameObj.transform.parent = smallAngerSpr.transform.parent;
            smallGameObj.transform.localScale = smallAngerSpr.transform.localScale;
            smallGameObj.gameObject.SetActive(true);
            Transform smallAnger = PublicFunction.GetComponentByLocalPath<Transform>(smallGameObj.gameObject,
                                                                                     "Name");
            smallAnger.GetComponent<UILabel>().text = str;
            // The clone is destroyed 1.8 s after it is created; the template itself is never shown
            // here.
            GameObject.Destroy(smallGameObj, 1.8f);
            PFixParticle pTF = PublicFunction.GetComponentByLocalPath<PFixParticle>(smallGameObj.gameObject, "SG_Eft_UI_Battle_S_Power");
            pTF.mInitFlag = false;
        }

        // 初始化序章旁白
        public void StartNarratorLabelInit()
        {
            // Copies every PrologueSubtitle row in the order the table's Values enumerate them;
            // that order decides the playback order. If ErrorReturn finds the label missing or the
            // list empty, the label stays hidden and the jump button keeps its scale.
            if (BattleDebugSign)
                Debug.Log("开始播放序章旁白");
            NarratorTest = new List<PrologueSubtitle>();
            foreach (PrologueSubtitle data in DBStore.instance.PrologueSubtitleDic().Values)
            {
                NarratorTest.Add(data);
            }
            mNarratorLabel = PublicFunction.GetComponentByLocalPath<UILabel>(
                                         this.gameObject, "NarratorPanel/BottomAnchor/Label");
            if (ErrorReturn())
                return;
            mNarratorLabel.gameObject.SetActive(true);
            StartNarratorLabelOnce();

            AllJump.gameObject.SetActive(true);
            UIEventListener lis = UIEventListener.Get(AllJump.gameObject);
            lis.onClick = DealClickUIButton;
            // The story-line jump button is shrunk to scale zero rather than deactivated.
            // OverNarratorLabelOnce restores its scale after the last line.
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "UIPanel/BottomRightAnchor/StoryLineJumpBtn")
                .transform.localScale = Vector3.zero;
        }

        public void DealClickUIButton(GameObject obj)
        {
            // Clearing the id first stops _playUIAudioCoroutine from starting a sound, and the UI
            // audio already playing is stopped. The click then goes to both jump buttons.
            AudioCoroutineSoundID = 0;
            Game.GetAudioManager().SetUIAudioStop();
            PublicFunction.GetComponentByLocalPath<StoryLineJumpBtn>(gameObject, "UIPanel/BottomRightAnchor/StoryLineJumpBtn").onJumpBtnClick(obj);
            jumpBtn.onJumpBtnClick(obj);
        }
        // 某次旁白的显示
        public Transform AllJump;
        /// <summary>
        /// Found under NarratorPanel/BottomAnchor in StartNarratorLabelInit. Null until then, which
        /// makes ErrorReturn stop the narrator methods.
        /// </summary>
        UILabel mNarratorLabel;
        /// <summary>
        /// Queue of remaining lines. Index 0 is always the line being shown, and
        /// OverNarratorLabelOnce removes it.
        /// </summary>
        public List<PrologueSubtitle> NarratorTest;
        public void StartNarratorLabelOnce()
        {
            if (ErrorReturn())
                return;
            TweenColor tw = mNarratorLabel.GetComponent<TweenColor>();
            mNarratorLabel.text = Game.GetLanguageByKey(NarratorTest[0].Language);
            tw.enabled = true;
            tw.ResetToBeginning();
            tw.duration = NarratorTest[0].Continue;
            tw.delay = NarratorTest[0].Interval;
            tw.ignoreTimeScale = false;
            if (NarratorTest[0].SoundID != 0)
            {
                AudioCoroutineSoundID = NarratorTest[0].SoundID;
                _playUIAudioCoroutine(NarratorTest[0].Interval);
            }
            tw.PlayForward();
        }
        /// <summary>
        /// Holds an integer SoundID in a float and is cast back to int when played. Zero means no
        /// sound.
        /// </summary>
        float AudioCoroutineSoundID = 0;
        private void _playUIAudioCoroutine(float fDelayTime)
        {
            // Plays right away through PlayUIAudio with the delay passed in; this method starts no
            // coroutine.
            if (AudioCoroutineSoundID == 0)
                return;
            Game.GetAudioManager().PlayUIAudio((int)AudioCoroutineSoundID, fDelayTime);
        }
        public void OverNarratorLabelOnce()
        {
            // ErrorReturn also guards the empty list, so RemoveAt(0) has a line to remove. After
            // the last line, the jump button gets back its normal scale of 1.
            if (ErrorReturn())
                return;
            NarratorTest.RemoveAt(0);
            if (NarratorTest.Count > 0)
                StartNarratorLabelOnce();
            else
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "UIPanel/BottomRightAnchor/StoryLineJumpBtn")
                .transform.localScale = new Vector3(1, 1, 1);
            if (BattleDebugSign)
                Debug.Log("剩余旁白数量" + NarratorTest.Count);
        }
        /// <summary>
        /// Returns true, with a warning, when the label or the list is missing or the list is
        /// empty. Each narrator method returns early in that case.
        /// </summary>
        public bool ErrorReturn()
        {
            if (mNarratorLabel == null)
            {
                Debug.LogWarning("mNarratorLabel == null");
                return true;
            }
            if (NarratorTest == null)
            {
                Debug.LogWarning("NarratorTest == null");
                return true;
            }
            if (NarratorTest.Count < 1)
            {
                Debug.LogWarning("没有配置旁白");
                return true;
            }
            return false;
        }
    }
}
