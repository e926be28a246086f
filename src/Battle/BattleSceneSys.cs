/*
 * Runs the presentation side of a battle scene: it loads and pools actor, mount and effect assets,
 * seats actors in two six-slot teams, moves the scene root along fight spots, and drives camera
 * moves, scene darkening, effects and audio. LoadAsset starts three kinds of asynchronous loads.
 * Their callbacks add to a shared progress value, and CheckAndNotifyLoadAssetFinish fires the
 * caller's delegate once all three are done. Init then reads the scene's spots and cameras,
 * CreateAllActor builds every actor once, and the owner drives each frame through DoUpdate,
 * DoCameraUpdate and DoLateUpdate. Restore resets everything between rounds. Actor state is shared
 * through mIdActorDict and through per-side slot lists and id-to-slot tables that must stay in
 * step. An actor's parent transform decides whether it counts as in a team, unused, dead or free
 * on the road.
 */
using UnityEngine;
using SanGuo.DB;
using System;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// 战场场景系统，控制整个战场表演的场景
    /// </summary>
    public class BattleSceneSys : MonoBehaviour
    {
        
        /// <summary>
        /// 使用回调通知载入资源是否完成
        /// </summary>
        /// <param name="userData"></param>
        public delegate void LoadAssetFinishDelegate(object userData);

        /// <summary>
        /// 使用回调通知载入资源过程
        /// </summary>
        /// <param name="progress"></param>
        public delegate void LoadProgressDelegate(float progress);

        /// <summary>
        /// 场景根坐标
        /// </summary>
        private Transform mCachedTrans;

        /// <summary>
        /// 存放在路线上的定位点.顺序可以按打击波次来
        /// </summary>
        List<Transform> mFightSpotList;

        /// <summary>
        /// 存放战斗角色出生点的列表.这些出生点一般情况下不移动
        /// </summary>
        List<Transform> mActorSpotList = null;

        /// <summary>
        /// 出生点列表里的原坐标,当转移战场时使用这个列表里的位置重新定位出生点
        /// </summary>
        List<Vector3> mInitActorSpotPosList = null;

        /// <summary>
        /// 我方战队的阵型中心点
        /// </summary>
        Transform mTeamCenterSpot = null;

        /// <summary>
        /// 敌方战队的阵型中心点
        /// </summary>
        Transform mEnemyTeamCenterSpot;

        /// <summary>
        /// 主战场中心
        /// </summary>
        List<Transform> mBattleCenterSpotList = null;

        /// <summary>
        /// 存放不使用但已经创建好的战场角色的根节点
        /// </summary>
        public Transform unusedActorRootTrans;

        /// <summary>
        /// 存放角色尸体的根节点
        /// </summary>
        public Transform deadActorBodyRootTrans = null;

        /// <summary>
        /// 我方战斗角色的父节点
        /// </summary>
        public Transform battleSelfTrans;

        /// <summary>
        /// 敌方战斗角色的父节点
        /// </summary>
        public Transform battleEnemyTrans;

        /// <summary>
        /// 战斗角色资源的管理者
        /// </summary>
        BattleActorResMgr mBattleActorResMgr = null;

        /// <summary>
        /// 具有唯一战斗角色标识Id的战斗角色
        /// </summary>
        Dictionary<int, BattleActor> mIdActorDict = null;

        /// <summary>
        /// 我方正在使用的战斗角色
        /// </summary>
        List<BattleActor> mUsedSelfActorList = null;

        /// <summary>
        /// 敌方正在使用的战斗角色
        /// </summary>
        List<BattleActor> mUsedEnemyActorList = null;

        /// <summary>
        /// 角色id与其出生点Id映射表（自方）
        /// </summary>
        Dictionary<int, int> mUsedSelfActorDic = null;

        /// <summary>
        /// 角色id与其出生点Id映射表（敌方）
        /// </summary>
        Dictionary<int, int> mUsedEnemyActorDic = null;

        /// <summary>
        /// 战斗角色是否已经创建
        /// </summary>
        bool mActorCreated = false;

        /// <summary>
        /// 用来管理战斗镜头的类
        /// </summary>
        public BattleCamera battleCamera = null;

        /// <summary>
        /// 场景中是否有BossCamera
        /// </summary>
        bool mHasBossCamera = false;

        /// <summary>
        /// 是否当前处于BossCamera下
        /// </summary>
        bool mIsInBossCamera = false;

        /// <summary>
        /// BossCam相对于主战舞台一般位置的偏移
        /// </summary>
        Vector3 mBossCamPosRelativeToTeamCenter = new Vector3();

        /// <summary>
        /// Boss相机的旋转
        /// </summary>
        Quaternion mBossCamRotation = new Quaternion();

        /// <summary>
        /// Normal相机相对于主战舞台一般位置的偏移
        /// </summary>
        Vector3 mNormalCamPosRelativeToTeamCenter = new Vector3();

        /// <summary>
        /// Normal相机的旋转
        /// </summary>
        Quaternion mNormalCamRotation = new Quaternion();

        /// <summary>
        /// 阵容的移动速度
        /// </summary>
        public float teamMoveSpeed = 0.0f;

        /// <summary>
        /// 计算阵型移动的时间
        /// </summary>
        float mCalculatedTeamMoveTime = 0.0f;

        /// <summary>
        /// 阵容是否正在移动
        /// </summary>
        bool mIsTeamMoving = false;

        /// <summary>
        /// 阵型移动的位移
        /// </summary>
        Vector3 mTeamMoveDelta = new Vector3();

        /// <summary>
        /// 阵型开始移动的坐标
        /// </summary>
        Vector3 mTeamMoveStartPt = new Vector3();

        /// <summary>
        /// 阵型开始移动的时间
        /// </summary>
        float mTeamMoveStartTime = 0.0f;

        /// <summary>
        /// 阵型移动完的回调参数
        /// </summary>
        object mTeamMoveUserData = null;

        /// <summary>
        /// 超大技能的音效源Info.key是effect的id,value是effectInfo.
        /// </summary>
        Dictionary<string, AudioSourceInfo> mBigEffectAudioSourceInfoDic = null;

        /// <summary>
        /// 战斗中的特效缓存池.key是effect的id,value是加载出来的战斗特效GameObj
        ///亮光屏下，特效要加上亮光层，惟一一个特效变明亮的机会就是加载pool的时候，既然如此那就把明亮的特效缓存起来吧！
        /// </summary>
        Dictionary<string, GameObject> mBattleEffectDic = null;
        

        /// <summary>
        /// Reference-counted record for an actor effect that may run only once per actor. relCount
        /// counts the plays that still hold it, and effect is the single live instance that
        /// InnerStopActorEffect destroys once the count falls to zero or a complete destroy is
        /// asked for. PlayActorEffect creates the record on the first play and only bumps relCount
        /// on later plays, so no second copy is ever made for the same actor and asset.
        /// </summary>
        class ForeverActorEffectElem
        {
            public int relCount;
            public BattleEffect effect;
        }
        /// <summary>
        /// 正在运行的战斗特效,角色特效不用算在这里.
        /// </summary>
        Dictionary<string, ForeverActorEffectElem> mRunningSingleEffectDic = null;

        /// <summary>
        /// 正在运行的战斗特效,墙面特效,同一个角色可以存在复数同一个effect,所以用effect的GameObj
        /// 的ID当key.敌我特效其实只是在BattleEffectInfo的影响下,可能去进行一系列操作
        /// 不影响他本身的核心逻辑的，哪怕作用于不同的角色，依然按照同一个效果的特效处理，但是在场景中注意别冲突了
        /// </summary>
        Dictionary<int, GameObject> mRunningBattleEffectDic = null;

        /// <summary>
        /// 使用回调通知调用者本系统载入资源已经完成
        /// </summary>
        LoadAssetFinishDelegate mLoadAssetFinishDelegate = null;

        /// <summary>
        /// 使用回调通知调用者资源载入过程
        /// </summary>
        LoadProgressDelegate mLoadProgressDel = null;

        /// <summary>
        /// 载入资源的进度
        /// </summary>
        float mLoadProgress = 0.0f;

        //载入资源用到的回调用户参数
        object mLoadAssetUserData = null;

        /// <summary>
        /// 将要缓存到内存中的特效池的数目
        /// </summary>
        int mWillLoadEffectPoolCount = 0;

        /// <summary>
        /// 已经载入的特效池的数目
        /// </summary>
        int mLoadedEffectPoolCount = 0;

        /// <summary>
        /// 战斗角色资源是否已经载入
        /// </summary>
        bool mActorResLoadFinish = false;

        /// <summary>
        /// 骑乘是否已经载入完成
        /// </summary>
        bool mMountResLoadFinish = false;

        /// <summary>
        /// 用来存放角色的的gameobject
        /// </summary>
        public Transform roleRootTrans;

        /// <summary>
        /// 当前活动的战斗角色字
        /// </summary>
        Dictionary<int, BattleActor> mUsedRoleActorDic = null;

        /// <summary>
        /// 爬塔及NPC战斗场景中角色自由移动路线的父节点
        /// </summary>
        Transform mRoadActorRootTrans = null;

        /// <summary>
        /// 爬塔及NPC战斗场景中角色自由移动路线的表
        /// </summary>
        Dictionary<int, BattleActor> mRoadActorDic = null;

        /// <summary>
        /// 进入战斗时的特写镜头
        /// </summary>
        public Camera pvpInitCam = null;

        /// <summary>
        /// 特写镜头bool值
        /// </summary>
        bool mHasPvpInitCamInScene = false;

        /// <summary>
        /// 特写镜头路径组件
        /// </summary>
        iTweenPath mPvpInitCamPathInScene = null;

        /// <summary>
        /// 特写镜头属性表
        /// </summary>
        System.Collections.Hashtable mPvpCamOptsTable = null;

        /// <summary>
        /// pvp特写镜头移动结束回调委托
        /// </summary>
        public delegate void PvpInitCamMoveFinishDelegate();

        /// <summary>
        /// pvp特写镜头移动结束回调委托
        /// </summary>
        PvpInitCamMoveFinishDelegate mPvpInitCamMoveFinishDel = null;

        /// <summary>
        /// 场景天空盒的信息表
        /// </summary>
        Dictionary<string, GameObject> mSceneSkyBoxDic = null;

        /// <summary>
        /// 初始状态时处于active的天空盒
        /// </summary>
        GameObject mInitActiveSceneSkyBox = null;

        /// <summary>
        /// 挂在角色上的特效,以actorId作为键
        /// </summary>
        Dictionary<int, List<BattleEffect>> mEffectListThatHangOnActorDic = null;

        /// <summary>
        /// 场景是否是昏暗状态
        /// </summary>
        bool mSceneIsInDark = false;

        /// <summary>
        /// 光亮的RendererList组合，用过黑暗变亮的方式显示，会加入这个List
        /// </summary>
        List<RendererList> mBrightRendererListCollection = null;

        /// <summary>
        /// 原本的RendererList的Layer集合
        /// </summary>
        List<int> mBrightRendererOrginLayerCollection = null;

        /// <summary>
        /// 亮光层级
        /// </summary>
        int mBrightLayer = 0;

        /// <summary>
        /// 变黑或者变亮的过程
        /// </summary>
        UTweenFloat mDarkTween = null;

        /// <summary>
        /// 遮罩地形
        /// </summary>
        public GameObject maskTerrainGameObj = null;

        /// <summary>
        /// 遮罩地形原本的层级
        /// </summary>
        int mMaskTerrainLayer = 0;

        /// <summary>
        /// 是否关闭角色带来的特效
        /// </summary>
        public bool closeActorBodyEffect = false;

        /// <summary>
        /// 背景音乐
        /// </summary>
        AudioSource mBkgMusicAudioSource = null;

        /// <summary>
        /// 音乐停止控制
        /// </summary>
        SoundFadeStopping mSoundFadeStopping = null;

        /// <summary>
        /// 场景中所有具有透明检测标记的Transform,按照标记的Id分隔开来
        /// </summary>
        Dictionary<int, List<Renderer>> mTransparentMeshRdListInSceneDic = null;

        /// <summary>
        /// 剧情战中是否存在剧情音效，如果是战斗中不存在剧情音效那么就不用操作
        /// </summary>
        bool mHasPlotSound = false;

        /// <summary>
        /// 未使用的剧情音频资源
        /// </summary>
        Stack<AudioSource> mUnusedPlotAudioSrcStack = null;

        /// <summary>
        /// 通道和正在播放的剧情音频（Timer延时Id和音频资源）的字典
        /// </summary>
        Dictionary<int, PlotAudioSrcExt> mChannelAndPlayingPlotAudioSrcDic = null;

        /// <summary>
        /// 剧情音频组合
        /// </summary>
        class PlotAudioSrcExt
        {
            /// <summary>
            /// Id of the Timer delay that will hand this source back to the pool. PlayPlotSound
            /// cancels it before it reuses the channel, so an older clip's release timer cannot
            /// free a source that now plays a newer clip.
            /// </summary>
            public int delayId = 0;

            /// <summary>
            /// The pooled source currently bound to a channel. It is enabled while in use and
            /// disabled again when it returns to mUnusedPlotAudioSrcStack.
            /// </summary>
            public AudioSource audioSrc = null;
        }

       

        /// <summary>
        /// 修改朝向回调
        /// </summary>
        System.Action mTurnHeadFinish = null;

        /// <summary>
        /// Our side faces +z and the enemy faces -z. GetCampForward returns these two vectors, and
        /// IsInFrontLine and the Front/Behind offsets in MoveActorToSpot use the same axis rule, so
        /// the sides of the battle are always split along world z.
        /// </summary>
        private Vector3 mSelfForward = new Vector3(0f, 0f, 1f);
        private Vector3 mEnemyForward = new Vector3(0f, 0f, -1f);
        private static Vector3 msUpVec3 = Vector3.up;

        /// <summary>
        /// Maps the id of a main actor that finished a move to the single actor it overlapped and
        /// faded. CollideCheck adds an entry, and DoCheckCollide removes it once the two are far
        /// enough apart or the main actor has left its team. At most one entry exists per main
        /// actor.
        /// </summary>
        private Dictionary<int, int> mMainActorCheckCollideActorDic = new Dictionary<int, int>();

        /// <summary>
        /// Scratch stack of keys to remove from mMainActorCheckCollideActorDic. It is filled during
        /// the dictionary walk in DoCheckCollide and emptied right after.
        /// </summary>
        Stack<int> mDoCollideTmpStack = new Stack<int>();

        /// <summary>
        /// Scratch vector that CreateActorFromLoadedAsset uses to carry the mount's local scale
        /// across its re-parenting.
        /// </summary>
        private Vector3 mTmpVec3 = Vector3.zero;

        /// <summary>
        /// Scratch list of the target actors that ModifyAndExecuteCameraMoveAnim hands to
        /// CaculateTeamRadius for zoomed camera points. It is cleared at the start of each call.
        /// </summary>
        private List<BattleActor> mTargetActorListUsedForCam = new List<BattleActor>();

        /// <summary>
        /// 载入战场资源
        /// </summary>
        /// <param name="battleSceneInfo">战场资源信息</param>
        /// <param name="userData">载入完成后附加信息</param>
        public void LoadAsset(BattleSceneResInfo battleSceneInfo, LoadAssetFinishDelegate del, object userData, LoadProgressDelegate loadProgressDel)
        {
            // The progress handed to loadProgressDel starts at 0 here and grows in the three
            // callbacks: effects add 0.4 in total, and the actor and mount loads add 0.3 each.
            mLoadProgressDel = loadProgressDel;
            mLoadProgress = 0.0f;

            // Both flags are reset so that CheckAndNotifyLoadAssetFinish waits for fresh callbacks
            // from this load and not for ones left over from a previous load.
            mActorResLoadFinish = false;
            mMountResLoadFinish = false;

            mWillLoadEffectPoolCount = 0;

            //排除重复的.
            Dictionary<string, string> findSameDic = new Dictionary<string, string>();

            // With an empty effect list the expected count stays 0. Completion then depends only
            // on the actor and mount callbacks, because the effect condition in
            // CheckAndNotifyLoadAssetFinish already holds.
            foreach (BattleEffectResInfo effectResInfo in battleSceneInfo.battleEffectResInfoList)
            {
                // Duplicate asset ids are counted only once. mWillLoadEffectPoolCount must equal
                // the number of load requests actually issued, or CheckAndNotifyLoadAssetFinish
                // never sees the counts match.
                if (!findSameDic.ContainsKey(effectResInfo.effectAssetId))
                {
                    findSameDic.Add(effectResInfo.effectAssetId, effectResInfo.effectAssetId);
                    mWillLoadEffectPoolCount++;
                }
            }

            // The loaded count restarts at zero. Each onEffectLoadFinish call that gets past its
            // early returns adds one, until it equals mWillLoadEffectPoolCount.
            mLoadedEffectPoolCount = 0;

            // The finish delegate and its user data are stored before any load starts, so a
            // callback that arrives early can still report completion.
            mLoadAssetFinishDelegate = del;
            mLoadAssetUserData = userData;

            // A new resource manager is made for each load. Its two callbacks set the actor and
            // mount flags, and CreateAllActor and CreateActorFromLoadedAsset later take their
            // prefabs from this same manager.
            mBattleActorResMgr = new BattleActorResMgr();
            mBattleActorResMgr.LoadActorRes(battleSceneInfo.battleActorResInfoList, onActorResLoadFinish);
            mBattleActorResMgr.LoadMountRes(battleSceneInfo.mountResIdList, onMountResLoadFinish);

            // The effect pool and the effect sound table are created before the first effect
            // request, so that onEffectLoadFinish always has both dictionaries to fill.
            mBattleEffectDic = new Dictionary<string, GameObject>();
            mBigEffectAudioSourceInfoDic = new Dictionary<string, AudioSourceInfo>();

            // Each unique effect asset gets an equal share of the effect loading progress. With 4
            // unique assets the share is 0.25, and onEffectLoadFinish scales it by 0.4, so effects
            // add 0.4 in total. The actor and mount callbacks add 0.3 each, so a full load reaches
            // 1.0.
            float oneEffectLoadProgress = 1.0f / findSameDic.Count;

            foreach (KeyValuePair<string, string> effectResPair in findSameDic)
            {
                // Each request passes its progress share as user data. onEffectLoadFinish unboxes
                // that value as a float, so it must stay a float here.
                Game.GetResourceManager().LoadResByKey(effectResPair.Value, onEffectLoadFinish, oneEffectLoadProgress);
            }
        }

        /// <summary>
        /// 卸载战场资源
        /// </summary>
        public void UnloadAsset()
        {
            // Undoes what LoadAsset built: actor and mount resources through the manager, the
            // pooled effect templates, and the effect audio objects. Each part is checked for
            // null, so a call made before any load does nothing to that part.
            if (mBattleActorResMgr != null)
            {
                mBattleActorResMgr.UnloadAsset();
            }

            if (mBattleEffectDic != null)
            {
                foreach (KeyValuePair<string, GameObject> pair in mBattleEffectDic)
                {
                    // Destroys the inactive templates parked under SceneResMgr. Running clones are
                    // tracked in other tables and are not touched here.
                    GameObject.Destroy(pair.Value);
                }
                mBattleEffectDic.Clear();
            }

            if (mBigEffectAudioSourceInfoDic != null)
            {
                foreach (KeyValuePair<string, AudioSourceInfo> pair in mBigEffectAudioSourceInfoDic)
                {
                    // A source whose GameObject Unity has already destroyed compares equal to null
                    // and is skipped.
                    if (pair.Value != null)
                    {
                        GameObject.Destroy(pair.Value.gameObject);
                    }
                }
                mBigEffectAudioSourceInfoDic.Clear();
            }
        }

        /// <summary>
        /// Creates the audio player for an effect id that has a skill-sound entry, without loading
        /// an effect asset. A repeated id is ignored, and an id with no SkillSound creates nothing.
        /// The object is named EffectAudio_ plus the id and is placed under SceneResMgr when that
        /// object exists. PlayEffectAudio only plays ids that have an entry made here or in
        /// onEffectLoadFinish.
        /// </summary>
        public void AddEmptyEffectSound(string effectId)
        {
            if(!mBigEffectAudioSourceInfoDic.ContainsKey(effectId))
            {
                SkillSound skillSound = SanGuo.DB.DBStore.instance.getSkillSound(effectId);
                if(skillSound != null)
                {
                    GameObject effectAudioObj = new GameObject("EffectAudio_" + effectId);
                    GameObject sceneResMgrObj = GameObject.Find("SceneResMgr");
                    if (sceneResMgrObj != null)
                    {
                        effectAudioObj.transform.parent = sceneResMgrObj.transform;
                    }
                    AudioSourceInfo soundInfo = effectAudioObj.AddComponent<AudioSourceInfo>();
                    soundInfo.Init(4, AudioSourceType.EffectSound);
                    mBigEffectAudioSourceInfoDic.Add(effectId, soundInfo);
                }
            }
        }

        /// <summary>
        /// 特效载入完成
        /// </summary>
        void onEffectLoadFinish(string key, UnityEngine.Object obj, object userData)
        {
            if (obj != null)
            {
                // Returning here skips the counter increment below, so this load does not count
                // toward finishing while the login window is open or opening.
                if (Game.GetUIManager().IsWndOpen(LoginWnd.NAME) || Game.GetUIManager().IsWndOpening(LoginWnd.NAME))
                    return;

                // SceneResMgr is looked up once per callback and reused below, both for the audio
                // object and for every pooled template.
                GameObject sceneMgrGo = GameObject.Find("SceneResMgr");
                // Only keys found in the skill-sound table get an audio object. If
                // AddEmptyEffectSound already made one for this key, no second object is created.
                if (!mBigEffectAudioSourceInfoDic.ContainsKey(key) && DBStore.instance.SkillSoundDic().ContainsKey(key))
                {
                    SkillSound skillSound = SanGuo.DB.DBStore.instance.getSkillSound(key);
                    if(skillSound != null)
                    {
                        GameObject effectAudioObj = new GameObject("EffectAudio_"+ key);
                        if(sceneMgrGo != null)
                        {
                            effectAudioObj.transform.parent = sceneMgrGo.transform;
                        }
                        AudioSourceInfo soundInfo = effectAudioObj.AddComponent<AudioSourceInfo>();
                        soundInfo.Init(4, AudioSourceType.EffectSound);
                        mBigEffectAudioSourceInfoDic.Add(key, soundInfo);
                    }
                }
                // The loaded asset is instantiated once so its SubEffectCfg children can be
                // searched and copied. The asset itself is never changed.
                GameObject extractGameObject = UnityEngine.Object.Instantiate(obj) as GameObject;
                extractGameObject.name = obj.name;

                // Passing true also finds SubEffectCfg components on inactive children of the
                // prefab.
                SubEffectCfg[] subEffectCfgArr = extractGameObject.GetComponentsInChildren<SubEffectCfg>(true);
                if (subEffectCfgArr.Length == 0)
                {
                    // Throwing here leaves the callback before the counter increment at the end,
                    // so a prefab without any SubEffectCfg never counts toward load completion.
                    throw (new UnityException("subEffectCfgArr.Length == 0 , ActorEffectId = " + key));
                }
                foreach (SubEffectCfg subCfg in subEffectCfgArr)
                {
                    // The pool key is the asset id followed by the sub-effect object name.
                    // PlayActorEffect and GetEffect must look effects up with this combined key,
                    // not with the bare asset id.
                    string addInKey = key + subCfg.name;
                    // If the combined key is already pooled, the first template is kept and this
                    // sub-effect is skipped, so a second load of the same asset adds nothing.
                    if (!mBattleEffectDic.ContainsKey(addInKey))
                    {
                        //进行二次实例化
                        GameObject addInGameObject = UnityEngine.Object.Instantiate(subCfg.gameObject) as GameObject;

                        //将第一级的材质赋值,仅仅是为了在现在就初始化一次材质,解决因为初始使用不透明队列后使用透明队列导致的材质已被实例化而导致无法变换的问题
                        Renderer[] renderArr = addInGameObject.GetComponentsInChildren<Renderer>();
                        foreach (Renderer render in renderArr)
                        {
                            if(render.GetComponent<ShieldByTerrain>() == null)
                            {
                                // 3000 is the start of Unity's Transparent queue. Renderers with
                                // ShieldByTerrain go two slots later, to 3002, which matches the
                                // queue InitSceneRenderConfig gives to the remapped scene meshes.
                                render.material.renderQueue = 3000;
                            }
                            else
                            {
                                render.material.renderQueue = 3002;
                            }
                            // Shadow casting and receiving are switched off on every effect
                            // renderer, matching what InitSceneRenderConfig does to the scene
                            // meshes.
                            render.receiveShadows = false;
                            render.castShadows = false;
                        }

                        // The template is renamed to its combined pool key. Clones made later by
                        // Instantiate carry that key plus Unity's clone suffix in their names.
                        addInGameObject.name = addInKey;
                        // BattleEffect is added here, so every pooled template and every clone of
                        // it has one. PlayActorEffect and GetEffectTimeEventArr read it with
                        // GetComponent and do not check for null.
                        addInGameObject.AddComponent<BattleEffect>();
                        // The RendererList is collected on the template, so every instance cloned
                        // from it carries the list that the dark/bright layer switching uses.
                        addInGameObject.AddComponent<RendererList>().Collect();
                        // The parent is cleared first and set to SceneResMgr below when that
                        // object exists. When SceneResMgr is missing, the template stays at the
                        // scene root.
                        addInGameObject.transform.parent = null;
                        mBattleEffectDic.Add(addInKey, addInGameObject);

                        // Templates stay inactive in the pool. PlayActorEffect activates each
                        // clone after instantiating it.
                        addInGameObject.SetActive(false);
                        if(null != sceneMgrGo)
                        {
                            addInGameObject.transform.parent = sceneMgrGo.transform;
                        }
                    }
                }

                // Only the per-sub-effect copies are kept. The instantiated parent was needed just
                // to reach its children, so it is destroyed here.
                GameObject.Destroy(extractGameObject);
            }

            // The counter goes up even when obj is null, so a failed load still lets the finish
            // check pass once everything else is done.
            mLoadedEffectPoolCount++;

            // userData must be the boxed float passed in LoadAsset. Any other type makes this cast
            // throw.
            float oneEffectLoadProgress = (float)userData;
            // Example: with 4 unique assets each callback adds 0.4 * 0.25 = 0.1 to the progress.
            mLoadProgress += 0.4f * oneEffectLoadProgress;
            if (mLoadProgressDel != null)
            {
                mLoadProgressDel(mLoadProgress);
            }
            // Completion needs all three sources: every effect pool, the actor resources and the
            // mount resources. Any of them can arrive last, so each callback runs the check.
            CheckAndNotifyLoadAssetFinish();
        }

        /// <summary>
        /// 骑乘载入完成
        /// </summary>
        void onMountResLoadFinish()
        {
            // Mount resources always count for a fixed 0.3 of the total progress.
            mMountResLoadFinish = true;

            mLoadProgress += 0.3f;
            if (mLoadProgressDel != null)
            {
                mLoadProgressDel(mLoadProgress);
            }

            CheckAndNotifyLoadAssetFinish();
        }

        /// <summary>
        /// 主角色载入完成
        /// </summary>
        void onActorResLoadFinish()
        {
            // Actor resources always count for a fixed 0.3 of the total progress, the same share
            // as mounts.
            mActorResLoadFinish = true;

            mLoadProgress += 0.3f;
            if (mLoadProgressDel != null)
            {
                mLoadProgressDel(mLoadProgress);
            }

            CheckAndNotifyLoadAssetFinish();
        }

        /// <summary>
        /// 检测是否能向外部已载入完成
        /// </summary>
        void CheckAndNotifyLoadAssetFinish()
        {
            // All three conditions plus a registered delegate are required. With no delegate,
            // nothing is reported.
            if (mLoadedEffectPoolCount == mWillLoadEffectPoolCount &&
                    mActorResLoadFinish &&
                    mMountResLoadFinish &&
                    mLoadAssetFinishDelegate != null)
            {
                // The delegate runs at most once per LoadAsset call, because it is cleared right
                // after it is invoked.
                mLoadAssetFinishDelegate(mLoadAssetUserData);
                // The delegate is cleared after the call, so later callbacks cannot fire the
                // finish notification a second time.
                mLoadAssetFinishDelegate = null;
                mLoadAssetUserData = null;
            }
        }

        /// <summary>
        /// 创建战斗场景对象
        /// </summary>
        /// <returns></returns>
        public static BattleSceneSys CreateInstance()
        {
            // Loads the BattleSceneSys prefab from Resources and returns the component on its
            // clone. The prefab must carry a BattleSceneSys component, or GetComponent returns
            // null to the caller.
            UnityEngine.Object okj = Resources.Load("Prefabs/Battle/BattleScene/BattleSceneSys");
            GameObject go = UnityEngine.Object.Instantiate(okj) as GameObject;
            return go.GetComponent<BattleSceneSys>();
        }

        /// <summary>
        /// 初始化战场
        /// </summary>
        /// <param name="hasPlotSound">剧情战中是否存在剧情音效</param>
        public void Init(bool hasPlotSound)
        {
            // Init must run once before anything else. It caches the root transform that every
            // placement and camera calculation uses, and it builds the spot lists, actor tables
            // and audio objects that the rest of the class reads without null checks.
            mCachedTrans = transform;

            //因为战场有可能有多个,但是SceneSky只有一个,所以注意要把处于Active状态Sky记录下来,后续新创建的战场将SceneSky初始状态为
            //记录下来的SceneSky是处于Active的,而其他没激活
            GameObject battleSceneGameObj = GameObject.Find("Scene");
            // A GameObject named Scene must exist, because its transform is read at once. The same
            // object feeds the sky box, render and road spot setup below.
            InitSceneSkyBox(battleSceneGameObj.transform);

            //初始化场景, 包括创建、设置相关材质属性
            InitSceneRenderConfig(battleSceneGameObj);

            //初始化战场坐标
            InitRoadSpot(battleSceneGameObj);

            // Builds the MonsterPos actor spots, the two team centres and the three scene centres
            // from this object's children. It runs only in Init, so PrepareReport keeps these
            // spots.
            InitBattleSpot();

            // This reads both the fight spots and the actor spots, so it must come after
            // InitRoadSpot and InitBattleSpot.
            InitActorSpotPosInFirstFightSpot();

            //创建角色对象池等等
            InitActorData();

            Vector3 NormCamPos = new Vector3();
            Quaternion NormCamRot = new Quaternion();
            float fieldOfView = 0f;
            // The normal camera pose comes either from a CameraRotate object in the scene or from
            // a preset chosen by screen aspect.
            GetNormCamTransAccordingToScreenAspect(out NormCamPos, out NormCamRot, out fieldOfView);

            //初始化战斗镜头,让镜头时刻保持为看向战斗中点
            battleCamera.Init(NormCamPos, NormCamRot, mBattleCenterSpotList[1].position, fieldOfView);

            // This must run after the camera is initialised, because the normal-camera offset is
            // read from battleCamera's current transform.
            RecordBossAndNormalCamTrans();

            //强制进行一次旋转镜头,让镜头正确初始化x轴的偏移,必须调用这个函数,不然会与旋转镜头bug
            battleCamera.SetParentAngleToZero();
            battleCamera.CaculateCamAngleLimit();

            // The scene's default Main Camera is removed once the battle camera has been set up.
            DestroySome();

            // Any team move left over from before is cancelled, so UpdateTeamMoving does nothing
            // until MoveToSpot starts a new one.
            mIsTeamMoving = false;

            //初始化战场特效
            if (mRunningSingleEffectDic != null)
            {
                mRunningSingleEffectDic.Clear();
            }
            else
            {
                mRunningSingleEffectDic = new Dictionary<string, ForeverActorEffectElem>();
            }

            if (mRunningBattleEffectDic != null)
            {
                mRunningBattleEffectDic.Clear();
            }
            else
            {
                mRunningBattleEffectDic = new Dictionary<int, GameObject>();
            }

            //初始化战场人物.如果本场景是爬塔或 Npc而用<到了Role,那么初始化为空 
            if (mUsedRoleActorDic != null)
            {
                mUsedRoleActorDic.Clear();
            }
            else
            {
                mUsedRoleActorDic = new Dictionary<int, BattleActor>();
            }

            // If SceneMainTeamStronghold exists, each of its direct children is deactivated at
            // start.
            GameObject OBJmainTeamStronghold = GameObject.Find("SceneMainTeamStronghold");
            if (OBJmainTeamStronghold != null)
            {
                for (int i = 0; i < OBJmainTeamStronghold.transform.childCount; i++)
                {
                    OBJmainTeamStronghold.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            //创建场景表现容器
            GameObject sceneMgrGo = GameObject.Find("SceneResMgr");
            // Containers are created under SceneResMgr only when missing, so calling Init again on
            // the same scene reuses the existing RoadActorRoot and GuideMgr.
            if (sceneMgrGo != null)
            {
                //爬塔及NPC战斗场景中角色自由移动路线的父节点
                mRoadActorRootTrans = sceneMgrGo.transform.Find("RoadActorRoot");
                if (mRoadActorRootTrans == null)
                {
                    mRoadActorRootTrans = new GameObject("RoadActorRoot").transform;
                    mRoadActorRootTrans.parent = sceneMgrGo.transform;
                }

                //初始化新手引导表现管理器
                Transform guideMgrTrans = sceneMgrGo.transform.Find("GuideMgr");
                if(guideMgrTrans == null)
                {
                    guideMgrTrans = new GameObject("GuideMgr").transform;
                    guideMgrTrans.gameObject.AddComponent<GuideMgr>();
                    guideMgrTrans.parent = sceneMgrGo.transform;
                }
            }

            //爬塔及NPC战斗场景中角色自由移动路线的表
            if (mRoadActorDic != null)
            {
                mRoadActorDic.Clear();
            }
            else
            {
                mRoadActorDic = new Dictionary<int, BattleActor>();
            }

            // Prepares the intro fly-in camera for this scene and leaves it inactive.
            InitPvpCam();

            //挂在角色上的特效队列
            if (mEffectListThatHangOnActorDic != null)
            {
                mEffectListThatHangOnActorDic.Clear();
            }
            else
            {
                mEffectListThatHangOnActorDic = new Dictionary<int, List<BattleEffect>>();
            }

            //初始化暗光屏
            mSceneIsInDark = false;
            if (mBrightRendererListCollection != null)
            {
                mBrightRendererListCollection.Clear();
            }
            else
            {
                mBrightRendererListCollection = new List<RendererList>();
            }
            if (mBrightRendererOrginLayerCollection != null)
            {
                mBrightRendererOrginLayerCollection.Clear();
            }
            else
            {
                mBrightRendererOrginLayerCollection = new List<int>();
            }
            // LayerMask.NameToLayer returns -1 for an undefined name, so the project must define a
            // BattleBright layer for the dark effect to work.
            mBrightLayer = LayerMask.NameToLayer("BattleBright");
            mDarkTween = new UTweenFloat();
            // maskTerrainGameObj must be assigned on the prefab. Its original layer is saved here
            // so that RestoreDark and onEndDarkFinish can put it back after StartDark has moved
            // it.
            mMaskTerrainLayer = maskTerrainGameObj.layer;

            //场景背景音乐
            GameObject bkgMusicAudioSourceObj = new GameObject("BkgMusicAudioSource");
            if (sceneMgrGo != null)
            {
                bkgMusicAudioSourceObj.transform.parent = sceneMgrGo.transform;
            }
            mBkgMusicAudioSource = bkgMusicAudioSourceObj.AddComponent<AudioSource>();
            if (mBkgMusicAudioSource.isPlaying)
            {
                mBkgMusicAudioSource.Stop();
            }
            // The music source does not start by itself and loops once PlayBkgMusic starts it.
            mBkgMusicAudioSource.playOnAwake = false;
            mBkgMusicAudioSource.loop = true;
            BattleAudioCfgMgr.Instance.InsertAudioSource(mBkgMusicAudioSource, AudioSourceType.BkgMusic);
            // SoundFadeStopping performs the fade-outs that PlayBkgMusic asks for, so its
            // audioSource field must point at this same source.
            mSoundFadeStopping = bkgMusicAudioSourceObj.AddComponent<SoundFadeStopping>();
            mSoundFadeStopping.audioSource = mBkgMusicAudioSource;

            // Plot audio sources exist only when hasPlotSound is true. PlayPlotSound and
            // StopAllPlotSound check mHasPlotSound before they touch them.
            InitPlotSound(hasPlotSound);
        }

        void InitPlotSound(bool hasPlotSound)
        {
            // When hasPlotSound is false, both the pool and the channel table are set to null, and
            // the plot-sound methods return early on mHasPlotSound.
            mHasPlotSound = hasPlotSound;
            if (hasPlotSound)
            {
                mUnusedPlotAudioSrcStack = new Stack<AudioSource>();
                GameObject sceneMgrGameObj = GameObject.Find("SceneResMgr");

                // Five pooled sources means at most five channels play at once. PlayPlotSound
                // drops a request for a new channel when the pool is empty.
                for (int i = 0; i < 5; ++i)
                {
                    GameObject plotAudioSrcGameObj = new GameObject("PlotAudioSrc");
                    if (sceneMgrGameObj != null)
                    {
                        plotAudioSrcGameObj.transform.parent = sceneMgrGameObj.transform;
                    }

                    AudioSource plotAudioSrc = plotAudioSrcGameObj.AddComponent<AudioSource>();
                    if (plotAudioSrc.isPlaying)
                    {
                        plotAudioSrc.Stop();
                    }
                    plotAudioSrc.playOnAwake = false;
                    plotAudioSrc.loop = false;
                    // Sources stay disabled while pooled. PlayPlotSound enables one when it takes
                    // it, and onOnePlotSoundFinished and StopAllPlotSound disable it again on
                    // return.
                    plotAudioSrc.enabled = false;
                    mUnusedPlotAudioSrcStack.Push(plotAudioSrc);
                }

                mChannelAndPlayingPlotAudioSrcDic = new Dictionary<int, PlotAudioSrcExt>();
            }
            else
            {
                mUnusedPlotAudioSrcStack = null;
                mChannelAndPlayingPlotAudioSrcDic = null;
            }
        }

        /// <summary>
        /// 因为一个场次有三个单元构成，按理说只要初始化一次就可以了，但Unity3D在载入后不存在该对象，只能初始化三遍
        /// </summary>
        public void PrepareReport()
        {
            //因为战场有可能有多个,但是SceneSky只有一个,所以注意要把处于Active状态Sky记录下来,后续新创建的战场将SceneSky初始状态为
            //记录下来的SceneSky是处于Active的,而其他没激活
            GameObject battleSceneGameObj = GameObject.Find("Scene");
            // Repeats Init's scene-dependent setup for a newly loaded scene unit: sky boxes,
            // render config, road spots, spot positions and camera. It does not rebuild the actor
            // tables, audio, guide manager or intro camera.
            InitSceneSkyBox(battleSceneGameObj.transform);

            //初始化场景, 包括创建、设置相关材质属性
            InitSceneRenderConfig(battleSceneGameObj);

            //初始化战场坐标
            InitRoadSpot(battleSceneGameObj);
            // InitBattleSpot is not called again here. The actor spots found in Init are kept,
            // while the fight spots are re-read from the new scene before the stored positions are
            // rebuilt.
            InitActorSpotPosInFirstFightSpot();

            Vector3 NormCamPos = new Vector3();
            Quaternion NormCamRot = new Quaternion();
            float fieldOfView = 0f;
            GetNormCamTransAccordingToScreenAspect(out NormCamPos, out NormCamRot, out fieldOfView);

            //初始化战斗镜头,让镜头时刻保持为看向战斗中点
            battleCamera.Init(NormCamPos, NormCamRot, mBattleCenterSpotList[1].position, fieldOfView);

            // The boss and normal camera poses are recorded again against the new scene's spots.
            RecordBossAndNormalCamTrans();

            //强制进行一次旋转镜头,让镜头正确初始化x轴的偏移,必须调用这个函数,不然会与旋转镜头bug
            battleCamera.SetParentAngleToZero();
            battleCamera.CaculateCamAngleLimit();

            DestroySome();

            mIsTeamMoving = false;

            //初始化战场特效
            if (mRunningSingleEffectDic != null)
            {
                mRunningSingleEffectDic.Clear();
            }
            else
            {
                mRunningSingleEffectDic = new Dictionary<string, ForeverActorEffectElem>();
            }

            if (mRunningBattleEffectDic != null)
            {
                mRunningBattleEffectDic.Clear();
            }
            else
            {
                mRunningBattleEffectDic = new Dictionary<int, GameObject>();
            }

            //初始化战场人物.如果本场景是爬塔或 Npc而用<到了Role,那么初始化为空 
            if (mUsedRoleActorDic != null)
            {
                mUsedRoleActorDic.Clear();
            }
            else
            {
                mUsedRoleActorDic = new Dictionary<int, BattleActor>();
            }

            //创建场景表现容器
            GameObject sceneMgrGo = GameObject.Find("SceneResMgr");
            if (sceneMgrGo != null)
            {
                //爬塔及NPC战斗场景中角色自由移动路线的父节点
                mRoadActorRootTrans = sceneMgrGo.transform.Find("RoadActorRoot");
                if (mRoadActorRootTrans == null)
                {
                    mRoadActorRootTrans = new GameObject("RoadActorRoot").transform;
                    mRoadActorRootTrans.parent = sceneMgrGo.transform;
                }
            }

            //爬塔及NPC战斗场景中角色自由移动路线的表
            if (mRoadActorDic != null)
            {
                mRoadActorDic.Clear();
            }
            else
            {
                mRoadActorDic = new Dictionary<int, BattleActor>();
            }

            //挂在角色上的特效队列
            if (mEffectListThatHangOnActorDic != null)
            {
                mEffectListThatHangOnActorDic.Clear();
            }
            else
            {
                mEffectListThatHangOnActorDic = new Dictionary<int, List<BattleEffect>>();
            }

            //初始化暗光屏
            mSceneIsInDark = false;
            if (mBrightRendererListCollection != null)
            {
                mBrightRendererListCollection.Clear();
            }
            else
            {
                mBrightRendererListCollection = new List<RendererList>();
            }
            if (mBrightRendererOrginLayerCollection != null)
            {
                mBrightRendererOrginLayerCollection.Clear();
            }
            else
            {
                mBrightRendererOrginLayerCollection = new List<int>();
            }
            mBrightLayer = LayerMask.NameToLayer("BattleBright");
            mDarkTween = new UTweenFloat();
            // The mask terrain's current layer is taken again as the layer to restore when
            // darkening ends.
            mMaskTerrainLayer = maskTerrainGameObj.layer;
        }

        /// <summary>
        /// 恢复场景到初始化状态
        /// 一个重要注意的事项是当跳转场次时(单挑,一对多,三国对决),战场跳转为过渡模式,所以要保留大部分信息
        /// </summary>
        public void Restore(bool cloneCamForResult)
        {
            // The result camera clone is made before the root and the battle camera are reset.
            if (cloneCamForResult)
                battleCamera.CloneCamForResult();
            // The root goes back to the origin first. PlaceSelfTeamOnSpot(0) near the end then
            // applies the offset to fight spot 0 again.
            mCachedTrans.position = Util.zeroVec3;

            //战场角色停放在unusedActorRootTrans,所以注意,只要停放在这个节点的战场角色Id都会处于未使用状态
            unusedActorRootTrans.DetachChildren();
            deadActorBodyRootTrans.DetachChildren();
            battleSelfTrans.DetachChildren();
            battleEnemyTrans.DetachChildren();
            // DetachChildren moves the children to the scene root. The actor objects themselves
            // are destroyed below through mIdActorDict.
            roleRootTrans.DetachChildren();

            foreach (KeyValuePair<string, ForeverActorEffectElem> pair in mRunningSingleEffectDic)
            {
                // Single-instance actor effects are destroyed through their BattleEffect before
                // their table is cleared.
                pair.Value.effect.DoDestroy(false);
            }
            mRunningSingleEffectDic.Clear();

            foreach (KeyValuePair<int, GameObject> pair in mRunningBattleEffectDic)
            {
                GameObject.Destroy(pair.Value);
            }
            mRunningBattleEffectDic.Clear();

            // Every created actor is destroyed. CreateAllActor must therefore run again before
            // actors are used, which is why mActorCreated is reset below.
            foreach (KeyValuePair<int, BattleActor> pair in mIdActorDict)
            {
                GameObject.Destroy(pair.Value.cachedGameobject);
            }
            mIdActorDict.Clear();
            mUsedSelfActorList.Clear();
            mUsedEnemyActorList.Clear();
            // Both team lists always hold exactly six slots, with null marking an empty slot. Code
            // across this class indexes them from 0 to 5 without a bounds check.
            for (int i = 0; i < 6; ++i)
            {
                mUsedSelfActorList.Add(null);
                mUsedEnemyActorList.Add(null);
            }
            mUsedSelfActorDic.Clear();
            mUsedEnemyActorDic.Clear();

            mActorCreated = false;

            // The battle camera resets itself, and the boss-view flag is cleared with it, so the
            // next ChangeToBossCam moves the camera again.
            battleCamera.Restore();

            mIsInBossCamera = false;

            mIsTeamMoving = false;
            mTeamMoveUserData = null;

            // Pending collision fades are dropped here. The actors they referred to were destroyed
            // above.
            mMainActorCheckCollideActorDic.Clear();

            mDoCollideTmpStack.Clear();

            mUsedRoleActorDic.Clear();

            // Road actors were already destroyed with mIdActorDict. This detaches anything else
            // still under the road root.
            mRoadActorRootTrans.DetachChildren();
            mRoadActorDic.Clear();

            RestorSceneSkyBox();
            // The root was just reset to the origin, so this translation puts the team centre back
            // onto fight spot 0.
            PlaceSelfTeamOnSpot(0);

            // The intro camera is hidden and every effect hung on an actor is destroyed. The dark
            // state and plot audio are then reset, in that order.
            SetPvpCameraActive(false);
            ClearEffectListThatHangOnAllActors();

            RestoreDark();

            RestorePlotSound();
        }

        void RestorePlotSound()
        {
            StopAllPlotSound();
        }

        void GetNormCamTransAccordingToScreenAspect(out Vector3 pos, out Quaternion rot, out float fieldOfView)
        {

            // The integer screen size is cast to float so the aspect keeps its fraction. For
            // example, 1920 by 1080 gives about 1.78.
            float screenAspect = (float)Screen.width / (float)Screen.height;

            Transform battleCamTrans;
            string camIdSuffix;
            // BattleGlobal.battleCameraId picks which preset camera child is used. If no child has
            // the resulting name, battleCamTrans is null and the first access to it throws.
            if (string.IsNullOrEmpty(BattleGlobal.battleCameraId))
            {
                camIdSuffix = string.Empty;
            }
            else
            {
                camIdSuffix = "_" + BattleGlobal.battleCameraId;
            }

            // The camera child is chosen by name: the suffix is "_" plus the battle camera id, or
            // nothing when no id is set.
            battleCamTrans = mCachedTrans.FindChild("BattleCameraLarger1.5" + camIdSuffix);

            // When the scene has a CameraRotate object, it replaces both built-in presets below.
            // The camera then takes that object's local pose, shifted into the scene root's space.
            GameObject camRotateGameObject = GameObject.Find("CameraRotate");

            if (camRotateGameObject != null)
            {
                // The team is first placed on spot 0, so the spot positions read below are
                // measured with the root in its starting place.
                PlaceSelfTeamOnSpot(0);

                GameObject spotGrpGameObject = GameObject.Find("KEY_spotGrp");
                GameObject camGameObject = new GameObject();
                camGameObject.transform.parent = mCachedTrans.parent;
                camGameObject.transform.position = camRotateGameObject.transform.position;
                GameObject tmpGameObject = new GameObject();
                // KEY_spotGrp must hold children KEY_spot0 and KEY_spot1, since both are read
                // below.
                tmpGameObject.transform.position = spotGrpGameObject.gameObject.GetComponentByLocalPath<Transform>("KEY_spot0").position;
                tmpGameObject.transform.parent = mCachedTrans.parent;

                // This offset is the root's local position minus the local step from KEY_spot1 to
                // KEY_spot0. It shifts the CameraRotate placement into the root's space.
                Vector3 leftOffSet = mCachedTrans.localPosition - (spotGrpGameObject.gameObject.GetComponentByLocalPath<Transform>("KEY_spot0").transform.localPosition - spotGrpGameObject.gameObject.GetComponentByLocalPath<Transform>("KEY_spot1").transform.localPosition);

                // Local position and euler angles are written, so the result is relative to
                // battleCamTrans's parent.
                battleCamTrans.localPosition = camRotateGameObject.transform.localPosition - leftOffSet;
                battleCamTrans.localEulerAngles = camRotateGameObject.transform.localEulerAngles;
            }
            else
            {
                // Screens wider than 1.5 use the nearer preset. Example: 16:9 is about 1.78 and
                // takes the first branch, while 3:2 is exactly 1.5 and takes the second.
                if (screenAspect > 1.501f)
                {
                    battleCamTrans.localPosition = new Vector3(24.3f, 8.5f, -54.8f);
                    battleCamTrans.localEulerAngles = new Vector3(28, -49.5f, 0);
                }
                else
                {
                    battleCamTrans.localPosition = new Vector3(25.66f, 9.5f, -56f);
                    battleCamTrans.localEulerAngles = new Vector3(28, -49.5f, 0);
                }
            }

            // battleCamTrans must carry a Camera component. Its field of view is returned
            // unchanged.
            fieldOfView = battleCamTrans.camera.fieldOfView;

            // World position and rotation are returned, so the caller gets the pose after the
            // local values set above are applied under the root.
            pos = battleCamTrans.position;
            rot = battleCamTrans.rotation;
        }



        /// <summary>
        /// Registers as sky boxes the direct children of the given transform whose names start with
        /// SceneSky. Names are dictionary keys, so two children with the same name make Add throw.
        /// mInitActiveSceneSkyBox is not cleared first, so when no sky box is active it keeps the
        /// value from an earlier call.
        /// </summary>
        void InitSceneSkyBox(Transform sceneSkyTrans)
        {
            if (mSceneSkyBoxDic != null)
            {
                mSceneSkyBoxDic.Clear();
            }
            else
            {
                mSceneSkyBoxDic = new Dictionary<string, GameObject>();
            }

            int count = sceneSkyTrans.childCount;
            Transform childTrans;
            GameObject childGameObj;
            const string sceneSkyStr = "SceneSky";
            for (int i = 0; i < count; ++i)
            {
                childTrans = sceneSkyTrans.GetChild(i);
                // The length check keeps Substring from throwing on names shorter than the prefix.
                if (childTrans.name.Length >= sceneSkyStr.Length)
                {
                    // Only children whose names start with "SceneSky" count as sky boxes. If
                    // several are active, the last one found becomes the initial sky.
                    if (childTrans.name.Substring(0, sceneSkyStr.Length).CompareTo(sceneSkyStr) == 0)
                    {
                        childGameObj = childTrans.gameObject;
                        mSceneSkyBoxDic.Add(childTrans.name, childGameObj);
                        if (childGameObj.activeSelf)
                        {
                            mInitActiveSceneSkyBox = childGameObj;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reactivates only the sky box recorded as initially active and hides all others. Restore
        /// calls it so each round starts with the same sky.
        /// </summary>
        void RestorSceneSkyBox()
        {
            foreach (KeyValuePair<string, GameObject> pair in mSceneSkyBoxDic)
            {
                if (pair.Value == mInitActiveSceneSkyBox)
                {
                    pair.Value.SetActive(true);
                }
                else
                {
                    pair.Value.SetActive(false);
                }
            }
        }

        public void ChangeSceneSkyBox(string sceneSkyName)
        {
            GameObject activeSkyBox;
            // An unknown name leaves every sky box as it is.
            if (mSceneSkyBoxDic.TryGetValue(sceneSkyName, out activeSkyBox))
            {
                foreach (KeyValuePair<string, GameObject> pair in mSceneSkyBoxDic)
                {
                    if (pair.Value == activeSkyBox)
                    {
                        pair.Value.SetActive(true);
                    }
                    else
                    {
                        pair.Value.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the name of the first active sky box in dictionary order.
        /// </summary>
        public string GetCurrentSceneSkyBox()
        {
            foreach (KeyValuePair<string, GameObject> pair in mSceneSkyBoxDic)
            {
                if (pair.Value.activeSelf)
                {
                    return pair.Key;
                }
            }
            // An empty string means no registered sky box is active.
            return string.Empty;
        }

        /// <summary>
        /// 进入战斗时创建特写镜头
        /// </summary>
        void InitPvpCam()
        {
            // pvpInitCam is the camera assigned on the prefab. It is moved under SceneResMgr when
            // that object exists, so it sits with the other scene containers.
            GameObject sceneMgrGo = GameObject.Find("SceneResMgr");
            if (sceneMgrGo != null)
            {
                pvpInitCam.transform.parent = sceneMgrGo.transform;
            }

            string doorSuffix;
            // Only one family of intro camera objects is kept. The other variant's camera and path
            // are stopped and destroyed first, so the Find calls below cannot pick them up.
            if (BattleGlobal.fightAgainstCityDoor)
            {
                UnityEngine.GameObject commonPVPInitCameraGameObj = UnityEngine.GameObject.Find("PVPInitCamera");

                if (null != commonPVPInitCameraGameObj)
                {
                    iTweenEvent component = commonPVPInitCameraGameObj.GetComponent<iTweenEvent>();
                    component.playAutomatically = false;
                    component.Stop();
                    GameObject.Destroy(commonPVPInitCameraGameObj);
                }
                UnityEngine.GameObject commonPVPInitCameraPathGameObj = UnityEngine.GameObject.Find("PVPInitCameraPath");
                GameObject.Destroy(commonPVPInitCameraPathGameObj);
                doorSuffix = "_CityDoor";
            }
            else
            {
                UnityEngine.GameObject doorPVPInitCameraGameObj = UnityEngine.GameObject.Find("PVPInitCamera_CityDoor");

                if (null != doorPVPInitCameraGameObj)
                {
                    iTweenEvent component = doorPVPInitCameraGameObj.GetComponent<iTweenEvent>();
                    component.playAutomatically = false;
                    component.Stop();
                    GameObject.Destroy(doorPVPInitCameraGameObj);
                }
                UnityEngine.GameObject doorPVPInitCameraPathGameObj = UnityEngine.GameObject.Find("PVPInitCameraPath_CityDoor");
                GameObject.Destroy(doorPVPInitCameraPathGameObj);
                doorSuffix = string.Empty;
            }

            UnityEngine.GameObject pvpInitCamera = UnityEngine.GameObject.Find("PVPInitCamera" + doorSuffix);
            UnityEngine.GameObject pvpInitCameraPath = UnityEngine.GameObject.Find("PVPInitCameraPath" + doorSuffix);
            // Both the camera object and its path object must exist for an intro to play. When
            // either is missing, PlayPvpCamera just calls back.
            if (pvpInitCamera != null && pvpInitCameraPath != null)
            {
                mHasPvpInitCamInScene = true;

                // An AudioListener is added to pvpInitCam when it has none, so the scene has a
                // listener while this camera is the active one.
                AudioListener audioListener = pvpInitCam.GetComponent<AudioListener>();
                if (null == audioListener)
                {
                    pvpInitCam.gameObject.AddComponent<AudioListener>();
                }

                // The path component stays in the scene and is edited in place by each
                // PlayPvpCamera call.
                mPvpInitCamPathInScene = pvpInitCameraPath.GetComponent<iTweenPath>();
                iTweenEvent pvpInitCamTweenEvent = pvpInitCamera.GetComponent<iTweenEvent>();
                // The scene's own tween is stopped and its camera destroyed. Only its time and
                // ease values are copied, and pvpInitCam replays the path through iTween.MoveTo.
                pvpInitCamTweenEvent.playAutomatically = false;
                pvpInitCamTweenEvent.Stop();
                mPvpCamOptsTable = new System.Collections.Hashtable();
                // iTween calls the completion method on this GameObject, which is the object that
                // carries BattleSceneSys.
                mPvpCamOptsTable.Add("oncompletetarget", gameObject);
                // iTween calls this method by name on this GameObject when the move ends, so
                // renaming onPvpCameraFinish breaks the callback.
                mPvpCamOptsTable.Add("oncomplete", "onPvpCameraFinish");
                mPvpCamOptsTable.Add("movetopath", false);
                mPvpCamOptsTable.Add("looktime", 0f);
                mPvpCamOptsTable.Add("time", pvpInitCamTweenEvent.Values["time"]);
                mPvpCamOptsTable.Add("easetype", pvpInitCamTweenEvent.Values["easetype"]);
                GameObject.Destroy(pvpInitCamera);
            }
            else
            {
                mHasPvpInitCamInScene = false;
            }
            // The intro camera always starts inactive. PlayPvpCamera does not switch it on itself.
            SetPvpCameraActive(false);
        }

        /// <summary>
        /// 设置特写镜头active状态
        /// </summary>
        public void SetPvpCameraActive(bool active)
        {
            // The camera is toggled only when its state differs, and nothing happens if pvpInitCam
            // is unassigned.
            if (pvpInitCam != null && pvpInitCam.gameObject.activeSelf != active)
            {
                pvpInitCam.gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// 通过播放特写镜头过度战斗场景
        /// </summary>
        /// <param name="destFightSpotIdx">终点出生点的下标</param>
        /// <param name="del">回调委托</param>
        public void PlayPvpCamera(int destFightSpotIdx, PvpInitCamMoveFinishDelegate del)
        {
            // With no intro camera in the scene, the callback runs at once so the caller's flow
            // still continues.
            if (!mHasPvpInitCamInScene)
            {
                if (del != null)
                {
                    del();
                }
                return;
            }

            //因为特写镜头与一般镜头是独立的,所以必须让镜头已经看向对方角色才好
            bool camRotateActive = battleCamera.GetRotateActive();
            // Rotation is briefly enabled so the 180 degree turn takes effect. The caller's rotate
            // setting is restored right after.
            battleCamera.SetRotateActive(true);

            //如果多个镜头是基于a,b两个镜头而来,开始时是用哪个镜头,结束时也要是那个镜头!镜头翻转特效将在此函数之后播放
            if(!BattleGlobal.fightAgainstCityDoor)
            {
                battleCamera.RotateCamera(-180, true);
            }
            
            // The caller's rotate setting comes back right after the flip, and it is then turned
            // off again further below for the fly-in.
            battleCamera.SetRotateActive(camRotateActive);

            //找到路的终点
            Vector3 destPt = mFightSpotList[destFightSpotIdx].position;

            //求出终点的偏移
            Vector3 offRoad = destPt - mTeamCenterSpot.position;

            //得到最终的镜头target
            Vector3 finalCamPt = battleCamera.camera.transform.position + offRoad;

            //求出偏移后镜头向前的射线与z=0平面的交点,为注视点,如果z+没有交点.那么注视点是z-平面的交点
            Plane zPositivePlane = new Plane(Util.upVec3, Util.zeroVec3);
            // The ray starts at the shifted camera position and runs along the current camera's
            // forward.
            Ray forwardRay = new Ray(finalCamPt, battleCamera.camera.transform.forward);
            float distance = 0.0f;
            // The look target is where the shifted camera's forward ray meets the ground plane
            // through the origin. If that hit is closer than 0.01, a plane facing the ray is used
            // instead.
            zPositivePlane.Raycast(forwardRay, out distance);
            if (distance < 0.01f)
            {
                Plane zNegativePlane = new Plane(-forwardRay.direction.normalized, Util.zeroVec3);
                zNegativePlane.Raycast(forwardRay, out distance);
            }

            // Each key is removed and then set again, so replaying the camera overwrites the
            // values from the previous call.
            mPvpCamOptsTable.Remove("looktarget");
            mPvpCamOptsTable["looktarget"] = forwardRay.GetPoint(distance);

            //对应着在场景中特写镜头最终位置的不定点,减去对应的路线偏移
            mPvpInitCamPathInScene.nodes[mPvpInitCamPathInScene.nodeCount - 1] = finalCamPt;

            //更新属性中的路线为偏移后的
            mPvpCamOptsTable.Remove("path");
            // nodes.ToArray copies the path, so this tween keeps the node list as it stands now
            // even though the component is edited again on the next call.
            mPvpCamOptsTable["path"] = mPvpInitCamPathInScene.nodes.ToArray();

            mPvpInitCamMoveFinishDel = del;
            // Zoom and rotation of the battle camera stay off during the fly-in. onPvpCameraFinish
            // does not switch them back on.
            battleCamera.SetCamZoomActive(false);
            battleCamera.SetRotateActive(false);

            // MoveTo runs on pvpInitCam's GameObject. The path and looktarget keys set above make
            // it follow the shifted path while facing the computed ground point.
            iTween.MoveTo(pvpInitCam.gameObject, mPvpCamOptsTable);
        }

        /// <summary>
        /// PVP镜头移动完成的回调
        /// </summary>
        void onPvpCameraFinish()
        {
            // The stored delegate is not cleared after the call. It stays set until the next
            // PlayPvpCamera call replaces it.
            if (mPvpInitCamMoveFinishDel != null)
            {
                mPvpInitCamMoveFinishDel();
            }
        }

        /// <summary>
        /// 记录下boss镜头和主角色镜头的坐标和旋转
        /// </summary>
        void RecordBossAndNormalCamTrans()
        {
            //先将此变量设置为false
            mIsInBossCamera = false;

            // Camera_Boss in the scene only marks a pose. That pose is stored and the object is
            // hidden.
            GameObject bossCamPosObj = GameObject.Find("Camera_Boss");
            if (null == bossCamPosObj)
            {
                mHasBossCamera = false;
            }
            else
            {
                mHasBossCamera = true;
                //拿到最后一个出生点的坐标
                Vector3 teamCenterPos;
                int n = mFightSpotList.Count;
                // A boss camera needs at least one fight spot. The list is empty only when the
                // scene has no KEY_spot0.
                if (n > 0)
                {
                    teamCenterPos = mFightSpotList[n - 1].position;
                }
                else
                {
                    throw (new UnityException("wrong!"));
                }

                Transform bossCamTrans = bossCamPosObj.transform;
                // The boss camera is stored relative to the last fight spot, while ChangeToBossCam
                // adds the current team centre. The boss view therefore lands correctly wherever
                // the scene root has been moved to.
                mBossCamPosRelativeToTeamCenter = bossCamTrans.position - teamCenterPos;
                mBossCamRotation = bossCamTrans.rotation;
                bossCamTrans.gameObject.SetActive(false);

                // The normal camera offset is taken against the team centre at init time, so
                // switching back restores the same framing after the team has moved.
                mNormalCamPosRelativeToTeamCenter = battleCamera.transform.position - mTeamCenterSpot.position;
                mNormalCamRotation = battleCamera.transform.rotation;
            }
        }

        /// <summary>
        /// Adapter for BattleCamera.ChangeTransform. The caller's finish delegate travels as user
        /// data and is unwrapped here, so null or a different type of user data calls nothing.
        /// </summary>
        void ChangeCamTransFinish(BattleCamera battleCam, object userData)
        {
            BattleCamera.CameraActionFinishDelegate del = userData as BattleCamera.CameraActionFinishDelegate;
            if (del != null)
            {
                del();
            }
        }

        /// <summary>
        /// 转换到boss镜头
        /// </summary>
        public void ChangeToBossCam(float time, BattleCamera.CameraActionFinishDelegate del)
        {
            // Without a boss camera in the scene, the switch is skipped and the callback runs at
            // once.
            if (!mHasBossCamera)
            {
                if (del != null)
                {
                    del();
                }
            }
            else
            {
                // A repeated request while already in the boss view only runs the callback, so the
                // camera is never re-tweened.
                if (mIsInBossCamera)
                {
                    if (del != null)
                    {
                        del();
                    }
                }
                else
                {
                    mIsInBossCamera = true;
                    battleCamera.SetRotateActive(false);
                    // Rotation control is turned off before moving into the boss view.
                    // ChangeToNormalCam turns it back on.
                    battleCamera.ChangeTransform(mBossCamPosRelativeToTeamCenter + mTeamCenterSpot.position, mBossCamRotation, time, ChangeCamTransFinish, del);
                }
            }

        }
        /// <summary>
        /// 转换到主镜头
        /// </summary>
        public void ChangeToNormalCam(float time, BattleCamera.CameraActionFinishDelegate del)
        {
            if (!mHasBossCamera)
            {
                if (del != null)
                {
                    del();
                }
            }
            else
            {
                // Switching back only moves the camera when the boss view is active. Otherwise the
                // callback just runs.
                if (mIsInBossCamera)
                {
                    mIsInBossCamera = false;
                    battleCamera.SetRotateActive(true);
                    // The parent angle is zeroed before the move back. The stored normal rotation
                    // was recorded with the parent at zero angle.
                    battleCamera.SetParentAngleToZero();
                    battleCamera.ChangeTransform(mNormalCamPosRelativeToTeamCenter + mTeamCenterSpot.position, mNormalCamRotation, time, ChangeCamTransFinish, del);
                }
                else if (del != null)
                {
                    del();
                }
            }
        }

        public void DoUpdate()
        {
            // Order of the update: actors update first, then collision fading is checked against
            // their new positions, then the team root moves, then the dark tween advances.
            UpdateAllUsedActors();
            DoCheckCollide();
            UpdateTeamMoving();
            UpdateDark();
        }

        /// <summary>
        /// 镜头的UPDATE放在专门的地方调用
        /// </summary>
        public void DoCameraUpdate()
        {
            // The camera is updated separately from DoUpdate, so the owner decides when the camera
            // moves relative to the actors.
            battleCamera.DoUpdate();
        }

        /// <summary>
        /// 如果有等待的回调,停止等待
        /// </summary>
        public void StopAllWaitings(bool callDelegate)
        {
            // Forces every pending wait to end: team actors, role and road actors, the team move,
            // the dark tween and the camera. callDelegate decides whether their finish callbacks
            // still run.
            foreach (BattleActor actor in mUsedSelfActorList)
            {
                if (actor != null)
                {
                    actor.StopAllWaitings(callDelegate);
                }
            }

            foreach (BattleActor actor in mUsedEnemyActorList)
            {
                if (actor != null)
                {
                    actor.StopAllWaitings(callDelegate);
                }
            }

            BattleActor sceneActor;
            foreach (KeyValuePair<int, BattleActor> pair in mUsedRoleActorDic)
            {
                sceneActor = pair.Value;
                if (sceneActor != null)
                {
                    sceneActor.StopAllWaitings(callDelegate);
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mRoadActorDic)
            {
                sceneActor = pair.Value;
                if (sceneActor != null)
                {
                    sceneActor.StopAllWaitings(callDelegate);
                }
            }

            if (mIsTeamMoving)
            {
                mIsTeamMoving = false;
                // A move that is cut short snaps straight to its end point. Its callback runs only
                // when callDelegate is true.
                mCachedTrans.position = mTeamMoveStartPt + mTeamMoveDelta;
                if (callDelegate)
                {
                    TeamMoveFinishDelegate del = (TeamMoveFinishDelegate)mTeamMoveUserData;
                    if (del != null)
                    {
                        del();
                    }
                }
            }

            if (mDarkTween.IsChanging())
            {
                mDarkTween.FinishChanging(true, callDelegate);
                // A dark tween that is forced to finish also pushes its target value to the
                // camera, so the screen matches the finished state.
                battleCamera.darkValue = mDarkTween.to;
            }

            battleCamera.StopAllWaitings(callDelegate);
        }

        public void DoLateUpdate()
        {
            // The camera's late update runs before the actors' late update.
            battleCamera.DoLateUpdate();
            DoLateUpdateAllUsedActors();
        }

        void UpdateAllUsedActors()
        {
            // An actor that leaves its team during its update empties its spot in the list; the
            // loops go by index, as the lists of Unity's Mono allowed that during a foreach.
            for (int i = 0; i < mUsedSelfActorList.Count; ++i)
            {
                BattleActor actor = mUsedSelfActorList[i];
                if (actor != null)
                {
                    actor.DoUpdate();
                }
            }

            for (int i = 0; i < mUsedEnemyActorList.Count; ++i)
            {
                BattleActor actor = mUsedEnemyActorList[i];
                if (actor != null)
                {
                    actor.DoUpdate();
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mUsedRoleActorDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.DoUpdate();
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mRoadActorDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.DoUpdate();
                }
            }
        }

        void DoLateUpdateAllUsedActors()
        {
            
            // Facing directions are set before each actor's late update, so they are in place when
            // that update runs.
            ChangeFaceDir();
            for (int i = 0; i < mUsedSelfActorList.Count; ++i)
            {
                BattleActor actor = mUsedSelfActorList[i];
                if (actor != null)
                {
                    actor.DoLateUpdate();
                }
            }

            for (int i = 0; i < mUsedEnemyActorList.Count; ++i)
            {
                BattleActor actor = mUsedEnemyActorList[i];
                if (actor != null)
                {
                    actor.DoLateUpdate();
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mUsedRoleActorDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.DoLateUpdate();
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mRoadActorDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.DoLateUpdate();
                }
            }
        }
        #region 改变朝向

        // 改变朝向
        private void ChangeFaceDir()
        {
            // Nothing is turned until TurnHead has set an attacker id that exists. The initial -1
            // matches no actor here.
            if (mIdActorDict.ContainsKey(mAttackerID))
            {
                // Every created actor is turned, including ones parked outside the teams.
                BattleActor mainActor = mIdActorDict[mAttackerID];

                foreach (BattleActor touchActor in mIdActorDict.Values)
                {
                    // 非主角色
                    if (touchActor.actorId != mAttackerID)
                    {
                        // The static FaceDirstatic is pointed at the attacker's transform before
                        // each other actor's direction is computed.
                        BattleActor.FaceDirstatic = mainActor.cachedTransform;

                        Vector3 dir =  mainActor.cachedTransform.localPosition - touchActor.cachedTransform.localPosition; // 方向向量
                        dir.Normalize();

                        // 如果被攻击者背对着摄像机时, 朝向必须反向
                        if(touchActor.cachedTransform.forward.z < float.Epsilon)
                        {
                            dir = -dir;
                        }

                        // 向z正方向旋转转时，卡方向向量为0，此时设置X轴自由转动 
                        if ( dir.z < float.Epsilon)
                        {
                            // Example: a direction with z at or below zero and positive x becomes
                            // (1,0,0.57735), about 30 degrees from the x axis toward +z. Zero or
                            // negative x gives the mirrored (-1,0,0.57735).
                            if (dir.x > float.Epsilon)
                            {
                                dir = new Vector3(1, 0, 0.57735f);
                            }
                            else
                            {
                                dir = new Vector3(-1, 0, 0.57735f);
                            }
                        }

                        touchActor.FaceDir = dir.normalized;
                    }
                    else
                    {
                        // The attacker itself always faces world forward.
                        touchActor.FaceDir = Vector3.forward;
                    }
                }
            }
        }

        public void RestoreBattleActorFaceDir()
        {
            // Points every team, role and road actor back to world forward.
            foreach (BattleActor actor in mUsedSelfActorList)
            {
                if (actor != null)
                {
                    actor.FaceDir = Vector3.forward;
                }
            }

            foreach (BattleActor actor in mUsedEnemyActorList)
            {
                if (actor != null)
                {
                    actor.FaceDir = Vector3.forward;
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mUsedRoleActorDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.FaceDir = Vector3.forward;
                }
            }

            foreach (KeyValuePair<int, BattleActor> pair in mRoadActorDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.FaceDir = Vector3.forward;
                }
            }
        }
        int mAttackerID = -1;
        /// <summary>
        /// Sets the attacker that every other actor turns toward in each late update. Nothing here
        /// resets mAttackerID, so the turning continues until TurnHead is called with another id.
        /// </summary>
        public void TurnHead(int attackID, System.Action turnHeadFinish)
        {
            mAttackerID = attackID;
            mTurnHeadFinish = turnHeadFinish;
        }

        public void EndTurnHead()
        {
            // EndTurnHead only runs the stored callback. It does not clear the attacker id or the
            // callback.
            if(mTurnHeadFinish != null)
            {
                mTurnHeadFinish();
            }
        }
        #endregion
        /// <summary>
        /// 删除一些不用的场景
        /// </summary>
        void DestroySome()
        {
            // DestroyImmediate removes the default camera in the same frame, before the battle
            // camera is used.
            GameObject.DestroyImmediate(GameObject.Find("Main Camera"));
        }

        /// <summary>
        /// 初始化战斗角色数据
        /// </summary>
        void InitActorData()
        {
            // Inactive actors are parked under an inactive root, so they stay hidden without each
            // one being toggled. Dead bodies stay visible.
            unusedActorRootTrans.gameObject.SetActive(false);
            // The dead-body root stays active, so bodies parked under it remain visible.
            deadActorBodyRootTrans.gameObject.SetActive(true);
            mIdActorDict = new Dictionary<int, BattleActor>();

            mUsedSelfActorList = new List<BattleActor>();
            // The capacity of 6 matches the six slots per side.
            mUsedSelfActorDic = new Dictionary<int, int>(6);
            for (int i = 0; i < 6; ++i)
            {
                mUsedSelfActorList.Add(null);
            }

            mUsedEnemyActorList = new List<BattleActor>();
            mUsedEnemyActorDic = new Dictionary<int, int>(6);
            for (int i = 0; i < 6; ++i)
            {
                mUsedEnemyActorList.Add(null);
            }

            mActorCreated = false;
        }

        /// <summary>
        /// 初始化战斗位置
        /// </summary>
        void InitBattleSpot()
        {
            mActorSpotList = new List<Transform>();

            string battleSpotGrpSuffix;
            if (!string.IsNullOrEmpty(BattleGlobal.battleSpotGrpId))
            {
                battleSpotGrpSuffix = "_" + BattleGlobal.battleSpotGrpId;
            }
            else
            {
                battleSpotGrpSuffix = string.Empty;
            }

            // The spot group is chosen by name: "MonsterPos" plus "_" and the group id when one is
            // set.
            Transform monsterPosTrans = mCachedTrans.FindChild("MonsterPos" + battleSpotGrpSuffix);
            Transform monsterPosTmpTrans;
            int idx = 0;

            // The indices must be continuous from MonsterPos0. The first missing index ends the
            // scan.
            while (true)
            {
                monsterPosTmpTrans = monsterPosTrans.FindChild("MonsterPos" + idx.ToString());
                if (null == monsterPosTmpTrans)
                {
                    break;
                }
                mActorSpotList.Add(monsterPosTmpTrans);

                // Each MonsterPos marker must have a Renderer, which is switched off so the marker
                // is not drawn. A marker without one throws here.
                monsterPosTmpTrans.renderer.enabled = false;
                ++idx;
            }

            // TeamCenterPos and EnemyTeamCenterPos are required children of the MonsterPos group.
            // Each needs a Renderer, which is hidden here.
            mTeamCenterSpot = monsterPosTrans.FindChild("TeamCenterPos");
            mTeamCenterSpot.renderer.enabled = false;

            mEnemyTeamCenterSpot = monsterPosTrans.FindChild("EnemyTeamCenterPos");
            mEnemyTeamCenterSpot.renderer.enabled = false;

            // Exactly three Center children are required. A missing one throws on the renderer
            // access.
            mBattleCenterSpotList = new List<Transform>(3);
            // Of the three centres, the rest of the class reads only index 1, as the scene centre
            // for camera init, SceneCenter focus and SceneCenterOrigin camera points.
            for (idx = 0; idx < 3; ++idx)
            {
                monsterPosTmpTrans = monsterPosTrans.FindChild("Center" + idx.ToString());
                mBattleCenterSpotList.Add(monsterPosTmpTrans);
                monsterPosTmpTrans.renderer.enabled = false;
            }
        }

        /// <summary>
        /// 初始化出生点在第一个打击点的位置,用于转场景的计算
        /// </summary>
        void InitActorSpotPosInFirstFightSpot()
        {
            // The stored positions are shifted as if the team centre stood on fight spot 0.
            // GetActorSpotPosOnOneFightSpot then only has to add the offset from spot 0 to the
            // requested spot.
            Vector3 team2Fight = mFightSpotList[0].position - mTeamCenterSpot.position;

            // Example: spot 0 at z 20 and team centre at z 0 give team2Fight (0,0,20), so an actor
            // spot at (2,0,-3) is stored as (2,0,17).
            if (mInitActorSpotPosList != null)
            {
                mInitActorSpotPosList.Clear();
            }
            else
            {
                mInitActorSpotPosList = new List<Vector3>(12);
            }

            // Exactly 12 actor spots are read: indices 0 to 5 are our side and 6 to 11 are the
            // enemy side. InitBattleSpot must have found at least 12 MonsterPos children, or this
            // indexing throws.
            for (int i = 0; i < 12; ++i)
            {
                mInitActorSpotPosList.Add(mActorSpotList[i].position + team2Fight);
            }
        }

        /// <summary>
        /// Finish callback for actor effects. It drops the instance from the running table and, for
        /// single-instance effects, releases the reference entry with shouldDestroy false and
        /// completeDestroy true, so the entry goes away without a second destroy.
        /// </summary>
        void onEffectDestroy(BattleEffect effect, object userData)
        {
            // Effects are keyed by GameObject instance id, so two copies of the same effect never
            // collide.
            mRunningBattleEffectDic.Remove(effect.gameObject.GetInstanceID());

            // userData is the three-slot array built in PlayActorEffect: the single-instance flag,
            // the actor id and the asset id.
            object[] objs = (object[])userData;
            if (objs != null)
            {
                bool runOneInOneActor = (bool)objs[0];
                if (runOneInOneActor)
                {
                    int actorId = (int)objs[1];
                    string effectAssetId = (string)objs[2];

                    //注意,runOneInOneActor如果是false,那么绝对=不可以=执行下面的操作
                    InnerStopActorEffect(actorId, effectAssetId, false, true);
                }
            }
        }

        /// <summary>
        /// Scene effects carry no user data, so ending one only removes its tracking entry.
        /// </summary>
        void onSceneEffectDestroy(BattleEffect effect, object userData)
        {
            mRunningBattleEffectDic.Remove(effect.gameObject.GetInstanceID());
        }

        void InnerStopActorEffect(int actorId, string effectAssetId, bool shouldDestroy, bool completeDestroy)
        {
            // Single-instance effects are keyed as "actorId_assetId". Example: actor 12 with asset
            // "fx" gives "12_fx".
            string fullEffectKey = string.Format("{0}_{1}", actorId, effectAssetId);

            ForeverActorEffectElem runningEffectElem;
            // A key that is not present does nothing, so stopping an effect that never ran or has
            // already ended is ignored.
            if (mRunningSingleEffectDic.TryGetValue(fullEffectKey, out runningEffectElem))
            {
                runningEffectElem.relCount--;
                // Each play adds one reference. The effect stops at zero references, or at once
                // when completeDestroy is set.
                if (runningEffectElem.relCount == 0 || completeDestroy)
                {
                    mRunningSingleEffectDic.Remove(fullEffectKey);
                    // shouldDestroy is false on the path from onEffectDestroy, where the effect
                    // ends on its own and only the table entry is dropped.
                    if (shouldDestroy)
                    {
                        runningEffectElem.effect.DoDestroy(false);
                    }
                }
            }
        }

        /// <summary>
        /// A plain stop removes only one reference. An effect played twice on one actor needs two
        /// stops, unless completeDestroy is passed.
        /// </summary>
        public void StopActorEffect(int actorId, string effectAssetId, bool completeDestroy = false)
        {
            InnerStopActorEffect(actorId, effectAssetId, true, completeDestroy);
        }

        public delegate void EffectFinishDelegate(string effectAssetId);

        /// <summary>
        /// Handler for a moving effect reaching its destination. userData is PlayActorEffect's
        /// two-slot array of asset id and finish delegate, and the delegate receives the asset id.
        /// </summary>
        static void onEffectMoveFinish(BattleEffect effect, object userData)
        {
            object[] objs = (object[])userData;
            if (objs != null)
            {
                EffectFinishDelegate del = (EffectFinishDelegate)objs[1];
                if (del != null)
                {
                    string effectAssetId = (string)objs[0];
                    del(effectAssetId);
                }
            }
        }

        /// <summary>
        /// Timer callback that takes the same two-slot array. It reports the end event for effects
        /// that do not move, and it also runs on PlayActorEffect's error paths before they throw.
        /// </summary>
        void onEffectEndEventHappen(object userData)
        {
            object[] objs = (object[])userData;
            if (objs != null)
            {
                EffectFinishDelegate del = (EffectFinishDelegate)objs[1];
                if (del != null)
                {
                    string effectAssetId = (string)objs[0];
                    del(effectAssetId);
                }
            }
        }

        public void EnterCameraSpecialMode(int atkActorId, List<int> attackerAndTargetActorIdList, int transparentMarkId)
        {
            // Transparency changes only when the camera's special mode actually switches, so
            // repeated calls do not stack.
            if (!battleCamera.isInSpecialMode)
            {
                List<Renderer> rdList;
                // Mark ids come from the TransparentMeshMark components that InitSceneRenderConfig
                // collects. An id with no meshes only switches the camera mode.
                if (mTransparentMeshRdListInSceneDic.TryGetValue(transparentMarkId, out rdList))
                {
                    foreach (Renderer rd in rdList)
                    {
                        // Meshes sharing the mark id fade to 0.4 while the mode is on.
                        // ExitCameraSpecialMode restores them to 1.
                        rd.material.SetFloat("_Transparent", 0.4f);
                    }
                }
                battleCamera.EnterSpecialMode();
            }
        }

        public void ExitCameraSpecialMode(int atkActorId, List<int> attackerAndTargetActorIdList, int transparentMarkId)
        {
            if (battleCamera.isInSpecialMode)
            {
                battleCamera.ExitSpecialMode();

                List<Renderer> rdList;
                if (mTransparentMeshRdListInSceneDic.TryGetValue(transparentMarkId, out rdList))
                {
                    foreach (Renderer rd in rdList)
                    {
                        // Full opacity comes back only when the camera was in special mode, which
                        // mirrors the guard in EnterCameraSpecialMode.
                        rd.material.SetFloat("_Transparent", 1f);
                    }
                }
            }
        }

        public void ChangeCameraTrace(CameraTraceEntity traceEnt, bool traceBip, int traceActorId)
        {
            switch (traceEnt)
            {
                case CameraTraceEntity.NONE:
                    // NONE clears the tracked transform.
                    battleCamera.ChangeTraceEnt(null);
                    break;
                
                
                case CameraTraceEntity.Attacker:
                case CameraTraceEntity.Target:
                    {
                        // The id must exist in mIdActorDict, or the indexer throws.
                        BattleActor traceActor = mIdActorDict[traceActorId];
                        Transform bipTrans;
                        if (traceBip)
                        {
                            bipTrans = traceActor.cachedTransform;
                        }
                        else
                        {
                            bipTrans = traceActor.GetBone("Bip001");
                        }
                        // The camera follows the actor root transform in both Attacker and Target
                        // cases.
                        battleCamera.ChangeTraceEnt(traceActor.cachedTransform);
                    }
                    break;
            }
        }

        /// <summary>
        /// 对于我方的阵容,先排除未使用的战斗角色
        /// </summary>
        /// <param name="teamCenter">阵型中心</param>
        /// <param name="actorList">存放我方存放的战斗角色.注意要定长6的list,不使用的直接使用null来代表</param>
        /// <returns></returns>
        float CaculateTeamRadius(Vector3 teamCenter, List<BattleActor> actorList)
        {
            float maxSqrMagnitude = 0.0f;
            float tmpSqan = 0.0f;
            // The list must not contain nulls, because every entry's position is read.
            foreach (BattleActor actor in actorList)
            {
                tmpSqan = (actor.cachedTransform.position - teamCenter).sqrMagnitude;
                if (maxSqrMagnitude < tmpSqan)
                {
                    maxSqrMagnitude = tmpSqan;
                }
            }
            // The squared distances are compared first and only the maximum is square-rooted.
            // Example: members 3 and 4 from the centre give 4.
            return Mathf.Sqrt(maxSqrMagnitude);
        }

        /// <summary>
        /// 运行关于镜头的相对移动路线
        /// </summary>
        public void ModifyAndExecuteCameraMoveAnim(List<RelativeAnimCurvePos> relativePosList, BattleCamera.CameraActionFinishDelegate del)
        {
            // Builds an absolute camera curve from relative points. Each point's offset becomes a
            // world position in the frame its coordinateSys names, and the change times are summed
            // into absolute times.
            int lenth = relativePosList.Count;

            if (relativePosList.Count == 0)
            {
                if (del != null)
                {
                    del();
                }
                return;
            }

            List<AnimCurvePos> animCurvePosList = new List<AnimCurvePos>();
            AnimCurvePos animCurvePos;
            RelativeAnimCurvePos relAnimCurvePos;

            Vector3 pos;
            Vector3 targetPos;

            Quaternion rotation = new Quaternion();

            Vector3 attackerForward = Vector3.forward;

            mTargetActorListUsedForCam.Clear();
            BattleActor targetActor;
            Vector3 attackerPos;
            Vector3 targetTeamCenterPos;

            float teamRadius;

            float totalTime = 0.0f;

            //一个镜头开始时可能一个相对坐标都没有,那么就只需要相对偏移就可以,如果有就必须加上时间0,
            //否则动画系统中会将下一个相对时间加到原点,而不是会被镜头变更时的初始值
            if (relativePosList[0].isInstant)
            {
                // An instant first point is given time 0, so the curve starts directly on it.
                relativePosList[0].changeTime = 0;
            }
            else
            {
                // Otherwise the current camera position is inserted at time 0 as the curve's
                // start, so later times count from where the camera is now.
                animCurvePos = new AnimCurvePos();                                 

                animCurvePos.pos = battleCamera.transform.position;
                animCurvePos.time = totalTime;

                animCurvePosList.Add(animCurvePos);
            }
            
            BattleActor attackActor;
            for (int i = 0; i < lenth; ++i)
            {
                relAnimCurvePos = relativePosList[i];

                // Every case produces a world position. Actor ids used by a point must exist in
                // mIdActorDict, or the indexer throws.
                switch (relAnimCurvePos.coordinateSys)
                {
                    case CoordinateSystem.AttackerForward:
                        attackActor = mIdActorDict[relAnimCurvePos.attackActorId];
                        attackerPos = attackActor.cachedTransform.position;
                        // Example: an attacker at (0,0,5) turned 90 degrees about y with offset
                        // (0,2,-4) gives (-4,2,5). The offset rotates to (-4,2,0) and is then
                        // added to the attacker's position.
                        rotation = attackActor.cachedTransform.rotation;
                        // The relative offset is rotated into the attacker's current facing before
                        // being added.
                        pos = attackerPos + rotation * relAnimCurvePos.relPosition;
                        break;
                    
                    case CoordinateSystem.AttackerOriginForward:
                        attackActor = mIdActorDict[relAnimCurvePos.attackActorId];
                        attackerPos = attackActor.cachedTransform.position;
                        Vector3 tmpCampForward;
                        if(mUsedSelfActorDic.ContainsKey(relAnimCurvePos.attackActorId))
                        {
                            // Camp is decided by membership in the self dictionary. Every other
                            // actor is treated as enemy.
                            tmpCampForward = GetCampForward(Camp.Self);
                        }
                        else
                        {
                            tmpCampForward = GetCampForward(Camp.Enemy);
                        }
                        // The frame is the camp's facing rather than the attacker's current turn.
                        // For our side's +z this is the identity, and for the enemy's -z the
                        // offset is turned 180 degrees about y.
                        rotation = Quaternion.LookRotation(tmpCampForward);
                        pos = attackerPos + rotation * relAnimCurvePos.relPosition;
                        break;
                    
                    case CoordinateSystem.TargetForward:
                        targetPos = Util.zeroVec3;

                        if (relAnimCurvePos.willZoom && relAnimCurvePos.targetActorIdList.Count > 1)
                        {
                            foreach (int targetActorId in relAnimCurvePos.targetActorIdList)
                            {
                                targetActor = mIdActorDict[targetActorId];
                                mTargetActorListUsedForCam.Add(targetActor);
                                targetPos += targetActor.cachedTransform.position;
                            }

                            // The average of the targets' root positions is the anchor for the
                            // offset.
                            targetPos /= relAnimCurvePos.targetActorIdList.Count;
                            //注意激活一个技能时镜头正好在拉近，然后拉远时会暂时处于拉近状态，所以这里的相机方向始终认为镜头是不缩放的，距离1.4即为暂不缩放状态下的距离
                            teamRadius = CaculateTeamRadius(targetPos, mTargetActorListUsedForCam);
                            // With zoom and several targets, the frame uses the first target's
                            // rotation, and the offset is scaled by the targets' spread divided by
                            // 1.4.
                            rotation = mTargetActorListUsedForCam[0].cachedTransform.rotation;
                            // Example: a target spread radius of 2.8 doubles the configured
                            // offset, and 0.7 halves it.
                            pos = targetPos + rotation * (relAnimCurvePos.relPosition * (teamRadius / 1.4f));
                        }
                        else
                        {
                            foreach (int targetActorId in relAnimCurvePos.targetActorIdList)
                            {
                                targetActor = mIdActorDict[targetActorId];
                                targetPos += targetActor.cachedTransform.position;
                            }
                            targetPos /= relAnimCurvePos.targetActorIdList.Count;

                            // A single target, or no zoom, uses the first target's rotation.
                            // targetActorIdList must not be empty, since it is divided by its
                            // count.
                            rotation = GetActorRotation(relAnimCurvePos.targetActorIdList[0]);
                            pos = targetPos + rotation * relAnimCurvePos.relPosition;
                        }
                        break;
                    
                    case CoordinateSystem.AttackerToTarget:
                        attackActor = mIdActorDict[relAnimCurvePos.attackActorId];
                        attackerPos = attackActor.cachedTransform.position;

                        targetPos = Util.zeroVec3;

                        foreach (int targetActorId in relAnimCurvePos.targetActorIdList)
                        {
                            // GetActorPos returns the same root position that the other cases read
                            // directly.
                            targetPos += GetActorPos(targetActorId);
                        }
                        targetPos /= relAnimCurvePos.targetActorIdList.Count;

                        // The frame looks from the attacker toward the average target position. If
                        // the two coincide, the direction is zero.
                        rotation = Quaternion.LookRotation((targetPos - attackerPos).normalized);
                        pos = attackerPos + rotation * relAnimCurvePos.relPosition;
                        break;
                    
                    case CoordinateSystem.TargetToAttacker:
                        targetTeamCenterPos = Util.zeroVec3;
                        attackActor = mIdActorDict[relAnimCurvePos.attackActorId];
                        attackerPos = attackActor.cachedTransform.position;

                        if (relAnimCurvePos.willZoom && relAnimCurvePos.targetActorIdList.Count > 1)
                        {
                            foreach (int targetActorId in relAnimCurvePos.targetActorIdList)
                            {
                                targetActor = mIdActorDict[targetActorId];
                                mTargetActorListUsedForCam.Add(targetActor);
                                targetTeamCenterPos += targetActor.cachedTransform.position;
                            }

                            targetTeamCenterPos /= relAnimCurvePos.targetActorIdList.Count;

                            teamRadius = CaculateTeamRadius(targetTeamCenterPos, mTargetActorListUsedForCam);
                            // This frame looks from the target centre toward the attacker, the
                            // reverse of AttackerToTarget, and it is anchored at the target centre
                            // rather than at the attacker.
                            rotation = Quaternion.LookRotation((attackerPos - targetTeamCenterPos).normalized);
                            pos = targetTeamCenterPos + rotation * (relAnimCurvePos.relPosition * (teamRadius / 1.4f));
                        }
                        else
                        {
                            foreach (int targetActorId in relAnimCurvePos.targetActorIdList)
                            {
                                targetActor = mIdActorDict[targetActorId];
                                targetTeamCenterPos += targetActor.cachedTransform.position;
                            }

                            targetTeamCenterPos /= relAnimCurvePos.targetActorIdList.Count;

                            rotation = Quaternion.LookRotation((attackerPos - targetTeamCenterPos).normalized);
                            pos = targetTeamCenterPos + rotation * relAnimCurvePos.relPosition;
                        }
                        break;
                    
                    case CoordinateSystem.SceneCenterOrigin:
                        // The offset is added to scene centre 1 with no rotation.
                        pos = relAnimCurvePos.relPosition + mBattleCenterSpotList[1].position;
                        break;
                    
                    case CoordinateSystem.AttackerCampForward:
                        Vector3 tmpCampPos;
                        if(mUsedSelfActorDic.ContainsKey(relAnimCurvePos.attackActorId))
                        {
                            // The anchor is the attacker's own team centre, turned by that team's
                            // forward.
                            tmpCampPos = mTeamCenterSpot.position;
                            tmpCampForward = GetCampForward(Camp.Self);
                        }
                        else
                        {
                            tmpCampPos = mEnemyTeamCenterSpot.position;
                            tmpCampForward = GetCampForward(Camp.Enemy);
                        }
                        rotation = Quaternion.LookRotation(tmpCampForward);
                        pos = tmpCampPos + rotation * relAnimCurvePos.relPosition;
                        break;
                    default:
                        // Any other coordinate system treats the offset as a world position.
                        pos = relAnimCurvePos.relPosition;
                        break;
                }

                // Times are cumulative. Example: change times 0.5 and 0.3 place the points at 0.5
                // and 0.8 seconds.
                totalTime += relAnimCurvePos.changeTime;
                animCurvePos = new AnimCurvePos();

                animCurvePos.pos = pos;
                animCurvePos.time = totalTime;

                animCurvePosList.Add(animCurvePos);
            }

            // A single instant point sets the position directly and calls back without running an
            // animation.
            if (lenth == 1 && relativePosList[0].isInstant)
            {
                battleCamera.ModifyPos(animCurvePosList[0].pos);
                if (del != null)
                {
                    del();
                }
            }
            else
            {
                // Otherwise the curve, including its leading point at time 0 when one was added,
                // goes to the camera together with del.
                battleCamera.ModifyAndExecuteMoveAnim(animCurvePosList, del);
            }
        }

        public void ChangeCameraFocus(CameraFocusEntity focusEntity, FixedPosition dummyPoint, float heightOffset, List<int> focusActorIdList, int attackerId, string attackAnim, bool isInstant, float changeTime, BattleCameraChangeFocusMode changeMode, BattleCamera.CameraActionFinishDelegate del)
        {
            // Picks the focus by focusEntity and passes it to BattleCamera.ChangeFocus with the
            // same timing arguments. The Transform overloads receive heightOffset separately,
            // while the Vector3 overloads get it already added to y.
            switch (focusEntity)
            {
                case CameraFocusEntity.NONE:
                    // NONE passes a null target with a zero offset.
                    battleCamera.ChangeFocus(null, 0, true, 0, changeMode, del);
                    break;

                case CameraFocusEntity.Attacker:
                case CameraFocusEntity.Target:
                    
                    Vector3 focusPos;
                    // Several focus actors mean focusing on the average of their fixed points. The
                    // height offset is added to that average.
                    if (focusActorIdList.Count > 1)
                    {
                        //如果大于1那么就认定focus到几个角色的中点
                        focusPos = Util.zeroVec3;
                        foreach (int actorId in focusActorIdList)
                        {
                            // The fixed points of all focus actors are summed and averaged. The
                            // result is a fixed position, so it does not follow the actors after
                            // they move.
                            focusPos += mIdActorDict[actorId].GetFixedTrans(dummyPoint).position;
                        }
                        focusPos /= focusActorIdList.Count;
                        focusPos.y += heightOffset;

                        battleCamera.ChangeFocus(focusPos, isInstant, changeTime, changeMode, del);
                    }
                    else
                    {
                        BattleActor actor;
                        if (mIdActorDict.TryGetValue(focusActorIdList[0], out actor))
                        {
                            // With a single actor, its fixed transform is passed, and heightOffset
                            // goes to the camera as a separate argument.
                            battleCamera.ChangeFocus(actor.GetFixedTrans(dummyPoint), heightOffset, isInstant, changeTime, changeMode, del);
                        }
                        else
                        {
                            // A single focus id that is not found throws instead of leaving the
                            // camera unchanged.
                            throw (new UnityException("Actor not found! Actor Id = " + focusActorIdList[0]));
                        }
                    }
                    break;

                case CameraFocusEntity.SceneCenter:
                    // Scene centre 1 is the focus target.
                    battleCamera.ChangeFocus(mBattleCenterSpotList[1], heightOffset, isInstant, changeTime, changeMode, del);
                    break;

                case CameraFocusEntity.TargetTeamCenter:
                    Camp campTarget;
                    // The attacker's camp is inferred from the self dictionary. Any id outside it
                    // counts as enemy.
                    if (mUsedSelfActorDic.ContainsKey(attackerId))
                    {
                        campTarget = Camp.Self;
                    }
                    else
                    {
                        campTarget = Camp.Enemy;
                    }

                    switch (campTarget)
                    {
                        //如果是我要攻击对方,那么聚焦对方
                        case Camp.Self:
                            battleCamera.ChangeFocus(mEnemyTeamCenterSpot, heightOffset, isInstant, changeTime, changeMode, del);
                            break;
                        
                        //如果对方想要杀我,那么聚焦我方
                        case Camp.Enemy:
                            battleCamera.ChangeFocus(mTeamCenterSpot, heightOffset, isInstant, changeTime, changeMode, del);
                            break;
                    }
                    break;

                case CameraFocusEntity.AttackerTeamCenter:
                    Camp campAttacker;
                    if (mUsedSelfActorDic.ContainsKey(attackerId))
                    {
                        campAttacker = Camp.Self;
                    }
                    else
                    {
                        campAttacker = Camp.Enemy;
                    }

                    switch (campAttacker)
                    {
                        case Camp.Self:
                            battleCamera.ChangeFocus(mTeamCenterSpot, heightOffset, isInstant, changeTime, changeMode, del);
                            break;
                        
                        case Camp.Enemy:
                            battleCamera.ChangeFocus(mEnemyTeamCenterSpot, heightOffset, isInstant, changeTime, changeMode, del);
                            break;
                    }
                    break;

                case CameraFocusEntity.AttackerTargetCenterBeforeAttack:
                    //在这段代码中,focusActorIdList一定不为空,在EffectConfig中因为配置focusCfg代码中有限定

                    //求出目标的攻击点位的坐标
                    focusPos = Util.zeroVec3;
                    foreach (int actorId in focusActorIdList)
                    {
                        focusPos += mIdActorDict[actorId].GetFixedTrans(dummyPoint).position;
                    }
                    focusPos /= focusActorIdList.Count;

                    BattleActor attackerActor = mIdActorDict[attackerId];
                    // The first id in focusActorIdList is used as the target whose facing and hit
                    // distance shape the focus point.
                    BattleActor targetActor = mIdActorDict[focusActorIdList[0]];

                    // The attack reach plus the target's hit distance is halved, so the focus sits
                    // about midway along the approach in front of the target.
                    float atkOrTargetBodyRadius = attackerActor.GetAtkDistance(attackAnim) + targetActor.hitDistance;

                    // Example: attack distance 2 plus hit distance 1 gives 3, so the focus sits
                    // 1.5 units in front of the averaged point, along the first target's forward.
                    Vector3 focusPt = focusPos + targetActor.cachedTransform.forward * (atkOrTargetBodyRadius * 0.5f);
                    focusPt.y += heightOffset;

                    battleCamera.ChangeFocus(focusPt, isInstant, changeTime, changeMode, del);
                    break;

                case CameraFocusEntity.AttackerTargetCenterWhenAttack:
                    //求出目标的攻击点位的坐标
                    focusPos = Util.zeroVec3;
                    foreach (int actorId in focusActorIdList)
                    {
                        focusPos += mIdActorDict[actorId].GetFixedTrans(dummyPoint).position;
                    }
                    focusPos /= focusActorIdList.Count;
                    // Here the average of the fixed points is used directly, with only the height
                    // offset added.
                    focusPos.y += heightOffset;

                    battleCamera.ChangeFocus(focusPos, isInstant, changeTime, changeMode, del);
                    break;
            }
        }

        /// <summary>
        /// 检测阵营中，actorId的角色是否在前排
        /// </summary>
        /// <param name="camp"></param>
        /// <param name="actorId"></param>
        /// <returns></returns>
        bool IsInFrontLine(Camp camp, int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            if (camp == Camp.Self)
            {
                // Self front line means z is greater than the team centre's z. The enemy side uses
                // the reverse test, because the two sides face each other along z.
                if (actor.cachedTransform.position.z > mTeamCenterSpot.position.z)
                {
                    return true;
                }
                return false;
            }
            else if (camp == Camp.Enemy)
            {
                if (actor.cachedTransform.position.z > mEnemyTeamCenterSpot.position.z)
                {
                    return false;
                }
                return true;
            }
            // Camp.NONE never counts as front line.
            return false;
        }

        /// <summary>
        /// 清除挂在角色身上的特效
        /// </summary>
        public void ClearEffectListThatHangOnAllActors()
        {
            // Destroys every effect recorded per actor and empties the table. Entries that Unity
            // has already destroyed compare equal to null and are skipped.
            List<BattleEffect> effectList;
            foreach (KeyValuePair<int, List<BattleEffect>> pair in mEffectListThatHangOnActorDic)
            {
                effectList = pair.Value;
                foreach (BattleEffect effect in effectList)
                {
                    if (effect != null)
                    {
                        effect.DoDestroy(false);
                    }
                }
                effectList.Clear();
            }
            mEffectListThatHangOnActorDic.Clear();
        }

        public void ClearEffectListThatHangOnActor(int actorId)
        {
            List<BattleEffect> effectList;
            if(mEffectListThatHangOnActorDic.TryGetValue(actorId, out effectList))
            {
                foreach (BattleEffect effect in effectList)
                {
                    if (effect != null)
                    {
                        effect.DoDestroy(false);
                    }
                }
                // The actor's key stays in the table with an empty list.
                effectList.Clear();
            }
        }

        /// <summary>
        /// Only the layer changes. The original layers are kept by the caller in a parallel list.
        /// </summary>
        void ChangeRenererListLayer(RendererList rendererList, int theLayer)
        {
            foreach (RendererList.RendererEnt rendererEnt in rendererList.rendererEntArr)
            {
                // Entries whose GameObject is gone are skipped.
                if (rendererEnt.gameobject != null)
                {
                    rendererEnt.gameobject.layer = theLayer;
                }
            }
        }

        void onOnePlotSoundFinished(object userData)
        {
            // Only the tracked channel is released. A channel that was already reused and removed
            // is ignored.
            int channel = (int)userData;
            PlotAudioSrcExt psExt;
            if(mChannelAndPlayingPlotAudioSrcDic.TryGetValue(channel, out psExt))
            {
                psExt.audioSrc.Stop();
                psExt.audioSrc.enabled = false;
                mChannelAndPlayingPlotAudioSrcDic.Remove(channel);
                mUnusedPlotAudioSrcStack.Push(psExt.audioSrc);
            }
        }

        /// <summary>
        /// 如果4个都占用了,那么就会使用第5个开始一直循环使用,这种情况在使用的时候--注意--必须要进行ChangeLISTENER的循环切换
        /// 因为策划会给同样的channel弄一堆剧情音效,那么处理他们就是替换,FX剧情声音也与之做出信号切割
        /// </summary>
        /// <param name="soundId"></param>
        /// <param name="is3D"></param>
        /// <param name="volume"></param>
        /// <param name="channel"></param>
        /// <param name="delay"></param>
        public void PlayPlotSound(int soundId, bool is3D, float volume, int channel, float delay)
        {
            if (mHasPlotSound)
            {
                // The clip must not be null, because its length is read below to time the release.
                AudioClip ac = BattleSoundMgr.Instance.GetAudioClip(soundId);

                PlotAudioSrcExt psExt;
                // A channel that is already playing is reused: the old clip's timer is cancelled
                // and the new clip replaces it on the same source.
                if (mChannelAndPlayingPlotAudioSrcDic.TryGetValue(channel, out psExt))
                {
                    Timer.Instance.StopDelay(psExt.delayId, false);
                    psExt.audioSrc.Stop();
                    psExt.audioSrc.clip = ac;
                    psExt.audioSrc.volume = volume;
                    psExt.audioSrc.PlayDelayed(delay);
                    // The release timer is the delay plus the clip length plus 0.05 seconds of
                    // margin. Example: a 0.5 s delay and a 2 s clip free the source after 2.55 s.
                    psExt.delayId = Timer.Instance.StartDelay(delay + ac.length + 0.05f, false, onOnePlotSoundFinished, channel);
                }
                else if (mUnusedPlotAudioSrcStack.Count > 0)
                {
                    AudioSource audioSrc = mUnusedPlotAudioSrcStack.Pop();
                    audioSrc.enabled = true;
                    audioSrc.clip = ac;
                    audioSrc.volume = volume;
                    audioSrc.PlayDelayed(delay);

                    PlotAudioSrcExt newPsExt = new PlotAudioSrcExt();
                    newPsExt.audioSrc = audioSrc;
                    mChannelAndPlayingPlotAudioSrcDic.Add(channel, newPsExt);

                    newPsExt.delayId = Timer.Instance.StartDelay(delay + ac.length + 0.05f, false, onOnePlotSoundFinished, channel);
                }
            }
        }

        public void StopAllPlotSound()
        {
            if (mHasPlotSound)
            {
                foreach(KeyValuePair<int, PlotAudioSrcExt> psExtPair in mChannelAndPlayingPlotAudioSrcDic)
                {
                    PlotAudioSrcExt psExt = psExtPair.Value;
                    psExt.audioSrc.Stop();
                    psExt.audioSrc.enabled = false;
                    // Sources go back into the pool here, but their pending timers are not
                    // cancelled. Those timers find no channel entry and do nothing.
                    mUnusedPlotAudioSrcStack.Push(psExt.audioSrc);
                }
                mChannelAndPlayingPlotAudioSrcDic.Clear();
            }
        }

        /// <summary>
        /// 播放超大技能的音效
        /// </summary>
        /// <param name="soundIdList"></param>
        public void PlayEffectAudio(string effectId, SkillSound skillSound)
        {
            AudioSourceInfo soundInfo;
            // Plays only when the effect id has an audio object made by onEffectLoadFinish or
            // AddEmptyEffectSound. Other ids are ignored.
            if (skillSound != null && mBigEffectAudioSourceInfoDic.TryGetValue(effectId, out soundInfo))
            {
                int count = skillSound.SoundID.Count;
                // With no delay list every sound starts at once. Otherwise the delay list is
                // indexed in step with the sound ids, so it must be at least as long.
                if (skillSound.Delay.Count == 0)
                {
                    for (int i = 0; i < count; ++i)
                    {
                        soundInfo.Play(skillSound.SoundID[i], 0);
                    }
                }
                else
                {
                    for (int i = 0; i < count; ++i)
                    {
                        soundInfo.Play(skillSound.SoundID[i], skillSound.Delay[i]);
                    }
                }
            
            }
        }

        void onBkgMusicFadeStoppingFinish(object userData)
        {
            int musicId = (int)userData;
            // A fade started for stop-only passes 0, and nothing new is played after it.
            if (musicId != 0)
            {
                PlayBkgMusic(musicId, false);
            }
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <param name="musicId">0表示停止音乐</param>
        public void PlayBkgMusic(int musicId, bool replayIfSame)
        {
            if (mBkgMusicAudioSource != null)
            {
                // Zero means stop with a fade. It has no effect when nothing is playing.
                if (musicId == 0)
                {
                    if (mBkgMusicAudioSource.isPlaying)
                    {
                        //可能同一个场景需要支持播放不同的背景音乐，这样需要实现音乐的平滑切换
                        mSoundFadeStopping.FadeStop(onBkgMusicFadeStoppingFinish, musicId);
                    }
                }
                else
                {
                    // The clip is fetched before the state check. If the source is playing, it is
                    // faded first, and the fade callback plays the new clip with replayIfSame
                    // false.
                    AudioClip audioClip = BattleSoundMgr.Instance.GetAudioClip(musicId);
                    if (mBkgMusicAudioSource.isPlaying)
                    {
                        // The same clip keeps playing unless replayIfSame is set. A different clip
                        // is first faded out, then played from the fade callback.
                        if (mBkgMusicAudioSource.clip == audioClip)
                        {
                            if (replayIfSame)
                            {
                                mSoundFadeStopping.FadeStop(onBkgMusicFadeStoppingFinish, musicId);
                            }
                        }
                        else
                        {
                            mSoundFadeStopping.FadeStop(onBkgMusicFadeStoppingFinish, musicId);
                        }
                    }
                    else
                    {
                        mBkgMusicAudioSource.clip = audioClip;
                        // The volume is looked up per music id each time a clip starts.
                        mBkgMusicAudioSource.volume = BattleSoundMgr.Instance.GetVolume(musicId);
                        mBkgMusicAudioSource.Play();
                    }
                }
            }
        }

        public void StopActorEffect(string effectAssetId)
        {
        }

        /// <summary>
        /// 播放角色效果
        /// </summary>
        /// <param name="effectAssetId">角色特效资源id</param>
        /// <param name="actorId">角色id</param>
        public void PlayActorEffect(string effectAssetId, BattleEffectInfo info, EffectFinishDelegate del)
        {
            GameObject effectGameObject;

            // objs is the two-slot user data of asset id and finish delegate. The end-event timer
            // and the move-finish handler share it.
            object[] objs = new object[2];
            objs[0] = effectAssetId;
            objs[1] = del;

            if (mBattleEffectDic.TryGetValue(effectAssetId, out effectGameObject))
            {
                // Effects at a fixed scene position are placed in the world rather than on an
                // actor, and each call makes a new instance.
                if (info.effectStartCfg.isFixedScenePositionMode)
                {
                    GameObject effectInstanceGO = UnityEngine.Object.Instantiate(effectGameObject) as GameObject;

                    // While the scene is dark, new effects are moved to the bright layer and
                    // recorded, so ending the dark restores their layers.
                    if (mSceneIsInDark)
                    {
                        RendererList rList = effectInstanceGO.GetComponent<RendererList>();
                        mBrightRendererListCollection.Add(rList);
                        mBrightRendererOrginLayerCollection.Add(rList.gameObject.layer);
                        ChangeRenererListLayer(rList, mBrightLayer);
                    }

                    effectInstanceGO.SetActive(true);

                    BattleEffect effect = effectInstanceGO.GetComponent<BattleEffect>();

                    Transform effectInstanceTrans = effectInstanceGO.transform;

                    // Scene effects are tracked by instance id, so DestoryAllRunningBattleEffect
                    // and Restore can destroy them.
                    mRunningBattleEffectDic.Add(effectInstanceGO.GetInstanceID(), effectInstanceGO);

                    if (info.useDestPos)
                    {
                        // An explicit destination overrides the camp placement. The effect is then
                        // turned rotAngleWhenSceneEffect degrees about the up axis in its own
                        // space.
                        effectInstanceTrans.position = info.destPos;
                        effectInstanceTrans.Rotate(Util.upVec3, info.rotAngleWhenSceneEffect);
                    }
                    else
                    {
                        switch (info.effectStartCfg.fixedScenePosition)
                        {
                            case FixedScenePosition.CampCenter:
                                Vector3 campForward;
                                // A scene effect aimed at our side stands on our team centre and
                                // is turned 180 degrees. One aimed at the enemy keeps its prefab
                                // rotation.
                                if (info.destCamp == Camp.Self)
                                {
                                    campForward = GetCampForward(Camp.Enemy);
                                    effectInstanceTrans.position = mTeamCenterSpot.position;
                                    effectInstanceTrans.Rotate(Util.upVec3, 180);
                                }
                                else
                                {
                                    campForward = GetCampForward(Camp.Self);
                                    effectInstanceTrans.position = mEnemyTeamCenterSpot.position;
                                }
                                break;
                            case FixedScenePosition.HorizontalCenter:
                                // The spot is chosen by row: front-line targets use slot 1,
                                // back-line targets use slot 4.
                                bool isInFrontLine = IsInFrontLine(info.destCamp, info.destActorId);
                                if (info.destCamp == Camp.Self)
                                {
                                    campForward = GetCampForward(Camp.Enemy);
                                    if (isInFrontLine)
                                    {
                                        effectInstanceTrans.position = GetActorSpotPos(Camp.Self, 1);
                                    }
                                    else
                                    {
                                        effectInstanceTrans.position = GetActorSpotPos(Camp.Self, 4);
                                    }
                                    effectInstanceTrans.Rotate(Util.upVec3, 180);
                                }
                                else
                                {
                                    campForward = GetCampForward(Camp.Self);
                                    if (isInFrontLine)
                                    {
                                        effectInstanceTrans.position = GetActorSpotPos(Camp.Enemy, 1);
                                    }
                                    else
                                    {
                                        effectInstanceTrans.position = GetActorSpotPos(Camp.Enemy, 4);
                                    }
                                }
                                break;
                        }
                    }

                    // lifeTime and isForever go to BattleEffect, and onSceneEffectDestroy removes
                    // the tracking entry when the effect ends.
                    effect.Init(info.effectStartCfg.lifeTime, info.effectStartCfg.isForever, onSceneEffectDestroy, null);

                    // Scene effects report their end event on a timer, whatever their own lifetime
                    // is.
                    Timer.Instance.StartDelay(info.effectStartCfg.endEventTime, onEffectEndEventHappen, objs);
                }
                else
                {
                    BattleActor actor;
                    // Effects bound to an actor need that actor. A missing actor starts the end
                    // timer and then throws.
                    if (mIdActorDict.TryGetValue(info.actorId, out actor))
                    {
                        bool mustNewCreate;
                        ForeverActorEffectElem elem = null;
                        // A single-instance effect that is already running only gains a reference.
                        // No second copy is created.
                        if (info.onlyRunOneInOneActor)
                        {
                            string fullEffectKey = string.Format("{0}_{1}", info.actorId, effectAssetId);
                            if (mRunningSingleEffectDic.TryGetValue(fullEffectKey, out elem))
                            {
                                elem.relCount++;
                                mustNewCreate = false;
                            }
                            else
                            {
                                elem = new ForeverActorEffectElem();
                                elem.relCount = 1;
                                mRunningSingleEffectDic.Add(fullEffectKey, elem);
                                mustNewCreate = true;
                            }
                        }
                        else
                        {
                            mustNewCreate = true;
                        }

                        //最终要从特效源拷贝出一个特效实例,来播放
                        if (mustNewCreate)
                        {
                            // A fresh clone of the pooled template. The template itself stays
                            // inactive in the pool.
                            GameObject effectInstanceGO = UnityEngine.GameObject.Instantiate(effectGameObject) as GameObject;

                            // Single-instance effects are tracked in mRunningSingleEffectDic
                            // rather than here.
                            if (!info.onlyRunOneInOneActor)
                            {
                                mRunningBattleEffectDic.Add(effectInstanceGO.GetInstanceID(), effectInstanceGO);
                            }

                            if (mSceneIsInDark)
                            {
                                RendererList rList = effectInstanceGO.GetComponent<RendererList>();
                                mBrightRendererListCollection.Add(rList);
                                mBrightRendererOrginLayerCollection.Add(rList.gameObject.layer);
                                ChangeRenererListLayer(rList, mBrightLayer);
                            }

                            effectInstanceGO.SetActive(true);

                            BattleEffect effect = effectInstanceGO.GetComponent<BattleEffect>();
                            // elem is non-null only when a new single-instance entry was just
                            // made, so that entry now points at the live instance.
                            if (info.onlyRunOneInOneActor && elem != null)
                            {
                                elem.effect = effect;
                            }
                            Transform effectInstanceTrans = effectInstanceGO.transform;

                            // A world-space scale is set before parenting. A local scale is set
                            // after parenting, against the bone.
                            if (!info.effectStartCfg.isLocalScale)
                            {
                                effectInstanceTrans.localScale = info.effectStartCfg.scale;
                            }

                            // bindBoneName must name a bone of the actor, or the call throws.
                            Transform boneTrans = actor.GetBone(info.effectStartCfg.bindBoneName);
                            if (boneTrans == null)
                            {
                                throw new UnityException("effectAssetId = " + effectAssetId);
                            }
                            // The instance is parented to the bone, so localPos and localRotation
                            // are measured from the bone and the effect moves with it.
                            effectInstanceTrans.parent = boneTrans;

                            effectInstanceTrans.localPosition = info.effectStartCfg.localPos;
                            effectInstanceTrans.localRotation = info.effectStartCfg.localRotation;

                            if (info.effectStartCfg.isLocalScale)
                            {
                                effectInstanceTrans.localScale = info.effectStartCfg.scale;
                            }

                            // Only followed effects that are not single-instance are recorded per
                            // actor, so removing the actor can clear them.
                            if (info.effectStartCfg.isFollowParent && !info.onlyRunOneInOneActor)
                            {
                                List<BattleEffect> effectList;
                                if (!mEffectListThatHangOnActorDic.TryGetValue(info.actorId, out effectList))
                                {
                                    effectList = new List<BattleEffect>();
                                    mEffectListThatHangOnActorDic.Add(info.actorId, effectList);
                                }

                                effectList.Add(effect);
                            }

                            // extOptions is the three-slot array that onEffectDestroy reads: the
                            // single-instance flag, the actor id and the asset id.
                            object[] extOptions = new object[3];
                            extOptions[0] = info.onlyRunOneInOneActor;
                            extOptions[1] = info.actorId;
                            extOptions[2] = effectAssetId;

                            effect.Init(info.effectStartCfg.lifeTime, info.effectStartCfg.isForever, onEffectDestroy, extOptions);

                            // Effects with a destination fly there. Others report their end event
                            // from a timer after endEventTime.
                            if (info.effectDestCfg.hasDest)
                            {
                                Vector3 destPos = new Vector3();
                                // destPos stays at zero if the destination actor has no transform
                                // for HitDestFixedPos.
                                if (info.useDestPos)
                                {
                                    destPos = info.destPos;
                                }
                                else
                                {
                                    BattleActor dest;
                                    if (mIdActorDict.TryGetValue(info.destActorId, out dest))
                                    {
                                        Transform pparent = dest.GetFixedTrans(info.effectDestCfg.HitDestFixedPos);
                                        if (pparent != null)
                                        {
                                            destPos = pparent.position;
                                        }
                                    }
                                    else
                                    {
                                        // The end-event timer starts before the throw, so the
                                        // caller's finish callback still arrives.
                                        Timer.Instance.StartDelay(info.effectStartCfg.endEventTime, onEffectEndEventHappen, objs);
                                        throw (new UnityException(string.Format("destActor not found ! effect Id = {0} destActor Id = {1}", effectAssetId, info.destActorId)));
                                    }
                                }

                                // Arrival is reported through onEffectMoveFinish. objs is handed
                                // to MoveTo as its user data.
                                effect.effectMoveFinishEvent += onEffectMoveFinish;

                                if (effect.gameObject.GetComponent<SubEffectCfg>() != null && effect.gameObject.GetComponent<SubEffectCfg>().HitDestFixedPos == FixedPosition.Scene)
                                {
                                    bool isInFrontLine = IsInFrontLine(info.destCamp, info.destActorId);
                                    // When the sub-effect targets the scene, the destination
                                    // becomes slot 1 of the side chosen by the actor id threshold.
                                    if (info.actorId > 1000)
                                    {
                                        destPos = GetActorSpotPos(Camp.Self, 1);                                        
                                    }
                                    else
                                    {
                                        destPos = GetActorSpotPos(Camp.Enemy, 1);                                        
                                    }
                                }

                                //角色的特效从角色播放出来
                                effect.MoveTo(destPos, info.effectDestCfg.moveMode, info.effectDestCfg.speed, info.effectDestCfg.angle, objs);
                            }
                            else
                            {
                                Timer.Instance.StartDelay(info.effectStartCfg.endEventTime, onEffectEndEventHappen, objs);
                            }
                        }
                        else
                        {
                            // A reused single-instance effect still reports its end event after
                            // endEventTime.
                            Timer.Instance.StartDelay(info.effectStartCfg.endEventTime, onEffectEndEventHappen, objs);
                        }
                    }
                    else
                    {
                        Timer.Instance.StartDelay(info.effectStartCfg.endEventTime, onEffectEndEventHappen, objs);
                        throw (new UnityException(string.Format("actor not found ! effect Id = {0} actor Id = {1}", effectAssetId, info.actorId)));
                    }
                }
            }
            else
            {
                Timer.Instance.StartDelay(info.effectStartCfg.endEventTime, onEffectEndEventHappen, objs);
                throw (new UnityException("effect not found! effectId = " + effectAssetId));
            }
        }

        public void DestoryAllRunningBattleEffect()
        {
            // Only instances in mRunningBattleEffectDic are destroyed. Single-instance actor
            // effects live in mRunningSingleEffectDic and stay.
            foreach (KeyValuePair<int, GameObject> pair in mRunningBattleEffectDic)
            {
                UnityEngine.Object.Destroy(pair.Value);
            }
            mRunningBattleEffectDic.Clear();
        }

        public void GetEffectTimeEventArr(string effectId, out TimeEvent[] timeEventArr)
        {
            GameObject effectGameObject;
            // Looks up the pooled template. An unknown id yields null rather than an exception.
            if (mBattleEffectDic.TryGetValue(effectId, out effectGameObject))
            {
                timeEventArr = effectGameObject.GetComponent<BattleEffect>().timeEventArr;
            }
            else
            {
                timeEventArr = null;
            }
        }

        /// <summary>
        /// 从载入的资源中产生出一个角色
        /// </summary>
        /// <param name="actorInfo"></param>
        /// <param name="actorGameObj"></param>
        /// <param name="actorAnim"></param>
        /// <param name="mountAnim"></param>
        /// <param name="rendererList"></param>
        public void CreateActorFromLoadedAsset(ActorInfo actorInfo, out GameObject actorGameObj, out Animation actorAnim, out Animation mountAnim, out List<Renderer> rendererList)
        {
            //从资源管理器中拿出角色prefab
            UnityEngine.Object actorAsset = mBattleActorResMgr.GetActorAsset(actorInfo.assetId);
            // Builds a standalone actor with its mount. Both prefabs are instantiated, the mount
            // is placed at the actor's origin, and the actor's Mesh child is moved onto the
            // mount's rider point. The caller receives the root, both Animation components and
            // every renderer.
            UnityEngine.Object actorInstObj = UnityEngine.Object.Instantiate(actorAsset);
            actorGameObj = actorInstObj as GameObject;
            Transform actorTrans = actorGameObj.transform;
            actorGameObj.SetActive(true);

            //获得角色的animation
            Transform meshTrans = actorTrans.FindChild("Mesh");
            // The actor prefab must have a child named Mesh that carries the Animation.
            actorAnim = meshTrans.animation;

            //从资源管理器中拿出骑乘prefab
            UnityEngine.Object mountAsset = mBattleActorResMgr.GetMountAsset(actorInfo.mountAssetId);
            GameObject mountGameObj = UnityEngine.Object.Instantiate(mountAsset) as GameObject;
            MountCfg mountCfg = mountGameObj.GetComponent<MountCfg>();
            Transform mountTrans = mountGameObj.transform;
            Transform mountMeshTrans = mountCfg.mesh;
            mountAnim = mountMeshTrans.animation;

            //将骑乘挂上角色,注意骑乘的模型点必须恢复到原点
            mTmpVec3 = mountTrans.localScale;
            mountTrans.parent = actorTrans;
            mountTrans.localPosition = Util.zeroVec3;
            mountTrans.localRotation = Util.indentityQuaternion;
            mountTrans.localScale = mTmpVec3;

            //为了表现上的方便,将角色的body挂在骑乘的body的点上
            meshTrans.parent = mountCfg.actorMeshPosPoint;
            meshTrans.localPosition = Util.zeroVec3;

            // Renderers are gathered after the mount is attached, so the list includes the mount's
            // renderers.
            Renderer[] renderArr = actorGameObj.GetComponentsInChildren<Renderer>();
            rendererList = new List<Renderer>();
            rendererList.AddRange(renderArr);
        }

        /// <summary>
        /// 获得一个在战场资源中的特效
        /// </summary>
        /// <param name="effectId"></param>
        /// <returns></returns>
        public GameObject GetEffect(string effectId)
        {
            // The indexer throws for an unknown id, unlike GetEffectTimeEventArr.
            return mBattleEffectDic[effectId];
        }

        /// <summary>
        /// 获得一个角色,所有角色在初始化阶段就加入了战场,复用这些角色,而不是中途实例化,泯灭内存资源
        /// </summary>
        /// <param name="listInfo"></param>
        public void CreateAllActor(ActorListInfo listInfo)
        {
            // Actors are created only once per scene. Restore resets the flag.
            if (mActorCreated)
            {
                return;
            }

            BattleActor actorTmp;
            List<ActorInfo> actorInfoList = listInfo.actorInfoList;
            int n = actorInfoList.Count;

            Vector3 worldScale = Vector3.one;
            for (int i = 0; i < n; ++i)
            {
                // Each actor is built from the resource manager that LoadAsset filled, so
                // LoadAsset must have finished first.
                actorTmp = BattleActor.CreateInstanceFromAsset(actorInfoList[i].assetId, mBattleActorResMgr);
                if (null == actorTmp)
                {
                    throw (new UnityException("null == actor"));
                }
                actorTmp.Init(actorInfoList[i].assetId);

                if (actorInfoList[i].hasMount)
                {
                    UnityEngine.Object mountAsset = mBattleActorResMgr.GetMountAsset(actorInfoList[i].mountAssetId);
                    GameObject mountGameObj = UnityEngine.Object.Instantiate(mountAsset) as GameObject;
                    actorTmp.SetupMount(mountGameObj);
                }

                //注意:骑乘的renderer还没有加进去的在这里操作
                actorTmp.cachedGameobject.AddComponent<RendererList>().Collect();

                // New actors start under the inactive unused root, so they stay hidden until a
                // placement method moves them.
                actorTmp.cachedTransform.parent = unusedActorRootTrans;
                // The configured scale multiplies the prefab's own scale. Example: 1.2 on a prefab
                // scaled 0.5 gives 0.6.
                worldScale = actorTmp.cachedTransform.localScale * actorInfoList[i].scale;
                actorTmp.cachedTransform.localScale = worldScale;

                // Animation-finish events from every actor go through onActorAnimFinishEvent.
                actorTmp.actorAnimFinishEvent += onActorAnimFinishEvent;

                // Adding an id that already exists throws, so actor ids must be unique.
                mIdActorDict.Add(actorInfoList[i].id, actorTmp);
                actorTmp.actorId = actorInfoList[i].id;
            }

            // With closeActorBodyEffect set on the prefab, the actors' own body effects are
            // switched off right after creation.
            if (closeActorBodyEffect)
            {
                CloseAllActorBodyEffect();
            }

            mActorCreated = true;
        }

        /// <summary>
        /// 关闭战斗角色自身带的特效
        /// </summary>
        public void CloseAllActorBodyEffect()
        {
            BattleActor actor;
            foreach (KeyValuePair<int, BattleActor> pair in mIdActorDict)
            {
                actor = pair.Value;
                actor.CloseBodyEffect();
            }
        }
        
        /// <summary>
        /// 依据网格调整出入深度,表现层出入的Id编号是从左到右，从上至下，加上防守单位和攻击单位的镜像编号
        /// </summary>
        /// <param name="resInfoList">网格信息集合</param>
        public List<int> AjustSelfFormation(List<BattleGrid.ResInfo> resInfoList)
        {
            // The list holds six slots indexed by grid id. Slots no grid entry filled are set to
            // null afterwards.
            mUsedSelfActorDic.Clear();
            List<int> placedActorIdList = new List<int>(6);
            for (int i = 0; i < 6; ++i)
            {
                placedActorIdList.Add(0);
            }
            BattleActor actor;
            foreach (BattleGrid.ResInfo info in resInfoList)
            {
                // info.modelId is an actor id. It must exist in mIdActorDict, and gridId must be
                // between 0 and 5.
                actor = mIdActorDict[info.modelId];
                mUsedSelfActorList[info.gridId] = actor;

                actor.cachedTransform.position = GetActorSpotPos(Camp.Self, info.gridId);
                // A model id of 0 marks an empty slot, so a real actor with id 0 would be treated
                // as empty.
                placedActorIdList[info.gridId] = info.modelId;

                // Add throws if the same model id appears twice in resInfoList.
                mUsedSelfActorDic.Add(info.modelId, info.gridId);

            }

            // Example: if only grids 0 and 3 were filled, slots 1, 2, 4 and 5 still hold 0, and
            // those list entries are set to null.
            for (int i = 0; i < 6; ++i)
            {
                if (placedActorIdList[i] == 0)
                {
                    mUsedSelfActorList[i] = null;
                }
            }

            return placedActorIdList;
        }

        /// <summary>
        /// 放置角色到一个指定的阵营指定的坐标,超过5个位置会有循环的情况发生
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="camp"></param>
        /// <param name="spotIdx"></param>
        /// <param name="removedActorId"></param>
        /// <returns> 如果返回true,那么就意味着刚刚拿出上场的角色并不会消除,还可以选上,如果已经有相同actorId的话,返回false;
        /// 如果返回true,那么就意味着刚刚拿出上场的角色会被自动移除(所以不解决开始的那句话),没有相同actorId的话发生的情况,返回true</returns>
        public bool PlaceActorAndGetWhetherReplaceOrNot(int actorId, Camp camp, int spotIdx, out int preActorId)
        {
            // preActorId stays 0 when the slot was empty.
            preActorId = 0;
            bool hasOrginCharRemoved = false;
            BattleActor actor;
            if (mIdActorDict.TryGetValue(actorId, out actor))
            {
                // An actor placed in a team is no longer a free road actor.
                mRoadActorDic.Remove(actorId);

                bool isSameCharWillBePlaced;
                if (camp == Camp.Self)
                {
                    if (null == mUsedSelfActorList[spotIdx])
                    {
                        isSameCharWillBePlaced = false;
                        hasOrginCharRemoved = false;
                    }
                    else
                    {
                        preActorId = mUsedSelfActorList[spotIdx].actorId;

                        if (preActorId == actorId)
                        {
                            isSameCharWillBePlaced = true;
                        }
                        else
                        {
                            isSameCharWillBePlaced = false;
                        }

                        if (isSameCharWillBePlaced)
                        {
                            hasOrginCharRemoved = false;
                        }
                        else
                        {
                            hasOrginCharRemoved = true;
                            // The displaced actor is parked under the unused root, which hides it,
                            // and it leaves our id table.
                            mUsedSelfActorList[spotIdx].cachedTransform.parent = unusedActorRootTrans;
                            mUsedSelfActorDic.Remove(preActorId);
                        }
                    }

                    // On our side the actor is always re-parented, moved and turned, even when it
                    // already holds that slot.
                    actor.cachedTransform.parent = battleSelfTrans;
                    // Our side reads the current spot transform mActorSpotList[spotIdx], not the
                    // positions stored for fight spots.
                    actor.cachedTransform.position = mActorSpotList[spotIdx].position;
                    actor.ChangeLookDirection(Vector3.forward, true, false, 0, null, null);

                    if (!isSameCharWillBePlaced)
                    {
                        mUsedSelfActorList[spotIdx] = actor;
                        if (mUsedSelfActorDic.ContainsKey(actorId))
                        {
                            mUsedSelfActorDic[actorId] = spotIdx;
                        }
                        else
                        {
                            mUsedSelfActorDic.Add(actorId, spotIdx);
                        }
                    }
                }
                else if (camp == Camp.Enemy)
                {
                    if (null == mUsedEnemyActorList[spotIdx])
                    {
                        isSameCharWillBePlaced = false;
                        hasOrginCharRemoved = false;
                    }
                    else
                    {
                        preActorId = mUsedEnemyActorList[spotIdx].actorId;

                        if (preActorId == actorId)
                        {
                            isSameCharWillBePlaced = true;
                        }
                        else
                        {
                            isSameCharWillBePlaced = false;
                        }

                        if (isSameCharWillBePlaced)
                        {
                            hasOrginCharRemoved = false;
                        }
                        else
                        {
                            hasOrginCharRemoved = true;
                            mUsedEnemyActorList[spotIdx].cachedTransform.parent = unusedActorRootTrans;
                            mUsedEnemyActorDic.Remove(preActorId);
                        }
                    }

                    // On the enemy side, placing the same actor again changes nothing. New actors
                    // use spot index plus 6.
                    if (!isSameCharWillBePlaced)
                    {
                        actor.cachedTransform.parent = battleEnemyTrans;
                        // Example: enemy slot 2 reads actor spot 8.
                        actor.cachedTransform.position = mActorSpotList[spotIdx + 6].position;
                        actor.ChangeLookDirection(-Vector3.forward, true, false, 0, null, null);
                        mUsedEnemyActorList[spotIdx] = actor;
                        if (mUsedEnemyActorDic.ContainsKey(actorId))
                        {
                            mUsedEnemyActorDic[actorId] = spotIdx;
                        }
                        else
                        {
                            mUsedEnemyActorDic.Add(actorId, spotIdx);
                        }
                    }
                }
                else
                {
                    throw (new UnityException("wrong!"));
                }
                // Visibility is switched on and the die flag is cleared for both camps, even when
                // the same actor is placed again.
                actor.SetVisible(true);
                actor.dieStatus = false;
            }
            else
            {
                throw (new UnityException("actor not found"));
            }
            // The result is true only when a different actor held the slot and was removed.
            return hasOrginCharRemoved;
        }

        /// <summary>
        /// 将战斗角色放到一个绝对位置及朝向,这样就绕开了使用战队的位置信息而定位战斗角色位置
        /// </summary>
        public void PlaceActorOnWorldPos(int actorId, Vector3 worldPos, Vector3 forward)
        {
            // Team slot tables are not changed here. The actor is re-parented under the road root
            // and entered in mRoadActorDic.
            BattleActor actor = mIdActorDict[actorId];
            actor.SetVisible(true);
            actor.cachedTransform.parent = mRoadActorRootTrans;
            // Road actors are parented under the road root. IsActorExistInCurrentTeam then treats
            // them as outside any team.
            mRoadActorDic[actorId] = actor;

            actor.SetPos(worldPos);
            actor.ChangeLookDirection(forward, true, false, 0, null, null);
            actor.DirectPlayAnim("Idle", true, string.Empty);
        }

        /// <summary>
        /// 将一个角色定位到某场的某个定位点
        /// </summary>
        /// <param name="actorId">角色的Id</param>
        /// <param name="fightSpotIdx">打击点的Id</param>
        /// <param name="camp">阵容</param>
        /// <param name="actorSpotIdx">战斗角色定位点的id,从0开始</param>
        /// <param name="offset">偏移模型的位置</param>
        public void PlaceActorOnSpotOfOneFight(int actorId, int fightSpotIdx, Camp camp, int actorSpotIdx, Vector3 offset)
        {
            // Example: fight spot 2 at z 60 and spot 0 at z 20 add 40 along z to the stored slot
            // position, and then offset is added. The actor faces its camp's forward.
            Vector3 actorSpotPos = GetActorSpotPosOnOneFightSpot(fightSpotIdx, camp, actorSpotIdx) + offset;
            Vector3 forward = GetCampForward(camp);
            PlaceActorOnWorldPos(actorId, actorSpotPos, forward);
        }

        /// <summary>
        /// 取得打击点的坐标
        /// </summary>
        /// <param name="fightSpotIdx">打击点下标</param>
        /// <returns>打击点的世界坐标</returns>
        public Vector3 GetFightFightSpotPos(int fightSpotIdx)
        {
            return mFightSpotList[fightSpotIdx].position;
        }

        /// <summary>
        /// 移动战斗角色到某阵的某个位置
        /// </summary>
        /// <param name="actorId">角色的Id</param>
        /// <param name="fightSpotIdx">打击点的Id</param>
        /// <param name="camp">阵容</param>
        /// <param name="actorSpotIdx">战斗角色定位点的id,从0开始</param>
        /// <param name="offset">偏移模型的位置</param>
        public void MoveActorToSpotOfOneFight(int actorId, int fightSpotIdx, Camp camp, int actorSpotIdx, BattleActor.ActorMoveFinishDelegate del)
        {
            BattleActor actor = mIdActorDict[actorId];

            Vector3 actorSpotPos = GetActorSpotPosOnOneFightSpot(fightSpotIdx, camp, actorSpotIdx);

            // The move uses the same teamMoveSpeed as MoveToSpot's team moves.
            actor.MoveToPos(actorSpotPos, ActorMoveMode.Fast, false, true, teamMoveSpeed, null, del, null);
        }

        /// <summary>
        /// 判断一个角色是否已经被可见
        /// </summary>
        public bool IsActorVisible(int actorId)
        {
            // Unknown ids throw instead of returning false.
            BattleActor actor;
            if (mIdActorDict.TryGetValue(actorId, out actor))
            {
                return actor.IsVisible();
            }
            else
            {
                throw (new UnityException("actor not found"));
            }
        }

        /// <summary>
        /// 设置角色可见性
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="visible"></param>
        public void SetActorVisible(int actorId, bool visible)
        {
            BattleActor actor;
            if (mIdActorDict.TryGetValue(actorId, out actor))
            {
                actor.SetVisible(visible);
            }
            else
            {
                throw (new UnityException("actor not found"));
            }
        }

        /// <summary>
        /// 获得在对应阵容中,对应Spot中放置的角色的id
        /// 注意,如果在真正的setspot中出问题了,应该是设计人员没有考虑周全,如果在get这里出问题了,应该是程序没有考虑周全
        /// </summary>
        /// <param name="camp"></param>
        /// <param name="spotIdx"></param>
        /// <returns></returns>
        public int GetActorId(Camp camp, int spotIdx, out bool isNull)
        {
            List<BattleActor> actorList;

            if (camp == Camp.Self)
            {
                actorList = mUsedSelfActorList;
            }
            else
            {
                actorList = mUsedEnemyActorList;
            }

            // An empty slot returns 0 with isNull true. Any camp other than Self reads the enemy
            // list.
            if (actorList[spotIdx] == null)
            {
                isNull = true;
                return 0;
            }

            isNull = false;
            return actorList[spotIdx].actorId;
        }

        /// <summary>
        /// 获得战斗队伍中的人数
        /// </summary>
        /// <param name="camp"></param>
        /// <returns></returns>
        public int GetActorCountInTeam(Camp camp)
        {
            if (camp == Camp.Self)
            {
                // Counts entries in the id-to-slot table rather than non-null slots.
                return mUsedSelfActorDic.Count;
            }
            else
            {
                return mUsedEnemyActorDic.Count;
            }
        }

        public bool RemoveOneActorFromTeamAndReturnWhetherExecuteRemove(int actorId, bool mustHide)
        {
            BattleActor actor;
            int spotIdx;
            List<BattleActor> actorList = null;
            Dictionary<int, int> idxDic = null;
            if (mIdActorDict.TryGetValue(actorId, out actor))
            {
                // The camp is inferred from the actor's current parent. An actor parked anywhere
                // else returns false without changes.
                Transform actorParent = actor.cachedTransform.parent;
                bool mayBeInTeam;
                if (actorParent == battleSelfTrans)
                {
                    actorList = mUsedSelfActorList;
                    idxDic = mUsedSelfActorDic;
                    mayBeInTeam = true;
                }
                else if (actorParent == battleEnemyTrans)
                {
                    actorList = mUsedEnemyActorList;
                    idxDic = mUsedEnemyActorDic;
                    mayBeInTeam = true;
                }
                else
                {
                    mayBeInTeam = false;
                }

                if (mayBeInTeam)
                {
                    // An actor that sits under a team parent but is missing from that team's id
                    // table is left in place, and the method still returns true.
                    if (idxDic.TryGetValue(actorId, out spotIdx))
                    {
                        //因为角色从战斗中移除了,将附加在角色上的特效也移除
                        ClearEffectListThatHangOnActor(actorId);
                        if (mustHide)
                        {
                            actorList[spotIdx].cachedTransform.parent = unusedActorRootTrans;
                        }
                        else
                        {
                            // Actors with a dead body are moved under the body root, which stays
                            // visible. The others are hidden under the unused root.
                            if (actor.hasDeadBody)
                            {
                                actorList[spotIdx].cachedTransform.parent = deadActorBodyRootTrans;
                            }
                            else
                            {
                                actorList[spotIdx].cachedTransform.parent = unusedActorRootTrans;
                            }
                        }
                        // The slot and the id entry are cleared together so the list and the table
                        // stay in step.
                        actorList[spotIdx] = null;
                        idxDic.Remove(actorId);
                    }
                }

                return mayBeInTeam;
            }
            else
            {
                throw (new UnityException("actor not found"));
            }
        }

        /// <summary>
        /// 删除场景中所有的尸体
        /// </summary>
        public void RemoveAllDeadBodys()
        {
            if (deadActorBodyRootTrans.childCount > 0)
            {
                Transform childTrans;
                // The children are copied first, because re-parenting while looping over the
                // indices would shift them.
                List<Transform> trashList = new List<Transform>(deadActorBodyRootTrans.childCount);
                for (int i = 0; i < deadActorBodyRootTrans.childCount; ++i)
                {
                    childTrans = deadActorBodyRootTrans.GetChild(i);
                    trashList.Add(childTrans);
                }

                foreach(Transform deadBodyTrans in trashList)
                {
                    // Bodies go to the inactive unused root, which hides them.
                    deadBodyTrans.parent = unusedActorRootTrans;
                }
                trashList.Clear();
            }
        }

        public delegate void ChangeActorAlphaFinishDelegate(int actorId);

        /// <summary>
        /// userData is ChangeActorAlpha's pair of actor id and caller delegate.
        /// </summary>
        void onChangeActorAlphaFinish(BattleActor actor, object userData)
        {
            object[] objs = (object[])userData;
            if (objs != null)
            {
                ChangeActorAlphaFinishDelegate del = (ChangeActorAlphaFinishDelegate)objs[1];
                if (del != null)
                {
                    int actorId = (int)objs[0];
                    del(actorId);
                }
            }
        }
        
        public void ChangeActorAlpha(int actorId, float destAlpha, float timeSpan, ChangeActorAlphaFinishDelegate del)
        {
            BattleActor actor = mIdActorDict[actorId];
            // The dictionary indexer throws on a missing id, so this null check only catches
            // entries stored as null.
            if (actor == null)
            {
                throw (new UnityException("actor not found"));
            }

            object[] objs = new object[2];
            objs[0] = actorId;
            objs[1] = del;

            actor.ChangeAlpha(destAlpha, timeSpan, onChangeActorAlphaFinish, objs);
        }

        public delegate void ChangeActorLookDirFinishDelegate(int actorId);

        /// <summary>
        /// userData is the pair of actor id and caller delegate built by both ChangeLookDirection
        /// overloads.
        /// </summary>
        void onChangeActorLookDirFinish(BattleActor actor, object userData)
        {
            object[] objs = (object[])userData;
            if (objs != null)
            {
                ChangeActorLookDirFinishDelegate del = (ChangeActorLookDirFinishDelegate)objs[1];
                if (del != null)
                {
                    int actorId = (int)objs[0];
                    del(actorId);
                }
            }
        }

        public void ChangeLookDirection(int actorId, Vector3 destPos, bool isInstant, bool useSpecifiedSpeed, float speed, ChangeActorLookDirFinishDelegate del)
        {
            BattleActor actor = mIdActorDict[actorId];
            if (actor == null)
            {
                throw (new UnityException("actor not found"));
            }

            // The direction runs from the actor's root position to destPos and includes any height
            // difference. For example, from (0,0,0) to (3,0,4) it is (0.6,0,0.8).
            Vector3 actorPos = actor.cachedTransform.position;

            Vector3 destDir = destPos - actorPos;
            // A destination equal to the actor's position normalises to zero.
            destDir.Normalize();

            object[] objs = new object[2];
            objs[0] = actorId;
            objs[1] = del;
            actor.ChangeLookDirection(destDir, isInstant, useSpecifiedSpeed, speed, onChangeActorLookDirFinish, objs);
        }
        /// <summary>
        /// The angle overload passes the angle through unchanged, with useSpecifiedSpeed false.
        /// </summary>
        public void ChangeLookDirection(int actorId, float angle, bool isInstant, ChangeActorLookDirFinishDelegate del)
        {
            BattleActor actor = mIdActorDict[actorId];
            object[] objs = new object[2];
            objs[0] = actorId;
            objs[1] = del;
            actor.ChangeLookDirection(angle, isInstant, false, 0, onChangeActorLookDirFinish, objs);
        }
        public void StopChangingLookDirection(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            actor.StopChangingLookDirction();
        }
        /// <summary>
        /// 清理战斗队列
        /// </summary>
        /// <param name="camp"></param>
        public void ClearTeam(Camp camp)
        {
            List<BattleActor> actorList = null;

            // Self and Enemy clear their id table first. Each non-null slot is then parked under
            // the unused root and emptied.
            if (camp == Camp.Self)
            {
                actorList = mUsedSelfActorList;
                mUsedSelfActorDic.Clear();
            }
            else if (camp == Camp.Enemy)
            {
                actorList = mUsedEnemyActorList;
                mUsedEnemyActorDic.Clear();
            }

            // Exactly six slots are walked. A camp other than Self or Enemy leaves actorList null.
            for (int i = 0; i < 6; ++i)
            {
                if (actorList[i] != null)
                {
                    actorList[i].cachedTransform.parent = unusedActorRootTrans;
                    actorList[i] = null;
                }
            }
        }

        /// <summary>
        /// 初始化场景的渲染队列
        /// </summary>
        public void InitSceneRenderConfig(GameObject sceneGameObj)
        {
            // Rewrites every renderer under the scene. Shadows are turned off, layers are remapped
            // for the camera set-up, marked transparent meshes are grouped by id, and Middle
            // objects get a depth-only copy. Init and PrepareReport both call it, and the
            // transparency table is rebuilt on each call.
            Shader depthOnlyShader = Resources.Load<Shader>("Shaders/DepthOnly");
            
            if (mTransparentMeshRdListInSceneDic != null)
            {
                mTransparentMeshRdListInSceneDic.Clear();
            }
            else
            {
                mTransparentMeshRdListInSceneDic = new Dictionary<int, List<Renderer>>();
            }

            Renderer[] rdArr;
            Transform sceneTrans = sceneGameObj.transform;
            int terrainCamLayer = LayerMask.NameToLayer("TerrainCamera");
            int playerCamLayer = LayerMask.NameToLayer("PlayerCam");
            int sceneLayer = LayerMask.NameToLayer("Scene");
            int waterSceneLayer = LayerMask.NameToLayer("WaterScene");
            int waterPlayerCamLayer = LayerMask.NameToLayer("WaterPlayerCam");
            int waterTerrainCamLayer = LayerMask.NameToLayer("WaterTerrainCam");
            int middleLayer = LayerMask.NameToLayer("Middle");
            int depthOnlyCamLayer = LayerMask.NameToLayer("DepthOnlyCam");

            // true includes renderers on inactive objects.
            rdArr = sceneTrans.GetComponentsInChildren<Renderer>(true);

            GameObject targetGameObj;
            TransparentMeshMark markScript;
            List<Renderer> meshRdList;
            foreach (Renderer rd in rdArr)
            {
                rd.castShadows = false;
                rd.receiveShadows = false;

                targetGameObj = rd.gameObject;

                // Player-camera meshes are moved to the scene layers and get queue 3002. Marked
                // ones are grouped by mark id for the special-mode fade.
                if (targetGameObj.layer == playerCamLayer || targetGameObj.layer == waterPlayerCamLayer)
                {
                    if (targetGameObj.layer == playerCamLayer)
                    {
                        targetGameObj.layer = sceneLayer;
                    }
                    else
                    {
                        targetGameObj.layer = waterSceneLayer;
                    }

                    // Reading .material gives this renderer its own material copy, so the queue
                    // and _Transparent changes do not touch the shared asset.
                    rd.material.renderQueue = 3002;

                    markScript = targetGameObj.GetComponent<TransparentMeshMark>();
                    if (null != markScript)
                    {
                        if (mTransparentMeshRdListInSceneDic.TryGetValue(markScript.markId, out meshRdList))
                        {
                            meshRdList.Add(rd);
                        }
                        else
                        {
                            meshRdList = new List<Renderer>();
                            meshRdList.Add(rd);
                            mTransparentMeshRdListInSceneDic.Add(markScript.markId, meshRdList);
                        }
                        // Marked meshes start fully opaque.
                        rd.material.SetFloat("_Transparent", 1f);
                    }
                }
                else if (targetGameObj.layer == waterSceneLayer)
                {
                    // A renderer is remapped once per pass. The else-if chain keeps a
                    // WaterPlayerCam mesh that was just moved to WaterScene from moving on to
                    // WaterTerrainCam.
                    targetGameObj.layer = waterTerrainCamLayer;
                }
                else if (targetGameObj.layer == middleLayer)
                {
                    // A Middle-layer object is duplicated, and the copy renders depth only on its
                    // own camera layer.
                    GameObject redGameObj = UnityEngine.Object.Instantiate(targetGameObj) as GameObject;
                    redGameObj.layer = depthOnlyCamLayer;
                    redGameObj.renderer.material.shader = depthOnlyShader;
                }
                else
                {
                    // Every renderer on any other layer is moved to the terrain camera layer.
                    targetGameObj.layer = terrainCamLayer;
                }
            }
        }

        /// <summary>
        /// 因为有些是参考定位点,所以放在initTeamSpot后面调用
        /// </summary>
        void InitRoadSpot(GameObject sceneGameObj)
        {
            // KEY_spotGrp must be a direct child of the scene object. Its KEY_spot0, KEY_spot1 and
            // following children become the fight spots in index order, and the first missing
            // index ends the list.
            GameObject spotGrpGameObject = sceneGameObj.transform.FindChild("KEY_spotGrp").gameObject;
            Transform spotGrpTrans = spotGrpGameObject.transform;

            if (mFightSpotList != null)
            {
                mFightSpotList.Clear();
            }
            else
            {
                mFightSpotList = new List<Transform>();
            }

            Transform spotTmpTrans;
            int idx = 0;

            while (true)
            {
                spotTmpTrans = spotGrpTrans.FindChild("KEY_spot" + idx.ToString());
                if (null == spotTmpTrans)
                {
                    break;
                }
                mFightSpotList.Add(spotTmpTrans);

                //保证这个定位点没有坐标抖动的问题
                if(Mathf.Abs(spotTmpTrans.position.y) - 0.01f > 0)
                {
                    spotTmpTrans.position = new Vector3(spotTmpTrans.position.x, 0.0f, spotTmpTrans.position.z);
                }
                spotTmpTrans.renderer.enabled = false;
                ++idx;
            }
        }

        public int GetRoadSpotCount()
        {
            return mFightSpotList.Count;
        }

        void DoCheckCollide()
        {
            if (mMainActorCheckCollideActorDic.Count > 0)
            {
                mDoCollideTmpStack.Clear();
                int checkActorId;
                int destActorId;
                BattleActor checkActor;
                BattleActor destActor;
                float totalIdleRadius;
                foreach (KeyValuePair<int, int> pair in mMainActorCheckCollideActorDic)
                {
                    checkActorId = pair.Key;
                    destActorId = pair.Value;
                    checkActor = mIdActorDict[checkActorId];
                    destActor = mIdActorDict[destActorId];

                    // checkActor is the main actor that moved. Whether it is still in a team is
                    // judged by its parent transform.
                    if(IsActorExistInCurrentTeam(checkActor))
                    {
                        totalIdleRadius = checkActor.idleRadius + destActor.idleRadius;
                        // Squared distances are compared. Example: radii 0.5 and 0.7 clear once
                        // the actors are more than 1.2 apart, which is 1.44 squared.
                        if ((checkActor.cachedTransform.position - destActor.cachedTransform.position).sqrMagnitude > totalIdleRadius * totalIdleRadius)
                        {
                            // ChangeAlpha with 1 and a zero time span restores full opacity at
                            // once, and the body material swap for collisions is undone.
                            destActor.ChangeAlpha(1.0f, 0.0f, null, null);
                            destActor.SwapCharBodyMatForCollide(false);
                            mDoCollideTmpStack.Push(checkActorId);
                        }
                    }
                    else
                    {
                        // An actor that left the team also clears the fade on the actor it
                        // collided with.
                        destActor.ChangeAlpha(1.0f, 0.0f, null, null);
                        destActor.SwapCharBodyMatForCollide(false);
                        mDoCollideTmpStack.Push(checkActorId);
                    }
                    
                }

                // Entries are removed after the loop, because a dictionary cannot change while it
                // is being enumerated.
                while (mDoCollideTmpStack.Count > 0)
                {
                    checkActorId = mDoCollideTmpStack.Pop();
                    //注意删除了这个元素后逻辑需要重新判断,因为有可能本来的碰撞在superman身边的一个角色,修正状态过后变为与manA碰撞了,   
                    //所以就需要MoveToInstChooseActorMove中有相应的删除逻辑并退出
                    mMainActorCheckCollideActorDic.Remove(checkActorId);
                }
            }
        }

        /// <summary>
        /// Runs after a move finishes. It scans both sides' slots for the first actor that overlaps
        /// mainActor, skips excluded ids, and fades that actor.
        /// </summary>
        void CollideCheck(BattleActor mainActor, Dictionary<int, int> excludeActorIdDic)
        {
            int actorId;

            //开启碰撞透明为0.3
            const float alphaOnCollide = 0.3f;

            float sqrDist;
            float requiredDis;
            for(int i = 0; i < 6; ++i)
            {
                //检测双方
                if (mUsedSelfActorList[i] != null &&
                    mUsedSelfActorList[i] != mainActor)
                {
                    actorId = mUsedSelfActorList[i].actorId;
                    // Each main actor tracks at most one collided actor. The break stops at the
                    // first overlap.
                    if (!excludeActorIdDic.ContainsKey(actorId) && 
                        !mMainActorCheckCollideActorDic.ContainsKey(mainActor.actorId))
                    {
                        sqrDist = (mUsedSelfActorList[i].cachedTransform.position - mainActor.cachedTransform.position).sqrMagnitude;
                        // Example: radii 0.6 and 0.6 require 1.2. Actors 1.0 apart give a squared
                        // distance of 1.0, which is below 1.44, so they count as overlapping.
                        requiredDis = mainActor.idleRadius + mUsedSelfActorList[i].idleRadius;
                        // An overlapping actor fades to 0.3 until DoCheckCollide sees the two
                        // apart again.
                        if (sqrDist < requiredDis * requiredDis)
                        {
                            mUsedSelfActorList[i].SwapCharBodyMatForCollide(true);
                            mUsedSelfActorList[i].ChangeAlpha(alphaOnCollide, 0, null, null);
                            mMainActorCheckCollideActorDic.Add(mainActor.actorId, actorId);
                            break;
                        }
                    }
                }

                if (mUsedEnemyActorList[i] != null &&
                    mUsedEnemyActorList[i] != mainActor)
                {
                    actorId = mUsedEnemyActorList[i].actorId;
                    if (!excludeActorIdDic.ContainsKey(actorId) &&
                        !mMainActorCheckCollideActorDic.ContainsKey(mainActor.actorId))
                    {
                        sqrDist = (mUsedEnemyActorList[i].cachedTransform.position - mainActor.cachedTransform.position).sqrMagnitude;
                        requiredDis = mainActor.idleRadius + mUsedEnemyActorList[i].idleRadius;
                        if (sqrDist < requiredDis * requiredDis)
                        {
                            mUsedEnemyActorList[i].SwapCharBodyMatForCollide(true);
                            mUsedEnemyActorList[i].ChangeAlpha(alphaOnCollide, 0, null, null);
                            mMainActorCheckCollideActorDic.Add(mainActor.actorId, actorId);
                            break;
                        }
                    }
                }
            }
        }

        public delegate void ActorMoveFinishDelegate(ActorMovingInfo actorMovingInfo);

        void onActorMoveFinish(BattleActor actor, ActorMoveMode actorMoveMode, object userData)
        {
            object[] objs = (object[])userData;

            // objs[0] may be any type. Only an ActorMovingInfo can trigger a collide check, and
            // the delegate still runs with the cast result, which is null for any other type.
            ActorMovingInfo info = objs[0] as ActorMovingInfo;
            if (info != null)
            {
                if (info.shouldCheckCollide)
                {
                    CollideCheck(actor, info.collideCheckExcludeActorIdDic);
                }
            }

            ActorMoveFinishDelegate del = (ActorMoveFinishDelegate)objs[1];
            if (del != null)
            {
                del(info);
            }
        }

        public delegate void ActorRotateFinishBeforeMoveDelegate();

        void onActorRotateFinishBeforeMove(BattleActor actor, object userData)
        {
            object[] objs = (object[])userData;

            // Reads the third slot of the user data built by MoveActorToActor or MoveActorToSpot.
            ActorRotateFinishBeforeMoveDelegate del = (ActorRotateFinishBeforeMoveDelegate)objs[2];
            if (del != null)
            {
                del();
            }
        }

        public delegate void ActorAnimFinishDelegate(int actorId, string anim);
        void onActorAnimFinishEvent(BattleActor actor, string anim, object userData)
        {
            // userData is the pair of actor id and delegate built by PlayActorAnim or
            // CrossActorAnim.
            object[] objs = (object[])userData;

            ActorAnimFinishDelegate del = (ActorAnimFinishDelegate)objs[1];
            if (del != null)
            {
                int actorId = (int)objs[0];
                del(actorId, anim);
            }
        }

        public int fightSpotCount
        {
            get
            {
                return mFightSpotList.Count;
            }
        }

        /// <summary>
        /// 将己方阵容定位到指定的点
        /// </summary>
        /// <param name="nSpot"></param>
        public void PlaceSelfTeamOnSpot(int nSpot)
        {
            // Any running team move is cancelled, and its callback is not called.
            mIsTeamMoving = false;

            Vector3 team2Fight = mFightSpotList[nSpot].position - mTeamCenterSpot.position;
            // Translate moves by the gap between the team centre and the spot. Example: centre at
            // z 0 and spot at z 30 moves the root 30 along z.
            mCachedTrans.Translate(team2Fight);
        }

        /// <summary>
        /// 将所有角色设置Active状态或者Visible，但是排除某个角色
        /// </summary>
        /// <param name="visible"></param>
        /// <param name="excpetActorIdList"></param>
        public void SetAllActiveVisibleExcept(bool visible, List<int> excpetActorIdList)
        {
            Dictionary<int, int> exceptActorIdDic = new Dictionary<int, int>();
            int count;
            if (excpetActorIdList != null)
            {
                count = excpetActorIdList.Count;
                for (int i = 0; i < excpetActorIdList.Count; ++i)
                {
                    // Add throws if the exception list repeats an id. Only team slots are affected
                    // here, so role and road actors keep their visibility.
                    exceptActorIdDic.Add(excpetActorIdList[i], excpetActorIdList[i]);
                }
            }

            count = mUsedSelfActorList.Count;
            int actorId;
            for (int i = 0; i < count; ++i)
            {
                if (null == mUsedSelfActorList[i])
                {
                    continue;
                }

                actorId = mUsedSelfActorList[i].actorId;
                if (exceptActorIdDic.ContainsKey(actorId))
                {
                    continue;
                }

                mUsedSelfActorList[i].SetVisible(visible);
            }

            count = mUsedEnemyActorList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (null == mUsedEnemyActorList[i])
                {
                    continue;
                }

                actorId = mUsedEnemyActorList[i].actorId;
                if (exceptActorIdDic.ContainsKey(actorId))
                {
                    continue;
                }

                mUsedEnemyActorList[i].SetVisible(visible);
            }
        }

        public delegate void TeamMoveFinishDelegate();

        public float MoveToSpot(int nSpot, bool instant, TeamMoveFinishDelegate del)
        {
            // Only one team move may run at a time.
            if (mIsTeamMoving)
            {
                throw (new UnityException("Team is moving!"));
            }

            if (instant)
            {
                // The instant path shifts the root by the gap between the team centre and the
                // spot, then calls back at once.
                mCachedTrans.position += mFightSpotList[nSpot].position - mTeamCenterSpot.position;
                if (del != null)
                {
                    del();
                }
                mIsTeamMoving = false;
                return 0f;
            }


            mIsTeamMoving = true;

            mTeamMoveStartPt = mCachedTrans.position;
            // The delta is measured once at the start. UpdateTeamMoving then interpolates from
            // mTeamMoveStartPt along it.
            mTeamMoveDelta = mFightSpotList[nSpot].position - mTeamCenterSpot.position;

            // Time is distance over speed. Example: 10 units at speed 5 takes 2 s. teamMoveSpeed
            // must be above 0.
            mCalculatedTeamMoveTime = mTeamMoveDelta.magnitude / teamMoveSpeed;
            // Time.time is used, so the move follows scaled game time.
            mTeamMoveStartTime = Time.time;
            mTeamMoveUserData = del;

            // The instant path returns 0 and calls back at once.
            return mCalculatedTeamMoveTime;
        }

        public void StartOrStopActorFootEffect(int actorId, bool start)
        {
            BattleActor actor = mIdActorDict[actorId];
            // Only actors flagged runStickOnTerrain get the RunEffect foot effects. Each
            // sub-effect plays as a single-instance actor effect, so repeated starts add
            // references rather than copies.
            if (actor.runStickOnTerrain)
            {
                ActorEffectCfg footEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg("RunEffect");
                ActorEffectCfg.SubEffectInfo[] childEffectInfoArr = footEffectCfg.subEffectInfoArr;
                string footEffectAssetId;
                if (start)
                {
                    BattleEffectInfo battleEffectInfo = new BattleEffectInfo();
                    battleEffectInfo.onlyRunOneInOneActor = true;

                    foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in childEffectInfoArr)
                    {
                        footEffectAssetId = subEffectInfo.subEffectAssetId;
                        battleEffectInfo.actorId = actorId;
                        battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                        battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                        // One BattleEffectInfo is reused for every sub-effect, and PlayActorEffect
                        // reads its fields during the call.
                        PlayActorEffect(footEffectAssetId, battleEffectInfo, null);
                    }
                }
                else
                {
                    foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in childEffectInfoArr)
                    {
                        footEffectAssetId = subEffectInfo.subEffectAssetId;
                        // Each stop removes one reference per sub-effect, which matches one start.
                        StopActorEffect(actorId, footEffectAssetId);
                    }
                }
            }
        }

        public void StartOrStopTeamFootEffect(bool start, Camp teamCamp)
        {
            Dictionary<int, int> actorIdDic = null;
            switch (teamCamp)
            {
                case Camp.Self:
                    actorIdDic = mUsedSelfActorDic;
                    break;

                case Camp.Enemy:
                    actorIdDic = mUsedEnemyActorDic;
                    break;
            }

            ActorEffectCfg footEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg("RunEffect");
            ActorEffectCfg.SubEffectInfo[] childEffectInfoArr = footEffectCfg.subEffectInfoArr;
            string footEffectAssetId;
            BattleActor actor;
            if (start)
            {
                BattleEffectInfo battleEffectInfo = new BattleEffectInfo();
                battleEffectInfo.onlyRunOneInOneActor = true;

                
                // Walks the team's id table, so only actors currently in slots are affected.
                foreach(KeyValuePair<int, int> pair in actorIdDic)
                {
                    actor = mIdActorDict[pair.Key];

                    if (actor.runStickOnTerrain)
                    {
                        foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in childEffectInfoArr)
                        {
                            footEffectAssetId = subEffectInfo.subEffectAssetId;
                            battleEffectInfo.actorId = pair.Key;
                            battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                            battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                            PlayActorEffect(footEffectAssetId, battleEffectInfo, null);
                        }
                    }

                }
            }
            else
            {
                foreach (KeyValuePair<int, int> pair in actorIdDic)
                {
                    actor = mIdActorDict[pair.Key];
                    if (actor.runStickOnTerrain)
                    {
                        foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in childEffectInfoArr)
                        {
                            footEffectAssetId = subEffectInfo.subEffectAssetId;
                            StopActorEffect(pair.Key, footEffectAssetId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断动作是否存在
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="anim"></param>
        /// <returns></returns>
        public bool IsActorAnimExist(int actorId, string anim)
        {
            BattleActor actor = mIdActorDict[actorId];

            if (null == actor)
            {
                throw (new UnityException("null == actor"));
            }

            return actor.IsAnimExist(anim);
        }

        /// <summary>
        /// 停止角色播放动作
        /// </summary>
        /// <param name="actorId"></param>
        public void StopActorAnim(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            actor.StopPlayAnim();
        }

        public void CrossActorAnim(int actorId, string anim, float fadeLength, bool canBeInterrupted, ActorAnimFinishDelegate del)
        {
            object[] userData = new object[2];
            userData[0] = actorId;
            userData[1] = del;

            BattleActor actor = mIdActorDict[actorId];
            if (null == actor)
            {
                throw (new UnityException("null == actor"));
            }

            actor.CrossAnim(anim, fadeLength, canBeInterrupted, userData);
        }

        public float CrossActorAnim(Camp camp, string anim, float fadeLength, string animAfterFinish, bool returnTotalTime = false)
        {
            List<BattleActor> actorList;
            if (camp == Camp.Self)
            {
                actorList = mUsedSelfActorList;
            }
            else
            {
                actorList = mUsedEnemyActorList;
            }

            float maxAnimTime = 0f;
            float animTime;
            // Example: with returnTotalTime true and clips of 1.2 s and 0.8 s, 1.2 is returned.
            // With it false the result is 0.
            foreach (BattleActor actor in actorList)
            {
                if (actor != null)
                {
                    actor.DirectCrossFadeAnim(anim, fadeLength, true, animAfterFinish);
                    if (returnTotalTime)
                    {
                        animTime = actor.GetAnimLength(anim);
                        if (animTime > maxAnimTime)
                        {
                            maxAnimTime = animTime;
                        }
                    }
                }
            }

            return maxAnimTime;
        }

        public float PlayActorAnim(Camp camp, string anim, string animAfterFinish, bool returnTotalTime = false)
        {
            List<BattleActor> actorList;
            if (camp == Camp.Self)
            {
                actorList = mUsedSelfActorList;
            }
            else
            {
                actorList = mUsedEnemyActorList;
            }

            float maxAnimTime = 0f;
            float animTime;
            // Like the cross-fade version, this returns the longest clip length among the side's
            // actors only when returnTotalTime is set.
            foreach (BattleActor actor in actorList)
            {
                if (actor != null)
                {
                    actor.DirectPlayAnim(anim, true, animAfterFinish);
                    if (returnTotalTime)
                    {
                        animTime = actor.GetAnimLength(anim);
                        if (animTime > maxAnimTime)
                        {
                            maxAnimTime = animTime;
                        }
                    }
                }
            }

            return maxAnimTime;
        }

        /// <summary>
        /// 让角色播放一个动作
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="anim"></param>
        public void PlayActorAnim(int actorId, string anim, bool canBeInterrupted, ActorAnimFinishDelegate del)
        {
            // The id and delegate pair travels through the actor and comes back to
            // onActorAnimFinishEvent, which CreateAllActor subscribed to each actor.
            object[] userData = new object[2];
            userData[0] = actorId;
            userData[1] = del;

            BattleActor actor = mIdActorDict[actorId];

            if (null == actor)
            {
                throw (new UnityException("null == actor , actor id = " + actorId));
            }

            actor.PlayAnim(anim, canBeInterrupted, userData);

        }

        /// <summary>
        /// 获得角色上播放的动作的时间长度
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="anim"></param>
        /// <returns></returns>
        public float GetActorAnimLength(int actorId, string anim)
        {
            BattleActor actor = mIdActorDict[actorId];
            return actor.GetAnimLength(anim);
        }

        /// <summary>
        /// 获得角色攻击动作的WrapMode
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="anim"></param>
        /// <returns></returns>
        public UnityEngine.WrapMode GetActorAnimWrapMode(int actorId, string anim)
        {
            BattleActor actor = mIdActorDict[actorId];
            return actor.GetAnimWrapMode(anim);
        }

        /// <summary>
        /// 获得角色的战斗动作列表
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="anim"></param>
        /// <returns></returns>
        public AtkTimeEvent[] GetActorAtkAnimTimeEventArr(int actorId, string anim)
        {
            BattleActor actor;
            // Unknown ids return null rather than throwing.
            if (mIdActorDict.TryGetValue(actorId, out actor))
            {
                return actor.GetAtkAnimTimeEventArr(anim);
            }
            return null;
        }

        /// <summary>
        /// 判断角色是否存在于战队列表之中
        /// </summary>
        /// <param name="actorId">角色Id</param>
        /// <returns></returns>
        public bool IsActorExistInCurrentTeam(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];

            // An actor is in a team unless it is parked unused, dead, or free on the road.
            return !(actor.cachedTransform.parent == unusedActorRootTrans ||
                actor.cachedTransform.parent == deadActorBodyRootTrans ||
                actor.cachedTransform.parent == mRoadActorRootTrans);
        }

        bool IsActorExistInCurrentTeam(BattleActor actor)
        {
            return !(actor.cachedTransform.parent == unusedActorRootTrans ||
                actor.cachedTransform.parent == deadActorBodyRootTrans ||
                actor.cachedTransform.parent == mRoadActorRootTrans);
        }

        /// <summary>
        /// 获得角色所在的阵营
        /// </summary>
        /// <param name="actorId"></param>
        /// <returns></returns>
        public Camp GetActorCamp(int actorId)
        {
            // The camp comes from the id tables, not from the parent transform. Actors not in a
            // slot are Camp.NONE.
            if (mUsedSelfActorDic.ContainsKey(actorId))
            {
                return Camp.Self;
            }

            if (mUsedEnemyActorDic.ContainsKey(actorId))
            {
                return Camp.Enemy;
            }

            return Camp.NONE;
        }

        /// <summary>
        /// 获得对应点的坐标,可在创造关卡时使用,增加关卡细节
        /// </summary>
        /// <param name="roadPointIdx"></param>
        /// <returns></returns>
        public Vector3 GetRoadPointPos(int roadPointIdx)
        {
            return mFightSpotList[roadPointIdx].position;
        }

        /// <summary>
        /// 取得战斗角色出生点的世界坐标
        /// </summary>
        /// <param name="fightSpotIdx">打击点的下标</param>
        /// <param name="camp">阵营</param>
        /// <param name="actorSpotIdx">角色定位点下标,0开始</param>
        /// <returns></returns>
        public Vector3 GetActorSpotPosOnOneFightSpot(int fightSpotIdx, Camp camp, int actorSpotIdx)
        {
            // team2Fight is measured from fight spot 0, because the stored positions already
            // assume the team centre stands there.
            Vector3 team2Fight = mFightSpotList[fightSpotIdx].position - mFightSpotList[0].position;
            // Enemy slots are stored after the six self slots, so enemy slot 1 reads entry 7.
            int n = camp == Camp.Self ? actorSpotIdx : actorSpotIdx + 6;
            return mInitActorSpotPosList[n] + team2Fight;
        }

        /// <summary>
        /// 获得战斗角色出生点的坐标
        /// </summary>
        /// <param name="spotIdx"></param>
        /// <returns></returns>
        public Vector3 GetActorSpotPos(int spotIdx)
        {
            return mActorSpotList[spotIdx].position;
        }

        /// <summary>
        /// 获得战斗角色
        /// </summary>
        /// <param name="camp"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        public BattleActor GetActor(Camp camp, int idx)
        {
            if (camp == Camp.Self)
            {
                return mUsedSelfActorList[idx];
            }
            else
            {
                return mUsedEnemyActorList[idx];
            }
        }

        /// <summary>
        /// 获得角色的名称
        /// </summary>
        /// <param name="actorId"></param>
        /// <returns></returns>
        public string GetActorName(int actorId)
        {
            return mIdActorDict[actorId].cachedGameobject.name;
        }

        public bool IsActorAssetHasDeadBody(string actorAssetId)
        {
            return mBattleActorResMgr.IsActorAssetHasDeadBody(actorAssetId);
        }


        /// <summary>
        /// 获得战斗角色出生点的坐标
        /// </summary>
        /// <param name="spotIdx"></param>
        /// <returns></returns>
        public Vector3 GetActorSpotPos(Camp camp, int idx)
        {
            // The spot transforms are children of this root, so their positions follow team moves,
            // unlike the values stored for GetActorSpotPosOnOneFightSpot.
            if (camp == Camp.Self)
            {
                return GetActorSpotPos(idx);
            }
            else
            {
                return GetActorSpotPos(idx + 6);
            }
        }

        /// <summary>
        /// 获得角色的坐标
        /// </summary>
        /// <param name="actorId"></param>
        /// <returns></returns>
        public Vector3 GetActorPos(int actorId)
        {
            return mIdActorDict[actorId].cachedTransform.position;
        }

        /// <summary>
        /// 获得角色的朝向
        /// </summary>
        /// <param name="actorId"></param>
        /// <returns></returns>
        public Vector3 GetActorForward(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];

            return actor.cachedTransform.forward;
        }

        /// <summary>
        /// 获得角色的旋转
        /// </summary>
        /// <param name="actorId"></param>
        /// <returns></returns>
        public Quaternion GetActorRotation(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            return actor.cachedTransform.rotation;
        }

        public Vector3 GetCampForward(Camp camp)
        {
            switch (camp)
            {
                case Camp.Self:
                    return mSelfForward;

                case Camp.Enemy:
                    return mEnemyForward;

                // NONE and any other value get world forward.
                default:
                    return Vector3.forward;
            }
        }

        /// <summary>
        /// 依据固定点的枚举值,获得角色固定点的Transform
        /// </summary>
        /// <param name="actorId"></param>
        /// <param name="fixedPos"></param>
        /// <returns></returns>
        public Transform GetActorFixedTrans(int actorId, FixedPosition fixedPos)
        {
            BattleActor actor = mIdActorDict[actorId];
            if (null != actor)
            {
                return actor.GetFixedTrans(fixedPos);
            }
            throw (new UnityException("actor not found! actorId = " + actorId));
        }

        public void ChangeActorToDieStatus(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            actor.dieStatus = true;
        }

        public bool IsActorInDieStatus(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            return actor.dieStatus;
        }

        public void MoveActorToActor(ActorMovingToActorInfo info, ActorMoveFinishDelegate moveFinishDel, ActorRotateFinishBeforeMoveDelegate rotateFinishDel)
        {
            BattleActor destActor = mIdActorDict[info.destActorId];

            Vector3 destPos = destActor.cachedTransform.position;

            //求得移动目标

            BattleActor actor = mIdActorDict[info.moveActorId];

            Vector3 actorPos = actor.cachedTransform.position;

            float extraDist;
            if (info.isForAtk)
            {
                // Example: attack distance 1.5 and hit distance 0.5 stop the mover 2 units out
                // along the target's forward.
                extraDist = actor.GetAtkDistance(info.atkAnim) + destActor.hitDistance;
            }
            else
            {
                // Moves that are not attacks stop 1 unit in front of the target.
                extraDist = 1.0f;
            }

            // The stop point is in front of the target along its facing, at attack reach plus hit
            // distance.
            Vector3 actorDestPosAtTarget = destActor.cachedTransform.forward.normalized * extraDist + destActor.cachedTransform.position;

            // The user data order is the info, then the move delegate, then the rotate delegate.
            // onActorMoveFinish and onActorRotateFinishBeforeMove read it by those indices.
            object[] objs = new object[3];
            objs[0] = info;
            objs[1] = moveFinishDel;
            objs[2] = rotateFinishDel;
            actor.MoveToPos(actorDestPosAtTarget, info.actorMoveMode, info.changeDirBeforeMove, info.useMoveSpeed, info.moveSpeedOrMoveTime, onActorRotateFinishBeforeMove, onActorMoveFinish, objs);
        }

        public void StartDoActorCollideChecking(int mainActorId, Camp checkCamp, Dictionary<int, int> excludeActorIdDic)
        {
            
        }

        /// <summary>
        /// 根据方位移动战场角色
        /// </summary>
        /// <param name="info"></param>
        /// <param name="moveFinishEvent"></param>
        /// <param name="rotateFinishEvent"></param>
        public void MoveActorToSpot(ActorMovingToSpotInfo info, ActorMoveFinishDelegate moveFinishDel, ActorRotateFinishBeforeMoveDelegate rotateFinishDel)
        {
            // zOffset is the fixed 1 unit used for Front and Behind moves that are not attacks.
            float zOffset = 1.0f;
            Vector3 destPos = Util.zeroVec3;

            BattleActor actor = mIdActorDict[info.moveActorId];

            if (null == actor)
            {
                throw (new UnityException("null == actor"));
            }

            switch (info.pointActorMoveTo)
            {
                case PointActorMoveTo.Origin:
                    // Origin moves to the current slot spot of the given camp.
                    Vector3 actorSpotPos = GetActorSpotPos(info.destSpotCamp, info.destSpotIdx);
                    destPos = actorSpotPos;

                    break;
                case PointActorMoveTo.Front:
                    {
                        actorSpotPos = GetActorSpotPos(info.destSpotCamp, info.destSpotIdx);
                        if (info.isForAtk)
                        {
                            // Only the first hit actor's hit distance is used.
                            BattleActor hitActor = mIdActorDict[info.hitActorIdList[0]];
                            if (info.destSpotCamp == Camp.Self)
                            {
                                // Front means toward larger z for our side and smaller z for the
                                // enemy.
                                destPos = actorSpotPos + new Vector3(0, 0, actor.GetAtkDistance(info.atkAnim) + hitActor.hitDistance);
                            }
                            else
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, -(actor.GetAtkDistance(info.atkAnim) + hitActor.hitDistance));
                            }
                        }
                        else
                        {
                            if (info.destSpotCamp == Camp.Self)
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, zOffset);
                            }
                            else
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, -zOffset);
                            }
                        }
                    }
                    break;
                case PointActorMoveTo.Behind:
                    {
                        actorSpotPos = GetActorSpotPos(info.destSpotCamp, info.destSpotIdx);
                        if (info.isForAtk)
                        {
                            BattleActor hitActor = mIdActorDict[info.hitActorIdList[0]];
                            if (info.destSpotCamp == Camp.Self)
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, -(actor.GetAtkDistance(info.atkAnim) + hitActor.hitDistance));
                            }
                            else
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, actor.GetAtkDistance(info.atkAnim) + hitActor.hitDistance);
                            }
                        }
                        else
                        {
                            if (info.destSpotCamp == Camp.Self)
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, -zOffset);
                            }
                            else
                            {
                                destPos = actorSpotPos + new Vector3(0, 0, zOffset);
                            }
                        }
                    }
                    break;

                case PointActorMoveTo.Verticle:
                    Dictionary<int, int> teamActorIdx;
                    List<BattleActor> actorList;

                    if (info.destSpotCamp == Camp.Self)
                    {
                        teamActorIdx = mUsedSelfActorDic;
                        actorList = mUsedSelfActorList;
                    }
                    else if (info.destSpotCamp == Camp.Enemy)
                    {
                        teamActorIdx = mUsedEnemyActorDic;
                        actorList = mUsedEnemyActorList;
                    }
                    else
                    {
                        throw (new UnityException("wrong"));
                    }

                    // Verticle takes one or two hit actors. Any other count throws.
                    if (info.hitActorIdList.Count > 0)
                    {
                        if (info.hitActorIdList.Count == 1)
                        {
                            //求得要移动的角色的真正Transform
                            BattleActor moveActor = mIdActorDict[info.moveActorId];

                            BattleActor destActor = mIdActorDict[info.hitActorIdList[0]];

                            float extraDist = moveActor.GetAtkDistance(info.atkAnim) + destActor.hitDistance;

                            // With one target, the stop point lies along its facing at attack
                            // reach plus hit distance.
                            destPos = destActor.cachedTransform.forward.normalized * extraDist + destActor.cachedTransform.position;
                        }
                        else if (info.hitActorIdList.Count == 2)
                        {
                            BattleActor actorA, actorB, theActorWillPlaceAtkActor;

                            actorA = mIdActorDict[info.hitActorIdList[0]];
                            actorB = mIdActorDict[info.hitActorIdList[1]];

                            float aCharZ = actorA.cachedTransform.position.z;
                            float bCharZ = actorB.cachedTransform.position.z;

                            //如果是自己，那么找Z较大的，如果是对方，那么找Z较小的
                            if (info.destSpotCamp == Camp.Self)
                            {
                                // For two targets, the one nearer the opposing side is chosen:
                                // larger z on our side, smaller z on the enemy side.
                                theActorWillPlaceAtkActor = aCharZ > bCharZ ? actorA : actorB;
                            }
                            else
                            {
                                // Example: enemy targets at z 42 and z 45 choose the one at 42.
                                theActorWillPlaceAtkActor = aCharZ < bCharZ ? actorA : actorB;
                            }

                            float extraDist = actor.GetAtkDistance(info.atkAnim) + theActorWillPlaceAtkActor.hitDistance;

                            destPos = theActorWillPlaceAtkActor.cachedTransform.forward.normalized * extraDist + theActorWillPlaceAtkActor.cachedTransform.position;
                        }
                        else
                        {
                            throw (new UnityException("wrong"));
                        }
                    }
                    else
                    {
                        throw (new UnityException("wrong"));
                    }
                    break;
                case PointActorMoveTo.Horizontal:
                    {
                        if (info.hitActorIdList.Count > 0)
                        {
                            BattleActor theActorWillPlaceAtkActor, hitActor;

                            Dictionary<int, int> teamActorIdx1;
                            List<BattleActor> actorList1;
                            bool isStrongHold;
                            if (info.destSpotCamp == Camp.Self)
                            {
                                teamActorIdx1 = mUsedSelfActorDic;
                                actorList1 = mUsedSelfActorList;
                                hitActor = mIdActorDict[info.hitActorIdList[0]];
                                // isStrongHold is true for a front-row hit actor: larger z than
                                // the centre on our side, smaller z on the enemy side.
                                if (hitActor.cachedTransform.position.z > mTeamCenterSpot.position.z)
                                {
                                    isStrongHold = true;
                                }
                                else
                                {
                                    isStrongHold = false;
                                }
                            }
                            else if (info.destSpotCamp == Camp.Enemy)
                            {
                                teamActorIdx1 = mUsedEnemyActorDic;
                                actorList1 = mUsedEnemyActorList;
                                hitActor = mIdActorDict[info.hitActorIdList[0]];
                                if (hitActor.cachedTransform.position.z > mEnemyTeamCenterSpot.position.z)
                                {
                                    isStrongHold = false;
                                }
                                else
                                {
                                    isStrongHold = true;
                                }
                            }
                            else
                            {
                                throw (new UnityException("wrong"));
                            }

                            bool forRunCheck;
                            if (isStrongHold)
                            {
                                // In a row whose middle is empty but both flanks are filled, the
                                // attacker runs to the middle spot plus reach plus 0.5. Otherwise
                                // it goes to the filled actor.
                                if (null == actorList1[1])
                                {
                                    // Example: front-row slots 0 and 2 filled with 1 empty give
                                    // slot 1's spot plus the camp forward times attack reach plus
                                    // 0.5.
                                    if (actorList1[0] != null && actorList1[2] != null)
                                    {
                                        forRunCheck = true;
                                        theActorWillPlaceAtkActor = null;
                                    }
                                    else
                                    {
                                        forRunCheck = false;
                                        if (actorList1[0] != null)
                                        {
                                            theActorWillPlaceAtkActor = actorList1[0];
                                        }
                                        else if (actorList1[2] != null)
                                        {
                                            theActorWillPlaceAtkActor = actorList1[2];
                                        }
                                        else
                                        {
                                            throw (new UnityException("wrong"));
                                        }
                                    }
                                }
                                else
                                {
                                    forRunCheck = false;
                                    theActorWillPlaceAtkActor = actorList1[1];
                                }

                                if (forRunCheck)
                                {
                                    float extraDist2 = actor.GetAtkDistance(info.atkAnim) + 0.5f;
                                    destPos = GetActorSpotPos(info.destSpotCamp, 1) + GetCampForward(info.destSpotCamp) * extraDist2;

                                }
                                else
                                {
                                    float extraDist = actor.GetAtkDistance(info.atkAnim) + theActorWillPlaceAtkActor.hitDistance;
                                    destPos = theActorWillPlaceAtkActor.cachedTransform.forward.normalized * extraDist + theActorWillPlaceAtkActor.cachedTransform.position;
                                }

                            }
                            else
                            {
                                // The back row uses slots 3, 4 and 5 in the same way, with slot 4
                                // as its middle.
                                if (null == actorList1[4])
                                {
                                    if (actorList1[3] != null && actorList1[5] != null)
                                    {
                                        forRunCheck = true;
                                        theActorWillPlaceAtkActor = null;
                                    }
                                    else
                                    {
                                        forRunCheck = false;
                                        if (actorList1[3] != null)
                                        {
                                            theActorWillPlaceAtkActor = actorList1[3];
                                        }
                                        else if (actorList1[5] != null)
                                        {
                                            theActorWillPlaceAtkActor = actorList1[5];
                                        }
                                        else
                                        {
                                            throw (new UnityException("wrong"));
                                        }
                                    }
                                }
                                else
                                {
                                    forRunCheck = false;
                                    theActorWillPlaceAtkActor = actorList1[4];
                                }

                                if (forRunCheck)
                                {
                                    float extraDist2 = actor.GetAtkDistance(info.atkAnim) + 0.5f;
                                    destPos = GetActorSpotPos(info.destSpotCamp, 4) + GetCampForward(info.destSpotCamp) * extraDist2;

                                }
                                else
                                {
                                    float extraDist = actor.GetAtkDistance(info.atkAnim) + theActorWillPlaceAtkActor.hitDistance;
                                    destPos = theActorWillPlaceAtkActor.cachedTransform.forward.normalized * extraDist + theActorWillPlaceAtkActor.cachedTransform.position;
                                }
                            }
                        }
                        else
                        {
                            throw (new UnityException("PointActorMoveTo.Horizontal wrong"));
                        }
                    }
                    break;
                case PointActorMoveTo.SceneCenter:
                    {
                        // SceneCenter anchors on slot 1 of the target camp and offsets along that
                        // camp's forward.
                        Vector3 strongHoldSpot = GetActorSpotPos(info.destSpotCamp, 1);
                        float extraDist;
                        BattleActor hitActor = null;
                        if (info.destSpotCamp == Camp.Self)
                        {
                            if (mUsedSelfActorList[1] != null)
                                hitActor = mUsedSelfActorList[1];
                        }
                        else if (info.destSpotCamp == Camp.Enemy)
                        {
                            if (mUsedEnemyActorList[1] != null)
                                hitActor = mUsedEnemyActorList[1];
                        }

                        // An empty middle slot gives a fixed 1 unit offset from the spot.
                        if (null == hitActor)
                        {
                            extraDist = 1.0f;
                        }
                        else
                        {
                            extraDist = actor.GetAtkDistance(info.atkAnim) + hitActor.hitDistance;
                        }
                        destPos = strongHoldSpot + GetCampForward(info.destSpotCamp) * extraDist;
                    }
                    break;

                case PointActorMoveTo.TeamCenter:
                    switch (info.destSpotCamp)
                    {
                        case Camp.Self:
                            // TeamCenter uses the centre transform itself, with no offset.
                            destPos = mTeamCenterSpot.position;
                            break;

                        case Camp.Enemy:
                            destPos = mEnemyTeamCenterSpot.position;
                            break;
                    }
                    break;

            }

            // The user data is ordered: the info, then the move delegate, then the rotate
            // delegate. The callbacks read it by these indices.
            object[] objs = new object[3];
            objs[0] = info;
            objs[1] = moveFinishDel;
            objs[2] = rotateFinishDel;
            actor.MoveToPos(destPos, info.actorMoveMode, info.changeDirBeforeMove, info.useMoveSpeed, info.moveSpeedOrMoveTime, onActorRotateFinishBeforeMove, onActorMoveFinish, objs);
        }

        void onRoleRotateFinishBeforeMove(BattleActor actor, object userData)
        {
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("开始下一个动作");
            }
            //转完后直接就切换为跑的动作
            actor.DirectCrossFadeAnim("Run", 0.1f, true, string.Empty);
        }

        void onRoleMoveFinish(BattleActor actor, ActorMoveMode actorMoveMode, object userData)
        {
            actor.DirectCrossFadeAnim("Idle", 0.2f, true, string.Empty);
            // userData is the RoleMoveFinishDelegate passed to MoveRoleToPos.
            RoleMoveFinishDelegate del = userData as RoleMoveFinishDelegate;
            if (del != null)
            {
                del();
            }
        }

        public delegate void RoleMoveFinishDelegate();

        public void MoveRoleToPos(int actorId, Vector3 destPos, MoveRoleMode moveRoleMode, float speed, RoleMoveFinishDelegate moveFinishDel)
        {
            BattleActor actor = mIdActorDict[actorId];
            switch (moveRoleMode)
            {
                case MoveRoleMode.Run:
                    // Run mode turns first, plays Run from onRoleRotateFinishBeforeMove and Idle
                    // on arrival. It does not register the role in mUsedRoleActorDic.
                    actor.MoveToPos(destPos, ActorMoveMode.Fast, true, true, speed, onRoleRotateFinishBeforeMove, onRoleMoveFinish, moveFinishDel);
                    break;
                case MoveRoleMode.Instant:
                    // An instant move also registers a role the first time, making it visible
                    // under the role root.
                    if (!mUsedRoleActorDic.ContainsKey(actorId))
                    {
                        actor.cachedTransform.parent = roleRootTrans;
                        actor.SetVisible(true);
                        mUsedRoleActorDic.Add(actorId, actor);
                    }

                    actor.SetPos(destPos);
                    if (moveFinishDel != null)
                    {
                        moveFinishDel();
                    }
                    break;
            }
        }

        public void StopRoleMoving(int actorId)
        {
            BattleActor actor = mIdActorDict[actorId];
            actor.StopMoving();
        }

        /// <summary>
        /// 进入或离开剧情模式
        /// </summary>
        /// <param name="enter"></param>
        public void EnterOrExitStoryLine(bool enter)
        {
            if (enter)
            {
                // Entering hides only the team slots and switches off the battle camera. Exiting
                // stops and parks every role actor before the teams are shown again.
                SetAllActiveVisibleExcept(false, null);
                battleCamera.SetCameraActive(false);
            }
            else
            {
                BattleActor actorTrans;
                foreach (KeyValuePair<int, BattleActor> pair in mUsedRoleActorDic)
                {
                    actorTrans = pair.Value;
                    actorTrans.Stop();
                    actorTrans.cachedTransform.parent = unusedActorRootTrans;
                }

                mUsedRoleActorDic.Clear();
                SetAllActiveVisibleExcept(true, null);

                // The story tween list is cleared before the battle camera comes back on.
                StoryCamDataMgr.Instance.SetPlayingStoryItweenLists(null);
                battleCamera.SetCameraActive(true);
            }
        }

        public void Jump(int actorId, float impulse, BattleActor.JumpFinishDelegate jumpFinishDel)
        {
            mIdActorDict[actorId].Jump(impulse, jumpFinishDel);
        }

        private void UpdateDark()
        {
            if (mDarkTween.IsChanging())
            {
                // The tween's current value is pushed to the camera each frame before CheckFinish
                // runs.
                mDarkTween.Update();
                battleCamera.darkValue = mDarkTween.current;
                mDarkTween.CheckFinish();
            }
        }

        public void StartDark(List<int> focusActorIdList, UTween.ChangeFinishDelegate del)
        {
            if (mSceneIsInDark)
            {
                // A second StartDark while already dark only logs and runs the callback with null,
                // leaving the first dark state in place.
                Debug.LogError("Enter StartDark , mSceneIsInDark == true , 这是异常情况请上报");
                if (del != null)
                {
                    del(null);
                }
            }
            else
            {
                mSceneIsInDark = true;
                // The bright camera and dark quad are turned on before the focus actors switch
                // layers.
                battleCamera.brightCamGameObj.SetActive(true);
                battleCamera.darkQuad.SetActive(true);
                // The mask terrain joins the bright layer while the scene is dark.
                maskTerrainGameObj.layer = mBrightLayer;

                BattleActor actor;
                RendererList rendererList;
                foreach (int actorId in focusActorIdList)
                {
                    actor = mIdActorDict[actorId];
                    rendererList = actor.cachedGameobject.GetComponent<RendererList>();
                    mBrightRendererListCollection.Add(rendererList);
                    mBrightRendererOrginLayerCollection.Add(rendererList.gameObject.layer);
                    // Each focus actor's original root layer is stored at the same index as its
                    // RendererList, so the restore loops can pair the two lists by index.
                    ChangeRenererListLayer(rendererList, mBrightLayer);
                }

                //由于暗光屏过程或者其他可能的效果过程中Game暂停,为了保证数值变更的正确性,那么上层必须对Game进行解
                //如果上次变量没有完成.那么强制设置当前运行值为目标值
                float from;
                // A tween still running is finished first, and its current value is the new start.
                if (mDarkTween.IsChanging())
                {
                    mDarkTween.FinishChanging(false, true);
                    from = mDarkTween.current;
                }
                else
                {
                    // A fresh darkening starts from 0.
                    from = 0.0f;
                }

                battleCamera.darkValue = from;
                mDarkTween.from = from;
                // The dark value rises to 0.8 over 0.2 s.
                mDarkTween.to = 0.8f;
                mDarkTween.Start(0.2f, true, UTween.TweenMode.Linear, del, null);
            }
        }

        /// <summary>
        /// Runs when the fade-out ends. It hides the bright camera and the dark quad, restores the
        /// mask terrain and every recorded renderer layer, then calls the caller's delegate with
        /// null.
        /// </summary>
        void onEndDarkFinish(object userData)
        {
            if (mSceneIsInDark)
            {
                mSceneIsInDark = false;
                battleCamera.brightCamGameObj.SetActive(false);
                battleCamera.darkQuad.SetActive(false);
                maskTerrainGameObj.layer = mMaskTerrainLayer;

                RendererList rendererList;
                int n = mBrightRendererListCollection.Count;
                for (int i = 0; i < n; ++i)
                {
                    rendererList = mBrightRendererListCollection[i];
                    ChangeRenererListLayer(rendererList, mBrightRendererOrginLayerCollection[i]);
                }

                mBrightRendererListCollection.Clear();
                mBrightRendererOrginLayerCollection.Clear();
            }
            else
            {

                Debug.LogError("Enter onEndDarkFinish , mSceneIsInDark == false , 这是异常情况请上报");
            }

            UTween.ChangeFinishDelegate del = userData as UTween.ChangeFinishDelegate;
            if (del != null)
            {
                del(null);
            }
        }

        public void EndDark(UTween.ChangeFinishDelegate del)
        {
            if (mSceneIsInDark)
            {
                //由于暗光屏过程或者其他可能的效果过程中Game暂停,为了保证数值变更的正确性,那么上层必须对Game进行解
                //如果上次变量没有完成.那么强制设置当前运行值为目标值
                float from;
                if (mDarkTween.IsChanging())
                {
                    mDarkTween.FinishChanging(false, true);
                    from = mDarkTween.current;
                }
                else
                {
                    // With no tween running, fading out starts from 0.6.
                    from = 0.6f;
                }

                battleCamera.darkValue = from;
                mDarkTween.from = from;
                mDarkTween.to = 0.0f;
                // onEndDarkFinish receives the caller's delegate as user data. It restores the
                // layers and then calls it.
                mDarkTween.Start(0.2f, true, UTween.TweenMode.Linear, onEndDarkFinish, del);
            }
            else
            {
                Debug.LogError("Enter EndDark , mSceneIsInDark == false , 这是异常情况请上报");
                if (del != null)
                {
                    del(null);
                }
            }
        }


        public void RestoreDark()
        {
            // The flag is reset first, so a later StartDark is accepted.
            mSceneIsInDark = false;
            if (mDarkTween.IsChanging())
            {
                // A restore skips the finish callbacks and resets the layers directly.
                mDarkTween.FinishChanging(false, false);
            }
            maskTerrainGameObj.layer = mMaskTerrainLayer;

            RendererList rendererList;
            int n = mBrightRendererListCollection.Count;
            for (int i = 0; i < n; ++i)
            {
                rendererList = mBrightRendererListCollection[i];
                ChangeRenererListLayer(rendererList, mBrightRendererOrginLayerCollection[i]);
            }

            mBrightRendererListCollection.Clear();
            mBrightRendererOrginLayerCollection.Clear();
        }

        void UpdateTeamMoving()
        {
            if (mIsTeamMoving)
            {
                // Progress is elapsed time over the computed move time, and from 1 on the root
                // snaps to the end point.
                float progress = (Time.time - mTeamMoveStartTime) / mCalculatedTeamMoveTime;
                if (progress < 1.0f)
                {
                    // Example: a 2 s move with delta (0,0,10) started at time 5. At time 6 the
                    // progress is 0.5 and the root is 5 units along.
                    mCachedTrans.position = mTeamMoveStartPt + mTeamMoveDelta * progress;
                }
                else
                {
                    mIsTeamMoving = false;
                    mCachedTrans.position = mTeamMoveStartPt + mTeamMoveDelta;

                    // The callback was stored as an object in MoveToSpot and is cast back here.
                    TeamMoveFinishDelegate del = (TeamMoveFinishDelegate)mTeamMoveUserData;
                    if (del != null)
                    {
                        del();
                    }
                }
            }
        }

        public void RemoveResultCamera()
        {
            battleCamera.DestoryClonedCamUsedForResult();
        }
        
        public void CheckOcclusion()
        {
            // Casts from the camera toward each of our actors. RaycastAll with no distance uses an
            // unlimited length, so objects beyond the actor are tested as well.
            Vector3 camPos = battleCamera.GetPosition();
            foreach (BattleActor actor in mUsedSelfActorList)
            {
                if (null != actor)
                {
                    Vector3 dir = actor.GetPosition() - camPos;
                    RaycastHit[] raycastHitArr = Physics.RaycastAll(camPos, dir);
                    foreach(RaycastHit raycastHit in raycastHitArr)
                    {
                        // Only objects tagged BattleResultObject between the camera and our actors
                        // are hidden.
                        if(raycastHit.collider && raycastHit.collider.gameObject.CompareTag("BattleResultObject"))
                        {
                            // Objects hidden here stay inactive, since nothing in this class
                            // reactivates them.
                            raycastHit.collider.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        public void PlaySpawnMonsterEffect()
        {
            // Plays the RunEffect sub-effects on every enemy in a slot, without the
            // runStickOnTerrain check that the foot-effect methods apply.
            ActorEffectCfg runEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg("RunEffect");
            ActorEffectCfg.SubEffectInfo[] childEffectInfoArr = runEffectCfg.subEffectInfoArr;
            BattleEffectInfo battleEffectInfo = new BattleEffectInfo();
            battleEffectInfo.onlyRunOneInOneActor = true;
            foreach (KeyValuePair<int, int> pair in mUsedEnemyActorDic)
            {
                foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in childEffectInfoArr)
                {
                    string footEffectAssetId = subEffectInfo.subEffectAssetId;
                    battleEffectInfo.actorId = pair.Key;
                    battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                    battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                    PlayActorEffect(footEffectAssetId, battleEffectInfo, null);
                }
            }
        }
        /// <summary>
        /// 小骷髅之类效果挂起
        /// </summary>
        /// <param name="attackerID"></param>
        public void BattlePauseEffect(int attackerID)
        {
            foreach(BattleActor mBattleActor in mIdActorDict.Values)
            {
                // Every actor except the attacker pauses, including parked ones.
                if ((mBattleActor.actorId != attackerID) )
                {
                    mBattleActor.PauseAnim();
                }
            }
        }
        /// <summary>
        /// 小骷髅之类效果接上
        /// </summary>
        /// <param name="attackerID"></param>
        public void BattleResumeEffect(int attackerID)
        {
            foreach (BattleActor mBattleActor in mIdActorDict.Values)
            {
                // Resumes the same set of actors that BattlePauseEffect paused, every created
                // actor except the attacker.
                if ((mBattleActor.actorId != attackerID))
                {
                    mBattleActor.ResumeAnim();
                }
            }
        }
    }
}
