/*
 * Lets the player assign heroes to arena troops and send the result. Data starts in two places:
 * SetForms copies the server forms into currentEmbattlePos, which holds five troop arrays of six
 * hero uids, and SetHeroList sorts the heroes from HeroProxy into a paged list. The efpOne or
 * efpMore slots then draw the heroes for the current mode. List and slot clicks go through
 * MSGUpBattle and MSGUnBattle, and drags arrive through SetHeroEnterCamp; these edit
 * currentEmbattlePos, the placed count sum and the fight and speed totals, then redraw the slots,
 * placeholders and list. In mode one each of five troops holds one hero at index 1, while in mode
 * three the player fills five troops of up to three heroes one tab at a time.
 * PeakednessEmbattleData loads everything, and saving sends every troop, ordered by key, to
 * PeakednessArenaProxy before closing the window.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class PeakednessEmbattleWndComponent : MonoBehaviour {

	/// <summary>
	/// Template that EmbattleHeroItem clones for each hero drawn in a formation slot and for each
	/// temporary copy that flies during add and remove animations.
	/// </summary>
	public UI_EmbattleHeroItem heroItem;

	public GameObject close;
	/// <summary>
	/// Parent of the temporary hero copies made by SetMoveEmbattlePos and SetMoveEmbattleOver; each
	/// copy is destroyed when its tween completes.
	/// </summary>
	public GameObject movePar;
	/// <summary>
	/// Paged hero list; each row shows EachTypeNum heroes, NewShowHeroItem sets its row count and
	/// InitHeroItemDataMain fills each row.
	/// </summary>
	public PUIWrapContent wrap;
	/// <summary>
	/// Number of heroes in the list, set in NewShowHeroItem; InitHeroItemDataMain hides row items
	/// whose index reaches this value.
	/// </summary>
	public int num;
	/// <summary>
	/// Heroes per list row and the horizontal step between them, both copied from wrap before the
	/// row count is computed.
	/// </summary>
	protected int EachTypeNum;
	protected int EachTypeSpacing;
	/// <summary>
	/// Five single-hero slots used in mode one; slot n (0-based) stands for troop key 80 + n.
	/// </summary>
	public EmbattleFormationPos[] efpOne;
	/// <summary>
	/// Six slots showing the troop selected by embattleType in mode three; slot i mirrors index i
	/// of that troop's array.
	/// </summary>
	public EmbattleFormationPos[] efpMore;
	public GameObject troopBtnPar;
	/// <summary>
	/// Five troop tabs; MSGTroop parses each button's GameObject name as its troop number, and each
	/// tab's Num child shows its filled count.
	/// </summary>
	public GameObject[] TroopBtnS;
	public GameObject nextBtn;
	public GameObject saveBtn;

	public UILabel moreFightLabel;
	public UILabel moreSpeedLabel;

	private UILabel tipslab;
	/// <summary>
	/// Maps a hero uid to its list entry; SetHeroList rebuilds it and every add, remove and swap
	/// reads hero data through it, so a uid has to be present here before it can be placed or
	/// removed.
	/// </summary>
	private Dictionary<ulong ,TopArenaProxy.TopArenaHeroBase> heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase>();
	private ulong currentID;
	/// <summary>
	/// Heroes placed so far, compared with MaxSum: counted across all five troops in mode one, and
	/// within the selected troop in mode three.
	/// </summary>
	private int sum;
	/// <summary>
	/// Summed MaxFight and Speed of the placed heroes, changed in step with sum on every add and
	/// remove and recomputed from zero when the slots are redrawn.
	/// </summary>
	private float totalForce;
    private float totalSpeed;
	/// <summary>
	/// Cap on sum; SetFightType sets it to 5 in mode one and 3 in mode three.
	/// </summary>
	private int MaxSum = 6;
	private int index;
	/// <summary>
	/// Selected troop; in mode three it is cast to uint and used as the key into
	/// currentEmbattlePos.
	/// </summary>
	private EmbattleProxy.EmbattleType embattleType;
	private Dictionary<uint, TopArenaOneTeam> embattleOne = new Dictionary<uint, TopArenaOneTeam>();
	private Dictionary<uint, TopArenaOneTeam> embattleThree = new Dictionary<uint, TopArenaOneTeam>();
	private Dictionary<uint, TopArenaOneTeam> currentEmbattle = new Dictionary<uint, TopArenaOneTeam>();
	/// <summary>
	/// Working formation: troop key mapped to six hero uids, with 0 for an empty slot. Keys are
	/// 80–84 in mode one and 85–89 otherwise, and SaveEmbattle sends exactly what this holds.
	/// </summary>
	private Dictionary<uint, ulong[]> currentEmbattlePos = new Dictionary<uint, ulong[]>();
	/// <summary>
	/// Heroes in display order; the list index passed to InitHeroItemData is an index into this
	/// list.
	/// </summary>
	private List<TopArenaProxy.TopArenaHeroBase> topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase>();

	/// <summary>
	/// Durations passed to EffOne: oneTime for a slot that has just changed, twoTime for the flash
	/// on every slot when the cap is reached.
	/// </summary>
	private float oneTime = 1f;
	private float twoTime = 2f;

	/// <summary>
	/// Values the shared fight and speed labels start from during a tween; FightMoveOver and
	/// SpeedMoveOver set them to the totals when a tween finishes.
	/// </summary>
	private int originalFight;
	private int originalSpeed;

	/// <summary>
	/// Troop tab numbers; the value minus one indexes TroopBtnS, and MSGTroop and MSGNext cast
	/// plain ints to this type.
	/// </summary>
	public enum EmbattleTroops {
		one = 1,
		two = 2,
		three = 3,
		four = 4,
		five = 5
	}
	private EmbattleTroops embattleTroop;
	/// <summary>
	/// Roots of the two layouts; SetFightType shows one and hides the other. Mode one's per-slot
	/// fight and speed labels sit under onePar at n/Fight/Fight and n/Speed/Speed, with n starting
	/// at 1.
	/// </summary>
	public GameObject onePar;
	public GameObject morePar;

	private TopArenaProxy topArenaProxy;
	private PeakednessArenaProxy.PeakednessLobby.PeakednessMode embattleFightType;

	private HeroProxy heroproxy;
	private int heroNum;
    private RecruitHero itemInfo;
	ulong enemyId;
	UISprite ScrollBG;
	UISprite Flag;
	/// <summary>
	/// Set by embattleHeroCountMeet when the hero's job is listed in the format table; MSGUpBattle
	/// reads it to choose which refusal tip to show.
	/// </summary>
	bool noEmabttleBl = false;

	bool b = true;
	/// <summary>
	/// Wires the close, troop tab, save and next buttons; no data is loaded until
	/// PeakednessEmbattleData is called.
	/// </summary>
	void Start()
	{
		UIEventListener.Get(close).onClick = MSGClose;
		for (int i = 0; i < TroopBtnS.Length; i++) {
			UIEventListener.Get(TroopBtnS[i].gameObject).onClick = MSGTroop;
			GameObject go = TroopBtnS[i].gameObject.GetComponentByLocalPath<Transform>("Troops").gameObject;
		}
		UIEventListener.Get(saveBtn).onClick = MSGSave;
		UIEventListener.Get(nextBtn).onClick = MSGNext;
	}

	void Update ()
	{

	}

	/// <summary>
	/// 显示阵型
	/// </summary>
	/// <param name="forms"></param>
	private void SetForms(NGAckRoleFormsInfo forms){
		// Five empty six-slot troops are created first, so a null or empty server reply still
		// leaves a complete formation to edit.
		currentEmbattlePos.Clear();
		// Mode one uses keys 80–84 and every other mode uses 85–89; the drawing code subtracts the
		// same bases to get slot and tab indices.
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
			for (int i = 0; i < 5; i++) {
				currentEmbattlePos.Add((uint)(80+i),new ulong[6]);
			} 
		}else{
			for (int i = 0; i < 5; i++) {
				currentEmbattlePos.Add((uint)(85+i),new ulong[6]);
			} 
		}
		if (forms != null && forms.vecShowInfoWithForms.Count > 0) {
			PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
			for (int i = 0; i < forms.vecShowInfoWithForms.Count; i++) {
				// Only the entry whose dwUserId matches the local player's userID is read; entries
				// for other users are skipped.
				if (forms.vecShowInfoWithForms[i].dwUserId == proxy.playerBaseInfo.userID) {
					if (forms.vecShowInfoWithForms[i].vecFormDetial.Count > 0){
						for (int j = 0; j < forms.vecShowInfoWithForms[i].vecFormDetial.Count; j++) {
							// Forms whose id is not one of the five prepared keys are ignored.
							if (currentEmbattlePos.ContainsKey(forms.vecShowInfoWithForms[i].vecFormDetial[j].dwFormId)) {
								if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
									if (forms.vecShowInfoWithForms[i].vecFormDetial[j].form.Count >0) {
										for (int k = 0; k < forms.vecShowInfoWithForms[i].vecFormDetial[j].form.Count; k++) {
											// In mode one each nonzero hero of the form is written
											// into index 1, so a later nonzero entry overwrites an
											// earlier one and the troop ends up with a single
											// hero.
											if (forms.vecShowInfoWithForms[i].vecFormDetial[j].form[k]!=0) {
												currentEmbattlePos[forms.vecShowInfoWithForms[i].vecFormDetial[j].dwFormId][1] =forms.vecShowInfoWithForms[i].vecFormDetial[j].form[k];
											}
										}
									}
								}else {
									// Other modes copy form entries 0–5 unchanged, so each form
									// has to carry at least six entries.
									currentEmbattlePos[forms.vecShowInfoWithForms[i].vecFormDetial[j].dwFormId] =new ulong[]{
										forms.vecShowInfoWithForms[i].vecFormDetial[j].form[0],
										forms.vecShowInfoWithForms[i].vecFormDetial[j].form[1],
										forms.vecShowInfoWithForms[i].vecFormDetial[j].form[2],
										forms.vecShowInfoWithForms[i].vecFormDetial[j].form[3],
										forms.vecShowInfoWithForms[i].vecFormDetial[j].form[4],
										forms.vecShowInfoWithForms[i].vecFormDetial[j].form[5]
									};
								}
							}
						}
					}
				}	
			}
		}

	}

	/// <summary>
	/// Looks up the background, flag and tip widgets by path; SetFightType writes to all three, so
	/// this has to run first.
	/// </summary>
	private void SetObj(){
		ScrollBG = gameObject.GetComponentByLocalPath<UISprite>("BG/ScrollBG");
		Flag = gameObject.GetComponentByLocalPath<UISprite>("BG/Flag");
		tipslab = gameObject.GetComponentByLocalPath<UILabel>("BG/Tips");
	}
	/// <summary>
	/// 初始化阵型数据
	/// </summary>
	public void PeakednessEmbattleData(){

		// Public entry point: it reads the mode from the lobby data, fills currentEmbattlePos from
		// the stored forms and calls SetFightType, which chains into SetTroop, the hero list and
		// the slots.
		SetObj();

		heroproxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);

		// The dictionaries are replaced rather than cleared, so a second call starts from a fresh
		// formation.
		currentEmbattle = new Dictionary<uint, TopArenaOneTeam>();
		embattleOne = new Dictionary<uint, TopArenaOneTeam>();
		embattleThree = new Dictionary<uint, TopArenaOneTeam>();

		PlayerProxy playerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

		currentEmbattlePos = new Dictionary<uint, ulong[]>();
		PeakednessArenaProxy peakednessArenaProxy = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME);
		// The mode is set before SetForms runs, because SetForms chooses the key range from
		// embattleFightType.
		embattleFightType = peakednessArenaProxy.PeakednessLobbyData.GetModeType;
		SetForms(peakednessArenaProxy.PeakenessForms);

		SetFightType(embattleFightType);
	}
		
	private void AttackISNULL ()//处理只有一个阵型，阵型里面无人
	{
		bool bl = false;
		foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
			if(!IsSixEmbattleNull(kvp.Value))
			{
				bl = true;//证明至少有一个阵型有人
			}
		}
		if(!bl)
		{
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				if(IsSixEmbattleNull(kvp.Value))
				{
					for (int i = 0; i < topArenaProxy.TopArenaSelfInfo.vecTeams.Count; i++) {
						ulong[] uslist = new ulong[]{
							topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1,
							topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2,
							topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3,
							topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4,
							topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5,
							topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6
						};
						if (!IsSixEmbattleNull(uslist) && topArenaProxy.TopArenaSelfInfo.vecTeams[i].dwFormId == kvp.Key) {
							kvp.Value[0] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1;
							kvp.Value[1] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2;
							kvp.Value[2] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3;
							kvp.Value[3] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4;
							kvp.Value[4] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5;
							kvp.Value[5] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6;
						}
					}
				}
			}
		}
	}

	private ulong[] CEmbattlePos(string formation){
		ulong[] pos = new ulong[6];
		if (formation != string.Empty) {
			string[] ids = formation.Split(new char[]{','});
			for (int i = 0; i < ids.Length; i++) {
				if (heroproxy.HeroDataDic.ContainsKey(ulong.Parse(ids[i]))) {
					pos[i] = ulong.Parse(ids[i]);
				}
			}
		}
		return pos;
	}

	/// <summary>
	/// Selects a troop tab, sets embattleType to the matching formation, and then redraws the hero
	/// list, the slots and the placeholders; SetHeroList comes before SetGuard because the slot
	/// drawing looks heroes up in heroSortDic.
	/// </summary>
	private void SetTroop(EmbattleTroops troops){
		embattleTroop = troops;
		switch(embattleFightType)
		{
		// Mode one shows all five troops on one screen, so the tabs and the next button are hidden
		// and only save is shown.
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			embattleType = EmbattleProxy.EmbattleType.kPeakednessForm1;
			troopBtnPar.SetActive(false);
			nextBtn.SetActive(false);
			saveBtn.SetActive(true);
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			troopBtnPar.SetActive(true);
			// Tabs one to five map to kPeakednessForm6 to kPeakednessForm10; since that value is
			// cast to uint and used as a key into currentEmbattlePos, these enum values have to
			// equal keys 85–89.
			if (embattleTroop == EmbattleTroops.one) {
				TroopBtn1(true);
				TroopBtn2(false);
				TroopBtn3(false);
				TroopBtn4(false);
				TroopBtn5(false);
				embattleType = EmbattleProxy.EmbattleType.kPeakednessForm6;
			}
			else if (embattleTroop == EmbattleTroops.two) {
				TroopBtn1(false);
				TroopBtn2(true);
				TroopBtn3(false);
				TroopBtn4(false);
				TroopBtn5(false);
				embattleType = EmbattleProxy.EmbattleType.kPeakednessForm7;
			}
			else if (embattleTroop == EmbattleTroops.three) {

				TroopBtn1(false);
				TroopBtn2(false);
				TroopBtn3(true);
				TroopBtn4(false);
				TroopBtn5(false);
				embattleType = EmbattleProxy.EmbattleType.kPeakednessForm8;
			}
			else if (embattleTroop == EmbattleTroops.four) {

				TroopBtn1(false);
				TroopBtn2(false);
				TroopBtn3(false);
				TroopBtn4(true);
				TroopBtn5(false);
				embattleType = EmbattleProxy.EmbattleType.kPeakednessForm9;
			}
			else if (embattleTroop == EmbattleTroops.five) {
				TroopBtn1(false);
				TroopBtn2(false);
				TroopBtn3(false);
				TroopBtn4(false);
				TroopBtn5(true);
				embattleType = EmbattleProxy.EmbattleType.kPeakednessForm10;
			}
			// The next button steps through troops one to four, and the save button appears only
			// on troop five.
			if (embattleTroop != EmbattleTroops.five) {
				nextBtn.SetActive(true);
				saveBtn.SetActive(false);
			}else{
				nextBtn.SetActive(false);
				saveBtn.SetActive(true);
			}
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.hiher:
			break;
		}
		SetHeroList();
		SetGuard();
		ShowNoIcon();
	}

	/// <summary>
	/// Applies the layout, tip text and MaxSum for the mode, refreshes the tab counters in mode
	/// three, and then opens troop one through SetTroop.
	/// </summary>
	private void SetFightType(PeakednessArenaProxy.PeakednessLobby.PeakednessMode type){//切换显示阵型的类型
		
		embattleFightType = type;
		switch(type){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			tipslab.text = Game.GetLanguageByKey("TopCup00002");
			onePar.SetActive(true);
			morePar.SetActive(false);
			Flag.gameObject.SetActive(false);
			ScrollBG.transform.localPosition = new Vector3(-160-7,-12);
			wrap.transform.parent.localPosition = new Vector3(-160-7,-12);
			MaxSum = 5;
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				for (int i = 0; i < kvp.Value.Length; i++) {
					if(kvp.Value[i] != 0u)
						sum ++;
				}	
			}
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			tipslab.text = Game.GetLanguageByKey("TopCup00003");
			morePar.SetActive(true);
			onePar.SetActive(false);
			Flag.gameObject.SetActive(true);
			ScrollBG.transform.localPosition = new Vector3(-100-7,-12);
			wrap.transform.parent.localPosition = new Vector3(-100-7,-12);
			MaxSum = 3;
			// Each tab's Num label shows how many of the troop's six entries are nonzero against
			// the cap of three; for example, key 86 holding two heroes gives tab 86 − 85 = 1 the
			// text [b]2/3.
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				int filledCount = 0;
				for (int i = 0; i < (kvp.Value).Length; i++) {
					if(kvp.Value[i] != 0u){
						filledCount ++;
					}
				}	
				GameObject go = TroopBtnS [(int)kvp.Key-85].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
				go.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", filledCount,MaxSum);
			}
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.hiher:
			break;
		}
		SetTroop (EmbattleTroops.one);
	}
	/// <summary>
	/// 设置防守阵型
	/// </summary>
	private void SetGuard(){

		// Redraws the slots for the current mode; the hiher mode draws nothing.
		switch(embattleFightType)
		{
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			SetOneEmbattle();
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			SetMoreEmbattle();
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.hiher:
			break;
		}
	}

	//阵型转换
	private void SetMoreEmbattle()
	{
		// Rebuilds the six slots from the selected troop and recomputes sum and both totals from
		// zero. A uid missing from heroSortDic is skipped, so it is neither counted nor drawn,
		// although it stays in the array.
		totalForce = 0;
		totalSpeed = 0;
		for (int i = 0; i < efpMore.Length; i++) {
			// Each slot gets a back reference used by its drag component, and a click that removes
			// its hero.
			efpMore[i].GetComponent<PeakednessMainItemMove>().taew = this;
			UIEventListener.Get(efpMore[i].gameObject).onClick = MSGUnBattle;
		}
		sum = 0;
		ulong[] currenEmbattle = currentEmbattlePos[(uint)embattleType];
		for (int i = 0; i < currenEmbattle.Length; i++) {
			if(currenEmbattle[i] != 0){
				if(heroSortDic.ContainsKey(currenEmbattle[i]))
				{
					sum++;
					SetMoreEmbattlePosData(i,heroSortDic[currenEmbattle[i]].heroBase);
					totalForce += heroSortDic[currenEmbattle[i]].heroBase.MaxFight;
					totalSpeed += heroSortDic[currenEmbattle[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];

				}
			}
			else{
				// An empty entry destroys any item left in the slot and clears its ids, so
				// switching tabs never leaves a hero from the previously shown troop.
				if(efpMore[i].item != null){
					efpMore[i].mtid = 0;
					efpMore[i].muid = 0;
					DestroyImmediate(efpMore[i].item);
					efpMore[i].item = null;
				}
			}
		}
		// The totals are written directly here with no tween, and each label's parent row is
		// hidden while its total is zero.
		moreFightLabel.text = string.Format("[b]{0}", totalForce);
		moreSpeedLabel.text = string.Format("[b]{0}", totalSpeed);
		moreFightLabel.parent.gameObject.SetActive(totalForce > 0);
		moreSpeedLabel.parent.gameObject.SetActive(totalSpeed > 0);

	}

	/// <summary>
	/// 初始化检阵数据
	/// </summary>
	/// <param name="info"></param>
	private void SetMoreEmbattlePosData(int i, RecruitHero info){
		// Puts hero info into slot i. Any existing item is replaced by a fresh clone of heroItem,
		// its icon is dressed, and the clone is parented under the slot. The slot ids and the drag
		// component receive the hero's Uid, which the removal and swap code read back.
		efpMore[i].mtid = (int)info.Uid;
		efpMore[i].muid = info.Uid;

		if (efpMore [i].item != null) {
			GameObject.DestroyImmediate (efpMore [i].item);
		}
		GameObject go = this.EmbattleHeroItem((int)info.SkinID);
		go.gameObject.SetActive (true);
		// Removing the clone's collider and drag-scroll component stops it from acting as a
		// draggable list entry.
		Destroy (go.GetComponent<BoxCollider> ());
		Destroy (go.GetComponent<UIDragScrollView> ());
		GameObject gs = null;
		Transform gsParent = go.GetComponent<Transform> ();
		bool bl = false;
		// An icon is reused from any child whose name contains Btn; when there is none,
		// GetIconByKey is given null and the new icon is named Btn below.
		for (int j = 0; j < gsParent.childCount; j++) {
			GameObject Innergo = gsParent.GetChild (j).gameObject;
			if(Innergo.name.Contains("Btn")){
				gs = Game.GetResourceManager ().GetIconByKey (Innergo, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				bl = true;
			}
		}
		if (!bl) {
			gs = Game.GetResourceManager ().GetIconByKey (gs, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		gs.name = "Btn";
		gs.transform.parent = go.transform;
		gs.transform.localScale = Vector3.one;
		gs.GetComponent<UIIconManager> ().SetNewHeroLv (info.Level);
		gs.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite (info.EvolutionID);
		gs.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		gs.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid,info.GetHeroArms.GetLevel);
		gs.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		gs.GetComponent<BoxCollider> ().enabled = false;
		gs.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		go.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		go.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		gs.transform.localPosition = new Vector3(0,4,0);
		go.GetComponent<UI_EmbattleHeroItem> ().name.gameObject.SetActive (false);
		// PeakednessMainItemMove receives the uid and the slot's pos, so drag code can report
		// which hero left which slot.
		efpMore[i].GetComponent<PeakednessMainItemMove>().uid = info.Uid;
		efpMore[i].GetComponent<PeakednessMainItemMove>().tid = (int)info.Uid;
		efpMore[i].GetComponent<PeakednessMainItemMove>().pos = efpMore[i].pos;
		go.GetComponent<UI_EmbattleHeroItem> ().pos = efpMore[i].pos;
		go.transform.parent = efpMore [i].transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		efpMore[i].item = go;
	}

	//阵型转换
	private void SetOneEmbattle()
	{
		// Draws every troop in mode one: for each nonzero uid known to heroSortDic, troop key k
		// fills slot k − 80, so key 82 fills efpOne[2]. sum and both totals are rebuilt from zero,
		// and no shared total label is written in this mode.
		totalForce = 0;
		totalSpeed = 0;
		for (int i = 0; i < efpOne.Length; i++) {
			efpOne[i].GetComponent<PeakednessMainItemMove>().taew = this;
			UIEventListener.Get(efpOne[i].gameObject).onClick = MSGUnBattle;
		}
		sum = 0;
		foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
			for (int i = 0; i < (kvp.Value).Length; i++) {
				if(kvp.Value[i] != 0u && heroSortDic.ContainsKey(kvp.Value[i]))
				{
					sum ++;
					SetOneEmbattlePosData((int)kvp.Key-80, heroSortDic[kvp.Value[i]].heroBase);
					totalForce += heroSortDic[kvp.Value[i]].heroBase.MaxFight;
					totalSpeed += heroSortDic[kvp.Value[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}	
		}
	}

	/// <summary>
	/// 初始化检阵数据
	/// </summary>
	/// <param name="info"></param>
	private void SetOneEmbattlePosData(int i, RecruitHero info){
		// Builds the slot the same way as SetMoreEmbattlePosData, but in efpOne, and also writes
		// the slot's own fight and speed labels.
		efpOne[i].mtid = (int)info.Uid;
		efpOne[i].muid = info.Uid;
		if (efpOne [i].item != null) {
			GameObject.DestroyImmediate (efpOne [i].item);
		}
		GameObject go = this.EmbattleHeroItem((int)info.SkinID);
		go.gameObject.SetActive (true);
		Destroy (go.GetComponent<BoxCollider> ());
		Destroy (go.GetComponent<UIDragScrollView> ());
		GameObject gs = null;
		Transform gsParent = go.GetComponent<Transform> ();
		bool bl = false;
		for (int j = 0; j < gsParent.childCount; j++) {
			GameObject Innergo = gsParent.GetChild (j).gameObject;
			if(Innergo.name.Contains("Btn")){
				gs = Game.GetResourceManager ().GetIconByKey (Innergo, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				bl = true;
			}
		}
		if (!bl) {
			gs = Game.GetResourceManager ().GetIconByKey (gs, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}

		// Label paths are 1-based: slot i = 0 reads 1/Fight/Fight and 1/Speed/Speed under onePar.
		UILabel fight = onePar.GetComponentByLocalPath<UILabel>((i+1) +"/Fight/Fight");
		UILabel speed = onePar.GetComponentByLocalPath<UILabel>((i+1) +"/Speed/Speed");
		fight.text = string.Format ("[b]{0}", info.MaxFight);
		speed.text = string.Format ("[b]{0}", info.MaxSpeed);

		gs.name = "Btn";
		gs.transform.parent = go.transform;
		gs.transform.localScale = Vector3.one;
		gs.GetComponent<UIIconManager> ().SetNewHeroLv (info.Level);
		gs.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite (info.EvolutionID);
		gs.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		gs.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid,info.GetHeroArms.GetLevel);
		gs.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		gs.GetComponent<BoxCollider> ().enabled = false;
		gs.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		go.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		go.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		gs.transform.localPosition = new Vector3(0,4,0);
		go.GetComponent<UI_EmbattleHeroItem> ().name.gameObject.SetActive (false);
		efpOne[i].GetComponent<PeakednessMainItemMove>().uid = info.Uid;
		efpOne[i].GetComponent<PeakednessMainItemMove>().tid = (int)info.Uid;
		efpOne[i].GetComponent<PeakednessMainItemMove>().pos = efpOne[i].pos;
		go.transform.parent = efpOne [i].transform;
		GameObject sente = efpOne [i].gameObject.GetComponentByLocalPath<Transform> ("Sente").gameObject;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		efpOne[i].item = go;
	}
	/// <summary>
	/// 设置英雄列表
	/// </summary>
	private void SetHeroList(){
		// Rebuilds the list from every hero in HeroProxy, sorted with CommonDefine.SortHeroList,
		// and refreshes heroSortDic; it runs after each placement and swap so the list entries
		// match currentEmbattlePos.
		HeroProxy heroProxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);

		List<RecruitHero> data = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
		heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase> ();
		data.Sort(CommonDefine.SortHeroList);
		topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase>();
		for (int i = 0; i < data.Count; i++) {
			TopArenaProxy.TopArenaHeroBase topArenaHeroBase = new TopArenaProxy.TopArenaHeroBase();
			topArenaHeroBase.heroBase = data[i];
			// Each hero is searched for in all troops; when found, pos gets its 0-based index and
			// embattleType gets its troop key, and a hero found twice keeps the last match.
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				for (int j = 0; j < (kvp.Value).Length; j++) {
					if (kvp.Value[j] == data[i].Uid) {
						topArenaHeroBase.pos = j;
						topArenaHeroBase.embattleType = kvp.Key;
					}
				}
			}
			topArenaHeroBaseList.Add(topArenaHeroBase);
			// Dictionary.Add throws on a repeated key, so each hero's Uid has to be unique within
			// HeroDataDic's values.
			heroSortDic.Add(data[i].Uid,topArenaHeroBase);
		}
		NewShowHeroItem(topArenaHeroBaseList);
	}



	/// <summary>
	/// Sizes the paged list for the given heroes and binds InitHeroItemDataMain as the callback
	/// that fills each row.
	/// </summary>
	private void NewShowHeroItem(List<TopArenaProxy.TopArenaHeroBase> hero)
	{
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		num = hero.Count;
		// The row count is the ceiling of num / EachTypeNum. With 13 heroes and 5 per row, 13 % 5
		// = 3, giving (13 + 2) / 5 = 3 rows; 10 heroes give exactly 2 rows and 0 heroes give 0.
		if (num % EachTypeNum == 0)
		{
			wrap.maxNum = num / EachTypeNum;
		}
		else
		{
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		}

		// Any nonzero hero count up to one row's worth is set to exactly one row.
		if (num <= EachTypeNum && num > 0)
		{
			wrap.maxNum = 1;
		}

		wrap.first = 0f;
		wrap.updateItemCallback = InitHeroItemDataMain;
		wrap.Reset(false);
		// With four rows or fewer the scroll view is disabled, so a short list cannot be dragged.
		if (wrap.maxNum <= 4)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}

	}

	/// <summary>
	/// 初始化列表主项目
	/// </summary>
	private void InitHeroItemDataMain(GameObject item, int index)
	{
		// Fills one list row: the row's Item child plus EachTypeNum − 1 siblings named Item0,
		// Item1 and so on. Siblings are found by name and only the missing ones are cloned from
		// Item, so later calls for the same row reuse the earlier clones.
		List<bool> nums = new List<bool>();
		GameObject go = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
		List<GameObject> itemGO = new List<GameObject>();
		for (int i = 0; i < EachTypeNum - 1; i++)
		{
			nums.Add(false);
		}
		Transform par = go.transform.parent;
		for (int i = 0; i < par.childCount; i++)
		{
			GameObject itemgo = par.GetChild(i).gameObject;
			for (int j = 0; j < EachTypeNum; j++)
			{
				if (itemgo.name.Contains("Item" + j))
				{
					nums[j] = true;
					itemGO.Add(itemgo);
				}
			}
		}

		for (int i = 0; i < nums.Count; i++)
		{
			if (nums[i] == false)
			{
				GameObject gos = Instantiate(go) as GameObject;
				gos.transform.parent = go.transform.parent;
				// Clone i sits (i + 1) spacing steps to the right of Item; with a spacing of 100,
				// Item0 is at Item.x + 100 and Item1 at Item.x + 200.
				gos.transform.localPosition = new Vector3(go.transform.localPosition.x + (i + 1) * EachTypeSpacing, go.transform.localPosition.y, go.transform.localPosition.z);
				gos.transform.localScale = Vector3.one;
				gos.name = "Item" + i;
				nums[i] = true;
				itemGO.Add(gos);
			}
		}

		// Row r starts at hero r × EachTypeNum; with 5 per row, row 2 shows hero 10 on Item and
		// heroes 11–14 on the clones.
		index *= EachTypeNum;

		InitHeroItemData(go, index);
		for (int i = 0; i < itemGO.Count; i++)
		{
			// Clones past the last hero are hidden. The Item child is filled unconditionally, so
			// the row's first index has to lie inside topArenaHeroBaseList.
			if (index + i + 1 >= num)
			{
				itemGO[i].SetActive(false);
			}
			else
			{
				itemGO[i].SetActive(true);
				InitHeroItemData(itemGO[i], index + i + 1);
			}
		}
	}
	/// <summary>
	/// 初始化列表子项目
	/// </summary>
	private void InitHeroItemData(GameObject item, int index)
	{
		// Binds a list item to topArenaHeroBaseList[index]: it builds or reuses the item's
		// BtnIcon, sets the placement state through SetOneIconItem or SetMoreIconItem, and stores
		// the hero's uid and HeroID for the click handlers.
		item.GetComponent<UILabel>().text = index.ToString();
        bool bl = false;
        GameObject gos = null;
        Transform gs = item.transform;
		item.transform.localScale = Vector3.one * 0.9f ;
		TopArenaProxy.TopArenaHeroBase topArenaHeroBase = new TopArenaProxy.TopArenaHeroBase();
		topArenaHeroBase = topArenaHeroBaseList[index];
		for (int i = 0; i < gs.childCount; i++)
        {
            GameObject go = gs.GetChild(i).gameObject;
			// An existing BtnIcon child is reused; otherwise GetIconByKey is given null and the
			// new icon is renamed BtnIcon below, so it is found on the next bind.
			if (go.name.Contains("BtnIcon"))
            {
				gos = Game.GetResourceManager().GetIconByKey(go, (int)topArenaHeroBase.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                bl = true;
            }
        }
        if (!bl)
        {
			gos = Game.GetResourceManager ().GetIconByKey (gos, (int)topArenaHeroBase.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
		gos.GetComponent<UIIconManager>().SetPlayerIcon((int)topArenaHeroBase.heroBase.SkinID,CampProxy.mLastSelfRank);

        gos.transform.parent = item.transform;
        gos.transform.localPosition = Vector3.zero;
        gos.transform.localScale = Vector3.one;
        gos.name = "BtnIcon";
        gos.GetComponent<BoxCollider>().enabled = false;
        gos.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		gos.GetComponent<UIIconManager>().SetNewHeroLv(topArenaHeroBase.heroBase.Level);
		gos.GetComponent<UIIconManager>().ShowIconHeroFrameSprite(topArenaHeroBase.heroBase.EvolutionID);
		gos.GetComponent<UIIconManager>().SetHeroAwake(topArenaHeroBase.heroBase.HeroTalentData.AwakeLevel);
		gos.GetComponent<UIIconManager>().SetArmsIcon((int)topArenaHeroBase.heroBase.Uid,topArenaHeroBase.heroBase.GetHeroArms.GetLevel);
		gos.GetComponent<UIIconManager>().SetStar(topArenaHeroBase.heroBase.Star,false);
		gos.GetComponent<UIIconManager>().ActiveIconName(false);
        EmbattleProxy proxy = (EmbattleProxy)Facade.Instance.RetrieveProxy(EmbattleProxy.NAME);
		UISprite troops = item.gameObject.GetComponentByLocalPath<UISprite>("Troops");
		switch (embattleFightType)
		{
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			SetOneIconItem(item, gos, topArenaHeroBase);
			// In mode one, pos is the troop key minus 79, so key 80 gives 1; the troop tag sprite
			// uses the same number, for example SG_UI_BTOPPVP_1.
			item.GetComponent<UI_EmbattleHeroItem>().pos = (int)topArenaHeroBase.embattleType - 79;
			troops.spriteName = TroopsSprName((int)topArenaHeroBase.embattleType - 79);
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			SetMoreIconItem(item, gos, topArenaHeroBase);
			// In mode three, pos is the 1-based slot and the tag sprite number is the troop key
			// minus 84, so key 87 gives SG_UI_BTOPPVP_3.
			item.GetComponent<UI_EmbattleHeroItem>().pos = topArenaHeroBase.pos+1;
			troops.spriteName = TroopsSprName((int)topArenaHeroBase.embattleType - 84);
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.hiher:
			break;
		}
		troops.MakePixelPerfect ();
        // MSGUpBattle uses uid to find the hero in heroSortDic and tid to read the hero's job from
        // DBStore.
        item.GetComponent<UI_EmbattleHeroItem>().uid = topArenaHeroBase.heroBase.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = topArenaHeroBase.heroBase.HeroDB.HeroID;
	}
	/// <summary>
	/// Builds the troop tag sprite name from a 1-based troop number, for example 2 gives
	/// SG_UI_BTOPPVP_2.
	/// </summary>
	private string TroopsSprName(int index){
		return string.Format ("SG_UI_BTOPPVP_{0}", index);
	}

	/// <summary>
	/// 处理1阵型列表
	/// </summary>
	/// <param name="go">列表物品</param>
	/// <param name="icon">头像</param>
	/// <param name="heroBase">对应英雄</param>
	private void SetOneIconItem(GameObject go, GameObject icon, TopArenaProxy.TopArenaHeroBase heroBase)
	{
		// Marks a list item for mode one: a hero placed in any troop gets a cover, its troop tag
		// and a click that removes it, and every other hero gets a click that adds it.
		bool bl = false;
		foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
			for (int i = 0; i < (kvp.Value).Length; i++) {
				if(kvp.Value[i] != 0u && heroBase.heroBase.Uid == kvp.Value[i])
				{
					bl =true;
					UIEventListener.Get(go).onClick = MSGUnBattle;
					icon.GetComponent<UIIconManager>().EmbattleCover(true);
					icon.GetComponent<UIIconManager>().ShowIfBattle(false);
					UISprite troops = go.GetComponentByLocalPath<UISprite>("Troops");
					troops.gameObject.SetActive(true);
				}
			}
		}
		if(!bl)
		{
			UIEventListener.Get(go).onClick = MSGUpBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			UISprite troops = go.GetComponentByLocalPath<UISprite>("Troops");
			troops.gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// 处理检阵列表
	/// </summary>
	/// <param name="go">列表物品</param>
	/// <param name="icon">头像</param>
	/// <param name="heroBase">对应英雄</param>
	private void SetMoreIconItem(GameObject go, GameObject icon, TopArenaProxy.TopArenaHeroBase heroBase)
	{
		// Mode-three version: a hero in the selected troop gets the remove click; a hero placed in
		// another troop is covered and tagged but has its click cleared, so it can be neither
		// added again nor removed from this tab. Unplaced heroes get the add click.
		bool bl = false;
		foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
			for (int i = 0; i < (kvp.Value).Length; i++) {
				if(kvp.Value[i] == heroBase.heroBase.Uid)
				{
					bl =true;
					if(kvp.Key == (uint)embattleType)
					{
						bl =true;
						UIEventListener.Get(go).onClick = MSGUnBattle;
						icon.GetComponent<UIIconManager>().EmbattleCover(true);
						icon.GetComponent<UIIconManager>().ShowIfBattle(false);
						UISprite troops = go.GetComponentByLocalPath<UISprite>("Troops");
						troops.gameObject.SetActive(true);
					}
					else
					{
						bl = true;
						UIEventListener.Get(go).onClick = null;
						icon.GetComponent<UIIconManager>().EmbattleCover(true);
						icon.GetComponent<UIIconManager>().ShowIfBattle(false);
						UISprite troops = go.GetComponentByLocalPath<UISprite>("Troops");
						troops.gameObject.SetActive(true);
					}
				}
			}
		}
		if(!bl)
		{
			UIEventListener.Get(go).onClick = MSGUpBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			UISprite troops = go.GetComponentByLocalPath<UISprite>("Troops");
			troops.gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// Adds the clicked list hero. It stops when the cap is reached or the job quota is used up;
	/// otherwise it writes the uid into the first free place, animates a copy into the slot,
	/// updates sum, the totals, the tab label and the tweened totals, and rebuilds the list.
	/// </summary>
	private void MSGUpBattle(GameObject go)
	{
		int fightTotal = 0;
		int speedTotal = 0;

		// At the cap, every slot flashes for twoTime and a tip is shown; the formation is left
		// unchanged.
		if (sum >= MaxSum) {
			Game.GetAudioManager ().PlayUIAudio (1002);
			sum = MaxSum;
			Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("FormEro000003"));
			switch (embattleFightType) {
			case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
				for (int i = 0; i < efpOne.Length; i++) {
					efpOne [i].EffOne (twoTime);
				}
				break;
			case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
				for (int i = 0; i < efpMore.Length; i++) {
					efpMore [i].EffOne (twoTime);
				}
				break;
			}
			return;
		}
		Game.GetAudioManager ().PlayUIAudio (700013);
		Hero hero = DBStore.instance.getHero (go.GetComponent<UI_EmbattleHeroItem>().tid);
		HeroProxy proxy = (HeroProxy)Facade.Instance.RetrieveProxy (HeroProxy.NAME);
		// embattleHeroCountMeet also sets noEmabttleBl, which chooses the refusal tip further
		// down.
		if (embattleHeroCountMeet (hero.HeroID)) {
			if(embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
			{
				// Mode one takes the first troop, in dictionary order, whose six entries are all
				// zero, and stores the hero at index 1; slot and label indices come from the key,
				// so key 83 uses efpOne[3] and the labels at 4/Fight/Fight.
				foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
					
					bool bl = false;
					for (int i = 0; i < (kvp.Value).Length; i++) {
						if(kvp.Value[i] != 0u){bl =true;break;}
					}
					if(!bl)
					{	

						UILabel fight = onePar.GetComponentByLocalPath<UILabel>((kvp.Key-79)+"/Fight/Fight");
						UILabel speed = onePar.GetComponentByLocalPath<UILabel>((kvp.Key-79)+"/Speed/Speed");
						fight.text = string.Format("[b]{0}", heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight);
						speed.text = string.Format("[b]{0}", heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxSpeed);


						SetOneEmbattlePosData((int)kvp.Key-80,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
						SetMoveEmbattlePos(go.transform.position,(int)kvp.Key-80,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpOne[(int)kvp.Key-80]);
						sum++;
						totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
						totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
						speedTotal = (int)(totalSpeed - originalSpeed);
						fightTotal = (int)(totalForce - originalFight);

						// Running total tweens are stopped by name before new ones start. A
						// stopped tween never reaches its oncomplete, so originalFight keeps its
						// last settled value and the new delta is measured from it, still ending
						// at the current total.
						Component[] coms = gameObject.GetComponents(typeof(iTween));
						if(coms.Length != 0){
							iTween.StopByName (gameObject, "MoveMaxFightValue");
							iTween.StopByName (gameObject, "MoveMaxSpeedValue");
						}
						iTween.ValueTo (gameObject, iTween.Hash (
							"name", "MoveMaxFightValue",
							"from", 0,
							"to", fightTotal,
							"time", 0.5f, "oncomplete", "FightMoveOver","oncompleteparams", totalForce, "onupdate", "MoveMaxFightValue"));
						iTween.ValueTo (gameObject, iTween.Hash (
							"name", "MoveMaxSpeedValue",
							"from", 0,
							"to", speedTotal,
							"time", 0.5f, "oncomplete", "SpeedMoveOver","oncompleteparams", totalSpeed, "onupdate", "MoveMaxSpeedValue"));

						GameObject troopNumObj = TroopBtnS [(int)embattleTroop-1].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
						troopNumObj.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum,MaxSum);
						currentEmbattlePos[kvp.Key][1] = go.GetComponent<UI_EmbattleHeroItem>().uid;
						efpOne[(int)kvp.Key-80].EffOne(oneTime);
						// The list item's pos is 1-based (key − 79), matching what HeroPos
						// returns.
						go.GetComponent<UI_EmbattleHeroItem>().pos = (int)kvp.Key-79;
						break;
					}
				}
			}
			else{
				// Mode three picks the slot by the hero's job from DBStore: jobs 1 and 2 take the
				// first empty slot among 0–5, jobs 3–5 try slots 3–5 before 0–2, and any other job
				// places nothing.
				switch(hero.Job)
				{
				case 1:
				case 2:
					for (int i = 0; i < 6; i++) {
						if(currentEmbattlePos[(uint)embattleType][i] == 0)
						{
							// The slot item is built first because SetMoveEmbattlePos hides it
							// while the copy flies in and MoveOverItem shows it again.
							SetMoreEmbattlePosData(i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
							SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpMore[i]);
							sum++;
							totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
							totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
							// The tweens run over the difference from the last settled values: if
							// the labels settled at 1000 fight and this hero adds 300, totalForce
							// becomes 1300, fightTotal is 300, and the label counts from 1000 up
							// to 1300.
							fightTotal = (int)(totalForce - originalFight);
							speedTotal = (int)(totalSpeed - originalSpeed);

							Component[] coms = gameObject.GetComponents(typeof(iTween));
							if(coms.Length != 0){
								iTween.StopByName (gameObject, "MoveMaxFightValue");
								iTween.StopByName (gameObject, "MoveMaxSpeedValue");
							}
							iTween.ValueTo (gameObject, iTween.Hash (
								"name", "MoveMaxFightValue",
								"from", 0,
								"to", fightTotal,
								"time", 0.5f, "oncomplete", "FightMoveOver","oncompleteparams", totalForce, "onupdate", "MoveMaxFightValue"));
							iTween.ValueTo (gameObject, iTween.Hash (
								"name", "MoveMaxSpeedValue",
								"from", 0,
								"to", speedTotal,
								"time", 0.5f, "oncomplete", "SpeedMoveOver","oncompleteparams", totalSpeed, "onupdate", "MoveMaxSpeedValue"));

							GameObject troopNumObj = TroopBtnS [(int)embattleTroop-1].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
							troopNumObj.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum,MaxSum);
							currentEmbattlePos[(uint)embattleType][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
							efpMore[i].EffOne(oneTime);
							go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
							break;
						}
					}
					break;
				case 3:
				case 4:
				case 5:
					bool blone = false;
					// Slots 3–5 are tried first, and blone records whether one of them was free.
					for (int i = 3; i < 6; i++) {
						if(currentEmbattlePos[(uint)embattleType][i] == 0)
						{
							blone = true;
							SetMoreEmbattlePosData(i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
							SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpMore[i]);
							sum++;
							totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
							totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
							fightTotal = (int)(totalForce - originalFight);
							speedTotal = (int)(totalSpeed - originalSpeed);

							Component[] coms = gameObject.GetComponents(typeof(iTween));
							if(coms.Length != 0){
								iTween.StopByName (gameObject, "MoveMaxFightValue");
								iTween.StopByName (gameObject, "MoveMaxSpeedValue");
							}
							iTween.ValueTo (gameObject, iTween.Hash (
								"name", "MoveMaxFightValue",
								"from", 0,
								"to", fightTotal,
								"time", 0.5f, "oncomplete", "FightMoveOver","oncompleteparams", totalForce, "onupdate", "MoveMaxFightValue"));
							iTween.ValueTo (gameObject, iTween.Hash (
								"name", "MoveMaxSpeedValue",
								"from", 0,
								"to", speedTotal,
								"time", 0.5f, "oncomplete", "SpeedMoveOver","oncompleteparams", totalSpeed, "onupdate", "MoveMaxSpeedValue"));
							GameObject troopNumObj = TroopBtnS [(int)embattleTroop-1].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
							troopNumObj.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum,MaxSum);
							currentEmbattlePos[(uint)embattleType][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
							go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
							efpMore[i].EffOne(oneTime);
							break;
						}
					}
					if(!blone)
					{
						for (int i = 0; i < 3; i++) {
							if(currentEmbattlePos[(uint)embattleType][i] == 0)
							{
								SetMoreEmbattlePosData(i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
								SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase,efpMore[i]);
								sum++;
								totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
								totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
								fightTotal = (int)(totalForce - originalFight);
								speedTotal = (int)(totalSpeed - originalSpeed);

								Component[] coms = gameObject.GetComponents(typeof(iTween));
								if(coms.Length != 0){
									iTween.StopByName (gameObject, "MoveMaxFightValue");
									iTween.StopByName (gameObject, "MoveMaxSpeedValue");
								}
								iTween.ValueTo (gameObject, iTween.Hash (
									"name", "MoveMaxFightValue",
									"from", 0,
									"to", fightTotal,
									"time", 0.5f, "oncomplete", "FightMoveOver","oncompleteparams", totalForce, "onupdate", "MoveMaxFightValue"));
								iTween.ValueTo (gameObject, iTween.Hash (
									"name", "MoveMaxSpeedValue",
									"from", 0,
									"to", speedTotal,
									"time", 0.5f, "oncomplete", "SpeedMoveOver","oncompleteparams", totalSpeed, "onupdate", "MoveMaxSpeedValue"));
								GameObject troopNumObj = TroopBtnS [(int)embattleTroop-1].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
								troopNumObj.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum,MaxSum);
								currentEmbattlePos[(uint)embattleType][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
								efpMore[i].EffOne(oneTime);
								go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
								break;
							}
						}
					}
					break;
				}
			}

			// Once placed, the list item removes its hero on the next click.
			UIEventListener.Get(go).onClick = MSGUnBattle;
		} else {
			// When the job is listed in the format table, the refusal comes from a full quota;
			// otherwise the job is not listed for this mode, and a different tip key is shown.
			if (noEmabttleBl) {
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("Des0xDC06"));
			} else {
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("WuShuang000057"));
			}
			return;
		}
		ShowNoIcon();
		SetHeroList();
	}

	private void MSGUnBattle(GameObject go)
	{
		#region 迁移
		//快速换阵容
		if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0) {
			// A slot click acts only when the slot holds a hero, that is when muid is nonzero; the
			// fading copy is built from the hero data before the slot is cleared.
			Game.GetAudioManager ().PlayUIAudio (700014);
			if(embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
			{
				SetMoveEmbattleOver(efpOne[go.GetComponent<EmbattleFormationPos>().pos-1].transform.position,heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);
				UILabel fight = onePar.GetComponentByLocalPath<UILabel>((go.GetComponent<EmbattleFormationPos>().pos).ToString() +"/Fight/Fight");
				UILabel speed = onePar.GetComponentByLocalPath<UILabel>((go.GetComponent<EmbattleFormationPos>().pos).ToString() +"/Speed/Speed");
				fight.text = string.Format("[b]{0}", 0);
				speed.text = string.Format("[b]{0}", 0);
			}else{
				SetMoveEmbattleOver(efpMore[go.GetComponent<EmbattleFormationPos>().pos-1].transform.position,heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);

			}
			DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
			go.GetComponent<EmbattleFormationPos>().item = null;
			// The uid is kept before muid is zeroed, because the totals below are reduced by that
			// hero's values.
			ulong uid = go.GetComponent<EmbattleFormationPos>().muid;
			go.GetComponent<EmbattleFormationPos>().muid = 0;
			go.GetComponent<EmbattleFormationPos>().mtid = 0;
			if(embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
			{
				efpOne[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				efpOne[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				// Mode one keeps its single hero at index 1 of key pos + 79, so slot pos 3 clears
				// key 82.
				currentEmbattlePos[(uint)(go.GetComponent<EmbattleFormationPos>().pos+79)][1] = 0;
			}else{
				efpMore[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				efpMore[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				currentEmbattlePos[(uint)embattleType][go.GetComponent<EmbattleFormationPos>().pos-1] = 0;
			}
			sum--;
			GameObject troopNumObj = TroopBtnS [(int)embattleTroop-1].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
			troopNumObj.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum,MaxSum);
			totalForce -= heroSortDic[uid].heroBase.MaxFight;
			totalSpeed -=heroSortDic[uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];;
			int fightTotal = (int)(totalForce - originalFight);
			int speedTotal = (int)(totalSpeed - originalSpeed);

			Component[] coms = gameObject.GetComponents(typeof(iTween));
			if(coms.Length != 0){
				iTween.StopByName (gameObject, "MoveMaxFightValue");
				iTween.StopByName (gameObject, "MoveMaxSpeedValue");
			}
			iTween.ValueTo (gameObject, iTween.Hash (
				"name", "MoveMaxFightValue",
				"from", 0,
				"to", fightTotal,
				"time", 0.5f, "oncomplete", "FightMoveOver","oncompleteparams", totalForce, "onupdate", "MoveMaxFightValue"));
			iTween.ValueTo (gameObject, iTween.Hash (
				"name", "MoveMaxSpeedValue",
				"from", 0,
				"to", speedTotal,
				"time", 0.5f, "oncomplete", "SpeedMoveOver","oncompleteparams", totalSpeed, "onupdate", "MoveMaxSpeedValue"));
		}
		#endregion
		if (go.GetComponent<UI_EmbattleHeroItem>() != null) {
			Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().uid);
			Game.GetAudioManager ().PlayUIAudio (1001);

			Debug.Log(string.Format("{0}>>>>>>>>>>>>>{1}", go.GetComponent<UI_EmbattleHeroItem>().pos, go.GetComponent<UI_EmbattleHeroItem>().uid));
			if(embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
			{
				SetMoveEmbattleOver(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].transform.position,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
				UILabel fight = onePar.GetComponentByLocalPath<UILabel>((HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)).ToString() +"/Fight/Fight");
				UILabel speed = onePar.GetComponentByLocalPath<UILabel>((HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)).ToString() +"/Speed/Speed");
				fight.text = string.Format("[b]{0}", 0);
				speed.text = string.Format("[b]{0}", 0);
				DestroyImmediate(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item);
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item = null;
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].muid = 0;
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].mtid = 0;
				efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].EffOne (oneTime);
				// The array entry is cleared after all the HeroPos calls above, because HeroPos
				// finds the slot by searching the array for the uid.
				currentEmbattlePos[(uint)(HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)+79)][1] = 0;
			}else{

				SetMoveEmbattleOver(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].transform.position,heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
				DestroyImmediate(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item);
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].item = null;
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].muid = 0;
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].mtid = 0;
				efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1].EffOne (oneTime);
				currentEmbattlePos[(uint)embattleType][HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid)-1] = 0;
			}
			sum--;
			totalForce -= heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
			totalSpeed -= heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
			int fightTotal = (int)(totalForce - originalFight);
			int speedTotal = (int)(totalSpeed - originalSpeed);

			Component[] coms = gameObject.GetComponents(typeof(iTween));
			if(coms.Length != 0){
				iTween.StopByName (gameObject, "MoveMaxFightValue");
				iTween.StopByName (gameObject, "MoveMaxSpeedValue");
			}
			iTween.ValueTo (gameObject, iTween.Hash (
				"name", "MoveMaxFightValue",
				"from", 0,
				"to", fightTotal,
				"time", 0.5f, "oncomplete", "FightMoveOver","oncompleteparams", totalForce, "onupdate", "MoveMaxFightValue"));
			iTween.ValueTo (gameObject, iTween.Hash (
				"name", "MoveMaxSpeedValue",
				"from", 0,
				"to", speedTotal,
				"time", 0.5f, "oncomplete", "SpeedMoveOver","oncompleteparams", totalSpeed, "onupdate", "MoveMaxSpeedValue"));
			GameObject troopNumObj = TroopBtnS [(int)embattleTroop-1].gameObject.GetComponentByLocalPath<Transform> ("Num").gameObject;
			troopNumObj.gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum,MaxSum);
			Game.GetAudioManager ().PlayUIAudio (1002);
		}
		// Unlike MSGUpBattle, this refreshes the existing list instead of calling SetHeroList, so
		// heroSortDic and topArenaHeroBaseList are not rebuilt.
		ShowNoIcon();
		wrap.RefreshList();
	}

	/// <summary>
	/// Returns the 1-based slot holding uid, or 0 when the uid is not placed. Mode one returns the
	/// troop key − 79, so key 81 gives 2; mode three searches only the selected troop and returns
	/// index + 1.
	/// </summary>
	int HeroPos(ulong uid){
		int slot = 0;
		switch(embattleFightType){
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one:
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				for (int i = 0; i < (kvp.Value).Length; i++) {
					if(kvp.Value[i] == uid)
					{
						slot = (int)kvp.Key -79;
					}
				}
			}
			break;
		case PeakednessArenaProxy.PeakednessLobby.PeakednessMode.three:
			ulong[] ul = currentEmbattlePos[(uint)embattleType];
			for (int i = 0; i < (ul).Length; i++) {
				if(ul[i] == uid)
				{
					slot =  i+1;
				}
			}
			break;
		}
		return slot;
	}

	/// <summary>
	/// 克隆派出英雄图标
	/// </summary>
	/// <param name="tid"></param>
	/// <returns></returns>
	private GameObject EmbattleHeroItem(int tid)
	{
		// Returns an active clone of the heroItem template; the caller parents it and sets its
		// icon.
		GameObject go = null;
		go = Instantiate(heroItem.gameObject) as GameObject;
		go.SetActive(true);
		return go;
	}

	private bool JudgeNoAllZero(ulong[] uids)
	{
		bool bl = false;
		for (int i = 0; i < uids.Length; i++) {
			if (uids [i] != 0) {
				bl = true;
			}
		}
		return bl;
	}
	private bool JudgeNoMainHero(ulong[] uids)
	{
		PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy (PlayerProxy.NAME);
		bool blTwo = false;
		for (int i = 0; i < uids.Length; i++) {
			if (uids [i] == proxy.mainRoleID) {
				blTwo = true;
			}
		}
		return blTwo;
	}	
	/// <summary>
	/// 根据武将ID判断是否可以派出
	/// </summary>
	/// <param name="uid"></param>
	/// <returns></returns>
	public bool embattleHeroCountMeet(int uid)
	{
		// Checks the hero's job against the PeakArenaFormat row for the mode: it finds the JoinJob
		// entry for that job and takes its count as the quota, and outside mode one it counts how
		// many entries of the selected troop resolve through DBStore.getHero to the same job. The
		// result is lodging < count.
		bool bl = false;
		noEmabttleBl = false;
		Hero hero = DBStore.instance.getHero (uid);
		PeakArenaFormat prop = DBStore.instance.getPeakArenaFormat((int)embattleFightType);
		int lodging = 0;
		int count = 0;
		for (int i = 0; i < prop.JoinJob.Count; i++) {
						
			// noEmabttleBl becomes true as soon as the job is listed, whatever the quota outcome;
			// if several entries match, the last one sets count.
			if (hero.Job == prop.JoinJob[i].id) {
				bl = true;
				noEmabttleBl = true;
				count = prop.JoinJob [i].count;
				if (embattleFightType != PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
					ulong[] ul = currentEmbattlePos [(uint)embattleType];
					for (int j = 0; j < ul.Length; j++) {
					
						// Each entry is passed to getHero cast to int, and entries for which
						// getHero returns null are not counted.
						if (DBStore.instance.getHero ((int)ul [j]) != null && DBStore.instance.getHero ((int)ul [j]).Job == prop.JoinJob [i].id) {
							lodging++;
						}
					}
				}
			
			}
		}
		// For example: an unlisted job gives count 0 and so false; mode one with quota 2 gives 0 <
		// 2, true; mode three with quota 2 and two heroes of that job already in the troop gives 2
		// < 2, false.
		if (lodging < count) {
			bl = true;
		} else {
			bl = false;
		}
		return bl;
	}

	//绿色图标交换伙伴
	private void SetMoveEmbattlePos(Vector3 oright,int i,RecruitHero info,EmbattleFormationPos efp){
		// Animates a copy of hero info from world position oright to slot efp: the slot's real
		// item is hidden, the copy moves for 0.3 s under movePar, and MoveOverItem then shows the
		// item and destroys the copy. The copy's pos is the 0-based slot index i, which
		// MoveOverItem uses directly as an array index.
		heroNum = i;
		itemInfo = info;
		GameObject go = this.EmbattleHeroItem ((int)info.SkinID);
		go.gameObject.SetActive (true);
		GameObject gs = null;
		Transform gsParent = go.GetComponent<Transform> ();
		gs = Game.GetResourceManager ().GetIconByKey (gs, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		gs.transform.parent = go.transform;
		gs.transform.localScale = Vector3.one;

		gs.GetComponent<UIIconManager> ().SetNewHeroLv (info.Level);
		gs.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite (info.EvolutionID);
		gs.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		gs.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid,info.GetHeroArms.GetLevel);
		gs.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		gs.GetComponent<BoxCollider> ().enabled = false;
		gs.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		go.GetComponent<UI_EmbattleHeroItem> ().pos = i;
		go.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		go.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		gs.transform.localPosition = new Vector3(0,4,0);
		go.transform.parent = movePar.transform;
		go.transform.localScale = Vector3.one;
		go.transform.position =  oright;
		// efp.item has to exist already, which is why callers build the slot item before calling
		// this.
		efp.item.gameObject.SetActive (false);
		Hashtable ha = new Hashtable ();
		// The target is the slot's world position converted into this component's local space and
		// applied as the copy's local position, since islocal is true.
		ha.Add ("position", transform.InverseTransformPoint(efp.transform.position));
		ha.Add ("time", 0.3f);
		ha.Add ("islocal", true);
		ha.Add ("oncomplete", "MoveOverItem");
		ha.Add ("oncompletetarget", this.gameObject);
		ha.Add ("oncompleteparams", go);
		iTween.MoveTo (go, ha);
		Debug.Log ("Oright>>>>"  + oright + "Pos>>>>>>>>>>" + efp.transform.localPosition);
	}
	//绿色图标交换伙伴
	private void SetMoveEmbattleOver(Vector3 oright, RecruitHero info){
		// Plays the removal animation: a copy of the hero starts at oright, fades every widget to
		// alpha 0 and shrinks to 0.8 over 0.3 s while moving to x = 0 at the same world height,
		// and MoveOverItemOver then destroys it.
		GameObject go = this.EmbattleHeroItem ((int)info.SkinID);
		go.gameObject.SetActive (true);
		GameObject gs = null;
		Transform gsParent = go.GetComponent<Transform> ();
		bool bl = false;
		gs = Game.GetResourceManager ().GetIconByKey (gs, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		gs.transform.parent = go.transform;
		gs.transform.localScale = Vector3.one;
		gs.GetComponent<UIIconManager> ().SetNewHeroLv (info.Level);
		gs.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite (info.EvolutionID);
		gs.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		gs.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid,info.GetHeroArms.GetLevel);
		gs.GetComponent<UIIconManager> ().SetPlayerIcon ((int)info.SkinID,CampProxy.mLastSelfRank);
		gs.GetComponent<BoxCollider> ().enabled = false;
		gs.GetComponent<UIIconManager> ().SetStar (info.Star, false);
		go.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		go.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		gs.transform.localPosition = new Vector3(0,4,0);
		go.transform.parent = movePar.transform;
		go.transform.localScale = Vector3.one;
		go.transform.position = oright;
		Transform[] gss = go.GetComponentsInChildren<Transform> ();
		for (int i = 0; i < gss.Length; i++) {
			if(gss[i].GetComponent<UIWidget>() != null){
				TweenAlpha.Begin(gss[i].gameObject, 0.3f, 0f);
			}
		}
		TweenScale.Begin (go, 0.3f, new Vector3(0.8f, 0.8f,0.8f));
		Hashtable ha = new Hashtable ();
		ha.Add ("position",transform.InverseTransformPoint(new Vector3(0,oright.y,0)));
		ha.Add ("time", 0.3f);
		ha.Add ("islocal", true);
		ha.Add ("oncomplete", "MoveOverItemOver");
		ha.Add ("oncompletetarget", this.gameObject);
		ha.Add ("oncompleteparams", go);
		iTween.MoveTo (go, ha);
	}
	//绿色图标交换伙伴
	private void MoveOverItemOver(GameObject go){
		// Completion target of the removal tween; it destroys the faded copy passed as the
		// oncomplete parameter.
		Debug.Log (">>>>>>>>>>>>>>" + go.name);
		Destroy (go);
	}
	/// <summary>
	/// Placeholder rule: below the cap, each slot without an item shows its noIcon; at the cap, the
	/// noIcon of every slot is hidden.
	/// </summary>
	private void ShowNoIcon(){
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
			if (sum < MaxSum) {
				for (int i = 0; i < efpOne.Length; i++) {
					if(efpOne[i].item == null){
						efpOne[i].noIcon.gameObject.SetActive(true);
					}
				}
			}else{
				for (int i = 0; i < efpOne.Length; i++) {
					efpOne[i].noIcon.gameObject.SetActive(false);
				}
			}
		} else {	
			if (sum < MaxSum) {
				for (int i = 0; i < efpMore.Length; i++) {
					if(efpMore[i].item == null){
						efpMore[i].noIcon.gameObject.SetActive(true);
					}
				}
			}else{
				for (int i = 0; i < efpMore.Length; i++) {
					efpMore[i].noIcon.gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Called by iTween when the fight tween ends, with totalForce as its parameter, so the next
	/// tween starts from the settled total; the value is converted to int.
	/// </summary>
	private void FightMoveOver(object value){
		originalFight = Convert.ToInt32 (value);
	}
	private void SpeedMoveOver(object value){
		originalSpeed = Convert.ToInt32 (value);
	}
	/// <summary>
	/// Completion target of SetMoveEmbattlePos: it re-shows the slot's item if that item still
	/// exists and destroys the flying copy.
	/// </summary>
	private void MoveOverItem(GameObject go){
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
			if(efpOne[go.GetComponent<UI_EmbattleHeroItem> ().pos].item != null)
				efpOne[go.GetComponent<UI_EmbattleHeroItem> ().pos].item.gameObject.SetActive(true);
		}else{
			if(efpMore[go.GetComponent<UI_EmbattleHeroItem> ().pos].item != null)
				efpMore[go.GetComponent<UI_EmbattleHeroItem> ().pos].item.gameObject.SetActive(true);
		}
		Destroy (go);
	}
	/// <summary>
	/// onupdate handler: the tween value runs from 0 to the delta, and the label shows
	/// originalFight plus that value, hiding its row while the sum is not above zero. In mode one
	/// the shared label is left untouched, because that mode's per-slot labels are written by
	/// SetOneEmbattlePosData.
	/// </summary>
	private void MoveMaxFightValue(float tweenValue){
		int addFight = (int)tweenValue;
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
		}else{
			moreFightLabel.text= string.Format("[b]{0}[-]", originalFight + addFight);
			moreFightLabel.parent.gameObject.SetActive(originalFight + addFight >0);

		}
	}

	private void MoveMaxSpeedValue(float tweenValue){
		int addSpeed = (int)tweenValue;
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
		}else{
			moreSpeedLabel.text = string.Format("[b]{0}[-]", originalSpeed + addSpeed);
			moreSpeedLabel.parent.gameObject.SetActive( originalSpeed + addSpeed>0);
		}
	}

	/// <summary>
	/// Styles tab 1 as selected or unselected by swapping its Sprite to the tap2 or tap1 image and
	/// switching the Num label between two colors; TroopBtn2 to TroopBtn5 do the same for tabs 2–5.
	/// </summary>
	private void TroopBtn1(bool bl){
		UISprite one = TroopBtnS [0].gameObject.GetComponentByLocalPath<UISprite> ("Sprite");
		UILabel two = TroopBtnS [0].gameObject.GetComponentByLocalPath<UILabel> ("Num");
		if (bl) {
			one.spriteName = "SG2_UI_Bfriend_tap2";
			two.color = new Color32 (255, 225, 113, 255);
		}else{
			one.spriteName = "SG2_UI_Bfriend_tap1";
			two.color = new Color32 (90, 62, 19, 255);
		}
		one.MakePixelPerfect ();
	}
	private void TroopBtn2(bool bl){
		UISprite one = TroopBtnS [1].gameObject.GetComponentByLocalPath<UISprite> ("Sprite");
		UILabel two = TroopBtnS [1].gameObject.GetComponentByLocalPath<UILabel> ("Num");
		if (bl) {
			one.spriteName = "SG2_UI_Bfriend_tap2";
			two.color = new Color32 (255, 225, 113, 255);
		}else{
			one.spriteName = "SG2_UI_Bfriend_tap1";
			two.color = new Color32 (90, 62, 19, 255);
		}
		one.MakePixelPerfect ();
	}
	private void TroopBtn3(bool bl){
		UISprite one = TroopBtnS [2].gameObject.GetComponentByLocalPath<UISprite> ("Sprite");
		UILabel two = TroopBtnS [2].gameObject.GetComponentByLocalPath<UILabel> ("Num");
		if (bl) {
			one.spriteName = "SG2_UI_Bfriend_tap2";
			two.color = new Color32 (255, 225, 113, 255);
		}else{
			one.spriteName = "SG2_UI_Bfriend_tap1";
			two.color = new Color32 (90, 62, 19, 255);
		}
		one.MakePixelPerfect ();
	}
	private void TroopBtn4(bool bl){
		UISprite one = TroopBtnS [3].gameObject.GetComponentByLocalPath<UISprite> ("Sprite");
		UILabel two = TroopBtnS [3].gameObject.GetComponentByLocalPath<UILabel> ("Num");
		if (bl) {
			one.spriteName = "SG2_UI_Bfriend_tap2";
			two.color = new Color32 (255, 225, 113, 255);
		}else{
			one.spriteName = "SG2_UI_Bfriend_tap1";
			two.color = new Color32 (90, 62, 19, 255);
		}
		one.MakePixelPerfect ();
	}
	private void TroopBtn5(bool bl){
		UISprite one = TroopBtnS [4].gameObject.GetComponentByLocalPath<UISprite> ("Sprite");
		UILabel two = TroopBtnS [4].gameObject.GetComponentByLocalPath<UILabel> ("Num");
		if (bl) {
			one.spriteName = "SG2_UI_Bfriend_tap2";
			two.color = new Color32 (255, 225, 113, 255);
		}else{
			one.spriteName = "SG2_UI_Bfriend_tap1";
			two.color = new Color32 (90, 62, 19, 255);
		}
		one.MakePixelPerfect ();
	}




	/// <summary>
	/// 检阵头像上阵调用
	/// </summary>
	/// <param name="uid"></param>
	public void MSGSelectItem(ulong uid)
	{
		// Public hook that hides the slot item of hero uid: in mode one it searches all troops and
		// picks the slot as key − 80, and in mode three it searches only the selected troop.
		// MSGCloseItem shows the item again.
		if(embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
		{
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				for (int i = 0; i < (kvp.Value).Length; i++) {
					if (kvp.Value[i] == uid)  {
						efpOne[kvp.Key-80].item.gameObject.SetActive(false);
					}
				}
			}
		}else{
			ulong[] ul = currentEmbattlePos[(uint)embattleType];
			for (int i = 0; i < (ul).Length; i++) {
				if (uid == ul[i])  {
					efpMore[i].item.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// 阵型拖动 阵型上阵调用
	/// </summary>
	public void SetHeroEnterCamp(ulong fid,int fpos,int ftid,ulong tid,int tpos,int ttid)
	{
		// Public hook for a finished drag between 1-based slots fpos and tpos: fid is the hero
		// dragged from fpos and tid is the hero already at tpos, or 0. Both slots flash,
		// RefreshEmbattleHero moves or swaps the heroes, and the placeholders and list are
		// rebuilt.
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
			if(tid != 0){efpOne[fpos-1].EffOne(oneTime);}
			efpOne[tpos-1].EffOne(oneTime);
		}else{
			if(tid != 0){efpMore[fpos-1].EffOne(oneTime);}
			efpMore[tpos-1].EffOne(oneTime);
		}
		// sum and the totals are left alone, since moving or swapping heroes between slots changes
		// no membership.
		RefreshEmbattleHero(fid,fpos,ftid,tid,tpos,ttid);
		ShowNoIcon();
		SetHeroList ();
	}

	/// <summary>
	/// For example, if fpos 2 holds A and tpos 5 holds B, both items are destroyed, A is drawn in
	/// slot 5 and B in slot 2, and the arrays follow. With tid 0, slot 2 is cleared and its ids are
	/// reset.
	/// </summary>
	private void RefreshEmbattleHero(ulong fid,int fpos,int ftid,ulong tid,int tpos,int ttid){
		if (embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one) {
			if(efpOne[fpos-1].item != null){
				DestroyImmediate(efpOne[fpos-1].item);
				efpOne[fpos-1].item = null;
			}
			if(efpOne[tpos-1].item != null){
				DestroyImmediate(efpOne[tpos-1].item);
				efpOne[tpos-1].item = null;
			}
			if(fid != 0){
				SetOneEmbattlePosData(tpos-1,heroSortDic[fid].heroBase);
				// Mode one stores the hero at index 1 of key pos + 79, so tpos 4 writes key 83.
				currentEmbattlePos[(uint)(tpos+79)][1] = fid;
			}
			if(tid != 0){
				SetOneEmbattlePosData(fpos-1,heroSortDic[tid].heroBase);
				currentEmbattlePos[(uint)(fpos+79)][1] = tid;
			}else{
				efpOne[fpos-1].mtid = 0;
				efpOne[fpos-1].muid = 0;
				efpOne[fpos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				efpOne[fpos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				currentEmbattlePos[(uint)(fpos+79)][1] = 0;
			}
		}else{
			if(efpMore[fpos-1].item != null){
				DestroyImmediate(efpMore[fpos-1].item);
				efpMore[fpos-1].item = null;
			}
			if(efpMore[tpos-1].item != null){
				DestroyImmediate(efpMore[tpos-1].item);
				efpMore[tpos-1].item = null;
			}
			if(fid != 0){
			SetMoreEmbattlePosData(tpos-1,heroSortDic[fid].heroBase);
			currentEmbattlePos[(uint)embattleType][tpos-1] = fid;
			}
			if(tid != 0){
			SetMoreEmbattlePosData(fpos-1,heroSortDic[tid].heroBase);
			currentEmbattlePos[(uint)embattleType][fpos-1] = tid;
			}else{
				efpMore[fpos-1].mtid = 0;
				efpMore[fpos-1].muid = 0;
				efpMore[fpos-1].GetComponent<PeakednessMainItemMove>().tid = 0;
				efpMore[fpos-1].GetComponent<PeakednessMainItemMove>().uid = 0;
				currentEmbattlePos[(uint)embattleType][fpos-1] = 0;

			}
		}
		Game.GetAudioManager ().PlayUIAudio (1001);
	}

	/// <summary>
	/// 检阵关闭物品
	/// </summary>
	/// <param name="uid"></param>
	public void MSGCloseItem(ulong uid)
	{
		// Counterpart of MSGSelectItem: shows the slot item of hero uid again, searching the same
		// troops the same way.
		if(embattleFightType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
		{
			foreach (KeyValuePair<uint, ulong[]> kvp in currentEmbattlePos) {
				for (int i = 0; i < (kvp.Value).Length; i++) {
					if (kvp.Value[i] == uid)  {
						efpOne[kvp.Key-80].item.gameObject.SetActive(true);
					}
				}
			}
		}else{
			ulong[] ul = currentEmbattlePos[(uint)embattleType];
			for (int i = 0; i < (ul).Length; i++) {
				
				if (uid == ul[i])  {
					efpMore[i].item.gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Closes the window without sending anything, so unsaved edits to currentEmbattlePos are not
	/// sent.
	/// </summary>
	private void MSGClose(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700007);
		Game.GetUIManager().CloseWnd(PeakednessEmbattleWnd.NAME, false);
	}

	/// <summary>
	/// Tab click: the button's name is parsed as its troop number, so a button named 4 opens troop
	/// four; clicking the tab already shown does nothing, and a name that does not parse gives 0.
	/// </summary>
	private void MSGTroop(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700039);
		int num = 0;

		int.TryParse (go.name, out num);
		if (num != (int)embattleTroop) {
			SetTroop ((EmbattleTroops)num);
		}

	}

	private void MSGFightType(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700038);
		int num = 0;
		
		int.TryParse (go.name, out num);
	}

	/// <summary>
	/// Moves to the next troop only when the current troop has at least one hero; SetTroop shows
	/// the next button only for troops one to four.
	/// </summary>
	private void MSGNext(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700039);
		ulong[] ul = currentEmbattlePos [(uint)embattleType];
		if(!IsEmbattleNull(ul)){
			SetTroop ((EmbattleTroops)((int)embattleTroop + 1));
		}
		else{
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDC0d"));
		}
	}
	
	private void MSGSave(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700039);
		SaveEmbattle();
	}

	/// <summary>
	/// Sends every troop, empty ones included, in ascending key order to
	/// PeakednessArenaProxy.SendSingUp together with the mode, then closes the window. Each uid is
	/// narrowed to uint to fit EmbattleHeros.
	/// </summary>
	private void SaveEmbattle(){
		List<TopArenaType> listType = new List<TopArenaType> ();
		TopArenaType type = new TopArenaType();
		type.byFightType = 3;
		List<EmbattleHeros> emList = new List<EmbattleHeros> ();
		List<uint> intList = new List<uint> (currentEmbattlePos.Keys);
		intList.Sort (EmbattleSort);
		if (intList.Count > 0) {
			for (int i = 0; i < intList.Count; i++) {
				EmbattleHeros emInfo = new EmbattleHeros ();
				emInfo.id1 = (uint)currentEmbattlePos[intList[i]][0];
				emInfo.id2 = (uint)currentEmbattlePos[intList[i]][1];
				emInfo.id3 = (uint)currentEmbattlePos[intList[i]][2];
				emInfo.id4 = (uint)currentEmbattlePos[intList[i]][3];
				emInfo.id5 = (uint)currentEmbattlePos[intList[i]][4];
				emInfo.id6 = (uint)currentEmbattlePos[intList[i]][5];
				emList.Add (emInfo);
			}
		}
		if(emList.Count != 0)
		{
			PeakednessArenaProxy.SendSingUp (emList, 0, (uint)embattleFightType);
		}
		Game.GetUIManager().CloseWnd(PeakednessEmbattleWnd.NAME, false);
	}
	/// <summary>
	/// Sorts ascending by unsigned subtraction cast to int: 85 − 86 wraps to 4294967295, which
	/// casts to −1, so 85 sorts first; this ordering holds while keys differ by less than 2^31.
	/// </summary>
	private int EmbattleSort(uint x,uint y){
		return (int)(x - y);
	}
	/// <summary>
	/// 判断阵型是否为空
	/// </summary>
	/// <param name="camp"></param>
	/// <returns></returns>
	private bool IsEmbattleNull(ulong[] camp){
		// Returns true when every entry is 0, which includes an empty array; MSGNext uses it to
		// block advancing from an empty troop.
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		bool bl = true;
		
		for (int i = 0; i < camp.Length; i++) {
			if (camp [i] != 0) {
				bl = false;
				break;
			}
		}
		
		return bl;
	}
	private bool IsSixEmbattleNull(ulong[] camp){
		PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		bool bl = true;

		for (int i = 0; i < camp.Length; i++) {
			if (camp [i] != 0) {
				bl = false;
				break;
			}
		}

		return bl;
	}

	private void MSGSkill(GameObject go)
	{

	}

}
