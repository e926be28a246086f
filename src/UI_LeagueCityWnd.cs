/*
 * Drives the league-war city screen: it fills the attacker or defender panel from
 * LeagueFightProxy, draws the gate and city HP bars, and places the player's 3D model on a camera
 * rig with an NGUI label that follows it. Init must run before Start, because Start's CloneModel
 * reads cityInfo, which only Init copies from the proxy. Start then begins a one-second tick. The
 * tick counts down to the next gate attack, re-requests city info from the server, and fires
 * randomized camera-shake and sky effects. Player rows are built through PUIWrapContent callbacks,
 * and clicks on them send fight or list requests through LeagueFightProxy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using Battle;
using System.Linq;
using CALNEREN.Patterns;
using Object = UnityEngine.Object;

/// <summary>
/// 联盟战模型方法
/// </summary>
public class UI_LeagueCityWnd : MonoBehaviour
{

	/// <summary>
	/// Snapshot of the proxy's city state taken in Init. byAttackOrDefend picks the panel and the
	/// model anchor, and its HP, gate and countdown fields feed the bars and the timer.
	/// </summary>
	private NGAckCityInfo cityInfo;
	    
	/// <summary>
	/// Player list behind the wrap rows. Init and SetUserList replace it from the proxy, and the
	/// item callbacks and MSGEmabttle index it by row number.
	/// </summary>
	private LeagueFightProxy.UserInfoList userInfo;
	
	/// <summary>
	/// Fetched in Init. fiveSecondRun and MSGRefresh read it, so the tick started in Start also
	/// depends on Init having run.
	/// </summary>
	private LeagueFightProxy leagueFightProxy;
	
	public UILegionWarCommonPart mUILegionWarCommonPart;
	
	/// <summary>
	/// Row list for the attacker panel, capped at five visible entries.
	/// </summary>
	public PUIWrapContent offensiveWrap;
	
	/// <summary>
	/// Row list for the defender panel, with the same five-row cap.
	/// </summary>
	public PUIWrapContent guardWrap;
	
	public GuildWarCityRank offensiveRank;
	
	public GuildWarCityRank guardRank;
	
	/// <summary>
	/// Gate widget. Init and SetGateObj look up its "CityTime", "SBG/SSpr" and "CityHP" children.
	/// </summary>
	public GameObject gateObj;
	
	public GameObject offensivePar;
	
	public GameObject guardPar;
	
	public UILabel attackNum;
	
	public UILabel defenseNum;
	
	public GameObject refreshBtn;
	
	public GameObject refreshBtn1;
	
	/// <summary>
	/// Label that LateUpdate moves so it stays over modelPar. Its "Spr" child is the city HP bar
	/// sized in Init.
	/// </summary>
	public GameObject heroLabel;
	
	/// <summary>
	/// Main camera under the "AllCameras" rig, found in CloneModel. It is used to project the label
	/// and is shaken by PlayModelEffect.
	/// </summary>
	private Camera m_mainCamera;
	
	/// <summary>
	/// Anchor "1" or "2" under the camera rig, chosen by attack/defend side. The player model,
	/// mount and shadow are all parented here.
	/// </summary>
	private GameObject modelPar;
	
	/// <summary>
	/// Anchor for the running-player model that CloneModel1 builds.
	/// </summary>
	private GameObject modelPar1;
	
	private GameObject heroModel;
	
	private GameObject heroModel1;
	
	private GameObject mountModel;
	
	private GameObject mountModel1;
	
	/// <summary>
	/// Seconds left before the next gate attack. SetGateObj loads it from cityInfo, and the tick
	/// lowers it by one each second until it drops below zero.
	/// </summary>
	private int dwNextAttackCountDown;
	
	private Vector2 modelPos = new Vector2(0, 70);//头顶血条位置
	
	/// <summary>
	/// Gate-broken effect templates found on the camera rig. CloneEffect copies the first N of them
	/// and leaves the templates untouched.
	/// </summary>
	private List<GameObject> effObj = new List<GameObject> ();
	
	/// <summary>
	/// Two sky-effect templates. PlaySkyEffObj picks index 0 or 1 at random and clones that entry.
	/// </summary>
	private List<GameObject> skyEffObj = new List<GameObject>();
	
	/// <summary>
	/// Clones spawned by the current PlayModelEffect, kept so DestroyEff can remove them later.
	/// </summary>
	private List<GameObject> currentEffObjs = new List<GameObject> ();
	
	/// <summary>
	/// Countdown value at which the next sky effect fires. Start seeds it, and each firing rerolls
	/// it below the current countdown.
	/// </summary>
	private int playSkyEffObjTime = 1;
	
	
	/// <summary>
	/// Label object under gateObj that shows the minutes and seconds left.
	/// </summary>
	private GameObject cityTime;
	
	// Use this for initialization
	void Start ()
	{	
		// Integer Random.Range excludes its upper bound, so the first sky effect fires when the
		// countdown hits a value from 1 to 19.
		playSkyEffObjTime = UnityEngine.Random.Range (1, 20);
		// CloneModel reads cityInfo.byAttackOrDefend, so Init must have assigned cityInfo before
		// this runs.
		CloneModel ();
		// Fires immediately and then every second; CloseInvoke stops it.
		InvokeRepeating ("fiveSecondRun", 0f, 1f);
		// Both refresh buttons go through MSGRefresh, so they share one cooldown.
		UIEventListener.Get (refreshBtn).onClick = MSGRefresh;
		UIEventListener.Get (refreshBtn1).onClick = MSGRefresh;
	}
	
	/// <summary>
	/// Stops the per-second tick. Without this call, fiveSecondRun keeps sending city-info requests
	/// for as long as the object is alive.
	/// </summary>
	public void CloseInvoke ()
	{
		CancelInvoke ("fiveSecondRun");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Placing the label in LateUpdate means the model and camera have already moved this frame, so
	/// the label does not trail behind by a frame.
	/// </summary>
	void LateUpdate ()
	{
		UpdateHandle ();
	}
	
	private void UpdateHandle ()
	{
		ShowDiirplateUpdate ();
	}
	
	//更新头顶血条
	private void ShowDiirplateUpdate ()
	{
		// Projects modelPar through m_mainCamera into NGUI space, offset by modelPos and scaled by
		// the UI root height. Both the camera and modelPar come from CloneModel, so this needs
		// Start to have run.
		Vector2 tempPos = Util.CaculateNguiPos (m_mainCamera, modelPar.transform, modelPos, Game.GetUIRootSize ().y);
		UnityEngine.Vector3 pos = new Vector3 (tempPos.x, tempPos.y, 0);
		heroLabel.transform.localPosition = pos;
	}
	
	
	//播放城门被攻破的相机特效
	private void PlayModelEffect ()
	{
		// dwRand is 0 to 2, so one to three effects play and every timer below scales with it.
		int dwRand = UnityEngine.Random.Range (0, 3);
		currentEffObjs = new List<GameObject> ();
		// The coroutine spawns one clone per second into currentEffObjs, which was just replaced
		// with an empty list.
		StartCoroutine (CloneEffect (dwRand));
		Vector3 pos = m_mainCamera.transform.localPosition;
		// Starts the camera offset by (-0.1, +0.1, 0) and tweens it back to its rest position,
		// which gives a short shake.
		m_mainCamera.GetComponent<TweenPosition> ().@from = pos - new Vector3 (0.1f, -0.1f, 0f);
		m_mainCamera.GetComponent<TweenPosition> ().to = pos;
		m_mainCamera.GetComponent<TweenPosition> ().enabled = true;
		// Stops the shake after 1.1 s per effect and destroys the clones after 2 s per effect.
		// With dwRand 2, three clones spawn at 0, 1 and 2 s, the shake stops at 3.3 s, and all
		// clones go at 6 s.
		Invoke ("CloseCameMove", (1.1f * (dwRand + 1)));
		Invoke ("DestroyEff", (2f * (dwRand + 1)));
	}
	
	private void PlaySkyEffObj(){
		// Rerolls the firing point into [0, countdown). With a countdown of 0, Random.Range(0,0)
		// returns 0.
		playSkyEffObjTime=UnityEngine.Random.Range(0,dwNextAttackCountDown);
		// Index 0 or 1. Both list entries were found from the same "_d" path, so either index
		// clones that effect.
		int dwType=UnityEngine.Random.Range(0,2);
		// The clone takes the template's parent and local transform, so it appears exactly where
		// the template sits on the rig.
		GameObject go=Instantiate(skyEffObj[dwType]) as GameObject;
		go.transform.parent=skyEffObj[dwType].transform.parent;
		go.transform.localScale= skyEffObj[dwType].transform.localScale;
		go.transform.localPosition= skyEffObj[dwType].transform.localPosition;
		go.transform.localRotation=skyEffObj[dwType].transform.localRotation;
		Game.GetAudioManager().PlayUIAudio(700033);
		go.SetActive (true);
		// Each sky clone is removed 2 seconds after it appears.
		StartCoroutine(DestroySkyEff(go,2f));
	}
	
	/// <summary>
	/// Waits the given number of seconds, then destroys the one clone it was handed.
	/// </summary>
	IEnumerator DestroySkyEff(GameObject go,float time)
	{
		yield return new WaitForSeconds (time);
		Destroy (go);
	}
	
	
	//播放克隆出来的特效
	IEnumerator CloneEffect (int sum)
	{
		
		// Runs sum+1 times. Indexes past effObj.Count and null templates are skipped without
		// waiting; each spawned clone waits 1 s before the next one.
		for (int i = 0; i < sum + 1; i++) {
			if (i < effObj.Count) {
				if (effObj [i] != null) {
					GameObject go = Instantiate (effObj [i].gameObject) as GameObject;
					go.transform.parent = effObj [i].transform.parent;
					go.transform.localScale = effObj [i].transform.localScale;
					go.transform.localPosition = effObj [i].transform.localPosition;
					go.transform.localRotation = effObj [i].transform.localRotation;
					go.SetActive (true);
					Game.GetAudioManager().PlayUIAudio(700033);
					// Recorded so the DestroyEff call scheduled by PlayModelEffect can remove it.
					currentEffObjs.Add(go);
					yield return new WaitForSeconds (1);
				}
			}
		}
	}
	
	/// <summary>
	/// Destroys every recorded clone and empties the list, so the next PlayModelEffect starts
	/// clean.
	/// </summary>
	private void DestroyEff ()
	{
		if (currentEffObjs.Count>0) {
			for(int i=0;i<currentEffObjs.Count;i++)
			{
				Destroy(currentEffObjs[i]);
			}
		}
		currentEffObjs.Clear ();
	}
	
	/// <summary>
	/// Turns off the camera tween started in PlayModelEffect, which ends the shake.
	/// </summary>
	private void CloseCameMove ()
	{
		m_mainCamera.GetComponent<TweenPosition> ().enabled = false;
	}
	
	
	/// <summary>
	/// 克隆指定数量的特效挂到摄像机上并记录下来 ，用于摄像机特效表现
	/// </summary>
	private void CloneModel ()
	{
		// Both template lists are rebuilt on each call, so repeated calls do not stack duplicate
		// entries.
		effObj = new List<GameObject> ();
		skyEffObj=new List<GameObject>();
		// Every path below is relative to the scene object "AllCameras", which must exist when
		// Start runs.
		GameObject camera = GameObject.Find ("AllCameras");
		m_mainCamera =  PublicFunction.GetComponentByLocalPath<Camera> (camera, "MajorMoveCamera1/Main Camera").camera;
		effObj.Add(PublicFunction.GetComponentByLocalPath<Transform>(camera, "MajorMoveCamera1/GuildBattleEffect002_a").gameObject);
		effObj.Add(PublicFunction.GetComponentByLocalPath<Transform>(camera, "MajorMoveCamera1/GuildBattleEffect002_b").gameObject);
		effObj.Add(PublicFunction.GetComponentByLocalPath<Transform>(camera, "MajorMoveCamera1/GuildBattleEffect002_e").gameObject);
		skyEffObj.Add(PublicFunction.GetComponentByLocalPath<Transform>(camera, "MajorMoveCamera1/GuildBattleEffect002_d").gameObject);
		skyEffObj.Add(PublicFunction.GetComponentByLocalPath<Transform>(camera, "MajorMoveCamera1/GuildBattleEffect002_d").gameObject);
		// byAttackOrDefend 0 uses anchor "1"; any other value uses anchor "2".
		if(cityInfo.byAttackOrDefend==0)
			modelPar = PublicFunction.GetComponentByLocalPath<Transform>(m_mainCamera.transform.parent.gameObject, "1").gameObject;
		else
			modelPar = PublicFunction.GetComponentByLocalPath<Transform>(m_mainCamera.transform.parent.gameObject, "2").gameObject;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		MountProxy mountProxy =Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
		SanGuo.DB.Hero temphero = DBStore.instance.getHero((int)playerProxy.mainRoleID);
		Skin skin = DBStore.instance.getSkin((int)mountProxy.mountBaseInfo.NSkin);
		
		int heroId = (int)playerProxy.mainRoleID;
		int titleID = CampProxy.mLastSelfRank;
		string model;
		// The role-avatar table takes priority. Only when it has no entry for playerPicID is the
		// hero table looked up with the same id.
		if (DBStore.instance.RoleAvatarDic().ContainsKey((int)playerProxy.playerPicID))
			model = DBStore.instance.getRoleAvatar((int)playerProxy.playerPicID).Model;
		else
			model = DBStore.instance.getHero((int)playerProxy.playerPicID).Model;
		
		List<string> modelList = new List<string> ();
		modelList.Add (model);
		// Asynchronous load. The model key is passed as userData so the callback can tell the hero
		// asset apart from any others.
		Game.GetResourceManager ().LoadResListByKeys (modelList, OnAssetListLoadFinish, model);
	}
	
	/// <summary>
	/// 克隆跑马的主角和坐骑
	/// </summary>
	private void CloneModel1 ()
	{
		// Uses the same camera lookup as CloneModel but anchors under
		// "MajorMoveCamera2/GateTowerPatrol_right/3".
		GameObject camera = GameObject.Find ("AllCameras");
		m_mainCamera =  PublicFunction.GetComponentByLocalPath<Camera> (camera, "MajorMoveCamera1/Main Camera").camera;;
		modelPar1 = PublicFunction.GetComponentByLocalPath<Transform> (camera.gameObject, "MajorMoveCamera2/GateTowerPatrol_right/3").gameObject;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		MountProxy mountProxy =Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
		SanGuo.DB.Hero temphero = DBStore.instance.getHero((int)playerProxy.mainRoleID);
		Skin skin = DBStore.instance.getSkin((int)mountProxy.mountBaseInfo.NSkin);
		int heroId= (int)playerProxy.mainRoleID;
		int titleID = CampProxy.mLastSelfRank;
		// The hero model is picked from the main role id together with the last rank title.
		string heroModel = mountProxy.GetRoleModelByTitleID(heroId,titleID);
		
		List<string> modelList = new List<string> ();
		modelList.Add (heroModel);
		// The second key is the mount. The callback separates it from the hero by matching against
		// the heroModel key.
		modelList.Add (mountProxy.GetMountModelByID ((int)mountProxy.mountBaseInfo.NSkin));
		Game.GetResourceManager ().LoadResListByKeys (modelList, OnAssetListLoadFinish1, heroModel);
	}
	
	/// <summary>
	/// 创建频道默认的主角模型
	/// </summary>
	private void OnAssetListLoadFinish (Dictionary<string, Object> objDic, object userData)
	{
		Dictionary<int, Object> dic = new Dictionary<int, Object> ();
		bool isHero = false;
	        
		// Assets whose key contains userData go to slot 0 (hero), and all others go to slot 1.
		// Dictionary.Add throws if two assets land in the same slot, so the list may hold at most
		// one of each.
		foreach (KeyValuePair<string, Object> item_i in objDic) {
			if (item_i.Key.Contains (userData.ToString ())) {
				dic.Add (0, item_i.Value);
				
			} else {
				dic.Add (1, item_i.Value);
			}
		}
		// The hero is built first because CreateMountModel moves heroModel onto the mount. dic[0]
		// throws if no loaded key contained userData.
		CreateHeroModel (userData.ToString (), dic [0]);
		// A mount is built only when a second asset was loaded; CloneModel loads just one, so this
		// path needs a second asset.
		if(dic.Count>1)
			CreateMountModel (userData.ToString (), dic [1]);
	}
	
	/// <summary>
	/// 创建跑马默认的主角模型
	/// </summary>
	private void OnAssetListLoadFinish1 (Dictionary<string, Object> objDic, object userData)
	{
		Dictionary<int, Object> dic = new Dictionary<int, Object> ();
		bool isHero = false;
	        
		// Same hero/mount split as OnAssetListLoadFinish, with the same limit of one asset per
		// slot.
		foreach (KeyValuePair<string, Object> item_i in objDic) {
			if (item_i.Key.Contains (userData.ToString ())) {
				dic.Add (0, item_i.Value);
				
			} else {
				dic.Add (1, item_i.Value);
			}
		}
		// Hero first, so that CreateMountModel1 finds heroModel1 already set.
		CreateHeroModel1 (userData.ToString (), dic [0]);
		if(dic.Count>1)
			CreateMountModel1 (userData.ToString(), dic[1]);
	}
	/// <summary>
	/// 创建默认的主角模型
	/// </summary>
	private void CreateHeroModel (string key, Object obj, object userData = null)
	{
		#region 清理除本身之外的所有物体
		List<GameObject> transGo = new List<GameObject> ();
	        
		// GetComponentsInChildren includes modelPar's own Transform as the first entry, so the
		// loop starts at 1. That keeps the anchor and clears any earlier model, mount or shadow
		// under it.
		foreach (Transform item in modelPar.gameObject.GetComponentsInChildren<Transform>()) {
			transGo.Add (item.gameObject);
		}
		for (int i = 1; i < transGo.Count; i++) {
			if (transGo.Count > 1) {
				// DestroyImmediate removes the old objects now, not at the end of the frame, so
				// they never share the anchor with the new model.
				GameObject.DestroyImmediate (transGo [i]);
			}
		}
		#endregion
	        
		
		GameObject tempGB = UnityEngine.Object.Instantiate (obj) as GameObject;
		
		//原模型的比例
		float scale = tempGB.transform.lossyScale.x;
		
		float defaultBattleScale = 2;
	        
	        
		// Parented under the anchor at its origin with a uniform local scale of 2.
		tempGB.transform.parent = modelPar.transform;
		tempGB.transform.localRotation = new Quaternion (0, 0, 0, 0);
		tempGB.transform.localPosition = Vector3.zero;
		tempGB.transform.localScale = new Vector3 (defaultBattleScale, defaultBattleScale, defaultBattleScale);
		
		// Stored so CreateMountModel can seat it on the mount.
		heroModel = tempGB;
		// The shadow loads separately and attaches under the anchor in CreateHeroShadow, after the
		// hero exists.
		Game.GetResourceManager ().LoadResByKey ("ActorShadow", CreateHeroShadow);
	}
	
	
	
	
	/// <summary>
	/// Same as CreateHeroModel, but clears and fills modelPar1 and finishes by loading a shadow for
	/// CreateHeroShadow1.
	/// </summary>
	private void CreateHeroModel1 (string key, Object obj, object userData = null)
	{
		#region 清理除本身之外的所有物体
		List<GameObject> transGo = new List<GameObject> ();
	        
		foreach (Transform item in modelPar1.gameObject.GetComponentsInChildren<Transform>()) {
			transGo.Add (item.gameObject);
		}
		for (int i = 1; i < transGo.Count; i++) {
			if (transGo.Count > 1) {
				GameObject.DestroyImmediate (transGo [i]);
			}
		}
		#endregion
	        
		
		GameObject tempGB = UnityEngine.Object.Instantiate (obj) as GameObject;
		
		//原模型的比例
		float scale = tempGB.transform.lossyScale.x;
		
		float defaultBattleScale = 2;
	        
	        
		tempGB.transform.parent = modelPar1.transform;
		tempGB.transform.localRotation = new Quaternion (0, 0, 0, 0);
		tempGB.transform.localPosition = Vector3.zero;
		tempGB.transform.localScale = new Vector3 (defaultBattleScale, defaultBattleScale, defaultBattleScale);
		
		heroModel1 = tempGB;
		Game.GetResourceManager ().LoadResByKey ("ActorShadow", CreateHeroShadow1);
	}
	
	private void CreateMountModel(string key, Object obj, object userData = null)
	{
		// Mount clone, parented under the same anchor as the hero.
		GameObject tempGB = UnityEngine.Object.Instantiate (obj) as GameObject;
		
		//原模型的比例
		float scale = tempGB.transform.localScale.x;
		
		float defaultScale = 2;
	         
		tempGB.transform.parent = modelPar.transform;
		tempGB.transform.localRotation = new Quaternion (0, 0, 0, 0);
		tempGB.transform.localPosition = Vector3.zero;
		mountModel = tempGB;
		// Moves the hero onto the MountCfg seat point and zeroes its local offset and rotation.
		// This requires heroModel to be set already and the mount prefab to carry MountCfg.
		heroModel.transform.parent = mountModel.GetComponent<MountCfg>().actorMeshPosPoint;
		heroModel.transform.localPosition = Util.zeroVec3;
		heroModel.transform.localRotation = Util.indentityQuaternion;
		// The mount is scaled to 2 after the hero is seated. The hero keeps its own local scale of
		// 2 relative to the seat point.
		tempGB.transform.localScale = new Vector3 (defaultScale, defaultScale, defaultScale);
		
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		HeroTrialProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
		// Animations are set only if the main role is in the trial list. If the role is dead with
		// no resurrections left, both models play Dizzy; otherwise they play Idle. A role missing
		// from the list keeps the prefab defaults.
		if(proxy.trialOneselfHeroList.ContainsKey(playerProxy.mainRoleID) == true)
		{
			if(proxy.trialOneselfHeroList[playerProxy.mainRoleID].isDie == true)
			{
				if(playerProxy.playerBaseInfo.resurrection <= 0)
				{
					heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Dizzy");
					mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Dizzy");
				}
				else
				{
					heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");	
					mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
				}
			}
			else
			{
				heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");	
				mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
			}
		}
	}
	
	/// <summary>
	/// Mount for the running-player scene, built under modelPar1.
	/// </summary>
	private void CreateMountModel1(string key, Object obj, object userData = null)
	{
		GameObject tempGB = UnityEngine.Object.Instantiate (obj) as GameObject;
		
		//原模型的比例
		float scale = tempGB.transform.localScale.x;
		
		// Scale 1 here, compared with 2 in CreateMountModel.
		float defaultScale = 1;
	         
		tempGB.transform.parent = modelPar1.transform;
		tempGB.transform.localRotation = new Quaternion (0, 0, 0, 0);
		tempGB.transform.localPosition = Vector3.zero;
		mountModel1 = tempGB;
		heroModel1.transform.parent = mountModel1.GetComponent<MountCfg>().actorMeshPosPoint;
		heroModel1.transform.localPosition = Util.zeroVec3;
		heroModel1.transform.localRotation = Util.indentityQuaternion;
		tempGB.transform.localScale = new Vector3 (defaultScale, defaultScale, defaultScale);
		
		Animation playerAni = heroModel1.transform.FindChild("Mesh").GetComponent<Animation>();		
		Animation mountAni = mountModel1.transform.FindChild("Mesh").GetComponent<Animation>();

		// Crossfades into Run, then queues Run and sets it as the default clip, so the rider and
		// mount keep running.
		playerAni.CrossFade("Run");
		mountAni.CrossFade("Run");

		playerAni.PlayQueued("Run");
		playerAni.clip = playerAni.GetClip("Run");
		mountAni.PlayQueued("Run");
		mountAni.clip = mountAni.GetClip("Run");
	}
	
	
	
	/// <summary>
	/// 创建英雄影子
	/// </summary>
	private void CreateHeroShadow (string key, Object obj, object userData)
	{
		// 创建贴点
		GameObject tempGB = UnityEngine.Object.Instantiate (obj) as GameObject;
	    
		// The shadow sits under the anchor, not under the hero, so it stays at ground level when
		// the hero moves onto a mount. It is raised 0.2 and stretched to (1.8, 1.2, 3).
		tempGB.transform.parent = modelPar.transform;
		tempGB.transform.localPosition = new Vector3 (0, 0.2f, 0);
		tempGB.transform.localScale = new Vector3 (1.8f, 1.2f, 3);
	}
	
	private void CreateHeroShadow1 (string key, Object obj, object userData)
	{
		// 创建贴点
		GameObject tempGB = UnityEngine.Object.Instantiate (obj) as GameObject;
	    
		// Same as CreateHeroShadow, under modelPar1.
		tempGB.transform.parent = modelPar1.transform;
		tempGB.transform.localPosition = new Vector3 (0, 0.2f, 0);
		tempGB.transform.localScale = new Vector3 (1.8f, 1.2f, 3);
	}
	

	
	/// <summary>
	///  初始化奖励界面信息
	/// </summary>
	public void Init ()
	{
		// CityTime is looked up first because fiveSecondRun writes to it on every tick.
		cityTime = PublicFunction.GetComponentByLocalPath<Transform>(gateObj, "CityTime").gameObject;
		
		leagueFightProxy = Facade.Instance.RetrieveProxy (LeagueFightProxy.NAME) as LeagueFightProxy;
		// Copies the proxy's current city info and player list; later changes in the proxy reach
		// this screen only through Init or SetUserList.
		cityInfo = leagueFightProxy.cityInfo;	
		userInfo = leagueFightProxy.userInfoList;
		
		// Each count is followed by a localized suffix.
		attackNum.text = string.Format ("[b]{0}{1}", cityInfo.dwAttackNum, Game.GetLanguageByKey("LJY1"));
		defenseNum.text = string.Format ("[b]{0}{1}", cityInfo.dwDefendNum, Game.GetLanguageByKey("LJY1"));
		
		GameObject SSpr=PublicFunction.GetComponentByLocalPath<Transform>(heroLabel,"Spr").gameObject;
		// Bar width is 80 × current / max. For example, 3000 of 12000 HP gives a 20-pixel red bar.
		// At zero HP the bar is drawn full width in black.
		if(cityInfo.dwCurrentHp!=0)
		{
			SSpr.GetComponent<UISprite>().SetDimensions((int)(80*((float)cityInfo.dwCurrentHp/(float)cityInfo.dwHpMax)),17);
			SSpr.GetComponent<UISprite>().color=Color.red;	
		}
		else
		{
			SSpr.GetComponent<UISprite>().SetDimensions(80,17);	
			SSpr.GetComponent<UISprite>().color=Color.black;
		}
		// 0 shows the attacker panel and 1 the defender panel; any other value shows neither.
		if (cityInfo.byAttackOrDefend == 0) {
			ShowOffensive ();
		}
		if (cityInfo.byAttackOrDefend == 1) {
			ShowGuard ();
		}
		// Redraws the gate bar and reloads the attack countdown from cityInfo.
		SetGateObj ();
		mUILegionWarCommonPart.RefreshSelfInfo ();
		// Passes the proxy's activity countdown to the shared panel.
		mUILegionWarCommonPart.ActCountDownTime=(int)leagueFightProxy.countDown;
	}
	
	/// <summary>
	/// Call after the proxy receives a new player list. It re-reads the list and rebuilds the rows
	/// for the current side.
	/// </summary>
	public void SetUserList()
	{
		userInfo = leagueFightProxy.userInfoList;	
		if(cityInfo.byAttackOrDefend==0)
			ShowOffensiveItem();	
		if(cityInfo.byAttackOrDefend==1)
			ShowGuardItem();	
	}
	
	
	public void UserAlive()
	{
		mUILegionWarCommonPart.UserAlive();
	}
	/// <summary>
	/// Switches to the attacker layout: it shows offensivePar, hides guardPar, resets the rank list
	/// and fills the player's own card.
	/// </summary>
	private void ShowOffensive ()
	{
		offensivePar.SetActive (true);
		guardPar.gameObject.SetActive (false);
		offensiveRank.Init(false);
		OffensiveInitSelfData ();
	}
	
	/// <summary>
	/// Mirror of ShowOffensive for the defender layout.
	/// </summary>
	private void ShowGuard(){
		offensivePar.SetActive (false);
		guardPar.gameObject.SetActive (true);
		guardRank.Init (false);
		GuardInitSelfData ();		
	}
	
	
	private void SetGateObj ()
	{
		GameObject SSpr = PublicFunction.GetComponentByLocalPath<Transform>(gateObj, "SBG/SSpr").gameObject;
		GameObject LBG = PublicFunction.GetComponentByLocalPath<Transform>(gateObj, "CityHP").gameObject;	
		UILabel mTitle = PublicFunction.GetComponentByLocalPath<UILabel>(mUILegionWarCommonPart.gameObject, "Top/Title/Label");
		mTitle.text = Game.GetLanguageByKey (DBStore.instance.getGuildBattleCity ((int)cityInfo.byCityId).CityNameLangId);
		// Bar width is 270 × gate HP / max. For example, 500 of 1000 gives 135 pixels, and the
		// label reads "500/1000".
		SSpr.GetComponent<UISprite> ().SetDimensions ((int)(270.0f * ((float)cityInfo.dwGateHp / (float)cityInfo.dwGateHpMax)), 16);
		LBG.GetComponent<UILabel> ().text = string.Format ("[b]{0}/{1}", cityInfo.dwGateHp, cityInfo.dwGateHpMax);
		// Overwrites the running countdown, so each city-info refresh pulls the timer back in line
		// with the server.
		dwNextAttackCountDown = (int)cityInfo.dwNextAttackCountDown;
	}
	
	/// <summary>
	/// Runs once per second from Start.
	/// </summary>
	private void fiveSecondRun()
	{
		// The whole tick pauses while the proxy reports a battle.
		if(leagueFightProxy.IsBattle==true)
			return;
		// Re-requests city info once at least 5 seconds of server time have passed since
		// ReqCityInfoTime.
		if (Game.GetTimeManager ().serverTime - leagueFightProxy.ReqCityInfoTime >= 5) {
			LeagueFightProxy.SendReqCityInfo (cityInfo.byCityId);
		}
		// Fires the sky effect when the countdown reaches the rolled value; PlaySkyEffObj then
		// rolls a new, lower one.
		if(playSkyEffObjTime==dwNextAttackCountDown)
		{
			PlaySkyEffObj();
		}
		// At 0 it requests fresh city info and plays the gate effect once. After dropping to -1,
		// the block stops until SetGateObj reloads the countdown.
		if (dwNextAttackCountDown>= 0) {
			if (dwNextAttackCountDown == 0) 
			{
				LeagueFightProxy.SendReqCityInfo (cityInfo.byCityId);
				PlayModelEffect ();
			}
			// Splits the seconds into minutes and seconds: 125 shows 2 and 5 between the localized
			// words. The value shown is the one before this tick's decrement.
			cityTime.GetComponent<UILabel> ().text = string.Format ("[b]{0}{1}{2}{3}{4}",Game.GetLanguageByKey("GuildBattleTitle00010") ,dwNextAttackCountDown/60,Game.GetLanguageByKey ("GuildBattleTitle00030"),dwNextAttackCountDown%60,Game.GetLanguageByKey("GuildBattleTitle00031"));
			dwNextAttackCountDown--;
		}
	}
	
	/// <summary>
	/// Builds rows like ShowOffensiveItem but through InitDefenseLine. It has no minimum of one
	/// row, so an empty list gives zero rows.
	/// </summary>
	private void ShowDefenseLine ()
	{
		UISprite Sliced1 = PublicFunction.GetComponentByLocalPath<UISprite> (offensivePar.gameObject, "popPanel/BG/BGSliced1");
		UISprite Sliced2 = PublicFunction.GetComponentByLocalPath<UISprite> (offensivePar.gameObject, "popPanel/BG/BGSliced2");
		UISprite Sliced3 = PublicFunction.GetComponentByLocalPath<UISprite> (offensivePar.gameObject, "popPanel/BG/BGSliced3");
		
		Debug.Log("当前人数"+userInfo.userInfo);
		// Row count is min(count, 5).
		int index = userInfo.userInfo.Count;		
		if (index >= 5) 
			index = 5;		
		offensiveWrap.maxNum = index;
		
		offensiveWrap.first = 0;
		offensiveWrap.updateItemCallback = InitDefenseLine;	
		offensiveWrap.clickCallback = MSGEmabttle;
		offensiveWrap.Reset ();
		offensiveWrap.transform.parent.GetComponent<UIScrollView> ().enabled = false;
	}
	
	
	private void ShowOffensiveItem ()
	{
		UISprite Sliced1 = PublicFunction.GetComponentByLocalPath<UISprite> (offensivePar.gameObject, "popPanel/BG/BGSliced1");
		UISprite Sliced2 = PublicFunction.GetComponentByLocalPath<UISprite> (offensivePar.gameObject, "popPanel/BG/BGSliced2");
		UISprite Sliced3 = PublicFunction.GetComponentByLocalPath<UISprite> (offensivePar.gameObject, "popPanel/BG/BGSliced3");
		
		// Capped at five, so 7 players give 5 rows.
		int index = userInfo.userInfo.Count;		
		if (index >= 5) 
			index = 5;		
		offensiveWrap.maxNum = index;
		// An empty list still gets one row, so the "Occupation" placeholder appears and can be
		// clicked.
		if(offensiveWrap.maxNum==0)
		{
			offensiveWrap.maxNum=1;	
		}
		if (offensiveWrap.maxNum == 0) {
			offensiveWrap.maxNum = 1;
		}
		offensiveWrap.first = 0;
		offensiveWrap.updateItemCallback = InitOffensiveItemDataMain;	
		offensiveWrap.clickCallback = MSGEmabttle;
		offensiveWrap.Reset ();
		// Scrolling is turned off because the rows are a fixed set of at most five.
		offensiveWrap.transform.parent.GetComponent<UIScrollView> ().enabled = false;
	}
	
	private void InitOffensiveItemDataMain (GameObject item, int index)
	{
		GameObject NPC = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "NPC").gameObject;
		GameObject Occupation = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Occupation").gameObject;
		// With no players, the row shows only the placeholder. Clicking it, since it is named
		// "Occupation", attacks the gate through MSGEmabttle.
		if (userInfo == null || userInfo.userInfo == null || userInfo.userInfo.Count <= 0) {
			NPC.SetActive (false);
			Occupation.SetActive (true);
			return;
		}
		// The row index maps directly onto the list index.
		LeagueFightProxy.UserInfo user = userInfo.userInfo [index];
		NPC.SetActive (true);
		Occupation.SetActive (false);
		GameObject BuyBtn = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;
		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");
		UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");
		GameObject light = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;
		// The HP bar is hidden at zero or below. Otherwise its width is 150 × current / max, so
		// 300 of 600 gives 75.
		if(user.info.dwCurrentHp<=0)
		{
			Spr.enabled=false;	
		}
		else
		{
			Spr.enabled=true;
			Spr.SetDimensions((int)(150*((float)user.info.dwCurrentHp/(float)user.info.dwMaxHp)),14);	
		}
		BuyBtn.SetActive (true);		
		light.SetActive(true);
		// SetPic reuses the "BtnIcon" child left by an earlier fill of this row.
		SetPic (Icon.gameObject,(int)user.showInfo.avatarId, 10);
		Name.text = string.Format ("[b]{0}", user.showInfo.roleName);
		Text.text = string.Format ("[b]{0}", user.info.dwPower);
	}
	
	/// <summary>
	/// Fills a row with the same content as InitOffensiveItemDataMain.
	/// </summary>
	private void InitDefenseLine (GameObject item, int index)
	{
		GameObject NPC = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "NPC").gameObject;
		GameObject Occupation = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Occupation").gameObject;
		if (userInfo == null || userInfo.userInfo == null || userInfo.userInfo.Count <= 0) {
			NPC.SetActive (false);
			Occupation.SetActive (true);
			return;
		}
		LeagueFightProxy.UserInfo user = userInfo.userInfo [index];
		NPC.SetActive (true);
		Occupation.SetActive (false);
		GameObject BuyBtn = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;
		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");
		UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");
		GameObject light = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;
		if(user.info.dwCurrentHp<=0)
		{
			Spr.enabled=false;	
		}
		else
		{
			Spr.enabled=true;
			Spr.SetDimensions((int)(150*((float)user.info.dwCurrentHp/(float)user.info.dwMaxHp)),14);	
		}
		BuyBtn.SetActive (true);		
		light.SetActive(true);
		SetPic (Icon.gameObject, (int)user.showInfo.avatarId, 10);
		Name.text = string.Format ("[b]{0}", user.showInfo.roleName);
		Text.text = string.Format ("[b]{0}", user.info.dwPower);
	}
	
	
	private void ShowGuardItem ()
	{
		// Capped at five with no minimum, so an empty list gives zero rows and no placeholder.
		int index = userInfo.userInfo.Count;		
		if (index >= 5) 
			index = 5;		
		guardWrap.maxNum = index;
		
		guardWrap.first = 0;
		guardWrap.updateItemCallback = InitGuardItemDataMain;	
		guardWrap.clickCallback = MSGEmabttle;
		guardWrap.Reset ();
		guardWrap.transform.parent.GetComponent<UIScrollView> ().enabled = false;
	}
	
	/// <summary>
	/// Fills a defender row the same way as an attacker row, including the placeholder for an empty
	/// list and the 150-pixel HP bar.
	/// </summary>
	private void InitGuardItemDataMain (GameObject item, int index)
	{
		GameObject NPC = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "NPC").gameObject;
		GameObject Occupation = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Occupation").gameObject;
		if (userInfo == null || userInfo.userInfo == null || userInfo.userInfo.Count <= 0) {
			NPC.SetActive (false);
			Occupation.SetActive (true);
			return;
		}
		LeagueFightProxy.UserInfo user = userInfo.userInfo [index];
		NPC.SetActive (true);
		Occupation.SetActive (false);
		GameObject BuyBtn = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;
		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");
		
		UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");
		
		GameObject light = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;
		
		if(user.info.dwCurrentHp<=0)
		{
			Spr.enabled=false;	
		}
		else
		{
			Spr.enabled=true;
			Spr.SetDimensions((int)(150*((float)user.info.dwCurrentHp/(float)user.info.dwMaxHp)),14);	
		}
			
		BuyBtn.SetActive (true);
		light.SetActive(true);
		SetPic (Icon.gameObject,(int)user.showInfo.avatarId, 10);
		Name.text = string.Format ("[b]{0}", user.showInfo.roleName);
		Text.text = string.Format ("[b]{0}", user.info.dwPower);
	}
	
	private GameObject SetPic (GameObject objs, int id, int ph)
	{
		bool isIcon = false;
		GameObject icon = null;
		Transform child = objs.transform;
		// Looks for an existing "BtnIcon" child to hand to GetIconByKey. If several exist, the
		// last one found is used.
		for (int i = 0; i < child.childCount; i++) {
			GameObject childObj = child.GetChild (i).gameObject;
			if (childObj.name == "BtnIcon") {
				icon = Game.GetResourceManager ().GetIconByKey (childObj, id, IconType.HeroIcon, ph, IconSize.Thick);
				isIcon = true;
			}
		}
		// If none was found, null is passed and the resource manager supplies the icon object.
		if (!isIcon) {
			icon = Game.GetResourceManager ().GetIconByKey (icon, id, IconType.HeroIcon, ph, IconSize.Thick);
		}
		
		icon.transform.parent = objs.transform;
		icon.transform.localPosition = new Vector3 (0, 0, 0);
		icon.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		// The rename lets the next call on this slot find and reuse the icon.
		icon.name = "BtnIcon";
		// Turning off the collider stops the icon from taking clicks itself.
		icon.GetComponent<BoxCollider> ().enabled = false;
		return icon;
	}
	
	public void GuardInitSelfData ()
	{
		// The left card shows the local player's name, level, power, icon and HP.
		PublicFunction.GetComponentByLocalPath<Transform>(guardPar.gameObject, "Left/NPC").gameObject.SetActive (true);
		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(guardPar.gameObject, "Left/NPC/Icon");
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "Left/NPC/Name");
		UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "Left/NPC/Level");
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "Left/NPC/Text");
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(guardPar.gameObject, "Left/NPC/Spr");
		GameObject FatigueBtn = PublicFunction.GetComponentByLocalPath<Transform>(guardPar.gameObject, "Left/NPC/BtnFatigue").gameObject;
		GameObject BtnCloseFatigue = PublicFunction.GetComponentByLocalPath<Transform>(guardPar.gameObject, "Left/NPC/BtnFatigue/FatigueTips/BtnCloseFatigue").gameObject;
		// The fatigue button appears only while PropDebuff is above zero.
		FatigueBtn.gameObject.SetActive (leagueFightProxy.PropDebuff > 0);
		UILabel mCityName = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "popPanel/BG/Label");
		UISprite mGuangHui = PublicFunction.GetComponentByLocalPath<UISprite>(guardPar.gameObject, "popPanel/BG/Spr");
		UILabel Label1 = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "popPanel/BG/Label1");
		mCityName.text = Game.GetLanguageByKey (DBStore.instance.getGuildBattleCity ((int)cityInfo.byCityId).CityNameLangId);
		mGuangHui.spriteName = "SG_UI_BARMY_zdjl";
		// The defender panel shows the attacker count, while OffensiveInitSelfData shows the
		// defender count.
		Label1.text = string.Format ("[b]{0}", cityInfo.dwAttackNum);
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy (PlayerProxy.NAME);
		SetHeroPic(Icon.gameObject, (int)playerProxy.playerBaseInfo.playerPicID, 10);
		Name.text = string.Format ("[b]{0}", playerProxy.playerBaseInfo.name);
		Level.text = string.Format ("[b]{0}", playerProxy.playerBaseInfo.level);
		Text.text = string.Format ("[b]{0}", playerProxy.playerBaseInfo.battlePower);
		// Hidden at zero HP; otherwise the width is 150 × current / max.
		if(leagueFightProxy.heroCurrentHp<=0)
		{
			Spr.enabled=false;	
		}
		else
		{
			Spr.enabled=true;
			Spr.SetDimensions((int)(150*((float)leagueFightProxy.heroCurrentHp/(float)leagueFightProxy.heroHpMax)),14);	
		}
		// The click writes the debuff as a percentage (0.15 becomes 15) and toggles the tips
		// panel, closing it if it is already open. The listener is assigned with "=", so calling
		// this again replaces the handler rather than stacking another.
		UIEventListener.Get(FatigueBtn).onClick = delegate(GameObject go){
			Transform fatigueTips = PublicFunction.GetComponentByLocalPath<Transform>(go, "FatigueTips");
			if(fatigueTips !=null){
				if(leagueFightProxy.PropDebuff > 0)
					PublicFunction.GetComponentByLocalPath<UILabel>(fatigueTips.gameObject, "Label").text = string.Format(Game.GetLanguageByKey("GuildBattle01002"),(int)(100 * leagueFightProxy.PropDebuff ));
					else
						PublicFunction.GetComponentByLocalPath<UILabel>(fatigueTips.gameObject, "Label").text = null;
				fatigueTips.gameObject.SetActive(leagueFightProxy.PropDebuff > 0 && !fatigueTips.gameObject.activeSelf);
				}
		};
		
		// Hides FatigueTips, the parent of the close button.
		UIEventListener.Get(BtnCloseFatigue).onClick = delegate(GameObject go){
			BtnCloseFatigue.transform.parent.gameObject.SetActive(false);
		};
	}
	
	/// <summary>
	/// Mirror of GuardInitSelfData for the attacker panel, using the "SG_UI_BARMY_fs" sprite.
	/// </summary>
	public void OffensiveInitSelfData ()
	{
		PublicFunction.GetComponentByLocalPath<Transform>(offensivePar.gameObject, "Left/NPC").gameObject.SetActive (true);
		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject, "Left/NPC/Icon");
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "Left/NPC/Name");
		UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "Left/NPC/Level");
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "Left/NPC/Text");
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject, "Left/NPC/Spr");
		UILabel mCityName = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "popPanel/BG/Label");
		UISprite mGuangHui = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject, "popPanel/BG/Spr");
		UILabel Label1 = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "popPanel/BG/Label1");
		GameObject FatigueBtn = PublicFunction.GetComponentByLocalPath<Transform>(offensivePar.gameObject, "Left/NPC/BtnFatigue").gameObject;
		GameObject BtnCloseFatigue = PublicFunction.GetComponentByLocalPath<Transform>(offensivePar.gameObject, "Left/NPC/BtnFatigue/FatigueTips/BtnCloseFatigue").gameObject;
		FatigueBtn.gameObject.SetActive (leagueFightProxy.PropDebuff > 0);
		mCityName.text = Game.GetLanguageByKey (DBStore.instance.getGuildBattleCity ((int)cityInfo.byCityId).CityNameLangId);
		mGuangHui.spriteName = "SG_UI_BARMY_fs";
		// The attacker panel shows the defender count.
		Label1.text = string.Format ("[b]{0}", cityInfo.dwDefendNum);
		
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy (PlayerProxy.NAME);
		SetHeroPic(Icon.gameObject, (int)playerProxy.playerBaseInfo.playerPicID, 10);
		Name.text = string.Format ("[b]{0}", playerProxy.playerBaseInfo.name);
		Level.text = string.Format ("[b]{0}", playerProxy.playerBaseInfo.level);
		Text.text = string.Format ("[b]{0}", playerProxy.playerBaseInfo.battlePower);
		
		if(leagueFightProxy.heroCurrentHp<=0)
		{
			Spr.enabled=false;	
		}
		else
		{
			Spr.enabled=true;
			Spr.SetDimensions((int)(150*((float)leagueFightProxy.heroCurrentHp/(float)leagueFightProxy.heroHpMax)),14);	
		}
		UIEventListener.Get(FatigueBtn).onClick = delegate(GameObject go){
			Transform fatigueTips = PublicFunction.GetComponentByLocalPath<Transform>(go, "FatigueTips");
			if(fatigueTips !=null){
				if(leagueFightProxy.PropDebuff > 0)
					PublicFunction.GetComponentByLocalPath<UILabel>(fatigueTips.gameObject, "Label").text = string.Format(Game.GetLanguageByKey("GuildBattle01002"),(int)(100 * leagueFightProxy.PropDebuff ));
					else
						PublicFunction.GetComponentByLocalPath<UILabel>(fatigueTips.gameObject, "Label").text = null;
				fatigueTips.gameObject.SetActive(leagueFightProxy.PropDebuff > 0 && !fatigueTips.gameObject.activeSelf);
				}
		};
		
		UIEventListener.Get(BtnCloseFatigue).onClick = delegate(GameObject go){
			BtnCloseFatigue.transform.parent.gameObject.SetActive(false);
		};
	}
	
 
	/// <summary>
	/// Same icon reuse as SetPic, but it also applies the player icon with the last self rank.
	/// </summary>
	private GameObject SetHeroPic(GameObject objs, int id, int ph)
	{
		bool isIcon = false;
		GameObject icon = null;
		Transform child = objs.transform;
		for (int i = 0; i < child.childCount; i++) {
			GameObject childObj = child.GetChild(i).gameObject;
			if (childObj.name == "BtnIcon") {
				icon =Game.GetResourceManager ().GetIconByKey (childObj, id, IconType.HeroIcon, ph, IconSize.Thick);
				isIcon = true;
			}
		}
		if (!isIcon) {
			icon = Game.GetResourceManager ().GetIconByKey (icon, id, IconType.HeroIcon, ph, IconSize.Thick);
		}
		
		icon.transform.parent = objs.transform;
		icon.transform.localPosition = new Vector3(0, 0, 0);
		icon.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		icon.name = "BtnIcon";
		icon.GetComponent<BoxCollider>().enabled=false;
		// Applies the player's avatar id together with CampProxy.mLastSelfRank to the icon.
		icon.GetComponent<UIIconManager>().SetPlayerIcon(id,CampProxy.mLastSelfRank);
		return icon;
	}
	
	
	/// <summary>
	/// Sets the league fight module as the one opening the fight before the request is sent.
	/// </summary>
	public void MSGCityModel(string name)
	{
		PVEProxy proxy = Facade.Instance.RetrieveProxy (PVEProxy.NAME) as PVEProxy;
		proxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT;
		LeagueFightProxy leagueFightProxy = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
		// Targets the gate monster: user and copy ids are 0, and the monster id comes from the
		// city info.
		LeagueFightProxy.SendReqFightTarget(leagueFightProxy.cityInfo.byCityId,leagueFightProxy.cityInfo.byCityStep,0,0,0,leagueFightProxy.cityInfo.dwGateMonsterId);
	}
	
	private void MSGEmabttle(GameObject go)
	{
		PVEProxy proxy = Facade.Instance.RetrieveProxy (PVEProxy.NAME) as PVEProxy;
		proxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT;
		LeagueFightProxy leagueFightProxy = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
		
		// Dispatches on the clicked object's name. "Occupation" attacks the gate; "Buy" attacks
		// the player in that row.
		if(go.name.Equals("Occupation")){
			Game.GetAudioManager().PlayUIAudio(1001);
			LeagueFightProxy.SendReqFightTarget(leagueFightProxy.cityInfo.byCityId, leagueFightProxy.cityInfo.byCityStep, 0, 0, 0, leagueFightProxy.cityInfo.dwGateMonsterId);
			}else if(go.name.Equals("Buy")){//战斗
				Game.GetAudioManager().PlayUIAudio(1001);
				int index = 0;
				// The row index comes from the Buy button's grandparent name. If parsing fails,
				// index stays 0.
				int.TryParse(go.transform.parent.parent.gameObject.name,out index);
				// A filled entry starts a fight with that player's user and copy ids and monster
				// 0. A null entry requests the player list again instead.
				if(userInfo.userInfo[index]!=null)
				{
					LeagueFightProxy.UserInfo user=userInfo.userInfo[index];
					LeagueFightProxy.SendReqFightTarget (leagueFightProxy.cityInfo.byCityId, leagueFightProxy.cityInfo.byCityStep, 0, user.info.dwUserId, user.info.dwCopyId, 0);
				}
				else
				{
					LeagueFightProxy.SendReqUserList(cityInfo.byCityId,0,0);
				}
			}
	}
	
	
	private void MSGBattlePlayer(GameObject go)
	{
		int index=0;
		int.TryParse(go.name,out index);
	}
	
	private void MSGRefresh(GameObject go){
		// The cooldown in seconds comes from guild base row 98. With a value of 10 and 4 seconds
		// elapsed, the tip appears instead of a request. int.Parse throws if that Value is not an
		// integer.
		if(Game.GetTimeManager().serverTime - leagueFightProxy.RankInfoTime >= int.Parse(DBStore.instance.getGuildBase(98).Value))
			LeagueFightProxy.SendReqUserList(cityInfo.byCityId,0,0);
		else
			CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDB05"));
	}
}
