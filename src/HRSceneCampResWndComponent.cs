/*
 * Runs a three-slot mine screen on top of NGUI widgets. It switches between the player's own mines
 * (read from proxy.mMineInfoDic into the "Mine" panel) and a matched opponent's mines (read from
 * oMineInfoDic and oMineItemInfoDic into the "Other" panel), and the isOtherRes flag picks which
 * refresh routine does any work. Start caches widgets by path, wires one click dispatcher to
 * nearly every collider and arms two repeating timers. One ticks every second, counting down
 * timers and running a findtime-driven matchmaking state machine; the other refreshes scene flags
 * and reward icons every 30 seconds. The public RetrunAck* methods are called from outside and
 * either rebuild the view or set findtime so the tick finishes the switch a couple of seconds
 * later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

/// <summary>
/// Start must run before the public RetrunAck* entry points, since they rely on the widget
/// references and proxies it caches.
/// </summary>
public class HRSceneCampResWndComponent : MonoBehaviour {

	public GameObject addStaminaBtn;
	public GameObject addSilverBtn;
	public GameObject addDiamondBtn;
	/// <summary>
	/// Coin templates for slots 1 to 3; ShowInGold clones the one matching mMainResSignNow eight
	/// times for the collect animation.
	/// </summary>
	public GameObject coin1;
	public GameObject coin2;
	public GameObject coin3;
	/// <summary>
	/// Marker template cloned once per coin burst; the clone is the point every flying coin tweens
	/// towards.
	/// </summary>
	public GameObject coinShow;

	/// <summary>
	/// Inspector values here are replaced in Start by lookups of the "CampResEntry" and
	/// "CampResRecord" children.
	/// </summary>
	public HRUICampResEntry mCampResEntry;
	public HRUICampResRecord mCampResRecord;

	private GameObject mRule;
	/// <summary>
	/// Roots of the player's three slots under CampResMain/Mine/1..3; their child names are what
	/// the click handler and the refresh routines look up.
	/// </summary>
	private GameObject mObjSingleMine1;
	private GameObject mObjSingleMine2;
	private GameObject mObjSingleMine3;
	/// <summary>
	/// Highlight frames, toggled every second in oneSecondRun from the slot's presence and
	/// proxy.freeUpLvtimeNum.
	/// </summary>
	private UISprite mObjSingleMine1Case;
	private UISprite mObjSingleMine2Case;
	private UISprite mObjSingleMine3Case;
	/// <summary>
	/// Roots of the opponent's three slots under CampResMain/Other/1..3, filled only while the
	/// opponent view is shown.
	/// </summary>
	private GameObject oObjSingleMine1;
	private GameObject oObjSingleMine2;
	private GameObject oObjSingleMine3;
	public bool DebugSign = true;


	/// <summary>
	/// Replaced in Start by the facade's registered proxy; if that lookup yields null, Start
	/// returns early and most methods that read proxy would fail.
	/// </summary>
	public CampResProxy proxy = new CampResProxy();
	/// <summary>
	/// Slot number (1 to 5) of the last slot acted on, parsed from the clicked button's parent
	/// name; reward replies and attack setup read it back.
	/// </summary>
	public uint mMainResSignNow = 1;

	/// <summary>
	/// Both replaced in Start; info is the live player record read for silver, diamond, stamina,
	/// level, VIP level and camp id.
	/// </summary>
	private PlayerProxy proxy1 = new PlayerProxy();
	private PlayerBaseInfo info = new PlayerBaseInfo();

	/// <summary>
	/// Silver counter label, written directly and also animated by FightMove during the coin
	/// count-up.
	/// </summary>
	private UILabel silverNum;

	/// <summary>
	/// Buff icon that flies between cards in CardCloseShow; mObjBuff1..3 are the per-slot
	/// speed-buff panels under each slot's Text node.
	/// </summary>
	public GameObject mObjBuffMove;
	public GameObject mObjBuff1;
	public GameObject mObjBuff2;
	public GameObject mObjBuff3;

	/// <summary>
	/// Find is the "searching" panel; findtime is a tick counter: 0 idle, 1..19 waiting for a match
	/// reply, 100..101 success pending, 200..201 error pending.
	/// </summary>
	public GameObject Find;
	public int findtime;
	public UILabel FindText;
	/// <summary>
	/// While true, RefreshGolds leaves the silver label alone; set on a Get click and cleared when
	/// the reward reply or mine info arrives.
	/// </summary>
	private bool ShowRewardIng = false;
	
	/// <summary>
	/// True while the opponent view is shown; InitData30Time returns at once when true and
	/// InitData30Timeother returns at once when false.
	/// </summary>
	private bool isOtherRes = false;

	/// <summary>
	/// Per-slot mine type (0 means empty), copied from the active dictionary by InitData or
	/// InitDataOther.
	/// </summary>
	private uint mMainResSign1;
	private uint mMainResSign2;
	private uint mMainResSign3;
	/// <summary>
	/// Per-slot reward indicator: number of whole 30-second periods since the last collection, or
	/// -1 when the gem icon should show instead.
	/// </summary>
	private int mResGetGiftNum1;
	private int mResGetGiftNum2;
	private int mResGetGiftNum3;
	/// <summary>
	/// Per-slot seconds left on the speed buff, zeroed and recomputed on every 30-second refresh.
	/// </summary>
	private uint mMainResSign1LessTime;
	private uint mMainResSign2LessTime;
	private uint mMainResSign3LessTime;

	private UISprite Title;
	private UILabel TitleLabel;
	/// <summary>
	/// Seconds of protection left, loaded from proxy.mProtectionTime in InitData, decremented each
	/// tick and cleared when a reward reply arrives.
	/// </summary>
	private int ProtectionTime;
	private UILabel OtherBodyLessTimeLab;
	private UILabel TBottomLeftop;
	public UILabel OtherBodyLessTimeLabUp;
	/// <summary>
	/// Seconds left to act in the opponent view; counted down by oneSecondRun and checked before an
	/// attack is allowed.
	/// </summary>
	public float OtherBodyLessTime;
	
	void Start () {
		// Passing true includes inactive children, so panels hidden right now still get the click
		// handler; the three Gold colliders are skipped and stay unwired.
		foreach (BoxCollider child in base.gameObject.GetComponentsInChildren<BoxCollider> (true)) {
			if(child.gameObject.name != "Gold1" &&
			   child.gameObject.name != "Gold2" &&
			   child.gameObject.name != "Gold3"){
				UIEventListener listener = UIEventListener.Get (child.gameObject);
				listener.onClick = new UIEventListener.VoidDelegate (this.DealClickUIButton);
			}
		}
		// Requests the saved formations for the three slots, the same formation types the click
		// handler and UpdataStationedLabel use per slot.
		EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId1);
		EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId2);
		EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId3);
		mCampResEntry = PublicFunction.GetComponentByLocalPath<HRUICampResEntry> 
			(this.gameObject, "CampResEntry");
		mCampResRecord = PublicFunction.GetComponentByLocalPath<HRUICampResRecord> 
			(this.gameObject, "CampResRecord");

		mRule = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "Rule").gameObject;

		mObjBuffMove = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/TopLeft/BuffMove").gameObject;

		mObjSingleMine1 = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Mine/1").gameObject;
		mObjSingleMine2 = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Mine/2").gameObject;
		mObjSingleMine3 = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Mine/3").gameObject;

		mObjSingleMine1Case = PublicFunction.GetComponentByLocalPath<UISprite> 
			(this.gameObject, "CampResMain/Mine/1/Case");
		mObjSingleMine2Case = PublicFunction.GetComponentByLocalPath<UISprite> 
			(this.gameObject, "CampResMain/Mine/2/Case");
		mObjSingleMine3Case = PublicFunction.GetComponentByLocalPath<UISprite> 
			(this.gameObject, "CampResMain/Mine/3/Case");

		oObjSingleMine1 = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Other/1").gameObject;
		oObjSingleMine2 = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Other/2").gameObject;
		oObjSingleMine3 = PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Other/3").gameObject;
		mObjBuff1 = PublicFunction.GetComponentByLocalPath<Transform> 
			(mObjSingleMine1.gameObject, "Text/Buff1").gameObject;
		mObjBuff2 = PublicFunction.GetComponentByLocalPath<Transform> 
			(mObjSingleMine2.gameObject, "Text/Buff2").gameObject;
		mObjBuff3 = PublicFunction.GetComponentByLocalPath<Transform> 
			(mObjSingleMine3.gameObject, "Text/Buff3").gameObject;
		// Both go-battle buttons show the same config value, the same number the click handler
		// later passes to the gold check before matching.
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/BottomRight/BtnGoBattle/Label1").text = "[b]" + 
				DBStore.instance.getCampBase (110).Value;
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/Other/BottomRight/BtnGoBattle1/Label1").text = "[b]" + 
				DBStore.instance.getCampBase (110).Value;
		Find =PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Find").gameObject;
		FindText = PublicFunction.GetComponentByLocalPath<UILabel> 
			(Find.gameObject, "GameObject/Label");
		// The search panel starts hidden with a zero counter, so the tick's matchmaking branch
		// stays idle until a go-battle click sets findtime to 1.
		Find.SetActive (false);
		findtime = 0;
		Title = PublicFunction.GetComponentByLocalPath<UISprite> 
			(this.gameObject, "CampResMain/Top/Title");
		TitleLabel = PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/Top/Title/Label");
		OtherBodyLessTimeLab = PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/Other/Top/Time");
		TBottomLeftop = PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/Other/BottomLeft/Time");

		silverNum = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "CampResMain/TopRight/Gold1/Label");

		// Both timers are invoked by method name, so renaming oneSecondRun or InitData30Time
		// silently stops them; a zero delay makes each run right away and then every 1 or 30
		// seconds.
		this.InvokeRepeating ("oneSecondRun",0,1);

		this.InvokeRepeating ("InitData30Time",0,30);
		// Keyed by slot number; InitDataOneRes indexes it with 1, 2 and 3, so those keys must
		// exist or that lookup throws.
		LoadingTipDic = DBStore.instance.CampMineUnlockDic ();
		mCampResRecord.gameObject.SetActive (false);
		mRule.gameObject.SetActive (false);
		proxy = Facade.Instance.RetrieveProxy (CampResProxy.NAME) as CampResProxy;

		// Without the mine proxy the method stops here, after the timers are already armed but
		// before music, currency labels or any server request.
		if (proxy == null) {
			return;
		}
		
		proxy1 = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		info = proxy1.playerBaseInfo;
		
		// A zero battle flag means a normal entry, and the own mine info is requested; any other
		// value (the BtnOtherCollect click sets 11) means returning to the opponent view.
		if(CampResWnd.mIsInBattle == 0){
			proxy.SendReqMineInfo ();
		}else{
			// Remaining time equals the config value minus the seconds since
			// CampResProxy.mTestLessTime; e.g. a value of 300 with 40 seconds elapsed leaves 260,
			// and anything at or below zero is clamped to 0.
			OtherBodyLessTime = int.Parse (DBStore.instance.getCampBase (98).Value) - (long)((uint)Game.GetTimeManager().serverTime - CampResProxy.mTestLessTime);
			if(OtherBodyLessTime <= 0){
				OtherBodyLessTime = 0;
			}
			// Sets findtime to 100, so the opponent view is rebuilt by the tick two seconds later,
			// not right away.
			RetrunAckMatchMine();
		}
		int mName = int.Parse(DBStore.instance.getRoleBase(122).Value);
		Game.GetAudioManager().PlayBackgroundMusic(mName);


		// Fills all three currency labels once; later updates come from InitData and RefreshGolds.
		silverNum.text = string.Format("[b]{0}",
		                               info.silver.ToString ());
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold2/Label").text = string.Format("[b]{0}",
			                                                                           info.diamond.ToString ());
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold3/Label").text = string.Format("[b]{0}/{1}",
			                                                                           info.stamina.ToString (),info.staminaMax.ToString ());
	}

	/// <summary>
	/// Each frame is switched off first and turned back on only when the slot has mine info and the
	/// proxy reports a positive free count, so a missing proxy or slot leaves it hidden.
	/// </summary>
	void oneSecondRun(){
		if (mObjSingleMine1Case != null) {
				mObjSingleMine1Case.enabled = false;
				if(proxy != null && proxy.mMineInfoDic != null && proxy.mMineInfoDic.ContainsKey(1)){
					mObjSingleMine1Case.enabled = proxy.freeUpLvtimeNum > 0;
				}
		}
		if (mObjSingleMine2Case != null) {
				mObjSingleMine2Case.enabled = false;
				if(proxy != null && proxy.mMineInfoDic != null&& proxy.mMineInfoDic.ContainsKey(2)){
					mObjSingleMine2Case.enabled = proxy.freeUpLvtimeNum > 0;
				}
		}
		if (mObjSingleMine3Case != null) {
				mObjSingleMine3Case.enabled = false;
				if(proxy != null && proxy.mMineInfoDic != null&& proxy.mMineInfoDic.ContainsKey(3)){
					mObjSingleMine3Case.enabled = proxy.freeUpLvtimeNum > 0;
				}
		}
		// Counts the opponent-view timer down by one per tick and mirrors it into both time
		// labels; the expiry tip fires only on the tick that reaches exactly 0, because the guard
		// skips later ticks.
		if(OtherBodyLessTime > 0){
			OtherBodyLessTime = OtherBodyLessTime - 1;
			if(OtherBodyLessTimeLab != null){
				OtherBodyLessTimeLab.text = string.Format(Game.GetLanguageByKey("CampMineTitle00022"),PublicFunction.TransTimeSecondIntToStringRemoveHour ((int)OtherBodyLessTime));
			}
			if(OtherBodyLessTimeLabUp != null){
				OtherBodyLessTimeLabUp.text = string.Format(Game.GetLanguageByKey("CampMineTitle00022"),PublicFunction.TransTimeSecondIntToStringRemoveHour ((int)OtherBodyLessTime));
			}
			if(OtherBodyLessTime == 0){
				Facade.Instance.SendNotification (NotifyTypes.CommonTipsShow, string.Format (Game.GetLanguageByKey("CampMineDes00004")));
			}
		}
		// Stops at zero; RetrunAckMineInfo shows the remaining value in a tip.
		if(ProtectionTime > 0){
			ProtectionTime -= 1;
		}
		// Matchmaking state machine. A click sets 1 and each tick adds one, so with no reply the
		// value reaches 20 on the 19th tick: the panel hides and a timeout tip shows. A success
		// reply jumps to 100 (101, then 102 calls RetrunAckMatchMine1) and an error reply to 200
		// (201, then 202 calls RetrunAckMatchMineError1). The 200 test comes first so error values
		// never fall into the 100 branch. Both handlers reset to 0.
		if(findtime >= 1){
			findtime += 1;
			if(findtime >= 200){
				if(findtime >= 202){
					RetrunAckMatchMineError1();
				}
			}else if(findtime >= 100){
				if(findtime >= 102){
					RetrunAckMatchMine1();
				}
			}else if(findtime >= 20){
				findtime = 0;
				Find.SetActive(false);
				Facade.Instance.SendNotification (NotifyTypes.CommonTipsShow, string.Format (Game.GetLanguageByKey("CampMineDes00008")));
			}
		}
	}

	/// <summary>
	/// Sets the "Get" child's Icon sprite and then its visibility; when hiding, the sprite name is
	/// still overwritten with the given string.
	/// </summary>
	void SetGiftShow(GameObject obj,string str,bool bol = true){
		GameObject temp = PublicFunction.GetComponentByLocalPath<Transform> (obj.gameObject, "Get").gameObject;
		PublicFunction.GetComponentByLocalPath<UISprite> (temp.gameObject, "Icon").spriteName = str;
		temp.SetActive (bol);
	}

	void Update(){
	}

	/// <summary>
	/// Hides the go-battle button in the opponent panel.
	/// </summary>
	public void AckBattleCampRes(){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Other/BottomRight/BtnGoBattle1").gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns to the own view. isOtherRes must be cleared before InitData, because InitData ends
	/// by calling InitData30Time, which does nothing while the flag is set.
	/// </summary>
	public void RetrunAckMineInfo(){
		ShowRewardIng = false;
		isOtherRes = false;
		InitData ();
		UpdataStationedLabel ();
		// ProtectionTime was just reloaded by InitData, so the tip reports the server's current
		// value.
		if (ProtectionTime > 0) {
			Facade.Instance.SendNotification (NotifyTypes.CommonTipsShow, string.Format (Game.GetLanguageByKey("CampMineDes00001"),PublicFunction.TransTimeSecondIntToStringToZheng1 (ProtectionTime)));
		}
	}

	public void RetrunAckUnlockMine (){
		InitData ();
		UpdataStationedLabel();
	}

	/// <summary>
	/// Handles the collect reply for slot mMainResSignNow: plays flying numbers and coins, then
	/// resets the silver baseline fight1.
	/// </summary>
	public void RetrunAckMineReward(){
		Game.GetAudioManager ().PlayUIAudio (700030);
		ShowRewardIng = false;
		ProtectionTime = 0;
		// With no item rewards only the silver gain flies: info.silver minus fight1, e.g. 1250 -
		// 1000 shows "+250"; ShowWordFly ignores gains of 0 or less.
		if (proxy.mMineRewardList.Count <= 0) {
				if (mMainResSignNow == 1) {
						ShowWordFly (mObjSingleMine1, info.silver - fight1);
				} else if (mMainResSignNow == 2) {
						ShowWordFly (mObjSingleMine2, info.silver - fight1);
				} else if (mMainResSignNow == 3) {
						ShowWordFly (mObjSingleMine3, info.silver - fight1);
				}
		} else {
				// Adds the status field of every reward entry; the loop below also passes that
				// field as the item count to the bag tip.
				int maxn = 0;
				proxy.mMineRewardList.ForEach (x => {
						maxn += (int)x.status;
				});
				if (mMainResSignNow == 1) {
						// The gem total flies immediately and the silver total half a second
						// later, so the two labels don't overlap.
						ShowWordFly (mObjSingleMine1, maxn,0,2);
						ShowWordFly (mObjSingleMine1, info.silver - fight1,0.5f);
				} else if (mMainResSignNow == 2) {
					ShowWordFly (mObjSingleMine2, maxn,0,2);
					ShowWordFly (mObjSingleMine2, info.silver - fight1,0.5f);
				} else if (mMainResSignNow == 3) {
					ShowWordFly (mObjSingleMine3, maxn,0,2);
					ShowWordFly (mObjSingleMine3, info.silver - fight1,0.5f);
				}
				// Refills the shared recycling list with one entry per reward (id as item id,
				// status as count) before the bag tip window opens and reads it.
				RecyclingProxy RecProxy = Facade.Instance.RetrieveProxy (RecyclingProxy.NAME) as RecyclingProxy;
				RecProxy.mRecyclingGoodsList.Clear ();
				RecProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
				for (int i = 0; i < proxy.mMineRewardList.Count; i++) {
						HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem ();
						item.tid = (int)(proxy.mMineRewardList [i].id);
						item.count = (int)(proxy.mMineRewardList [i].status);
						RecProxy.mRecyclingGoodsList.Add (item);
				}
				PlayerBagProxy.CampResSign = true;
				Game.GetUIManager ().OpenWnd (PlayerBagTipWnd.NAME);
		}
		// chooseobj is the Get button stored by the click handler, so this reply expects a Get
		// click to have come first.
		chooseobj.gameObject.SetActive (false);
		// Refreshes the reward icons at once so the collected slot no longer shows an indicator.
		InitData30Time ();
		if (mMainResSignNow == 1) {
				ShowInGold (coin1);
		}
		if (mMainResSignNow == 2) {
				ShowInGold (coin2);
		}
		if (mMainResSignNow == 3) {
				ShowInGold (coin3);
		}

		// Moves the baseline to the new silver so the next reward's flying number counts only the
		// silver gained after this one.
		fight1 = info.silver;
	}

	public void RetrunAckChangeType(){

	}

	/// <summary>
	/// Refreshes buff timers right away and then plays the entry panel's fly animation.
	/// </summary>
	public void RetrunAckSpeedMine(){
		InitData30Time ();
		mCampResEntry.FlyShow ();
	}

	/// <summary>
	/// Updates stamina and diamond every time, but silver only when no reward is pending, leaving
	/// the silver label to the count-up started by the coin animation.
	/// </summary>
	public void RefreshGolds(){
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold3/Label").text = string.Format("[b]{0}/{1}",
			                                                                           info.stamina.ToString (),info.staminaMax.ToString ());
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold2/Label").text = string.Format("[b]{0}",
			                                                                           info.diamond.ToString ());
		if(!ShowRewardIng){
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold1/Label").text = string.Format("[b]{0}",
			                                                                           info.silver.ToString ());
		}
	}

	/// <summary>
	/// Shows the record panel and lets it fill itself from its own InitData.
	/// </summary>
	public void RetrunAckMineDefRecord(){
		mCampResRecord.gameObject.SetActive (true);
		mCampResRecord.InitData ();
	}

	/// <summary>
	/// Starts the two-tick success delay described in oneSecondRun.
	/// </summary>
	public void RetrunAckMatchMine(){
		findtime = 100;
	}
	
	/// <summary>
	/// Sets the opponent-view timer to the config value plus 2 seconds; e.g. 60 becomes 62, which
	/// the tick then counts down.
	/// </summary>
	public void RetrunAckMatchMineRe20(){
		OtherBodyLessTime = int.Parse (DBStore.instance.getCampBase (112).Value) + 2;
	}
	
	/// <summary>
	/// Completes a successful match: hides the search panel, marks the opponent view active (needed
	/// before InitDataOther so InitData30Timeother runs), shows the remaining attack count and
	/// builds the opponent panel.
	/// </summary>
	public void RetrunAckMatchMine1(){
		findtime = 0;
		Find.SetActive (false);
			isOtherRes = true;
		TBottomLeftop.text = string.Format(Game.GetLanguageByKey("CampMineTitle00023"),proxy.mGSTAckMatchMineData.lessnum);
		InitDataOther ();
	}
	
	/// <summary>
	/// Starts the two-tick error delay; the tick then only hides the panel, without a tip.
	/// </summary>
	public void RetrunAckMatchMineError(){
		findtime = 200;
	}
	
	public void RetrunAckMatchMineError1(){
		findtime = 0;
		Find.SetActive (false);
	}

	public void RetrunAckBattle(){
	}

	public void RetrunAckCommit(){
	}

	/// <summary>
	/// Opens the attack formation window for the chosen slot with the ground data the proxy holds
	/// from the last ground reply.
	/// </summary>
	public void RetrunAckGround(){
		AttackEmbattleWnd.OpenEmbattleData mdata = new AttackEmbattleWnd.OpenEmbattleData();
		mdata.value1 = (int)mMainResSignNow;
		mdata.campHero = proxy.mGSTAckGround;
		mdata.embattleType = EmbattleProxy.EmbattleType.AttackMine;
		Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, true, false, mdata);
	}

	/// <summary>
	/// Eight coins per burst, released one every 0.1 seconds by the coroutine.
	/// </summary>
	void ShowInGold(GameObject obj){
		StartCoroutine (LoadCoinMethod (obj,8));
	}

	/// <summary>
	/// Latest target clone made by LoadCoinMethod; OverMove reveals it when a coin arrives.
	/// </summary>
	GameObject tempcoin1;
	/// <summary>
	/// Silver baselines: fight1 feeds the "+N" flying text in RetrunAckMineReward and fight is
	/// where the count-up in OverMove starts.
	/// </summary>
	private int fight1;
	private int fight;

	/// <summary>
	/// Makes one target clone at coinShow's world position, then every 0.1 seconds spawns a coin
	/// near obj whose own tween bobs it 20 units up and a second tween flies it to the target.
	/// </summary>
	IEnumerator LoadCoinMethod(GameObject obj,int num)
	{
		tempcoin1 = (GameObject)Instantiate(coinShow,coinShow.transform.localPosition, Quaternion.identity);
		tempcoin1.transform.parent = obj.transform.parent;
		tempcoin1.transform.position = coinShow.transform.position;

		for(int i = 0;i < num;++i){

			Vector3 pos = obj.transform.localPosition;
			// Integer Random.Range excludes the upper bound, so offsets are -30..29 on x and
			// -10..19 on y.
			pos.x += UnityEngine.Random.Range(-30,30);
			pos.y += UnityEngine.Random.Range(-10,20);
			yield return new WaitForSeconds(0.1f);
			GameObject tempcoin = (GameObject)Instantiate(obj,pos, Quaternion.identity);
			tempcoin.transform.parent = obj.transform.parent;
			tempcoin.transform.localScale = obj.transform.localScale;
			// GetComponent returns the tween cloned from the template, so the tween added below is
			// a second, separate TweenPosition on the same coin.
			tempcoin.GetComponent<TweenPosition>().from = pos;
			tempcoin.GetComponent<TweenPosition>().to = pos + new Vector3(0,20,0);
			tempcoin.gameObject.SetActive(true);
			//移动到目标点
			Keyframe[] ks = new Keyframe[2]  
			{   new Keyframe(0,0),  
				new Keyframe(1,1)};  
			// A start tangent of 2 and an end tangent of 0 make the flight fast at first and
			// easing into the target.
			ks[0].inTangent=2;  
			ks[0].outTangent=2;  
			ks[1].inTangent=0;  
			ks[1].outTangent=0;  
			TweenPosition poss = tempcoin.AddComponent<TweenPosition>();
			poss.animationCurve = new AnimationCurve(ks);
			poss.from = pos;
			poss.to = tempcoin1.transform.localPosition;
			poss.duration = 0.5f;
			// Flight runs from 0.8 to 1.3 seconds after spawn, before the coin is destroyed at 1.5
			// seconds; the target clone lasts 2.3 seconds from the last scheduling.
			poss.delay = 0.8f;
			poss.ignoreTimeScale = false;
			EventDelegate EventDelegates = new EventDelegate();
			EventDelegates.target = this;
			// OverMove is resolved by name, so each arriving coin triggers it once, up to eight
			// times per burst.
			EventDelegates.methodName = "OverMove";
			poss.onFinished.Add(EventDelegates);

			Destroy(tempcoin1,2.3f);
			Destroy(tempcoin,1.5f);
		}
	}

	/// <summary>
	/// Reveals the target and counts the silver label up from fight to info.silver over 0.6
	/// seconds; e.g. fight 1000 and silver 1250 animate 0 to 250 added to 1000. Once ModifyFight
	/// sets fight to silver, later calls animate a difference of 0.
	/// </summary>
	void OverMove(){
		if (tempcoin1 != null)
			tempcoin1.SetActive (true);
		int fightnum = info.silver - fight;
		// iTween calls FightMove and ModifyFight by name, passing the final silver as the
		// completion parameter.
		iTween.ValueTo(this.gameObject, iTween.Hash("from",0,"to",fightnum, "time", 0.6f,"onupdate","FightMove", "oncomplete", "ModifyFight", "oncompleteparams", info.silver));
	}

	/// <summary>
	/// Shows the baseline plus the current interpolated value, truncated to an int.
	/// </summary>
	void FightMove(float value)
	{
		silverNum.text = string.Format("[b]{0}[-]",fight + (int)value);
	}
	/// <summary>
	/// Moves the baseline to the final silver so repeat calls don't add the gain twice.
	/// </summary>
	void ModifyFight(System.Object value)
	{
		fight = System.Convert.ToInt32(value);
	}

	/// <summary>
	/// For each slot, shows the stationed label and moves the buff panel 40 units down when the
	/// slot's formation has heroes and the slot has mine info; otherwise hides the label and puts
	/// the buff back at the origin.
	/// </summary>
	public void UpdataStationedLabel(){
		UILabel stationedLabel1 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine1.gameObject, "Text1");
		UILabel stationedLabel2 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine2.gameObject, "Text1");
		UILabel stationedLabel3 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine3.gameObject, "Text1");
		stationedLabel1.text = string.Format("[b]<{0}>",Game.GetLanguageByKey("CampMineTitle00037"));
		stationedLabel2.text = string.Format("[b]<{0}>",Game.GetLanguageByKey("CampMineTitle00037"));
		stationedLabel3.text = string.Format("[b]<{0}>",Game.GetLanguageByKey("CampMineTitle00037"));
		EmbattleProxy EmProxy = Facade.Instance.RetrieveProxy (EmbattleProxy.NAME) as EmbattleProxy;
		if (EmProxy.OtherEmbattleNum (EmbattleProxy.EmbattleType.kArenaFormId1) > 0 && proxy.mMineInfoDic.ContainsKey(1)) {
			stationedLabel1.gameObject.SetActive (true);
			mObjBuff1.transform.localPosition = vecto1;
		} else {
			stationedLabel1.gameObject.SetActive (false);
			mObjBuff1.transform.localPosition = Vector3.zero;
		}
		if (EmProxy.OtherEmbattleNum (EmbattleProxy.EmbattleType.kArenaFormId2) > 0 && proxy.mMineInfoDic.ContainsKey(2)) {
			stationedLabel2.gameObject.SetActive (true);
			mObjBuff2.transform.localPosition = vecto1;
		} else {
			stationedLabel2.gameObject.SetActive (false);
			mObjBuff2.transform.localPosition = Vector3.zero;
		}
		if (EmProxy.OtherEmbattleNum (EmbattleProxy.EmbattleType.kArenaFormId3) > 0 && proxy.mMineInfoDic.ContainsKey(3)) {
			stationedLabel3.gameObject.SetActive (true);
			mObjBuff3.transform.localPosition = vecto1;
		} else {
			stationedLabel3.gameObject.SetActive (false);
			mObjBuff3.transform.localPosition = Vector3.zero;
		}
	}
	/// <summary>
	/// Offset used to push a slot's buff panel below its stationed label.
	/// </summary>
	private Vector3 vecto1 = new Vector3 (0, -40, 0);

	/// <summary>
	/// Clones the slot's "Fly" label, delays both of its tweens by time and destroys it 2 + time
	/// seconds later; type 1 uses the silver icon, type 2 the gem icon, and other types keep the
	/// template's sprite.
	/// </summary>
	void ShowWordFly(GameObject obj,int num,float time = 0,int type = 1){
		if (num <= 0)
			return;
		UILabel temp = PublicFunction.GetComponentByLocalPath<UILabel> 
				(obj.gameObject, "Fly");
		GameObject tempcoin =  Instantiate(temp.gameObject) as GameObject;
		tempcoin.transform.parent = temp.transform.parent;
		tempcoin.transform.localScale = temp.transform.localScale;
		tempcoin.transform.localPosition = temp.transform.localPosition;
		tempcoin.GetComponent<TweenPosition>().delay += time;
		tempcoin.GetComponent<TweenColor>().delay += time;
		tempcoin.gameObject.SetActive(true);
		Destroy(tempcoin,2 + time);
		tempcoin.GetComponent<UILabel>().text = string.Format("[b]+{0}",num);
		UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> 
			(tempcoin.gameObject, "Gold");
		if (type == 1) {
				spr.spriteName = "Icon_2";
		} else if(type == 2){
				spr.spriteName = "SG_UI_BCAMP_baoshi";
		}

		// Places the icon half the label's width to the right of the label's centre, just after
		// the text.
		spr.transform.localPosition = new Vector3 (tempcoin.GetComponent<UILabel>().width / 2,0,0);

	}

	/// <summary>
	/// Rebuilds scene models, flags, texts, reward icons and buff panels for the player's own
	/// mines; runs every 30 seconds and after replies, and does nothing in the opponent view.
	/// </summary>
	public void InitData30Time(){
		if (isOtherRes == true)
			return;
		// Scene objects are found by global name; if the scene isn't loaded they are null, each
		// block below checks its own object, and only Res1 drives the warning.
		GameObject Res1 = GameObject.Find ("Res1");
		GameObject Res2 = GameObject.Find ("Res2");
		GameObject Res3 = GameObject.Find ("Res3");
		if(Res1 == null){
			Debug.LogWarning("场景尚未加载出来");
		}
		// All four camp flags on every found mine are hidden first, so OpenFlag below leaves
		// exactly one visible.
		if(Res1 != null){
			PublicFunction.GetComponentByLocalPath<Transform> 
				(Res1.gameObject, "SG_Env_Mine_Flag_Wei").gameObject.SetActive(false);
		}
		if(Res1 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res1.gameObject, "SG_Env_Mine_Flag_Shu").gameObject.SetActive(false);
		}
		if(Res1 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res1.gameObject, "SG_Env_Mine_Flag_Wu").gameObject.SetActive(false);
		}
		if(Res1 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res1.gameObject, "SG_Env_Mine_Flag_Qun").gameObject.SetActive(false);
		}
		if(Res2 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res2.gameObject, "SG_Env_Mine_Flag_Wei").gameObject.SetActive(false);
		}
		if(Res2 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res2.gameObject, "SG_Env_Mine_Flag_Shu").gameObject.SetActive(false);
		}
		if(Res2 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res2.gameObject, "SG_Env_Mine_Flag_Wu").gameObject.SetActive(false);
		}
		if(Res2 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res2.gameObject, "SG_Env_Mine_Flag_Qun").gameObject.SetActive(false);
		}
		if(Res3 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res3.gameObject, "SG_Env_Mine_Flag_Wei").gameObject.SetActive(false);
		}
		if(Res3 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res3.gameObject, "SG_Env_Mine_Flag_Shu").gameObject.SetActive(false);
		}
		if(Res3 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res3.gameObject, "SG_Env_Mine_Flag_Wu").gameObject.SetActive(false);
		}
		if(Res3 != null){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(Res3.gameObject, "SG_Env_Mine_Flag_Qun").gameObject.SetActive(false);
		}
		UILabel textLabel1 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine1.gameObject, "Text");
		UILabel textLabel2 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine2.gameObject, "Text");
		UILabel textLabel3 = PublicFunction.GetComponentByLocalPath<UILabel> 
				(mObjSingleMine3.gameObject, "Text");
		// Texts and buff times are cleared so a slot that lost its data doesn't keep stale values.
		if(textLabel1 != null){
				textLabel1.text = null;
		}
		if(textLabel2 != null){
				textLabel2.text = null;
		}
		if(textLabel3 != null){
				textLabel3.text = null;
		}
		mMainResSign1LessTime = 0;
		mMainResSign2LessTime = 0;
		mMainResSign3LessTime = 0;
		uint now = (uint)Game.GetTimeManager().serverTime;
		if (proxy.mMineInfoDic.ContainsKey (1)) {
				mResGetGiftNum1 = 0;
				STMineDetail data = proxy.mMineInfoDic [1];
				// Buff time is counted only while the end time hasn't passed and differs from
				// last_item_time; e.g. end 1000 at now 940 gives 60 seconds.
				if (data.speed_end_time >= now && data.speed_end_time != data.last_item_time) {
						mMainResSign1LessTime = data.speed_end_time - now;
				}
				// Buffed slots show the Res3 model and the buff text; unbuffed ones show Res2 and
				// the normal text; Res1 is hidden either way.
				if (Res1 != null) {
						OpenFlag (Res1);
						if (mMainResSign1LessTime > 0) {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (true);
								textLabel1.text = Game.GetLanguageByKey ("CampMineTitle00033");
								
						} else {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (true);
								textLabel1.text = Game.GetLanguageByKey ("CampMineTitle00032");
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (false);
						}
				}

				// Counts whole 30-second periods since the last collection; e.g. 95 seconds
				// elapsed gives 3 and shows the silver icon.
				if (now - data.last_reward_time >= 30) {
						mResGetGiftNum1 = (int)((float)(now - data.last_reward_time) / 30);
				}
				// Switches to the gem indicator (-1) when at least one period has passed, the buff
				// is active, more than DropRatio seconds have passed since the last item, and the
				// number of DropRatio periods minus be_rob_count is positive; e.g. DropRatio 60,
				// 200 seconds and 1 robbery give 3 - 1 = 2.
				if (now - data.last_reward_time >= 30
					&& mMainResSign1LessTime > 0 
					&& now - data.last_item_time > proxy.GetMineProductionInfo (1).DropRatio
					&& (int)((float)(now - data.last_item_time) / (proxy.GetMineProductionInfo (1).DropRatio)) - data.be_rob_count > 0) {
						mResGetGiftNum1 = -1;
				}
				// The gem test runs after the count, so gem wins over silver; with neither, the
				// Get button is hidden.
				if (mResGetGiftNum1 > 0) {
						SetGiftShow (mObjSingleMine1, "Icon_2");
				} else if (mResGetGiftNum1 == -1) {
						SetGiftShow (mObjSingleMine1, "SG_UI_BCAMP_baoshi");
				} else {
						SetGiftShow (mObjSingleMine1, string.Empty, false);
				}

		} else {
				// A slot with no mine info gets type 0 and shows only the Res1 model, with no
				// flag.
				mMainResSign1 = 0;
				if (Res1 != null) {
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res1.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (true);
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res1.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (false);
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res1.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (false);
				}
		}
		// Same steps as slot 1, for slot 2.
		if (proxy.mMineInfoDic.ContainsKey (2)) {
				mResGetGiftNum2 = 0;
				STMineDetail data = proxy.mMineInfoDic [2];
				if (data.speed_end_time >= now && data.speed_end_time != data.last_item_time) {
						mMainResSign2LessTime = data.speed_end_time - now;
				}
				if (Res2 != null) {
						OpenFlag (Res2);
						if (mMainResSign2LessTime > 0) {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (true);
								textLabel2.text = Game.GetLanguageByKey ("CampMineTitle00033");
						} else {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (true);
								textLabel2.text = Game.GetLanguageByKey ("CampMineTitle00032");
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (false);
						}
				}
				if (now - data.last_reward_time >= 30) {
						mResGetGiftNum2 = (int)((float)(now - data.last_reward_time) / 30);
				}
				if (now - data.last_reward_time >= 30 
				    && mMainResSign2LessTime > 0 
				    &&  now - data.last_item_time > proxy.GetMineProductionInfo (1).DropRatio
				    && (int)((float)(now - data.last_item_time) / (proxy.GetMineProductionInfo (1).DropRatio)) - data.be_rob_count > 0) {
						mResGetGiftNum2 = -1;
				}
				if (mResGetGiftNum2 > 0) {
						SetGiftShow (mObjSingleMine2, "Icon_2");
				} else if (mResGetGiftNum2 == -1) {
						SetGiftShow (mObjSingleMine2, "SG_UI_BCAMP_baoshi");
				} else {
						SetGiftShow (mObjSingleMine2, string.Empty, false);
				}
		} else {
				mMainResSign2 = 0;
				if (Res2 != null) {
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res2.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (true);
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res2.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (false);
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res2.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (false);
				}
		}
		// Same steps as slot 1, for slot 3.
		if (proxy.mMineInfoDic.ContainsKey (3)) {
				mResGetGiftNum3 = 0;
				STMineDetail data = proxy.mMineInfoDic [3];
				if (data.speed_end_time >= now && data.speed_end_time != data.last_item_time) {
						mMainResSign3LessTime = data.speed_end_time - now;
				}
				if (Res3 != null) {
						OpenFlag (Res3);
						if (mMainResSign3LessTime > 0) {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (true);
								textLabel3.text = Game.GetLanguageByKey ("CampMineTitle00033");
						} else {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (false);
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (true);
								textLabel3.text = Game.GetLanguageByKey ("CampMineTitle00032");
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (false);
						}
				}
				if (now - data.last_reward_time >= 30) {
						mResGetGiftNum3 = (int)((float)(now - data.last_reward_time) / 30);
				}
				if (now - data.last_reward_time >= 30 
				    && mMainResSign3LessTime > 0 
				    && now - data.last_item_time > proxy.GetMineProductionInfo (1).DropRatio
				    && (int)((float)(now - data.last_item_time) / (proxy.GetMineProductionInfo (1).DropRatio)) - data.be_rob_count > 0) {
						mResGetGiftNum3 = -1;
				}
				if (mResGetGiftNum3 > 0) {
						SetGiftShow (mObjSingleMine3, "Icon_2");
				} else if (mResGetGiftNum3 == -1) {
						SetGiftShow (mObjSingleMine3, "SG_UI_BCAMP_baoshi");
				} else {
						SetGiftShow (mObjSingleMine3, string.Empty, false);
				}
		} else {
				mMainResSign3 = 0;
				if (Res3 != null) {
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res3.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (true);
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res3.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (false);
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res3.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (false);
				}
		}
		// Each buff panel is visible only while its slot has buff time left, showing it formatted
		// without seconds.
		if (mMainResSign1LessTime > 0) {
				mObjBuff1.gameObject.SetActive (true);
				PublicFunction.GetComponentByLocalPath<UILabel> 
					(mObjBuff1.gameObject, "Label").text = PublicFunction.TransTimeSecondIntToStringRemoveSecond ((int)mMainResSign1LessTime);
		} else {
				mObjBuff1.gameObject.SetActive (false);
		}
		if (mMainResSign2LessTime > 0) {
				mObjBuff2.gameObject.SetActive (true);
				PublicFunction.GetComponentByLocalPath<UILabel> 
					(mObjBuff2.gameObject, "Label").text = PublicFunction.TransTimeSecondIntToStringRemoveSecond ((int)mMainResSign2LessTime);
		} else {
				mObjBuff2.gameObject.SetActive (false);
		}
		if (mMainResSign3LessTime > 0) {
				mObjBuff3.gameObject.SetActive (true);
				PublicFunction.GetComponentByLocalPath<UILabel> 
					(mObjBuff3.gameObject, "Label").text = PublicFunction.TransTimeSecondIntToStringRemoveSecond ((int)mMainResSign3LessTime);
		} else {
				mObjBuff3.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Builds the scene for the opponent's mines; runs only in the opponent view and needs both the
	/// mine and item dictionaries to hold a slot before drawing it.
	/// </summary>
	public void InitData30Timeother(){
		if(isOtherRes == false)
			return;
		GameObject Res1 = GameObject.Find ("Res1");
		GameObject Res2 = GameObject.Find ("Res2");
		GameObject Res3 = GameObject.Find ("Res3");
		if(Res1 == null){
			Debug.LogWarning("场景尚未加载出来");
		}
		// Every child of each mine is hidden here, flags and models alike, so only what is turned
		// on below appears.
		if (Res1 != null) {
				for (int i = 0; i < Res1.transform.childCount; i++) {
						Res1.transform.GetChild (i).gameObject.SetActive (false);
				}
		}
		if(Res2 != null){
			for (int i = 0; i < Res2.transform.childCount; i++) {
					Res2.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		if(Res3 != null){
			for (int i = 0; i < Res3.transform.childCount; i++) {
					Res3.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		UILabel textLabel1 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine1.gameObject, "Text");
		UILabel textLabel2 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine2.gameObject, "Text");
		UILabel textLabel3 = PublicFunction.GetComponentByLocalPath<UILabel> 
			(mObjSingleMine3.gameObject, "Text");
		if(textLabel1 != null){
			textLabel1.text = null;
		}
		if(textLabel2 != null){
			textLabel2.text = null;
		}
		if(textLabel3 != null){
			textLabel3.text = null;
		}
		mMainResSign1LessTime = 0;
		mMainResSign2LessTime = 0;
		mMainResSign3LessTime = 0;
		uint now = (uint)Game.GetTimeManager().serverTime;
		if (proxy.oMineInfoDic.ContainsKey (1)&& proxy.oMineItemInfoDic.ContainsKey (1)) {
				mResGetGiftNum1 = 0;
				STMineDetail data = proxy.oMineInfoDic [1];
				TRobItemCount itemdata = proxy.oMineItemInfoDic [1];
				// Unlike the own view, any end time not yet passed counts as buffed, with no
				// comparison against last_item_time.
				if (data.speed_end_time >= now) {
						mMainResSign1LessTime = data.speed_end_time - now;
				}
				if (Res1 != null) {
						// The flag shows the opponent's camp from the match data rather than the
						// player's own.
						OpenFlag (Res1, (int)proxy.mGSTAckMatchMineData.campid);
						if (mMainResSign1LessTime > 0) {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (true);
								textLabel1.text = Game.GetLanguageByKey ("CampMineTitle00033");
						} else {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res1.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (true);
								textLabel1.text = Game.GetLanguageByKey ("CampMineTitle00032");
						}
				}
				int isShowSteal = 0;
				if (now - data.last_reward_time >= 30) {
						mResGetGiftNum1 = (int)((float)(now - data.last_reward_time) / 30);
				}
				if (mMainResSign1LessTime > 0  
				    && now - data.last_item_time > proxy.GetMineProductionInfo (1).DropRatio
				    && (int)((float)(now - data.last_item_time) / (proxy.GetMineProductionInfo (1).DropRatio)) - data.be_rob_count > 0) {
						isShowSteal = 1;
				}
				uint protecttime = 0;
				if (data.speed_end_time >= now) {
						protecttime = data.speed_end_time - now;
				}
				if (protecttime > 0) {
						protecttime = uint.Parse (DBStore.instance.getCampBase (99).Value) / 100000;
				} else {
						protecttime = 1;
				}
				UILabel labe = PublicFunction.GetComponentByLocalPath<UILabel> (oObjSingleMine1.gameObject, "Info/Text");
				UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> (oObjSingleMine1.gameObject, "Info/Text/Icon");
				UISprite stoneIcon = PublicFunction.GetComponentByLocalPath<UISprite> (oObjSingleMine1.gameObject, "Info/Text/Stone");
				// Shows the coin count the opponent's slot offers, e.g. "×120".
				labe.text = "[b]" + "×" + itemdata.coin;
				// With at least one item the stone icon shows and the label moves to x = 40 to
				// make room; otherwise the icon hides and the label sits at x = 70.
				if (itemdata.item >= 1) {
						stoneIcon.gameObject.SetActive (true);
						labe.gameObject.transform.localPosition = new Vector3 (40, labe.gameObject.transform.localPosition.y, 
							                                      labe.gameObject.transform.localPosition.z);
				} else {
						stoneIcon.gameObject.SetActive (false);
						labe.gameObject.transform.localPosition = new Vector3 (70, labe.gameObject.transform.localPosition.y, 
							                                      labe.gameObject.transform.localPosition.z);
				}
		} else {
				// A slot missing from either dictionary shows only the Res1 model.
				mMainResSign1 = 0;
				if (Res1 != null) {
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res1.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (true);
				}
		}
		// Same steps as slot 1, for slot 2.
		if (proxy.oMineInfoDic.ContainsKey (2)&& proxy.oMineItemInfoDic.ContainsKey (2)) {
				mResGetGiftNum2 = 0;
				STMineDetail data = proxy.oMineInfoDic [2];
				TRobItemCount itemdata = proxy.oMineItemInfoDic [2];
				if (data.speed_end_time >= now) {
						mMainResSign2LessTime = data.speed_end_time - now;
				}
				if (Res2 != null) {
						OpenFlag (Res2, (int)proxy.mGSTAckMatchMineData.campid);
						if (mMainResSign2LessTime > 0) {
				PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (true);
								textLabel2.text = Game.GetLanguageByKey ("CampMineTitle00033");
						} else {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res2.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (true);
								textLabel2.text = Game.GetLanguageByKey ("CampMineTitle00032");
						}
				}
				int isShowSteal = 0;
				if (now - data.last_reward_time >= 30) {
						mResGetGiftNum2 = (int)((float)(now - data.last_reward_time) / 30);
				}
				if (mMainResSign2LessTime > 0  
				    && now - data.last_item_time > proxy.GetMineProductionInfo (1).DropRatio
				    && (int)((float)(now - data.last_item_time) / (proxy.GetMineProductionInfo (1).DropRatio)) - data.be_rob_count > 0) {
						isShowSteal = 1;
				}
				uint protecttime = 0;
				if (data.speed_end_time >= now) {
						protecttime = data.speed_end_time - now;
				}
				if (protecttime > 0) {
						protecttime = uint.Parse (DBStore.instance.getCampBase (99).Value) / 100000;
				} else {
						protecttime = 1;
				}
				UILabel labe = PublicFunction.GetComponentByLocalPath<UILabel> (oObjSingleMine2.gameObject, "Info/Text");
				UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> (oObjSingleMine2.gameObject, "Info/Text/Icon");
				UISprite stoneIcon = PublicFunction.GetComponentByLocalPath<UISprite> (oObjSingleMine2.gameObject, "Info/Text/Stone");
				labe.text = "[b]" + "×" + itemdata.coin;
				if (itemdata.item >= 1) {
						stoneIcon.gameObject.SetActive (true);
						labe.gameObject.transform.localPosition = new Vector3 (40, labe.gameObject.transform.localPosition.y, 
							                                      labe.gameObject.transform.localPosition.z);
				} else {
						stoneIcon.gameObject.SetActive (false);
						labe.gameObject.transform.localPosition = new Vector3 (70, labe.gameObject.transform.localPosition.y, 
							                                      labe.gameObject.transform.localPosition.z);
				}
		} else {
				mMainResSign2 = 0;
				if (Res2 != null) {
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res2.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (true);
				}
		}
		// Same steps as slot 1, for slot 3.
		if (proxy.oMineInfoDic.ContainsKey (3)&& proxy.oMineItemInfoDic.ContainsKey (3)) {
				mResGetGiftNum3 = 0;
				STMineDetail data = proxy.oMineInfoDic [3];
				TRobItemCount itemdata = proxy.oMineItemInfoDic [3];
				if (data.speed_end_time >= now) {
						mMainResSign3LessTime = data.speed_end_time - now;
				}
				if (Res3 != null) {
						OpenFlag (Res3, (int)proxy.mGSTAckMatchMineData.campid);
						if (mMainResSign3LessTime > 0) {
							PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res3").gameObject.SetActive (true);
								textLabel3.text = Game.GetLanguageByKey ("CampMineTitle00033");
						} else {
								PublicFunction.GetComponentByLocalPath<Transform> 
								(Res3.gameObject, "SG_Env_Mine_Res2").gameObject.SetActive (true);
								textLabel3.text = Game.GetLanguageByKey ("CampMineTitle00032");
						}
				}
				int isShowSteal = 0;
				if (now - data.last_reward_time >= 30) {
						mResGetGiftNum3 = (int)((float)(now - data.last_reward_time) / 30);
				}
				if (mMainResSign3LessTime > 0  
				    && now - data.last_item_time > proxy.GetMineProductionInfo (1).DropRatio
				    && (int)((float)(now - data.last_item_time) / (proxy.GetMineProductionInfo (1).DropRatio)) - data.be_rob_count > 0) {
						isShowSteal = 1;
				}
				uint protecttime = 0;
				if (data.speed_end_time >= now) {
						protecttime = data.speed_end_time - now;
				}
				if (protecttime > 0) {
						protecttime = uint.Parse (DBStore.instance.getCampBase (99).Value) / 100000;
				} else {
						protecttime = 1;
				}
				UILabel labe = PublicFunction.GetComponentByLocalPath<UILabel> (oObjSingleMine3.gameObject, "Info/Text");
				UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> (oObjSingleMine3.gameObject, "Info/Text/Icon");
				UISprite stoneIcon = PublicFunction.GetComponentByLocalPath<UISprite> (oObjSingleMine3.gameObject, "Info/Text/Stone");
				labe.text = "[b]" + "×" + itemdata.coin;
				if (itemdata.item >= 1) {
						stoneIcon.gameObject.SetActive (true);
						labe.gameObject.transform.localPosition = new Vector3 (40, labe.gameObject.transform.localPosition.y, 
							                                      labe.gameObject.transform.localPosition.z);
				} else {
						stoneIcon.gameObject.SetActive (false);
						labe.gameObject.transform.localPosition = new Vector3 (70, labe.gameObject.transform.localPosition.y, 
							                                      labe.gameObject.transform.localPosition.z);
				}
		} else {
				mMainResSign3 = 0;
				if (Res3 != null) {
						PublicFunction.GetComponentByLocalPath<Transform> 
					(Res3.gameObject, "SG_Env_Mine_Res1").gameObject.SetActive (true);
				}
		}

		// Buff panels belong to the own view and are always hidden here.
		mObjBuff1.gameObject.SetActive (false);
		mObjBuff2.gameObject.SetActive (false);
		mObjBuff3.gameObject.SetActive (false);
	}

	/// <summary>
	/// Sizes the title sprite to the label's drawn width plus 90 at a fixed height of 63; e.g. a
	/// label drawn from -100 to 100 gives a width of 290.
	/// </summary>
	private void SetTips(string str){
		TitleLabel.text = str;
		Title.SetDimensions ((int)TitleLabel.drawingDimensions.z - (int)TitleLabel.drawingDimensions.x + 90, 63);
	}

	/// <summary>
	/// Shows one camp flag on a mine: ids 1 to 4 pick the four flag children, an id of 0 means the
	/// player's own camp, and any other value only logs a warning.
	/// </summary>
	void OpenFlag(GameObject obj,int id = 0){
		if (info == null) {
			Debug.LogWarning("info == null");
				return;
		}
		if(id == 0){
			id = info.campID;
		}

		if (id == 1) {
			if(obj != null)
				PublicFunction.GetComponentByLocalPath<Transform> 
					(obj.gameObject, "SG_Env_Mine_Flag_Wei").gameObject.SetActive (true);
		} else if (id == 2) {
			if(obj != null)
				PublicFunction.GetComponentByLocalPath<Transform> 
					(obj.gameObject, "SG_Env_Mine_Flag_Shu").gameObject.SetActive (true);
		} else if (id == 3) {
			if(obj != null)
				PublicFunction.GetComponentByLocalPath<Transform> 
					(obj.gameObject, "SG_Env_Mine_Flag_Wu").gameObject.SetActive (true);
		} else if (id == 4) {
			if(obj != null)
				PublicFunction.GetComponentByLocalPath<Transform> 
					(obj.gameObject, "SG_Env_Mine_Flag_Qun").gameObject.SetActive (true);
		} else {
				Debug.LogWarning ("阵营id异常，id == " + info.campID);
		}
	}

	/// <summary>
	/// Replaced in Start by the unlock table from DBStore; holds each slot's required level and VIP
	/// level.
	/// </summary>
	private Dictionary<int,CampMineUnlock> LoadingTipDic = new Dictionary<int, CampMineUnlock>();
	/// <summary>
	/// Switches the UI to the own view and rebuilds it from the proxy's own mine data, ending with
	/// a full 30-second refresh.
	/// </summary>
	public void InitData(){
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold1/Label").text = string.Format("[b]{0}",
			                                                                           info.silver.ToString ());
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold2/Label").text = string.Format("[b]{0}",
			                                                                           info.diamond.ToString ());
		PublicFunction.GetComponentByLocalPath<UILabel> 
			(this.gameObject, "CampResMain/TopRight/Gold3/Label").text = string.Format("[b]{0}/{1}",
			                                                                           info.stamina.ToString (),info.staminaMax.ToString ());
		// Resets both silver baselines so the next reward's flying number and count-up measure
		// only gains after this rebuild.
		fight = info.silver;
		fight1 = info.silver;
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/BottomLeft").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/BottomRight").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/TopLeft").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/TopRight/CloseBtn").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Mine").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Other").gameObject.SetActive(false);
		SetTips(Game.GetLanguageByKey("CampMineTitle00004"));
		if(proxy.mMineInfoDic.ContainsKey(1)){
				mMainResSign1 = proxy.mMineInfoDic[1].type;
		}else{
				mMainResSign1 = 0;
		}
		if(proxy.mMineInfoDic.ContainsKey(2)){
				mMainResSign2 = proxy.mMineInfoDic[2].type;
		}else{
				mMainResSign2 = 0;
		}
		if(proxy.mMineInfoDic.ContainsKey(3)){
				mMainResSign3 = proxy.mMineInfoDic[3].type;
		}else{
				mMainResSign3 = 0;
		}
		// Loaded before the per-slot setup so callers such as RetrunAckMineInfo read the fresh
		// protection value.
		ProtectionTime = proxy.mProtectionTime;
		InitDataOneRes (mObjSingleMine1, mMainResSign1, 1);
		InitDataOneRes (mObjSingleMine2, mMainResSign2, 2);
		InitDataOneRes (mObjSingleMine3, mMainResSign3, 3);
		InitData30Time ();
	}
	/// <summary>
	/// Switches the UI to the opponent view: hides own panels and the close button, fills the title
	/// with the opponent's name, then sets each slot and refreshes the scene from the opponent
	/// dictionaries.
	/// </summary>
	public void InitDataOther(){
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/BottomLeft").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/BottomRight").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/TopLeft").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/TopRight/CloseBtn").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Mine").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform> 
			(this.gameObject, "CampResMain/Other").gameObject.SetActive(true);
		SetTips(string.Format(Game.GetLanguageByKey("CampMineTitle00024") + "                              ",proxy.mGSTAckMatchMineData.name));
		if(proxy.oMineInfoDic.ContainsKey(1)){
				mMainResSign1 = proxy.oMineInfoDic[1].type;
		}else{
				mMainResSign1 = 0;
		}
		if(proxy.oMineInfoDic.ContainsKey(2)){
				mMainResSign2 = proxy.oMineInfoDic[2].type;
		}else{
				mMainResSign2 = 0;
		}
		if(proxy.oMineInfoDic.ContainsKey(3)){
				mMainResSign3 = proxy.oMineInfoDic[3].type;
		}else{
				mMainResSign3 = 0;
		}
		InitDataOneResOther (oObjSingleMine1, mMainResSign1, 1);
		InitDataOneResOther (oObjSingleMine2, mMainResSign2, 2);
		InitDataOneResOther (oObjSingleMine3, mMainResSign3, 3);
		InitData30Timeother ();
		OtherBodyLessTimeLab.text = string.Format(Game.GetLanguageByKey("CampMineTitle00022"),PublicFunction.TransTimeSecondIntToStringRemoveHour ((int)OtherBodyLessTime));
	}


	/// <summary>
	/// Sets one own slot's widgets in priority order: the level lock beats the VIP lock, which
	/// beats the unlocked states chosen by sign (0 means empty, 1 or 2 a running mine, any other
	/// value an info-only mine).
	/// </summary>
	private void InitDataOneRes(GameObject obj,uint sign,int type){
		UILabel Single = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "Name");
		GameObject MoveTest = PublicFunction.GetComponentByLocalPath<Transform> 
			(obj.gameObject, "MoveTest").gameObject;
		GameObject BtnCollect = PublicFunction.GetComponentByLocalPath<Transform> 
			(obj.gameObject, "BtnCollect").gameObject;
		GameObject BtnInfo = PublicFunction.GetComponentByLocalPath<Transform> 
			(obj.gameObject, "BtnInfo").gameObject;
		UILabel BtnError = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "BtnError");
		UILabel BtnErrorVip = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "BtnErrorVip");
		UILabel Errtxt = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "BtnError/Text");
		UILabel ErrtxtVip = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "BtnErrorVip/Text");
		UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> 
			(obj.gameObject, "Name/Icon");
		GameObject Getobj = PublicFunction.GetComponentByLocalPath<Transform> 
			(obj.gameObject, "Get").gameObject;

		// The level lock shows only BtnError, whose text is the required level; the click handler
		// reads that text back into its tip.
		if(info.level < LoadingTipDic[type].RequiredLevel){
			((UnityEngine.Component)Single).gameObject.SetActive(false);
			MoveTest.gameObject.SetActive(false);
			BtnCollect.gameObject.SetActive(false);
			BtnInfo.gameObject.SetActive(false);
			Getobj.gameObject.SetActive (false);
			BtnError.gameObject.SetActive(true);
			BtnError.text = LoadingTipDic[type].RequiredLevel.ToString();
			Errtxt.text = string.Format(Game.GetLanguageByKey ("CampMineTitle00026"),LoadingTipDic[type].RequiredLevel);
			BtnErrorVip.gameObject.SetActive(false);
		}else if(info.vipLevel < LoadingTipDic[type].RequiredVipLevel){
			((UnityEngine.Component)Single).gameObject.SetActive(false);
			MoveTest.gameObject.SetActive(false);
			BtnCollect.gameObject.SetActive(false);
			BtnInfo.gameObject.SetActive(false);
			Getobj.gameObject.SetActive (false);
			BtnError.gameObject.SetActive(false);
			BtnErrorVip.gameObject.SetActive(true);
			BtnErrorVip.text = string.Format("VIP {0}",LoadingTipDic[type].RequiredVipLevel.ToString());
			ErrtxtVip.text = string.Format(Game.GetLanguageByKey ("CampMineTitle00027"),LoadingTipDic[type].RequiredVipLevel);
		}else{
			BtnError.gameObject.SetActive(false);
			BtnErrorVip.gameObject.SetActive(false);
			// An empty unlocked slot shows only the collect button that opens the formation
			// screen.
			if(sign == 0){
				((UnityEngine.Component)Single).gameObject.SetActive(false);
				MoveTest.gameObject.SetActive(false);
				BtnCollect.gameObject.SetActive(true);
				BtnInfo.gameObject.SetActive(false);
				Getobj.gameObject.SetActive (false);
			}else if(sign == 1 || sign == 2){
				((UnityEngine.Component)Single).gameObject.SetActive(false);
				// For types 1 and 2 the Get button is left as it is, since SetGiftShow controls it
				// during the 30-second refresh.
				MoveTest.gameObject.SetActive(true);
				BtnCollect.gameObject.SetActive(false);
				BtnInfo.gameObject.SetActive(true);
			}else{
				((UnityEngine.Component)Single).gameObject.SetActive(false);
				MoveTest.gameObject.SetActive(false);
				BtnCollect.gameObject.SetActive(false);
				BtnInfo.gameObject.SetActive(true);
				Getobj.gameObject.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Shows an opponent slot's info label and collect button only when both dictionaries hold the
	/// slot and it offers coins or items; the name label is cleared in every case.
	/// </summary>
	private void InitDataOneResOther(GameObject obj,uint sign,int type){
		UILabel labe = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "Info");
		UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> 
			(obj.gameObject, "BtnOtherCollect");
		UILabel Single = PublicFunction.GetComponentByLocalPath<UILabel> 
			(obj.gameObject, "Name");
		if(proxy.oMineInfoDic.ContainsKey((uint)type) && proxy.oMineItemInfoDic.ContainsKey((uint)type)){
			STMineDetail data = proxy.oMineInfoDic[(uint)type];
			TRobItemCount itemdata = proxy.oMineItemInfoDic[(uint)type];
			if(itemdata.coin <= 0 && itemdata.item <= 0){
				labe.gameObject.SetActive(false);
				spr.gameObject.SetActive(false);
				Single.text = string.Empty;
			}else{
				labe.gameObject.SetActive(true);
				spr.gameObject.SetActive(true);
				Single.text = string.Empty;
			}
		}else{
			labe.gameObject.SetActive(false);
			spr.gameObject.SetActive(false);
			Single.text = string.Empty;
		}
	}

	/// <summary>
	/// Forwards a simulated click to slot 1's MoveTest: 1 presses its BtnOpen child and 2 presses
	/// Btn3.
	/// </summary>
	public void ShowNewHandSign(int i){
		MoveTest mb = PublicFunction.GetComponentByLocalPath<MoveTest> 
			(mObjSingleMine1.gameObject, "MoveTest");
		if(i == 1){
			mb.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform> 
		                           (mb.gameObject, "BtnOpen").gameObject);
		}else if(i == 2){
			mb.DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform> 
		                           (mb.gameObject, "Btn3").gameObject);
		}
	}

	/// <summary>
	/// Fills a slot's info label with its production rate; sign is the slot key into mMineInfoDic,
	/// and an unknown key only logs a warning.
	/// </summary>
	public void SetInfoData(GameObject obj,uint sign){
		if (proxy.mMineInfoDic.ContainsKey (sign)) {
				STMineDetail data = proxy.mMineInfoDic [sign];
				UILabel labe = PublicFunction.GetComponentByLocalPath<UILabel> 
					(obj.gameObject, "Name");
				UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite> 
					(obj.gameObject, "Name/Icon");
				uint protecttime = 0;
				uint accmaxtime = 0;
				uint now = (uint)Game.GetTimeManager().serverTime;
				if (data.speed_end_time >= now) {
						protecttime = data.speed_end_time - now;
				}
				// The multiplier is a config value divided by 100000 (integer division) while the
				// buff runs and 1 otherwise; e.g. 200000 gives 2.
				if (protecttime > 0) {
						protecttime = uint.Parse (DBStore.instance.getCampBase (99).Value) / 100000;
				} else {
						protecttime = 1;
				}
				float sometime = ((float)(now - data.last_reward_time));
				if (now - data.last_reward_time >= 30) {
						accmaxtime = (uint)(sometime / 30);
				}

				long getMinNum = accmaxtime * proxy.GetMineProductionInfo (1).Award [0].count * protecttime;
				if (getMinNum >= proxy.GetMineProductionInfo (1).MaxNum) {
						getMinNum = proxy.GetMineProductionInfo (1).MaxNum;
				}
				if(data.speed_end_time >= now){
						// Shows the first award's count times the multiplier times 2, using a
						// different text for buffed slots; e.g. count 5 and multiplier 2 give 20.
						labe.text = string.Format (Game.GetLanguageByKey("TelmeLio1015081"), proxy.GetMineProductionInfo (1).Award [0].count * protecttime * 2L);
				}else{
						labe.text = string.Format (Game.GetLanguageByKey("TelmeLio1015082"), proxy.GetMineProductionInfo (1).Award [0].count * protecttime * 2L);
				}
				labe.gameObject.SetActive (true);
				spr.gameObject.SetActive (true);
				// Net effect: type 2 gets Icon_10 and every other type Icon_2, because the second
				// if/else overrides the first.
				if (data.type == 1) {
						spr.spriteName = "Icon_2";
				}
				if (data.type == 2) {
						spr.spriteName = "Icon_10";
				} else {
						spr.spriteName = "Icon_2";
				}
		} else {
				Debug.LogWarning ("矿山id异常：" + "id=" + sign);
		}
	}
	
	
	/// <summary>
	/// Callback handed to the loading fade by the close button: closes this window, loads the main
	/// scene, requests camp data, then opens camp selection for a player with camp 0 or the camp
	/// main window otherwise.
	/// </summary>
	private void FadeInSceneLoadingEnd()
	{
		Game.GetUIManager().CloseWnd(CampResWnd.NAME);
		Game.GetScenesManager().ChangeScene(MainScene.NAME);
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
		CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
		campProxy.SendGetCampDatas();
		if(info.campID == 0){
			campProxy.mBianType = false;
			Game.GetUIManager ().OpenWnd (PlayerCampWnd.NAME);
		}else{
			Game.GetUIManager ().OpenWnd (PlayerCampMainWnd.NAME, true, true);
		}
	}

	/// <summary>
	/// Shrinks obj to half scale over 0.3 seconds and fades it out over 0.2 seconds, then calls
	/// MoveOver and mCampResEntry.CloseThis. When bol is true the buff icon also flies from obj to
	/// just above objLast while objLast fades back in.
	/// </summary>
	public void CardCloseShow(GameObject obj,bool bol,GameObject objLast){
		// MoveOver relies on this reference, so CardCloseShow must run before any tween calls
		// MoveOver.
		mObjLast = PublicFunction.GetComponentByLocalPath<Transform> 
			(objLast.gameObject, "Spr").gameObject;
		TweenScale TS = obj.GetComponent<TweenScale>();
		// Existing tweens are destroyed before new ones are added; Destroy takes effect at the end
		// of the frame, so GetComponent calls in the same frame could still see the old tween.
		if(TS != null){
			Destroy(obj.GetComponent<TweenScale>());
		}
		TS = obj.AddComponent<TweenScale>();
		TS.from = new Vector3 (TS.transform.localScale.x,TS.transform.localScale.y,TS.transform.localScale.z);
		TS.to = new Vector3 (0.5f,0.5f,0.5f);
		TS.duration = 0.3f;
		TS.ignoreTimeScale = false;
		TweenColor TC = obj.GetComponent<TweenColor>();
		if(TC != null){
			Destroy(obj.GetComponent<TweenColor>());
		}
		TC = obj.AddComponent<TweenColor>();
		TC.from = new Color (1,1,1,1);
		TC.to = new Color (1,1,1,0);
		TC.duration = 0.2f;
		TC.ignoreTimeScale = false;
		EventDelegate EventDelegates = new EventDelegate();
		EventDelegates.target = this;
		EventDelegates.methodName = "MoveOver";
		TC.onFinished.Add(EventDelegates);
		EventDelegate EventDelegatess = new EventDelegate();
		EventDelegatess.target = mCampResEntry;
		EventDelegatess.methodName = "CloseThis";
		TC.onFinished.Add(EventDelegatess);
		if (bol) {
			Keyframe[] animationCurveValues =new Keyframe[2];
				animationCurveValues[0] = new Keyframe(0,0);  
				animationCurveValues[0].inTangent = 2;  
				animationCurveValues[0].outTangent = 2;  
				animationCurveValues[1] = new Keyframe(1,1);
				animationCurveValues[1].inTangent=0;  
				animationCurveValues[1].outTangent=0;  
				// Buff icon timeline: it moves after 0.8 seconds for 0.5 and scales from 0.5 to 1
				// after 0.5 seconds for 0.8, so both end at 1.3 seconds, the same time objLast's
				// 1-second-delayed 0.3-second fade-in ends.
				mObjBuffMove.SetActive(true);
				mObjBuffMove.transform.position = obj.transform.position;
				mObjBuffMove.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
				TweenPosition TP = mObjBuffMove.GetComponent<TweenPosition>();
				if(TP != null){
					Destroy(mObjBuffMove.GetComponent<TweenPosition>());
				}
				TP = mObjBuffMove.AddComponent<TweenPosition>();
				TP.from = mObjBuffMove.transform.localPosition;
				TP.to = objLast.transform.localPosition + new Vector3(0,10,0);
				TP.duration = 0.5f;
				TP.delay = 0.8f;
				TP.ignoreTimeScale = false;
				TP.animationCurve = new AnimationCurve(animationCurveValues);
				TweenScale TSS = mObjBuffMove.GetComponent<TweenScale>();
				if(TSS != null){
					Destroy(mObjBuffMove.GetComponent<TweenScale>());
				}
				TSS = mObjBuffMove.AddComponent<TweenScale>();
				TSS.from = new Vector3 (0.5f,0.5f,0.5f);
				TSS.to = Vector3.one;
				TSS.duration = 0.8f;
				TSS.delay = 0.5f;
				TSS.ignoreTimeScale = false;
				TSS.animationCurve = new AnimationCurve(animationCurveValues);
				objLast.gameObject.SetActive(true);
				// objLast starts fully transparent so its fade-in starts from nothing, not from
				// its previous colour.
				objLast.GetComponent<UISprite>().color = new Color (1, 1,1,0);
				TweenColor TCS = objLast.GetComponent<TweenColor>();
				if(TCS != null){
					Destroy(objLast.GetComponent<TweenColor>());
				}
				TCS = objLast.AddComponent<TweenColor>();
				TCS.from = new Color (1, 1,1,0);
				TCS.to = new Color (1,1,1,1);
				TCS.duration = 0.3f;
				TCS.delay = 1f;
				TCS.ignoreTimeScale = false;
				TCS.animationCurve = new AnimationCurve(animationCurveValues);
				EventDelegate EventDelegatesss = new EventDelegate();
				EventDelegatesss.target = mCampResEntry;
				EventDelegatesss.methodName = "CloseThis";
				TCS.onFinished.Add(EventDelegatesss);
				EventDelegate EventDelegatessss = new EventDelegate();
				EventDelegatessss.target = this;
				EventDelegatessss.methodName = "MoveOver";
				TSS.onFinished.Add(EventDelegatessss);
		}
	}

	/// <summary>
	/// Shows the sprite saved by CardCloseShow and hides the flying buff icon.
	/// </summary>
	private void MoveOver(){
		mObjLast.gameObject.SetActive(true);
		mObjBuffMove.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Dispatches every wired click by the clicked object's name. Several branches parse the
	/// parent's name as a slot number with uint.Parse, so slot roots must have numeric names.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
	{
		if(clickBtn.name.Equals ("CloseBtn"))
		{
			Game.GetAudioManager ().PlayUIAudio (700007);
			// Closing starts a fade, and FadeInSceneLoadingEnd runs when the fade ends.
			Facade.Instance.SendNotification
				(CALNEREN.Interfaces.NotifyTypes.SceneLoadingFadeInStart,new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
		}else if (clickBtn.name.Equals ("RankingButton"))
		{
			Game.GetAudioManager ().PlayUIAudio (1001);
			CampProxy mCampProxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
			PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		mCampProxy.SendReqCampActSelfRank(3);
		mCampProxy.SendActRoleRank(3,(uint)mPlayerProxy.playerBaseInfo.campID);
		mCampProxy.SendActCampRank(3,(uint)mPlayerProxy.playerBaseInfo.campID);
			Game.GetUIManager().OpenWnd(CampRankWnd.NAME, false, true, (System.Object)3);
		}else if (clickBtn.name.Equals("RuleButton")){
			Game.GetAudioManager ().PlayUIAudio (1001);
			Game.GetUIManager ().OpenWnd (CampInstructionWnd.NAME, false, true, CampSys.CampRes);
		}else if (clickBtn.name.Equals("CloseRule")){
				Game.GetAudioManager ().PlayUIAudio (700007);
			mRule.gameObject.SetActive (false);
		}else if(clickBtn.name.Equals("BtnCollect")){
			Game.GetAudioManager().PlayUIAudio (700029);
			// Slots 1 to 5 each open the formation screen for their own formation type after
			// requesting that formation.
			mMainResSignNow = uint.Parse(clickBtn.transform.parent.name);
			if (mMainResSignNow == 1) {
				EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId1);
				EmbattleSceneWnd.OpenEmbattleData mdata = new EmbattleSceneWnd.OpenEmbattleData();
				mdata.embattleType = EmbattleProxy.EmbattleType.kArenaFormId1;
				Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true,mdata);
			}
			if (mMainResSignNow == 2) {
				EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId2);
				EmbattleSceneWnd.OpenEmbattleData mdata = new EmbattleSceneWnd.OpenEmbattleData();
				mdata.embattleType = EmbattleProxy.EmbattleType.kArenaFormId2;
				Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true,mdata);
			}
			if (mMainResSignNow == 3) {
				EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId3);
				EmbattleSceneWnd.OpenEmbattleData mdata = new EmbattleSceneWnd.OpenEmbattleData();
				mdata.embattleType = EmbattleProxy.EmbattleType.kArenaFormId3;
				Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true,mdata);
			}
			if (mMainResSignNow == 4) {
				EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId4);
				EmbattleSceneWnd.OpenEmbattleData mdata = new EmbattleSceneWnd.OpenEmbattleData();
				mdata.embattleType = EmbattleProxy.EmbattleType.kArenaFormId4;
				Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true,mdata);
			}
			if (mMainResSignNow == 5) {
				EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId5);
				EmbattleSceneWnd.OpenEmbattleData mdata = new EmbattleSceneWnd.OpenEmbattleData();
				mdata.embattleType = EmbattleProxy.EmbattleType.kArenaFormId5;
				Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true,mdata);
			}
		}else if(clickBtn.name.Equals("BtnInfo")){
			Game.GetAudioManager().PlayUIAudio (700038);
			// Only slots 1 to 3 have info panels; other parent names are ignored.
			if(clickBtn.transform.parent.name.Equals("1")){
				SetInfoData(mObjSingleMine1,1);
			}else if(clickBtn.transform.parent.name.Equals("2")){
				SetInfoData(mObjSingleMine2,2);
			}else if(clickBtn.transform.parent.name.Equals("3")){
				SetInfoData(mObjSingleMine3,3);
			}
		}else if(clickBtn.name.Equals("CloseInfo")){
			Game.GetAudioManager ().PlayUIAudio (700007);
			clickBtn.transform.parent.gameObject.SetActive(false);
			} else if (clickBtn.name.Equals("Get")) {
				Game.GetAudioManager ().PlayUIAudio (700039);
				// Marks the reward as pending and stores the slot and button that
				// RetrunAckMineReward reads when the reply arrives.
				ShowRewardIng = true;
				mMainResSignNow = uint.Parse (clickBtn.transform.parent.name);
				proxy.SendReqMineReward (mMainResSignNow);
				chooseobj = clickBtn.gameObject;
		}else if (clickBtn.name.Equals ("RefleshButton")) {
			Game.GetAudioManager ().PlayUIAudio (1001);
			proxy.SendReqMineDefRecord ();
		}else if (clickBtn.name.Equals ("BtnError")) {
			Game.GetAudioManager().PlayUIAudio (1002);
			// Both lock buttons show their own label text (the required level or "VIP n") inside
			// the same tip.
			Facade.Instance.SendNotification (NotifyTypes.CommonTipsShow, string.Format (Game.GetLanguageByKey("OpenLevel10001"), clickBtn.GetComponent<UILabel>().text));
		} else if (clickBtn.name.Equals ("BtnErrorVip")) {
			Game.GetAudioManager().PlayUIAudio (1002);
			Facade.Instance.SendNotification (NotifyTypes.CommonTipsShow, string.Format (Game.GetLanguageByKey("OpenLevel10001"), clickBtn.GetComponent<UILabel>().text));
		} else if (clickBtn.name.Equals ("BtnGoBattle")) {
			// The gold check uses the config cost shown on the button; on failure only an error
			// sound plays, and on success findtime = 1 starts the timeout in oneSecondRun before
			// the match request is sent.
			if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,int.Parse(DBStore.instance.getCampBase(110).Value), false) == false){
				Game.GetAudioManager().PlayUIAudio (1002);
			}else{
				Game.GetAudioManager().PlayUIAudio (1001);
				FindText.text = string.Format(Game.GetLanguageByKey("TelmeLio1015003"));
				findtime = 1;
				Find.SetActive(true);
				proxy.SendReqMatchMine (0, 0);
			}
		} else if (clickBtn.name.Equals ("BtnReturnMine")) {
			Game.GetAudioManager().PlayUIAudio (700007);
				// Leaving the opponent view clears its timer and the battle flag, hides every mine
				// child, then asks for own mine info; its reply rebuilds the own view.
				OtherBodyLessTime = 0;
				CampResWnd.mIsInBattle = 0;
				GameObject res1 = GameObject.Find ("Res1");
				GameObject res2 = GameObject.Find ("Res2");
				GameObject res3 = GameObject.Find ("Res3");
				if (res1 != null) {
						for (int i = 0; i < res1.transform.childCount; i++) {
								res1.transform.GetChild (i).gameObject.SetActive (false);
						}
				}
				if (res2 != null) {
						for (int i = 0; i < res2.transform.childCount; i++) {
								res2.transform.GetChild (i).gameObject.SetActive (false);
						}
				}
				if (res3 != null) {
						for (int i = 0; i < res3.transform.childCount; i++) {
								res3.transform.GetChild (i).gameObject.SetActive (false);
						}
				}
				proxy.SendReqMineInfo ();
		} else if (clickBtn.name.Equals ("BtnGoBattle1")) {
			if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,int.Parse(DBStore.instance.getCampBase(110).Value), false) == false){
				Game.GetAudioManager().PlayUIAudio (1002);
			}else{
				Game.GetAudioManager().PlayUIAudio (1001);
				FindText.text = string.Format(Game.GetLanguageByKey("TelmeLio1015003"));
				findtime = 1;
				Find.SetActive(true);
				proxy.SendReqMatchMine (0, 0);
			}
		} else if (clickBtn.name.Equals ("BtnOtherCollect")) {
			Game.GetAudioManager().PlayUIAudio (700005);
			mMainResSignNow = uint.Parse(clickBtn.transform.parent.name);
			// An attack needs time left in the opponent view; setting the battle flag to 11 makes
			// Start restore the opponent view when the window opens again.
			if(OtherBodyLessTime <= 0){
					Facade.Instance.SendNotification (NotifyTypes.CommonTipsShow, string.Format (Game.GetLanguageByKey("CampMineDes00004")));
			}else{
					CampResWnd.mIsInBattle = 11;
					proxy.SendReqGround(mMainResSignNow);
			}
		}
	}
	/// <summary>
	/// mObjLast is set by CardCloseShow for MoveOver; chooseobj is the last Get button clicked,
	/// hidden when its reward reply arrives.
	/// </summary>
	private GameObject mObjLast;
	private GameObject chooseobj;

	/// <summary>
	/// Opens the entry panel for the given type and resets the rotation of its two cards to zero.
	/// </summary>
	public void ClickBtnCollectvoid(int type)
	{
		mCampResEntry.gameObject.SetActive (true);
		mCampResEntry.InitData (type);
		GameObject card1 = PublicFunction.GetComponentByLocalPath<Transform> 
				(mCampResEntry.gameObject, "UpLv/Single_11").gameObject;
		GameObject card2 = PublicFunction.GetComponentByLocalPath<Transform> 
			(mCampResEntry.gameObject, "UpLv/Single_22").gameObject;
		card1.transform.localEulerAngles = Vector3.zero;
		card2.transform.localEulerAngles = Vector3.zero;
	}
}
