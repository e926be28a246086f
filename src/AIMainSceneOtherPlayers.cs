/*
 * Moves and animates another player's avatar in the main scene. InitData loads a model chosen by
 * modelid, sets up the NavMeshAgent, starts the animation coroutine loop and schedules a first
 * walk to a random scene NPC. If the uid is not in the mall proxy's person dictionary, it destroys
 * the object instead. StartFind arms a walk, Update counts WalkWait down and then sets the agent
 * destination, and Locomotion_Move picks the next NPC on arrival and calls StartFind again. The
 * object name must parse as a uint, because later uid lookups read it back from gameObject.name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using Battle;
using SanGuo.Protocol;
using System;
using CALNEREN.Patterns;


public class AIMainSceneOtherPlayers: MonoBehaviour {
	
	public string NPCName;		//玩家要前往的对象
	/// <summary>
	/// Update compares against -999f exactly, so that value must be assigned as written and never
	/// computed.
	/// </summary>
	public float WalkWait = -999f;	//走路等待时间（=-999f表示现在不需要走路。）
	public bool StartWalk;		//寻路开关
	public bool IamWalking;		//玩家是否已经开始走路了
	public GameObject MainPlayer;	//自己
	private Vector3 target;		//玩家走路最终目标
	private NavMeshAgent agent;	//玩家自身组件
	public Animation anim;		//玩家动画控制
	

	private Vector3 linkStart;		//地图转场起点
	private Vector3 linkEnd;		//地图转场终点
	private Quaternion linkRotate;	//地图转场方向
	private bool begin;				//地图转场开关
	private CameraWay mCameraWay;	//自己的动画控制类（用来遍历场景内普通NPC.）
	/// <summary>
	/// The value is passed to StartCoroutine(string), so it must name one of this class's coroutine
	/// methods.
	/// </summary>
	private string locoState = CCPlayerAnimatorHash.State_Locomotion_Stand;	//各种状态切换
	private GameObject heroModel1;	//自己的身体
	private GameObject heroModel;	//模型
	void Start () {
	   
	}
	
	/// <summary>
	/// 初始化玩家模样
	/// </summary>
	public void InitData(PersonInfo info)
	{
		//临时随机模型
		gameObject.name = info.uid.ToString();
		// The model is looked up in RoleAvatar first, then in Hero. If neither has it, "Model1000"
		// is passed, which ChangeTransfiguration swaps for a random hero model.
		Dictionary<int, Hero> HDic = DBStore.instance.HeroDic ();
		Dictionary<int, RoleAvatar> roleDic = DBStore.instance.RoleAvatarDic();
		PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(roleDic.ContainsKey((int)info.modelid))
		{
			ChangeTransfiguration(roleDic[(int)info.modelid].Model);
		}
		else if(HDic.ContainsKey((int)info.modelid))
		{
			ChangeTransfiguration(HDic[(int)info.modelid].Model);
		}else
		{
			ChangeTransfiguration("Model1000");
		}
		WalkWait = -999f;
		agent = this.GetComponent<NavMeshAgent>();
		// With this off, the agent does not cross off-mesh links on its own.
		agent.autoTraverseOffMeshLink = false;
		AnimationSetup();
		StartCoroutine(AnimationStateMachine());
		mCameraWay = CameraWay.pCameraWay;
		MallProxy mMallProxy=Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		//uid就是实例化的gameobject的名字
		if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(gameObject.name)))
		{
			if(mCameraWay != null && mCameraWay.mMainSceneNPC != null)
			{
				// Random.Range(int, int) excludes its upper bound, so with 5 NPCs the index runs
				// from 0 to 3.
				GameObject temp=mCameraWay.mMainSceneNPC[UnityEngine.Random.Range(0,mCameraWay.mMainSceneNPC.Count-1)];
				if(temp!=null)
				StartFind(UnityEngine.Random.Range(1f, 20f),temp.name);
				temp=null;
			}
		}else
		{
			GameObject.Destroy(this.gameObject);
		}
		
	}
	/// <summary>
	/// 临时换装
	/// </summary>
	public void ChangeTransfiguration(string modol)
	{
		// The hero values are copied into a list so a random index can pick one. Both "Model1000"
		// and "Model1001" become a random hero's model.
		List<Hero> tempList=new List<Hero>(DBStore.instance.HeroDic().Values);
		//1000为武将
		if(modol=="Model1000")
		{
			modol=tempList[UnityEngine.Random.Range(0,tempList.Count)].Model;
		}
		//1001为主角
		else if(modol=="Model1001")
		{
			modol=tempList[UnityEngine.Random.Range(0,tempList.Count)].Model;
		}
		// The old body under the "Player" child is cleared before the load is requested.
		heroModel1=PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"Player").gameObject;
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		Game.GetResourceManager().LoadResByKey(modol, SetHeroModel, null);
	}
	void SetHeroModel(string id,UnityEngine.Object obj,System.Object userData = null)
	{
		// The children are cleared again when the load completes, so only the model delivered by
		// this callback stays under Player.
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		if(heroModel1 == null)
		{
			return;
		}
		if(obj!= null)
		{
			// A random yaw is applied to the whole avatar, and the loaded model is then reset to a
			// local identity pose at a fixed 1.2 scale.
			transform.localEulerAngles = new Vector3(0,UnityEngine.Random.Range(0,360),0);
			GameObject model = GameObject.Instantiate(obj) as GameObject;
			float modelScale = model.transform.localScale.x;
			model.transform.parent = heroModel1.transform;
			model.transform.localEulerAngles = new Vector3(0,0,0);
			model.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
			model.transform.localPosition = new Vector3(0,0,0);
			
			heroModel = model;

			//找到模型上的所有贴图
			Renderer[] tempRenders = heroModel.gameObject.GetComponentsInChildren<Renderer>(true);
			foreach (Renderer tempRender in tempRenders)
			{
				if(tempRender.GetComponent<SceneObjSetActive>() == null)
				{
					tempRender.gameObject.AddComponent<SceneObjSetActive>();
				}
			}

			//摧毁个体模型上面携带的特效
			ParticleSystem[] tempParticleSystems = heroModel.gameObject.GetComponentsInChildren<ParticleSystem>(true);
			foreach (ParticleSystem tempParticleSystem in tempParticleSystems)
			{
				UnityEngine.Object.Destroy(tempParticleSystem.gameObject);
			}
			//摧毁模型上绑定站位的flag
			FixedPositionFlag[] tempFixedPositionFlags = heroModel.gameObject.GetComponentsInChildren<FixedPositionFlag>(true);
			foreach (FixedPositionFlag tempFixedPositionFlag in tempFixedPositionFlags)
			{
				UnityEngine.Object.Destroy(tempFixedPositionFlag.gameObject);
			}
			//把 SkinnedMeshRenderer 的 localBounds 调小 不然视野之外的英雄会被裁剪的很厉害
			SkinnedMeshRenderer[] tempSkinnedMeshRenderers = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (SkinnedMeshRenderer tempSkinnedMeshRenderer in tempSkinnedMeshRenderers)
			{
				Bounds tempBounds = tempSkinnedMeshRenderer.localBounds;
				// An extents value of 0.5 makes the bounds a 1×1×1 box around the original centre.
				tempBounds.extents = new Vector3(0.5f,0.5f,0.5f);
				tempSkinnedMeshRenderer.localBounds = tempBounds;
			}

			//摧毁模型上绑定的碰撞器
			if(heroModel.GetComponent<CapsuleCollider>()!= null)
				UnityEngine.Object.Destroy(heroModel.GetComponent<CapsuleCollider>());
			//装配动画控制器
			anim = PublicFunction.GetComponentByLocalPath<Animation>(heroModel.gameObject,"Mesh");
		}
	}
	
	/// <summary>
	/// 启动事件.
	/// </summary>
	/// <param name='sName'>
	/// S name.
	/// </param>
	public void StartFind(float sTime,string sName) {
		// Requests made while walking are dropped, so a new target is taken only after
		// Locomotion_Move clears IamWalking.
		if(!IamWalking)
		{
			NPCName = sName;
			WalkWait =sTime;
			StartWalk = true;
		}
	}
	
	void OnEnable()
	{
		//每次激活重置状态 
		AnimationSetup();
		StartCoroutine(AnimationStateMachine());
		// If no wait is pending, the wait becomes 0, so the destination is set as soon as walking
		// starts. Otherwise a fresh wait of 1 to 20 seconds is drawn.
		if(WalkWait==-999f)
		{
			WalkWait=0f;
		}else
		{
			WalkWait =UnityEngine.Random.Range(1f, 20f);
		}
	}
	 void Update()
	 {
		 // StartWalk only becomes IamWalking on the next frame. From then on WalkWait counts down
		 // each frame. When it reaches 0 or below, it is set back to -999 so the destination is
		 // issued only once. For example, a 5-second wait runs about 300 frames at 60 fps.
		 if(IamWalking)
		 {
			if(WalkWait==-999f)
			 {
				return ;
			 }
			 if(WalkWait>0f)
			 {
				WalkWait-=Time.deltaTime;
			 }else if(WalkWait<=0)
			 {
				WalkWait=-999f;
				if(CameraWay.MainSceneNPCWay.ContainsKey(NPCName))
		 		{
					 // A random offset of ±1.5 is added on each axis, including y. The fallback
					 // target is near MainPlayer.
					 agent.SetDestination(CameraWay.MainSceneNPCWay[NPCName]+new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f),UnityEngine.Random.Range(-1.5f, 1.5f),UnityEngine.Random.Range(-1.5f, 1.5f)));
				}
				else
				{
					agent.SetDestination(MainPlayer.transform.localPosition+new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f),UnityEngine.Random.Range(-1.5f, 1.5f),UnityEngine.Random.Range(-1.5f, 1.5f)));
				}
			 }
			 return;
		 }else
		 {
			if(StartWalk)
			{
				StartWalk=false;
				IamWalking = true;
			}
		 }
		
	 }
	
	
	
	/// <summary>
	/// 玩家所有状态
	/// </summary>
	IEnumerator AnimationStateMachine()
	{
		// Each time the named coroutine finishes, the loop starts whichever one locoState now
		// names.
		while(Application.isPlaying)
		{
			yield return StartCoroutine(locoState);
		}
	}
	
	/// <summary>
	/// 玩家站立
	/// </summary>
	IEnumerator Locomotion_Stand()
	{
		
		// With no animation, one frame is waited and the state still runs. UpdateAnimationBlend
		// then does nothing.
		if(anim == null)
			yield return new WaitForSeconds(0);
		do
		{
			UpdateAnimationBlend();
			yield return new WaitForSeconds(0);
		} while(agent.remainingDistance == 0);
		locoState = CCPlayerAnimatorHash.State_Locomotion_Move;
		yield return null;
	}
	
	/// <summary>
	/// 玩家移动
	/// </summary>
	IEnumerator Locomotion_Move()
	{
		if(anim == null)
			yield return new WaitForSeconds(0);
		do
		{
			UpdateAnimationBlend();
			yield return new WaitForSeconds(0);
		} while(agent.remainingDistance != 0);
		// If a path is still pending, locoState stays Move and the loop runs Move again.
		if(Mathf.Abs(agent.remainingDistance) == 0 && !agent.pathPending)
		{
			//停下来啦 发消息给普通NPC状态机，开始玩耍
			locoState = CCPlayerAnimatorHash.State_Locomotion_Stand;
			IamWalking = false;
			if(mCameraWay != null && mCameraWay.mMainSceneNPC != null)
			{
				// Here the upper bound is Count, so any NPC can be picked. StartFind succeeds
				// because IamWalking was just cleared.
				String tempN=mCameraWay.mMainSceneNPC[UnityEngine.Random.Range(0,mCameraWay.mMainSceneNPC.Count)].name;
				StartFind(UnityEngine.Random.Range(8f, 30f),tempN);
				MallProxy mMallProxy=Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
				if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(gameObject.name)))
				{
					// The chosen NPC name is stored on this uid's person info.
					mMallProxy.mClientPersonInfoDic[uint.Parse(gameObject.name)].ChooseNPCName=tempN;
				}else
				{
					GameObject.Destroy(this.gameObject);
				}
			}
		}
		yield return null;
	}
	
	//动画：初始化
	void AnimationSetup()
	{
		if(anim == null)
			return;
		// Run is placed on layer 1, and SyncLayer keeps the clips on that layer in step.
		anim["Run"].layer = 1;
		anim.SyncLayer(1);
		anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
	}
	
	void UpdateAnimationBlend() 
    {
		if(anim == null)
			return;

	    float walkMaxSpeed = 4f;
		float runMaxSpeed = 8f;
		float runAnimSpeed = 0.1f;
		// Only horizontal velocity is used, so vertical motion does not change the blend.
		float speed = new Vector3(agent.velocity.x, 0 , agent.velocity.z).magnitude;
		
		// The run threshold is (4+8)/2 = 6. At speed 8, Run plays at 8/8×1.2 = 1.2. At speed 4, it
		// plays at 4/4×0.5 = 0.5. At 0.1 or below, Idle plays.
		if(speed > (walkMaxSpeed + runMaxSpeed) / 2f)
		{
			anim["Run"].speed = speed / runMaxSpeed * 1.2f;
			anim.CrossFade("Run");
		}
		else if(speed > runAnimSpeed)
		{
			anim["Run"].speed = speed / walkMaxSpeed * 0.5f;
			anim.CrossFade("Run");
		}
		else
		{
			anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
		}
    }
}
