/*
 * Drives the camp-through card-flip window: it shows remaining attempts, the per-flip diamond
 * cost, the reset cost, currency labels and the level title, all read from CampThroughProxy,
 * PlayerProxy and DB tables. A background click picks a 3D card whose name parses as a byte index,
 * and a single flip or a one-click flip sends a start request through the proxy after the attempt
 * and diamond checks. canClickCard blocks further requests until ShowCampThrough or
 * PlayCardMoveAnimEnd turns it back on. A reset needs zero remaining attempts and resets left.
 * Closing fades in the loading screen, then returns to the main scene.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using Object = UnityEngine.Object;

public class NewCampThroughWndComponent : MonoBehaviour {

	public UIButton returnBtn;
	public UIButton resetBtn;
	public UIButton infoBtn;
	public GameObject infoWnd;

	public GameObject rewardWnd;
	public GameObject cardWnd;
	public GameObject campThroughOneLevelInfo;
	public GameObject flyGetRewardObj;

	public GameObject levelWinRewardAttachObj;
	public UISprite levelWinRewardBGSprite;
	public UIButton levelWinGetRewardBtn;
	public UILabel titleLabel;
	public UIButton oneClickBtn;

	public UILabel oneCardCostLabel;
	public UISprite oneCardCostIcon;

	public GameObject oneCardCostObj;
	public UILabel nowYuanBaoLabel;
	public UILabel nationContributeLabel;
	public UILabel oneClickBtnLabel;

	public UISprite bgSprite;
	public UILabel remainTimeLabel;

	public UILabel oneLevelInfoTitle;
	public UILabel oneLevelInfoCount;
	public UISprite oneLevelBGSprite;
	public UILabel resetCostLabel;

	/// <summary>
	/// Click gate: set true by ShowCampThrough's normal branch and by PlayCardMoveAnimEnd; cleared
	/// when a flip request is sent and when the turn-card animation starts.
	/// </summary>
	private bool canClickCard = false;
	private CampThroughSceneComp mCampThroughSceneComp;
	/// <summary>
	/// Taken from campThroughInfo in ShowCampThrough or from the start ack in ShowTurnCardAnim;
	/// used in requests, the reset lookup and the title.
	/// </summary>
	private UInt32 curTollgateID ;
	private int resetCampCost ;
	/// <summary>
	/// InitNums overwrites this; a value that fails to parse leaves it at 0, so OnClickReset then
	/// refuses every reset.
	/// </summary>
	private int totalResetCount = 1;
	/// <summary>
	/// Set by ShowOneCardCost; 0 on the start level, where flips are free.
	/// </summary>
	private int oneCardCostNum = 0;

	/// <summary>
	/// Last shown values; the Show...Have methods compare against them to decide whether to
	/// animate.
	/// </summary>
	private int lastDiamond;
	private int lastNationContribute;

	/// <summary>
	/// Reads campBase row 35 as the reset allowance and row 36 as a comma-separated cost list
	/// indexed by resets already used, clamped to the last entry.
	/// </summary>
	private void InitNums(){
		string numStr = ((DBStore)DBStore.instance).getCampBase(35).Value;
		totalResetCount = 0 ;
		int.TryParse (numStr, out totalResetCount);	

		CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
		string resetCostStr = ((DBStore)DBStore.instance).getCampBase(36).Value;
		List<int> resetCostList = new List<int> ();
		CommonFunc.StringSplitListValue<int>( resetCostStr, resetCostList, ',');
		// Example: with the list "10,20,50", resetNums 1 gives 20 and resetNums 5 gives 50.
		if (campThroughProxy.campThroughInfo.resetNums < resetCostList.Count) {
			resetCampCost = resetCostList [campThroughProxy.campThroughInfo.resetNums];
		} else {
			resetCampCost = resetCostList [resetCostList.Count - 1];
		}

		// "[b]" is NGUI bold markup, also used for the currency labels.
		resetCostLabel.text = "[b]" + resetCampCost.ToString ();
	}

	// Use this for initialization
	public void Start () {
		// Button clicks are wired through NGUI UIEventListener; card picks go through the
		// background sprite, not the cards themselves.
		UIEventListener.Get (returnBtn.gameObject).onClick = CloseCampThrough;
		UIEventListener.Get (infoBtn.gameObject).onClick = ShowInfoWnd;
		UIEventListener.Get (oneClickBtn.gameObject).onClick = OnClickOneClick;
		UIEventListener.Get (resetBtn.gameObject).onClick = OnClickReset;

		UIEventListener.Get (bgSprite.gameObject).onClick = OnClickBGSprite;
		// The result popups start hidden, as the window's prefab holds them, until a flip shows one.
		rewardWnd.SetActive (false);
		campThroughOneLevelInfo.SetActive (false);
	}
	
	public void OnClickBGSprite(GameObject go){
		Debug.Log ("OnClickBGSprite");

		if (canClickCard) {
			// The hit object's name must parse as a byte; byte.MaxValue is treated as "no card",
			// so a card named "255" is ignored too.
			GameObject go3D = UI3DButton.GetRayModel (500);
			if (go3D != null) {
				byte id = byte.MaxValue;
				if (byte.TryParse (go3D.name, out id)) {
					if (id != byte.MaxValue) {
						CampThroughProxy tempCampThroughProxy = Facade.Instance.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
						NGAckCampThroughInfo tempNGAckCampThroughInfo = tempCampThroughProxy.campThroughInfo;
						// No attempts left: costs are refreshed and a message is shown instead of
						// flipping.
						if(tempNGAckCampThroughInfo.remainTimeofNums>0) {
							if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,oneCardCostNum,false)){
								// Server positions are 1-based (id + 1); a card already in records
								// shows a message and returns with canClickCard still true.
								for ( int i = 0 ; i < tempCampThroughProxy.campThroughInfo.records.Count ; i++){
									if(tempCampThroughProxy.campThroughInfo.records[i].pos == (byte)(id + 1)){
										((INotifier)Facade.Instance).SendNotification (NotifyComm.Notifys.SHOWSYSTEMINFO, (object)Game.GetLanguageByKey("Des0xC805"));
										return;
									}
								}
								// Cleared before sending so repeat clicks cannot send a second
								// request.
								canClickCard = false;
								// SetDiamondUse is called only for a nonzero cost; the free start
								// level skips it.
								if (oneCardCostNum > 0) {
									PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
									playerProxy.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_THROUGH, 1, this.oneCardCostNum, 0);
								}
								// The second argument is 0 for a single flip and 1 for the
								// one-click call in OnClickOneClick; the third is the 1-based
								// position, 0 for one-click.
								tempCampThroughProxy.SendReqStartCampThrough(curTollgateID,0,(byte)(id + 1));
							}
						}
						else {
							InitNums();
							((INotifier)Facade.Instance).SendNotification (NotifyComm.Notifys.SHOWSYSTEMINFO, (object)Game.GetLanguageByKey("CampThroughUI00000023"));	
						}
					}
				}
			}
		}
	}
	public void CloseCampThrough(GameObject go){
		// The scene switch is deferred to FadeInSceneLoadingEnd, which the loading window calls
		// once its fade-in ends.
		Game.GetAudioManager().PlayUIAudio(700007);
		((INotifier)Facade.Instance).SendNotification(NotifyComm.Notifys.FADEINSCENELOADINGBEGIN, (object)new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd)); 
	}
	/// <summary>
	/// Closes this window, switches to the main scene, requests camp data, then opens camp
	/// selection when campID is 0 or the camp main window otherwise.
	/// </summary>
	private void FadeInSceneLoadingEnd()
	{
		Game.GetUIManager().CloseWnd(NewCampThroughWnd.NAME);
		Game.GetScenesManager().ChangeScene(MainScene.NAME);
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo playerBase = playerProxy.playerBaseInfo;
		CampProxy campProxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
		if (campProxy != null) campProxy.SendGetCampDatas ();
		if(playerBase.campID == 0)
		{
			campProxy.mBianType = false;
			Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true);
		}
		else
		{
            Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true);
		}
	}

	public void OnClickRewardIcon(GameObject go){
		int templateID = 0;
		// Icons are named with their template ID; a name that fails to parse gives 0 and the click
		// does nothing.
		int.TryParse (go.name,out templateID);
		if (templateID > 0) {
			VIPProxy vipProxy = (VIPProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;
			if(vipProxy != null){
				Game.GetAudioManager().PlayUIAudio(1001);
				vipProxy.OpenTipById(templateID);
			}
		}
	}

	public delegate void OneLevelCloseCallBack();
	/// <summary>
	/// A pass lays out reward icons only if rewardWnd is not already open; otherwise, including a
	/// pass while it is open, the single-count panel is shown.
	/// </summary>
	public void ShowCampThroughOneLevelInfo(bool isPass, int totalGuoGong,int guoGongID, OneLevelCloseCallBack callBack){
		if (isPass && !rewardWnd.gameObject.activeSelf) {
			rewardWnd.gameObject.SetActive (true);
			CampThroughProxy tempCampThroughProxy = Facade.Instance.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
			NGAckStartCampThrough tempNGAckStartCampThrough = tempCampThroughProxy.startCampThroughInfo;
			
			List<GameObject> allIcons = new List<GameObject>();
			int num = 1;
			if(totalGuoGong == 0){
				num = 0;
			}
			num = num + tempNGAckStartCampThrough.itemArray.Count;
			
			int interval = 150;
			// Centres num icons 150 apart: two items plus national contribution gives num 3,
			// beginX -150, and slots -150, 0, 150.
			int beginX = -(int)(((float)num - 1) / 2f * interval);
			
			Vector3 tempPos = new Vector3 (1,1,1);
			for ( int i = 0 ; i < tempNGAckStartCampThrough.itemArray.Count ; i++){
				NGTDrop tempNGTDrop = tempNGAckStartCampThrough.itemArray[i];
				GameObject iconBase = IconManager.GetInstance().GetIconByKey(null, (int)tempNGTDrop.tid , IconType.ItemIcon , 30 , IconSize.Fine);
				iconBase.transform.parent = levelWinRewardAttachObj.transform;
				iconBase.transform.localScale = tempPos;
				iconBase.transform.localPosition = new Vector3(beginX + i * interval, 0, 0);	
				iconBase.GetComponent<UIIconManager>().SetIconQuantity(tempNGTDrop.count.ToString());
				iconBase.name = tempNGTDrop.tid.ToString() ;
				UIEventListener.Get(iconBase).onClick = OnClickRewardIcon;
				allIcons.Add(iconBase);
			}

			if(totalGuoGong != 0){
				GameObject guoGongIconBase = IconManager.GetInstance().GetIconByKey(null, guoGongID , IconType.ItemIcon , 30 , IconSize.Fine);
				guoGongIconBase.transform.parent = levelWinRewardAttachObj.transform;
				guoGongIconBase.transform.localScale = tempPos;
				// The contribution icon always takes the last slot, num - 1.
				guoGongIconBase.transform.localPosition = new Vector3(beginX + (num - 1) * interval, 0, 0);	
				guoGongIconBase.GetComponent<UIIconManager>().SetIconQuantity(totalGuoGong.ToString());
				allIcons.Add(guoGongIconBase);
				guoGongIconBase.name = guoGongID.ToString() ;
				UIEventListener.Get(guoGongIconBase).onClick = OnClickRewardIcon;
			}
			
			// onClick is assigned, not added, so only the latest icon list and callback are used;
			// the icons are destroyed before the callback runs.
			UIEventListener.Get (levelWinGetRewardBtn.gameObject).onClick = delegate(GameObject go) {
				rewardWnd.gameObject.SetActive (false );
				
				for( int i = 0; i < allIcons.Count; i++){
					GameObject.Destroy(allIcons[i]);
				}
				allIcons.Clear();
				if(callBack != null){
					callBack();
				}
			};
		} else {
			campThroughOneLevelInfo.gameObject.SetActive(true);
			oneLevelInfoTitle.text = Game.GetLanguageByKey("CampThroughUI00000011");
			oneLevelInfoCount.text = totalGuoGong.ToString();
			// The panel closes on a background click, and the callback runs after it is hidden.
			UIEventListener.Get (oneLevelBGSprite.gameObject).onClick = delegate(GameObject go) {
				campThroughOneLevelInfo.gameObject.SetActive(false);
				if(callBack != null){
					callBack();
				}
			};
		}

	}

	/// <summary>
	/// Refreshes every label and decides whether cards can be clicked; a non-null scene component
	/// replaces the stored one, which StartCampThrough and ShowTurnCardAnim later use.
	/// </summary>
	public void ShowCampThrough(bool canShowInfo = false ,CampThroughSceneComp campThroughSceneComp = null){
		if (campThroughSceneComp != null) {
			this.mCampThroughSceneComp = campThroughSceneComp;
		}

		InitNums();
		CampThroughProxy tempCampThroughProxy = Facade.Instance.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
		NGAckCampThroughInfo tempNGAckCampThroughInfo = tempCampThroughProxy.campThroughInfo;
		Debug.Log ("ShowCampThrough  " + tempNGAckCampThroughInfo.remainTimeofNums);
		remainTimeLabel.text = Game.GetLanguageByKey("CampThroughUI00000016") + tempNGAckCampThroughInfo.remainTimeofNums;




		cardWnd.gameObject.SetActive (true);
		if (tempNGAckCampThroughInfo != null) {
			CampThrough tempCampThrough = ((DBStore)DBStore.instance).getCampThrough ((int)tempNGAckCampThroughInfo.curTollgateID);
			ShowOneCardCost(tempCampThrough);
			curTollgateID = tempNGAckCampThroughInfo.curTollgateID;
			
			oneClickBtnLabel.text = Game.GetLanguageByKey("CampThroughUI00000009");
			
			// First-time case: no records, tollgate 1 and no saved start key. One-click is hidden
			// and canClickCard is left as it was; with canShowInfo the instruction window opens
			// and the card window is hidden.
			if (tempNGAckCampThroughInfo.records.Count == 0 && tempNGAckCampThroughInfo.curTollgateID == 1
			    && !PlayerPrefs.HasKey (CampThroughProxy.START_CAMPTHROUGH_KEY)) {
				if(canShowInfo == true){
					infoWnd.GetComponent<CampThroughRewardComponent>().ShowRewardBtn(this);

					Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME , false, true, CampSys.CampThrought);
					cardWnd.gameObject.SetActive (false);
				}

				oneClickBtn.gameObject.SetActive(false);

			} else {
				canClickCard = true;
				
				oneClickBtn.gameObject.SetActive (true);
				
				oneCardCostObj.gameObject.SetActive (true);
				
				
				titleLabel.gameObject.SetActive(true);
			}
		}
		ShowTitle ((int)curTollgateID);

		ShowYuanBaoHave ();
		ShowNationContributeHave ();
		
	}

	private void ShowOneCardCost(CampThrough campThrough){
		if (campThrough != null) {
			// The start level is free whatever FlopExpend says; a null row keeps the previous
			// cost.
			if(campThrough.ID == CampThroughProxy.startThroughID){
				oneCardCostNum = 0;
			}else{
				oneCardCostNum = campThrough.FlopExpend;
			}
			if( oneCardCostNum == 0) {
				oneCardCostIcon.gameObject.SetActive( false );
				oneCardCostLabel.text = Game.GetLanguageByKey("CampThroughUI00000018");
				// The label sits at x 0 when the cost icon is hidden and at x -10 when it is
				// shown.
				oneCardCostLabel.transform.localPosition = new Vector3(0, -2, 0);
			} else {
				oneCardCostIcon.gameObject.SetActive( true );
				oneCardCostLabel.text = Game.GetLanguageByKey("CampThroughUI00000017") + oneCardCostNum.ToString();
				oneCardCostLabel.transform.localPosition = new Vector3(-10, -2, 0);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void ShowInfoWnd(GameObject go){
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME , false, true, CampSys.CampThrought);
		cardWnd.gameObject.SetActive (false);
	}

	public void OnClickOneMore(GameObject go){
	}

	/// <summary>
	/// Clones the template near the bottom-left of the UI root relative to cardWnd. tp1 slides it
	/// right 250 over 0.5 s; after a 1 s delay tp moves it to y 0 while tw fades it out over 0.5 s.
	/// The fade's finish destroys the clone.
	/// </summary>
	public void ShowFlyGetReward(int guogong){
		float allTimeDelay = 0.5f;
		float duration = allTimeDelay + 0.5f;
		int toMoveX = 250;
		Vector2 toPosition = Game.GetUIManager().GetUIRootSize();
		GameObject flyGetRewardObject = (GameObject)GameObject.Instantiate( flyGetRewardObj );
		flyGetRewardObject.SetActive (true);
		flyGetRewardObject.transform.parent = cardWnd.transform;
		// Example: a 1280x720 root starts at (-820, -210), slides to (-570, -210), then rises to
		// (-570, 0).
		flyGetRewardObject.transform.localPosition = new Vector3 (-toPosition.x / 2 - 180, -toPosition.y / 2 + 150, 0);
		
		TweenAlpha tw = flyGetRewardObject.AddComponent<TweenAlpha>();	
		tw.delay = duration;
		tw.duration = allTimeDelay;
		tw.to = 0f;
		
		
		Vector3 curPos = flyGetRewardObject.transform.localPosition;
		TweenPosition tp = flyGetRewardObject.AddComponent<TweenPosition>();
		tp.from = new Vector3(curPos.x + toMoveX, curPos.y, 0);
		tp.to = new Vector3(curPos.x + toMoveX , 0, 0);
		tp.duration = allTimeDelay;
		tp.delay = duration ;
		TweenPosition tp1 = flyGetRewardObject.AddComponent<TweenPosition>();
		tp1.from = curPos;
		tp1.to = new Vector3(curPos.x + toMoveX, curPos.y, 0);
		tp1.duration = allTimeDelay;
		tw.SetOnFinished(() => {
			Object.DestroyImmediate(flyGetRewardObject);
		});
		
		flyGetRewardObject.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("CampThroughUI00000022") + guogong;
	}

	/// <summary>
	/// mCampThroughSceneComp must have been set by an earlier ShowCampThrough call given a scene
	/// component.
	/// </summary>
	public void StartCampThrough(){
		cardWnd.gameObject.SetActive (true);

		oneClickBtn.gameObject.SetActive(false);
		oneClickBtnLabel.text = Game.GetLanguageByKey("CampThroughUI00000009");

		mCampThroughSceneComp.PlayCardMoveAnim ();
	}

	public void GetRewardAnim(){
		CampThroughProxy tempCampThroughProxy = Facade.Instance.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
		NGAckCampThroughInfo tempNGAckCampThroughInfo = tempCampThroughProxy.campThroughInfo;
		
		rewardWnd.gameObject.SetActive (true);
		rewardWnd.GetComponent<CampThroughRewardComponent>().Show (this,tempNGAckCampThroughInfo,true);
	}

	/// <summary>
	/// When animated, the label scales 1 to 1.2 over 0.25 s, swaps its text at the peak, then ts1
	/// scales it back after a 0.25 s delay. The animation is skipped while a TweenScale is already
	/// on the label.
	/// </summary>
	public void ShowYuanBaoHave(bool anim = false){
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string diamondStr = string.Empty;
		diamondStr = "[b]" + playerProxy.diamond;
		
		if (anim) {
			if (lastDiamond != playerProxy.diamond && nowYuanBaoLabel.GetComponent<TweenScale> () == null) {
				TweenScale ts = nowYuanBaoLabel.gameObject.AddComponent<TweenScale> ();
				ts.from = new Vector3 (1f, 1f, 1f);
				ts.to = new Vector3 (1.2f, 1.2f, 1f);
				ts.style = UITweener.Style.Once;
				ts.duration = 0.25f;
				ts.SetOnFinished (() => {
					
					nowYuanBaoLabel.text = diamondStr;
					Object.DestroyImmediate (ts);
				});
				
				TweenScale ts1 = nowYuanBaoLabel.gameObject.AddComponent<TweenScale> ();
				ts1.from = new Vector3 (1.2f, 1.2f, 1.2f);
				ts1.to = new Vector3 (1f, 1f, 1f);
				ts1.style = UITweener.Style.Once;
				ts1.delay = 0.25f;
				ts1.duration = 0.25f;
				ts1.SetOnFinished (() => {
					Object.DestroyImmediate (ts1);
				});
			}
		} else {
			nowYuanBaoLabel.text = diamondStr;
		}
		
		// Stored on every call, so the next animated call compares against this value.
		lastDiamond = playerProxy.diamond;
	}

	public void ShowNationContributeHave(bool anim = false){
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string nationContributeStr = string.Empty;
		nationContributeStr = "[b]" + playerProxy.playerBaseInfo.nationContribute;
		
		if (anim) {
			if (lastNationContribute != playerProxy.playerBaseInfo.nationContribute) {
				// Unlike the diamond label, an existing TweenScale is destroyed so the new pulse
				// always starts.
				TweenScale tws = nationContributeLabel.GetComponent<TweenScale> ();
				if (tws != null) {
					Object.DestroyImmediate (tws);
					tws = null;
				}
				TweenScale ts = nationContributeLabel.gameObject.AddComponent<TweenScale> ();
				ts.from = new Vector3 (1f, 1f, 1f);
				ts.to = new Vector3 (1.2f, 1.2f, 1f);
				ts.style = UITweener.Style.Once;
				ts.duration = 0.25f;
				ts.SetOnFinished (() => {
					nationContributeLabel.text = nationContributeStr;
					Object.DestroyImmediate (ts);
				});
				
				TweenScale ts1 = nationContributeLabel.gameObject.AddComponent<TweenScale> ();
				ts1.from = new Vector3 (1.2f, 1.2f, 1.2f);
				ts1.to = new Vector3 (1f, 1f, 1f);
				ts1.style = UITweener.Style.Once;
				ts1.delay = 0.25f;
				ts1.duration = 0.25f;
				ts1.SetOnFinished (() => {
					Object.DestroyImmediate (ts1);
				});
			}
			
			
		} else {
			nationContributeLabel.text = nationContributeStr;
		}
		
		lastNationContribute = playerProxy.playerBaseInfo.nationContribute;
	}

	public void OnClickOneClick(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700026);
		if (canClickCard) {
			CampThroughProxy tempCampThroughProxy = Facade.Instance.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
			NGAckCampThroughInfo tempNGAckCampThroughInfo = tempCampThroughProxy.campThroughInfo;
			if (tempNGAckCampThroughInfo.remainTimeofNums > 0) {
				if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,oneCardCostNum,false)) {
					if (oneCardCostNum > 0) {
						PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
						playerProxy.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_THROUGH, 1, this.oneCardCostNum, 0);
					}
					// One-click sends mode 1 with position 0; here canClickCard is cleared after
					// the request rather than before.
					tempCampThroughProxy.SendReqStartCampThrough (curTollgateID, 1, 0);
					canClickCard = false;
				}
			} else {
				InitNums ();
				((INotifier)Facade.Instance).SendNotification(NotifyComm.Notifys.SHOWSYSTEMINFO, (object)Game.GetLanguageByKey("CampThroughUI00000023"));	
			}
		}
	}
	/// <summary>
	/// ShowCampThrough(true) may open the instructions on first use, but clicks are enabled
	/// afterwards regardless.
	/// </summary>
	public void PlayCardMoveAnimEnd(){
		
		oneClickBtn.gameObject.SetActive (true);
		
		oneCardCostObj.gameObject.SetActive (true);
		
		titleLabel.gameObject.SetActive(true);
		ShowCampThrough (true);
		
		canClickCard = true;
	}

	public void ShowTurnCardAnim(NGAckStartCampThrough msg){
		curTollgateID = msg.tollgateID;
		CampThrough tempCampThrough = ((DBStore)DBStore.instance).getCampThrough ((int)curTollgateID);
		if (tempCampThrough != null) {
			// The controls lock only when the scene component reports that it started the
			// animation; a tollgate with no DB row changes nothing beyond curTollgateID.
			if (mCampThroughSceneComp.ShowTurnCardAnim (msg)) {
				canClickCard = false;
				oneClickBtn.gameObject.SetActive (false);				
				oneCardCostObj.gameObject.SetActive (false);
			}
		}
	}

	public void OnClickReset(GameObject go){
		CampThrough tempCampThrough = ((DBStore)DBStore.instance).getCampThrough ((int)curTollgateID);
		CampThroughProxy tempCampThroughProxy = Facade.Instance.RetrieveProxy (CampThroughProxy.NAME) as CampThroughProxy;
		if (tempCampThroughProxy.campThroughInfo.remainTimeofNums > 0) {
			((INotifier)Facade.Instance).SendNotification(NotifyComm.Notifys.SHOWSYSTEMINFO, (object)Game.GetLanguageByKey("CampThroughUI00000025"));	
			return;
		}
		// Uses totalResetCount from the last InitNums; for example an allowance of 3 with 3 used
		// gives 0 and refuses. InitNums then runs so the cost matches the current resetNums.
		int canResetNum = totalResetCount - tempCampThroughProxy.campThroughInfo.resetNums;
		if (canResetNum <= 0) {
			Debug.Log("今天重置次数已用完！");
			((INotifier)Facade.Instance).SendNotification(NotifyComm.Notifys.SHOWSYSTEMINFO, (object)Game.GetLanguageByKey("CampThroughUI00000024"));	
			return;
		}
		
		InitNums ();
		if (ErrorCodeWnd.PlayerInfoCheck (PlayerProxy.RoleAttrType.RA_DIAMOND, resetCampCost, false)) {
			if (resetCampCost > 0) {
				PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				playerProxy.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_THROUGH_RESET, 1, resetCampCost, 0);
			}
			tempCampThroughProxy.SendReqResetCampThrough ();
		}
		
	}

	public void ShowTitle(int levelID){
		// Formats "levelID/endThroughID", for example level 4 as "4/" followed by endThroughID.
		titleLabel.text = Game.GetLanguageByKeyValue ("CampThroughUI00000019", "" + levelID + "/" + CampThroughProxy.endThroughID);
	}
}
