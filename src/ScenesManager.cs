/*
 * Keeps a table of scenes keyed by scene name. Init adds every scene as a component of one global
 * object and registers those in the table as mediators. ChangeScene runs the current scene's three
 * exit hooks, unloads unused assets, then runs the target's three enter hooks and collects
 * garbage. Re_Register and SetCurScene move a scene to another key. The culling-mask pair hides or
 * shows the Default layer on the main camera.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;


public class ScenesManager : MonoBehaviour
{
	//场景对象表
	private Dictionary<string, SceneBase> DicScenes = new Dictionary<string, SceneBase>();
	
	private SceneBase CurScene;
	
	public string CurrentSceneName {
		// Gives an empty string instead of null when no scene is current.
		get { return CurScene == null ? string.Empty : CurScene.SceneName; }
	}
	public SceneBase CurrentScene {
		get { return CurScene; }
	}
	
	private GameObject GOGlobal;
	
	public SceneBase GetScene(string scenename)
	{
		// The indexer throws KeyNotFoundException for an unknown name; IsSceneLoaded checks the
		// key first and returns false.
		return DicScenes[scenename];
	}
	
	public SceneBase GetLoginScene()
	{
		return mLoginScene;
	}
		
	public LoadingScene GetLoadingScene()
	{
		return mLoadingScene;
	}
	
	public HeroTrialScene GetHeroTrialScene()
	{
		return mHeroTrialScene;
	}
	
	public BattleScene GetBattleScene()
	{
		return mBattleScene;
	}
	
	public MainScene GetMainScene()
	{
		return mMainScene;
	}
	
	public CampResScene GetCampResScene()
	{
		return mCampResScene;
	}
	
	public CampGrainScene GetCampGrainScene()
	{
		return mCampGrainScene;
	}

    public GuildWarMainScene GetGuildWarMainScene()
    {
        return mguildWarMainScene;
    }
	
	public LegionWarScene GetLegionWarScene()
	{
		return mLegionWarScene;
	}
	public GetStarScene GetGetStarScene()
	{
		return mGetStarScene;
	}
	public TeamStrongholdScene GetTeamStrongholdScene()
	{
		return mTeamStrongholdScene;
	}
	public CampThroughScene GetCampThroughScene()
	{
		return mCampThroughScene;
	}
	public MagicalBoxScene GetMagicalBoxScene()
	{
		return mMagicalBoxScene;
	}
	
	public TalentChooseCardScene GetTalentChooseCardScene()
	{
		return mTalentChooseCardScene;
	}
	
	public void Init(GameObject go)
	{
		 GOGlobal = go;
		 
		// AddComponent by type name, cast with as, so a failed cast leaves the field null.
		mLoginScene = GOGlobal.AddComponent("LoginScene") as LoginScene;
		mLoadingScene = GOGlobal.AddComponent("LoadingScene") as LoadingScene;
		mHeroTrialScene = GOGlobal.AddComponent("HeroTrialScene") as HeroTrialScene;
		mBattleScene = GOGlobal.AddComponent("BattleScene") as BattleScene;
		mMainScene = GOGlobal.AddComponent("MainScene") as MainScene;
		mCampResScene = GOGlobal.AddComponent("CampResScene") as CampResScene;
		mCampGrainScene = GOGlobal.AddComponent("CampGrainScene") as CampGrainScene;
		mLegionWarScene = GOGlobal.AddComponent("LegionWarScene") as LegionWarScene;
		mGetStarScene = GOGlobal.AddComponent("GetStarScene") as GetStarScene;
		mTeamStrongholdScene = GOGlobal.AddComponent("TeamStrongholdScene") as TeamStrongholdScene;
		mCampThroughScene = GOGlobal.AddComponent("CampThroughScene") as CampThroughScene;
		mMagicalBoxScene = GOGlobal.AddComponent("MagicalBoxScene") as MagicalBoxScene;
		mguildWarMainScene = GOGlobal.AddComponent("GuildWarMainScene") as GuildWarMainScene;
		mTalentChooseCardScene = GOGlobal.AddComponent("TalentChooseCardScene") as TalentChooseCardScene;
		
		// The loading scene is created but not registered, so it is not in the table, gets no
		// mediator, and is reachable only through EnterLoadingScene.
		Register( mLoginScene );
		Register( mBattleScene );
		Register( mMainScene );
		Register( mHeroTrialScene );
		Register( mCampResScene );
		Register( mCampGrainScene );
		Register( mLegionWarScene );
		Register( mGetStarScene );
		Register( mTeamStrongholdScene );
		Register( mCampThroughScene );
		Register( mMagicalBoxScene );
		Register( mguildWarMainScene );
		Register( mTalentChooseCardScene );
		
		// SetMediatorName runs before registration so each mediator is registered under the
		// scene's chosen name.
		foreach (SceneBase s in DicScenes.Values)
		{
			s.SetMediatorName();
			Facade.Instance.RegisterMediator(s);
		}
	}
	
	public void ClearMediators()
	{
		foreach (SceneBase s in DicScenes.Values)
		{
			// Only the mediators are removed; the scene table and components stay in place.
			Facade.Instance.RemoveMediator(s.MediatorName);
		}
	}
	
	public void SetCullingMask()
	{
		if (Camera.main != null)
		{
			int defaultMask = LayerMask.NameToLayer ("Default");
			// The & 31 keeps the shift within 0..31; Default is layer 0, so this clears bit 1 and
			// the camera stops drawing that layer.
			Camera.main.cullingMask &= ~(1 << (defaultMask & 31));
		}
	}	
	public void ResetCullingMask()
	{
		if (Camera.main != null)
		{
			int defaultMask = LayerMask.NameToLayer ("Default");
			Camera.main.cullingMask |= (1 << (defaultMask & 31));
		}
	}
	
	public void Re_Register(SceneBase scene, string sceneName)
	{
		// The scene leaves its old key first; if another scene already holds the new name, this
		// scene stays out of the table with its old SceneName.
		DicScenes.Remove(scene.SceneName);
		if (!DicScenes.ContainsKey(sceneName))
		{
			DicScenes.Add(sceneName, scene);
			scene.SceneName = sceneName;  
		}
	}
	
	private void Register(SceneBase scene)
	{
		if (!DicScenes.ContainsKey(scene.SceneName))
		{
			DicScenes.Add(scene.SceneName, scene);
		}
	}

	public void SetCurScene(string sceneName, SceneBase targetScene)
	{
		// Removing first means the key is always free, so the target always takes sceneName and
		// becomes current without any enter hooks being run.
		DicScenes.Remove(sceneName);
		if (!DicScenes.ContainsKey(sceneName))
		{
			DicScenes.Add(sceneName, targetScene);
			targetScene.SceneName = sceneName;
		}
		CurScene = targetScene;
	}
	
	//参数sceneInfo给目的场景的进入方法传递场景信息
	public void ChangeScene(string sceneName, System.Object sceneInfo = null)
	{
		//找到目的场景
		SceneBase targetScene = null;
		// TryGetValue leaves targetScene null for an unknown name, which leads to the warning
		// below.
		DicScenes.TryGetValue(sceneName, out targetScene);
		
		//目的场景不存在
		if (targetScene == null)
		{
			Debug.LogWarning("<ChangeScene Error> Scene Not Exist, sceneName = " + sceneName);
			return;
		}
		
		//卸载当前场景
		if (CurScene != null)
		{
			// Exit hooks run in order Before, Exit, After, and CurScene is cleared before any
			// asset unloading.
			CurScene.OnExitBefore();
			CurScene.OnExit();
			CurScene.OnExitAfter();
			CurScene = null;
		}

		// Runs between exit and enter, so assets no longer referenced by the old scene can be
		// freed before the new one loads.
		Resources.UnloadUnusedAssets();
		
		//加载目的场景
		targetScene.OnEnterBefore(sceneInfo);
		targetScene.OnEnter(sceneInfo);
		targetScene.OnEnterAfter(sceneInfo);
		CurScene = targetScene;
		
		//垃圾回收
		GC.Collect();
	}
	
	// 初始访问游戏，直接加载小Scene到Loading界面
	public void EnterLoadingScene(bool isGameStart)
	{
		if (isGameStart == false)
		{
			ChangeScene("Lobby", null);
		}
		else
		{
			// At game start the loading scene is entered directly, without calling exit hooks on
			// any current scene.
			mLoadingScene.OnEnterBefore(null);
			mLoadingScene.OnEnter( null );
			mLoadingScene.OnEnterAfter(null);
			CurScene = mLoadingScene;
		}
	}
	
	public void EnterHeroTrialScene( bool isGameStart )
	{
	}

	public bool IsSceneLoaded(string sceneName)
	{
		if (DicScenes.ContainsKey(sceneName))
		{
			return DicScenes[sceneName].isLoaded;
		}
		return false;
	}
	
	private LoginScene mLoginScene = null;
	private LoadingScene mLoadingScene = null;
	private HeroTrialScene mHeroTrialScene = null;
	private BattleScene mBattleScene = null;
	private MainScene mMainScene = null;
	private CampResScene mCampResScene = null;
	private CampGrainScene mCampGrainScene = null;
	private LegionWarScene mLegionWarScene = null;
	private GetStarScene mGetStarScene = null;
	private TeamStrongholdScene mTeamStrongholdScene = null;
	private CampThroughScene mCampThroughScene = null;
	private MagicalBoxScene mMagicalBoxScene = null;
	private GuildWarMainScene mguildWarMainScene = null;
	private TalentChooseCardScene mTalentChooseCardScene = null;
	
	
	public void Update()
	{
	}
}
