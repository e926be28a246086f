/*
 * Runs the arena pre-battle window, where the player places up to six of their own heroes into
 * formation slots, sees the opponent's formation and starts the fight. SetEmbattleData is the
 * entry point: it fills both name panels, builds the scrolling roster, draws the saved formation
 * and then draws the opponent's heroes. The six-entry embattleTid array is the shared state,
 * holding each slot's hero uid with 0 for an empty slot, while sum counts filled slots against the
 * level-based cap MaxSum. Roster clicks go to MSGUpBattle or MSGUnBattle, slot swaps come in
 * through SetHeroEnterCamp, and adding or removing a hero redraws the slots, refreshes the roster
 * and recomputes the power label. MSGChallenge saves the slots as the main formation and sends the
 * arena battle request.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class UI_ArenaEmbattle : MonoBehaviour
{
	public	UILabel				myName;//UI自己的名字
	public	UISprite			myCamp;//UI自己阵营
	public	UILabel				mySociety;//UI自己帮派
	public	UILabel				myfight;//UI自己战力
	public	UILabel				enemyName;//敌人的名字
	public	UISprite			enemyCamp;//敌人阵营
	public	UILabel				enemySociety;//敌人帮派
	public	UILabel				enemyfight;//敌人战力
	public	GameObject			movePar;//拖拽出来的头像保存的位置
	public	UILabel				time;//自己的复活时间
	public	UILabel				reviveNum;//自己的复活次数
	public	UILabel				consumeNum;//消费的体力
	public	GameObject			combatBtn;//决斗按钮
	public	GameObject			closeBtn;	

	/// <summary>
	/// Opponent data stored by SetEmbattleData. SetEnemyPosData searches its hero list, and
	/// MSGChallenge reads its rank and role id when it sends the battle request.
	/// </summary>
	private SanGuo.Protocol.NGTRoleFormInfo serverPlayer;

	public	PUIWrapContent 		wrapContent;//英雄备战头像

	public	UI_EmbattleHeroItem	heroItem;

	private Dictionary<ulong,RecruitHero> heroSortDic = new Dictionary<ulong, RecruitHero>();

	/// <summary>
	/// The roster in sorted order. InitHeroData reads it by the wrap-content index, so it must hold
	/// the same items, in the same order, as the count given to wrapContent.maxNum.
	/// </summary>
	List<RecruitHero> heroSortList = new List<RecruitHero>();

	public EmbattleFormationPos[] myEFP;
	public EmbattleFormationPos[] enemyEFP;

	/// <summary>
	/// Hero uid held by each of the six slots, or 0 when the slot is empty. Array index = formation
	/// position - 1, so position 1 is index 0. Every add, remove and swap writes here, and
	/// MSGChallenge sends these values.
	/// </summary>
	private ulong[] embattleTid = new ulong[6];
	/// <summary>
	/// Maps slot index to the hero drawn there. It is rebuilt in ShowMyEmbattle and written
	/// whenever a slot item is drawn.
	/// </summary>
	private Dictionary<uint, RecruitHero> heroPosDic = new Dictionary<uint, RecruitHero> { { 0, null }, { 1, null }, { 2, null }, { 3, null }, { 4, null }, { 5, null }};	//六个位置的数字表示


	/// <summary>
	/// Cap on filled slots. It starts at 6 and GainHeroEmbattle replaces it from the formation
	/// table according to player level. MSGUpBattle refuses to add once sum reaches it.
	/// </summary>
	private int MaxSum = 6;
	/// <summary>
	/// Number of filled slots. ShowMyEmbattle counts it, MSGUpBattle increments it and MSGUnBattle
	/// decrements it. Swaps leave it unchanged because they do not change how many heroes are
	/// placed.
	/// </summary>
	private int sum = 0;

	private	float totalForce;//总战力


	/// <summary>
	/// Duration passed to EffOne whenever a slot gets a hero.
	/// </summary>
	float oneTime = 1;
	float twoTime = 2;

	HeroProxy heroproxy;

	private bool bl;

	/// <summary>
	/// Button handlers are attached here once. The window's content is filled later, through
	/// SetEmbattleData.
	/// </summary>
	void Start ()
	{
		UIEventListener.Get (combatBtn).onClick = MSGChallenge;
		UIEventListener.Get (closeBtn).onClick = MSGEnemyInfoWndClose;
	}

	void Update ()
	{

	}


	public void SetEmbattleData(NGTRoleFormInfo player)
	{
		// The order below matters. heroproxy must be set before the roster and slot methods use
		// it, and serverPlayer must be stored before GainEnemyEmbattle, because SetEnemyPosData
		// looks heroes up in it. SetEnemyLabel must also run first, because SetEnemyPosData copies
		// enemyName.text.
		heroproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		bl = false;
		// Shows the stamina cost read from camp config entry 52. MSGChallenge checks the player's
		// stamina against the same entry.
		consumeNum.text = string.Format ("[b]{0}",((DBStore)DBStore.instance).getCampBase(52).Value);
		serverPlayer = player;
		SetMyLabel();
		SetEnemyLabel (player);
		GainHeroEmbattle (new List<RecruitHero>(heroproxy.HeroDataDic.Values));
		ShowMyEmbattle (heroproxy.EmbattleHero);
		GainEnemyEmbattle (player);
	}


	private void SetMyLabel()
	{
		PlayerProxy ppx = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		GuildProxy gpx = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		myName.text = string.Format ("[b]{0}", ppx.name);
		// A player without lobby guild info gets an empty guild label instead of a stale one.
		if(gpx.lobbyGuildInfo != null)
		{
			mySociety.text = string.Format("[b]{0}", gpx.lobbyGuildInfo.serverInfo.name);
		}
		else
		{
			mySociety.text = string.Empty;
		}
	}

	private void SetEnemyLabel(NGTRoleFormInfo player)
	{
		CampResProxy campResPx = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
		// All three enemy labels come from the opponent's showInfo and get the same bold prefix as
		// the player's own labels.
		enemyfight.text = string.Format("[b]{0}", player.showInfo.mainFormPower);
		enemyName.text = string.Format ("[b]{0}", player.showInfo.roleName);
		enemySociety.text = string.Format ("[b]{0}", player.showInfo.leagueName);//帮派公会名字
	}

	void GainHeroEmbattle(List<RecruitHero> heros)
	{
		// The caller passes a fresh list built from HeroDataDic.Values, so this in-place sort does
		// not reorder the proxy's data. heroSortList then takes its own copy.
		heros.Sort (new Comparison<RecruitHero> (CommonDefine.SortHeroList));
		heroSortList = new List<RecruitHero> (heros);
		Dictionary<int, Form> forms = ((DBStore)DBStore.instance).FormDic ();
		PlayerProxy pp = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		// Every form row whose RoleLevel is at or below the player's level overwrites MaxSum, so
		// the last such row in enumeration order wins. Example: rows enumerated as (level 1, 3
		// slots), (10, 4), (20, 5) with player level 12 give 3, then 4, so MaxSum is 4. If no row
		// qualifies, MaxSum keeps its current value.
		foreach (var pair in forms) {
			if (pair.Value.RoleLevel <= pp.level) {
				MaxSum = pair.Value.FormNum;
			}
		}

		NewShowHeroItem (heros);
	}

	//自己的六个位置  
	void ShowMyEmbattle(List<RecruitHero> heros)
	{
		// Resets the per-slot hero map and the filled count before the saved formation is redrawn.
		heroPosDic = new Dictionary<uint, RecruitHero> { { 0, null }, { 1, null }, { 2, null }, { 3, null }, { 4, null }, { 5, null }};	//六个位置的数字表示
		heroSortDic.Clear ();
		sum = 0;

		// Maps each hero's 1-based MainEmbattlePos to a slot index. Example: position 3 stores the
		// uid in embattleTid[2]. Positions above 6 fail the Length + 1 test and are skipped.
		for (int i = 0; i < heros.Count; i++) {//判断服务器阵法信息中，有英雄的tid与之匹配
			if (embattleTid.Length + 1 > heros [i].MainEmbattlePos) {
				embattleTid [heros [i].MainEmbattlePos - 1] = heros [i].Uid;								
			}
		}

		for (int i = 0; i < embattleTid.Length; i++) {
			// Each slot's move component gets a reference back to this window. Only occupied slots
			// are counted into sum and drawn.
			myEFP [i].GetComponent<ArenaEmbattleItemMove> ().ebsWCom = this;
			if (embattleTid [i] != 0) {
				sum++;//自己的个数
				SetEmbattlePosData (i, heroproxy.GetRecruitHero(embattleTid[i]));
			}
		}

		// Formation power is the sum of MaxFight over occupied slots. Example: heroes with 1200
		// and 800 show 2000.
		int hp = 0;								//战力
		for (int i = 0; i < embattleTid.Length; i++) {
			if (embattleTid [i] != 0) {
				hp += heroproxy.GetRecruitHero (embattleTid [i]).MaxFight;
			}
		}
		myfight.text = string.Format("[b]{0}", hp);
	}

	//show  Hero
	private void NewShowHeroItem(List<RecruitHero>hero)
	{
		// The wrap content fills its items through InitHeroData. The parent scroll view is enabled
		// only when the roster has more than six heroes.
		wrapContent.maxNum = hero.Count;
		wrapContent.first = 0;
		wrapContent.updateItemCallback = InitHeroData;
		wrapContent.Reset (false);
		if (wrapContent.maxNum <= 6)
		{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}

	}


	/*------------------------------------------------------------------------------*/

	/*myFormation*/	//显示自己战队攻击小人物
	//EmbattleFor
	private void SetEmbattlePosData(int i, RecruitHero info)
	{
		// Both ids on the slot get the hero's uid; mtid holds it cast to int.
		myEFP [i].mtid = (int)info.Uid;
		myEFP [i].muid = info.Uid;

		// DestroyImmediate removes the old item at once, so the slot never holds two items while
		// the new one is built.
		if (myEFP[i].item != null) {		//有东西先销毁
			GameObject.DestroyImmediate (myEFP[i].item);
		}

		GameObject item = EmbattleHeroItem(((int)info.SkinID)) as GameObject;
		item.gameObject.SetActive(true);
		// The slot copy loses the roster item's collider and drag-scroll components, so it does
		// not act like a roster entry.
		Destroy(item.GetComponent<BoxCollider>());
		Destroy(item.GetComponent<UIDragScrollView>());
		GameObject icon = null;
		Transform trans = item.GetComponent<Transform> ();
		bool bl = false;
		// Reuses a child whose name contains "Btn" as the icon target. When no such child exists,
		// GetIconByKey is called with null.
		for ( int j = 0 ; j < trans.childCount; j ++)
		{
			GameObject go = trans.GetChild(j).gameObject;
			if (go.name.Contains ("Btn"))
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)info.SkinID, IconType.HeroIcon,10, IconSize.Thick);
				bl = true;
			}
		}
		if (!bl)
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)info.SkinID, IconType.HeroIcon,10, IconSize.Thick);
		}
		icon.name = "Btn";
		icon.transform.parent = item.transform;
		icon.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
		// The icon sits 4 units above the item origin, and the hero name label is hidden for slot
		// items drawn this way.
		icon.transform.localPosition= new Vector3(0f, 4f, 0f);
		item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);

		// The move component mirrors the slot's hero uid and the slot's pos, so that component and
		// this window describe the same occupant.
		myEFP[i].GetComponent<ArenaEmbattleItemMove> ().uid = info.Uid;
		myEFP[i].GetComponent<ArenaEmbattleItemMove> ().tid = (int)info.Uid;
		myEFP[i].GetComponent<ArenaEmbattleItemMove> ().pos = myEFP[i].pos;
		
		item.transform.parent = myEFP[i].transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		item.transform.localEulerAngles = new Vector3 (0, 0, 0);
		
		myEFP[i].item = item;
		// Records the drawn hero under the slot's 0-based index.
		heroPosDic [(uint)i] = info;
	}


	/*备战英雄头像*/
	//show HeroIcon
	void InitHeroData(GameObject item, int index)
	{
		// The item is renamed to its index, and its data comes from heroSortList at that index.
		item.name = index.ToString ();
		Transform	trans = item.GetComponent<Transform>();
		GameObject	icon = null;
		bool bl = false;
		RecruitHero	info = heroSortList[index];
		for (int i = 0; i < trans.childCount; i ++)
		{
			GameObject go = trans.GetChild(i).gameObject;
			if (go.name.Contains ("BtnIcon"))
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, info.HeroDB.HeroID, IconType.HeroIcon,10, IconSize.Fine);
				bl = true;
			}
		}
		if (!bl)
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, info.HeroDB.HeroID, IconType.HeroIcon,10, IconSize.Fine);
		}
		icon.transform.parent = item.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.name = "BtnIcon";

		icon.transform.localScale = Vector3.one;

		icon.GetComponent<UIIconManager>().ShowCheckedFrame(false);

		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
		icon.GetComponent<BoxCollider>().enabled=false;

		// A hero already in a slot gets the embattled cover, and a click on it removes it. Its pos
		// is set to the 0-based slot index, which MSGUnBattle uses directly as the myEFP index. A
		// hero not in a slot gets the add handler instead.
		if (Array.IndexOf(embattleTid, info.Uid)!= -1)
		{		
			UIEventListener.Get(item).onClick = MSGUnBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(true);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			for (int i= 0; i < embattleTid.Length; i++)
			{
				if(embattleTid[i] == info.Uid)
					item.GetComponent<UI_EmbattleHeroItem>().pos = i;
			}
		}
		else
		{
			UIEventListener.Get(item).onClick = MSGUpBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
		}
		// uid and the hero table id are stored on the item. MSGUpBattle reads both back when the
		// item is clicked.
		item.GetComponent<UI_EmbattleHeroItem>().uid = info.Uid;
		item.GetComponent<UI_EmbattleHeroItem>().tid = info.HeroDB.HeroID;
	}



	/// <summary>
	/// Draws a hero that was just added from the roster. Unlike SetEmbattlePosData, it builds from
	/// HeroDB.HeroID with Fine-size icons, sets the name text, hides it again, and scales the item
	/// to 0.8.
	/// </summary>
	private void SetMyEmbattlePosData(int i, RecruitHero info)
	{

		if (myEFP[i].item != null) {
			GameObject.DestroyImmediate (myEFP[i].item);
		}
		
		myEFP[i].item = null;
		myEFP[i].mtid = (int)info.Uid;
		myEFP[i].muid = info.Uid;
		GameObject item = EmbattleHeroItem(info.HeroDB.HeroID) as GameObject;
		item.transform.localEulerAngles = new Vector3 (0, 0, 0);
		item.gameObject.SetActive(true);
		GameObject icon = null;
		Transform trans = item.GetComponent<Transform> ();
		bool bl = false;
		for ( int j = 0 ; j < trans.childCount; j ++)
		{
			GameObject go = trans.GetChild(j).gameObject;
			if (go.name.Contains ("Btn"))
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, info.HeroDB.HeroID, IconType.HeroIcon,10, IconSize.Fine);
				bl = true;
			}
		}
		if (!bl)
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, info.HeroDB.HeroID, IconType.HeroIcon,10, IconSize.Fine);
		}
		icon.name = "Btn";
		icon.GetComponent<UIIconManager>().SetPlayerIcon(info.HeroDB.HeroID, CampProxy.mLastSelfRank);
		icon.transform.parent = item.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		icon.transform.localEulerAngles = new Vector3(0, 0, 0);
		
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
		PlayerProxy pp = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		item.GetComponent<UI_EmbattleHeroItem>().name.text = CommonDefine.NameColor(info.HeroDB.ItemColor,Game.GetLanguageByKey(info.NAMEID));
		item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(true);
		Destroy (item.GetComponent<BoxCollider>());
		Destroy (item.GetComponent<UIDragScrollView>());

		// Keeps the slot's move component in step with the newly placed hero.
		myEFP[i].GetComponent<ArenaEmbattleItemMove> ().uid = info.Uid;
		myEFP[i].GetComponent<ArenaEmbattleItemMove> ().tid = (int)info.Uid;
		myEFP[i].GetComponent<ArenaEmbattleItemMove> ().pos = myEFP[i].pos;
		item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);

		item.transform.parent = myEFP[i].transform;
		item.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		item.transform.localPosition = Vector3.zero;
		item.transform.localEulerAngles = new Vector3 (0, 0, 0);

		myEFP [i].item = item;
		heroPosDic [(uint)i] = info;
	}

	/// <summary>
	/// Clones the heroItem template and activates the copy. The caller must parent, reuse or
	/// destroy the returned object.
	/// </summary>
	private GameObject EmbattleHeroItem(int tid)
	{
		GameObject go = null;
		go = Instantiate (heroItem.gameObject) as GameObject;
		Hero heroDB = ((DBStore)DBStore.instance).getHero (tid);
		go.SetActive (true);
		return go;
	}


	#region //排序函数
	/// <summary>
	/// Sorts by MaxFight, highest first. Example: a = 500 and b = 900 returns 400, so b comes
	/// before a.
	/// </summary>
	private int SortHeroList(TTrialsAttr a, TTrialsAttr b)
	{
		return heroproxy.GetRecruitHero (b.unHeroTid).MaxFight - heroproxy.GetRecruitHero (a.unHeroTid).MaxFight;
	}

	//ui自己武将头像
	void MSGUnBattle(GameObject go)
	{
		// Removal can come from a formation slot object or from a roster item. A slot object's pos
		// is 1-based (hence pos - 1), while a roster item's pos is its 0-based slot index.
		HeroProxy heroproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (go.GetComponent<EmbattleFormationPos> () != null) {
			if (go.GetComponent<EmbattleFormationPos> ().muid != 0) {
				Game.GetAudioManager ().PlayUIAudio (700014);
				// The return animation runs before muid is zeroed, because it looks the hero up by
				// that muid.
				SetMoveEmbattleOver(myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, heroproxy.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid));
				GameObject.DestroyImmediate (go.GetComponent <EmbattleFormationPos>().item);
				go.GetComponent<EmbattleFormationPos>().item = null;
				ulong index = go.GetComponent<EmbattleFormationPos>().muid;
				go.GetComponent <EmbattleFormationPos>().muid= 0;
				go.GetComponent <EmbattleFormationPos>().mtid = 0;
				// Clearing the move component's ids and the slot's embattleTid entry makes every
				// view of this slot agree that it is empty.
				myEFP [go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ArenaEmbattleItemMove> ().uid = 0;
				myEFP [go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ArenaEmbattleItemMove> ().tid = 0;
				embattleTid[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
				sum --;
			}
		}
		if (go.GetComponent<UI_EmbattleHeroItem>() != null) {
			Game.GetAudioManager ().PlayUIAudio (1001);					//战斗音效
			int index = go.GetComponent<UI_EmbattleHeroItem>().pos;

			SetMoveEmbattleOver(myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
			GameObject.DestroyImmediate(myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
			myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
			myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;

			myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
			embattleTid[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;

			sum --;
		}

		// The roster is refreshed so covers and click handlers follow the new embattleTid, and
		// then power is totalled again over the slots whose lookup returns a hero.
		wrapContent.RefreshList ();	//刷新
		int hp = 0;							//战力
		for (int i = 0; i < embattleTid.Length; i++) {
			if (heroproxy.GetRecruitHero (embattleTid [i]) != null)
			{
				hp += heroproxy.GetRecruitHero (embattleTid [i]).MaxFight;
			}
		}
		myfight.text = string.Format("[b]{0}[-]", hp);
	}

	void MSGUpBattle(GameObject go)
	{

		// A full formation clamps sum to the cap, shows the limit tip and plays the error sound
		// without placing anything.
		if (sum >= MaxSum) {
			sum = MaxSum;
			CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormEro000003"));
			Game.GetAudioManager ().PlayUIAudio (1002);			//音效
			return;
		}


		HeroProxy heroproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		Game.GetAudioManager ().PlayUIAudio (700013);
		// The roster item's tid is the hero table id set in InitHeroData, and that table row gives
		// the Job that decides which slots are searched.
		Hero heroDB = ((DBStore)DBStore.instance).getHero (go.GetComponent<UI_EmbattleHeroItem>().tid);
		// Placement happens only if the restriction table still allows another hero of this Job.
		// Otherwise the count tip is shown and the method returns before refreshing.
		if (embattleHeroCountMeet (heroDB.HeroID))				//基本兵种检测
		{
			// Job 1 and 2 take the first empty slot from index 0. Job 3 to 5 search indices 3 to 5
			// first and fall back to 0 to 2. Example: with slots 3 and 4 taken, a Job 4 hero lands
			// at index 5. A Job value with no case places nothing.
			switch (heroDB.Job)
			{
			case 1:
			case 2:
				for(int i =0; i <6; i++)
				{
					if(embattleTid[i] == 0)
					{
						// SetMyEmbattlePosData must create the slot item first, because
						// SetMoveEmbattlePos hides that item until the flying copy arrives.
						SetMyEmbattlePosData (i, heroproxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
						SetMoveEmbattlePos(go.transform.position, i, heroproxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
						sum ++;
						embattleTid[i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
						myEFP[i].EffOne(oneTime);
						// The roster item's pos is set 1-based here, i + 1.
						go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
						break;
					}
					
				}
				break;
				
			case 3:
			case 4:
			case 5:				
				bool bl = false;
				for (int i =3; i <6; i++)
				{
					if (embattleTid[i] == 0)
					{
						bl = true;
						SetMyEmbattlePosData (i, heroproxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
						SetMoveEmbattlePos(go.transform.position, i, heroproxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
						sum ++;
						embattleTid[i] = go.GetComponent<UI_EmbattleHeroItem>().uid; 	
						go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
						myEFP[i].EffOne(oneTime);
						break;
					}
				}
				if (!bl)
				{
					for (int i = 0; i <3; i++)
					{
						if (embattleTid[i] == 0)
						{
							SetMyEmbattlePosData (i, heroproxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
							SetMoveEmbattlePos(go.transform.position, i, heroproxy.GetRecruitHero (go.GetComponent<UI_EmbattleHeroItem>().uid));
							sum ++;
							embattleTid[i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
							myEFP[i].EffOne(oneTime);
							go.GetComponent<UI_EmbattleHeroItem>().pos = i+1;
							break;
						}
					}				
				}

				break;
				
			}
			// After an add, the next click on the same roster item removes it.
			UIEventListener.Get(go).onClick = MSGUnBattle;

		}
		else
		{
			ShowEmbattleCountTips(heroDB.HeroID);
			return;
		}
		
		wrapContent.RefreshList ();	//刷新
		int hp = 0;							//战力
		for (int i = 0; i < embattleTid.Length; i++) {
			if (heroproxy.GetRecruitHero (embattleTid [i]) != null) {
				hp += heroproxy.GetRecruitHero (embattleTid [i]).MaxFight;
			}
		}
		myfight.text = string.Format("[b]{0}[-]", hp);
	}
		


	int heroNum;
	RecruitHero itemInfo;

	/// <summary>
	/// Builds a temporary copy at the roster icon's world position under MyHeroInfo/MovePart, hides
	/// the real slot item and moves the copy to the slot over 0.3 seconds. The item's pos holds the
	/// 0-based slot index, so MoveOverItem can find the slot when the move completes.
	/// </summary>
	void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info)					//移动动画
	{
		heroNum = i;
		itemInfo = info;
		GameObject item = EmbattleHeroItem(((int)info.SkinID)) as GameObject;
		item.gameObject.SetActive(true);
		GameObject icon = null;
		Transform trans = item.GetComponent<Transform> ();
		bool bl = false;
		icon = Game.GetResourceManager ().GetIconByKey (icon, (int)info.SkinID, IconType.HeroIcon,10, IconSize.Thick);
		icon.transform.parent = item.transform;
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		icon.GetComponent<BoxCollider>().enabled = false;
		item.GetComponent<UI_EmbattleHeroItem>().pos = i;
		item.transform.parent = this.transform.FindChild ("MyHeroInfo/MovePart").transform;
		item.transform.localScale = Vector3.one;

		item.transform.position = oright;
		myEFP [i].item.gameObject.SetActive (false);



		Hashtable ht = new Hashtable();
		// The slot's world position is turned into this window's local space, matching the islocal
		// flag.
		ht.Add ("position", transform.InverseTransformPoint (myEFP [i].transform.position));
		ht.Add ("time", 0.3f);
		ht.Add ("islocal", true);
		ht.Add ("oncomplete", "MoveOverItem");
		ht.Add ("oncompletetarget", gameObject);
		ht.Add ("oncompleteparams", item);
		iTween.MoveTo (item, ht);
	}

	void MoveOverItem(GameObject go)
	{
		// The slot item may have been destroyed during the 0.3 second move, so it is shown again
		// only if it still exists. The temporary copy is destroyed in every case.
		if (myEFP [go.GetComponent<UI_EmbattleHeroItem> ().pos].item != null) {
			myEFP [go.GetComponent<UI_EmbattleHeroItem> ().pos].item.gameObject.SetActive (true);
		}
		Destroy (go);
	}


	/// <summary>
	/// Removal animation: a temporary copy starts at the slot, fades every widget to alpha 0 and
	/// scales to 0.8 while moving to the same x at a fixed world y of -0.8 and z of 0.
	/// MoveOverItemOver then destroys it.
	/// </summary>
	void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
	{
		GameObject item		     = EmbattleHeroItem ((int)info.SkinID) as GameObject;
		item.gameObject.SetActive(true);
		GameObject icon  	     = null;
		Transform  trans    	 = item.GetComponent<Transform> ();
		bool 	   bl      	     = false;
		icon         	         = Game.GetResourceManager ().GetIconByKey (icon, (int)info.SkinID, IconType.HeroIcon,10, IconSize.Thick);
		icon.transform.parent	 = item.transform;
		icon.transform.localScale= Vector3.one;
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().AllIconGray(false,info.HeroDB.ItemColor);
		// The battle marker reflects the hero's saved MainEmbattlePos, not the current embattleTid
		// slots.
		icon.GetComponent<UIIconManager>().ShowIfBattle(info.MainEmbattlePos>0);
		item.transform.parent	 = this.transform.FindChild ("MyHeroInfo/MovePart").transform;
		item.transform.localScale= Vector3.one;		
		item.transform.position  = oright;
		UIWidget[]  us = item.GetComponentsInChildren<UIWidget>();
		for( int i = 0; i < us.Length; i ++)
		{
			if (us [i].gameObject != null)
			{
				TweenAlpha.Begin (us[i].gameObject, 0.3f, 0f);
			}
		}
		if (item != null)
		{	//zooming animation when go back

			TweenScale.Begin(item, 0.3f, new Vector3( 0.8f, 0.8f, 0.8f));
			
		}

		Hashtable ht = new Hashtable();
		ht.Add ("position", transform.InverseTransformPoint (new Vector3( oright.x, -0.8f,0)));
		ht.Add ("time", 0.3f);
		ht.Add ("islocal", true);
		ht.Add ("oncomplete", "MoveOverItemOver");
		ht.Add ("oncompletetarget", gameObject);
		ht.Add("oncompleteparams", item);
		iTween.MoveTo (item, ht);
	}

	void MoveOverItemOver(GameObject go)
	{
		Destroy (go);
	}
		

	/// <summary>
	/// Hides the slot item of any slot holding this uid. MSGCloseItem shows it again, so the two
	/// calls are used as a pair.
	/// </summary>
	public void MSGSelectItem(ulong uid)																	//屏蔽已经被选中英雄
	{
		for (int i = 0; i < embattleTid.Length; i++) {
			if (embattleTid[i] == uid)
			{
				myEFP[i].item.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Positions are 1-based. fid is the hero moving from fpos, and tid is the hero already at
	/// tpos, or 0 if that slot is empty. Both slots flash when they trade heroes, and only the
	/// target flashes on a move into an empty slot. Power is not recomputed, since the set of
	/// placed heroes does not change.
	/// </summary>
	public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)				//前端英雄交换位置
	{
		HeroProxy heroproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (tid != 0) {
			myEFP [fpos - 1].EffOne (oneTime);
		}
		myEFP [tpos - 1].EffOne (oneTime);
		RefreshEmbattleHero (fid, fpos, ftid, tid, tpos, ttid);

		wrapContent.RefreshList ();	//刷新
	}

	public void MSGCloseItem(ulong uid)																		//前端显示前端英雄
	{
		for (int i = 0; i < embattleTid.Length; i++) {
			if (embattleTid[i] == uid)
			{
				myEFP[i].item.SetActive(true);
			}
		}
	}

	private void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
	{
		HeroProxy heroproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		Game.GetAudioManager ().PlayUIAudio (1001);					//战斗音效
		// Both slot items are destroyed before redrawing, so neither slot keeps a stale item.
		if (myEFP [fpos - 1].item  != null )
		{
			GameObject.DestroyImmediate (myEFP [fpos - 1].item);
			myEFP [fpos - 1].item = null;
		}
		if (myEFP [tpos - 1].item != null )
		{
			GameObject.DestroyImmediate (myEFP [tpos - 1].item);
			myEFP [tpos - 1].item = null;
		}
		
		// The moving hero is drawn in the target slot. The former target hero, if any, is drawn in
		// the source slot, and otherwise the source slot is cleared. Example: A at fpos 2 moved to
		// an empty tpos 5 gives embattleTid[4] = A and embattleTid[1] = 0.
		if (fid != 0)
		{
			SetEmbattlePosData (tpos - 1, heroproxy.GetRecruitHero (fid));
			embattleTid[tpos - 1] = fid;
		}
		if (tid != 0) {
			SetEmbattlePosData (fpos - 1, heroproxy.GetRecruitHero (tid));
			embattleTid [fpos - 1] = tid;
		}
		else {
			myEFP [fpos - 1].mtid = 0;
			myEFP [fpos - 1].muid = 0;
			myEFP [fpos - 1].GetComponent<ArenaEmbattleItemMove> ().tid = 0;
			myEFP [fpos - 1].GetComponent<ArenaEmbattleItemMove> ().uid = 0;
			embattleTid[fpos - 1] = 0;
		}

	}

#endregion


	/*------------------------------------------------------------------------------*/


	//敌人
	private void GainEnemyEmbattle(NGTRoleFormInfo player)
	{
		// The opponent's form list holds one hero table id per slot, with 0 for an empty slot.
		ShowEnemyIcon(player.form);
	}

	//show敌人的阵法内英雄
	void ShowEnemyIcon(List<uint> heros)
	{
		// Destroyed objects compare equal to null under Unity's overloaded equality, so references
		// left in empty enemy slots do not break later null checks.
		for (int i = 0; i < enemyEFP.Length; i ++)
		{
			if (enemyEFP[i].item != null)
			{
				GameObject.DestroyImmediate(enemyEFP[i].item);
			}
		}
		// Only non-zero entries are drawn. Example: a form of 0, 1005, 0, 0, 0, 0 draws a hero
		// only in slot index 1.
		for (int i = 0; i < heros.Count; i++) {
			if (heros [i] != 0) {
				SetEnemyPosData (i,(int)heros[i]);
			}
		}

	}

	//EnemyFor
	private void SetEnemyPosData(int i, int heroID)
	{
		if (enemyEFP[i].item != null) {															//判断对象是否被正确删除
			GameObject.DestroyImmediate (enemyEFP[i].item);
		}

		enemyEFP[i].item = null;
		HeroShowInfo info = new HeroShowInfo();
		// Takes the last entry in serverPlayer.heros whose tid matches. If none matches, the
		// default HeroShowInfo is used.
		for (int j = 0; j < serverPlayer.heros.Count; j++) {
			if (heroID == serverPlayer.heros[j].tid) {
				info = serverPlayer.heros[j];
			}
		}
		GameObject item = EmbattleHeroItem(((int)info.tid)) as GameObject;
		item.gameObject.SetActive(true);
		GameObject icon = null;
		Transform trans = item.GetComponent<Transform> ();
		bool bl = false;
		// Unlike the other builders, this requires a child named exactly "Btn", and the icon comes
		// from dwFashionId.
		for (int j = 0; j < trans.childCount; j ++)
		{
			GameObject go = trans.GetChild(j).gameObject;
			if (go.name == "Btn")
			{
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)info.dwFashionId, IconType.HeroIcon,10, IconSize.Fine);
				bl = true;
			}
		}
		if (!bl)
		{
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)info.dwFashionId, IconType.HeroIcon,10, IconSize.Fine);
		}


		Destroy (item.GetComponent<BoxCollider>());
		Destroy (item.GetComponent<UIDragScrollView>());


		icon.gameObject.transform.parent = item.transform;
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.GetComponent<UIIconManager>().SetNewHeroLv(info.level);
		// The enemy icon image is turned 180 degrees about Y. The icon transform itself is reset
		// further down.
		icon.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new Vector3 (0, 180, 0);
		// HeroType 1 heroes show the opponent's role name copied from enemyName.text, which still
		// carries its bold prefix. Other heroes show their localized table name. The label is
		// hidden right after in both cases.
		if (((DBStore)DBStore.instance).getHero(((int)info.tid)).HeroType == 1)			//玩家专属头像
		{
			item.GetComponent<UI_EmbattleHeroItem>().name.text =  CommonDefine.NameColor(((DBStore)DBStore.instance).getHero(((int)info.tid)).ItemColor,enemyName.text);								//名字
		}
		else
		{
			item.GetComponent<UI_EmbattleHeroItem>().name.text =  CommonDefine.NameColor(((DBStore)DBStore.instance).getHero(((int)info.tid)).ItemColor,Game.GetLanguageByKey(((DBStore)DBStore.instance).getHero(((int)info.tid)).NameID));								//名字
			item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(true);
		}
		icon.GetComponent<UIIconManager>().SetStar((int)info.star, false);
		item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
		item.transform.parent = enemyEFP [i].transform;
		item.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		item.transform.localPosition = Vector3.zero;
		item.transform.localEulerAngles = new Vector3 (0, 0, 0);
		icon.transform.localScale = Vector3.one;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localEulerAngles = new Vector3 (0, 0, 0);
		enemyEFP [i].item = item;
	}


	//MSGChallenge
	public void MSGChallenge(GameObject go)
	{
		// Copies the six slots in order, so position n goes out at index n - 1, with 0 for empty
		// slots.
		List<uint> heros = new List<uint>();

		heros.Add((uint)embattleTid[0]);
		heros.Add((uint)embattleTid[1]);
		heros.Add((uint)embattleTid[2]);
		heros.Add((uint)embattleTid[3]);
		heros.Add((uint)embattleTid[4]);
		heros.Add((uint)embattleTid[5]);
		
		//自己设置阵法的时候把头像传过去
		ulong[] hero = new ulong[6];
		for (int i = 0; i < heros.Count; i ++) {
			if (heros[i] != 0) {
				hero[i] = heros[i];
			}
		}
		CampResProxy campResPx = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
		// The stamina cost comes from camp config entry 52, parsed as an int. int.Parse throws if
		// that value is not numeric.
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(((DBStore)DBStore.instance).getCampBase(52).Value),false))
		{
			// The formation is saved as the main form before the battle request, which is
			// addressed by the opponent's arena rank and role id. A failed stamina check only
			// plays the error sound.
			EmbattleProxy.SendNewSaveFrom(hero, 0, EmbattleProxy.EmbattleType.kMainFormId);
			Game.GetAudioManager ().PlayUIAudio (1001);					//战斗音效
			ArenaProxy arenaPx = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
			arenaPx.SendReqArenaBattle (serverPlayer.showInfo.arenaZoneRank, serverPlayer.showInfo.roleId, 0);
		}
		else
		{
			Game.GetAudioManager().PlayUIAudio(1002);
		}
	}

	//MSGEnemyInfoWndClose
	void MSGEnemyInfoWndClose(GameObject go)
	{
		// Closing goes through the UI manager by window name, not by destroying this object.
		Game.GetAudioManager ().PlayUIAudio (700007);					//关闭音效
		Game.GetUIManager().CloseWnd(ArenaEmbattle.NAME, false);
	}



	/// <summary>
	/// Reads restriction table 1. For each row whose id equals the hero's Job, the answer is
	/// whether row.count exceeds the number of other slotted heroes of that Job, and the last
	/// matching row decides. With no matching row the answer stays true. Example: limit 2 with two
	/// Job 3 heroes already placed gives 2 &gt; 2, false, so the hero is refused.
	/// </summary>
	public bool embattleHeroCountMeet(int uid)
	{
		bool bl = true;
		Hero heroDB = ((DBStore)DBStore.instance).getHero (uid);
		FormRestrict formDB = ((DBStore)DBStore.instance).getFormRestrict (1);
		
		for (int i = 0; i < formDB.Restrict.Count; i++)
		{
			if (formDB.Restrict[i].id == heroDB.Job)
			{
				if (formDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
				{
					bl = true;
				}
				else
				{
					bl = false;
				}
			}
		}
		return bl;
	}
	/// <summary>
	/// Counts slots whose stored value, used as a hero table key, resolves to a row with the given
	/// Job, skipping entries equal to tid. Every case runs the same loop for its own Job value, and
	/// a type outside 0 to 5 returns 0.
	/// </summary>
	public int calculateEmbattleHeroCount(int type, int tid)
	{
		int count = 0;
		
		switch (type)
		{
			case 0:
				for (int i = 0; i < embattleTid.Length; i++)
				{
					if (embattleTid[i] != 0)
					{
						if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]) != null)
						{
							if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]).Job == 0) 
							{
								if ((int)embattleTid[i] != tid)
								{
									count ++;
								}
							}
						}
					}
				}
				break;
			case 1:
				for (int i = 0; i < embattleTid.Length; i++)
				{
					
					if (embattleTid[i] != 0)
					{
						if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]) != null)
						{
							if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]).Job == 1) 
							{
								if ((int)embattleTid[i] != tid)
								{
									count ++;
								}
							}
						}
					}		
				}
				break;
			case 2:
				for (int i = 0; i < embattleTid.Length; i++)
				{
				
					if (embattleTid[i] != 0)
					{
						if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]) != null)
						{
							if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]).Job == 2)  
							{
								if ((int)embattleTid[i] != tid)
								{
									count ++;
								}
							}
						}
					}		
				}
				break;
			case 3:
				for (int i = 0; i < embattleTid.Length; i++)
				{
				
					if (embattleTid[i] != 0)
					{
						if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]) != null)
						{
							if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]).Job == 3) 
							{
								if ((int)embattleTid[i] != tid)
								{
									count ++;
								}
							}
						}
					}		
				}
				break;
			case 4:
				for (int i = 0; i < embattleTid.Length; i++)
				{
					
					if (embattleTid[i] != 0)
					{
						if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]) != null)
						{
							if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]).Job == 4) 
							{
								if ((int)embattleTid[i] != tid)
								{
									count ++;
								}
							}
						}
					}		
				}
				break;
			case 5:
				for (int i = 0; i < embattleTid.Length; i++)
				{

					if (embattleTid[i] != 0)
					{
						if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]) != null)
						{
							if (((DBStore)DBStore.instance).getHero((int)embattleTid[i]).Job == 5)
							{
								if ((int)embattleTid[i] != tid)
								{
									count ++;
								}
							}
						}
					}		
				}
				break;
		}
		return count;
	}



	/// <summary>
	/// Builds the tip from the restriction table's name, the allowed count for the hero's Job and
	/// that Job's tip text.
	/// </summary>
	public void ShowEmbattleCountTips(int uid)
	{
		Hero heroDB = ((DBStore)DBStore.instance).getHero (uid);
		FormRestrict formDB = ((DBStore)DBStore.instance).getFormRestrict (1);
		CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,
		                                                Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formDB.Langrage), heroCountMeet(heroDB.HeroID).count,
		                                                                      Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
	}

	/// <summary>
	/// Returns the last restriction row whose id matches the hero's Job. If no row matches, a new,
	/// empty IDCount is returned instead of null.
	/// </summary>
	public IDCount heroCountMeet(int uid)
	{
		IDCount count = new IDCount ();
		Hero heroDB = ((DBStore)DBStore.instance).getHero (uid);
		FormRestrict formDB = ((DBStore)DBStore.instance).getFormRestrict (1);
		
		for (int i = 0; i < formDB.Restrict.Count; i++)
		{
			if (formDB.Restrict[i].id == heroDB.Job)
			{
				count = formDB.Restrict[i];
			}
		}

		return count;
	}


}
