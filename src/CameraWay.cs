/*
 * Drives the main-scene camera rig: it follows the player model, fades objects between the camera
 * and the view, and tweens between a near and a far camera pose on scroll or pinch. Start does the
 * one-time setup: it records the scene NPCs' positions, replaces the player model with a clone,
 * places player and pet, starts the offline-player requests, and picks day or night and the
 * weather. After that, fiveSecondRun runs on a repeating invoke and asks the server for other
 * players near whichever scene NPC is closest. CloneOtherPlayers spawns those players and appends
 * to the two parallel lists that ShowDoorplateUpdate reads to place name plates.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
/** 描述 :  相机对着的要移动的脚本  挂在Mian Camera 的父级上   */
public class CameraWay : MonoBehaviour {
	public bool                        OpenDebug             = false;										//打开数据
	/// <summary>
	/// Assigned in Start, so it is null before the first Start and then refers to the most recently
	/// started instance.
	/// </summary>
	public static CameraWay            pCameraWay;                                                           
	public GameObject                  OtherPlayersMainObj                                   ;                 //拷贝其他玩家对象的主体
	private MallProxy                  mMallProxy                                            ;                 //协议层
	public GameObject                  weather;																//天气
	public GameObject                  camweather;															//相机应用的主场景天气
	public GameObject                  NPC                                                   ;                 //自己扮演的主角npc
	public GameObject                  Pet                                                   ;                 //自己扮演的主角后面跟着的宠物跟
	public Camera m_cam                                                                      ;                 //主摄像机
	/// <summary>
	/// Kept index-aligned with m_modelTransforms: ShowDoorplateUpdate pairs entry i of each list,
	/// and CloneOtherPlayers appends to both together.
	/// </summary>
	public List<Vector2> majorDoorplateOffsets                                               ;                 //偏移的X，Z坐标
	public Vector2 majorDoorplateOffsetsSelf                                                 ;                 //自己的偏移的X，和Z坐标
	
	public List<Transform> m_modelTransforms                                                 ;                 //自己的位置和宽度特效
	/// <summary>
	/// Static, so it keeps values across scene loads; keyed by GameObject name, so two scene NPCs
	/// with the same name share one entry and the later one wins.
	/// </summary>
	public static Dictionary<string,Vector3>  MainSceneNPCWay = new Dictionary<string, Vector3>()   ;          //存储mMainSceneNPC的localposition
	public List<GameObject>  mMainSceneNPC             = new List<GameObject>()              ;                 //主场景NPC
	private float                      MainfieldOfView                                       ;                 //相机的视野大小
	private float                      MainfieldOfViewLess = 50                              ;                 //相机的最小视野大小
	private bool                       isOperateMain                                         ;                 //操作相机参数
	private Dictionary<int, SanGuo.DB.NPC> NPCDic;																//NPC表中所有数据
	/// <summary>
	/// Renderers faded by the camera ray; entries are added but never removed, so a restore pass
	/// also touches renderers that are no longer in the ray.
	/// </summary>
	private List<Renderer>             colliderObject      =  new List<Renderer>()           ;                 //碰撞到的物体
	
	public GameObject VisualAngle1                                                           ;                 //远景的远视角
	public GameObject VisualAngle2                                                           ;                 //近景的近视角
	
	//偏移量
	private Vector2 tmpV2 = Vector2.zero                                                     ;
	private Vector3 tmpV3 = Vector3.zero                                                     ;
	
	//光照
	public bool LightMapSign = false                                ;
	public Texture2D[] LightMap1 = null                             ;  //晚上贴图
	public Texture2D[] LightMap2 = null                             ;  //白天贴图
	
	/// <summary>
	/// Overwritten in Start with LightMap1.Length; LightMap2 must have at least that many entries.
	/// </summary>
	private int LightMapNum = 3                                     ;
	private LightmapData[] mLightmapData1                           ;
	private LightmapData[] mLightmapData2                           ;
	
	public Texture2D SunBg                                          ;
	public Texture2D NightBg                                        ;
	
	//雾色
	public Color DayfogColor                                        ;
	public Color NightfogColor                                      ;
	public float DayfogStartDistance                                ;
	public float DayfogEndDistance                                  ;
	public float NightfogStartDistance                              ;
	public float NightfogEndDistance                                ;
	
	
	//手机上范围缩放
	private Vector2 oldPosition1 = Vector2.zero                     ;
	private Vector2 oldPosition2 = Vector2.zero                     ;
	/// <summary>
	/// Starts null, so the first fiveSecondRun that finds any NPC counts as a change and sends the
	/// module requests.
	/// </summary>
	private string NowNearNPCName = null;                                                                      //当前最近的NPC的名称
	
	private int uiRootSizeY                                         ;
	
	/// <summary>
	/// Reset to 0 in Start and set from the weighted roll; only the value 1 selects the LightMap1
	/// and daytime branch.
	/// </summary>
	public static int Rans = 0;																				   //记录是早上还是晚上
		
	/// <summary>
	/// Lazily cached: 0 means not yet fetched, so a UI root height that really is 0 would be
	/// fetched again on every read.
	/// </summary>
	private  int PropUiRootSizeY {
		get { 
			if (uiRootSizeY == 0) {
				uiRootSizeY = (int)Game.GetUIRootSize ().y;
			}
			return uiRootSizeY;
		
		}
	}
                                                     
	//显示UI头名字
	public void ShowDoorplateUpdate(List<Transform> doorplateUIs) {
		// Walks only as far as all three conditions allow, so extra plates past the shorter of the
		// two lists are left where they were.
		for (int i = 0; i < doorplateUIs.Count; i++) {
			if(i <m_modelTransforms.Count && i< majorDoorplateOffsets.Count && m_cam !=null) {
				tmpV2 = Util.CaculateNguiPos(m_cam,m_modelTransforms[i],majorDoorplateOffsets[i],PropUiRootSizeY);
				tmpV3.x = tmpV2.x;
				// Lifts the plate by 8 units per unit the camera sits below local height 14.4,
				// e.g. a camera at y 10.4 adds (14.4 - 10.4) * 8 = 32; at 14.4 nothing is added.
				tmpV3.y = tmpV2.y + (14.4f - m_cam.transform.localPosition.y) * 8;
				tmpV3.z = 0.0f;	
				doorplateUIs[i].localScale = m_modelTransforms[i].localScale;
				doorplateUIs[i].localPosition = tmpV3;
			}
			
		}
	}
		
	//显示UI自己
	public void ShowSelfUpdate(Transform tran) {
		// Uses the same projection and height correction as the other plates, but with the player
		// model and the single self offset.
		tmpV2 = Util.CaculateNguiPos(m_cam,NPC.transform,majorDoorplateOffsetsSelf,PropUiRootSizeY);
		tmpV3.x = tmpV2.x;
		tmpV3.y = tmpV2.y + (14.4f - m_cam.transform.localPosition.y) * 8;
		tmpV3.z = 0.0f;	
		
		tran.localPosition =  tmpV3;
	}
		
	void Awake()
    {
		// The NPC table is cached here once; if DBStore is not ready, NPCDic stays null and
		// fiveSecondRun only logs a warning when the nearest NPC changes.
		if(DBStore.instance != null)
		{
			NPCDic = ((DBStore)DBStore.instance).NPCDic();														//NPC表中所有数据
		}
    }
	
	//4.5.添加 请求列表
	public void ReqLoadHeroNPC()
    {
        if (mMallProxy != null)
        {
            // The request is sent through a static call; the instance is checked only to make sure
            // the proxy exists.
            MallProxy.SendNGReqPullOfflinePersons(20);
        }			
		// Starts at once and repeats every 2 seconds; each call to this method adds another
		// repeating invoke of fiveSecondRun.
		InvokeRepeating("fiveSecondRun", 0, 2);										//2秒执行一次
    }
	
	void Start () {
		pCameraWay = this;
		// The client person cache is cleared before ReqLoadHeroNPC runs further down, so the
		// replies fill an empty dictionary.
		mMallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if(mMallProxy != null)
		{
			mMallProxy.mClientPersonInfoDic.Clear();															//清除本地存储客户端的玩家信息列表
		}
		Camera MainCamera = PublicFunction.GetComponentByLocalPath<Camera>(gameObject,"Main Camera");
		MainfieldOfView =  MainCamera.fieldOfView;															//相机的视野大小
		for(int vv = 0 ; vv < mMainSceneNPC.Count ; vv ++)   													//记录NPC原本的位置
		{
			// Records each scene NPC's starting local position before anything moves them.
			MainSceneNPCWay[mMainSceneNPC[vv].name]  = mMainSceneNPC[vv].transform.localPosition;				//存储主场景里面的npc的初始位置
		}
		if(Game.GetUIManager() != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME) != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>() != null){
			Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().SetTweenCol();							//在场景未加载出来时会出现UI按钮没出现UITweenColor的情况，此时先设置非主场景的初始化.必须加载预制才能进行赋值
		}
		MainSceneWndComponent.TweenColbol = true;																											 //在进入主场景后将判断tween回复原状
		for(var i = 0;i < majorDoorplateOffsets.Count;i++)
        {
            // With a field of view of 60 the offset becomes (0, 10); with 70 it becomes (0, 0).
            // Only entries present at Start are set, and clones appended later get Vector2.zero.
            majorDoorplateOffsets[i] = new Vector2(0, -MainfieldOfView + 70f);																				//初始偏移量 = -y 即是视野大小的相反数
        }
		majorDoorplateOffsetsSelf = new Vector2(0,-MainfieldOfView + 70f);																					//初始偏移量 = -y 即是视野大小的相反数
		if(Game.GetAudioManager() != null){
			SetWeather(Game.GetAudioManager().isWeather)																									//设置天气
			;
		}
		

		PlayerProxy PlayerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;							//玩家信息协议层

		// Seeds the stored position with the origin the first time this user enters, so the
		// restore step below always finds an entry.
		if(PlayerProxy != null && PlayerProxy.playerBaseInfo != null && !AgentLocomotion.mMainSelfVector.ContainsKey(PlayerProxy.playerBaseInfo.userID)){			//记录自己NPC的最后位置
			AgentLocomotion.mMainSelfVector[PlayerProxy.playerBaseInfo.userID] = Vector3.zero;
		}
		
		//先做好克隆
		if(DBStore.instance != null)																										//NPC表中所有数据
		{
			// The clone takes the template's parent, rotation, scale and name, is placed at the
			// origin, and replaces the template, which is destroyed at once. NPC must point at the
			// clone before the pet is given its target.
			GameObject NPC1 = Instantiate(NPC) as GameObject;
			NPC1.transform.parent = NPC.transform.parent;
			NPC1.transform.localEulerAngles = NPC.transform.localEulerAngles;
			NPC1.transform.localScale = NPC.transform.localScale;
			NPC1.transform.localPosition = new Vector3(0,0,0) ;
			NPC1.gameObject.SetActive(true);
			NPC1.gameObject.name = NPC.gameObject.name;
			DestroyImmediate(NPC);
			NPC = NPC1;
		}
		//自己
		Pet.GetComponent<PetAgentLocomotion>().player = NPC;
		Pet.transform.localPosition = new Vector3(0,0,0); 
		ReqLoadHeroNPC();																													//请求来自服务器的数据，离线人员


		
		// Moves player and pet onto the same stored point, which is the origin on a first visit
		// because of the seeding above.
		if(PlayerProxy != null && AgentLocomotion.mMainSelfVector.ContainsKey(PlayerProxy.playerBaseInfo.userID))							//回到上来位置
		{				
			NPC.transform.localPosition = AgentLocomotion.mMainSelfVector[PlayerProxy.playerBaseInfo.userID];  //主角到达
			Pet.transform.localPosition = AgentLocomotion.mMainSelfVector[PlayerProxy.playerBaseInfo.userID];  //宠物到达
		}
		
		//设置日月
		if(DBStore.instance != null)																										//记录是昼夜的
		{
			List<Rising> mRisingDicList = new List<Rising>(  ((DBStore)DBStore.instance).RisingDic().Values);
			int Randtime = 0;
			Randtime = Game.GetTimeManager().serverRemainTime();
			Rans = 0;
			// Every entry whose Time is below the server time rolls again, so the result comes
			// from the last qualifying entry in dictionary order. If none qualify, Rans stays 0
			// and the second lightmap set is used.
			for(int vv = 0 ; vv < mRisingDicList.Count ; vv ++)
			{
				if(Randtime > mRisingDicList[vv].Time) {
					List<Advert> mRisingList = new List<Advert>();
					for(int i = 0 ; i < mRisingDicList[vv].State.Count ; i ++) {
						mRisingList.Add(new Advert(){id = mRisingDicList[vv].State[i].id, Weight = mRisingDicList[vv].State[i].count});
					}
					// Draws one id by weight from the entry's State list; the count field is used
					// as the weight.
					Rans = PublicFunction.GetRandomList(mRisingList,1)[0].id;
				}
			}
			LightMapSign = (Rans == 1);
		
			//更换天光黑夜的灯光贴图
			LightMapNum = LightMap1.Length;
			mLightmapData1 = new LightmapData[LightMapNum];
			mLightmapData2 = new LightmapData[LightMapNum];
			for(int i = 0 ; i < LightMapNum ; i ++)
			{
				mLightmapData1[i] = new LightmapData();
				mLightmapData1[i].lightmapFar = LightMap1[i];
				
				mLightmapData2[i] = new LightmapData();
				mLightmapData2[i].lightmapFar = LightMap2[i];
			}
			
			
			if(LightMapSign) {
				// With Rans equal to 1, this branch applies the first lightmap set, the SunBg sky
				// texture and the Day fog values.
				LightmapSettings.lightmaps = mLightmapData1;
				//天光
				if(SunBg != null) {
					PublicFunction.GetComponentByLocalPath<Renderer>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject,"MainSceneModel1/Base/MainScene_Sky").material.mainTexture = SunBg;
				}
				RenderSettings.fogStartDistance = DayfogStartDistance;	
				RenderSettings.fogEndDistance = DayfogEndDistance;		
				RenderSettings.fogColor = DayfogColor;		
			} else {
				LightmapSettings.lightmaps = mLightmapData2;
				//黑夜模型显示
				PublicFunction.GetComponentByLocalPath<Transform>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject,"MainSceneModel1/Night").gameObject.SetActive(true);
				//夜晚的粒子效果的生成
				ParticleSystem[] pp = PublicFunction.GetComponentByLocalPath<Transform>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject,"MainSceneModel1/Night").gameObject.GetComponentsInChildren<ParticleSystem>(true);
				// Adds SceneObjSetActive to each particle system under the Night node, including
				// inactive ones, and skips any that already have it.
				foreach(ParticleSystem p in pp)
				{
					if(p.GetComponent<SceneObjSetActive>() == null)
					{
						p.gameObject.AddComponent<SceneObjSetActive>();
					}
				}
				//黑夜的天跟换
				if(NightBg != null) {
					PublicFunction.GetComponentByLocalPath<Renderer>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject,"MainSceneModel1/Base/MainScene_Sky").material.mainTexture = NightBg;
				}	
				RenderSettings.fogStartDistance = NightfogStartDistance;	
				RenderSettings.fogEndDistance = NightfogEndDistance;
				RenderSettings.fogColor = NightfogColor;
			}
		}
		
	}
	
	//设置开始位置
	public void SetVector(Vector3 vec) {
		// Each object is moved only if it exists. The pet lands one unit along local x from the
		// given point, so the two do not overlap.
		if(NPC != null) {
			NPC.transform.localPosition = vec;
		}
		if(Pet != null) {
			Pet.transform.localPosition = vec = vec + new Vector3(1,0,0);
		}
	}
	
	void Update () {
		//镜头跟随
		if(NPC != null) {
			// The rig takes the player's world position every frame; this component sets no
			// rotation here.
			this.transform.position = NPC.transform.position;
		}
		//进入凤翔酒肆区域相机视野
		if(PublicFunction.GetDistance(NPC.transform.localPosition,mMainSceneNPC[1].transform.localPosition) < 25) {
			RaycastHit [ ] hit = Physics.RaycastAll(m_cam.transform.position,m_cam.transform.forward, 100);//检测碰撞的物体 射线穿过的所有物体
	        // The ray reaches 100 units from the camera along its forward direction. Two or more
	        // hits mean something besides a single object is in the way.
	        if(hit.Length > 1)
	        {
				if(OpenDebug){
		          	Debug.Log(" hit.Length ="+hit.Length)			;															//碰撞到的物体
				}                    																										
					for(int i = 0;i < hit.Length;i++)
		          	{
			              Renderer _renderer = hit[i].collider.gameObject.GetComponent<Renderer>();												//碰撞到的物体
				          if(_renderer == null) {
					            	// The first hit without a Renderer ends the pass, so hits
					            	// after it are neither faded nor checked for snow.
					            	break;
			              }
			              if(_renderer.gameObject.name != "SG_Env_MainScene_Snow")  {
			                  	// Each faded renderer is recorded once, so the loops below can
			                  	// restore it.
			                  	if(!colliderObject.Contains(_renderer))   {
			                       colliderObject.Add(_renderer);
			                   	}
			                    SetMaterialsColor(_renderer,0.5f);
			              } else if(_renderer.gameObject.name == "SG_Env_MainScene_Snow" && hit.Length == 2) {
							   for(int j = 0 ; j < colliderObject.Count ; j ++) {
			                        SetMaterialsColor(colliderObject[j],1.0f);
			                   }
			              }
			              _renderer = null;
		          	}
				}
	        else
	        {
	            // With one hit or none, everything faded earlier is restored.
	            for(int i = 0;i < colliderObject.Count;i++)
	            {
	               SetMaterialsColor(colliderObject[i],1.0f);
	            }
	        }
	        hit = null;
		}
		#region 非手机点击
		//非手机点击  
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
			// Desktop and editor builds use the scroll wheel: forward tweens to the near pose and
			// backward to the far pose. Touch input below is read only on other platforms.
			if(Input.GetAxis("Mouse ScrollWheel") > 0) {
				setCamPos(true);//设置相机的位置
			} else if(Input.GetAxis("Mouse ScrollWheel") < 0 ) {
				setCamPos(false);//设置相机的位置
			}
			if(Input.GetMouseButtonDown(0)){
	          	myOnMouseDown();
			}
			if(isOperateMain) {
	          	myOnMouseDrag();
			}	
		}  
		#endregion
		#region 手机点击
		//点击
		else if(Input.touchCount > 1) {
			// A pinch is handled only while at least one of the first two touches is moving.
			if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {
					
				Vector3 vec1 = Input.GetTouch(0).position;
				Vector3 vec2 = Input.GetTouch(1).position;
				
				// The first pinch compares against the zero-initialised positions, so the old gap
				// is 0 and it counts as enlarging whenever the fingers are apart.
				if(isEnlarge(oldPosition1,oldPosition2,vec1,vec2)) {
					setCamPos(true);//设置相机的位置
				} else {
					setCamPos(false);//设置相机的位置
				}
				oldPosition1 = vec1;
				oldPosition2 = vec2;
				
			}
		} else if(Input.touchCount > 0 && Input.touchCount == 1) {
			if( Input.GetTouch(0).phase == TouchPhase.Began ){
	          	myOnMouseDown();
			} 
			if(isOperateMain) {
				if(Input.GetTouch(0).phase == TouchPhase.Moved) {
	              myOnMouseDrag();
				}
			}
		} 
		#endregion
		}
	
	//设置天气
	public void SetWeather(bool bol) 
	{
		// The bool turns weather off when true. When it is false, both roots are enabled and one
		// weather id is rolled the same way as the day/night state, using each qualifying entry's
		// Weather list.
		if(!bol) {
			weather.gameObject.SetActive(true);
			camweather.gameObject.SetActive(true);
			List<Rising> mRisingDicList = new List<Rising>(  ((DBStore)DBStore.instance).RisingDic().Values);
			int Randtime = 0;
			Randtime = Game.GetTimeManager().serverRemainTime();
			int weatherId = 0;
			for(int vv = 0 ; vv < mRisingDicList.Count ; vv ++)
			{
				// As with the day/night roll, the last qualifying entry decides. If none qualify,
				// weatherId stays 0 and is looked up like any other id.
				if(Randtime > mRisingDicList[vv].Time) {
					List<Advert> mRisingList = new List<Advert>();
					for(int i = 0 ; i < mRisingDicList[vv].Weather.Count ; i ++) {
						mRisingList.Add(new Advert(){id = mRisingDicList[vv].Weather[i].id, Weight = mRisingDicList[vv].Weather[i].count});
					}
					weatherId = PublicFunction.GetRandomList(mRisingList,1)[0].id;
				}
			}
			// Calls the int overload, which hides every child and shows the one named after the
			// id.
			SetWeather(weatherId);
		}
		else {
			weather.gameObject.SetActive(false);
			camweather.gameObject.SetActive(false);
		}
	}
	
	public void SetWeather(int weathersign)
	{
		//清除所有的1，2，3
		Transform weatherTransform = weather.transform;
		// Every child of both roots is hidden first, so at most one weather child per root stays
		// on.
		for(int i = 0 ; i < weatherTransform.childCount ; i ++)
		{
			weatherTransform.GetChild(i).gameObject.SetActive(false);
		}
		Transform camweatherTransform = camweather.transform;
		for(int i = 0 ; i < camweatherTransform.childCount ; i ++)
		{
			camweatherTransform.GetChild(i).gameObject.SetActive(false);
		}
		
		//根据条件打开
		if(PublicFunction.GetComponentByLocalPath<Transform>(weather,weathersign.ToString()) != null)
		{
			weather.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<Transform>(weather,weathersign.ToString()).gameObject.SetActive(true);
		}
		if(PublicFunction.GetComponentByLocalPath<Transform>(camweather,weathersign.ToString()) != null)
		{
			camweather.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<Transform>(camweather,weathersign.ToString()).gameObject.SetActive(true);
		}
	}
	
	
	
	#region 设置碰撞透明度
	//碰撞透明
	private void SetMaterialsColor(Renderer _renderer ,float Transpa) {
	 	// The snow object and anything tagged Terrain are never changed.
	 	if(_renderer)
	 	{	
			if(_renderer.gameObject.name == "SG_Env_MainScene_Snow" || _renderer.gameObject.tag == "Terrain") {
				return;
			}
			// Full alpha switches to the cutout shader, and any other value switches to the
			// blended transparent shader. Renderer.material gives the renderer its own material
			// instance, so only that renderer changes.
			if(Transpa == 1)
			{
				_renderer.material.shader = Shader.Find("Transparent/Cutout/Diffuse");
			 	_renderer.material.color = new Color(_renderer.material.color.r,_renderer.material.color.g,_renderer.material.color.b,Transpa);			//透明度
			}else
			{
				_renderer.material.shader = Shader.Find("Transparent/Diffuse");
			 	_renderer.material.color = new Color(_renderer.material.color.r,_renderer.material.color.g,_renderer.material.color.b,Transpa);			//透明度
			}
		}	
	}
	#endregion
	
	
	#region 设置相机位置
	private void setCamPos(bool isEnl)
	{
		// Any running tween is destroyed immediately, so the new one starts from the camera's
		// current pose even in the middle of a move.
		if(m_cam.GetComponent<TweenPosition>() != null){
			DestroyImmediate(m_cam.GetComponent<TweenPosition>());
		}
		
		TweenPosition mm = m_cam.gameObject.AddComponent<TweenPosition>();
		mm.from = m_cam.transform.localPosition;
		if(isEnl)
		{
			mm.to = VisualAngle2.transform.localPosition;	
		}else
		{
			mm.to = VisualAngle1.transform.localPosition;		
		}
		mm.duration = 0.5f;
		mm.delay = 0.0f;
		// Each tween runs for 0.5 seconds and follows Time.timeScale, so pausing time also pauses
		// the camera move.
		mm.ignoreTimeScale = false;		
		mm = null;
		
		if(m_cam.GetComponent<TweenRotation>() != null){
			DestroyImmediate(m_cam.GetComponent<TweenRotation>());
		}
		
		TweenRotation tween = m_cam.gameObject.AddComponent<TweenRotation>();
		tween.from = m_cam.transform.localEulerAngles;
		if(isEnl)
		{
			tween.to = VisualAngle2.transform.localEulerAngles;	
		}else
		{
			tween.to = VisualAngle1.transform.localEulerAngles;		
		}
		tween.duration = 0.5f;
		tween.delay = 0.0f;
		tween.ignoreTimeScale = false;		
		tween = null;
	}
	#endregion
	
	#region 安卓设备判断远景和近景视角
	//(安卓设备)检查两指是否接触
	private bool isEnlarge( Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2 )
	{
		//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
		float oldGap = (oP1 - oP2).sqrMagnitude;
		float newGap = (nP1 - nP2).sqrMagnitude;
		return oldGap < newGap;
	}
	#endregion
	
	#region 非手机
	private void myOnMouseDown() 
	{
		// Sets the flag that lets the drag handler run each frame.
		isOperateMain = true;
	}
	private void myOnMouseUp() 
	{
		isOperateMain = false;
	}
	private void myOnMouseDrag() 
	{
	} 
	#endregion
	//2秒刷新 NPC附近模块
	public void fiveSecondRun()
    {
		string oldnowNearNPCName = NowNearNPCName;															//处理最近的NPC的进场和出场时间
		// Any NPC 999 units or farther away can never become the nearest; with an empty list the
		// name is left unchanged.
		float nearest = 999;
		for(int i = 0 ; i < mMainSceneNPC.Count ; i ++) {
			float distance = PublicFunction.GetDistance(NPC.transform.localPosition , mMainSceneNPC[i].transform.localPosition);
			if(nearest > distance) {
				nearest = distance;
				NowNearNPCName = mMainSceneNPC[i].name;
			}
		}
		
		// Requests are sent only when the nearest name changes, so standing near one NPC sends
		// them once.
		if(oldnowNearNPCName != NowNearNPCName ) {														//最近的NPC发生了变化
			if(NPCDic != null)
			{
				foreach(SanGuo.DB.NPC mNpc in NPCDic.Values)																		//NPC表中所有数据
				{
					// The whole table is scanned, and every row whose NpcKey equals the name
					// repeats the leave, join and pull requests.
					if(mNpc.NpcKey.Equals(NowNearNPCName.ToString()))																//测试查看NPC是否存在
					{
						MallProxy.SendNGReqLeaveModule();																				//请求退出离线玩家模块npc
						MallProxy.SendNGReqJoinModule(mMallProxy.GetNPCIdFromName(NowNearNPCName));										//加入NPC离线模块集合
						if( PublicFunction.ShowLogSign)							
						{						
							Debug.Log("NPC变更，开始请求最近玩家信息,NPCid = "+ mNpc+ "NPCname = " + NowNearNPCName.ToString());
						}						
						
						// Only the number of free places reported by the proxy is requested; zero
						// or less sends no pull.
						int LessCanAckNum = mMallProxy.GetLessCanAckNPCNum(NowNearNPCName);												//显示的个数
						if(LessCanAckNum > 0) {																							//显示的个数
							MallProxy.SendNGReqPullModulePersons(mMallProxy.GetNPCIdFromName(NowNearNPCName),(uint)LessCanAckNum);		//请求拉取指定离线玩家模块玩家列表
						} else {
							if( PublicFunction.ShowLogSign)	
							{	
								Debug.Log("该NPC附近玩家已满，无需请求");
							}						
						}
					}
				}
			}else
			{
				Debug.LogWarning("NPCDic == null");	
			}
		}
    }
	
	//这里是复制其他玩家的数据
	public GameObject CloneOtherPlayers(uint npcid , PersonInfo info)																				//显示其他玩家
	{
		// The clone shares the template's parent and scale; when other players are masked, its
		// scale is set to zero so it stays but is not seen.
		GameObject NewObj = Instantiate(OtherPlayersMainObj.gameObject) as GameObject;														//克隆主场景里面的其他玩家
		NewObj.transform.parent = OtherPlayersMainObj.transform.parent;
		NewObj.transform.localScale = OtherPlayersMainObj.transform.localScale;
		// This reads the audio manager without a null check, unlike Start.
		if(Game.GetAudioManager().isMaskPlayer) 
		{
			NewObj.transform.localScale = Vector3.zero;
		}
		// The clone is placed within 4 units on x and z of the scene NPC whose name matches npcid.
		// If no name matches, the last pass puts it on the player instead. With an empty NPC list,
		// no position is set and it is not activated.
		for(int i = 0 ; i < mMainSceneNPC.Count ; i ++) 
		{
			if(mMainSceneNPC[i].name == mMallProxy.GetNameFromNPCId(npcid))
			{																																//呼出npc的位置
				NewObj.transform.localPosition = mMainSceneNPC[i].transform.localPosition+ new Vector3(Random.Range(-4f,4f),0,Random.Range(-4f,4f));
				NewObj.gameObject.SetActive(true);
				break;
			}
			else if(i == mMainSceneNPC.Count - 1)
			{																																//呼出自己的位置	
				NewObj.transform.localPosition = NPC.transform.localPosition;
				NewObj.gameObject.SetActive(true);
				break;
			}		
		}
		// The zero offset and the transform are appended together so the two lists stay aligned
		// for ShowDoorplateUpdate.
		NewObj.GetComponent<AIMainSceneOtherPlayers>().InitData(info);																		//开始路线
		majorDoorplateOffsets.Add(Vector2.zero);																							//添加名字
		m_modelTransforms.Add(NewObj.transform);																							//添加宽度
		return NewObj;
	}
	//改变复制的玩家的方向
	public void ChangeEndWay(string npcName , PersonInfo info) {
		// A player is found by comparing object names with the uid text. Every object with that
		// name is redirected, not only the first.
		for(int i = 0 ;i  < m_modelTransforms.Count ; i ++) 
		{
			if(m_modelTransforms[i].gameObject.name == info.uid.ToString())
			{
				AIMainSceneOtherPlayers vv = m_modelTransforms[i].GetComponent<AIMainSceneOtherPlayers>();													//单个走动脚本
				// A negative WalkWait stops the current walk and restarts with 0. Otherwise the
				// first argument is a random int from 1 to 7, because the int Range excludes its
				// upper bound.
				if(vv.WalkWait < 0) {
					vv.IamWalking = false;																					//结束上一段走动
					vv.StartFind(0,npcName);																				//开始走动
				} else {
					vv.StartFind(Random.Range(1,8),npcName);																//开始走动
				}
			}
		}
	}
}
