/*
 * Sets up a world map of numbered regions. ShowPVEWorldMap moves the map objects onto the "PVEMap"
 * layer, links the move component back to this, and sets each title label's LV sprites, prize-box
 * tip and locked look from PVEMapInfo and the player's level. Clicks forwarded by
 * PVEWorldMapMoveComponent reach OnClickState, which opens a region's chapter points when the
 * level check passes; hover calls go to majorSelectObject. The return button goes back to the main
 * scene, loading it behind a fade when it is not loaded yet.
 */
using SanGuo.DB;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StateWndComponentEx : MonoBehaviour
{
	private PVEProxy proxy;

	private int mGoToMapID;

	private PVEUIWndComponent mPVEUIWndComp;

	public UIButton returnBtn;

	private Dictionary<int, PVEProxy.ChapterInfo> mMuChaptersInfo;

	public PVEWorldMapMoveComponent pveWorldMapMoveComp;

	public Transform[] stateTitleLabels;

	public MajorDoorplate majorDoorplate;

	public MajorSelectObjectEx majorSelectObject;

	/// <summary>
	/// Lets Start and ShowPVEWorldMap both call InitMajorDoorplate, whichever runs first, while the
	/// setup happens only once.
	/// </summary>
	private bool hasInitMajorDoorplate;

	/// <summary>
	/// Keyed by region number starting at 1, which matches stateTitleLabels index + 1 and the
	/// numeric model names parsed in OnClickState.
	/// </summary>
	private Dictionary<int, PVEProxy.PVEMapInfo> mPveMapInfo;

	public void ChangeToState(int index)
	{
	}

	private void Start()
	{
		if (returnBtn != null)
		{
			UIEventListener.Get(returnBtn.gameObject).onClick = OnClickReturnBtn;
		}
		ChangeToState(mGoToMapID);
		InitMajorDoorplate();
	}

	private void InitMajorDoorplate()
	{
		if (!hasInitMajorDoorplate)
		{
			if (majorSelectObject.gameObject.GetComponent<TweenRotation>() != null)
			{
				majorSelectObject.gameObject.GetComponent<TweenRotation>().enabled = true;
			}
			majorSelectObject.Init(majorDoorplate);
			hasInitMajorDoorplate = true;
		}
	}

	public void CheckMouseEnter(string name)
	{
		majorSelectObject.CheckMouseEnter(name);
	}

	public void CheckMouseExit()
	{
		majorSelectObject.CheckMouseExit();
	}

	/// <summary>
	/// True as soon as any chapter of the region has a prize box in the OPEN state; a region with
	/// no chapters gives false.
	/// </summary>
	private bool HasPrizeBox(PVEProxy.PVEMapInfo pveMapInfo)
	{
		foreach (int value in pveMapInfo.levelChpaterDic.Values)
		{
			List<PVEProxy.ChapterPrizeBox> prizeBoxByChapterID = proxy.GetPrizeBoxByChapterID(value);
			for (int i = 0; i < prizeBoxByChapterID.Count; i++)
			{
				PVEProxy.ChapterPrizeBox box = prizeBoxByChapterID[i];
				if (box.openSate == PVEProxy.ChapterPrizeBox.OpenSate.OPEN)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void ShowPVEWorldMap(PVEUIWndComponent pveUIWndComp, PVEProxy proxy, Dictionary<int, PVEProxy.PVEMapInfo> pveMapInfo)
	{
		InitMajorDoorplate();
		this.proxy = proxy;
		mPVEUIWndComp = pveUIWndComp;
		mPveMapInfo = pveMapInfo;
		// GetComponentsInChildren includes the root's own Transform, so the loop also covers it.
		pveWorldMapMoveComp.gameObject.layer = LayerMask.NameToLayer("PVEMap");
		Transform[] componentsInChildren = pveWorldMapMoveComp.GetComponentsInChildren<Transform>();
		if (componentsInChildren != null)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				Transform transform = componentsInChildren[i];
				transform.gameObject.layer = LayerMask.NameToLayer("PVEMap");
			}
		}
		pveWorldMapMoveComp.ShowMap(this);
		Transform transform2 = null;
		if (stateTitleLabels != null)
		{
			for (int j = 0; j < stateTitleLabels.Length; j++)
			{
				// Regions without map info are skipped, so their labels and models keep their
				// current state.
				if (!pveMapInfo.ContainsKey(j + 1))
				{
					continue;
				}
				PVEProxy.PVEMapInfo pVEMapInfo = pveMapInfo[j + 1];
				var lV = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[j].gameObject, "LV1");
				var lV2 = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[j].gameObject, "LV2");
				var lV3 = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[j].gameObject, "LV3");
				var tipsIcon = PublicFunction.GetComponentByLocalPath<UISprite>(stateTitleLabels[j].gameObject, "TipsIcon");
				PlayerProxy playerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
				// Counts the region's chapters whose OpenLv is at or below the player level. For
				// example, OpenLv 1, 10 and 20 at level 12 give 2. A count of 0 means the region
				// is locked.
				int num = 0;
				foreach (int value in pVEMapInfo.levelChpaterDic.Values)
				{
					// Each chapter ID must exist in DBStore, since the result is used without a
					// null check.
					Chapter chapter = DBStore.instance.getChapter(value);
					if (chapter.OpenLv <= playerProxy.level)
					{
						num++;
					}
				}
				if (HasPrizeBox(pVEMapInfo))
				{
					tipsIcon.gameObject.SetActive(true);
					// The shake is added only if the icon has no iTween yet, so repeated calls do
					// not stack shakes; OnFinishShake is named as its completion callback on this
					// object.
					if (tipsIcon.GetComponent<iTween>() == null)
					{
						Hashtable hashtable = new Hashtable();
						hashtable.Add("amount", new Vector3(0f, 0f, 15f));
						hashtable.Add("time", 0.6f);
						hashtable.Add("delay", 1.5f);
						hashtable.Add("oncomplete", "OnFinishShake");
						hashtable.Add("oncompletetarget", base.gameObject);
						hashtable.Add("oncompleteparams", tipsIcon.gameObject);
						hashtable.Add("looptype", iTween.LoopType.loop);
						Hashtable args = hashtable;
						iTween.ShakeRotation(tipsIcon.gameObject, args);
					}
				}
				else
				{
					tipsIcon.gameObject.SetActive(false);
				}
				// Models and clouds share the label index j.
				Transform transform3 = majorDoorplate.m_modelTransforms[j];
				Transform transform4 = majorDoorplate.m_cloudTransforms[j];
				if (transform3 != null)
				{
					if (transform3 != null)
					{
						// Removes any earlier tween from the model before its state is reapplied;
						// the pulse below is added to at most one model.
						UnityEngine.Object.Destroy(transform3.gameObject.GetComponent<iTween>());
					}
					// Locked region: hide its label, disable its selection script and set _L to
					// -0.15 (0 when unlocked). The cloud is hidden only for unlocked regions.
					if (num == 0)
					{
						stateTitleLabels[j].gameObject.SetActive(false);
						transform3.GetComponent<MajorShowSelectedEx>().enabled = false;
						if (transform3.renderer != null)
						{
							transform3.renderer.material.SetFloat("_L", -0.15f);
						}
						// Takes the model before the first locked region, so it pulses as the next
						// region to play. If region 1 is locked, there is no model before it and
						// none is taken.
						if (transform2 == null && j > 0)
						{
							transform2 = majorDoorplate.m_modelTransforms[j - 1];
						}
					}
					else
					{
						stateTitleLabels[j].gameObject.SetActive(true);
						transform3.GetComponent<MajorShowSelectedEx>().enabled = true;
						if (transform3.renderer != null)
						{
							transform3.renderer.material.SetFloat("_L", 0f);
						}
						transform4.gameObject.SetActive(false);
					}
				}
				// All three LV sprites are resized and scaled on every call, whatever the count.
				lV.SetDimensions(86, 102);
				lV2.SetDimensions(86, 102);
				lV3.SetDimensions(86, 102);
				lV.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				lV2.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				lV3.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				// Shows as many LV sprites as unlocked chapters: one centred, two at x ±27, three
				// at -55, 0 and 55, all at y -30. A count above 3 matches no case and leaves
				// visibility unchanged.
				switch (num)
				{
				case 0:
					lV.gameObject.SetActive(false);
					lV2.gameObject.SetActive(false);
					lV3.gameObject.SetActive(false);
					break;
				case 1:
					lV.gameObject.SetActive(true);
					lV2.gameObject.SetActive(false);
					lV3.gameObject.SetActive(false);
					lV.transform.localPosition = new Vector3(0f, -30f, 0f);
					break;
				case 2:
					lV.gameObject.SetActive(true);
					lV2.gameObject.SetActive(true);
					lV3.gameObject.SetActive(false);
					lV.transform.localPosition = new Vector3(-27f, -30f, 0f);
					lV2.transform.localPosition = new Vector3(27f, -30f, 0f);
					break;
				case 3:
					lV.gameObject.SetActive(true);
					lV2.gameObject.SetActive(true);
					lV3.gameObject.SetActive(true);
					lV.transform.localPosition = new Vector3(-55f, -30f, 0f);
					lV2.transform.localPosition = new Vector3(0f, -30f, 0f);
					lV3.transform.localPosition = new Vector3(55f, -30f, 0f);
					break;
				}
			}
		}
		// Pulses the chosen model with a value from 0 to 0.3 over one second, ping-ponging,
		// reported through onLightUpdate.
		if (!(transform2 == null) && transform2.gameObject.GetComponent<iTween>() == null)
		{
			Hashtable hashtable2 = new Hashtable();
			hashtable2.Add("from", 0f);
			hashtable2.Add("to", 0.3f);
			hashtable2.Add("time", 1f);
			hashtable2.Add("delay", 0f);
			hashtable2.Add("light", true);
			hashtable2.Add("onupdate", "onLightUpdate");
			hashtable2.Add("looptype", iTween.LoopType.pingPong);
			Hashtable args2 = hashtable2;
			iTween.ValueTo(transform2.gameObject, args2);
		}
	}

	public void onLightUpdate(float delta)
	{
	}

	public void OnFinishShake(GameObject go)
	{
		go.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// The region number comes from the clicked object's name; a name that is not a number parses
	/// as 0 and is ignored unless key 0 exists. Only chapter 1's OpenLv is checked.
	/// </summary>
	public void OnClickState(GameObject obj)
	{
		UnityEngine.Debug.Log("OnClickState  name = " + obj.name);
		string name = obj.name;
		int result = 0;
		int.TryParse(name, out result);
		int num = 1;
		if (!mPveMapInfo.ContainsKey(result))
		{
			return;
		}
		PVEProxy.PVEMapInfo pVEMapInfo = mPveMapInfo[result];
		if (pVEMapInfo.levelChpaterDic.Count == 0)
		{
			// Region with no chapter IDs: when PlayerInfoCheck returns true, shows the
			// StateMapNotOpen tip and plays sound 1002.
			if (pVEMapInfo.levelChapterInfoDic[num] != null)
			{
				Chapter chapter = pVEMapInfo.levelChapterInfoDic[num];
				if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter.OpenLv, false))
				{
					((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("StateMapNotOpen"));
					Game.GetAudioManager().PlayUIAudio(1002, 0f);
				}
			}
		}
		else if (pVEMapInfo.levelChapterInfoDic[num] != null)
		{
			Chapter chapter2 = pVEMapInfo.levelChapterInfoDic[num];
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter2.OpenLv, false))
			{
				// Otherwise, a passing check opens the region's chapter points and plays sound
				// 1001.
				mPVEUIWndComp.ShowPVEChapterPoints(result);
				Game.GetAudioManager().PlayUIAudio(1001, 0f);
			}
		}
	}

	/// <summary>
	/// Callback run after the fade: switches to the main scene, then swaps the PVE window for the
	/// main-scene window on MaxLayer.
	/// </summary>
	public void FadeInSceneLoadingEnd()
	{
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
		Game.GetUIManager().CloseWnd(PVEUIWnd.NAME, false);
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
	}

	public void OnClickReturnBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		// When the main scene is not loaded, a fade-in is requested with FadeInSceneLoadingEnd as
		// its callback; otherwise the windows are swapped at once.
		if (!Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
		{
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
		}
		else
		{
			Game.GetUIManager().CloseWnd(PVEUIWnd.NAME, false);
			Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
		}
	}

	public void FixedUpdate()
	{
		// Refreshes the doorplates against the title labels on every physics step.
		if (stateTitleLabels != null && majorDoorplate != null)
		{
			majorDoorplate.ShowDoorplateUpdate(stateTitleLabels);
		}
	}
}
