/*
 * Drives the player avatar in the main hub scene. Mouse clicks, drags and release swipes become
 * NavMeshAgent destinations, NPC window openings, or a short timed dash. A coroutine state machine
 * starts Locomotion_Stand or Locomotion_Move by the name held in locoState, blending Idle and Run
 * by agent speed and playing an idle show after five seconds of standing. The hero model is loaded
 * once the PlayerProxy data is present, and the avatar's position is kept per userID in a static
 * dictionary, saved every 0.5 s and restored on enable. Awake caches the DB tables and agent,
 * Start finds the camera and builds the model, and OnEnable starts the state machine and the
 * frame-by-frame scene activation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using SanGuo.DB;
using CALNEREN.Patterns;
using System.Diagnostics;
/// <summary>
/// 控制角色的对象
/// </summary>
public class AgentLocomotion : MonoBehaviour
{
	/// <summary>
	/// Swipe directions chosen by MathFandx from the screen delta and applied by PlayerStartFly;
	/// Null means the delta was zero, so no dash movement is made.
	/// </summary>
	public enum EnumFly
	{
		Null,
		Up, //↑
		Down,//↓ 
		Left, //←
		Right, //→
		LeftUp, //↖
		LeftDown, //↙
		RightUp, //↗
		RightDown, //↘
	}
	//NPC选择
	public  enum EnumNPCChoose
	{
		[DescriptionAttribute("无")]
		无,
		[DescriptionAttribute("副本")]
		NPC1, //副本
		[DescriptionAttribute("擂台")]
		NPC2, //擂台
		[DescriptionAttribute("无双")]
		NPC3, //无双
		[DescriptionAttribute("试炼")]
		NPC4, //试炼
		[DescriptionAttribute("招募")]
		NPC5,
		[DescriptionAttribute("神兵")]
		NPC6, //技能词条
		[DescriptionAttribute("阵营")]
		NPC7, //阵营
		[DescriptionAttribute("联盟")]
		NPC8, //联盟
		[DescriptionAttribute("商店")]
		NPC9, //商店
		[DescriptionAttribute("天梯")]
		NPC10, //天梯
		[DescriptionAttribute("战役")]
		NPC11, //战役
		[DescriptionAttribute("排行榜")]
		NPC12, //排行榜
		[DescriptionAttribute("烤肉")]
		NPC13, //烤肉
		[DescriptionAttribute("讨伐")]
		NPC14, //讨伐
		[DescriptionAttribute("仙缘商人")]
		NPC15, //仙缘商人
		[DescriptionAttribute("巅峰对决")]
		TopPVP, //二测巅峰对决
		[DescriptionAttribute("世界BOSS")]
		NPCWoldBoss, //世界BOSS

	}

	/// <summary>
	/// Static so the last position per userID survives this component being disabled or recreated;
	/// fiveSecondRuneverytime writes it, and OnEnable and the ChangeTransfiguration coroutine read
	/// it back.
	/// </summary>
	public static Dictionary<uint, Vector3> mMainSelfVector = new Dictionary<uint, Vector3>();
	/// <summary>
	/// Set to true only at the end of BuildScene, after every scene part has been activated.
	/// </summary>
	public static bool hasLoadingSceneCompleted = false;
	/// <summary>
	/// Update shows this object while StartFlySignNum is above zero and hides it otherwise, every
	/// frame, so it must be assigned.
	/// </summary>
	public GameObject obj1;//翻滚特效
	public GameObject MainSceneModel;
    public GameObject Mouse; //点击点出现的物体
    public NavMeshAgent agent; //角色导航
    public Animation anim; //角色动画
	public Animation Upanim;

    /// <summary>
    /// Name of the coroutine AnimationStateMachine starts next; StartCoroutine(string) looks it up
    /// by name, so it must be "Locomotion_Stand" or "Locomotion_Move".
    /// </summary>
    string locoState = "Locomotion_Stand"; //角色当前的状态
    public GameObject FollowObj; //跟随目标对象
    public bool mTurnHeadSign = false; //转头标记
	
	public EnumNPCChoose NowChooseNPC = EnumNPCChoose.无;//点击NPC

	/// <summary>
	/// Field initializer runs when the component is created, so this can be null if the proxy is
	/// not registered yet; BuildScene fetches it again.
	/// </summary>
	PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
    #region 私有变量
    /// <summary>
    /// With these values the Run clip plays at run rate above (4 + 8) / 2 = 6 units/s and at walk
    /// rate above speedThreshold.
    /// </summary>
    float walkAnimationSpeed = 4f;
    float run2AnimationSpeed = 8f;
    float speedThreshold = 0.1f; //速度的一个参考
    /// <summary>
    /// Passed by ref as the currentVelocity argument of Mathf.SmoothDamp in PlayerStartFly, so each
    /// dash frame overwrites them; the smoothing time there is the 0.4 literal.
    /// </summary>
    public float smoothTime = 0.3f;
	public float smoothTime1 = 0.3f;
	/// <summary>
	/// Per-axis dash offset from oldtransform: Move_dan for straight dashes, Move_dou for diagonal
	/// ones.
	/// </summary>
	float Move_dan = -6f;
	float Move_dou = -5f;
	Vector3 target; //角色要移动到的目标点
    bool begin = false; //开始移动的标记
	public bool StartFollow = false;//是否开始跟随
	/// <summary>
	/// Idle timer in seconds: counts up from 0 in Update and triggers the idle show after 5 s; -1
	/// stops the count.
	/// </summary>
	float StartAnimationShow = 0f;//开始循环待机动作
	bool isStartAnimationShow = false;//是否开始播放待机动作
	int StartAnimationShowId = 0;//待机动作ID
	Transform mTurnHead;//头部骨骼

	public Transform HandLook;  //看东西
    GameObject HandLookOnce;   //看东西
    float HandLookTimes = 0f;
	/// <summary>
	/// Remaining dash time in seconds; OnClickMouseUp sets 0.5 and Update counts it down.
	/// </summary>
	float StartFlySignNum = 0;//翻滚数值大于0表示开始翻滚
	/// <summary>
	/// Screen position of the last press, compared with the release position to detect a swipe.
	/// </summary>
	Vector3 ClickFlyVector;//点击角色储存
	/// <summary>
	/// Avatar position when the dash starts; every dash target is this plus a fixed offset, so the
	/// dash does not drift as the avatar moves.
	/// </summary>
	Vector3 oldtransform;//旧的角色坐标
	EnumFly mEnumFly = EnumFly.Null;
	CameraWay mCameraWay;
	Dictionary<int, Hero> Heroic = null;//骨骼模型
	Dictionary<int, RoleAvatar> RoleAvatarDic = null;//骨骼模型
	GameObject heroModel1=null;//骨骼模型
	GameObject heroModel=null;//骨骼模型
	private string animnamenow;//当前动作名称
	string UpdateAnimationShowString;//循环播放动作名称
	#endregion
    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        // Without a DBStore, Heroic stays null and BuildTransfiguration takes the synchronous
        // model path.
        if (DBStore.instance != null)
        {
			Heroic = DBStore.instance.HeroDic();
			RoleAvatarDic = DBStore.instance.RoleAvatarDic();
        }
        //获得角色的导航对象
        agent = GetComponent<NavMeshAgent>();
        //这一句是设置角色在链表上遇到跳转链表的时候是否不自动跳转
        //这里是不自动跳转，当遇到跳转链接的时候，会施放角色自己跳转过去的传送门会增加碰撞体然后由脚本处理跳转问题
		agent.autoTraverseOffMeshLink = false;
    }
     /// <summary>
     /// Overwrites the inspector values of the public smoothing fields. On first activation this
     /// runs after OnEnable.
     /// </summary>
     void Start()
    {
		mCameraWay = PublicFunction.GetComponentByLocalPath<CameraWay>(transform.parent.gameObject, "MainCamera");
		smoothTime = 0.2f;
		smoothTime1 = 0.2f;
		Move_dan = -6f;
		Move_dou = -5f;
		walkAnimationSpeed = 4f;
		run2AnimationSpeed = 8f;
		speedThreshold = 0.1f; //速度的一个参考
		BuildTransfiguration();

	}
	/// <summary>
	/// Everything is inside one try block, so a failed lookup logs a single warning and skips the
	/// remaining steps.
	/// </summary>
	void OnEnable()
    {
        try
		{
			StartAnimationShow = 0f;//循环播放时间设时间为0秒
			AnimationSetup();//播放待机动作
			// The state machine coroutine runs synchronously up to its first yield, which sets
			// StartAnimationShow back to -1, so the idle timer stays off until a move ends.
			StartCoroutine(AnimationStateMachine());
			// Builds a model only when the "Player" holder has no child yet.
			if (PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Player").childCount == 0)
			{
				BuildTransfiguration();
			}
			UIOtherPlayers mUIOtherPlayers = PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(null, "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/UIOtherPlayers");
			if (mUIOtherPlayers != null)
			{
				mUIOtherPlayers.startsign = true;
			}
			StartCoroutine(BuildScene());
			// Puts the avatar back at the position last saved for this user.
			if (mMainSelfVector != null && mMainSelfVector.ContainsKey(mPlayerProxy.playerBaseInfo.userID))
			{
				gameObject.transform.localPosition = mMainSelfVector[mPlayerProxy.playerBaseInfo.userID];
			}
		}
		catch
		{
			UnityEngine.Debug.LogWarning("Some thing Error I dont know");
		}
    }
	/// <summary>
	/// 响应YIELD检查
	/// </summary>
	void Update()
    {
		#region 循环动作
		// Negative means the idle timer is off; Locomotion_Move and Locomotion_Stand set it to 0
		// to start counting again.
		if (StartAnimationShow >= 0f)
		{
			StartAnimationShow += Time.deltaTime;
		}

		
		// Once past 5 s the timer is parked at -1. Random.Range with int arguments excludes the
		// upper bound, so the id is 0 or 1.
		if (StartAnimationShow > 5f && StartAnimationShow != -1f)
		{
			StartAnimationShow = -1f;
			StartAnimationShowId = UnityEngine.Random.Range(0, 2);
			isStartAnimationShow = true;
			UpdateAnimationShow();
		}
		#endregion
		#region 翻滚
		// Each frame of the dash moves the avatar and keeps the effect visible; with 0.5 s on the
		// timer this lasts about half a second.
		if (StartFlySignNum > 0f)
		{
			StartFlySignNum -= Time.deltaTime;
			PlayerStartFly();
			obj1.gameObject.SetActive(true);
		}
		else
		{
			obj1.gameObject.SetActive(false);
		}
		#endregion
		// Input is ignored until SetHeroModel has found an Animation on the loaded model.
		if (anim == null)
		{
			return;
		}
		// Desktop platforms skip the touch check; elsewhere, two or more touches end the frame
		// before any click is handled.
		if (Application.platform == RuntimePlatform.WindowsEditor ||
			Application.platform == RuntimePlatform.WindowsPlayer ||
			Application.platform == RuntimePlatform.OSXEditor ||
			Application.platform == RuntimePlatform.OSXPlayer)
		{
		}
		else
          if (Input.touchCount > 1)
		{
			return;
		}

		#region 检查点击
		// GetMouseButton is also true on the press frame, so the drag handler runs right after the
		// press handler unless that handler returns false. Any false ends Update early and also
		// skips the follow step.
		if (Input.GetMouseButtonDown(0))
		{
			if (!OnClickMouseDown()) return;
		}
		if (Input.GetMouseButton(0))
		{
			if (!OnClickMouseDrag()) return;
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (!OnClickMouseUp()) return;
		}

		// While following, the agent stops 3 units short and re-targets FollowObj every frame;
		// StopPlayerAction clears the flag and the stopping distance.
		if (StartFollow)
		{
			if (agent.stoppingDistance != 3f)
			{
				agent.stoppingDistance = 3f;
			}
			if (FollowObj != null)
			{
				agent.SetDestination(FollowObj.transform.localPosition);
			}
		}
        #endregion
    }
	void LateUpdate()
	{
		#region 摄像机
		// HandLookTimes starts at 3 s while running. When it drops below zero, SetHandTime spawns
		// a look target and picks the next delay, and TurnHead applies the target's angles.
		if (mTurnHeadSign)
		{
			if (HandLookTimes >= 0f)
			{
				HandLookTimes -= Time.deltaTime;
				if (HandLookTimes < 0f)
				{
					SetHandTime();
				}
			}
			TurnHead();//头部旋转
		}
		else
		{
			// When head turning is off, the next look waits the full 3 s again.
			HandLookTimes = 3f;
			HandLookOnce = null;
		}
		#endregion
	}
	/// <summary>
	/// 点击1
	/// </summary>
	/// <returns></returns>
	bool OnClickMouseDown()
    {
		// While the guide's path flag is set, presses are ignored.
		GuideProxy mGuideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		if (mGuideProxy != null)
         {
            if (mGuideProxy.guidePath)
             {
                 return false;
             }
         }
        if (Game.GetModuleJumpManager() != null)
        {
            // Clearing this means a manual click drops any module jump that OpenNPCWnd would
            // otherwise perform.
            Game.GetModuleJumpManager().jumpInfo = null;
        }

        #region UI上点击事件
        // A press on UI cancels the idle show, following, the pending NPC and pathing.
        if (UI3DButton.isHandClickUI())
        {
            NowChooseNPC = EnumNPCChoose.无;
            begin = false;
			StopPlayerAction();
			CloseAIFindWay();
			agent.Stop(); //停止寻路功能
            return false;
        }
        #endregion

        #region 世界后面点击事件


        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); //建立一条由摄像机屏幕位置的射线
        //这个应该和AGAINT的原理一样 都是用了射线的方法判断是否碰撞
        RaycastHit hit; //碰撞点
        // Unlike the drag handler, this ray has no layer mask or distance limit.
        if (Physics.Raycast(ray, out hit)) //如果发生碰撞 
        {
			OnClickOpenMouseDuang(hit.point);
			#region 检测点击方向
			// Stored for the swipe check in OnClickMouseUp.
			ClickFlyVector = Input.mousePosition;
			#endregion
			// A collider named "Boss" opens the world boss window if the level check passes;
			// otherwise it shows a lock tip built from the world boss table.
			if (hit.collider.transform.name.Equals("Boss"))
			{
				if (mPlayerProxy == null)
				{
					UnityEngine.Debug.LogWarning("PlayerProxy == null");
					return false;
				}
                //切等级判定
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_WORLDBOSS))
				{
					Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
					Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false);
				}
				else
				{
					Facade.Instance.SendNotification(NotifyName.ShowTips, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
						DBStore.instance.getWorldBossBase(14).Value[0], Game.GetLanguageByKey("MainUI00053")));
				}
			}
			else if (hit.collider.transform.parent.name.Equals("Post"))//NPC
			{
				//点击1
				mGuideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
				if (mGuideProxy != null)
				{
					if (mGuideProxy.topForceGuideStep != null)
					{
						return false;
					}
				}
				StopPlayerAction();
				// The +1000 terms cancel, so this checks |dx| ≤ 2.5 and |dz| ≤ 2.5. For example,
				// avatar (10,0,12) and NPC (11.5,0,13) give 1.5 and 1, so a matching NPC's window
				// opens at once without walking.
				if (MathAbs(this.transform.localPosition.x + 1000f - (hit.transform.localPosition.x + 1000f)) <= 2.5)
				{
					if (MathAbs(this.transform.localPosition.z + 1000 - (hit.transform.localPosition.z + 1000f)) <= 2.5)
					{
						foreach (EnumNPCChoose mEnumNPCChoose in Enum.GetValues(typeof(EnumNPCChoose)))
						{
							if (mEnumNPCChoose.ToString() == hit.transform.gameObject.name)
							{
								agent.Stop(); //停止寻路功能
								NowChooseNPC = mEnumNPCChoose;
								if (PublicFunction.ShowLogSign)
								{
									UnityEngine.Debug.Log("已经在当前点");
								}
								CloseAIFindWay();
								begin = false;
								OpenNPCWnd();
								return false;
							}
						}
					}
				}
				// Otherwise the avatar walks to the NPC, and Locomotion_Move calls OpenNPCWnd on
				// arrival with the member chosen below.
				begin = true; //开始计算路径
				target = hit.point;
				//目标坐标随机化防止后面队列多的角色都要走一个点
				target = target + new Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f));
				#region 点击NPC
				// Member names are distinct, so at most one matches the clicked object's name.
				foreach (EnumNPCChoose mEnumNPCChoose in Enum.GetValues(typeof(EnumNPCChoose)))
				{
					if (mEnumNPCChoose.ToString() == hit.transform.gameObject.name)
					{
						NowChooseNPC = mEnumNPCChoose;
					}
				}
				#endregion
				agent.SetDestination(target); //设置角色要追赶的对象，并且角色会自动寻路追赶上面这个目标
				CloseAIFindWay();
			}
			else if (hit.collider.transform.parent.name.Equals("OtherPlayers"))//NPCOtherPlayer
			{
				//点击玩家
				mGuideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
				if (mGuideProxy != null)
				{
					if (mGuideProxy.topForceGuideStep != null)
					{
						return false;
					}
				}
				if (PublicFunction.ShowLogSign)
				{
					UnityEngine.Debug.Log("点击到玩家" + hit.transform.gameObject.name);
				}
				FollowObj = hit.transform.gameObject;
				PlayerOtherPlayersWnd.mOnClickOtherPlayerName = hit.transform.gameObject.name;
				if (Game.GetUIManager() != null)
				{
					Game.GetUIManager().OpenWnd(PlayerOtherPlayersWnd.NAME, true, true);
				}
				agent.Stop(); //停止寻路功能
				CloseAIFindWay();
				begin = false;
				return false;
			}
			else
			{
				// A ground hit within 0.95 on both x and z is ignored, and returning false also
				// skips the drag handler this frame.
				if (MathAbs(this.transform.localPosition.x + 1000f - (hit.point.x + 1000f)) <= 0.95)
				{
					if (MathAbs(this.transform.localPosition.z + 1000 - (hit.point.z + 1000f)) <= 0.95)
					{
						return false;
					}
				}
				StopPlayerAction();
				begin = true; //开始计算路径
				target = hit.point;
				//目标坐标随机化防止后面队列多的角色都要走一个点
				target = target + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), UnityEngine.Random.Range(-2.5f, 2.5f), UnityEngine.Random.Range(-2.5f, 2.5f));
				NowChooseNPC = EnumNPCChoose.无;
				agent.SetDestination(target); //设置角色要追赶的对象，并且角色会自动寻路追赶上面这个目标
				CloseAIFindWay();
			}
        }
        #endregion

       


        return true;
    }
	/// <summary>
	/// 拖动2
	/// </summary>
	/// <returns></returns>
	bool OnClickMouseDrag()
    {
		#region UI上点击事件
		GuideProxy mGuideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		if (mGuideProxy != null)
		{
			if (mGuideProxy.guidePath)
			{
				return false;
			}
		}
		if (UI3DButton.isHandClickUI())
		{
			return false;
		}
		#endregion
		animnamenow = AnimationStatename(anim.gameObject);
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); //建立一条由摄像机屏幕位置的射线
		RaycastHit hit; //碰撞点
		// Casts against every layer except "test", up to 500 units.
		LayerMask layerMask = 1 << LayerMask.NameToLayer("test");
		layerMask = ~layerMask.value;
		
		if (Physics.Raycast(ray, out hit,500f,layerMask))
		{
			// Same 0.95 dead zone as a press, so holding the pointer over the avatar does not
			// re-path it.
			if (MathAbs(this.transform.localPosition.x + 1000f - (hit.point.x + 1000f)) <= 0.95)
			{
				if (MathAbs(this.transform.localPosition.z + 1000 - (hit.point.z + 1000f)) <= 0.95)
				{
                    return false;
				}
			}
            StopPlayerAction();
            // The marker follows the held pointer and is hidden again on release.
            if (Mouse != null)
			{
				Mouse.SetActive(true);
				Mouse.transform.position = hit.point;

			}
			begin = true; //开始计算路径
			target = hit.point;
			// Dragging onto a Post child keeps the NPC picked on press; any other surface clears
			// it. Drag targets get no random offset.
			if (!hit.collider.transform.parent.name.Equals("Post"))
			{
				NowChooseNPC = EnumNPCChoose.无;
			}
			agent.SetDestination(target); //设置角色要追赶的对象，并且角色会自动寻路追赶上面这个目标
			CloseAIFindWay();
		}
		return true;
	}
	/// <summary>
	/// 滑动3
	/// </summary>
	/// <returns></returns>
	bool OnClickMouseUp()
	{
		GuideProxy mGuideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		if (mGuideProxy != null)
		{
			if (mGuideProxy.guidePath)
			{
				return false;
			}
		}
		if (Mouse != null)
		{
			Mouse.SetActive(false);
		}
		// These axes hold only the pointer movement of the release frame, so a swipe needs fast
		// motion right at release.
		m_axisX = 1 * Input.GetAxis(string.Format("Mouse X"));
		m_axisY = 1 * Input.GetAxis(string.Format("Mouse Y"));
		if (MathAbs(m_axisX) > 0.5 || MathAbs(m_axisY) > 0.5)
		{
			#region 检测翻滚
			// A new dash can only start after the previous one has finished.
			if (StartFlySignNum <= 0f)
			{
				// The swipe must also cover at least 100 px on one screen axis since the press.
				// For example, a press at (400,300) and a release at (560,320) give 160 px on x,
				// so it passes.
				if (MathAbs(MathAbs(Input.mousePosition.x) - MathAbs(ClickFlyVector.x)) < 100f)
				{
					if (MathAbs(MathAbs(Input.mousePosition.y) - MathAbs(ClickFlyVector.y)) < 100f)
					{
						if (PublicFunction.ShowLogSign)
						{
							UnityEngine.Debug.Log("滑动距离太短，不触发翻滚");
						}
						return false;
					}
				}
				#region UI上点击事件
				if (UI3DButton.isHandClickUI())
				{
					return false;
				}
				#endregion
				// Records the dash origin, starts the 0.5 s timer and picks the direction from the
				// screen delta; a delta of (160,20) gives 2·20 ≤ 160, so the direction is Right.
				oldtransform = transform.localPosition;
				StartFlySignNum = 0.5f;//翻滚计时
				MathFandx(Input.mousePosition.x - ClickFlyVector.x, Input.mousePosition.y - ClickFlyVector.y);
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); //建立一条由摄像机屏幕位置的射线
				RaycastHit hit; //碰撞点
				// The agent also gets a destination at the release point unless it lies within
				// 0.95 of the avatar, while PlayerStartFly stops the agent on every dash frame.
				if (Physics.Raycast(ray, out hit)) //如果发生碰撞 
				{
					if (MathAbs(MathAbs(this.transform.localPosition.x + 1000f) - MathAbs(hit.point.x + 1000f)) <= 0.95)
					{
						if (MathAbs(MathAbs(this.transform.localPosition.z + 1000f) - MathAbs(hit.point.z + 1000f)) <= 0.95)
						{
							return false;
						}
					}
					agent.SetDestination(hit.point);
				}
				// Returns false after a dash so the follow step is skipped this frame.
				return false;
			}
			#endregion
		}
		return true;
	}
	/// <summary>
	/// 停止当前角色所有操作打断
	/// </summary>
	void StopPlayerAction()
	{
		#region 停止循环播放动作
		isStartAnimationShow = false;
		#endregion
		#region 停止跟随
		StartFollow = false;
		// Zero so ordinary walks end exactly at the target rather than 3 units short.
		agent.stoppingDistance = 0;
		#endregion
	}
	/// <summary>
	/// 点击角色动特效
	/// </summary>
	/// <param name="vec"></param>
	void OnClickOpenMouseDuang(Vector3 vec)
	{
		// Clones the hidden sibling "Duang" at the hit point in world space and destroys the copy
		// after 1 s.
		Transform template = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "Duang");
		GameObject box = Instantiate(template.gameObject) as GameObject;
		box.transform.parent = template.transform.parent;
		box.transform.localScale = template.transform.localScale;
		box.transform.position = vec;
		box.gameObject.SetActive(true);
		Destroy(box.gameObject, 1f);
	}
    /// <summary>
    /// 角色动画的模式
    /// </summary>
    void AnimationSetup()
    {
		if (anim == null)
		{
			return;
		}
		anim["Run"].layer = 1;
		anim.SyncLayer(1);
		// Start playing the idle
		anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
		if (Upanim != null)
		{
			Upanim.CrossFade("Idle");
		}
	}
    /// <summary>
    /// 构建合成角色模型
    /// </summary>
    void BuildTransfiguration()
    {
		// Model key priority is RoleAvatarDic, then Heroic, both keyed by playerPicID. "0" lets
		// the coroutine resolve the key later, once the player data has arrived.
		if (Heroic != null)
		{
			if (mPlayerProxy == null || mPlayerProxy.playerBaseInfo == null)
			{
				StartCoroutine(ChangeTransfiguration(false, "0"));
			}
			else if (RoleAvatarDic.ContainsKey((int)mPlayerProxy.playerBaseInfo.playerPicID))
			{
				StartCoroutine(ChangeTransfiguration(false, RoleAvatarDic[(int)mPlayerProxy.playerBaseInfo.playerPicID].Model));
			}
			else if (Heroic.ContainsKey((int)mPlayerProxy.playerBaseInfo.playerPicID))
			{
				StartCoroutine(ChangeTransfiguration(false, Heroic[(int)mPlayerProxy.playerBaseInfo.playerPicID].Model));
			}
			else
			{
				UnityEngine.Debug.Log("Heroic 不包含此角色，id =" + (int)mPlayerProxy.playerBaseInfo.playerPicID);
				StartCoroutine(ChangeTransfiguration(false, "0"));
			}
		}
		else
		{
			// Without hero tables, the synchronous overload is used with the key "0".
			UnityEngine.Debug.LogWarning("Heroic == null");
			ChangeTransfiguration("0");
		}
	}
	/// <summary>
	/// Adds SceneObjSetActive once to each renderer's object, including inactive children, skipping
	/// objects that already have one.
	/// </summary>
	void FindAndSetRenderer(GameObject obj)
	{
		Renderer[] mRenderer = obj.GetComponentsInChildren<Renderer>(true);
		foreach (Renderer mrData in mRenderer)
		{
			if (mrData.GetComponent<SceneObjSetActive>() == null)
			{
				mrData.gameObject.AddComponent<SceneObjSetActive>();
			}
		}
	}
    /// <summary>
    /// 构建场景
    /// </summary>
    IEnumerator BuildScene()
    {
		#region 加载缓冲
		// Scene parts are activated one per frame; yielding any plain value waits one frame, which
		// spreads the activation cost.
		PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/Base").gameObject.SetActive(true);
		yield return 1;
		PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/MainSceneModel2").gameObject.SetActive(true);
		yield return 1;
		PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "Post").gameObject.SetActive(true);
		yield return 1;
		FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/Base").gameObject);
		yield return 1;
		FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "Post").gameObject);
		yield return 1;
		FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/MainSceneModel2").gameObject);
		#endregion
		mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// The bun state requested here is what the NPC13 branch of OpenNPCWnd reads.
		if (mPlayerProxy != null && mPlayerProxy.isPlayerLogin)
		{
			mPlayerProxy.SendReqGetBunState();
		}
		yield return 1;
		#region 无间场景加载
		// Optional parts "Wujian1" to "Wujian10"; any that are absent are skipped.
		for (int i = 1; i < 11; i++)
		{
			if (PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/Wujian" + i.ToString()) != null)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/Wujian" + i.ToString()).gameObject.SetActive(true);
				yield return 1;
				FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/Wujian" + i.ToString()).gameObject);
				yield return 1;
			}
		}
		#endregion

		hasLoadingSceneCompleted = true;
	}
	/// <summary>
	/// true scales every model transform listed by CameraWay to zero so they vanish; false restores
	/// scale one.
	/// </summary>
	public void SetModleMask(bool bol)
	{
		if (mCameraWay != null)
		{
			for (int i = 0; i < mCameraWay.m_modelTransforms.Count; i++)
			{
				if (bol == true)
				{
					mCameraWay.m_modelTransforms[i].localScale = Vector3.zero;
				}
				else
				{
					mCameraWay.m_modelTransforms[i].localScale = Vector3.one;
				}
			}
		}
		else
		{
			UnityEngine.Debug.LogWarning("mCameraWay == null");
		}
	}
    /// <summary>
    /// 挂载角色
    /// </summary>
    public void ChangeTransfiguration(string modol = null)
    {
		// Two model keys are swapped for other keys before loading.
		if (modol == "Model1000")
		{
			modol = "Model1060";
		}
		if (modol == "Model1001")
		{
			modol = "Model1034";
		}
		// Applies the mask and weather flags held by the audio manager.
		if (Game.GetAudioManager() != null)
		{
			SetModleMask(Game.GetAudioManager().isMaskPlayer);
			mCameraWay.SetWeather(Game.GetAudioManager().isWeather);
		}
		UIOtherPlayers mUIOtherPlayers = PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(null, "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/UIOtherPlayers");
		if (mUIOtherPlayers != null)
		{
			mUIOtherPlayers.ChangeName();
		}
		// Clears the "Player" holder, then loads the model asynchronously with SetHeroModel as the
		// callback.
		heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Player").gameObject;
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		if (Game.GetResourceManager() != null)
		{
			Game.GetResourceManager().LoadResByKey(modol, SetHeroModel);
		}
		else
		{
			// Without a resource manager, "Pet/3" is cloned under Player and handed to
			// SetHeroModel, which clears Player and instantiates its own copy of it.
			GameObject HeroModelTwo = Instantiate(PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "Pet/3").gameObject) as GameObject;
			if (PublicFunction.GetComponentByLocalPath<Transform>(HeroModelTwo.gameObject, "Mesh") != null)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(HeroModelTwo.gameObject, "Mesh").gameObject.SetActive(true);
			}
			HeroModelTwo.transform.parent = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Player");
			HeroModelTwo.transform.localPosition = Vector3.zero;
			HeroModelTwo.transform.localScale = Vector3.one;
			SetHeroModel(modol, HeroModelTwo);
			anim.enabled = true;
			HeroModelTwo = null;
			UnityEngine.Debug.LogWarning("Game.GetResourceManager() == null");
		}
	}
    /// <summary>
    /// 挂载角色
    /// </summary>
    public IEnumerator ChangeTransfiguration(bool bol, string modol = null)
    {
		// Each do-while waits at least one frame before testing, so this waits four frames at
		// minimum. The field is only refreshed by BuildScene, so a proxy that was null at creation
		// is picked up after BuildScene runs.
		do
		{
			yield return new WaitForSeconds(0f);
		} while (mPlayerProxy == null);
		do
		{
			yield return new WaitForSeconds(0f);
		} while (mPlayerProxy.playerBaseInfo == null);
		do
		{
			yield return new WaitForSeconds(0f);
		} while (mPlayerProxy.playerBaseInfo.playerPicID == 0);
		do
		{
			yield return new WaitForSeconds(0f);
		} while (mPlayerProxy.playerBaseInfo.userID == 0);
		if (mCameraWay == null)
		{
			mCameraWay = PublicFunction.GetComponentByLocalPath<CameraWay>(transform.parent.gameObject, "MainCamera");
		}
		// Resolves the "0" key now that playerPicID is known, with the same priority as
		// BuildTransfiguration; if neither table has the id, the key stays "0".
		if (modol == "0")
		{
			if (RoleAvatarDic.ContainsKey((int)mPlayerProxy.playerBaseInfo.playerPicID))
			{
				modol = RoleAvatarDic[(int)mPlayerProxy.playerBaseInfo.playerPicID].Model;
			}
			else if (Heroic.ContainsKey((int)mPlayerProxy.playerBaseInfo.playerPicID))
			{
				modol = Heroic[(int)mPlayerProxy.playerBaseInfo.playerPicID].Model;
			}
			else
			{
				UnityEngine.Debug.LogWarning("modol Error + " + (int)mPlayerProxy.playerBaseInfo.playerPicID);
			}
		}

		// The first load for a user starts at the origin.
		if (!mMainSelfVector.ContainsKey(mPlayerProxy.playerBaseInfo.userID))
		{
			mMainSelfVector[mPlayerProxy.playerBaseInfo.userID] = Vector3.zero;
		}

		// The camera and agent are moved to the saved point before the avatar itself, and the
		// position is set again after the load request.
		mCameraWay.SetVector(mMainSelfVector[mPlayerProxy.playerBaseInfo.userID]);
		agent.SetDestination(mMainSelfVector[mPlayerProxy.playerBaseInfo.userID]);
		yield return 1;
		gameObject.transform.localPosition = mMainSelfVector[mPlayerProxy.playerBaseInfo.userID];
		yield return 1;
		UIOtherPlayers player = PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(null, "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/UIOtherPlayers");
		if (player != null)
		{
			player.ChangeName();
		}

		heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Player").gameObject;
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		yield return 1;
		Game.GetResourceManager().LoadResByKey(modol, SetHeroModel);
		gameObject.transform.localPosition = mMainSelfVector[mPlayerProxy.playerBaseInfo.userID];
		// From here the position is saved every 0.5 s.
		InvokeRepeating("fiveSecondRuneverytime", 0f, 0.5f);
	}
	/// <summary>
	/// Callback for LoadResByKey; heroModel1 must already point at the Player holder.
	/// </summary>
	void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
	{
		if (heroModel1 == null)
		{
			UnityEngine.Debug.LogWarning("heroModel1 == null");
			return;
		}
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		if (obj != null)
		{
			// Placed under Player with zero local position and rotation and unit scale.
			var nowHero = Instantiate(obj) as GameObject;
			nowHero.transform.parent = heroModel1.transform;
			nowHero.transform.localEulerAngles = new Vector3(0, 0, 0);
			nowHero.transform.localScale = new Vector3(1f, 1f, 1f);
			nowHero.transform.localPosition = new Vector3(0, 0, 0);
			heroModel = nowHero;
			if (heroModel == null)
			{
				UnityEngine.Debug.LogWarning("heroModel == null");
				return;
			}
			// DestroyImmediate removes the root capsule within this frame.
			if (heroModel.GetComponent<CapsuleCollider>() != null)
			{
				DestroyImmediate(heroModel.GetComponent<CapsuleCollider>());
			}
			FindAndSetRenderer(heroModel);
			// Particle objects on the model are switched off.
			var mCollider = heroModel.gameObject.GetComponentsInChildren<ParticleSystem>(true);
			foreach (var mreData in mCollider)
			{
				if (mreData == null)
				{
					UnityEngine.Debug.LogWarning("mCollider == null");
					return;
				}
				mreData.gameObject.SetActive(false);
			}
			var mCollider1 = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (var mreData in mCollider1)
			{
				if (mreData == null)
				{
					UnityEngine.Debug.LogWarning("mCollider == null");
					return;
				}
				// Keeps each skinned mesh's bounds centre but fixes the extents at 0.5 per axis.
				Bounds bnds = mreData.localBounds;
				bnds.extents = new Vector3(0.5f, 0.5f, 0.5f);
				mreData.localBounds = bnds;
			}

			// The model must contain a child named "Mesh" holding the Animation; the head bone is
			// searched under that child's parent.
			anim = Util.FindTransformByName(heroModel.gameObject.transform, "Mesh").GetComponent<Animation>();
			mTurnHead = Util.FindTransformByName(anim.gameObject.transform.parent, "Bip001 Head");
			var mChildEquip = anim.gameObject.GetComponentsInChildren<Animation>(true);

			// An Animation whose parent is named "S_actorMeshPosPoint" becomes Upanim and turns
			// off head turning.
			foreach (Animation mequip in mChildEquip)
			{
				if (mequip.transform.parent.name == "S_actorMeshPosPoint")
				{
					mTurnHead = null;
					Upanim = mequip;
				}
			}
		}
    }
	/// <summary>
	/// Runs every 0.5 s through InvokeRepeating and saves the avatar's local position under the
	/// current userID.
	/// </summary>
	void fiveSecondRuneverytime()
	{
		if (mPlayerProxy != null && mPlayerProxy.playerBaseInfo != null)
		{
			mMainSelfVector[mPlayerProxy.playerBaseInfo.userID] = gameObject.transform.localPosition;
		}

	}

    /// <summary>
    /// 动画状态机
    /// </summary>
    /// <returns></returns>
    IEnumerator AnimationStateMachine()
    {
		// Each pass waits on the nested state coroutine, so only one state runs at a time; the
		// state sets locoState before it ends to choose the next one.
		isStartAnimationShow = false;
		StartAnimationShow = -1f;
		while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
        
    }
    /// <summary>
    /// 待机动画
    /// </summary>
    /// <returns></returns>
    IEnumerator Locomotion_Stand()
    {
		// Waits until a model Animation exists.
		do
		{
			yield return new WaitForSeconds(0f);
		} while (anim == null);
		// The loop stays in Stand while the agent has no remaining distance and no path pending; a
		// new destination ends it.
		do
        {
			HandLookTimes = 3f;
			mTurnHeadSign = false;
			if (isStartAnimationShow == false)
			{
				UpdateAnimationBlend();
			}
			else
			{
				// During the idle show the clip plays until normalizedTime reaches 0.9 or the show
				// is cancelled, then Idle resumes and the 5 s timer restarts from 0.
				animnamenow= AnimationStatename(anim.gameObject);
				if (animnamenow == UpdateAnimationShowString)
				{
					do
					{
						if (isStartAnimationShow==false)
						{
							yield return null;
						}
						yield return new WaitForSeconds(0f);
					} while (anim[UpdateAnimationShowString].normalizedTime < 0.9f && isStartAnimationShow);
					if (isStartAnimationShow==true)
					{
						isStartAnimationShow = false;
						anim.CrossFade("Idle");
						if (Upanim != null)
						{
							Upanim.CrossFade("Idle");
						}
						StartAnimationShow = 0f;
						locoState = "Locomotion_Stand";
					}
					yield return null;
				}
				else
				{
					UpdateAnimationBlend();
				}
			}
			yield return new WaitForSeconds(0f);
		} while (agent.remainingDistance == 0 && !agent.pathPending);
		locoState = "Locomotion_Move";
		yield return null;
    }
    /// <summary>
    /// 走路和奔跑动画
    /// </summary>
    /// <returns></returns>
    IEnumerator Locomotion_Move()
    {
		do
        {
            yield return new WaitForSeconds(0f);
        } while (anim == null);
		#region 停止循环播放动作
		// Moving turns off both the idle show and its timer.
		isStartAnimationShow = false;
		StartAnimationShow = -1f;
		#endregion
		// Blends each frame until remainingDistance reaches 0.
		do
		{
			UpdateAnimationBlend();
			yield return new WaitForSeconds(0f);
		} while (agent.remainingDistance!=0);
        // On arrival the find-way labels are hidden and a pending NPC window is opened; OpenNPCWnd
        // opens nothing when NowChooseNPC is 无. The idle timer then restarts.
        if (Mathf.Abs(agent.remainingDistance) == 0 && !agent.pathPending)
		{
			CloseAIFindWay();
			begin = false;
			OpenNPCWnd();
			StartAnimationShow = 0f;//当人物停止时5秒后开始播放循环动作
		}
        locoState = "Locomotion_Stand";
		yield return null;
    }
    /// <summary>
    /// 动画融合
    /// </summary>
    void UpdateAnimationBlend()
    {
		if (anim == null)
		{
			return;
		}
		// Only horizontal speed counts. At 7 units/s, 7 > 6 gives Run at 7/8·1.2 = 1.05 with head
		// turning; at 3 units/s, Run plays at 3/4·0.5 = 0.375; at 0.1 or below, Idle plays.
		float speed = new Vector3(agent.velocity.x, 0, agent.velocity.z).magnitude;
		//在角色做动作的时候是不需要转头的，如果动画播放结束，转头标记置为true，LateUpdate()中check转头
		if (StartFlySignNum > 0f)
		{
			// During a dash, Run plays at double speed with no crossfade, whatever the agent's
			// speed.
			anim["Run"].speed = 2;
			mTurnHeadSign = false;
			anim.CrossFade("Run", 0.0f, PlayMode.StopAll);
			if (Upanim != null)
			{
				Upanim.CrossFade("Run");
			}
		}
		else if (speed > (walkAnimationSpeed + run2AnimationSpeed) / 2f)
        {
			anim["Run"].speed = speed / run2AnimationSpeed * 1.2f;
			mTurnHeadSign = true;
			anim.CrossFade("Run");
			if (Upanim != null)
			{
				Upanim.CrossFade("Run");
			}
		}
        else if (speed > speedThreshold)
        {
			anim["Run"].speed = speed / walkAnimationSpeed * 0.5f;
			anim.CrossFade("Run");
			if (Upanim != null)
			{
				Upanim.CrossFade("Run");
			}
		}
		else
        {
			mTurnHeadSign = false;
			anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
			if (Upanim != null)
			{
				Upanim.CrossFade("Idle");
			}
		}
	}
	/// <summary>
	/// Returns the first state reported as playing by the object's legacy animation component, or
	/// null if none is playing.
	/// </summary>
	public string AnimationStatename(GameObject obj)
	{
		foreach (AnimationState state in obj.animation)
		{
			if (obj.animation.IsPlaying(state.name))
			{
				return state.name;
			}
		}
		return null;
	}
	/// <summary>
	/// 动头
	/// </summary>
	void TurnHead()
	{
		// Runs in LateUpdate, after animation, so the copied angles override the animated head
		// pose for this frame.
		if (null != mTurnHead && null != HandLookOnce)
		{
			mTurnHead.localEulerAngles = new Vector3(HandLookOnce.transform.localEulerAngles.x % 360, HandLookOnce.transform.localEulerAngles.y % 360, HandLookOnce.transform.localEulerAngles.z % 360);
		}
	}
	/// <summary>
	/// Schedules the next look 4–5 s ahead and clones HandLook as a sibling with its local pose.
	/// The clone is destroyed after 2.5 s, after which it compares equal to null and TurnHead
	/// stops.
	/// </summary>
	void SetHandTime()
	{
		HandLookTimes = UnityEngine.Random.Range(4f, 5f);
		HandLookOnce = Instantiate(HandLook.gameObject) as GameObject;
		HandLookOnce.transform.parent = HandLook.transform.parent;
		HandLookOnce.transform.localScale = HandLook.transform.localScale;
		HandLookOnce.transform.localPosition = HandLook.transform.localPosition;
		HandLookOnce.gameObject.SetActive(true);
		if (HandLookOnce != null)
		{
			Destroy(HandLookOnce, 2.5f);
		}
	}
	/// <summary>
	/// Ids 0 and 1 both play "SpeIdle"; id 2 plays "Attack02" on anim and "SpeIdle" on Upanim. The
	/// name is kept so Locomotion_Stand can check whether the show is still playing.
	/// </summary>
	void UpdateAnimationShow()
	{
		if (StartAnimationShowId == 0)
		{
			UpdateAnimationShowString = "SpeIdle";
			anim.CrossFade(UpdateAnimationShowString, 0f, PlayMode.StopAll);
			if (Upanim != null)
			{
				Upanim.CrossFade("SpeIdle");
			}
		}
		else if (StartAnimationShowId == 1)
		{
			UpdateAnimationShowString = "SpeIdle";
			anim.CrossFade(UpdateAnimationShowString, 0f, PlayMode.StopAll);
			if (Upanim != null)
			{
				Upanim.CrossFade("SpeIdle");
			}
		}
		else if (StartAnimationShowId == 2)
		{
			UpdateAnimationShowString = "Attack02";
			anim.CrossFade(UpdateAnimationShowString, 0f, PlayMode.StopAll);
			if (Upanim != null)
			{
				Upanim.CrossFade("SpeIdle");
			}
		}
	}
	/// <summary>
	/// Called every dash frame. It stops the agent, faces the dash direction and smooth-damps
	/// toward the fixed target over 0.4 s. Up aims z at oldtransform.z − 6 with yaw 180; Left aims
	/// x at oldtransform.x + 6 with yaw 90. Diagonals move both axes by 5, each with its own
	/// velocity field.
	/// </summary>
	void PlayerStartFly()
	{
		agent.Stop(); //停止寻路功能
		switch (mEnumFly)
		{
			case EnumFly.Null:
				UnityEngine.Debug.Log("mEnumFly is Null");
				break;
			case EnumFly.Up:
				gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.SmoothDamp(gameObject.transform.localPosition.z, oldtransform.z + Move_dan, ref smoothTime, 0.4f));
				break;
			case EnumFly.Down:
				gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, Mathf.SmoothDamp(gameObject.transform.localPosition.z, oldtransform.z - Move_dan, ref smoothTime, 0.4f));
				break;
			case EnumFly.Left:
				gameObject.transform.localEulerAngles = new Vector3(0, 90, 0);
				gameObject.transform.localPosition = new Vector3(Mathf.SmoothDamp(gameObject.transform.localPosition.x, oldtransform.x - Move_dan, ref smoothTime, 0.4f), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				break;
			case EnumFly.Right:
				gameObject.transform.localEulerAngles = new Vector3(0, 270, 0);
				gameObject.transform.localPosition = new Vector3(Mathf.SmoothDamp(gameObject.transform.localPosition.x, oldtransform.x + Move_dan, ref smoothTime, 0.4f), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				break;
			case EnumFly.LeftUp:
				gameObject.transform.localEulerAngles = new Vector3(0, 135, 0);
				gameObject.transform.localPosition = new Vector3(Mathf.SmoothDamp(gameObject.transform.localPosition.x, oldtransform.x - Move_dou, ref smoothTime, 0.4f), gameObject.transform.localPosition.y, Mathf.SmoothDamp(gameObject.transform.localPosition.z, oldtransform.z + Move_dou, ref smoothTime1, 0.4f));
				break;
			case EnumFly.LeftDown:
				gameObject.transform.localEulerAngles = new Vector3(0, 45, 0);
				gameObject.transform.localPosition = new Vector3(Mathf.SmoothDamp(gameObject.transform.localPosition.x, oldtransform.x - Move_dou, ref smoothTime, 0.4f), gameObject.transform.localPosition.y, Mathf.SmoothDamp(gameObject.transform.localPosition.z, oldtransform.z - Move_dou, ref smoothTime1, 0.4f));
				break;
			case EnumFly.RightUp:
				gameObject.transform.localEulerAngles = new Vector3(0, 225, 0);
				gameObject.transform.localPosition = new Vector3(Mathf.SmoothDamp(gameObject.transform.localPosition.x, oldtransform.x + Move_dou, ref smoothTime, 0.4f), gameObject.transform.localPosition.y, Mathf.SmoothDamp(gameObject.transform.localPosition.z, oldtransform.z + Move_dou, ref smoothTime1, 0.4f));
				break;
			case EnumFly.RightDown:
				gameObject.transform.localEulerAngles = new Vector3(0, 315, 0);
				gameObject.transform.localPosition = new Vector3(Mathf.SmoothDamp(gameObject.transform.localPosition.x, oldtransform.x + Move_dou, ref smoothTime, 0.4f), gameObject.transform.localPosition.y, Mathf.SmoothDamp(gameObject.transform.localPosition.z, oldtransform.z - Move_dou, ref smoothTime1, 0.4f));
				break;
			default:
				UnityEngine.Debug.Log("mEnumFly is error" + mEnumFly);
				break;
		}
	}
	/// <summary>
	/// 打开NPC界面
	/// </summary>
	public void OpenNPCWnd()
	{
		// The guide path flag is cleared and the global guide is closed on every call, even when
		// no NPC is pending.
		GuideProxy mGuideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		if (mGuideProxy != null)
		{
			// 09打开NPC，完成触发后关闭
			mGuideProxy.guidePath = false;
		}
		Facade.Instance.SendNotification(NotifyName.CloseGlobalGuide);
		if (NowChooseNPC != EnumNPCChoose.无)
		{
			if (mPlayerProxy == null)
			{
				UnityEngine.Debug.LogWarning("PlayerProxy == null");
				return;
			}
			//等级只是作为不同类型tips显示，后端做拦截
			Dictionary<int, FunctionOpen> mDicFunctionOpen = DBStore.instance.FunctionOpenDic();
			// Every NPC except NPC6 is level-gated: a FunctionOpen entry whose NpcKey equals the
			// member name and whose OpenLevel exceeds the player level shows a tip and stops here.
			if (NowChooseNPC != EnumNPCChoose.NPC6)
			{
				foreach (var mdskey in mDicFunctionOpen.Values)
				{
					if (mdskey.NpcKey.Equals(NowChooseNPC.ToString()) && mPlayerProxy.level < mdskey.OpenLevel)
					{
						Facade.Instance.SendNotification(NotifyName.ShowTips, PublicFunction.JPGetLanguageByNameAndLv(mdskey.OpenLevel, Game.GetLanguageByKey(mdskey.Name)));
						return;
					}
				}
			}
			mDicFunctionOpen = null;
			// A pending module jump takes priority over the NPC's own window.
			if (Game.GetModuleJumpManager().jumpInfo != null)
			{
				ModuleJumpManager.JumpInfo mJumpInfo = Game.GetModuleJumpManager().jumpInfo;
				Game.GetModuleJumpManager().JumpToModule(mJumpInfo.module, mJumpInfo.userData);
				return;
			}
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			switch (NowChooseNPC)
			{
				case EnumNPCChoose.NPC1:
					PVEProxy mPVEProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
					mPVEProxy.SendReqChapterList(false);
					Game.GetUIManager().CloseWnd(MainSceneWnd.NAME, false);
					PlayerProxy mNowPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					// The saved chapter card position for this user is deleted and the first level
					// is preselected.
					string LocalData = "ChapterCardPos" + mNowPlayerProxy.playerBaseInfo.userID.ToString();
					if (PlayerPrefs.HasKey(LocalData))
					{
						PlayerPrefs.DeleteKey(LocalData);
					}
					mPVEProxy.lastSelectLevel = 1;
					Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false);
					break;
				case EnumNPCChoose.NPC2:
					EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
					Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true);
					mPlayerProxy.OverServerSytemType((uint)ServerSytemType.SYSTYPE_ARENA);
					break;
				case EnumNPCChoose.NPC3:
					Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true);
					TopArenaProxy.SendReqTopArenaSelfInfo();
					break;
				case EnumNPCChoose.NPC4:
					MountProxy mMountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
					mMountProxy.SendReqGetMount();
					MainSceneWnd mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					mMainSceneWnd.OpenHeroTrial(null);
					break;
				case EnumNPCChoose.NPC5:
					HeroRecruitProxy.SendReqGetRecruitInfo();
					Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false);
					break;
				case EnumNPCChoose.NPC6:
					MainSceneWnd mMainSceneWndNPC6 = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					mMainSceneWndNPC6.OpenMagicalBoxAndTalentChooseCardPanel();
					break;
				case EnumNPCChoose.NPC7:
					if (Game.GetUIManager().IsWndOpen(PlayerCampNewBattleWnd.NAME) == false && !Game.GetUIManager().IsWndOpening(PlayerCampNewBattleWnd.NAME))
					{
						CampProxy mCampProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
						if (mCampProxy != null)
						{
							mCampProxy.SendGetCampDatas();
						}
						// A campID of 0 opens the camp choice window; otherwise the camp main
						// window opens.
						if (mPlayerProxy.playerBaseInfo.campID == 0)
						{
							mCampProxy.mBianType = false;
							Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, true);
						}
						else
						{
							Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true);
						}
					}
					else
					{
						UnityEngine.Debug.LogWarning("正在跳转阵营战界面");
					}
					break;
				case EnumNPCChoose.NPC8:
					GuildProxy mGuildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
					// A leagueID of 0 opens the guild list and requests it; otherwise the guild
					// lobby opens.
					if (mPlayerProxy.playerBaseInfo.leagueID != 0)
					{
						Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
					}
					else
					{
						Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false);
						mGuildProxy.SendReqProGuildList();
					}
					break;
				case EnumNPCChoose.NPC9:
					Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true);
					MallProxy mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
					if (mMallProxy != null)
					{
						mMallProxy.isRecvData = false;
						PlayerShopWnd.mTypeSign = 1;
						mMallProxy.SendShopDatasItems();
					}
					break;
				case EnumNPCChoose.NPC10:
					GetStarProxy mGetStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;//GetStarUIWnd
					mGetStarProxy.mGetStarNowFloorShow = 0;
					MainSceneWnd mMainSceneWndNPC10 = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					mMainSceneWndNPC10.OpenGetStar(null);
					break;
				case EnumNPCChoose.NPC11:
					Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false);
					ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
					mPlayerProxy.OverServerSytemType((uint)ServerSytemType.SYSTYPE_ACTIVITY);
					break;
				case EnumNPCChoose.NPC12:
					Game.GetUIManager().OpenWnd(PlayerRankingWnd.NAME, true, false);
					break;
				case EnumNPCChoose.NPC14:
					TeamPVEProxy mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
					mTeamPVEProxy.TeamChallenge.SendBasicInfo();
					Game.GetUIManager().OpenWnd(TeamPVERoomLobbyWnd.NAME, false, false);
					break;
				case EnumNPCChoose.TopPVP://CrossServerPvpWnd
					break;

				case EnumNPCChoose.NPCWoldBoss://PlayerWorldBossWnd
					Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false);
					break;
				case EnumNPCChoose.NPC15:
					Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, true);
					break;
				case EnumNPCChoose.NPC13:
					// Each config string is split on "," into two parts and only the hour before
					// ":" is kept, so a value like "11:00,13:00" yields 11 and 13. The server hour
					// is checked against the resulting ranges [0,a1), [a1,a2), [a2,b1), [b1,b2)
					// and later; inside the two ranges the bun state flags decide whether a tip is
					// shown.
					mPlayerProxy.SendReqGetBun();
					int mNowTime = Game.GetTimeManager().serverDataTime().Hour;
					string m10Time = DBStore.instance.getRoleBase(139).Value;
					string m14Time = DBStore.instance.getRoleBase(140).Value;
					string[] mSplite10Time = m10Time.Split(',');
					string[] mSplite14Time = m14Time.Split(',');
					string[] mSplite10_1 = mSplite10Time[0].Split(':');
					string[] mSplite10_2 = mSplite10Time[1].Split(':');
					string[] mSplite14_1 = mSplite14Time[0].Split(':');
					string[] mSplite14_2 = mSplite14Time[1].Split(':');
					int mSplite10_1Int = int.Parse(mSplite10_1[0]);
					int mSplite10_2Int = int.Parse(mSplite10_2[0]);
					int mSplite14_1Int = int.Parse(mSplite14_1[0]);
					int mSplite14_2Int = int.Parse(mSplite14_2[0]);
					if (mNowTime >= 0 && mNowTime < mSplite10_1Int)
					{
						Facade.Instance.SendNotification(NotifyName.ShowTips, Game.GetLanguageByKey("RecoverSpiritcode1"));

					}
					else if (mNowTime >= mSplite10_1Int && mNowTime < mSplite10_2Int)
					{
						if (mPlayerProxy.bunState.bunStateAM == 0)
						{
						}
						else
						{
							Facade.Instance.SendNotification(NotifyName.ShowTips, Game.GetLanguageByKey("RecoverSpiritcode2"));
						}

					}
					else if (mNowTime >= mSplite10_2Int && mNowTime < mSplite14_1Int)
					{
						Facade.Instance.SendNotification(NotifyName.ShowTips, Game.GetLanguageByKey("RecoverSpiritcode2"));

					}
					else if (mNowTime >= mSplite14_1Int && mNowTime < mSplite14_2Int)
					{
						if (mPlayerProxy.bunState.bunStatePM == 0)
						{
						}
						else
						{
							Facade.Instance.SendNotification(NotifyName.ShowTips, Game.GetLanguageByKey("0xD007"));
						}
					}
					else
					{
						Facade.Instance.SendNotification(NotifyName.ShowTips, Game.GetLanguageByKey("0xD007"));
					}
					break;
				default:
					break;
			}
			// Cleared after handling so a later arrival does not reopen the same window.
			NowChooseNPC = EnumNPCChoose.无;
			if (PublicFunction.ShowLogSign)
			{
				UnityEngine.Debug.Log("打开" + NowChooseNPC.ToString());
			}
		}
	}
	/// <summary>
	/// 到达指定点
	/// </summary>
	/// <param name="vec"></param>
	public void Settarget(Vector3 vec)
	{
		target = vec;
		begin = true;
		agent.SetDestination(target);
	}
	/// <summary>
	/// Hides both find-way labels when they exist.
	/// </summary>
	void CloseAIFindWay()
	{
		UILabel mUILabel = PublicFunction.GetComponentByLocalPath<UILabel>(null, "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/UIOtherPlayers/LabelFindway");
		if (mUILabel != null)
		{
			mUILabel.gameObject.SetActive(false);
		}
		mUILabel = PublicFunction.GetComponentByLocalPath<UILabel>(null, "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/LabelFindway");
		if (mUILabel != null)
		{
			mUILabel.gameObject.SetActive(false);
		}
	}
	float m_axisX = 0f;
	float m_axisY = 0f;
	/// <summary>
	/// Input.mousePosition has y pointing up, so positive y is an upward swipe. A straight
	/// direction needs 2·|minor| ≤ |major|, about 26.6° around the axis; otherwise a diagonal is
	/// picked. For example, (30,−50) gives 60 &gt; 50 and 100 &gt; 30, so RightDown. A delta
	/// exactly on 2|x| = |y| picks Up or Down because those tests come first.
	/// </summary>
	void MathFandx(float x, float y)
	{
		if (MathAbs(x) == 0f && MathAbs(y) == 0f)
		{
			if (PublicFunction.ShowLogSign)
			{
				UnityEngine.Debug.Log("无动作");
			}
			mEnumFly = EnumFly.Null;
		}
		//上 2|x|小于|y|
		else if ((x >= 0f && y >= 0f && (2 * MathAbs(x)) <= MathAbs(y)) || (x <= 0f && y >= 0f && (2 * MathAbs(x)) <= MathAbs(y)))
		{
			mEnumFly = EnumFly.Up;
		}
		//下2|x|小于|y|
		else if ((x <= 0f && y <= 0f && (2 * MathAbs(x)) <= MathAbs(y)) || (x >= 0f && y <= 0f && (2 * MathAbs(x)) <= MathAbs(y)))
		{
			mEnumFly = EnumFly.Down;
		}
		//左2|y|小于|x|
		else if ((x <= 0f && y <= 0f && (2 * MathAbs(y)) <= MathAbs(x)) || (x <= 0f && y >= 0f && (2 * MathAbs(y)) <= MathAbs(x)))
		{
			mEnumFly = EnumFly.Left;
		}
		//右2|y|小于|x|
		else if ((x >= 0f && y >= 0f && (2 * MathAbs(y)) <= MathAbs(x)) || (x >= 0f && y <= 0f && (2 * MathAbs(y)) <= MathAbs(x)))
		{
			mEnumFly = EnumFly.Right;
		}
		//左上 2|y|大于|x| || 2|y|大于|x| || 2|x|大于|y|
		else if (x <= 0f && y >= 0f && (2 * MathAbs(y)) >= MathAbs(x) && (2 * MathAbs(x)) >= MathAbs(y))
		{
			mEnumFly = EnumFly.LeftUp;
		}
		//右上 2|y|大于|x| || 2|y|大于|x| || 2|x|大于|y|
		else if (x >= 0f && y >= 0f && (2 * MathAbs(x)) >= MathAbs(y) && (2 * MathAbs(y)) >= MathAbs(x))
		{
			mEnumFly = EnumFly.RightUp;
		}
		//左下 2|y|大于|x| || 2|y|大于|x| || 2|x|大于|y|
		else if (x <= 0f && y <= 0f && (2 * MathAbs(x)) >= MathAbs(y) && (2 * MathAbs(y)) >= MathAbs(x))
		{
			mEnumFly = EnumFly.LeftDown;
		}
		//右下 2|y|大于|x| || 2|y|大于|x| || 2|x|大于|y|
		else if (x >= 0f && y <= 0f && (2 * MathAbs(x)) >= MathAbs(y) && (2 * MathAbs(y)) >= MathAbs(x))
		{
			mEnumFly = EnumFly.RightDown;
		}
	}
	float MathAbs(float abs)
	{
		return Math.Abs(abs);
	}
	/// <summary>
	/// Degrees of the line from the object's local position to the hit point in the x–y plane;
	/// Math.Atan limits it to −90..90, and dx = 0 gives ±90, or NaN when dy is also 0.
	/// </summary>
	public double ReturnAtan(GameObject self, RaycastHit other)
	{
		return Math.Atan((other.point.y - self.transform.localPosition.y) / (other.point.x - self.transform.localPosition.x)) * 180 / Math.PI;
	}
}
