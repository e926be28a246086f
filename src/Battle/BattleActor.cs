/*
 * Drives one battle character or prop model: CreateInstanceFromAsset builds the object tree and
 * the ground shadow, and Init then caches its transforms, bones, fixed points, attack distances,
 * fadable renderers, follow points and sound table. Moves, turns, alpha fades and jumps are
 * started by methods that store a start time, a target and a busy flag. DoUpdate advances each of
 * them frame by frame and calls the stored finish delegate when it is done. A new turn or fade
 * first completes the pending one and fires its delegate; a second move throws and a second jump
 * is refused. The animation methods play a clip on the mesh and, if it has the same clip, on the
 * mount; for clips that do not loop they schedule a Timer delay that raises the finish event.
 * LateUpdate and DoLateUpdate turn the head bone toward a target.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;

namespace Battle
{
	/// <summary>
	/// Of the Unity callbacks, only LateUpdate does work each frame, and only for the IsLook head
	/// turn. Moves, turns, fades and jumps advance only when the owner calls DoUpdate, and TurnHead
	/// runs only through DoLateUpdate.
	/// </summary>
	public class BattleActor : MonoBehaviour
	{
        /// <summary>
        /// 360全景SkinnedMeshRenderer
        /// </summary>
        public SkinnedMeshRenderer mSkinnedMeshRenderer;
        /// <summary>
        /// UI
        /// </summary>
        public Material mUITexture1;
        /// <summary>
        /// UI
        /// </summary>
        public Material mUITexture2;

		/// <summary>
		/// Static scratch vector shared by every instance; it is filled and read within a single
		/// method call and carries no value between calls.
		/// </summary>
		private static Vector3 msTmpVec3;
		private string mModelId;
		private Transform mCachedTrans;
		private Vector3 mInitPos;
		private Quaternion mInitRot;
		private GameObject mCachedGameobj;
		private Transform mCachedMeshTrans;
		/// <summary>
		/// Animation component on the "Mesh" node; every clip lookup, play and pause on the actor
		/// goes through it, so Init must run before any animation call.
		/// </summary>
		private Animation mCachedAnimOnMeshNode;
		private Transform mTurnHead;
		public int actorId;

		private ActorMoveFinishDelegate mActorMoveFinishEvent;
		private ActorRotateFinishBoforeMoveDelegate mActorRotateFinishBeforeMoveEvent;
		/// <summary>
		/// True only while a timed move is in progress. DoUpdate, StopMoving, Stop, StopAllWaitings
		/// and ExecuteMoveToPos clear it and snap the actor to mActorMoveDestPos.
		/// </summary>
		private bool mIsActorMoving;
		private ActorMoveMode mActorMoveMode;
		private float mActorMoveStartTime;
		private float mActorMoveTimeSpan;
		private Vector3 mActorMoveStartPos;
		private Vector3 mActorMoveTranslate;
		private Vector3 mActorMoveDestPos;
		private object mActorMoveUserData;

		private bool mCanBeInterrupted;
		/// <summary>
		/// Set when a clip that does not loop has scheduled a Timer delay for its finish event;
		/// mWaitingAnimFinishDelayId holds that delay's id so it can be cancelled.
		/// </summary>
		private bool mWillTriggerAnimFinishEventLater;
		private int mWaitingAnimFinishDelayId;
		private object mAnimEventUserData;

		/// <summary>
		/// Indexed by (int)FixedPosition, with 11 slots filled by InitFixedTransArr; slots whose
		/// point was not found stay null.
		/// </summary>
		private Transform[] mFixedPosTransTable;
		public AnimTimeEvent[] animTimeEventArr;
		private float mHitDistance;

		private ChangeLookDirFinishDelegate mChangeLookDirFinishDel;
		private object mRotateFinishEventUserData;
		/// <summary>
		/// Turn state: DoUpdate blends from mStartRotation to mDestRotation over mRotateTimeSpan
		/// seconds, counted from mRotateStartTime.
		/// </summary>
		private bool mIsRotating;
		public float rotateSpeed;
		private float mRotateTimeSpan;
		private float mRotateStartTime;
		private Quaternion mStartRotation;
		private Quaternion mDestRotation;

		public float shadowScaleRelativeToModel;
		public float idleRadius;

		private ChangeAlphaFinishDelegate mChangeAlphaFinishDel;
		private Transform mShadowTrans;
		private Renderer mShadowRenderer;
		private object mChangeAlphaEventUserData;
		/// <summary>
		/// Fade state: DoUpdate blends _Transparent linearly from mStartAlpha to mDestAlpha over
		/// mChangeAlphaTimeSpan seconds.
		/// </summary>
		private bool mIsChangingAlpha;
		private float mChangeAlphaTimeSpan;
		private float mChangeAlphaStartTime;
		private float mStartAlpha;
		private float mDestAlpha;

		private JumpFinishDelegate mJumpFinishDel;
		private bool mIsJumping;
		private Vector3 mJumpStartPos;
		private float mJumpingStartTime;
		private float mJumpingTime;
		private float mJumpV0;
		/// <summary>
		/// Downward acceleration shared by all jumps. With initial speed v0 the flight lasts
		/// 2*v0/80 seconds, so an impulse of 20 lands after 0.5 s.
		/// </summary>
		private static float msJumpAcc = -80f;

		private GameObject mMountGameObj;
		private Transform mMountTrans;
		private Animation mMountAnimation;

		/// <summary>
		/// Body renderers that have both an original and a copied material registered; the two
		/// dictionaries are keyed by renderer instance id so SwapCharBodyMatForCollide can switch
		/// between them.
		/// </summary>
		private List<Renderer> mCharBodyMeshRendererList;
		private Dictionary<int, Material> mRendererIdAndNewMatUseForCollideDic;
		private Dictionary<int, Material> mRendererIdAndOldMatUseForCollideDic;

		public bool runStickOnTerrain;
		public bool isProp;
		private bool mIsDieStatus;
		public bool hasDeadBody;

		private AudioSourceInfo mAudioSourceInfo;
		/// <summary>
		/// Animation name to sound group id, built in Init from the ModelSound entry for this
		/// model; actions whose sound id is 0 are left out.
		/// </summary>
		private Dictionary<string, int> mAnimAndSoundGrpIdDic;

		private Vector3 faceDir;
		/// <summary>
		/// Static look target shared by every actor with IsLook set; while it is null, LateUpdate
		/// does nothing.
		/// </summary>
		public static Transform FaceDirstatic;
		public bool IsLook;

		private List<GameObject> mBodyEffectList = new List<GameObject>();
		/// <summary>
		/// Animation name to the FollowPos objects bound to it; one FollowPos can appear under
		/// several names.
		/// </summary>
		private Dictionary<string, List<FollowPos>> mAnimFollowPosListDic = new Dictionary<string, List<FollowPos>>();

        /// <summary>
        /// Assigns the single material of mSkinnedMeshRenderer, true giving mUITexture2 and false
        /// mUITexture1; nothing happens unless all three references are set.
        /// </summary>
        public void SetMesh(bool bol)
        {
            if (mSkinnedMeshRenderer != null &&
                mUITexture1 != null &&
                mUITexture2 != null)
            {
                if (bol)
                {
                    mSkinnedMeshRenderer.renderer.material = mUITexture2;
                }
                else
                {
                    mSkinnedMeshRenderer.renderer.material = mUITexture1;
                }
                Debug.Log("bol = " + bol);
            }
        }
        /// <summary>
        /// Returns null unless both the actor asset and the shadow asset are found. The method does
        /// not call Init, so the caller must call it on the returned actor before use.
        /// </summary>
        public static BattleActor CreateInstanceFromAsset(string assetID, BattleActorResMgr battleActorResMgr)
        {
            UnityEngine.Object assetObj = battleActorResMgr.GetActorAsset(assetID);
            UnityEngine.Object shadowAssetObj = battleActorResMgr.GetShadowAsset();

            if (null != assetObj && null != shadowAssetObj)
            {
                GameObject actorGameObj = UnityEngine.Object.Instantiate(assetObj) as GameObject;
                actorGameObj.name = assetID;
                BattleActor actor = actorGameObj.GetComponent<BattleActor>();

                Transform actorTrans = actorGameObj.transform;

                //将模型的节点绑定到actor上，这样，非模型要进行的变换就可以直接针对actorTrans了，不会影响模型
                Transform meshRoot = Util.FindTransformByName(actorTrans, "Mesh");

                //actorTrans在没有绑定节点之前，先设为原点
                actorTrans.position = Util.zeroVec3;
                // The children are copied into an array first, because changing a child's parent
                // while walking GetChild(i) would shift the indices.
                int childCount = actorTrans.childCount;
                Transform[] subNodeArr = new Transform[childCount];//包括mesh
                for (int i = 0; i < childCount; ++i)
                {
                    subNodeArr[i] = actorTrans.GetChild(i);
                }
                foreach (Transform t in subNodeArr)
                {
                    // Setting the parent through Transform.parent keeps each child's world pose,
                    // so resetting the root's scale afterwards does not resize the model.
                    t.parent = null;

                    if(null != t.GetComponent<FixedPositionFlag>())
                    {
                        t.localScale = Util.oneVec3;//针对观赏模式
                    }
                }
                //这时候actorTrans和mesh都是无绑定的了。

                actorTrans.localScale = Util.oneVec3;//由于actorTrans下面不再有子节点，所以这里设为1，保证actorTrans下面只有一个体积为1的大小。

                // EntRoot sits between the actor root and the model nodes; later lookups depend on
                // it, such as "EntRoot/Mesh", "EntRoot/AtkPoiontList" and
                // "EntRoot/KEY_FootBottom".
                GameObject entGameObj = new GameObject("EntRoot");
                Transform entTrans = entGameObj.transform;
                entTrans.parent = actorTrans;
                foreach (Transform t in subNodeArr)
                {
                    t.parent = entTrans;
                }

                // Empty child created for effects; it sits beside EntRoot under the actor root.
                GameObject effectRoot = new GameObject("KEY_EffectRoot");
                effectRoot.transform.parent = actorTrans;

                if (false == actor.isProp)
                {
                    //只给角色赋予阴影。矮妖王战场会出现阴影贴地下的情况。

                    //给角色添加阴影
                    GameObject shadowGameObj = UnityEngine.Object.Instantiate(shadowAssetObj) as GameObject;
                    Transform shadowTrans = shadowGameObj.transform;

                    // The scale is set while the shadow is under the mesh node and then kept in
                    // world space when it moves to EntRoot, so its size follows the mesh: mesh
                    // scale 2 with shadowScaleRelativeToModel 0.5 gives world scale 1.
                    shadowTrans.parent = meshRoot;

                    msTmpVec3.Set(actor.shadowScaleRelativeToModel, actor.shadowScaleRelativeToModel, actor.shadowScaleRelativeToModel);
                    shadowTrans.localScale = msTmpVec3;

                    shadowTrans.parent = entTrans;

                    actor.mShadowTrans = shadowTrans;
                    actor.mShadowRenderer = shadowGameObj.GetComponentInChildren<Renderer>();
                }
                else
                {
                    // Props get no shadow and mShadowRenderer stays unset; every place that writes
                    // the shadow's alpha checks isProp first.
                    actor.mShadowTrans = null;
                }

                return actor;
            }

            return null;
        }

		public bool dieStatus
		{
			get{ return mIsDieStatus;}
			set{ mIsDieStatus = value;}
		}

		/// <summary>
		/// Unity editor callback when the component is added or reset; it defaults
		/// runStickOnTerrain to true.
		/// </summary>
		private void Reset()
		{
			runStickOnTerrain = true;
		}

		/// <summary>
		/// Puts each AnimTimeEvent's events in index order; throws through Sort if any array is
		/// empty or holds a malformed id.
		/// </summary>
		public void InitOnRes()
		{
			foreach(var e in animTimeEventArr)
			{
				e.Sort();
			}
		}

		/// <summary>
		/// The order matters: the fixed point table must exist before InitAtkAndHitDistance reads
		/// ActorHitPoint, and mBoneDic must be filled before SetupMount replaces dummy points. The
		/// dictionaries filled here are never cleared, so a second Init on the same instance throws
		/// on the first duplicate Add.
		/// </summary>
		public void Init(string assetId)
		{
			mWaitingAnimFinishDelayId = 0;
			mModelId = assetId;

			mCachedTrans = transform;
			mInitPos = mCachedTrans.position;
			mInitRot = mCachedTrans.rotation;

			mCachedGameobj = gameObject;

			mCachedMeshTrans = Util.FindTransformByName(mCachedTrans, "Mesh");

			// The "Mesh" node must carry an Animation component; all animation methods use it.
			mCachedAnimOnMeshNode = mCachedMeshTrans.animation;

			mTurnHead = Util.FindTransformByName(mCachedTrans,"Bip001 Head");
			mIsActorMoving = false;
			actorAnimFinishEvent = null;

			//初始化 Fixed 位置点
			InitFixedTransArr();

			//计算攻击距离和受击距离
			InitAtkAndHitDistance();

			//取动作的打击点时间
			foreach(AnimTimeEvent a in animTimeEventArr)
			{
				// Stores the array reference itself; if InitOnRes ran before this, the stored
				// arrays are already sorted.
				mAtkAnimTimeEventDict.Add(a.anim,a.atkTimeEventArr);
			}

			//转向
			mChangeLookDirFinishDel = null;
			mIsRotating = false;

			InitBoneDic();

			mRendererThatHasTransparentList.Clear();
			// Passing true includes inactive renderers, so hidden parts also get shadow settings
			// and fading.
			Renderer[] arr = mCachedGameobj.GetComponentsInChildren<Renderer>(true);
			foreach(Renderer renderer in arr)
			{
				renderer.castShadows = false;
				renderer.receiveShadows = false;

				//如果需要透明的话
				if(renderer.material.HasProperty("_Transparent"))
				{
					renderer.material.SetFloat("_Transparent",1.0f);
					mRendererThatHasTransparentList.Add(renderer);
				}

				//提升武器的渲染队列
				if(renderer is MeshRenderer || renderer is SkinnedMeshRenderer)
				{
					string shaderName = renderer.material.shader.name;
					// Renderers using the weapon shader get _HideHeight set to 0.
					if(string.Compare(shaderName,"SanGuo/CharWeapon") == 0)
					{
						renderer.material.SetFloat("_HideHeight",0f);
					}
				}
			}

			BodyEffect[] bodyEffectArr = mCachedGameobj.GetComponentsInChildren<BodyEffect>();
			mBodyEffectList.Clear();
			foreach(BodyEffect be in bodyEffectArr)
			{
				mBodyEffectList.Add(be.gameObject);
			}

			// A non-prop must have a shadow renderer from CreateInstanceFromAsset, or this line
			// throws.
			if(false == isProp)
			{
				//只有角色才给阴影赋值
				mShadowRenderer.material.SetFloat("_Transparent",1.0f);
			}

			mChangeAlphaFinishDel = null;
			mIsChangingAlpha = false;
			// Matches the 1.0 just written to every fadable material, so the first fade starts
			// from the value actually shown.
			mStartAlpha = 1.0f;

			// Each follow point is set up with the actor root and listed under every animation
			// name it is bound to; DirectPlayAnim, PlayAnim and the cross-fade paths switch
			// tracing on for the new name and off for the old one.
			FollowPosAnimBind[] followPosAnimBindArr = mCachedGameobj.GetComponentsInChildren<FollowPosAnimBind>();
			foreach(FollowPosAnimBind fab in followPosAnimBindArr)
			{
				string[] animArr = fab.bindAnimArr;

				FollowPos followPos = fab.GetFollowPos();
				followPos.Init(mCachedTrans);

				foreach(string anim in animArr)
				{
					List<FollowPos> list;
					if(mAnimFollowPosListDic.TryGetValue(anim,out list))
					{
						list.Add(followPos);
					}
					else
					{
						list = new List<FollowPos>();
						list.Add(followPos);
						mAnimFollowPosListDic.Add(anim,list);
					}
				}
			}

			//跳
			mMountGameObj = null;
			mMountTrans = null;
			mMountAnimation = null;
			mIsJumping = false;

			// Runs after the loop above so the copied body materials already carry _Transparent
			// and the other values written there.
			CreateHighRenderQueueMatList(arr);

			mCanBeInterrupted = true;

			mIsDieStatus = false;

			//音效相关
			mAudioSourceInfo = mCachedGameobj.AddComponent<AudioSourceInfo>();
			mAudioSourceInfo.Init(4,AudioSourceType.ModelSound);
			mAnimAndSoundGrpIdDic = new Dictionary<string, int>();
			// The ModelSound action and sound lists are read in parallel by index; a repeated
			// action name makes the Add throw.
			if(DBStore.instance.ModelSoundDic().ContainsKey(mModelId))
			{
				ModelSound ms = DBStore.instance.getModelSound(mModelId);
				for(int i=0;i<ms.ActionList.Count;i++)
				{
					if(ms.SoundList[i] != 0)
					{
						mAnimAndSoundGrpIdDic.Add(ms.ActionList[i],ms.SoundList[i]);
					}
				}
			}
			else
			{
				Debug.Log("ModelSound表中不包含该ModelId" + mModelId);
			}
		}

		/// <summary>
		/// 关闭身体特效
		/// </summary>
		public void CloseBodyEffect()
		{
			foreach(GameObject go in mBodyEffectList)
			{
				go.SetActive(false);
			}
		}

		/// <summary>
		/// Each body material with the CharBody or AvatarCharBody shader gets a copy whose render
		/// queue is one higher, e.g. 2000 becomes 2001, and both materials are stored under the
		/// renderer's id. The dictionaries and list are recreated, so any earlier entries are
		/// dropped.
		/// </summary>
		private void CreateHighRenderQueueMatList(Renderer[] rendererArr)
		{
			mRendererIdAndNewMatUseForCollideDic = new Dictionary<int, Material>();
			mRendererIdAndOldMatUseForCollideDic = new Dictionary<int, Material>();

			mCharBodyMeshRendererList = new List<Renderer>();
			GameObject cachedMeshGameObj = mCachedAnimOnMeshNode.gameObject;
			foreach(Renderer renderer in rendererArr)
			{
				if(renderer is MeshRenderer || renderer is SkinnedMeshRenderer)
				{
					Material material = renderer.material;

					string shaderName = material.shader.name;

					//修改材质的渲染队列，是的角色的身体渲染的晚
					if(string.Compare(shaderName,"SanGuo/CharBody") == 0 ||
						string.Compare(shaderName,"SanGuo/AvatarCharBody") == 0)
					{
						// 为什么这里创建新的材质，然后进行切换，这是为了解决角色之间血条遮挡的问题。
						Material newMat = new Material(material);
						newMat.renderQueue = material.renderQueue + 1;
						int instanceId = renderer.GetInstanceID();
						mRendererIdAndNewMatUseForCollideDic.Add(instanceId,newMat);
						mRendererIdAndOldMatUseForCollideDic.Add(instanceId,material);

						mCharBodyMeshRendererList.Add(renderer);
					}
				}
			}
		}

		/// <summary>
		/// 动态切换渲染队列
		/// </summary>
		/// <param name="swapToCollideMat"></param>
		public void SwapCharBodyMatForCollide(bool swapToCollideMat)
		{
				// True selects the copies and false the originals; each renderer in the list was
				// added together with an entry in both dictionaries, so the lookup below finds a
				// material for it.
				Dictionary<int, Material> dic;
				if(swapToCollideMat){
					dic = mRendererIdAndNewMatUseForCollideDic;
				}else{
					dic= mRendererIdAndOldMatUseForCollideDic;
				}

				foreach(Renderer renderer in mCharBodyMeshRendererList)
				{
					int instanceId = renderer.GetInstanceID();
					Material material = dic[instanceId];

					renderer.material = material;
				}
		}

		/// <summary>
		/// 装入坐骑
		/// </summary>
		/// <param name="mountGameObj"></param>
		public void SetupMount(GameObject mountGameObj)
		{
			// Puts the mount under the actor at local zero with no rotation, replaces the actor's
			// dummy points with the mount's, moves the actor mesh onto the mount's seat point and
			// registers the mount's renderers for fading and material swapping. The mount needs a
			// MountCfg, and each child of its dummy root needs a FixedPositionFlag.
			mMountGameObj = mountGameObj;
			MountCfg cfg = mMountGameObj.GetComponent<MountCfg>();
			mMountTrans = mountGameObj.transform;

			Transform meshNode = cfg.mesh;
			mMountAnimation = meshNode.animation;

			mMountTrans.parent = mCachedTrans;
			mMountTrans.localPosition = Util.zeroVec3;
			mMountTrans.localRotation = Util.indentityQuaternion;

			Transform dummyRoot = cfg.dummyRoot;
			FixedPositionFlag fpf;

			List<Transform> dummyTransList = new List<Transform>();
			// The dummy children are copied into a list first because ReplaceDummyPoint moves each
			// one to a new parent.
			int dummyCount = dummyRoot.childCount;
			for(int i = 0; i < dummyCount; ++i)
			{
				dummyTransList.Add(dummyRoot.GetChild(i));
			}
			foreach(Transform t in dummyTransList)
			{
				fpf = t.GetComponent<FixedPositionFlag>();
				ReplaceDummyPoint(fpf.fixedPosition,t);
			}

			// Only the local position is reset; the mesh keeps the world rotation it had before
			// this parent change.
			mCachedMeshTrans.parent = cfg.actorMeshPosPoint;
			mCachedMeshTrans.localPosition = Util.zeroVec3;

			Renderer[] rendererArr = mountGameObj.GetComponentsInChildren<Renderer>();
			foreach(Renderer renderer in rendererArr)
			{
				Material material = renderer.material;

				// The actor mesh now lies under the mount, so this loop also sees the actor's own
				// renderers.
				if(material.HasProperty("_Transparent"))
				{
					material.SetFloat("_Transparent",1.0f);
					mRendererThatHasTransparentList.Add(renderer);
				}

				int instanceId = renderer.GetInstanceID();
				// Skips renderers that are already registered, which includes the actor body
				// renderers moved under the mount above. Only the CharBody shader is matched here,
				// and the mount copy's queue is one lower than the original, e.g. 2000 becomes
				// 1999.
				if(false == mRendererIdAndNewMatUseForCollideDic.ContainsKey(instanceId))
				{
					string shaderName = material.shader.name;

					if(renderer is SkinnedMeshRenderer ||
						renderer is MeshRenderer)
					{
						if(string.Compare(shaderName,"SanGuo/CharBody") == 0)
						{
							// 为什么这里创建新的材质，然后进行切换，这是为了解决角色之间血条遮挡的问题。
							Material newMat = new Material(material);
							newMat.renderQueue = material.renderQueue - 1;
							mRendererIdAndNewMatUseForCollideDic.Add(instanceId,newMat);
							mRendererIdAndOldMatUseForCollideDic.Add(instanceId,material);

							mCharBodyMeshRendererList.Add(renderer);
						}
					}
				}
			}
		}

		//旧的dummy点将会被删除，新的dummy点替代旧的dummy点的位置，这样，换骑骑战斗后，武器可以正常穿戴
		private void ReplaceDummyPoint(FixedPosition fixePos,Transform dummyPointTrans)
		{
			// Looks up the old dummy point by the new one's name in mBoneDic. The new point takes
			// the old one's parent, a unit local scale, its fixed position slot and its bone
			// entry, then the old point is destroyed. An unknown name only logs a warning and
			// changes nothing.
			Transform oldDummyTrans;
			if(mBoneDic.TryGetValue(dummyPointTrans.name,out oldDummyTrans))
			{
				mFixedPosTransTable[(int)fixePos] = dummyPointTrans;

				//继承旧的dummy点的变换
				dummyPointTrans.parent = oldDummyTrans.parent;
				dummyPointTrans.localScale = Util.oneVec3;

				// Destroy only takes effect at the end of the frame; detaching first removes the
				// old point from its parent's children at once.
				oldDummyTrans.parent = null;
				mBoneDic[dummyPointTrans.name] = dummyPointTrans;

				//删除旧的dummy点
				UnityEngine.Object.Destroy(oldDummyTrans.gameObject);
			}
			else
			{
				Debug.LogWarning("dummy点类型没问题，名字有问题");
			}
		}

		public Transform cachedTransform
		{
			get
			{
				return mCachedTrans;
			}
		}

		public GameObject cachedGameobject
		{
			get
			{
				return mCachedGameobj;
			}
		}

		//返回的攻击距离是站位点之间的距离，游戏中显示在屏幕上的攻击距离来自于数据库表Skill的rangeParaStand。他们应该比这里返回的值要小1米。
		//由于计算出的切身体的攻击距离会大于1米，所以在调用Goto之前，攻击者会瞬移1米，使得攻击距离只是显示在屏幕上的距离（数据库表Skill的rangeParaStand）
		public float GetAtkDistance(string atkAnim)
		{
			// Returns the distance measured in InitAtkAndHitDistance for the AtkPoiontList child
			// named after the attack animation, or 0 for an unknown name.
			float dist;
			if(mAtkAnimDistanceDic.TryGetValue(atkAnim,out dist))
			{
				return dist;
			}

			return 0f;
		}

		public float hitDistance
		{
			get
			{
				return mHitDistance;
			}
		}

		//examples of anim  ["Attack001","Attack001Event01"]
		public AtkTimeEvent[] GetAtkAnimTimeEventArr(string anim)
		{
			AtkTimeEvent[] arr;
			// Returns the array for the animation, sorted if InitOnRes ran, or null when the
			// animation has no attack events.
			if(mAtkAnimTimeEventDict.TryGetValue(anim,out arr))
			{
				return arr;
			}
			return null;
		}

		public bool IsVisible()
		{
			// activeInHierarchy is false whenever a parent is inactive, even if the actor itself
			// is active.
			return mCachedGameobj.activeInHierarchy;
		}

		public void SetVisible(bool visible)
		{
			// Compares with activeSelf, the actor's own flag, so SetActive is only called when
			// that flag actually changes.
			if(mCachedGameobj.activeSelf != visible)
			{
				mCachedGameobj.SetActive(visible);
			}
		}

		/// <summary>
		/// 渐变至destAlpha，在timeSpan(s)之内完成
		/// </summary>
		public void ChangeAlpha(float destAlpha,float timeSpan,ChangeAlphaFinishDelegate del,object userData)
		{
			//如果前一次changealpha还没结束，赶紧完成之前那次
			if(mIsChangingAlpha)
			{
				mIsChangingAlpha = false;
				foreach(Renderer renderer in mRendererThatHasTransparentList)
				{
					renderer.material.SetFloat("_Transparent",mDestAlpha);
				}

				//只有角色才给阴影赋值
				if(false == isProp)
				{
					mShadowRenderer.material.SetFloat("_Transparent",mDestAlpha);
				}

				mStartAlpha = mDestAlpha;

				if(mChangeAlphaFinishDel != null)
				{
					mChangeAlphaFinishDel(this,mChangeAlphaEventUserData);
				}
			}
			
			// Spans below 0.0001 s, including negative ones, are applied at once and call del
			// before this method returns; no fade is recorded, so DoUpdate will not call del
			// again.
			if(timeSpan < 0.0001f){

				foreach(Renderer renderer in mRendererThatHasTransparentList)
				{
					renderer.material.SetFloat("_Transparent",destAlpha);
				}

				//只有角色才给阴影赋值
				if(false == isProp)
				{
					mShadowRenderer.material.SetFloat("_Transparent",destAlpha);
				}

				mStartAlpha = destAlpha;

				if(del != null)
				{
					del(this,userData);
				}
			}
			else
			{
				// Recorded for DoUpdate, which starts from mStartAlpha. Fading 1 to 0 over 2 s
				// shows 0.75 after 0.5 s.
				mIsChangingAlpha = true;
				mDestAlpha = destAlpha;
				mChangeAlphaTimeSpan = timeSpan;
				mChangeAlphaStartTime = Time.time;

				mChangeAlphaFinishDel = del;
				mChangeAlphaEventUserData = userData;
			}
		}

		#region 位移相关
		/// <summary>
		/// 移动到某位置,先进行转向。
		/// 你的重千万不要在这次调用正在执行时再次调用此方法！
		/// 如果不满足上面要求，会有出乎意料的效果，比如此方法第二次调用时，前一次动作并不会立即停止
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="actorMoveMode"></param>
		/// <param name="changeDirBeforeMove">是否首先要转向移动的方向</param>
		/// <param name="useMoveSpeed">速度模式下，要使用什么速度，有两种选择：
		/// ①true：使用Actor移动的速率，这时传入参数moveSpeedOrMoveTime是真正的速度。
		/// ②false：指定的速率。这时传入参数moveSpeedOrMoveTime表示时间，这时候要运动的位移除以时间是moveSpeedOrMoveTime就是指定的速率。</param>
		/// <param name="moveSpeedOrMoveTime"></param>
		/// <param name="rotateFinishDel"></param>
		/// <param name="moveFinishDel"></param>
		/// <param name="userData"></param>
		public void MoveToPos(Vector3 pos,ActorMoveMode actorMoveMode,bool changeDirBeforeMove,bool useMoveSpeed,float moveSpeedOrMoveTime,ActorRotateFinishBoforeMoveDelegate rotateFinishDel,ActorMoveFinishDelegate moveFinishDel,object userData)
		{
			// Throws if a timed move is still running. With a turn first and a mode other than
			// Instant, the move starts only when the turn ends, through
			// onChangeLookDirUsedForMove; on every other path rotateFinishDel is called first and
			// the move starts before this method returns.
			if(BattleHudSys.BattleDebugSign)
			{
				Debug.Log("移动到 " + (pos - cachedTransform.position));
			}
			if(mIsActorMoving)
			{
				throw new UnityException("wrong!");
			}

			if(changeDirBeforeMove)
			{
				if(actorMoveMode == ActorMoveMode.Instant)
				{
					if(rotateFinishDel != null)
					{
						rotateFinishDel(this,userData);
					}
					ExecuteMoveToPos(pos,actorMoveMode,useMoveSpeed,moveSpeedOrMoveTime,moveFinishDel,userData);
				}
				else
				{
					// The target must differ from the current position, because
					// ChangeLookDirection needs a direction of non-zero length.
					Vector3 moveDir = pos - cachedTransform.position;
					moveDir.Normalize();

					// The move arguments are packed into an object array in a fixed order that
					// onChangeLookDirUsedForMove reads back by index, so the two must change
					// together.
					object[] userData_2 = new object[6];
					userData_2[0] = pos;
					userData_2[1] = actorMoveMode;
					userData_2[2] = useMoveSpeed;
					userData_2[3] = moveSpeedOrMoveTime;
					userData_2[4] = userData;
					userData_2[5] = moveFinishDel;
					mActorRotateFinishBeforeMoveEvent = rotateFinishDel;

					// The turn is not instant and uses the actor's rotateSpeed, since
					// useSpecifiedSpeed is false and the speed argument is ignored.
					ChangeLookDirection(moveDir,false,false,0f,onChangeLookDirUsedForMove,userData_2);
				}
			}
			else
			{
				if(rotateFinishDel != null)
				{
					rotateFinishDel(this,userData);
				}
				ExecuteMoveToPos(pos,actorMoveMode,useMoveSpeed,moveSpeedOrMoveTime,moveFinishDel,userData);
			}
		}

		/// <summary>
		/// Cancels the turn and the move without calling either finish delegate. The actor snaps to
		/// the move target; if the turn was the one that comes before a move, that move never
		/// starts.
		/// </summary>
		public void StopMoving()
		{
			if(BattleHudSys.BattleDebugSign)
			{
				Debug.Log("停止移动 ");
			}
			if(mIsRotating)
			{
				StopChangingLookDirction();
			}

			if(mIsActorMoving)
			{
				mIsActorMoving = false;
				cachedTransform.position = mActorMoveDestPos;
				mActorMoveFinishEvent = null;

				mActorMoveMode = ActorMoveMode.NONE;
				mActorMoveUserData = null;
			}
		}

		//注意，这个方法作用域不能放在public上，因为委托是在DoUpdate方法之内执行的。
		private void onChangeLookDirUsedForMove(BattleActor actor,object userData)
		{
			// Runs from DoUpdate, or from ChangeLookDirection when a newer turn completes this one
			// early. It unpacks the array built in MoveToPos, fires the stored rotate delegate and
			// then starts the move.
			object[] userData_2 = (object[])userData;

			Vector3 pos = (Vector3)userData_2[0];
			// The boxed enum is unboxed through its underlying int, which the runtime accepts for
			// enums.
			ActorMoveMode actorMoveMode = (ActorMoveMode)((int)userData_2[1]);
			bool useMoveSpeed = (bool)userData_2[2];
			float moveSpeedOrMoveTime = (float)userData_2[3];
			object userData_ = userData_2[4];
			ActorMoveFinishDelegate moveFinishDel = userData_2[5] as ActorMoveFinishDelegate;

			if(mActorRotateFinishBeforeMoveEvent != null)
			{
				mActorRotateFinishBeforeMoveEvent(this,userData_);
			}

			ExecuteMoveToPos(pos,actorMoveMode,useMoveSpeed,moveSpeedOrMoveTime,moveFinishDel,userData_);
		}

		/// <summary>
		/// A move still in progress is completed first and its delegate fired. Instant moves set
		/// the position and call del at once. Any other mode is recorded as Fast, so DoUpdate
		/// interpolates it.
		/// </summary>
		private void ExecuteMoveToPos(Vector3 pos,ActorMoveMode actorMoveMode,bool useMoveSpeed,float moveSpeedOrMoveTime,ActorMoveFinishDelegate del,object userData)
		{
			if(mIsActorMoving)
			{
				mIsActorMoving = false;
				cachedTransform.position = mActorMoveDestPos;
				
				if(mActorMoveFinishEvent != null)
				{
					mActorMoveFinishEvent(this,mActorMoveMode,mActorMoveUserData);
				}
			}
			
			if(actorMoveMode == ActorMoveMode.Instant)
			{
				mIsActorMoving = false;
				cachedTransform.position = pos;

				if(del != null)
				{
					del(this,ActorMoveMode.Instant,userData);
				}
			}
			else
			{
				mActorMoveStartTime = Time.time;
				mActorMoveStartPos = cachedTransform.position;
				mActorMoveDestPos = pos;
				mActorMoveTranslate = mActorMoveDestPos - mActorMoveStartPos;
				mActorMoveMode = ActorMoveMode.Fast;
				
				// With speed, the span is distance over speed: 6 units at speed 3 take 2 s.
				// Otherwise the argument is the span itself.
				if(useMoveSpeed){
					mActorMoveTimeSpan = mActorMoveTranslate.magnitude / moveSpeedOrMoveTime;
				}else{
					mActorMoveTimeSpan = moveSpeedOrMoveTime;
				}
				
				// Spans under 0.001 s, such as a zero-length move, finish at once and call del
				// with Fast before returning.
				if(mActorMoveTimeSpan < 0.001f){
					mIsActorMoving = false;
					mActorMoveFinishEvent = null;
					
					mActorMoveUserData = null;

					cachedTransform.position = pos;
					if(del != null){
						del(this,ActorMoveMode.Fast,userData);
					}
				}
				else{
					mIsActorMoving = true;
					mActorMoveFinishEvent = del;
					mActorMoveUserData = userData;
				}
			}
		}
		#endregion

		/// <summary>
		/// 转向行为。注意lookDir的值的长度一定要大于0
		/// </summary>
		/// <param name="lookDir"></param>
		/// <param name="isInstant"></param>
		/// <param name="useSpecifiedSpeed">如果isInstant为false，在不瞬时转向的情况下，如果要使用指定的转向速度，设为true，如果使用ActorRotateSpeed的速度，设为false</param>
		/// <param name="speed"></param>
		/// <param name="del"></param>
		/// <param name="userData"></param>
		public void ChangeLookDirection(Vector3 lookDir,bool isInstant,bool useSpecifiedSpeed,float speed,ChangeLookDirFinishDelegate del,object userData)
		{
			// An unfinished turn is completed at its target first and its delegate fired with the
			// user data it was started with.
			if(mIsRotating)
			{
				mIsRotating = false;
				cachedTransform.rotation = mDestRotation;
				
				if(mChangeLookDirFinishDel != null)
				{
					mChangeLookDirFinishDel(this,mRotateFinishEventUserData);
				}
			}
			
			// Stored before the instant branch, but since mIsRotating stays false there, DoUpdate
			// never calls it again.
			mChangeLookDirFinishDel = del;
			
			if(isInstant)
			{
				mCachedTrans.rotation = Quaternion.LookRotation(lookDir);
				
				if(mChangeLookDirFinishDel != null)
				{
					mChangeLookDirFinishDel(this,userData);
				}
			}
			else
			{
				mIsRotating = true;
				
				mStartRotation = mCachedTrans.rotation;
				mDestRotation = Quaternion.LookRotation(lookDir,Vector3.up);
				
				float realRotateSpeed;
				if(useSpecifiedSpeed)
				{
					realRotateSpeed = speed;
				}
				else{
					realRotateSpeed = rotateSpeed;
				}
				// Quaternion.Angle gives degrees, so the speed is in degrees per second: a 90
				// degree turn at 180 takes 0.5 s. A zero angle gives a zero span, and the turn
				// completes on the next DoUpdate because the factor there is not below 1.
				mRotateTimeSpan = Quaternion.Angle(mStartRotation,mDestRotation) / realRotateSpeed;
				mRotateStartTime = Time.time;

				mRotateFinishEventUserData = userData;
			}
		}

		/// <summary>
		/// Snaps to the last target rotation and drops the delegate and user data without calling
		/// the delegate.
		/// </summary>
		public void StopChangingLookDirction()
		{
			mIsRotating = false;
			cachedTransform.rotation = mDestRotation;
			mChangeLookDirFinishDel = null;

			mRotateFinishEventUserData = null;
		}

		/// <summary>
		/// 转向到当前朝向+angle，angle的单位为弧度,逆时针方向为正值（从上往下看）。
		/// 必须为同一模型实例分别构建三个委托。在上一处转身没有完成之前就执行另一处转身，如果此时no3用的是构建no1时的委托，就会产生bug，。
		/// </summary>
		/// <param name="angle"></param>
		/// <param name="isInstant"></param>
		/// <param name="useSpecifiedSpeed"></param>
		/// <param name="speed"></param>
		/// <param name="del"></param>
		/// <param name="userData"></param>
		public void ChangeLookDirection(float angle,bool isInstant,bool useSpecifiedSpeed,float speed,ChangeLookDirFinishDelegate del,object userData)
		{
			//如果当前正在转身，那么要把当前转身进行到底，因为本程序中存在一些机制来打转身乱朝向，会让美术直接截回去，比如PuppetManager.CalcActorFinalPosAndOrientation方法。

			if(mIsRotating)
			{
				mIsRotating = false;
				cachedTransform.rotation = mDestRotation;
				
				if(mChangeLookDirFinishDel != null)
				{
					mChangeLookDirFinishDel(this,mRotateFinishEventUserData);
				}
			}
			
			#region 求出当前朝向的向量表达式
			Quaternion curRotation = mCachedTrans.rotation;
			
			//先设为初始状态
			mCachedTrans.rotation = Util.indentityQuaternion;
			//选择y旋转角度为正表示逆时针
			mCachedTrans.Rotate(Util.upVec3,angle,Space.World);
			Vector3 newDir = mCachedTrans.forward;
			
			//还原成当前状态
			mCachedTrans.rotation = curRotation;
			#endregion
			
			ChangeLookDirection(newDir,isInstant,useSpecifiedSpeed,speed,del,userData);
		}

		/// <summary>
		/// 设置Actor位置，这是个瞬移操作
		/// </summary>
		/// <param name="pos"></param>
		public void SetPos(Vector3 pos)
		{
			// Does not cancel a timed move; if one is running, its next DoUpdate overwrites this
			// position.
			mCachedTrans.position = pos;
		}

		public Vector3 GetPosition()
		{
			return mCachedTrans.position;
		}

		/// <summary>
		/// 播放声音，包括随机播放两段时间的声音，第一段时间播完后，才允许第二声音的加入。
		/// </summary>
		/// <param name="soundId"></param>
		/// <param name="delay"></param>
		private void PlaySound(int soundId,float delay)
		{
			// Hands the sound id to the AudioSourceInfo added in Init, which was set up with 4 and
			// the model sound type.
			mAudioSourceInfo.Play(soundId,delay);
		}

		private void PlayAnimSound(string anim)
		{
			int soundGrpId;
			if(mAnimAndSoundGrpIdDic.TryGetValue(anim,out soundGrpId))
			{
				SoundGroup sg = DBStore.instance.getSoundGroup(soundGrpId);
				if( sg != null)
				{
	                // Weighted pick: r falls in [0, 100000) and the group's weights are summed
	                // until r is below the total. With weights 30000 and 50000, r = 45000 picks
	                // the second sound and r = 90000 picks none, so nothing plays.
	                int r = Util.rand.Next(0, 100000);
	                int pick = -1;
	                int num = 0;
	                for (int i = 0; i < sg.Probablity.Count; i++)
	                {
	                    num += sg.Probablity[i];
	                    if (r < num)
	                    {
	                        pick = i;
	                        break;
	                    }
					}
	                if (pick != -1)
	                {
	                    PlaySound(sg.SoundList[pick], sg.ActionList);
	                }
				}
			}
		}

		/// <summary>
		/// Timer callback scheduled in DoAnimPostWork. It does nothing unless the flag is still
		/// set, so StopPlayAnim, Stop or a newer animation that cleared the flag make a late call
		/// harmless.
		/// </summary>
		private void onAnimFinish(object userData)
		{
			if(mWillTriggerAnimFinishEventLater)
			{
				mWillTriggerAnimFinishEventLater = false;

				// An animation that cannot be interrupted is stopped if still playing and the lock
				// is released, so the finish handler can start any animation.
				if(false == mCanBeInterrupted)
				{
					if(false == string.IsNullOrEmpty(mAnimName)){
						if(mCachedAnimOnMeshNode.IsPlaying(mAnimName))
						{
							mCachedAnimOnMeshNode.Stop(mAnimName);
						}
					}
					mCanBeInterrupted = true;
				}
				
				string anim = mAnimName;
				object animEventUserData = mAnimEventUserData;
				
				//先把这两个信息置回默认状态，因为当前动作回调之后，可能会立即播放下一动作，然后会让mAnimName重新赋值，
				//而且有可能会把正赋值的信息有重新置回默认状态。所以我们现将默认状态存储，然后进行回调，最后，把存储的默认状态信息一次赋值给这两个变量
				mAnimName = string.Empty;
				mAnimEventUserData = null;
				
				if(actorAnimFinishEvent != null)
				{
					actorAnimFinishEvent(this,anim,animEventUserData);
				}
			}
		}

		/// <summary>
		/// The start event fires from DoAnimPostWork, and also from the early returns of PlayAnim
		/// and DoAnimAdd, where the finish event follows right away so callers waiting for it do
		/// not hang.
		/// </summary>
		public delegate void ActorAnimStartEventDelegate(BattleActor actor,string anim,object userData);
		public event ActorAnimStartEventDelegate actorAnimStartEvent;

		public delegate void ActorAnimFinishEventDelegate(BattleActor actor,string anim,object userData);
		public event ActorAnimFinishEventDelegate actorAnimFinishEvent;

		public delegate void ActorMoveFinishDelegate(BattleActor actor,ActorMoveMode actorMoveMode,object userData);
		public delegate void ActorRotateFinishBoforeMoveDelegate(BattleActor actor,object userData);
		public delegate void ChangeAlphaFinishDelegate(BattleActor actor,object userData);
		public delegate void ChangeLookDirFinishDelegate(BattleActor actor,object userData);
		public delegate void JumpFinishDelegate();
		
		/// <summary>
		/// Shared tail of PlayAnim and DoAnimAdd: plays the sound, cancels any pending finish
		/// delay, fires the start event and then arranges the finish event. Callers check the clip
		/// exists beforehand; here a missing clip throws.
		/// </summary>
		private void DoAnimPostWork(string anim,object userData)
		{
			PlayAnimSound(anim);

			if(mWillTriggerAnimFinishEventLater)
			{
				Timer.Instance.StopDelay(mWaitingAnimFinishDelayId,true);
				mWillTriggerAnimFinishEventLater = false;
			}

			if(actorAnimStartEvent != null)
			{
				actorAnimStartEvent(this,anim,userData);
			}

			AnimationClip animClip = mCachedAnimOnMeshNode.GetClip(anim);
			if(null == animClip)
			{
				throw new UnityException(string.Format("null == animState, anim = {0}",anim));
			}

			// Clips that do not loop raise the finish event after the longer of the actor and
			// mount clips: 1.2 s against 1.5 s waits 1.5 s. Loop and PingPong clips never end, so
			// their finish event fires right away.
			if(animClip.wrapMode != WrapMode.Loop &&
			   animClip.wrapMode != WrapMode.PingPong)
			{
				mWillTriggerAnimFinishEventLater = true;
				
				float animLength = animClip.length;
				if(null != mMountAnimation)
				{
					AnimationClip mountAnimClip = mMountAnimation.GetClip(anim);
					if(null != mountAnimClip)
					{
						float mountAnimLength = mountAnimClip.length;
						if(animLength < mountAnimLength)
						{
							animLength = mountAnimLength;
						}
					}
				}

				mAnimName = anim;
				mAnimEventUserData = userData;

				mWaitingAnimFinishDelayId = Timer.Instance.StartDelay(animLength,true,onAnimFinish,null);
			}
			else
			{
				mAnimName = anim;
				mWillTriggerAnimFinishEventLater = false;

				if(actorAnimFinishEvent != null)
				{
					actorAnimFinishEvent(this,anim,userData);
				}
			}
		}

		/// <summary>
		/// Switches tracing for every follow point bound to the animation; a name with no bindings,
		/// including the empty string, does nothing.
		/// </summary>
		private void SetFollowPosTraceActive(string followPosBindAnim,bool active)
		{
			List<FollowPos> list;
			if(mAnimFollowPosListDic.TryGetValue(followPosBindAnim,out list))
			{
				foreach(FollowPos fp in list){
					fp.SetTraceActive(active);
				}
			}
		}

		/// <summary>
		/// 判断一个动作是否存在
		/// </summary>
		/// <param name="anim"></param>
		public bool IsAnimExist(string anim)
		{
			AnimationClip aclip = mCachedAnimOnMeshNode.GetClip(anim);
			if(null == aclip){
				return false;
			}
			return true;
		}

		public void StopPlayAnim()
		{
			// Clearing the flag alone already makes a late onAnimFinish do nothing; the delay is
			// cancelled as well.
			mCanBeInterrupted = true;
			if(mWillTriggerAnimFinishEventLater)
			{
				mWillTriggerAnimFinishEventLater = false;
				Timer.Instance.StopDelay(mWaitingAnimFinishDelayId,false);
			}
		}

		/// <summary>
		/// Plays without events or finish delay, unlike PlayAnim. It is ignored while an animation
		/// that cannot be interrupted still plays, and when the clip is missing. animAfterFinish is
		/// queued with a 0.1 s cross-fade after the others finish, on the mount too when the mount
		/// has the clip.
		/// </summary>
		public void DirectPlayAnim(string anim,bool canBeInterrupted,string animAfterFinish = "")
		{
			if(false == mCanBeInterrupted)
			{
				if(false == string.IsNullOrEmpty(mAnimName))
				{
					if(mCachedAnimOnMeshNode.IsPlaying(mAnimName))
					{
						return;
					}
				}
			}
			if(null == mCachedAnimOnMeshNode.GetClip(anim))
			{
				return;
			}
			
			SetFollowPosTraceActive(mAnimName,false);
			SetFollowPosTraceActive(anim,true);
			
			mCachedAnimOnMeshNode.Play(anim);
			if(false == string.IsNullOrEmpty(animAfterFinish))
			{
				mCachedAnimOnMeshNode.CrossFadeQueued(animAfterFinish,0.1f,QueueMode.CompleteOthers);
			}
			
			mAnimName = anim;
			mCanBeInterrupted = canBeInterrupted;

			if(null != mMountAnimation)
			{
				AnimationClip mountAnimClip = mMountAnimation.GetClip(anim);
				if(null != mountAnimClip)
				{
					mMountAnimation.Play(anim);
					if(false == string.IsNullOrEmpty(animAfterFinish)){
						mMountAnimation.CrossFadeQueued(animAfterFinish,0.1f,QueueMode.CompleteOthers);
					}
				}
			}

			PlayAnimSound(anim);
		}

		/// <summary>
		/// 直接播放某动作，不是队列的形式，不受时间轴控制。
		/// </summary>
		/// <param name="anim"></param>
		/// <param name="fadeLength"></param>
		/// <param name="canBeInterrupted"></param>
		/// <param name="animAfterFinish"></param>
		public void DirectCrossFadeAnim(string anim,float fadeLength,bool canBeInterrupted,string animAfterFinish = "")
		{
			if(false == mCanBeInterrupted)
			{
				if(false == string.IsNullOrEmpty(mAnimName))
				{
					if(mCachedAnimOnMeshNode.IsPlaying(mAnimName))
					{
						return;
					}
				}
			}
			if(null == mCachedAnimOnMeshNode.GetClip(anim))
			{
				return;
			}

			SetFollowPosTraceActive(mAnimName,false);
			SetFollowPosTraceActive(anim,true);

			mCachedAnimOnMeshNode.CrossFade(anim,fadeLength);
			if(false == string.IsNullOrEmpty(animAfterFinish))
			{
				mCachedAnimOnMeshNode.CrossFadeQueued(animAfterFinish,0.1f,QueueMode.CompleteOthers);
			}

			mAnimName = anim;
			mCanBeInterrupted = canBeInterrupted;

			if(null != mMountAnimation)
			{
				AnimationClip mountAnimClip = mMountAnimation.GetClip(anim);
				if(null != mountAnimClip)
				{
					mMountAnimation.CrossFade(anim,fadeLength);
					if(false == string.IsNullOrEmpty(animAfterFinish)){
						mMountAnimation.CrossFadeQueued(animAfterFinish,0.1f,QueueMode.CompleteOthers);
					}
				}
			}

			PlayAnimSound(anim);
		}

		/// <summary>
		/// 播放动作，播放后会立即停下
		/// </summary>
		/// <param name="anim"></param>
		/// <param name="canBeInterrupted"></param>
		/// <param name="userData"></param>
		public void PlayAnim(string anim,bool canBeInterrupted,object userData)
		{
			// While a locked animation is playing, the request is not played but still reports
			// start and finish at once. A request for "Idle" in that state is logged as a warning.
			if(false == mCanBeInterrupted)
			{
				if(anim.CompareTo("Idle") == 0)
				{
					Debug.LogWarning("Wrong!");
				}

				if(false == string.IsNullOrEmpty(mAnimName))
				{
					if(mCachedAnimOnMeshNode.IsPlaying(mAnimName))
					{
						if(actorAnimStartEvent != null)
						{
							actorAnimStartEvent(this,anim,userData);
						}

						if(actorAnimFinishEvent != null)
						{
							actorAnimFinishEvent(this,anim,userData);
						}

						return;
					}
				}
			}
			// A missing clip also reports start and finish at once, so a caller waiting for the
			// finish continues.
			if(null == mCachedAnimOnMeshNode.GetClip(anim))
			{
				if(actorAnimStartEvent != null)
				{
					actorAnimStartEvent(this,anim,userData);
				}
				
				if(actorAnimFinishEvent != null)
				{
					actorAnimFinishEvent(this,anim,userData);
				}

				return;
			}

			SetFollowPosTraceActive(mAnimName,false);
			SetFollowPosTraceActive(anim,true);

			// Stopping every state first makes this a hard cut with no blend; the mount is cut the
			// same way only if it has the same clip.
			mCachedAnimOnMeshNode.Stop();
			mCachedAnimOnMeshNode.Play(anim);
			
			if(null != mMountAnimation)
			{
				AnimationClip mountAnimClip = mMountAnimation.GetClip(anim);
				if(null != mountAnimClip)
				{
					mMountAnimation.Stop();
					mMountAnimation.Play(anim);
				}
			}

			mCanBeInterrupted = canBeInterrupted;
			DoAnimPostWork(anim,userData);
		}

		/// <summary>
		/// 播放动作，采用渐变形式，播放后会立即停下
		/// </summary>
		/// <param name="anim"></param>
		/// <param name="fadeLength"></param>
		/// <param name="canBeInterrupted"></param>
		/// <param name="userData"></param>
		public void CrossAnim(string anim,float fadeLength,bool canBeInterrupted,object userData)
		{
			// Runs only for an actor under the "BattleSelf" parent when the camera skill is not of
			// type 2, this animation is its attack action, the foot node exists and camera
			// movement is enabled. The actor must have a parent, since its name is read here.
			if(transform.parent.gameObject.name == "BattleSelf" && DBStore.instance.SkillDic().ContainsKey((int)BattleCameraWay.CameraSkillId) && DBStore.instance.getSkill((int)BattleCameraWay.CameraSkillId).SkillType != 2 && anim == DBStore.instance.getSkill((int)BattleCameraWay.CameraSkillId).AttackAction && PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "EntRoot/KEY_FootBottom") != null && BattleCameraWay.CameraMoveSign)//如果清除回调的话判定释放大招，那么清除镜头回调
			{
				// A copy of the foot node is placed at the "BattleRotate" object's pose and handed
				// to the camera move, then destroyed before this method returns.
				Transform a = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "EntRoot/KEY_FootBottom");
				GameObject go = UnityEngine.Object.Instantiate(a.gameObject) as GameObject;
				go.transform.parent = a.transform;

				float moveTime;
				
				// Both branches use the same 0.2 s move and the same BattleRotate pose; they
				// differ only in the debug message, chosen by whether the skill's MovePlace is
				// non-zero.
				if(DBStore.instance.getSkill((int)BattleCameraWay.CameraSkillId).MovePlace != 0)
				{
					moveTime = 0.2f;
					if (BattleHudSys.BattleDebugSign)
					{
						Debug.Log("触发移动击杀镜头");
					}
					GameObject battleRotate = GameObject.Find("BattleRotate");
					if(battleRotate != null)
					{	
						go.transform.position = battleRotate.transform.position;
						go.transform.eulerAngles = battleRotate.transform.eulerAngles;
						BattleCameraWay.StarCameraMove(go.transform.position,go.transform.eulerAngles,go.gameObject,moveTime);//击杀镜头
					}
					else if (BattleHudSys.BattleDebugSign)
					{
						Debug.Log("该场景未配置击杀镜头");
					}
				}
				else
				{
					moveTime = 0.2f;
					if (BattleHudSys.BattleDebugSign)
					{
						Debug.Log("触发原地击杀镜头");
					}
					GameObject battleRotate = GameObject.Find("BattleRotate");
					if(battleRotate != null)
					{
						go.transform.position = battleRotate.transform.position;
						go.transform.eulerAngles = battleRotate.transform.eulerAngles;
						BattleCameraWay.StarCameraMove(go.transform.position,go.transform.eulerAngles,go.gameObject,moveTime);//击杀镜头
					}
					else if (BattleHudSys.BattleDebugSign)
					{
						Debug.Log("该场景未配置击杀镜头");
					}
				}

				UnityEngine.Object.DestroyImmediate(go);
			}

			if(BattleHudSys.BattleDebugSign)
			{
				Debug.Log("播放动作 anim = " + anim);
			}


			//大招秒杀文字普通技能状态攻击补丁		
			if(BattleAtk.ReleaseLittleWrathText != null && anim == BattleAtk.ReleaseLittleWrathText.AttackAction && BattleAtk.ReleaseLittleWrath)//大招秒杀文字普通技能状态攻击补丁
			{
				// One-shot flag cleared here, so the effect shows once per release. The effect is
				// cloned from the grandparent's "Tx_Skill_Ready_Fx" node, placed on the actor and
				// destroyed after 2 s.
				BattleAtk.ReleaseLittleWrath = false;
				Transform tx = PublicFunction.GetComponentByLocalPath<Transform>(base.transform.parent.parent.gameObject, "Tx_Skill_Ready_Fx");
				if(tx != null)
				{
					if(InterCmdCtrl.sInstance.mBattleHudSys!=null)
					{
						InterCmdCtrl.sInstance.mBattleHudSys.SetSmallAngerPic(BattleAtk.ReleaseLittleWrathLeft, Game.GetLanguageByKey(BattleAtk.ReleaseLittleWrathText.NameID));
					}
					GameObject go = UnityEngine.Object.Instantiate(tx.gameObject) as GameObject;
					go.transform.parent = this.transform;
					go.transform.localScale = tx.transform.localScale;
					go.transform.localPosition = Vector3.zero;
					go.gameObject.SetActive(true);
					UnityEngine.Object.Destroy(go.gameObject, 2);
				}
				else
				{
					Debug.LogWarning("Tx_Skill_Ready_Fx == null");
				}
			}
			// The actual cross-fade, events and finish timing happen in DoAnimAdd.
			DoAnimAdd(anim, fadeLength, canBeInterrupted, userData);
		}
        /// <summary>
        /// Serializable inspector data pairing an animation name with its attack time events; Init
        /// copies the pairs into mAtkAnimTimeEventDict.
        /// </summary>
        [System.Serializable]
        public class AnimTimeEvent
        {
            public string anim;
            public AtkTimeEvent[] atkTimeEventArr;
            public AnimTimeEvent()
            {

            }

            /// <summary>
            /// Puts each event in the slot given by the number at character 6 of its id: one digit
            /// for 7-character ids, two for 8-character ids. An id of length 8 ending in "12" lands
            /// in slot 11. Numbers must run from 1 to the array length: 0 or a number above the
            /// length throws, and a repeated number overwrites an earlier event and leaves a null
            /// slot. Other lengths or non-numeric text throw.
            /// </summary>
            public void Sort()
            {
                int eventIndex;
                int totalCnt = atkTimeEventArr.Length;
                if (totalCnt == 0)
                {
                    throw new UnityException("wrong!");
                }

                AtkTimeEvent[] sortedArr = new AtkTimeEvent[totalCnt];
                for (int i = 0; i < totalCnt; ++i)
                {
                    string indexStr;
                    if (atkTimeEventArr[i].eventId.Length == 7)
                    {
                        indexStr = atkTimeEventArr[i].eventId.Substring(6, 1);
                    }
                    else if (atkTimeEventArr[i].eventId.Length == 8)
                    {
                        indexStr = atkTimeEventArr[i].eventId.Substring(6, 2);
                    }
                    else
                    {
                        throw new UnityException(string.Format("Sort Error, anim = {0},eventId = {1}", anim, atkTimeEventArr[i].eventId));
                    }

                    if (int.TryParse(indexStr, out eventIndex))
                    {
                        sortedArr[eventIndex - 1] = atkTimeEventArr[i];
                    }
                    else
                    {
                        throw new UnityException("wrong! " + atkTimeEventArr[i].eventId);
                    }
                }

                atkTimeEventArr = sortedArr;
            }
        }
		/// <summary>
		/// A missing clip counts as length 0.
		/// </summary>
		private float GetAnimClipLength(AnimationClip animClip)
		{
			if(null == animClip)
			{
				return 0f;
			}
			
			return animClip.length;
		}

		/// <summary>
		/// The longer of the actor and mount clips, a missing clip counting as 0: actor 1.2 s and
		/// mount 1.5 s give 1.5 s.
		/// </summary>
		public float GetAnimLength(string anim)
		{
			if(null == mMountAnimation)
			{
				return GetAnimClipLength(mCachedAnimOnMeshNode.GetClip(anim));
			}
			else
			{
				AnimationClip animClip = mMountAnimation.GetClip(anim);
				if(null == animClip)
				{
					return GetAnimClipLength(mCachedAnimOnMeshNode.GetClip(anim));
				}
				else
				{
					float minLength = GetAnimClipLength(mCachedAnimOnMeshNode.GetClip(anim));
					float mountMinLength = animClip.length;

					if(minLength > mountMinLength)
					{
						return minLength;
					}
					else
					{
						return mountMinLength;
					}
				}
			}
		}

		public WrapMode GetAnimWrapMode(string anim)
		{
			// Throws if the actor's Animation has no state of that name.
			AnimationState animState = mCachedAnimOnMeshNode[anim];
			if(animState != null)
			{
				return animState.wrapMode;
			}
			else
			{
				throw new UnityException(string.Format("anim {0} not found! ModelName = {1}",anim,name));
			}
		}

		/// <summary>
		/// Cancels everything without calling any delegate: move and turn snap to their targets, a
		/// jump drops back to its start, Idle plays, and a running fade resets to 1 rather than its
		/// target. Only the finish flag is cleared, so a pending onAnimFinish call later does
		/// nothing.
		/// </summary>
		public void Stop()
		{
			if(mIsActorMoving)
			{
				mIsActorMoving = false;
				cachedTransform.position = mActorMoveDestPos;
			}

			if(mIsRotating)
			{
				mIsRotating = false;
				cachedTransform.rotation = mDestRotation;
			}
			
			if(mWillTriggerAnimFinishEventLater)
			{
				mWillTriggerAnimFinishEventLater = false;
			}
			
			mCachedAnimOnMeshNode.Play("Idle");
			
			if(mIsChangingAlpha)
			{
				mIsChangingAlpha = false;
				foreach(Renderer renderer in mRendererThatHasTransparentList)
				{
					renderer.material.SetFloat("_Transparent",1.0f);
				}

				//只有角色才给阴影赋值
				if(false == isProp)
				{
					mShadowRenderer.material.SetFloat("_Transparent",1.0f);
				}
				mStartAlpha = 1.0f;
			}
			
			if(mIsJumping)
			{
				mIsJumping = false;
				mCachedTrans.position = mJumpStartPos;
				MakeShadowOnTerrain();
            }
		}

		/// <summary>
		/// Called by the owner each frame; head turning stops once BattleGlobal.FightEnd is set.
		/// </summary>
		public void DoLateUpdate()
		{
            if (!BattleGlobal.FightEnd)
            {
                TurnHead();
            }
		}
        void UpData()
        {
        }

        /// <summary>
        /// The head bone is found lazily here. The direction to the shared target is flipped when
        /// the target's z is positive, and a result with z below float.Epsilon is replaced by a
        /// fixed vector whose x sign follows the x sign of that result.
        /// </summary>
        void LateUpdate()
        {
            if (IsLook)
            {
                if (mTurnHead == null)
                {
                    mTurnHead = Util.FindTransformByName(transform, "Bip001 Head");
                }
                if (FaceDirstatic == null)
                {
                    return;
                }
                faceDir = FaceDirstatic.position - transform.position;
                faceDir.Normalize();
                if (FaceDirstatic.transform.position.z > 0)
                {
                    faceDir = -faceDir;    
                }
                if (faceDir.z < float.Epsilon)
                {
                    if (faceDir.x > float.Epsilon)
                    {
                        faceDir = new Vector3(1, 0, 0.57735f);
                    }
                    else
                    {
                        faceDir = new Vector3(-1, 0, 0.57735f);    
                    }
                }
                TurnHeadlook(faceDir.normalized);
            }
        }

        #region FaceDir
        /// <summary>
        /// Direction used by TurnHead; while it is zero, TurnHead does nothing.
        /// </summary>
        Vector3 mFaceDir = Vector3.zero;
        public Vector3 FaceDir
        {
            get { return mFaceDir; }
            set { mFaceDir = value; }
        }
        #endregion
        public Vector3 selfvector = Vector3.zero;
        public float TurnSpeed = 0.02f;
        /// <summary>
        /// Name of the last animation started; onAnimFinish empties it, and pausing, resuming and
        /// the interruption checks read it.
        /// </summary>
        string mAnimName = "Idle";

        Dictionary<string, AtkTimeEvent[]> mAtkAnimTimeEventDict = new Dictionary<string, AtkTimeEvent[]>();
        Dictionary<string, float> mAtkAnimDistanceDic = new Dictionary<string, float>();
        Dictionary<string, Transform> mBoneDic = new Dictionary<string, Transform>();
        List<Renderer> mRendererThatHasTransparentList = new List<Renderer>();

        /// <summary>
        /// An all-zero quaternion marks VelocitLook as not yet captured; TurnHeadlook fills it with
        /// the head rotation on its first run.
        /// </summary>
        Quaternion VelocitLook = new Quaternion(0f, 0f, 0f, 0f);

        void Start()
        {
            // Overrides both the field initializer and any inspector value once the component
            // starts.
            TurnSpeed = 0.001f;
        }

        /// <summary>
        /// Only acts while "Idle" plays on the Animation found at "EntRoot/Mesh" or "Mesh". The
        /// blend weight Time.time*0.1 is clamped by Slerp, so the target turn is 50% at 5 s of game
        /// time and full from 10 s on. Each quaternion component is then eased toward the blended
        /// turn applied to the current head rotation with SmoothDamp.
        /// </summary>
        void TurnHead()
        {
            float verv1 = 0;
            float verv2 = 0;
            float verv3 = 0;
            float verv4 = 0;
            if (mTurnHead != null && FaceDir != Vector3.zero)
            {
                Animation mNMA = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "EntRoot/Mesh");
                if (mNMA == null)
                {
                    mNMA = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Mesh");
                }

                if (mNMA != null)
                {
                    Quaternion vel = Quaternion.Slerp(Quaternion.identity, Quaternion.LookRotation(FaceDir), Time.time * 0.1f);
                    if (mTurnHead.rotation != vel * mTurnHead.rotation && mNMA.IsPlaying("Idle"))
                    {
                        mTurnHead.rotation = new Quaternion(Mathf.SmoothDamp(mTurnHead.rotation.x, (vel * mTurnHead.rotation).x, ref verv1, TurnSpeed),
                                                        Mathf.SmoothDamp(mTurnHead.rotation.y, (vel * mTurnHead.rotation).y, ref verv2, TurnSpeed),
                                                            Mathf.SmoothDamp(mTurnHead.rotation.z, (vel * mTurnHead.rotation).z, ref verv3, TurnSpeed),
                                                            Mathf.SmoothDamp(mTurnHead.rotation.w, (vel * mTurnHead.rotation).w, ref verv4, TurnSpeed));
                    }
                }
            }
        }

        /// <summary>
        /// Same easing as TurnHead but toward the passed direction; it also records the resulting
        /// head rotation in VelocitLook.
        /// </summary>
        void TurnHeadlook(Vector3 faceDir)
        {
            float verv1 = 0;
            float verv2 = 0;
            float verv3 = 0;
            float verv4 = 0;
            if (mTurnHead != null && faceDir != Vector3.zero)
            {
                Animation mNMA = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "EntRoot/Mesh");
                if (mNMA == null)
                {
                    mNMA = PublicFunction.GetComponentByLocalPath<Animation>(gameObject, "Mesh");
                }
                if (mNMA != null)
                {
                    if (VelocitLook == new Quaternion(0f, 0f, 0f, 0f))
                    {
                        VelocitLook = mTurnHead.rotation;
                    }
                    Quaternion vel = Quaternion.Slerp(Quaternion.identity, Quaternion.LookRotation(faceDir), Time.time * 0.1f);
                    if (mTurnHead.rotation != vel * mTurnHead.rotation && mNMA.IsPlaying("Idle"))
                    {
                        mTurnHead.rotation = new Quaternion(Mathf.SmoothDamp(mTurnHead.rotation.x, (vel * mTurnHead.rotation).x, ref verv1, TurnSpeed),
                                                        Mathf.SmoothDamp(mTurnHead.rotation.y, (vel * mTurnHead.rotation).y, ref verv2, TurnSpeed),
                                                            Mathf.SmoothDamp(mTurnHead.rotation.z, (vel * mTurnHead.rotation).z, ref verv3, TurnSpeed),
                                                            Mathf.SmoothDamp(mTurnHead.rotation.w, (vel * mTurnHead.rotation).w, ref verv4, TurnSpeed));
                    }
                    VelocitLook = mTurnHead.rotation;
                }
            }
            else
            {
                if (mTurnHead == null)
                {
                    Debug.LogWarning("mTurnHead == null");
                }
                if (FaceDir == Vector3.zero)
                {
                    Debug.LogWarning("FaceDir == Vector3.zero");
                }
            }
        }

        /// <summary>
        /// Advances each active timed action by Time.time. Each one clears its flag and sets its
        /// final value before calling its delegate, so a handler may start a new action of the same
        /// kind.
        /// </summary>
        public void DoUpdate()
        {
            if (mIsActorMoving)
            {
                if (mActorMoveMode == ActorMoveMode.Fast)
                {
                    float elapsedTime = Time.time - mActorMoveStartTime;
                    // Linear move: 6 units over 2 s puts the actor at start + 0.25 * translate
                    // after 0.5 s.
                    float factor = elapsedTime / mActorMoveTimeSpan;

                    if (factor < 1f)
                    {
                        cachedTransform.position = mActorMoveStartPos + factor * mActorMoveTranslate;
                    }
                    else
                    {
                        mIsActorMoving = false;
                        cachedTransform.position = mActorMoveDestPos;

                        if (mActorMoveFinishEvent != null)
                        {
                            mActorMoveFinishEvent(this, mActorMoveMode, mActorMoveUserData);
                        }
                    }
                }
                else
                {
                    // Modes other than Fast do not interpolate; the actor jumps to the target once
                    // the span has passed.
                    float elapsedTime = Time.time - mActorMoveStartTime;

                    if (elapsedTime >= mActorMoveTimeSpan)
                    {
                        mIsActorMoving = false;
                        cachedTransform.position = mActorMoveDestPos;

                        if (mActorMoveFinishEvent != null)
                        {
                            mActorMoveFinishEvent(this, mActorMoveMode, mActorMoveUserData);
                        }
                    }
                }
            }

            if (mIsRotating)
            {
                float elapsedTime = Time.time - mRotateStartTime;
                // A zero span gives a factor that is infinite or NaN, which is not below 1, so the
                // turn completes at once.
                float factor = elapsedTime / mRotateTimeSpan;
                if (factor < 1f)
                {
                    cachedTransform.rotation = Quaternion.Lerp(mStartRotation, mDestRotation, factor);
                }
                else
                {
                    mIsRotating = false;
                    cachedTransform.rotation = mDestRotation;

                    if (mChangeLookDirFinishDel != null)
                    {
                        mChangeLookDirFinishDel(this, mRotateFinishEventUserData);
                    }
                }
            }

            if (mIsChangingAlpha)
            {
                float elapsedTime = Time.time - mChangeAlphaStartTime;
                float factor = elapsedTime / mChangeAlphaTimeSpan;
                if (factor < 1f)
                {
                    float alpha = factor * (mDestAlpha - mStartAlpha) + mStartAlpha;

                    foreach (Renderer renderer in mRendererThatHasTransparentList)
                    {
                        renderer.material.SetFloat("_Transparent", alpha);
                    }

                    //只有角色才给阴影赋值
                    if (false == isProp)
                    {
                        mShadowRenderer.material.SetFloat("_Transparent", alpha);
                    }
                }
                else
                {
                    mIsChangingAlpha = false;

                    foreach (Renderer renderer in mRendererThatHasTransparentList)
                    {
                        renderer.material.SetFloat("_Transparent", mDestAlpha);
                    }

                    //只有角色才给阴影赋值
                    if (false == isProp)
                    {
                        mShadowRenderer.material.SetFloat("_Transparent", mDestAlpha);
                    }

                    mStartAlpha = mDestAlpha;

                    if (mChangeAlphaFinishDel != null)
                    {
                        mChangeAlphaFinishDel(this, mChangeAlphaEventUserData);
                    }
                }
            }

            if (mIsJumping)
            {
                float curTime = Time.time;
                float passedTime = curTime - mJumpingStartTime;

                if (passedTime < mJumpingTime)
                {
                    // Height of the jump curve (v0 + a*t/2)*t with a = -80: v0 20 at t = 0.25 s
                    // gives (20 - 10) * 0.25 = 2.5 units. Under a parent named "BattleSelf" the
                    // height is not added and the actor stays at its start position.
                    float dy = (mJumpV0 + 0.5f * msJumpAcc * passedTime) * passedTime;
                    msTmpVec3 = mJumpStartPos;
                    if (transform.parent.name != "BattleSelf")
                    {
                        msTmpVec3.y += dy;
                    }
                    mCachedTrans.position = msTmpVec3;
                    MakeShadowOnTerrain();
                }
                else
                {
                    mIsJumping = false;
                    mCachedTrans.position = mJumpStartPos;
                    MakeShadowOnTerrain();

                    if (mJumpFinishDel != null)
                    {
                        mJumpFinishDel();
                    }
                }
            }
        }

		/// <summary>
		/// Completes every active timed action at its end value, calling the finish delegates only
		/// if callDelegate is true. Unlike Stop, it leaves the animation alone and sets the fade to
		/// its target instead of 1.
		/// </summary>
		public void StopAllWaitings(bool callDelegate)
		{
			if(mIsActorMoving)
			{
				mIsActorMoving = false;
				cachedTransform.position = mActorMoveDestPos;

				if(callDelegate && mActorMoveFinishEvent != null)
				{
					mActorMoveFinishEvent(this,mActorMoveMode,mActorMoveUserData);
				}
			}
			
			if(mIsRotating)
			{
				mIsRotating = false;
				cachedTransform.rotation = mDestRotation;

				if(callDelegate && mChangeLookDirFinishDel != null)
				{
					mChangeLookDirFinishDel(this,mRotateFinishEventUserData);
				}
			}
			
			if(mIsChangingAlpha)
			{
				mIsChangingAlpha = false;
				foreach(Renderer renderer in mRendererThatHasTransparentList)
				{
					renderer.material.SetFloat("_Transparent",mDestAlpha);
				}

				//只有角色才给阴影赋值
				if(false == isProp)
				{
					mShadowRenderer.material.SetFloat("_Transparent",mDestAlpha);
				}

				mStartAlpha = mDestAlpha;
				
				if(callDelegate && mChangeAlphaFinishDel != null)
				{
					mChangeAlphaFinishDel(this,mChangeAlphaEventUserData);
				}
			}
			
			if(mIsJumping)
			{
				mIsJumping = false;
				mCachedTrans.position = mJumpStartPos;
				MakeShadowOnTerrain();
				
				if(callDelegate && mJumpFinishDel != null)
				{
					mJumpFinishDel();
				}
			}
		}
		
		/// <summary>
		/// Keeps the shadow on the plane y = 0, leaving its x and z as they are, while the actor
		/// rises during a jump.
		/// </summary>
		private void MakeShadowOnTerrain()
		{
			if(mShadowTrans != null)
			{
				msTmpVec3 = mShadowTrans.position;
				msTmpVec3.y = 0f;
				mShadowTrans.position = msTmpVec3;
			}
		}
		
		private void InitFixedTransArr()
		{
			// Fixed size of 11; every FixedPosition value used by a FixedPositionFlag must be
			// below 11.
			int count = 11;
			mFixedPosTransTable = new Transform[count];
			for(int i = 0; i < count; ++i)
			{
				mFixedPosTransTable[i] = null;
			}
			
			// Only active children are searched; when two flags share a position, the later one in
			// the search order replaces the earlier.
			FixedPositionFlag[] arr = GetComponentsInChildren<FixedPositionFlag>();
			int len = arr.Length;
			for(int i = 0; i < len; ++i)
			{
				int index = (int)(arr[i].fixedPosition);
				mFixedPosTransTable[index] = arr[i].transform;
			}
		}
		
		/// <summary>
		/// Distances are horizontal because the owner's height is matched to each point first:
		/// owner at (0,0,0) and point at (3,1.5,4) gives 5. "EntRoot" must exist; "AtkPoiontList"
		/// may be absent, but an ActorHitPoint fixed point is required.
		/// </summary>
		private void InitAtkAndHitDistance()
		{
			Vector3 ownerPos = cachedTransform.position;
			Transform atkAnimParentTrans = cachedTransform.FindChild("EntRoot").FindChild("AtkPoiontList");
			if(null != atkAnimParentTrans)
			{
				int animCount = atkAnimParentTrans.childCount;
				for(int i = 0; i < animCount; ++i)
				{
					Transform t = atkAnimParentTrans.GetChild(i);
					Vector3 pos = t.position;
					ownerPos.y = pos.y;
					float dist = Vector3.Distance(ownerPos,pos);
					mAtkAnimDistanceDic.Add(t.name,dist);
				}
			}
			
			Vector3 hitPos = GetFixedTrans(FixedPosition.ActorHitPoint).position;
			ownerPos.y = hitPos.y;
			mHitDistance = Vector3.Distance(hitPos,ownerPos);
		}
		
		/// <summary>
		/// Returns null for a slot with no flagged transform.
		/// </summary>
		public Transform GetFixedTrans(FixedPosition fixedPos)
		{
			return mFixedPosTransTable[(int)fixedPos];
		}
		
		/// <summary>
		/// Logs an error and returns null for an unknown name.
		/// </summary>
		public Transform GetBone(string boneName)
		{
			Transform tmpTrans;
			if(mBoneDic.TryGetValue(boneName,out tmpTrans))
			{
				return tmpTrans;
			}
			
			Debug.LogError("bone not found! boneName = " + boneName);
			return null;
		}
		
		private void InitBoneDic()
		{
			// Includes inactive transforms; when names repeat, the first one returned wins and
			// later ones are not reachable by name.
			Transform[] transArr = cachedTransform.GetComponentsInChildren<Transform>(true);
			foreach(Transform t in transArr)
			{
				if(false == mBoneDic.ContainsKey(t.name))
				{
					mBoneDic.Add(t.name,t);
				}
			}
		}
		
		/// <summary>
		/// 垂直起跳，在冲量作用下起跳，结束后，停留在原处
		/// </summary>
		/// <param name="impulse">初速度</param>
		public void Jump(float impulse,JumpFinishDelegate jumpFinishDel)
		{
			// A jump already in progress keeps going; the new delegate is called at once and its
			// impulse is ignored.
			if(mIsJumping)
			{
				if(jumpFinishDel != null)
				{
					jumpFinishDel();
				}
				
				return;
			}
			
			mJumpFinishDel = jumpFinishDel;
			
			mIsJumping = true;
			mJumpV0 = impulse;
			// Flight time 2*v0/80: an impulse of 20 lasts 0.5 s. An impulse of 0 or less gives a
			// time of 0 or less, so the jump ends on the next DoUpdate.
			mJumpingTime = -mJumpV0 / msJumpAcc * 2f;
			mJumpStartPos = mCachedTrans.position;
			mJumpingStartTime = Time.time;
		}
		
		/// <summary>
		/// Freezes the current animation state on the actor and, when the mount has the same state,
		/// on the mount; ResumeAnim sets the speed back to 1.
		/// </summary>
		public void PauseAnim()
		{
			if(false == string.IsNullOrEmpty(mAnimName))
			{
				if(mCachedAnimOnMeshNode != null)
				{
					mCachedAnimOnMeshNode[mAnimName].speed = 0f;
				}
				
				if(mMountAnimation != null && mMountAnimation[mAnimName] != null)
				{
					mMountAnimation[mAnimName].speed = 0f;
				}
			}
		}
		
		public void ResumeAnim()
		{
			if(false == string.IsNullOrEmpty(mAnimName))
			{
				if(mCachedAnimOnMeshNode != null)
				{
					mCachedAnimOnMeshNode[mAnimName].speed = 1f;
				}
				
				if(mMountAnimation != null && mMountAnimation[mAnimName] != null)
				{
					mMountAnimation[mAnimName].speed = 1f;
				}
			}
		}

		public void HpMove(float flo)
		{
			// The threshold is Para2 divided by 100000, so Para2 30000 triggers at a value of 0.3
			// or below. The entry is removed when it fires, so each actorId triggers its event at
			// most once.
			if(SceneInfoAction.mFightGuideDicHpless.ContainsKey(actorId) && flo <= SceneInfoAction.mFightGuideDicHpless[actorId].Para2 / 100000f)
			{
				if(BattleHudSys.BattleDebugSign)
				{
					Debug.Log("触发残血剧情，站位 = " + actorId);
				}
				SceneInfoAction.NewBattleHpLessSignId = SceneInfoAction.mFightGuideDicHpless[actorId];
				SceneInfoAction.mFightGuideDicHpless.Remove(actorId);
				SceneInfoAction.NewBattleHpLessSign = true;
			}
		}

		/// <summary>
		/// Same checks as PlayAnim, then blends into the clip over fadeLength seconds and hands
		/// over to DoAnimPostWork for sound, events and finish timing.
		/// </summary>
		private void DoAnimAdd(string anim, float fadeLength, bool canBeInterrupted, object userData)
		{
			if(false == mCanBeInterrupted)
			{
				if(false == string.IsNullOrEmpty(mAnimName))
				{
					if(mCachedAnimOnMeshNode.IsPlaying(mAnimName))
					{
						if (actorAnimStartEvent != null)
						{
							actorAnimStartEvent(this, anim, userData);
						}

						if (actorAnimFinishEvent != null)
						{
							actorAnimFinishEvent(this, anim, userData);
						}
						
						return; 
					}
				}
			}
			
			if(null == mCachedAnimOnMeshNode.GetClip(anim))
			{
				if (actorAnimStartEvent != null)
				{
					actorAnimStartEvent(this, anim, userData);
				}

				if (actorAnimFinishEvent != null)
				{
					actorAnimFinishEvent(this, anim, userData);
				}
				return;
			}
			
			SetFollowPosTraceActive(mAnimName,false);
			SetFollowPosTraceActive(anim,true);
			
			mCachedAnimOnMeshNode.CrossFade(anim,fadeLength);
			if(null != mMountAnimation)
			{
				AnimationClip mountAnimClip = mMountAnimation.GetClip(anim);
				if(null != mountAnimClip)
				{
					mMountAnimation.CrossFade(anim,fadeLength);
				}
			}
			
			mCanBeInterrupted = canBeInterrupted;
			DoAnimPostWork(anim,userData);
		}
    }
}
