/*
 * Drives a tower-challenge formation window: TowerEmbattleData loads the player's heroes, marks
 * some heroes as resting (unavailable), restores a saved or default lineup into the six-slot
 * embattleTid array and fills a paged hero list through PUIWrapContent. Clicking a list card or a
 * formation slot moves a hero on or off the formation, with slot choice driven by the hero's job
 * and per-job limits read from restriction table 31. embattleTid, sum and totalForce form the
 * shared state that every handler keeps in step with the efp slot objects, and each change ends
 * with ShowNoIcon and wrap.RefreshList to redraw. The combat button sends the six slot uids to the
 * battle scene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
public class TowerEmbattleWndComponent : MonoBehaviour {
	/// <summary>
	/// Template card that EmbattleHeroItem clones for slot cards and for the temporary cards that
	/// fly between the list and the slots.
	/// </summary>
	public UI_EmbattleHeroItem heroItem;
	public GameObject close;
	/// <summary>
	/// Parent for the temporary flying cards, so they are drawn outside the slots while tweening.
	/// </summary>
	public GameObject movePar;
	/// <summary>
	/// Paged list of hero cards; each wrap row shows EachTypeNum heroes and is filled by
	/// InitHeroItemDataMain.
	/// </summary>
	public PUIWrapContent wrap;
	public int num;
	protected int EachTypeNum;                                     
	protected int EachTypeSpacing;     
	/// <summary>
	/// The six formation slots; index i here matches embattleTid[i], while each slot's own pos
	/// field is 1-based.
	/// </summary>
	public EmbattleFormationPos[] efp;
	List<RecruitHero> heroSortList = new List<RecruitHero>();
	/// <summary>
	/// Number of nonzero entries in embattleTid, checked against MaxSum before a hero may be added.
	/// </summary>
	int sum;
	/// <summary>
	/// Sum of MaxFight over the heroes now placed; this is the value shown in the fight label.
	/// </summary>
	float totalForce;
	/// <summary>
	/// Hero limit for the current tower, replaced by tower.AvailableHeroNum when data is loaded.
	/// </summary>
	int MaxSum = 6;
	int skill;
	Tower tower;
	HeroProxy heroProxy;  
	/// <summary>
	/// Fight value the label shows when no tween is running; the count-up tweens start from it and
	/// FightMoveOver updates it afterwards.
	/// </summary>
	int originalFight;
	public GameObject combatBtn;
	public UILabel fight;
	public UILabel tipsLb;
	/// <summary>
	/// Hero uid per slot, 0 meaning empty; always six entries, whatever MaxSum is.
	/// </summary>
	ulong[] embattleTid = new ulong[6];
	/// <summary>
	/// Duration passed to each slot's EffOne highlight.
	/// </summary>
	float oneTime = 1f;
	float twoTime = 2f;
	uint monsterNum;
	/// <summary>
	/// Ids of heroes shown as resting; they cannot be placed and are dropped from restored lineups.
	/// </summary>
	List<int> overdueTid = new List<int>();
	// Use this for initialization
	void Start () {
		// Button handlers are bound once here; all other click handlers are assigned per card as
		// cards are drawn.
		UIEventListener.Get(close).onClick = MSGClose;
		UIEventListener.Get(combatBtn).onClick = MSGCombat;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Entry point that sets up the window for one tower. Later steps read overdueTid, tower and
	/// heroProxy, so the assignments above each call must stay in this order.
	/// </summary>
	public void TowerEmbattleData(uint fightsSetId,uint monsterNum){
		// A fresh list each time, so resting heroes from an earlier tower do not carry over.
		overdueTid = new List<int>();
		this.monsterNum = monsterNum;
		GetStarProxy getstarProxy = Facade.Instance.RetrieveProxy (GetStarProxy.NAME) as GetStarProxy;
		// A hero from GetStarProxy's list counts as resting when its DB record has a job other
		// than 0.
		for (int i = 0; i < getstarProxy.mGetStarBaseInfo.vecHeros.Count; i++) {
			if(DBStore.instance.getHero((int)getstarProxy.mGetStarBaseInfo.vecHeros[i].unHeroID).Job!=0){
				overdueTid.Add((int)getstarProxy.mGetStarBaseInfo.vecHeros[i].unHeroID);	
			}
		}
		tower = DBStore.instance.getTower ((int)fightsSetId);
		heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;   
		heroSortList = new List<RecruitHero> (heroProxy.HeroDataDic.Values);
		// First groups resting heroes after the others, then sorts again by the shared hero order.
		heroSortList.Sort (SortHeroOverdue);
		heroSortList.Sort (CommonDefine.SortHeroList);
		MaxSum=tower.AvailableHeroNum;
		// Fills embattleTid before the slots and the list are drawn, because both read it.
		SetEmbattleHero ();
		SetEmbattleHeroIcon (embattleTid);
		ShowHeroIcon (heroSortList);
		tipsLb.text=Game.GetLanguageByKey (tower.TeamLimitDesLanguage);
	}

	/// <summary>
	/// Sets the wrap page count to ceil(hero count / heroes per row) and binds the row callback.
	/// </summary>
	void ShowHeroIcon (List<RecruitHero> hero)
	{
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		
		num = hero.Count;
		// Example with 4 per row: 12 heroes give 3 rows; 13 heroes give (13 + 3) / 4 = 4 rows. 0
		// heroes give 0.
		if (num % EachTypeNum == 0) {
			wrap.maxNum = num / EachTypeNum;
		} else {
			wrap.maxNum =  (num +( EachTypeNum - (num % EachTypeNum)))/ EachTypeNum;
		}
		
		if (num <= EachTypeNum && num > 0) {
			wrap.maxNum = 1;
		}
		wrap.first = 0;
		wrap.updateItemCallback = InitHeroItemDataMain;
		wrap.Reset (false);

		// With four rows or fewer the list is not scrolled, so dragging it is turned off.
		if (wrap.maxNum <= 4) {
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		} else {
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}

	/// <summary>
	/// Fills one wrap row. The row's "Item" child shows the first hero, and siblings named Item0,
	/// Item1 and so on show the next heroes. Missing siblings are cloned from the main item.
	/// </summary>
	void InitHeroItemDataMain (GameObject item,int index)
	{
		// Only EachTypeNum - 1 flags are kept, because the main "Item" child is the row's first
		// cell.
		List<bool> boolList = new List<bool> ();
		for (int i = 0; i < EachTypeNum-1; i++) {
			boolList.Add (false);
		}
		
		GameObject mainItemSupport = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Item").gameObject;
		
		List<GameObject> childForWrap = new List<GameObject> ();
		
		Transform parentTran = mainItemSupport.transform.parent;
		for (int i = 0; i < parentTran.childCount; i++) {
			GameObject child = parentTran.GetChild (i).gameObject;
			// Marks each sibling cell already present by name, so cells are reused on later
			// refreshes rather than cloned again.
			for (int j = 0; j < EachTypeNum; j++) {
				if (child.name.Contains ("Item" + j)) {
					boolList [j] = true;
					childForWrap.Add (child);
				}
			}
		}
		
		for (int i = 0; i < boolList.Count; i++) {
			
			if (boolList [i] == false) {
				GameObject itemChild = (GameObject)Instantiate (mainItemSupport);
				itemChild.transform.parent = mainItemSupport.transform.parent;
				// Clones sit to the right of the main item, EachTypeSpacing apart; clone i goes at
				// (i + 1) * spacing.
				itemChild.transform.localPosition = new Vector3 (mainItemSupport.transform.localPosition.x + (i + 1) * EachTypeSpacing, mainItemSupport.transform.localPosition.y, mainItemSupport.transform.localPosition.z);
				itemChild.transform.localScale = Vector3.one;
				itemChild.name = "Item" + i;
				boolList [i] = true;
				childForWrap.Add (itemChild);
			}
		}
		// Converts the row index to the list index of its first hero. Example with 4 per row: row
		// 2 gives index 8, and cells 0, 1 and 2 show heroes 9, 10 and 11.
		index *= EachTypeNum;
		InitHeroItemData (mainItemSupport, index);
		for (int i = 0; i < childForWrap.Count; i++) {
			// Cells past the end of heroSortList are hidden, so a short last row shows only the
			// heroes left.
			if (index + i+1 >= num) {
				childForWrap [i].SetActive (false);
			} else {
				childForWrap [i].SetActive (true);
				InitHeroItemData (childForWrap [i], index + i+1);
			}
		}
	}

	/// <summary>
	/// Draws one list card for heroSortList[index] and sets its click behavior from the hero's
	/// state: placed, resting or free.
	/// </summary>
	void InitHeroItemData (GameObject item,int index)
	{
		item.GetComponent<UILabel>().text=index.ToString();
		bool foundBtn = false;
		GameObject icon = null;
		Transform shopPackTran = item.transform;
		RecruitHero info = new RecruitHero ();
		info=heroSortList[index];
		// Reuses an icon child named "BtnIcon" if the card already has one. If not, null is passed
		// so GetIconByKey supplies the icon.
		for (int j = 0; j < shopPackTran.childCount; j++) {
			GameObject iconType = shopPackTran.GetChild (j).gameObject;
			if (iconType.name.Contains ("BtnIcon")) {
				icon=Game.GetResourceManager().GetIconByKey(iconType,(int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				foundBtn=true;
			}
		}
		if(!foundBtn){
			icon = Game.GetResourceManager().GetIconByKey(icon,(int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		GameObject rest= PublicFunction.GetComponentByLocalPath<Transform>(item,"Rest").gameObject;
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
		icon.transform.parent=item.transform;
		icon.transform.localPosition=new Vector3(0,0,0);
		icon.transform.localScale=Vector3.one;
		icon.name="BtnIcon";
		icon.GetComponent<BoxCollider>().enabled=false;
		icon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		icon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
		icon.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]",Game.GetLanguageByKey(info.NAMEID)));
		icon.GetComponent<UIIconManager>().ActiveIconName(true);
		// The rest marker is hidden by default and shown again below only for resting heroes.
		rest.SetActive(false);
		EmbattleProxy EProxy = Facade.Instance.RetrieveProxy (EmbattleProxy.NAME) as EmbattleProxy;
		// Placed hero: clicking the card removes it, and the card records which slot holds it
		// (0-based) so MSGUnBattle can find the slot.
		if (System.Array.IndexOf (embattleTid, info.Uid) != -1) {
			UIEventListener.Get(item).onClick = MSGUnBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(true);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			for(int i=0;i<embattleTid.Length;i++){
				if(embattleTid[i]==info.Uid){
					item.GetComponent<UI_EmbattleHeroItem>().pos=i;
				}
			}
		} else {
			if(overdueTid.Contains((int)info.Uid)){
				rest.SetActive(true);
				// Resting heroes get no click handler, so the card cannot be selected.
				UIEventListener.Get (item).onClick =null;
				icon.GetComponent<UIIconManager>().EmbattleCover(true);
				icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			}else{
				UIEventListener.Get(item).onClick = MSGUpBattle;
				icon.GetComponent<UIIconManager>().EmbattleCover(false);
				icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			}
		}
		// The uid and HeroID stored here are what MSGUpBattle reads when the card is clicked.
		item.GetComponent<UI_EmbattleHeroItem>().uid=info.Uid;
		item.GetComponent<UI_EmbattleHeroItem>().tid=info.HeroDB.HeroID;
	}

	/// <summary>
	/// Draws every slot from the given uid array, counts the placed heroes into sum and adds each
	/// placed hero's MaxFight onto totalForce.
	/// </summary>
	void SetEmbattleHeroIcon (ulong[] embattleTid)
	{
		sum=0;
		for (int i = 0; i < embattleTid.Length; i++) {
			// Links each slot's TowerEmbattleItemMove back to this window, so drags can report
			// swaps through SetHeroEnterCamp.
			efp[i].GetComponent<TowerEmbattleItemMove>().ebsWCom=this;
			UIEventListener.Get(efp[i].gameObject).onClick=MSGUnBattle;
			if(embattleTid[i]!=0){
				sum+=1;
				SetEmbattlePosData(i,heroProxy.GetRecruitHero(embattleTid[i]));
				totalForce+=heroProxy.GetRecruitHero(embattleTid[i]).MaxFight;
			}
		}
		fight.text=string.Format("[b]{0}[-]",totalForce);
		ShowNoIcon ();
	}

	/// <summary>
	/// Picks the starting lineup. A lineup saved in PlayerPrefs under this monster count, hero
	/// limit and user id comes first. Failing that, and only when six heroes are allowed, the main
	/// formation is copied with resting heroes left out.
	/// </summary>
	void SetEmbattleHero(){
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		// The three parts are joined with no separator. Example: monsterNum 3, limit 6, user 123
		// give the key "36123".
		string embattleKey=string.Format("{0}{1}{2}", monsterNum,tower.AvailableHeroNum,playerProxy.playerBaseInfo.userID);
		string embattleValue=PlayerPrefs.GetString (embattleKey);
		if (embattleValue != string.Empty) {
			embattleTid=CEmbattlePos(embattleValue);
		}else if(tower.AvailableHeroNum==6){
			for (int i = 0; i < heroProxy.EmbattleHero.Count; i++) {
				if(!overdueTid.Contains((int)heroProxy.EmbattleHero[i].Uid)){
					// MainEmbattlePos is 1-based, so position 1 fills embattleTid[0].
					embattleTid[heroProxy.EmbattleHero[i].MainEmbattlePos-1]=heroProxy.EmbattleHero[i].Uid;
				}
				else{
					embattleTid[heroProxy.EmbattleHero[i].MainEmbattlePos-1]=0;
				}
			}
		}
	 
	}
	/// <summary>
	/// Comparer that puts resting heroes after the others and treats two heroes in the same group
	/// as equal.
	/// </summary>
	private int SortHeroOverdue(RecruitHero a,RecruitHero b)
	{
		if(overdueTid.Contains((int)a.Uid)&&overdueTid.Contains((int)b.Uid)){
			return 0;
		}
		if(!overdueTid.Contains((int)a.Uid)&&!overdueTid.Contains((int)b.Uid)){
			return 0;
		}
		if(overdueTid.Contains((int)a.Uid)){
			return 1;
		}
		return -1;
	}
	/// <summary>
	/// Parses a comma-separated uid list into six slots by position. Entries that are resting or
	/// not owned stay 0, so slot numbers do not shift.
	/// </summary>
	ulong[] CEmbattlePos(string embattleValue){
		ulong[] tidEmbattle=new ulong[6];
		bool overtidBool=false;
		if(embattleValue!=string.Empty){
			string[] array=embattleValue.Split(',');
			for (int i = 0; i < array.Length; i++) {
				if(!overdueTid.Contains(int.Parse(array[i]))&&heroProxy.HeroDataDic.ContainsKey(ulong.Parse(array[i])))
				{
					tidEmbattle[i]=ulong.Parse(array[i]);
				}
			}
		}
		return tidEmbattle;
	}

	/// <summary>
	/// Builds the slot card for slot index i (0-based) and records the hero's uid on the slot and
	/// on its drag component.
	/// </summary>
	void SetEmbattlePosData(int i,RecruitHero info)
	{
		efp[i].mtid = (int)info.Uid;
		efp[i].muid = info.Uid;
		// Any existing card is destroyed at once, so a slot never holds two cards.
		if (efp[i].item != null) {
			DestroyImmediate(efp[i].item);
		}
		GameObject sp = EmbattleHeroItem ((int)info.SkinID);
		sp.gameObject.SetActive(true);
		// The clone loses its collider and drag-scroll, so clicks and drags go to the slot object,
		// not the card.
		Destroy (sp.GetComponent<BoxCollider>());
		Destroy (sp.GetComponent<UIDragScrollView>());
		GameObject iconSprite = null;
		Transform iconTransform = sp.GetComponent<Transform> ();
		bool foundBtn = false;
		for (int iconIndex = 0; iconIndex < iconTransform.childCount; iconIndex++) {
			
			GameObject ite = iconTransform.GetChild (iconIndex).gameObject;
			// Reuses a child whose name contains "Btn" as the icon target, else passes null to get
			// a new icon, as in InitHeroItemData.
			if (ite.name.Contains ("Btn")) {
				iconSprite = Game.GetResourceManager().GetIconByKey(ite,(int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
				foundBtn=true;
			}
		}
		if(!foundBtn){
			iconSprite = Game.GetResourceManager().GetIconByKey(iconSprite,(int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		}
		iconSprite.name = "Btn";
		iconSprite.transform.parent = sp.transform;
		iconSprite.transform.localScale = Vector3.one;
		iconSprite.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		iconSprite.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		iconSprite.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		iconSprite.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		iconSprite.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
		iconSprite.GetComponent<BoxCollider>().enabled = false;
		iconSprite.GetComponent<UIIconManager>().SetStar(info.Star, false);
		
		sp.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		sp.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		iconSprite.transform.localPosition = new Vector3 (0, 4, 0);       
		sp.GetComponent<UI_EmbattleHeroItem> ().name.gameObject.SetActive (false);
		
		efp [i].GetComponent<TowerEmbattleItemMove>().uid = info.Uid;
		efp [i].GetComponent<TowerEmbattleItemMove>().tid =(int)info.Uid;
		// The drag component takes the slot's 1-based pos, which is the form SetHeroEnterCamp
		// expects.
		efp [i].GetComponent<TowerEmbattleItemMove>().pos = efp [i].pos;
		sp.transform.parent = efp [i].transform;
		sp.transform.localScale = Vector3.one;
		sp.transform.localPosition = Vector3.zero;
		efp [i].item = sp;
	}
	/// <summary>
	/// Returns an active clone of heroItem; the id argument does not affect the result.
	/// </summary>
	private GameObject EmbattleHeroItem(int tid)
	{
		GameObject nullObj = null;
		nullObj = Instantiate (heroItem.gameObject) as GameObject;
		nullObj.SetActive (true);
		return nullObj;
	}

	/// <summary>
	/// Removes a hero from the formation. The click comes either from a slot, with an
	/// EmbattleFormationPos whose 1-based pos needs -1, or from a list card, whose stored pos is
	/// used as the efp index with no offset.
	/// </summary>
	void MSGUnBattle(GameObject go)
	{
		int originalIconType = 0;
		// An empty slot (muid 0) does nothing apart from the redraw at the end.
		if (go.GetComponent<EmbattleFormationPos> () != null && go.GetComponent<EmbattleFormationPos> ().muid!= 0) {
			Game.GetAudioManager().PlayUIAudio(700014, 0);
			// The fly-out copy starts at the slot's position before the slot card is destroyed.
			SetMoveEmbattleOver (efp [go.GetComponent<EmbattleFormationPos> ().pos - 1].transform.position, heroProxy.GetRecruitHero (go.GetComponent<EmbattleFormationPos> ().muid));
			DestroyImmediate (go.GetComponent<EmbattleFormationPos> ().item);
			go.GetComponent<EmbattleFormationPos> ().item = null;
			ulong uid=	go.GetComponent<EmbattleFormationPos> ().muid;
			go.GetComponent<EmbattleFormationPos> ().muid = 0;
			go.GetComponent<EmbattleFormationPos> ().mtid= 0;
			efp [go.GetComponent<EmbattleFormationPos> ().pos - 1].GetComponent<TowerEmbattleItemMove>().uid = 0;
			efp [go.GetComponent<EmbattleFormationPos> ().pos - 1].GetComponent<TowerEmbattleItemMove>().tid= 0;
			sum-=1;
			totalForce-=heroProxy.GetRecruitHero (uid).MaxFight;
			// The tween amount is the change from the shown value. Example: the label shows 1000
			// and a hero of 300 leaves, so totalForce is 700 and the label counts from 1000 by 0
			// to -300.
			originalIconType=(int)(totalForce-originalFight);
			Component[] com = gameObject.GetComponents(typeof(iTween));
			if (com.Length != 0) {
				// A named tween still running is stopped first, so two tweens do not both write
				// the label.
				iTween.StopByName(gameObject,"MoveMaxFightValue");
			}
			// MoveMaxFightValue draws each step, and FightMoveOver then stores the final
			// totalForce as the new base.
			iTween.ValueTo(gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",originalIconType,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
			embattleTid[go.GetComponent<EmbattleFormationPos> ().pos-1]=0;
			fight.text=string.Format("[b]{0}[-]",totalForce);
		}
		// Card-side removal: the same bookkeeping, with the position taken from the card.
		if (go.GetComponent<UI_EmbattleHeroItem> () != null) {
			Debug.Log(go.GetComponent<UI_EmbattleHeroItem> ().uid);
			Game.GetAudioManager().PlayUIAudio(1001, 0);
			Debug.Log(string.Format("{0}>>>>>>>>>>>>>{1}",go.GetComponent<UI_EmbattleHeroItem> ().pos,go.GetComponent<UI_EmbattleHeroItem> ().uid));
			SetMoveEmbattleOver (efp [go.GetComponent<UI_EmbattleHeroItem> ().pos].transform.position, heroProxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
			DestroyImmediate (efp [go.GetComponent<UI_EmbattleHeroItem> ().pos].item);
			efp [go.GetComponent<UI_EmbattleHeroItem> ().pos].item = null;
			efp [go.GetComponent<UI_EmbattleHeroItem> ().pos].muid= 0;
			efp [go.GetComponent<UI_EmbattleHeroItem> ().pos].mtid = 0;
			efp [go.GetComponent<UI_EmbattleHeroItem> ().pos].EffOne(oneTime);
			sum-=1;
			totalForce-=heroProxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxFight;
			embattleTid[go.GetComponent<UI_EmbattleHeroItem> ().pos]=0;
			fight.text=string.Format("[b]{0}[-]",totalForce);
			originalIconType=(int)(totalForce-originalFight);
			Component[] com = gameObject.GetComponents(typeof(iTween));
			if (com.Length != 0) {
				iTween.StopByName(gameObject,"MoveMaxFightValue");
			}
			iTween.ValueTo(gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",originalIconType,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
		}
		ShowNoIcon ();
		// Redraws the list so the card's cover and click handler reflect the change.
		wrap.RefreshList ();
	}


	/// <summary>
	/// Adds the clicked list hero to the first free slot allowed for its job, unless the hero limit
	/// or the job's count limit has been reached.
	/// </summary>
	void MSGUpBattle(GameObject go)
	{
		int originalIconType = 0;
		// At the limit, the click plays a different sound and shows a tip instead of placing the
		// hero.
		if (sum >= MaxSum) {
			Game.GetAudioManager().PlayUIAudio(1002, 0);
			sum=MaxSum;
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TowerTitle00021"));
			return;
		} else {
			Game.GetAudioManager().PlayUIAudio(700013, 0);
			Hero hero1 = DBStore.instance.getHero (go.GetComponent<UI_EmbattleHeroItem> ().tid);
			HeroProxy heroProxyLocal=Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
 			// Per-job limit from restriction table 31; when it fails, a tip names the limit and
 			// nothing is placed.
 			if(  embattleHeroCountMeet(hero1.HeroID)){
			switch (hero1.Job) {
				case 1:
				case 2:
				// Jobs 1 and 2 take the first empty slot from slot 0 onward.
				for (int i = 0; i < 6; i++) {
					if (embattleTid [i] == 0) {
								// SetEmbattlePosData must run before SetMoveEmbattlePos, because
								// the latter hides the slot card made here until its fly-in
								// finishes.
								SetEmbattlePosData (i, heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
								SetMoveEmbattlePos (go.transform.position, i, heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
								sum += 1;
								totalForce+=heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxFight;
								originalIconType=(int)(totalForce-originalFight);
								Component[] com = gameObject.GetComponents(typeof(iTween));
								if (com.Length != 0) {
									iTween.StopByName(gameObject,"MoveMaxFightValue");
								}
								iTween.ValueTo(gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",originalIconType,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
								embattleTid[i]=go.GetComponent<UI_EmbattleHeroItem> ().uid;
								efp[i].EffOne(oneTime);
								// The card stores pos as slot index + 1 here.
								go.GetComponent<UI_EmbattleHeroItem> ().pos = i + 1;
								fight.text=string.Format("[b]{0}[-]",totalForce);
						break;
					}
				}
				break;
				case 3:
				case 4:
				case 5:
				bool boolTalent = false;
				// Jobs 3 to 5 try slots 3 to 5 first and fall back to slots 0 to 2 only when those
				// are all full.
				for (int i = 3; i < 6; i++) {
					if (embattleTid [i] == 0) {
						boolTalent = true;
								SetEmbattlePosData (i, heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
								SetMoveEmbattlePos (go.transform.position, i, heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
								sum += 1;
								totalForce+=heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxFight;
								originalIconType=(int)(totalForce-originalFight);
								Component[] com = gameObject.GetComponents(typeof(iTween));
								if (com.Length != 0) {
									iTween.StopByName(gameObject,"MoveMaxFightValue");
								}
								iTween.ValueTo(gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",originalIconType,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
								embattleTid[i]=go.GetComponent<UI_EmbattleHeroItem> ().uid;
								go.GetComponent<UI_EmbattleHeroItem> ().pos = i + 1;
								efp[i].EffOne(oneTime);
								fight.text=string.Format("[b]{0}[-]",totalForce);
						break;
					}
				}
				if (!boolTalent) {
					for (int i = 0; i < 3; i++) {
						if (embattleTid [i] == 0) {
							
									SetEmbattlePosData (i, heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
									SetMoveEmbattlePos (go.transform.position, i, heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid));
									sum += 1;
									totalForce+=heroProxyLocal.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem> ().uid).MaxFight;
									originalIconType=(int)(totalForce-originalFight);
									Component[] com = gameObject.GetComponents(typeof(iTween));
									if (com.Length != 0) {
										iTween.StopByName(gameObject,"MoveMaxFightValue");
									}
									iTween.ValueTo(gameObject,iTween.Hash("name","MoveMaxFightValue","from",0,"to",originalIconType,"time",0.5,"onupdate","MoveMaxFightValue","oncomplete","FightMoveOver","oncompleteparams",totalForce));
									efp[i].EffOne(oneTime);
									go.GetComponent<UI_EmbattleHeroItem> ().pos = i + 1;
									embattleTid[i]=go.GetComponent<UI_EmbattleHeroItem> ().uid;
									fight.text=string.Format("[b]{0}[-]",totalForce);
							break;
						}
					}
				}
				break;
			}
			// Placed or not, the card's next click now goes to MSGUnBattle.
			UIEventListener.Get(go).onClick = MSGUnBattle;
 			}else{
			ShowEmbattleCountTips(hero1.HeroID);
			return;
			}
		}
		ShowNoIcon ();
		wrap.RefreshList ();
	}
	/// <summary>
	/// Shows the per-job limit tip built from the restriction's name, the job's allowed count and
	/// the job name.
	/// </summary>
	public void ShowEmbattleCountTips(int uid){
		Hero hero1 = DBStore.instance.getHero (uid);
		
		FormRestrict formRestrict=DBStore.instance.getFormRestrict(31);
		Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("FormRestrict100001",Game.GetLanguageByKey(formRestrict.Langrage),heroCountMeet(hero1.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero1.Job))));
	}
	/// <summary>
	/// Returns the restriction entry whose id equals the hero's job; with several matches the last
	/// one wins, and with none an empty IDCount is returned.
	/// </summary>
	public IDCount heroCountMeet(int uid){
		IDCount idCount = new IDCount ();
		Hero hero1=DBStore.instance.getHero (uid); 
		FormRestrict formRestrict=DBStore.instance.getFormRestrict(31);
		for (int i = 0; i < formRestrict.Restrict.Count; i++) {
			if (formRestrict.Restrict [i].id == hero1.Job) {
				idCount=formRestrict.Restrict[i];
			}
		}
		return idCount;
	}
	
	/// <summary>
	/// True when the hero's job has an entry in restriction 31 whose count is more than the number
	/// of same-job heroes already placed; a job with no entry always fits. Example: a limit of 2
	/// with one such hero placed fits, but with two it does not.
	/// </summary>
	public bool embattleHeroCountMeet(int uid){
		bool fits=true;
		Hero hero1=DBStore.instance.getHero (uid); 
		FormRestrict formRestrict=DBStore.instance.getFormRestrict(31);
		for (int i = 0; i < formRestrict.Restrict.Count; i++) {
			if (formRestrict.Restrict [i].id == hero1.Job) {
				if(formRestrict.Restrict [i].count>calculateEmbattleHeroCount(hero1.Job,hero1.HeroID)){
					fits=true;
				}else{
					fits=false;
				}
			}
		}
		return fits;
	}
	
	/// <summary>
	/// Counts slots whose stored value, read as a hero id, names a hero of the given job, skipping
	/// entries equal to tid. Job values outside 0 to 5 give 0.
	/// </summary>
	public int calculateEmbattleHeroCount(int type,int tid)
	{
		int count = 0;
		switch (type) {
		case 0:
			for (int i = 0; i < embattleTid.Length; i++) {
				if(embattleTid [i]!=0&&DBStore.instance.getHero((int)embattleTid [i])!=null&&DBStore.instance.getHero((int)embattleTid [i]).Job==0&&(int)embattleTid[i]!=tid){
				
					count=count+1;
				}
			}
			break;
		case 1:
			for (int i = 0; i < embattleTid.Length; i++) {
				if(embattleTid [i]!=0&&DBStore.instance.getHero((int)embattleTid [i])!=null&&DBStore.instance.getHero((int)embattleTid [i]).Job==1&&(int)embattleTid[i]!=tid){
					
					count=count+1;
				}
			}
			break;
		case 2:
			for (int i = 0; i < embattleTid.Length; i++) {
				if(embattleTid [i]!=0&&DBStore.instance.getHero((int)embattleTid [i])!=null&&DBStore.instance.getHero((int)embattleTid [i]).Job==2&&(int)embattleTid[i]!=tid){
					
					count=count+1;
				}
			}
			break;
		case 3:
			for (int i = 0; i < embattleTid.Length; i++) {
				if(embattleTid [i]!=0&&DBStore.instance.getHero((int)embattleTid [i])!=null&&DBStore.instance.getHero((int)embattleTid [i]).Job==3&&(int)embattleTid[i]!=tid){
					
					count=count+1;
				}
			}
			break;
		case 4:
			for (int i = 0; i < embattleTid.Length; i++) {
				if(embattleTid [i]!=0&&DBStore.instance.getHero((int)embattleTid [i])!=null&&DBStore.instance.getHero((int)embattleTid [i]).Job==4&&(int)embattleTid[i]!=tid){
					
					count=count+1;
				}
			}
			break;
		case 5:
			for (int i = 0; i < embattleTid.Length; i++) {
				if(embattleTid [i]!=0&&DBStore.instance.getHero((int)embattleTid [i])!=null&&DBStore.instance.getHero((int)embattleTid [i]).Job==5&&(int)embattleTid[i]!=tid){
					
					count=count+1;
				}
			}
			break;
			
		}
		return count;
	}
	
	/// <summary>
	/// Shows the empty-slot placeholder on slots without a card while below the limit, and hides
	/// all placeholders once the limit is reached.
	/// </summary>
	void ShowNoIcon()
	{
		if (sum < MaxSum) {
			for (int i = 0; i < efp.Length; i++) {
				if (efp [i].item == null) {
					efp [i].noIcon.gameObject.SetActive (true);
				}
			}
		} else {
			for (int i = 0; i < efp.Length; i++) {
				
				efp [i].noIcon.gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Fly-out effect for a removed hero: a temporary card at the slot fades to zero alpha and
	/// shrinks to 0.8 over 0.3 seconds while moving to local x 0 at the same height, and
	/// MoveOverItemOver then destroys it.
	/// </summary>
	void SetMoveEmbattleOver (Vector3 oright, RecruitHero info)
	{
		GameObject sp = EmbattleHeroItem ((int)info.SkinID);
		sp.gameObject.SetActive(true);
		GameObject iconSprite = null;
		Transform iconTransform = sp.GetComponent<Transform> ();
		bool b = false;
		iconSprite=Game.GetResourceManager().GetIconByKey(iconSprite,(int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
		iconSprite.transform.parent = sp.transform;
		iconSprite.transform.localScale = Vector3.one;
		iconSprite.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		iconSprite.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		iconSprite.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		iconSprite.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
		iconSprite.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
		iconSprite.GetComponent<BoxCollider>().enabled = false;
		iconSprite.GetComponent<UIIconManager>().SetStar(info.Star, false);    
		sp.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		sp.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		iconSprite.transform.localPosition = new Vector3 (0, 4, 0);
		sp.transform.parent = movePar.transform;
		sp.transform.localScale = Vector3.one;
		sp.transform.position = oright;
		// Every widget in the card fades, since UIWidget alpha is set per widget.
		Transform[] allChild = sp.GetComponentsInChildren<Transform> ();
		for (int i = 0; i < allChild.Length; i++) {
			if (allChild [i].GetComponent<UIWidget> () != null) {
				TweenAlpha.Begin(allChild [i].gameObject,0.3f,0f);
			}
		}
		TweenScale.Begin (sp, 0.3f, new Vector3 (0.8f,0.8f,0.8f));
   		Hashtable ht = new Hashtable ();
		ht.Add ("position", transform.InverseTransformPoint(new Vector3 (0,oright.y,0)));
   		ht.Add ("time", 0.3f);
   		ht.Add ("islocal", true);
		ht.Add("oncomplete", "MoveOverItemOver");
		ht.Add("oncompletetarget", gameObject);
		ht.Add ("oncompleteparams",sp);
		iTween.MoveTo (sp, ht);

	}
	/// <summary>
	/// Fly-in effect for an added hero: a temporary card moves from the clicked list card to slot i
	/// over 0.3 seconds while the real slot card stays hidden.
	/// </summary>
	void SetMoveEmbattlePos (Vector3 oright,int i, RecruitHero info)
	{ 
		GameObject sp = EmbattleHeroItem ((int)info.SkinID);
		sp.gameObject.SetActive(true);
		GameObject iconSprite = null;
		Transform iconTransform = sp.GetComponent<Transform> ();
		bool b = false;
			iconSprite=Game.GetResourceManager().GetIconByKey(iconSprite,(int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
			iconSprite.transform.parent = sp.transform;
			iconSprite.transform.localScale = Vector3.one;
			iconSprite.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		iconSprite.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
		iconSprite.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
		iconSprite.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid,info.GetHeroArms.GetLevel);
			iconSprite.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
			iconSprite.GetComponent<BoxCollider>().enabled = false;
		iconSprite.GetComponent<UIIconManager>().SetStar(info.Star, false);       
		// MoveOverItem uses this index to reveal the right slot card when the move ends.
		sp.GetComponent<UI_EmbattleHeroItem> ().pos = i;
		sp.GetComponent<UI_EmbattleHeroItem> ().bg.spriteName = "SG_UI_BGeneral_ZJBar";
		sp.GetComponent<UI_EmbattleHeroItem> ().bg.MakePixelPerfect ();
		iconSprite.transform.localPosition = new Vector3 (0, 4, 0);
		
		sp.transform.parent = movePar.transform;
		sp.transform.localScale = Vector3.one;
		sp.transform.position = oright;
		efp [i].item.gameObject.SetActive (false);
		Hashtable ht = new Hashtable ();
		ht.Add ("position", transform.InverseTransformPoint(efp[i].transform.position));
		ht.Add ("time", 0.3f);
		ht.Add ("islocal", true);
		ht.Add("oncomplete", "MoveOverItem");
		ht.Add("oncompletetarget", gameObject);
		ht.Add ("oncompleteparams",sp);
		iTween.MoveTo (sp, ht);
		Debug.Log("Oright>>>>"+oright+"Pos>>>>>>>>>>"+efp [i].transform.localPosition);

	}

	void MoveOverItemOver (GameObject go)
	{
		Debug.Log(">>>>>>>>>>>>>>"+go.name);
		Destroy (go);
	}
	/// <summary>
	/// Shows the slot card again if it still exists, then destroys the temporary card.
	/// </summary>
	void MoveOverItem(GameObject go)
	{
		if(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item!=null){
			efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
		}
		Destroy (go);

	}

	/// <summary>
	/// Applies a drag between slots; positions are 1-based, fid is the dragged hero and tid is the
	/// hero at the target, or 0 if the target is empty.
	/// </summary>
	public void SetHeroEnterCamp (ulong fid, int fpos, int ftid,ulong tid,int tpos,int ttid)
	{
		HeroProxy heroProxyLocal=Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		if(tid!=0)
		efp [fpos - 1].EffOne(oneTime); 
		efp [tpos - 1].EffOne(oneTime);
		RefreshEmbattleHero(fid,fpos,ftid,tid,tpos,ttid);
		ShowNoIcon ();
		wrap.RefreshList ();  
	}
	
	/// <summary>
	/// Swaps two slots. Both cards are destroyed, the dragged hero is drawn at the target and the
	/// target's hero at the source. If the target was empty, the source is cleared. Example: fid A
	/// from pos 2 to empty pos 5 puts A at index 4 and clears index 1. sum and totalForce do not
	/// change.
	/// </summary>
	private void RefreshEmbattleHero (ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
	{
		
		if (efp [fpos - 1].item != null) {
			DestroyImmediate (efp [fpos - 1].item);
			efp [fpos - 1].item = null;
		}
		
		if (efp [tpos - 1].item != null) {
			DestroyImmediate (efp [tpos - 1].item);
			efp [tpos - 1].item = null;
		}
		
		if (fid != 0) {
			SetEmbattlePosData (tpos - 1, heroProxy.GetRecruitHero (fid));
			embattleTid[tpos-1]=fid;
		}
		if (tid != 0) {
			SetEmbattlePosData (fpos - 1, heroProxy.GetRecruitHero (tid));
			embattleTid[fpos-1]=tid;
		} else {
			efp [fpos - 1].mtid = 0;
			efp [fpos - 1].muid = 0;
			efp [fpos - 1].GetComponent<TowerEmbattleItemMove>().tid = 0;
			efp [fpos - 1].GetComponent<TowerEmbattleItemMove>().uid =0;
			embattleTid[fpos-1]=0;
		}
		Game.GetAudioManager().PlayUIAudio(1001, 0);
	}
	/// <summary>
	/// oncomplete handler for the fight tween; stores the totalForce passed as its parameter as the
	/// new shown value.
	/// </summary>
	void FightMoveOver(object value)
	{
		originalFight=Convert.ToInt32(value);
	}
	
	/// <summary>
	/// onupdate handler: the label shows the base plus the current tween offset.
	/// </summary>
	void MoveMaxFightValue(float tweenValue)
	{
		int addFight=(int)tweenValue;
		fight.text=string.Format("[b]{0}[-]",originalFight+addFight);
	}
	//选卡隐藏
	public void MSGSelectItem(ulong uid) {
		for (int i = 0; i < embattleTid.Length; i++) {
			if(embattleTid[i]==uid)
			efp[i].item.SetActive(false);
		}
	}
	//后退卡显示
	public void MSGCloseItem(ulong uid){
		for (int i = 0; i < embattleTid.Length; i++) {
			if(embattleTid[i]==uid)
				efp[i].item.SetActive(true);
		}
	}
	void MSGClose(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700007, 0);
		// Closes the window through the UI manager.
		Game.GetUIManager ().CloseWnd (TowerEmbattleWnd.NAME, false);
	}
	/// <summary>
	/// Starts the tower battle with the six slot uids narrowed to uint, in slot order, including
	/// the zeros for empty slots; with no hero placed it shows a tip instead.
	/// </summary>
	void MSGCombat(GameObject go)
	{
		GetStarProxy getstarProxy = Facade.Instance.RetrieveProxy (GetStarProxy.NAME) as GetStarProxy;  
		List<uint> embattleHero = new List<uint>();
		embattleHero.Add((uint)embattleTid[0]);
		embattleHero.Add((uint)embattleTid[1]);
		embattleHero.Add((uint)embattleTid[2]);
		embattleHero.Add((uint)embattleTid[3]);
		embattleHero.Add((uint)embattleTid[4]);
		embattleHero.Add((uint)embattleTid[5]);
		List<uint> list = embattleHero;
		bool fightBool = false;
		for (int i = 0; i < list.Count; i++) {
			if(list[i]!=0){
				fightBool=true;
			}
		}
		if (fightBool) {
			BattleScene battleScene = Game.GetScenesManager ().GetBattleScene ();
			
			// The battle gets the current star layer, the tower's fight set, the skill field, the
			// lineup and the monster count given to TowerEmbattleData.
			battleScene.EnterStarFight (getstarProxy.mGetStarBaseInfo.unCurLayer, (uint)tower.FightsSetId, (uint)skill, list,monsterNum);
		} else {
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDC15"));
		}
	}
	
}
