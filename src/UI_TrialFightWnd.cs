/*
 * Runs the trial-mode formation screen. GainHeroTrialsEmbattle loads the player's trial heroes,
 * sorted by MaxFight with the highest first, and places those flagged for battle into six slots.
 * It also fills a scrolling hero list and shows the enemy's formation from the trial proxy. Clicks
 * on list items or slots go through MSGUpBattle and MSGUnBattle, which keep the slot components,
 * the two parallel six-entry id lists and the placed-hero counter sum in step, and animate a
 * temporary flying copy with iTween. Challenging or closing sends the own-hero slot list to the
 * server; if a friend hero is placed, a challenge sends an employ-form request instead.
 */
using SanGuo.DB;
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SanGuo.Protocol;

/// <summary>
/// A MonoBehaviour whose public UI references are assigned in the scene; efp and enemyEFP must each
/// hold at least six slots, because slot indices up to 5 are used directly.
/// </summary>
public class UI_TrialFightWnd:MonoBehaviour {
	public UILabel myName;
	public UILabel myRank;
	public UILabel myFight;
	public UILabel enemyName;
	public UILabel enemyRank;
	public UILabel enemyFight;
	public GameObject challengeBtn;
	public UILabel reviveSum;
	public GameObject close;
	public GameObject addReviveBtn;
	public UI_HeroTrailWndComponent heroTrailWnd;
	public PUIWrapContent friendWrap;//我的好友panel
	public UISprite friendBtn;
	public UISprite friendBG;
	public UIPanel friendPan;
	public UISprite friendShar;
	public UILabel friendCount;
	public GameObject friendObj;
	public PUIWrapContent wrapContent;
	public TrialHeroItem heroItem;
	/// <summary>
	/// Maps each trial hero's Uid to its record. It is cleared and refilled on every rebuild, and
	/// slot and list handlers look heroes up here by the uid stored on the clicked object.
	/// </summary>
	private Dictionary<ulong,HeroTrialProxy.TrialOneselfHero> heroSortDic=new Dictionary<ulong, HeroTrialProxy.TrialOneselfHero>();
	/// <summary>
	/// The same records as heroSortDic, ordered by SortHeroList; InitHeroData reads it by wrap
	/// index, so its order is the on-screen order.
	/// </summary>
	private List<HeroTrialProxy.TrialOneselfHero> heroSortList=new List<HeroTrialProxy.TrialOneselfHero>();
	/** 己方属性 */
	private float totalForce;  //全部布阵英雄的战斗力和
	/** 我的布阵武将队列 */
	public EmbattleFormationPos[] efp;
	/** 敌方布阵武将队列 */
	public EmbattleFormationPos[] enemyEFP;
	/// <summary>
	/// Assigned only in GainEnemyTrialsEmbattle, so UpEmbattle, ShowFriend and the revive handler
	/// depend on GainHeroTrialsEmbattle having run first.
	/// </summary>
	private HeroTrialProxy trialProxy;
	/// <summary>
	/// Starts at 6 and is overwritten in GainHeroTrialsEmbattle from the formation table;
	/// MSGUpBattle refuses a new hero once sum reaches it.
	/// </summary>
	private int MaxSum=6;//最多可以上场，判断是否等级够开格子用
	/// <summary>
	/// Number of heroes currently in slots, own and friend together; every add path increments it
	/// and every remove path decrements it.
	/// </summary>
	private int sum;//英雄个数
	private ulong enemyUid;//敌人UID
	/// <summary>
	/// oneTime and twoTime are the durations passed to EffOne: the short one for a single slot
	/// change, the long one for flashing all filled slots when the formation is full.
	/// </summary>
	private float oneTime=1.0f;
	private float twoTime=2f;
	/// <summary>
	/// Slot i's own-hero Uid, or 0 when slot i is empty or holds a friend hero; index i always
	/// matches efp[i], and this array is what gets sent to the server.
	/// </summary>
	private List<ulong> mineEmbattleHeros=new List<ulong>(){0ul,0ul,0ul,0ul,0ul,0ul};//布阵英雄 我的长度为6 敌方也是6
	/// <summary>
	/// Slot i's friend employ-record uid (NGTEmployHero.uid), or 0. SetEmbattlePosData and
	/// SetFriendEmbattlePosData zero the other list's entry, so a slot never holds both kinds.
	/// </summary>
	private List<ulong> friendEmbattleHeros=new List<ulong>(){0ul,0ul,0ul,0ul,0ul,0ul};//布阵好友英雄
	/// <summary>
	/// Only employable friend heroes whose use flag is false; GainFriendHero searches this list, so
	/// a friend hero missing from it is treated as unavailable everywhere.
	/// </summary>
	private List<NGTEmployHero> friendHeroList=new List<NGTEmployHero>();//好友英雄信息
	private int heroNum;
	private HeroTrialProxy.TrialOneselfHero itemInfo;
	/// <summary>
	/// Guard that lets MSGChallenge act only once; RefreshFriendHero clears it.
	/// </summary>
	private bool bl;
	
	private void Start(){
		// Wires the three buttons; the friend button's handler is later swapped between MSGFeiend
		// and MSGCloseFriend to make it a toggle.
		UIEventListener.Get(challengeBtn).onClick=MSGChallenge;
		UIEventListener.Get(close).onClick=MSGEnemyInfoWndClose;
		UIEventListener.Get(friendBtn.gameObject).onClick=MSGFeiend;
	}
	
	private void Update(){
	}
	
	/// <summary>
	/// Entry point that activates the window and rebuilds both formations from the proxies' current
	/// data.
	/// </summary>
	public void GainHeroTrialsEmbattle(){
		gameObject.SetActive(true);
		HeroTrialProxy proxy = (HeroTrialProxy)Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME);
		List<HeroTrialProxy.TrialOneselfHero> heroInfo=new List<HeroTrialProxy.TrialOneselfHero>();
		//是否满足布阵位数大于1
		Dictionary<int,Form> embattleInfo=DBStore.instance.FormDic();
		// Copies the proxy's values so that sorting does not reorder the proxy's own collection.
		heroSortList= new List<HeroTrialProxy.TrialOneselfHero>(proxy.trialOneselfHeroList.Values);
		heroSortList.Sort(SortHeroList);
		// Runs before MaxSum is recomputed, so the slot cap set below applies only to later
		// clicks, not to heroes restored from the server.
		ShowMyembattle(heroSortList);
		string tranks=string.Empty;
		if(proxy.trialTollgate.nZone!=0){
			tranks=DBStore.instance.getArena(proxy.trialTollgate.nZone).Name+proxy.trialTollgate.unZoneRank.ToString();
		}else{
			tranks=string.Empty;
		}
		PlayerProxy info = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		// The last qualifying entry in the dictionary's enumeration order wins. With rows in
		// ascending level order, for example levels 1, 20 and 40 giving 3, 5 and 6 slots, a level
		// 25 player gets MaxSum 5.
		foreach(KeyValuePair<int,Form> item in embattleInfo){
			if(item.Value.RoleLevel<=info.level){
				MaxSum=item.Value.FormNum;
			}
		}
		myName.text=string.Format("[b]{0}[-]",info.name);
		CalculateFight();
		// Sets trialProxy, which later handlers rely on.
		GainEnemyTrialsEmbattle();
	}
	
	private void ShowFriendHero(List<NGTEmployHero> friend){//展示好友武将item
		// Hands the list length to the wrap content, which calls InitFriend for each visible row.
		PublicFunction.SetPUIWrapContent(friendWrap,false,friend.Count,9,null,InitFriend);
	}
	
	/// <summary>
	/// Rebuilds the list of employable friend heroes, skipping those already marked as used, and
	/// redraws the friend list.
	/// </summary>
	public void SetFriendHero(){
		FriendProxy friendProxy=(FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
		friendHeroList.Clear();
		if(friendProxy.FrEmployHero.Count>0){
			for(int i=0;i<friendProxy.FrEmployHero.Count;i++){
				if(!friendProxy.FrEmployHero[i].use){
					friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		ShowFriendHero(friendHeroList);
	}
	
	/// <summary>
	/// Called to resync after friend data changes. It rebuilds friendHeroList, then checks each
	/// friend slot against it, and it reopens the challenge guard.
	/// </summary>
	public void RefreshFriendHero(){
		bl=false;
		FriendProxy friendProxy=(FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
		friendHeroList.Clear();
		if(friendProxy.FrEmployHero.Count>0){
			for(int i=0;i<friendProxy.FrEmployHero.Count;i++){
				if(!friendProxy.FrEmployHero[i].use){
					friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
				}
			}
		}
		// A friend slot whose hero is no longer available is emptied and its item destroyed, and
		// sum drops by one. One that is still available is redrawn, unless its hero id duplicates
		// an own hero already placed.
		for(int i=0;i<friendEmbattleHeros.Count;i++){
			if(friendEmbattleHeros[i]!=0){
				if(GainFriendHero((uint)friendEmbattleHeros[i])==null){
					friendEmbattleHeros[i]=0;
					efp[i].mtid=0;
					efp[i].muid=0;
					efp[i].heroType=EmbattleProxy.HeroType.Friend;
					efp[i].playerID=0;
					sum--;
					if(efp[i].item!=null){
						UnityEngine.Object.DestroyImmediate(efp[i].item);
					}
				}else if(!FriendRepeatHero((uint)friendEmbattleHeros[i])){
					SetFriendEmbattlePosData(i,GainFriendHero((uint)friendEmbattleHeros[i]));
				}
			}
		}
		ShowFriendHero(friendHeroList);
		
	}
	
	/// <summary>
	/// Wrap callback for one friend row; index indexes friendHeroList, so the list must not shrink
	/// between ShowFriendHero and the callbacks.
	/// </summary>
	private void InitFriend(GameObject item,int index){//Wrap回调方法
		FriendProxy friendProxy=(FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
		NGTEmployHero info = friendHeroList[index];
		GameObject icon=null;
		// Reuses the row's existing icon child, found by a name containing "Btn", so that recycled
		// rows do not pile up icons; a null icon lets the resource manager create one.
		for(int i=0;i<item.transform.childCount;i++){
			if(item.transform.GetChild(i).name.Contains("Btn")){
				icon=item.transform.GetChild(i).gameObject;
			}
		}
		icon=Game.GetResourceManager().GetIconByKey(icon,(int)info.heroid,IconType.HeroIcon,10,IconSize.Thick);
		icon.transform.parent=item.transform;
		icon.name="Btn";
		icon.transform.localPosition=new Vector3(0,17,0);
		icon.transform.localScale=Vector3.one;
		UILabel uiName=PublicFunction.GetComponentByLocalPath<UILabel>(item,"GameObject/Name");
		// The owner's display name is shown only when the employ record's uid is also a key in the
		// friend dictionary; otherwise the label keeps its old text.
		if(friendProxy.FriendDic.ContainsKey(info.uid)){
			uiName.text=string.Format("[b]{0}",friendProxy.FriendDic[info.uid].idnm.name);
		}
		
		// A friend already in a slot gets the remove handler and the slot index stored as pos, so
		// UnFriendEmbattleItem knows which slot to clear.
		if(friendEmbattleHeros.Contains(info.uid)){
			UIEventListener.Get(item).onClick=MSGUnBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(true);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			for(int i=0;i<mineEmbattleHeros.Count;i++){
				if(friendEmbattleHeros[i]==info.uid){
					item.GetComponent<TrialHeroItem>().pos=i;
				}
			}
		}else{
			UIEventListener.Get(item).onClick=MSGUpBattle;
			icon.GetComponent<UIIconManager>().EmbattleCover(false);
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
		}
		icon.GetComponent<UIIconManager>().SetStar((int)info.star,false);
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
		
		icon.GetComponent<BoxCollider>().enabled=false;
		// For friend rows, uid and tid both carry the hero id, while playerID carries the
		// employ-record uid used for lookups and slot keys.
		item.GetComponent<TrialHeroItem>().uid=info.heroid;
		item.GetComponent<TrialHeroItem>().tid=(int)info.heroid;
		item.GetComponent<TrialHeroItem>().playerID=info.uid;
		item.GetComponent<TrialHeroItem>().heroType=EmbattleProxy.HeroType.Friend;
		item.transform.localScale=Vector3.one*0.6f;
		
	}
	
	/// <summary>
	/// Sums own heroes' MaxFight from heroSortDic and friend heroes' power. For example, two own
	/// heroes with 1200 and 800 plus a friend with 950 show 2950; ids missing from either source
	/// are skipped.
	/// </summary>
	private void CalculateFight(){//计算我的阵法战斗力
		int fight=0;
		for(int i=0;i<mineEmbattleHeros.Count;i++){
			if(mineEmbattleHeros[i]!=0 &&heroSortDic.ContainsKey(mineEmbattleHeros[i])){
				fight+=heroSortDic[mineEmbattleHeros[i]].heroData.MaxFight;
			}
		}
		for(int i=0;i<friendEmbattleHeros.Count;i++){
			if(friendEmbattleHeros[i]!=0 && GainFriendHero((uint)friendEmbattleHeros[i])!=null){
				fight+=(int)GainFriendHero((uint)friendEmbattleHeros[i]).power;
			}
		}
		myFight.text=string.Format("[b]{0}[-]",fight);
	}
	
	/// <summary>
	/// Rebuilds slots from each record's isBattle flag without skipping dead heroes. Unlike
	/// ShowMyembattle it keeps the existing id lists and leaves the scrolling list untouched.
	/// </summary>
	private void WhetherBattle(List<HeroTrialProxy.TrialOneselfHero> info){
		sum=0;//刷新的时候重置布阵英雄个数
		heroSortDic.Clear();
		totalForce=0;
		for(int i=0;i<efp.Length;i++){
			efp[i].GetComponent<TrialEmbattleItemMove>().tfw=this;
			if(efp[i].item!=null){
				UnityEngine.Object.DestroyImmediate(efp[i].item);
			}
			efp[i].mtid=0;
			efp[i].muid=0;
			UIEventListener.Get(efp[i].gameObject).onClick=MSGUnBattle;
		}
		for(int i=0;i<info.Count;i++){
			if(info[i].isBattle){
				sum++;
				SetEmbattlePosData(info[i].tTrialsAttr.npos-1,info[i]);
			}
			// Dictionary.Add throws on a repeated key, so Uids in the hero list must be unique.
			heroSortDic.Add(info[i].heroData.Uid,info[i]);
		}
	}
	
	/// <summary>
	/// Full rebuild: fresh six-entry id lists and cleared slots, then only living heroes flagged
	/// for battle are placed, at their server position npos, which is 1-based.
	/// </summary>
	private void ShowMyembattle(List<HeroTrialProxy.TrialOneselfHero> info){
		mineEmbattleHeros=new List<ulong>(){0ul,0ul,0ul,0ul,0ul,0ul};
		friendEmbattleHeros=new List<ulong>(){0ul,0ul,0ul,0ul,0ul,0ul};
		heroSortDic.Clear();
		sum=0;//刷新的时候重置布阵英雄个数
		totalForce=0;//刷新是重设属性，
		for(int i=0;i<efp.Length;i++){
			// Gives each slot's drag component a back reference to this window, and makes clicking
			// a slot remove its hero.
			efp[i].GetComponent<TrialEmbattleItemMove>().tfw=this;
			if(efp[i].item!=null){
				UnityEngine.Object.DestroyImmediate(efp[i].item);
			}
			efp[i].mtid=0;
			efp[i].muid=0;
			UIEventListener.Get(efp[i].gameObject).onClick=MSGUnBattle;
		}
		for(int i=0;i<info.Count;i++){
			// Dead heroes stay out of the slots even if the server still marks them as in battle,
			// and they are not counted in sum.
			if(info[i].isBattle && !info[i].isDie){
				sum++;
				SetEmbattlePosData(info[i].tTrialsAttr.npos-1,info[i]);
			}
			heroSortDic.Add(info[i].heroData.Uid,info[i]);
		}
		wrapContent.maxNum=info.Count;
		wrapContent.first=0;
		wrapContent.updateItemCallback=InitHeroData;
		wrapContent.Reset(false);
		// With six or fewer heroes the list's scroll view is disabled; above six it scrolls.
		if(wrapContent.maxNum<=6){
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}else{
			wrapContent.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
	}
	
	/// <summary>
	/// Wrap callback for one own-hero row, indexed into heroSortList. It reuses the row's "BtnIcon"
	/// child when present, so recycled rows keep a single icon.
	/// </summary>
	private void InitHeroData(GameObject item,int index){//Wrap回调方法
		item.name=index.ToString();
		Transform items=item.GetComponent<Transform>();
		GameObject icon=null;
		bool but=false;
		HeroTrialProxy.TrialOneselfHero info = heroSortList[index];
		for(int i=0;i<items.childCount;i++){
			GameObject btn=items.GetChild(i).gameObject;
			if(btn.name=="BtnIcon"){
				icon=Game.GetResourceManager().GetIconByKey(btn,(int)info.heroData.SkinID,IconType.HeroIcon,10,IconSize.Fine);
				but=true;
			}
		}
		if(!but){
			icon=Game.GetResourceManager().GetIconByKey(icon,(int)info.heroData.SkinID,IconType.HeroIcon,10,IconSize.Fine);
		}
		icon.transform.parent=item.transform;
		icon.transform.localPosition=Vector3.zero+new Vector3(8,0);
		icon.name="BtnIcon";
		icon.transform.localScale=Vector3.one;
		icon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
		icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.heroData.Level);
		icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		
		icon.GetComponent<UIIconManager>().SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroData.Uid,info.heroData.GetHeroArms.GetLevel);
		icon.GetComponent<UIIconManager>().SetStar(info.heroData.Star,false);
		icon.GetComponent<BoxCollider>().enabled=false;
		item.GetComponent<TrialHeroItem>().tid=(int)info.heroData.Uid;
		item.GetComponent<TrialHeroItem>().uid=info.heroData.Uid;
		item.GetComponent<TrialHeroItem>().heroType=EmbattleProxy.HeroType.Mine;
		item.transform.localScale=Vector3.one*0.7f;
		// Dead heroes are grayed with empty health and anger, and clicking them opens the revive
		// flow instead of placement.
		if(info.isDie){
			icon.GetComponent<UIIconManager>().ShowIfBattle(false);
			item.GetComponent<TrialHeroItem>().AngerValue(0,(int)info.heroData.Uid);
			item.GetComponent<TrialHeroItem>().hp.value=0;
			item.GetComponent<BoxCollider>().enabled=true;
			icon.GetComponent<UIIconManager>().AllIconGray(true,info.heroData.HeroDB.ItemColor);
			item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
			UIEventListener.Get(item).onClick=MSGReqTrialsReliveHero;
		}else{
			icon.GetComponent<UIIconManager>().AllIconGray(false,info.heroData.HeroDB.ItemColor);
			icon.GetComponent<UIIconManager>().ShowIfBattle(info.isBattle);
			item.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger,(int)info.heroData.Uid);
			// Health bar fill is the current over the original hit points, for example 300 of 1200
			// gives 0.25.
			item.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp / info.tTrialsAttr.nOriHp;
			item.GetComponent<BoxCollider>().enabled=true;
			item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
			icon.GetComponent<BoxCollider>().enabled=false;
			// A placed hero's row removes it on click and records its 0-based slot index in pos,
			// which UnMineEmbattleItem uses directly as the efp index.
			if(mineEmbattleHeros.Contains(info.heroData.Uid)){
				UIEventListener.Get(item).onClick=MSGUnBattle;
				icon.GetComponent<UIIconManager>().TrialEmbattleCover(true);
				for(int i=0;i<mineEmbattleHeros.Count;i++){
					if(mineEmbattleHeros[i]==info.heroData.Uid){
						item.GetComponent<TrialHeroItem>().pos=i;
					}
				}
			}else{
				UIEventListener.Get(item).onClick=MSGUpBattle;
				icon.GetComponent<UIIconManager>().TrialEmbattleCover(false);
				item.GetComponent<TrialHeroItem>().pos=0;
			}
		}
	}
	
	/// <summary>
	/// Comparison for List.Sort giving descending MaxFight: for a at 500 and b at 800 it returns
	/// 300, so b sorts first.
	/// </summary>
	private int SortHeroList(HeroTrialProxy.TrialOneselfHero a,HeroTrialProxy.TrialOneselfHero b){//从打到小的排列出来
		return b.heroData.MaxFight - a.heroData.MaxFight;
	}
	
	/// <summary>
	/// Builds a throwaway copy of the hero at a slot's world position, fades and shrinks it over
	/// 0.3 seconds, and slides it toward world y -0.8 at the same x. MoveOverItemOver destroys it
	/// when the move completes.
	/// </summary>
	private void SetMoveEmbattleOver(Vector3 oright,HeroTrialProxy.TrialOneselfHero info){//移动的item
		GameObject myitem=EmbattleHeroItem((int)info.heroData.SkinID);
		myitem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=myitem.GetComponent<Transform>();
		bool an=false;
		heroItemIcons=Game.GetResourceManager().GetIconByKey(heroItemIcons,(int)info.heroData.SkinID,IconType.HeroIcon,10,IconSize.Thick);
		heroItemIcons.transform.parent=myitem.transform;
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.heroData.Level);
		heroItemIcons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		heroItemIcons.GetComponent<UIIconManager>().SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		heroItemIcons.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroData.Uid,info.heroData.GetHeroArms.GetLevel);
		heroItemIcons.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroData.SkinID,CampProxy.mLastSelfRank);
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		heroItemIcons.GetComponent<UIIconManager>().AllIconGray(false,info.heroData.HeroDB.ItemColor);
		heroItemIcons.GetComponent<UIIconManager>().ShowIfBattle(info.isBattle);
		myitem.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger,(int)info.heroData.Uid);
		myitem.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		myitem.GetComponent<TrialHeroItem>().tid=(int)info.heroData.Uid;
		myitem.GetComponent<TrialHeroItem>().uid=info.heroData.Uid;
		myitem.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(info.heroData.HeroDB.ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.heroData.SkinID).NameID));
		myitem.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
		myitem.transform.parent=transform.FindChild("MyHeroInfo/MovePart").transform;
		myitem.transform.localScale=Vector3.one;
		myitem.transform.position=oright;
		UIWidget[] mysItem=myitem.GetComponentsInChildren<UIWidget>();
		for(int i=0;i<mysItem.Length;i++){
			if(mysItem[i].gameObject!=null){
				TweenAlpha.Begin(mysItem[i].gameObject,0.3f,0);
			}
		}
		if(myitem!=null){
			TweenScale.Begin(myitem,0.3f,new Vector3(0.8f,0.8f,0.8f));
		}
		
		Hashtable allItemSelfTable=new Hashtable();
		allItemSelfTable.Add("position",transform.InverseTransformPoint(new Vector3(oright.x,-0.8f,0)));
		allItemSelfTable.Add("time",0.3f);
		allItemSelfTable.Add("islocal",true);
		// iTween invokes the completion method by name on the oncompletetarget object, so renaming
		// MoveOverItemOver breaks the cleanup.
		allItemSelfTable.Add("oncomplete","MoveOverItemOver");
		allItemSelfTable.Add("oncompletetarget",gameObject);
		allItemSelfTable.Add("oncompleteparams",myitem);
		iTween.MoveTo(myitem,allItemSelfTable);
	}
	
	private void MoveOverItemOver(GameObject go){
		Destroy(go);
	}
	
	/// <summary>
	/// Shared removal handler. A slot with a hero (muid not 0) and a list row holding a
	/// TrialHeroItem are both supported; afterwards the lists and the fight total are refreshed.
	/// </summary>
	private void MSGUnBattle(GameObject go){
		if(go.GetComponent<EmbattleFormationPos>()!=null && go.GetComponent<EmbattleFormationPos>().muid!=0 ){
			UnEmbattlePos(go);
		}
		if(go.GetComponent<TrialHeroItem>()!=null){
			UnEmbattleItem(go);
		}
		wrapContent.RefreshList();
		CalculateFight();
		if(friendPan.enabled){
			friendWrap.RefreshList();
		}
	}
	
	/// <summary>
	/// Returns false when the hero's level is below the threshold in trial base entry 10; if that
	/// value fails to parse the threshold stays 0. A friend hero not found in friendHeroList
	/// passes.
	/// </summary>
	private bool HeroLevelOpen(GameObject go){//我是否满足上阵条件
		uint heroLevel=0;//武将等级开放
		uint.TryParse(DBStore.instance.getTrialBase(10).Value,out heroLevel);
		if(go.GetComponent<TrialHeroItem>().heroType==EmbattleProxy.HeroType.Mine){
			HeroProxy hero = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
			RecruitHero myHero = hero.GetRecruitHero(go.GetComponent<TrialHeroItem>().uid);
			if(myHero.Level<heroLevel){
				return false;
			}
		}else if(go.GetComponent<TrialHeroItem>().heroType==EmbattleProxy.HeroType.Friend){
			if( GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID)!=null && GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID).herolv<heroLevel){
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Placement pipeline: level check, then slot cap, then the per-job count limit and duplicate
	/// check, then slot choice by job. Any rejection shows a tip and returns before the refresh.
	/// </summary>
	private void MSGUpBattle(GameObject go){
		uint heroLevel=0;//武将等级开放
		uint.TryParse(DBStore.instance.getTrialBase(10).Value,out heroLevel);
		if(!HeroLevelOpen(go)){
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("TrialUI00000025",heroLevel));
			return;
		}
		// When full, the currently filled own slots flash with the longer effect.
		if(sum>=MaxSum){
			sum=MaxSum;
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("FormEro000003"));
			Game.GetAudioManager().PlayUIAudio(1002);
			for(int i=0;i<mineEmbattleHeros.Count;i++){
				if(mineEmbattleHeros[i]!=0){
					efp[i].EffOne(twoTime);
				}
			}
			return;
		}
		Game.GetAudioManager().PlayUIAudio(700013);
		// The row's tid is used as the hero table key.
		Hero heroInfo=DBStore.instance.getHero(go.GetComponent<TrialHeroItem>().tid);
		if(embattleHeroCountMeet(heroInfo.HeroID) && TidEmpty(go)){
			// Jobs 1 and 2 take the first empty slot from 0 to 5. Jobs 3 to 5 prefer slots 3 to 5
			// and fall back to 0 to 2. For example, a job 4 hero with slots 3 and 4 filled goes to
			// 5, and with 3 to 5 all filled it goes to 0 if that is empty.
			switch(heroInfo.Job){
			case 1:
			case 2:
				for(int i=0;i<6;i++){
					if(PosEmpty(i)){
						UpEmbattle(go,i);
						break;
					}
				}
				break;
			case 3:
			case 4:
			case 5:
				bool bl=false;
				for(int i=3;i<6;i++){
					if(PosEmpty(i)){
						bl=true;
						UpEmbattle(go,i);
						break;
					}
				}
				if(!bl){
					for(int i=0;i<3;i++){
						if(PosEmpty(i)){
							UpEmbattle(go,i);
							break;
						}
					}
				}
				break;
			}
			UIEventListener.Get(go).onClick=MSGUnBattle;
		}else{
			// A hero already in the formation, either directly or through a friend hero with the
			// same id, gets the duplicate tip; otherwise the job limit tip is shown.
			if(!TidEmpty(go)){
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("Friend00102"));
			}else{
				ShowEmbattleCountTips(heroInfo.HeroID);
			}
			return; 
		}
		wrapContent.RefreshList();
		CalculateFight();
		if(friendPan.enabled){
			friendWrap.RefreshList();
		}
	}
	
	/// <summary>
	/// Friend heroes need a remaining use count, the trial base entry 28 value minus friendCount,
	/// above zero and no friend already in any slot. For example, with entry 28 at 3 and 3 used,
	/// the hero is refused.
	/// </summary>
	private void UpEmbattle(GameObject go,int i){
		if(go.GetComponent<TrialHeroItem>().heroType==EmbattleProxy.HeroType.Mine){
			MineUpEmbattle(go,i);
		}
		if(go.GetComponent<TrialHeroItem>().heroType==EmbattleProxy.HeroType.Friend){
			int num=int.Parse(DBStore.instance.getTrialBase(28).Value);
			if(num-trialProxy.trialTollgate.friendCount>0){
				
				if(ISFriendEmpty()){
					FriendUpEmbattle(go,i);
				}else{
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("Friend00101"));
				}
			}else{
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("TrialUI00000035"));
			}
		}
	}
	
	/// <summary>
	/// SetEmbattlePosData must run before SetMoveEmbattlePos, because the latter hides the slot's
	/// new item, which must already exist, until the flying copy lands.
	/// </summary>
	private void MineUpEmbattle(GameObject go,int i){
		SetEmbattlePosData(i,heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
		SetMoveEmbattlePos(go.transform.position,i,heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
		
		sum++;
		efp[i].EffOne(oneTime);
	}
	
	private void FriendUpEmbattle(GameObject go,int i){
		if(GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID)!=null){
			SetFriendEmbattlePosData(i,GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID));
			SetMoveFriendEmbattlePos(go.transform.position,i,GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID));
			sum++;
			totalForce+=(float)GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID).power;
		}
	}
	
	/// <summary>
	/// Removal triggered by clicking a slot; the slot component's pos is 1-based, hence the pos-1
	/// indexing in both branches.
	/// </summary>
	private void UnEmbattlePos(GameObject go){
		if(go.GetComponent<EmbattleFormationPos>().heroType==EmbattleProxy.HeroType.Mine){
			UnMineEmbattlePos(go);
		}else{
			UnFriendEmbattlePos(go);
		}
	}
	
	/// <summary>
	/// The flying copy is started before the slot item is destroyed, and the hero's record is read
	/// through muid before muid is zeroed, so these lines must stay in this order.
	/// </summary>
	private void UnMineEmbattlePos(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700014);
		SetMoveEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos-1].transform.position,heroSortDic[go.GetComponent<EmbattleFormationPos>().muid]);

		UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
		go.GetComponent<EmbattleFormationPos>().item=null;
		mineEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos-1]=0;
		heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].isBattle=false;
		go.GetComponent<EmbattleFormationPos>().muid=0;
		go.GetComponent<EmbattleFormationPos>().mtid=0;
		efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TrialEmbattleItemMove>().uid=0;
		efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TrialEmbattleItemMove>().tid=0;
		sum--;
	}
	
	/// <summary>
	/// Does nothing when the friend hero is no longer in friendHeroList. Otherwise it clears the
	/// slot and stops any iTween on this window named MoveMaxFightValue.
	/// </summary>
	private void UnFriendEmbattlePos(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700014);
		if( GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID)!=null){
			SetMoveFriendEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos-1].transform.position,GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID));
			UnityEngine.Object.DestroyImmediate((go.GetComponent<EmbattleFormationPos>().item));
			go.GetComponent<EmbattleFormationPos>().item=null;
			friendEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos-1]=0;
			totalForce-=(float)GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).power;
			go.GetComponent<EmbattleFormationPos>().muid=0;
			go.GetComponent<EmbattleFormationPos>().mtid=0;
			go.GetComponent<EmbattleFormationPos>().playerID=0;
			efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TrialEmbattleItemMove>().uid=0;
			efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TrialEmbattleItemMove>().tid=0;
			efp[go.GetComponent<EmbattleFormationPos>().pos-1].GetComponent<TrialEmbattleItemMove>().playerID=0;
			sum--;
			Component[] components=gameObject.GetComponents(typeof(iTween));
			if(components.Length!=0){
				iTween.StopByName(gameObject,"MoveMaxFightValue");
			}
		}
	}
	
	/// <summary>
	/// Removal triggered by clicking a list row; the row's pos is a 0-based slot index, unlike the
	/// slot component's pos.
	/// </summary>
	private void UnEmbattleItem(GameObject go){
		if(go.GetComponent<TrialHeroItem>().heroType==EmbattleProxy.HeroType.Mine){
			UnMineEmbattleItem(go);
		}else{
			UnFriendEmbattleItem(go);
		}
	}
	
	private void UnMineEmbattleItem(GameObject go){
		HeroProxy myHero=(HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		Game.GetAudioManager().PlayUIAudio(1001);
		SetMoveEmbattleOver(efp[go.GetComponent<TrialHeroItem>().pos].transform.position,heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
		UnityEngine.Object.DestroyImmediate(efp[go.GetComponent<TrialHeroItem>().pos].item);
		efp[go.GetComponent<TrialHeroItem>().pos].item=null;
		mineEmbattleHeros[go.GetComponent<TrialHeroItem>().pos]=0;
		efp[go.GetComponent<TrialHeroItem>().pos].muid=0;
		efp[go.GetComponent<TrialHeroItem>().pos].mtid=0;
		efp[go.GetComponent<TrialHeroItem>().pos].EffOne(oneTime);
		sum--;
	}
	
	private void UnFriendEmbattleItem(GameObject go){
		if( GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID)!=null){
			Game.GetAudioManager().PlayUIAudio(1001);
			SetMoveFriendEmbattleOver(efp[go.GetComponent<TrialHeroItem>().pos].transform.position,GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID));
			UnityEngine.Object.DestroyImmediate(efp[go.GetComponent<TrialHeroItem>().pos].item);
			efp[go.GetComponent<TrialHeroItem>().pos].item=null;
			friendEmbattleHeros[go.GetComponent<TrialHeroItem>().pos]=0;
			efp[go.GetComponent<TrialHeroItem>().pos].muid=0;
			efp[go.GetComponent<TrialHeroItem>().pos].mtid=0;
			efp[go.GetComponent<TrialHeroItem>().pos].playerID=0;
			efp[go.GetComponent<TrialHeroItem>().pos].EffOne(oneTime);
			sum--;
		}
	}
	
	/// <summary>
	/// Creates the flying copy that travels from the clicked row's position to slot i over 0.3
	/// seconds, and hides the slot item meanwhile; MoveOverItem shows it again on arrival.
	/// </summary>
	private void SetMoveEmbattlePos(Vector3 oright,int i,HeroTrialProxy.TrialOneselfHero info){//创建一个移动的Item
		//输赢血量怒气用
		heroNum=i;
		// heroNum and itemInfo record the most recent placement.
		itemInfo=info;
		GameObject myitem=EmbattleHeroItem((int)info.heroData.SkinID);
		myitem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=myitem.GetComponent<Transform>();
		bool an=false;
		heroItemIcons=Game.GetResourceManager().GetIconByKey(heroItemIcons,(int)info.heroData.SkinID,IconType.HeroIcon,10,IconSize.Thick);
		heroItemIcons.transform.parent=myitem.transform;
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.heroData.Level);
		heroItemIcons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		heroItemIcons.GetComponent<UIIconManager>().SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		heroItemIcons.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroData.Uid,info.heroData.GetHeroArms.GetLevel);
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		myitem.GetComponent<TrialHeroItem>().pos=i;
		myitem.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger,(int)info.tTrialsAttr.unHeroTid);
		myitem.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		myitem.GetComponent<TrialHeroItem>().tid=(int)info.heroData.Uid;
		myitem.GetComponent<TrialHeroItem>().uid=info.heroData.Uid;
		myitem.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(info.heroData.HeroDB.ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.heroData.SkinID).NameID));
		myitem.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
		myitem.transform.parent=transform.FindChild("MyHeroInfo/MovePart").transform;
		myitem.transform.localScale=Vector3.one;
		myitem.transform.position=oright;
		efp[i].item.gameObject.SetActive(false);
		Hashtable allItemSelfTable=new Hashtable();
		allItemSelfTable.Add("position",transform.InverseTransformPoint(efp[i].transform.position));
		allItemSelfTable.Add("time",0.3f);
		allItemSelfTable.Add("islocal",true);
		allItemSelfTable.Add("oncomplete","MoveOverItem");
		allItemSelfTable.Add("oncompletetarget",gameObject);
		allItemSelfTable.Add("oncompleteparams",myitem);
		iTween.MoveTo(myitem,allItemSelfTable);
	}

	/// <summary>
	/// Looks up the destination slot through the copy's pos; if the slot item was destroyed during
	/// the flight, only the copy is removed.
	/// </summary>
	private void MoveOverItem(GameObject go){//飞行item移动结束后要做的动作
		if(efp[go.GetComponent<TrialHeroItem>().pos].item!=null){
			efp[go.GetComponent<TrialHeroItem>().pos].item.gameObject.SetActive(true);
		}
		Destroy(go);
	}
	
	/// <summary>
	/// Builds the fixed item shown in own slot i, which is 0-based, and records the hero in the
	/// slot component, its drag component and mineEmbattleHeros. Any previous item there is
	/// destroyed first.
	/// </summary>
	private void SetEmbattlePosData(int i, HeroTrialProxy.TrialOneselfHero info){//创建固定的英雄插入位置item
		if(efp[i].item!=null){
			UnityEngine.Object.DestroyImmediate(efp[i].item);
		}
		efp[i].item=null;
		efp[i].mtid=info.heroData.HeroDB.HeroID;
		efp[i].playerID=0;
		efp[i].muid=info.heroData.Uid;
		efp[i].heroType=EmbattleProxy.HeroType.Mine;
		GameObject myitem=EmbattleHeroItem((int)info.heroData.SkinID);
		myitem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=myitem.GetComponent<Transform>();
		bool an=false;
		//遍历找btn
		for(int j=0;j<myTrans.childCount;j++){
			GameObject go=myTrans.GetChild(j).gameObject;
			if(go.name=="Btn"){
				heroItemIcons=Game.GetResourceManager()
					.GetIconByKey(go,(int)info.heroData.SkinID,IconType.HeroIcon,10,IconSize.Fine);
				an=true;
			}
		}
		if(!an){
			heroItemIcons=Game.GetResourceManager()
				.GetIconByKey(heroItemIcons,(int)info.heroData.SkinID,IconType.HeroIcon,10,IconSize.Fine);
		}
		myitem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=new Vector3(0,0,0);
		heroItemIcons.name="Btn";
		heroItemIcons.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroData.Uid,CampProxy.mLastSelfRank);
		heroItemIcons.transform.parent=myitem.transform;
		heroItemIcons.transform.localPosition=Vector3.zero;
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.transform.localEulerAngles=new Vector3(0,0,0);
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.heroData.Level);
		heroItemIcons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.heroData.EvolutionID);
		heroItemIcons.GetComponent<UIIconManager>().SetHeroAwake(info.heroData.HeroTalentData.AwakeLevel);
		heroItemIcons.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroData.Uid,info.heroData.GetHeroArms.GetLevel);
		heroItemIcons.GetComponent<UIIconManager>().SetStar(info.heroData.Star,false);
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		myitem.GetComponent<TrialHeroItem>().hp.value=(float)info.tTrialsAttr.nCurHp / (float)info.tTrialsAttr.nOriHp;
		myitem.GetComponent<TrialHeroItem>().AngerValue(info.tTrialsAttr.nAnger,(int)info.heroData.Uid);
		PlayerProxy NameProxy=(PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		
		myitem.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(info.heroData.HeroDB.ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.heroData.SkinID).NameID));
		myitem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
		// The slot copy loses the list-row collider and drag component so that clicks reach the
		// slot itself; Destroy takes effect at the end of the frame.
		Destroy(myitem.GetComponent<BoxCollider>());
		Destroy(myitem.GetComponent<UIDragScrollView>());
		myitem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		// Mirrors the slot's contents into its drag component, which uses these values when the
		// hero is dragged elsewhere.
		efp[i].GetComponent<TrialEmbattleItemMove>().uid=info.heroData.Uid;
		efp[i].GetComponent<TrialEmbattleItemMove>().tid=info.heroData.HeroDB.HeroID;
		efp[i].GetComponent<TrialEmbattleItemMove>().pos=efp[i].pos;
		efp[i].GetComponent<TrialEmbattleItemMove>().playerID=0;
		efp[i].GetComponent<TrialEmbattleItemMove>().heroType=EmbattleProxy.HeroType.Mine;
		myitem.transform.parent=efp[i].transform;
		myitem.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
		myitem.transform.localPosition=Vector3.zero;
		myitem.transform.localEulerAngles=new Vector3(0,0,0);
		efp[i].item=myitem;
		mineEmbattleHeros[i]=info.heroData.Uid;
		// Clearing the friend entry keeps a slot from holding an own hero and a friend hero at
		// once.
		friendEmbattleHeros[i]=0;
	}
	
	/// <summary>
	/// Friend counterpart of SetEmbattlePosData. It keys the slot by the employ-record uid, shows
	/// full health since friend heroes carry no trial health, and takes anger from the hero table's
	/// base value when the hero id is found.
	/// </summary>
	private void SetFriendEmbattlePosData(int i,NGTEmployHero info){//创建固定的英雄插入位置item
		if(efp[i].item!=null){
			UnityEngine.Object.DestroyImmediate(efp[i].item);
		}
		efp[i].item=null;
		efp[i].mtid=(int)info.heroid;
		efp[i].playerID=info.uid;
		efp[i].muid=info.heroid;
		efp[i].heroType=EmbattleProxy.HeroType.Friend;
		GameObject myitem=EmbattleHeroItem((int)info.heroid);
		myitem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=myitem.GetComponent<Transform>();
		bool an=false;
		//遍历找btn
		for(int j=0;j<myTrans.childCount;j++){
			GameObject go=myTrans.GetChild(j).gameObject;
			if(go.name=="Btn"){
				heroItemIcons=Game.GetResourceManager()
					.GetIconByKey(go,(int)info.heroid,IconType.HeroIcon,10,IconSize.Fine);
				an=true;
			}
		}
		if(!an){
			heroItemIcons=Game.GetResourceManager()
				.GetIconByKey(heroItemIcons,(int)info.heroid,IconType.HeroIcon,10,IconSize.Fine);
		}
		myitem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=new Vector3(0,0,0);
		heroItemIcons.name="Btn";
		heroItemIcons.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid,CampProxy.mLastSelfRank);
		heroItemIcons.transform.parent=myitem.transform;
		heroItemIcons.transform.localPosition=Vector3.zero;
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.transform.localEulerAngles=new Vector3(0,0,0);
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
		heroItemIcons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
		heroItemIcons.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
		heroItemIcons.GetComponent<UIIconManager>().SetArmsIcon((int)info.uid,(int)info.armsLv);
		heroItemIcons.GetComponent<UIIconManager>().SetStar((int)info.star,false);
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		myitem.GetComponent<TrialHeroItem>().hp.value=1;
		Hero friend=DBStore.instance.getHero((int)info.heroid);
		if(friend!=null){
			myitem.GetComponent<TrialHeroItem>().AngerValue(friend.Anger,friend.HeroID);
		}
		PlayerProxy NameProxy=(PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		Destroy(myitem.GetComponent<BoxCollider>());
		Destroy(myitem.GetComponent<UIDragScrollView>());
		myitem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		efp[i].GetComponent<TrialEmbattleItemMove>().uid= info.uid;
		efp[i].GetComponent<TrialEmbattleItemMove>().tid=(int)info.uid;
		efp[i].GetComponent<TrialEmbattleItemMove>().pos=efp[i].pos;
		efp[i].GetComponent<TrialEmbattleItemMove>().playerID=info.uid;
		efp[i].GetComponent<TrialEmbattleItemMove>().heroType=EmbattleProxy.HeroType.Friend;
		myitem.transform.parent=efp[i].transform;
		myitem.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
		myitem.transform.localPosition=Vector3.zero;
		myitem.transform.localEulerAngles=new Vector3(0,0,0);
		efp[i].item=myitem;
		friendEmbattleHeros[i]=info.uid;
		mineEmbattleHeros[i]=0;
	}
	
	/// <summary>
	/// Friend counterpart of SetMoveEmbattlePos, with the same 0.3 second flight into slot i and
	/// the same completion handler.
	/// </summary>
	private void SetMoveFriendEmbattlePos(Vector3 oright,int i,NGTEmployHero info){
		heroNum=i;
		GameObject myitem=EmbattleHeroItem((int)info.heroid);
		myitem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=myitem.GetComponent<Transform>();
		bool an=false;
		heroItemIcons=Game.GetResourceManager().GetIconByKey(heroItemIcons,(int)info.heroid,IconType.HeroIcon,10,IconSize.Thick);
		heroItemIcons.transform.parent=myitem.transform;
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
		heroItemIcons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
		heroItemIcons.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
		heroItemIcons.GetComponent<UIIconManager>().SetArmsIcon((int)info.uid,(int)info.armsLv);
		heroItemIcons.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid,CampProxy.mLastSelfRank);
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		heroItemIcons.GetComponent<UIIconManager>().SetStar((int)info.star,false);
		myitem.GetComponent<TrialHeroItem>().pos=i;
		Hero friend=DBStore.instance.getHero((int)info.heroid);
		if(friend!=null){
			myitem.GetComponent<TrialHeroItem>().AngerValue(friend.Anger,friend.HeroID);
		}
		myitem.GetComponent<TrialHeroItem>().hp.value=1;
		heroItemIcons.transform.localPosition=new Vector3(0,4,0);
		myitem.transform.parent=transform.FindChild("MyHeroInfo/MovePart").transform;
		myitem.transform.localScale=Vector3.one;
		myitem.transform.position=oright;
		efp[i].item.gameObject.SetActive(false);
		Hashtable allItemSelfTable=new Hashtable();
		allItemSelfTable.Add("position",transform.InverseTransformPoint(efp[i].transform.position));
		allItemSelfTable.Add("time",0.3f);
		allItemSelfTable.Add("islocal",true);
		allItemSelfTable.Add("oncomplete","MoveOverItem");
		allItemSelfTable.Add("oncompletetarget",gameObject);
		allItemSelfTable.Add("oncompleteparams",myitem);
		iTween.MoveTo(myitem,allItemSelfTable);
	}
	
	/// <summary>
	/// Clones the heroItem template and activates it; the caller owns the clone and must parent or
	/// destroy it.
	/// </summary>
	private GameObject EmbattleHeroItem(int tid){
		GameObject go=null;
		go=Instantiate(heroItem.gameObject) as GameObject;
		Hero hero=DBStore.instance.getHero(tid);
		go.SetActive(true);
		return go;
	}
	
	/// <summary>
	/// Friend counterpart of SetMoveEmbattleOver; the copy fades and moves toward world x 0 at the
	/// slot's height before being destroyed.
	/// </summary>
	private void SetMoveFriendEmbattleOver(Vector3 oright,NGTEmployHero info){
		GameObject heroItem=EmbattleHeroItem((int)info.heroid);
		heroItem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=heroItem.GetComponent<Transform>();
		bool an=false;
		heroItemIcons=Game.GetResourceManager().GetIconByKey(heroItemIcons,(int)info.heroid,IconType.HeroIcon,10,IconSize.Thick);
		heroItemIcons.transform.parent=heroItem.transform;
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
		heroItemIcons.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
		heroItemIcons.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
		heroItemIcons.GetComponent<UIIconManager>().SetArmsIcon((int)info.uid,(int)info.armsLv);
		heroItemIcons.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid,CampProxy.mLastSelfRank);
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		heroItemIcons.GetComponent<UIIconManager>().SetStar((int)info.star,false);
		Hero friend=DBStore.instance.getHero((int)info.heroid);
		if(friend!=null){
			heroItem.GetComponent<TrialHeroItem>().AngerValue(friend.Anger,friend.HeroID);
		}
		heroItem.GetComponent<TrialHeroItem>().hp.value=1;
		heroItemIcons.transform.localPosition=new Vector3(0,4,0);
		heroItem.transform.parent=transform.FindChild("MyHeroInfo/MovePart").transform;
		heroItem.transform.localScale=Vector3.one;
		heroItem.transform.position=oright;
		Transform[] her=heroItem.GetComponentsInChildren<Transform>();
		for(int j=0;j<her.Length;j++){
			if(her[j].GetComponent<UIWidget>()!=null){
				TweenAlpha.Begin(her[j].gameObject,0.3f,0);
			}
		}
		TweenScale.Begin(heroItem,0.3f,new Vector3(0.8f,0.8f,0.8f));
		Hashtable allItemSelfTable=new Hashtable();
		allItemSelfTable.Add("position",transform.InverseTransformPoint(new Vector3(0,oright.y,0)));
		allItemSelfTable.Add("time",0.3f);
		allItemSelfTable.Add("islocal",true);
		allItemSelfTable.Add("oncomplete","MoveOverItemOver");
		allItemSelfTable.Add("oncompletetarget",gameObject);
		allItemSelfTable.Add("oncompleteparams",heroItem);
		iTween.MoveTo(heroItem,allItemSelfTable);
	}
	
	/// <summary>
	/// Hides the slot item for an own hero with this uid, so only the dragged copy is visible.
	/// </summary>
	public void MSGSelectItem(ulong uid){//挑选时，就屏蔽黑点
		if(mineEmbattleHeros.Contains(uid)){
			for(int i=0;i<mineEmbattleHeros.Count;i++){
				if(mineEmbattleHeros[i]==uid){
					efp[i].item.gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Applies a drag between 1-based slots fpos and tpos. The target slot always flashes, and the
	/// source slot flashes only when something was swapped back into it (tid not 0).
	/// </summary>
	public void SetHeroEnterCamp(ulong fid,int fpos,ulong tid,int tpos,EmbattleProxy.HeroType fheroType,EmbattleProxy.HeroType theroType){
		HeroProxy hero = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
		if(tid!=0){
			efp[fpos-1].EffOne(oneTime);//动态阵法下做
		}
		efp[tpos-1].EffOne(oneTime);     //动态阵法下做
		RefreshEmbattleHero(fid,fpos,tid,tpos,fheroType,theroType);
		
		wrapContent.RefreshList();
		if(friendPan.enabled){
			friendWrap.RefreshList();
		}
	}
	
	/// <summary>
	/// Restores the slot item hidden by MSGSelectItem, using the first slot that holds the uid in
	/// the list matching heroType.
	/// </summary>
	public void MSGCloseItem(ulong uid,EmbattleProxy.HeroType heroType){//点击取消的时恢复
		if(heroType==EmbattleProxy.HeroType.Mine){
			if(mineEmbattleHeros.Contains(uid)){
				efp[mineEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
			}
		}else{
			if(friendEmbattleHeros.Contains(uid)){
				efp[friendEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Moves the dragged hero (fid) into tpos and the displaced hero (tid) into fpos; if tpos was
	/// empty, fpos is cleared. sum is left alone because a move adds and removes the same count.
	/// </summary>
	private void RefreshEmbattleHero(ulong fid,int fpos,ulong tid,int tpos,EmbattleProxy.HeroType fheroType,EmbattleProxy.HeroType theroType){
		Game.GetAudioManager().PlayUIAudio(1001);
		if(efp[fpos-1].item!=null){
			UnityEngine.Object.DestroyImmediate(efp[fpos-1].item);
			efp[fpos-1].item=null;
		}
		if(efp[tpos-1].item!=null){
			UnityEngine.Object.DestroyImmediate(efp[tpos-1].item);
			efp[tpos-1].item=null;
		}
		
		// Example: own hero in slot 2 dropped on empty slot 5 gives SetEmbattlePosData(4, hero),
		// then slot index 1's fields and mineEmbattleHeros[1] are zeroed.
		if(fid!=0){
			if(fheroType==EmbattleProxy.HeroType.Mine){
				SetEmbattlePosData(tpos-1,heroSortDic[fid]);
			}else{
				SetFriendEmbattlePosData(tpos-1,GainFriendHero((uint)fid));
			}
		}
		if(tid!=0){
			if(theroType==EmbattleProxy.HeroType.Mine){
				SetEmbattlePosData(fpos-1,heroSortDic[tid]);
			}else{
				SetFriendEmbattlePosData(fpos-1,GainFriendHero((uint)tid));
			}
		}else{
			efp[fpos-1].mtid=0;
			efp[fpos-1].muid=0;
			efp[fpos-1].playerID=0;
			efp[fpos-1].GetComponent<TrialEmbattleItemMove>().tid=0;
			efp[fpos-1].GetComponent<TrialEmbattleItemMove>().uid=0;
			efp[fpos-1].GetComponent<TrialEmbattleItemMove>().playerID=0;
			if(fheroType==EmbattleProxy.HeroType.Mine){
				mineEmbattleHeros[fpos-1]=0;
			}else{
				friendEmbattleHeros[fpos-1]=0;
			}
		}
	}

	/// <summary>
	/// Fills the enemy name and power labels from the trial proxy and builds the enemy slots.
	/// </summary>
	private void GainEnemyTrialsEmbattle(){
		trialProxy=(HeroTrialProxy)Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME);
		enemyUid=trialProxy.trialEnemyHero.unUserID;
		string tranks=string.Empty;
		if(trialProxy.trialEnemyHero.nZone!=0){
			tranks=DBStore.instance.getArena(trialProxy.trialEnemyHero.nZone).Name+trialProxy.trialEnemyHero.unZoneRank.ToString();
		}else{
			tranks=string.Empty;
		}
		enemyName.text=string.Format("[b]{0}[-]",trialProxy.trialEnemyHero.name);
		enemyFight.text=string.Format("[b]{0}[-]",trialProxy.trialEnemyHero.unBattlePower);
		ShowEnemyIcon(trialProxy.trialEnemyHero.campHeroTIDList);
	}
	
	/// <summary>
	/// Entries with hero id 0 are skipped; npos is 1-based.
	/// </summary>
	private void ShowEnemyIcon(List<TTrialsAttr> info){//创建固定的英雄插入敌方item
		for(int i=0;i<info.Count;i++){
			if(info[i].unHeroTid!=0){
				SetEnemyEmbattlePosData(info[i].npos-1,info[i]);
			}
		}
	}
	
	/// <summary>
	/// Builds a mirrored enemy slot item. The star count comes from the matching tid in the enemy's
	/// camp role lists, and the last match wins.
	/// </summary>
	private void SetEnemyEmbattlePosData(int i,TTrialsAttr info){//创建固定的英雄插入敌方item
		if(enemyEFP[i].item!=null){
			UnityEngine.Object.DestroyImmediate(enemyEFP[i].item);
		}
		enemyEFP[i].item=null;
		HeroTrialProxy proxy=(HeroTrialProxy)Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME);
		GameObject myitem=EmbattleHeroItem((int)info.unHeroTid);
		myitem.gameObject.SetActive(true);
		GameObject heroItemIcons=null;
		Transform myTrans=myitem.GetComponent<Transform>();
		bool an=false;
		//遍历找btn
		for(int j=0;j<myTrans.childCount;j++){
			GameObject go=myTrans.GetChild(j).gameObject;
			if(go.name=="Btn"){
				heroItemIcons=Game.GetResourceManager()
					.GetIconByKey(go,(int)info.unHeroTid,IconType.HeroIcon,10,IconSize.Fine);
				an=true;
			}
		}
		if(!an){
			heroItemIcons=Game.GetResourceManager()
				.GetIconByKey(heroItemIcons,(int)info.unHeroTid,IconType.HeroIcon,10,IconSize.Fine);
		}
		Destroy(myitem.GetComponent<BoxCollider>());
		Destroy(myitem.GetComponent<UIDragScrollView>());
		heroItemIcons.GetComponent<UIIconManager>().SetPlayerIcon((int)info.unHeroTid,(int)proxy.trialTollgate.campTitle);
		heroItemIcons.transform.parent=myitem.transform;
		heroItemIcons.GetComponent<BoxCollider>().enabled=false;
		heroItemIcons.GetComponent<UIIconManager>().SetNewHeroLv((int)info.nLevel);
		for(int j=0;j<proxy.trialEnemyHero.campHeroList.roles.Count;j++){
			for(int m=0;m<proxy.trialEnemyHero.campHeroList.roles[j].heros.Count;m++){
				if(info.unHeroTid==proxy.trialEnemyHero.campHeroList.roles[j].heros[m].tid){
					heroItemIcons.GetComponent<UIIconManager>().SetStar((int)proxy.trialEnemyHero.campHeroList.roles[j].heros[m].star,false);
				}
			}
		}
		// The icon image is rotated 180 degrees about y, mirroring the enemy heroes.
		heroItemIcons.GetComponent<UIIconManager>().icon.transform.localEulerAngles=new Vector3(0,180,0);
		
		myitem.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles=new Vector3(0,0,0);
		if(DBStore.instance.getHero((int)info.unHeroTid)!=null){
			// Heroes with HeroType 1 are labeled with the enemy's name label text; others use
			// their table name.
			if(DBStore.instance.getHero((int)info.unHeroTid).HeroType==1){
				myitem.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor,enemyName.text);
			}else{
				myitem.GetComponent<TrialHeroItem>().name.text=CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor,Game.GetLanguageByKey(DBStore.instance.getHero((int)info.unHeroTid).NameID));
			}
		}
		// Zero current health marks the enemy hero dead: grayed, empty bars, and its click
		// collider disabled.
		if(info.nCurHp==0){
			heroItemIcons.GetComponent<UIIconManager>().ShowIfBattle(false);
			myitem.GetComponent<TrialHeroItem>().AngerValue(0,(int)info.unHeroTid);
			myitem.GetComponent<TrialHeroItem>().hp.value=0;
			myitem.GetComponent<BoxCollider>().enabled=false;
			heroItemIcons.GetComponent<UIIconManager>().AllIconGray(true,DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
			myitem.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
		}else{
			heroItemIcons.GetComponent<UIIconManager>().AllIconGray(false,DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
			myitem.GetComponent<TrialHeroItem>().AngerValue(info.nAnger,(int)info.unHeroTid);
			myitem.GetComponent<TrialHeroItem>().hp.value=(float)info.nCurHp / (float)info.nOriHp;
			myitem.GetComponent<BoxCollider>().enabled=true;
			myitem.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
		}
		myitem.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
		myitem.transform.parent=enemyEFP[i].transform;
		myitem.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
		myitem.transform.localPosition=Vector3.zero;
		myitem.transform.localEulerAngles=new Vector3(0,0,0);
		heroItemIcons.transform.localScale=Vector3.one;
		heroItemIcons.transform.localPosition=Vector3.zero;
		heroItemIcons.transform.localEulerAngles=new Vector3(0,0,0);
		enemyEFP[i].item=myitem;
	}
	
	/// <summary>
	/// Needs at least one own hero in the slots, since friend slots alone do not count, and every
	/// placed own hero must pass the job count limit.
	/// </summary>
	private void MSGChallenge(GameObject go){
		bool isEmbattle=false;
		for(int i=0;i<mineEmbattleHeros.Count;i++){
			if(mineEmbattleHeros[i]!=0){
				isEmbattle=true;
				if(!embattleHeroCountMeet((int)mineEmbattleHeros[i])){
					ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
		}
		if(!isEmbattle){
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("Friend00103"));
			return;
		}
		Game.GetAudioManager().PlayUIAudio(700007);
		// The first accepted click sets bl. With a friend hero placed, FriendFight sends the
		// employ request and ShowBattleWnd is not called here.
		if(!bl){
			bl=true;
			if(!FriendFight()){
				ShowBattleWnd();
			}
		}
	}
	
	/// <summary>
	/// Sends the six own-slot ids, where 0 marks a slot that is empty or holds a friend, hides this
	/// window and blocks clicks on the battle scene.
	/// </summary>
	public void ShowBattleWnd(){
		HeroTrialProxy.SendReqTrialsSetCamp(mineEmbattleHeros.ToArray());
		heroTrailWnd.MoveEnemy();
		gameObject.SetActive(false);//先屏蔽布阵
		heroTrailWnd.CloseBoxCollider();//开始战斗前先屏蔽战斗场景点击和滑动
		Game.GetAudioManager().PlayUIAudio(1001);
	}

	/// <summary>
	/// Saves the formation with the same request as a challenge and hides the window; an empty
	/// formation is accepted, but a job limit breach blocks closing.
	/// </summary>
	private void MSGEnemyInfoWndClose(GameObject go){
		for(int i=0;i<mineEmbattleHeros.Count;i++){//保存阵形
			if(mineEmbattleHeros[i]!=0 && !embattleHeroCountMeet((int)mineEmbattleHeros[i])){
				ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
				Game.GetAudioManager().PlayUIAudio(1002);
				return;
			}
		}
		Game.GetAudioManager().PlayUIAudio(700007);
		HeroTrialProxy.SendReqTrialsSetCamp(mineEmbattleHeros.ToArray());
		gameObject.SetActive(false);//关闭战斗界面
	}
	
	/// <summary>
	/// Opens a confirmation showing the revive cost, the uses left and the VIP maximum. The cost
	/// row is reliveCount + 1 only when reliveCount is 0, otherwise reliveCount, so counts 0 and 1
	/// both read row 1 and count 2 reads row 2.
	/// </summary>
	private void MSGReqTrialsReliveHero(GameObject go){
		if(go.GetComponent<TrialHeroItem>()!=null){//复活英雄
			TrialRebornCost costVal= new TrialRebornCost();
			if(trialProxy.trialTollgate.reliveCount==0){
				costVal=DBStore.instance.getTrialRebornCost(trialProxy.trialTollgate.reliveCount+1);
			}else{
				costVal=DBStore.instance.getTrialRebornCost(trialProxy.trialTollgate.reliveCount);
			}
			VIPProxy vipProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
			string textMsg=string.Empty;
			if(costVal!=null){
				textMsg=Game.GetLanguageByKey("TrialUI00000031",costVal.CoinCost,
					(vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.Trial_ReliveCount)-trialProxy.trialTollgate.reliveCount), vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.Trial_ReliveCount)).Replace("\\n","\n");
			}else{
				textMsg=Game.GetLanguageByKey("TrialUI00000031",0, vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.Trial_ReliveCount),vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.Trial_ReliveCount)).Replace("\\n","\n");
			}
			ErrorCodeWnd.OpenSecondaryConfirmation(textMsg,()=>{
				Game.GetAudioManager().PlayUIAudio(1002);

				// The use limit is rechecked inside the callback against the proxy's current count
				// at confirmation time, not when the dialog opened.
				if(trialProxy.trialTollgate.reliveCount>=vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.Trial_ReliveCount)){
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("TrialUI00000032"));
					return;
				}
				if(costVal!=null){
					// With a cost row, the request is sent only if the diamond check passes;
					// without one, it is sent without a check.
					if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,costVal.CoinCost)){
						HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
					}
				}else{
					HeroTrialProxy.SendReqTrialsReliveHero((uint)go.GetComponent<TrialHeroItem>().uid);
				}
			});
			CommonDefine.Log(go.GetComponent<TrialHeroItem>().uid);
		}
	}
	
	private void ReliveHero(){
	}

	/// <summary>
	/// Looks up this hero's job in formation restriction row 2 and allows it while the limit is
	/// greater than the count of other placed heroes of that job. For example, a limit of 2 with
	/// one other hero gives true, and with two gives false. A job with no restriction entry returns
	/// true.
	/// </summary>
	public bool embattleHeroCountMeet(int uid){//判断布阵英雄数量限制
		bool bl=true;
		Hero hero = DBStore.instance.getHero(uid);
		FormRestrict form = DBStore.instance.getFormRestrict(2);
		for(int i=0;i<form.Restrict.Count;i++){
			if(form.Restrict[i].id==hero.Job){
				if(form.Restrict[i].count>calculateEmbattleHeroCount(hero.Job,hero.HeroID)){
					bl=true;
				}else{
					bl=false;
				}
			}
		}
		return bl;
	}
	
	public int calculateEmbattleHeroCount(int type,int tid){
		int count=0;
		return CalculateEmbattleHeroTypeCount(type,count,tid);
	}
	
	/// <summary>
	/// The hero's own HeroID is excluded, so a hero already in a slot is not counted against
	/// itself. Own ids are checked first for each slot, and the friend entry only when the own
	/// entry is 0.
	/// </summary>
	private int CalculateEmbattleHeroTypeCount(int type,int count,int tid){
		for(int i=0;i<mineEmbattleHeros.Count;i++){
			if(mineEmbattleHeros[i]!=0){
				Hero hero=DBStore.instance.getHero((int)mineEmbattleHeros[i]);
				if(hero!=null && hero.Job==type && hero.HeroID!=tid){
					count++;
				}
			}else if(friendEmbattleHeros[i]!=0 && GainFriendHero((uint)friendEmbattleHeros[i])!=null){
				Hero hero=DBStore.instance.getHero((int)GainFriendHero((uint)friendEmbattleHeros[i]).heroid);
				if(hero!=null && hero.Job==type && hero.HeroID!=tid){
					count++;
				}
			}
		}
		return count;
	}
	
	public void ShowEmbattleCountTips(int uid){
		Hero hero = DBStore.instance.getHero(uid);
		FormRestrict form = DBStore.instance.getFormRestrict(2);
		Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("FormRestrict100001"
			,Game.GetLanguageByKey(form.Langrage),heroCountMeet(hero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))));
	}
	
	/// <summary>
	/// Returns the last restriction entry for the hero's job, or a new empty IDCount if the job has
	/// none.
	/// </summary>
	public IDCount heroCountMeet(int uid){
		IDCount rest=new IDCount();
		Hero hero = DBStore.instance.getHero(uid);
		FormRestrict form = DBStore.instance.getFormRestrict(2);
		for(int i=0;i<form.Restrict.Count;i++){
			if(form.Restrict[i].id==hero.Job){
				rest=form.Restrict[i];
			}
		}
		return rest;
	}
	
	/// <summary>
	/// Linear search of available friend heroes by employ-record uid; returns null when not found,
	/// which callers treat as unavailable.
	/// </summary>
	private NGTEmployHero GainFriendHero(uint playerID){
		for(int i=0;i<friendHeroList.Count;i++){
			if(friendHeroList[i].uid==playerID){
				return friendHeroList[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// True only when no slot holds a friend hero, so click placement allows a single friend hero
	/// at a time.
	/// </summary>
	private bool ISFriendEmpty(){//检查现在是否还能放入好友位置
		if(friendEmbattleHeros.Count>0){
			for(int i=0;i<friendEmbattleHeros.Count;i++){
				if(friendEmbattleHeros[i]!=0){
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// True when the friend hero's hero id equals an own hero id already in a slot.
	/// </summary>
	private bool FriendRepeatHero(uint uid){
		for(int i=0;i<mineEmbattleHeros.Count;i++){
			if(mineEmbattleHeros[i]!=0 && GainFriendHero(uid)!=null && GainFriendHero(uid).heroid==mineEmbattleHeros[i]){
				return true;
			}
		}
		return false;
	}
	
	private bool PosEmpty(int pos){//判断阵法格子是否拥有item
		if(mineEmbattleHeros[pos]!=0){
			return false;
		}
		if(friendEmbattleHeros[pos]!=0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Returns false when the clicked hero is already represented in the formation, by the same own
	/// id, a friend with the same hero id, or the same employ record. Objects without a
	/// TrialHeroItem pass.
	/// </summary>
	private bool TidEmpty(GameObject go){
		if(go.GetComponent<TrialHeroItem>()!=null){
			if(go.GetComponent<TrialHeroItem>().heroType==EmbattleProxy.HeroType.Mine){
				if(mineEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().uid)){
					return false;
				}
				for(int i=0;i<friendEmbattleHeros.Count;i++){
					if(friendEmbattleHeros[i]!=0 && GainFriendHero((uint)friendEmbattleHeros[i])!=null && GainFriendHero((uint)friendEmbattleHeros[i]).heroid==go.GetComponent<TrialHeroItem>().uid){
						return false;
					}
				}
			}else{
				if(GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID) != null && mineEmbattleHeros.Contains(GainFriendHero((uint)go.GetComponent<TrialHeroItem>().playerID).heroid)){
					return false;
				}
				if(friendEmbattleHeros.Contains(go.GetComponent<TrialHeroItem>().playerID)){
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Collects each placed friend hero with its 0-based slot index and sends them as one
	/// employ-form request for the trials formation; returns whether anything was sent.
	/// </summary>
	private bool FriendFight(){
		List<MsgEmployForm> friendFight=new List<MsgEmployForm>();
		for(int i=0;i<friendEmbattleHeros.Count;i++){
			if(friendEmbattleHeros[i]!=0 && GainFriendHero((uint)friendEmbattleHeros[i])!=null){
				MsgEmployForm fight = new MsgEmployForm();
				fight.heroID=GainFriendHero((uint)friendEmbattleHeros[i]).heroid;
				fight.pos=(byte)i;
				fight.uid=GainFriendHero((uint)friendEmbattleHeros[i]).uid;
				friendFight.Add(fight);
			}
		}
		if(friendFight.Count>0){
			FriendProxy.SendReqEmployForm(friendFight,(byte)EmbattleProxy.EmbattleType.kTrialsFormId);
			return true;//屏蔽战斗
		}
		return false;//不屏蔽战斗
	}
	
	/// <summary>
	/// Opens the friend panel, points the button at the close handler and fills the list.
	/// </summary>
	private void MSGFeiend(GameObject go){
		friendObj.gameObject.SetActive(true);
		ShowFriend();
		SetFriendHero();
	}
	
	private void ShowFriend(){
		int num=int.Parse(DBStore.instance.getTrialBase(28).Value);
		// Shows used friend count over the entry 28 total, for example 1/3.
		friendCount.text=string.Format("[b]{0}{1}/{2}",Game.GetLanguageByKey("TrialUI00000034"),trialProxy.trialTollgate.friendCount,num);
		friendCount.gameObject.SetActive(true);
		friendBG.gameObject.SetActive(true);
		friendPan.gameObject.SetActive(true);
		UIEventListener.Get(friendBtn.gameObject).onClick=MSGCloseFriend;
		friendBtn.GetComponent<TweenPosition>().PlayForward();
	}
	
	/// <summary>
	/// Reverses ShowFriend, rebinding the button to open again.
	/// </summary>
	private void MSGCloseFriend(GameObject go){
		UIEventListener.Get(friendBtn.gameObject).onClick=MSGFeiend;
		friendBG.gameObject.SetActive(false);
		friendPan.gameObject.SetActive(false);
		friendCount.gameObject.SetActive(false);
		friendBtn.GetComponent<TweenPosition>().PlayReverse();
	}
	
	private void MoveFriendPanelSize(float value){
		// With value 200 the region becomes x 0, y 312, z 200, shifting the centre down by half
		// the value.
		Vector4 newVec = new Vector4(0, 412-value/2, value);
		friendPan.baseClipRegion=newVec;
	}
	
	private void FriendPanelOver(){
	}
}
