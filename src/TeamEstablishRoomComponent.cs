/*
 * Drives an NGUI dialog for setting up a team challenge room: the player picks a boss level, sees
 * its details and rewards, sets a level limit, an optional advance item and lobby visibility, then
 * sends a create-room request. Init must run first, because it caches the widgets, the shared
 * PlayerTeamChallenge and the filtered boss list that every handler reads. Choosing a boss by
 * arrows, list row or reselection goes through InitRoom or InitBossDB, which write the choice into
 * challenge.Room and redraw the information panel. Two popups, the level-limit list and the
 * advance-item list, are rebuilt from data each time they open and feed back into SetLimitLv or
 * InitRoom.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
public class TeamEstablishRoomComponent : MonoBehaviour {
	PUIWrapContent bossWrap;
	Transform closeBtn,rightBtn,leftBtn;
	UILabel desc,level,embattleNum,name;
	UISprite  visibleSpr;
	Transform limitLv,establishBtn,advanceBtn;
	ClearanceAwardWnd awardWnd;
	PlayerTeamChallenge challenge;
	bool visibleBL=true;
	UISprite BossIcon;
	/// <summary>
	/// Copy of the challenge's boss list, holding only entries whose RequiredLevel does not exceed
	/// the player level; bossIndex points into it.
	/// </summary>
	List<TeamChallengeLevel> boosList;
	UIPanel limitPanel,advancePanel;
	UIGrid limitGrid;
	UISprite limitItem,limitClose,limitBG;
	/// <summary>
	/// Advance item ids that passed the bag check for the current boss, in the level's Precious
	/// order; rows of the advance list index into it.
	/// </summary>
	List<int> preciousList=new List<int>();
	int currIndex;
	/// <summary>
	/// Id of the boss level shown and used by MSGEstablish; bossIndex is kept separately for arrow
	/// navigation.
	/// </summary>
	int bossID;
	int bossIndex=0;
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// level 0 means no boss was requested, so the one returned by SuitPlayerBossID is shown.
	/// InitObj must run before InitRoom, which writes to the cached widgets, and InitRoomWrap must
	/// follow InitRoom, since it looks up bossIndex from the bossID set there.
	/// </summary>
	public void Init(int level){
		TeamPVEProxy teamPVEProxy=Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
		this.challenge=teamPVEProxy.TeamChallenge;
		InitObj();
		bossIndex=0;
		if(level==0){
			InitRoom(challenge.SuitPlayerBossID());
		}else{
			InitRoom(level);
		}
		InitRoomWrap();
		AddEnevent();
	}
	/// <summary>
	/// Shared redraw path for arrows, advance changes and Init: it reapplies the room's stored
	/// lobby visibility and rebuilds every detail widget for ID.
	/// </summary>
	void InitRoom(int ID){
		this.bossID=ID;
		SetShowinlobby(challenge.Room.Showinlobby);
		InitBossDB(DBStore.instance.getTeamChallengeLevel(ID));
	}
	
	/// <summary>
	/// Steps bossIndex down and wraps from 0 to the last entry; with 4 bosses the order runs 2, 1,
	/// 0, 3.
	/// </summary>
	void MSGRight(GameObject go){
		if(bossIndex!=0){
			bossIndex--;
		}else{
			bossIndex=boosList.Count-1;
		}
		InitRoom(boosList[bossIndex].Id);
		
		
	}
	
	/// <summary>
	/// Mirror of MSGRight: steps bossIndex up and wraps from the last entry back to 0.
	/// </summary>
	void MSGLeft(GameObject go){
		if(bossIndex!=boosList.Count-1){
			bossIndex++;
		}else{
			bossIndex=0;
		}
		InitRoom(boosList[bossIndex].Id);
	}
	
	/// <summary>
	/// Every lookup is a fixed child path under this GameObject, so renaming or moving a node in
	/// the prefab breaks the matching field.
	/// </summary>
	void InitObj(){
		bossWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject,"BossLevel/BossLevelPanel/Grid");
		closeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"BG/Close");
		desc = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Information/Desc");
		level = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Information/BossLevel");
		embattleNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Information/EmbattleNum");
		awardWnd = PublicFunction.GetComponentByLocalPath<ClearanceAwardWnd>(gameObject,"Information/ClearanceAward");
		establishBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"Information/EstablishBtn");
		visibleSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"Information/VisibleBtn");
		limitPanel=PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject,"LimitPanel");
		limitGrid=PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject,"LimitPanel/ItemPar");
		limitItem=PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"LimitPanel/Item");
		limitClose=PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"LimitPanel/BG");
		limitLv=PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"Information/LimitLv");
		limitBG=PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"LimitPanel/ItemBG");
		BossIcon=PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"Information/Icon");
		name=PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Information/Name");
		advancePanel=PublicFunction.GetComponentByLocalPath<UIPanel>(this.gameObject,"AdvancePanel");
		advanceBtn=PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"Information/AdvanceBtn");
		
		rightBtn=PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"Information/RightBtn");
		leftBtn=PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"Information/LeftBtn");
	}
	/// <summary>
	/// Walks backwards so RemoveAt does not shift entries not yet visited. Each entry is checked
	/// for the current bossID before the level filter runs, so bossIndex is set even for a boss
	/// that is then removed.
	/// </summary>
	void InitRoomWrap(){
		PlayerProxy player=Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		boosList=PublicFunction.Clone(challenge.TeamBossList);
		if(boosList.Count>0){
			for(int i=boosList.Count-1;i>=0;i--){
				if(boosList[i].Id==bossID){
					bossIndex=i;
				}
				if(boosList[i].RequiredLevel>player.level){
					boosList.RemoveAt(i);
				}
			}
		}
		// The arrows are shown only when more than two bosses remain; with two or fewer both are
		// hidden.
		if(boosList.Count>2){
			rightBtn.gameObject.SetActive(true);
			leftBtn.gameObject.SetActive(true);
		}else{
			rightBtn.gameObject.SetActive(false);
			leftBtn.gameObject.SetActive(false);
		}
	
	}
	/// <summary>
	/// Fills one boss row from boosList[index] and marks it as checked when it is the shown boss.
	/// The red or green label colour depends on whether the player meets RequiredLevel.
	/// </summary>
	void InitBoosItem(GameObject go,int index){
		PlayerProxy player=Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		TeamChallengeLevel boss=boosList[index];
		Transform par=PublicFunction.GetComponentByLocalPath<Transform>(go,"Par");
		UISprite bossIcon=PublicFunction.GetComponentByLocalPath<UISprite>(par.gameObject,"Icon");
		UISprite bossGO=PublicFunction.GetComponentByLocalPath<UISprite>(par.gameObject,"Checked");
		UILabel BossName=PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject,"Name");
		UISprite stateSPR=PublicFunction.GetComponentByLocalPath<UISprite>(par.gameObject,"State");
		UILabel desText=PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject,"LimitBG/Label");
		UISprite bgSPR=PublicFunction.GetComponentByLocalPath<UISprite>(par.gameObject,"BG");
		bossIcon.spriteName=boss.Icon;
		if(bossID==boss.Id){
			bossGO.gameObject.SetActive(true);
		}else{
			bossGO.gameObject.SetActive(false);
		}
		if(boss.RequiredLevel>player.level){
			
			desText.text=string.Format("[b][fe0100]{0}",Game.GetLanguageByKey("TeamChallenge00017",boss.RequiredLevel));
			UIEventListener.Get(bgSPR.gameObject).onClick=MSGNoBossID;
		}else{
			desText.text=string.Format("[b][65ff01]{0}",Game.GetLanguageByKey("TeamChallenge00017",boss.RequiredLevel));
			UIEventListener.Get(bgSPR.gameObject).onClick=MSGBossID;
		}
		BossName.text=Game.GetLanguageByKey(boss.Name);
		// The boss id is stored as text on the row's Par label, which is where MSGBossID reads it
		// back.
		par.GetComponent<UILabel>().text=boss.Id.ToString();
		UIEventListener.Get(bgSPR.gameObject).onClick=MSGBossID;
	}
	void MSGNoBossID(GameObject go){
		Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("TeamChallenge00061"));
	}
	/// <summary>
	/// go is the row's BG sprite, so its parent is Par, whose label text holds the id. A parse
	/// failure leaves ID at 0. Clicking the already shown boss does nothing; otherwise the details
	/// are rebuilt and the list refreshed so the checked mark moves.
	/// </summary>
	void MSGBossID(GameObject go){
		int ID=0;
		int.TryParse(go.transform.parent.GetComponent<UILabel>().text,out ID);
		if(bossID!=ID){
			bossID=ID;
			InitBossDB(DBStore.instance.getTeamChallengeLevel(bossID));
			bossWrap.RefreshList();
		}
	}
	
	/// <summary>
	/// SetTeamDB must run before SetLimitLv, since SetLimitLv reads
	/// ChallengePoint.teamDB.LevelChoose to decide whether the limit button is active.
	/// </summary>
	void InitBossDB(TeamChallengeLevel level){
		SetBossDesc(level.Info);
		SetBossLevel(level.RequiredLevel);
		SetEmbattleNum(level.MaxPlayerNum);
		awardWnd.Init(level.Id);
		challenge.Room.ChallengePoint.SetTeamDB(level.Id);
		SetLimitLv(level.RequiredLevel);
		SetBossIcon(level.Icon);
		SetName(level.Name);
		ShowAdvance(level.Precious);
		
	}
	
	/// <summary>
	/// Sets up the advance button for a boss whose allowed advance item ids are in advance.
	/// </summary>
	void ShowAdvance(List<int> advance){
		Transform itemPar=PublicFunction.GetComponentByLocalPath<Transform>(advanceBtn.gameObject,"IconPar");
		UISprite newSPR=PublicFunction.GetComponentByLocalPath<UISprite>(advanceBtn.gameObject,"Hint");
		UISprite AddSPR=PublicFunction.GetComponentByLocalPath<UISprite>(advanceBtn.gameObject,"IconPar/Add");
		UILabel Tips=PublicFunction.GetComponentByLocalPath<UILabel>(advanceBtn.gameObject,"Tips");
		
		newSPR.gameObject.SetActive(false);
		AddSPR.gameObject.SetActive(false);
		GameObject item=null;
		bool b=false;
		// An icon made on an earlier call is kept as a child named Btn and found here so
		// GetIconByKey can reuse it instead of creating another.
		if(itemPar.childCount>0){
			for(int i=0;i<itemPar.childCount;i++){
				if(itemPar.GetChild(i).name=="Btn"){
					item=itemPar.GetChild(i).gameObject;
				}
			}
		}
		// A stored advance id that this boss does not allow is cleared. b becomes true when at
		// least one allowed item passes the bag check for count 1.
		if(advance.Count>0){
			if(!advance.Contains((int)challenge.Room.GetAdvanceID))
				challenge.Room.SetAdvanceID(0);
			for(int i=0;i<advance.Count;i++){
				if(ErrorCodeWnd.playerBagCheckJudge(advance[i],1)){
					b=true;
				}
			}
		}
		// With no advance chosen, any old icon is hidden and the button shows a tip. When an owned
		// item exists, the Add sprite appears and the click opens the selection list through
		// MSGAdvance.
		if(challenge.Room.GetAdvanceID==0){
			Tips.text=Game.GetLanguageByKey("TeamChallenge00081");
			if(item!=null){
				item.gameObject.SetActive(false);
				UIEventListener.Get(advanceBtn.gameObject).onClick=delegate(GameObject obj) {
					Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("TeamChallenge00090"));
				};
				
			}
			if(b){
				newSPR.gameObject.SetActive(false);
				AddSPR.gameObject.SetActive(true);
				UIEventListener.Get(advanceBtn.gameObject).onClick=MSGAdvance;
			}
				
		}else{
			// With an advance chosen, its icon is drawn at 0.4 scale and named Btn for reuse. A
			// short tween from 0.5 to 0.4 scale plays each time it is shown.
			item=Game.GetResourceManager().GetIconByKey(item,(int) challenge.Room.GetAdvanceID,IconType.ItemIcon,10);
			item.transform.parent=itemPar;
			item.transform.localPosition=Vector3.zero;
			item.transform.localScale=Vector3.one*0.4f;
			item.name="Btn";
			item.gameObject.SetActive(true);
			Tips.text=Game.GetLanguageByKey(DBStore.instance.getItem((int)challenge.Room.GetAdvanceID).ItemName);
			if(item.GetComponent<TweenScale>()!=null){
				item.GetComponent<TweenScale>().ResetToBeginning();
				item.GetComponent<TweenScale>().PlayForward();
			}else{
				TweenScale ts=item.AddComponent<TweenScale>();
				ts.to=Vector3.one*0.4f;
				ts.from=Vector3.one*0.5f;
				ts.style=UITweener.Style.Once;
				ts.duration=0.2f;
				ts.PlayForward();
			}
		}
		
	}
	
	/// <summary>
	/// When an advance item is active its localized item name is appended in brackets to the boss
	/// name.
	/// </summary>
	void SetName(string name){
		if(challenge.Room.GetAdvanceID!=0){
			this.name.text=string.Format("{0}【{1}】",Game.GetLanguageByKey(name),Game.GetLanguageByKey(DBStore.instance.getItem((int)challenge.Room.GetAdvanceID).ItemName));
		}else{
			this.name.text=Game.GetLanguageByKey(name);
		}
	}
	
	void SetBossIcon(string icon){
		BossIcon.spriteName=icon;
	}
	
	void SetBossDesc(string desc){
			
		this.desc.text=Game.GetLanguageByKey(desc);
	}
	
	void SetBossLevel(int level){
		
		// The label mixes NGUI colour tags: the caption in one colour and the value after it in
		// another.
		this.level.text=string.Format("[b][4e2812]{0}[-]   [7a4629]{1}",Game.GetLanguageByKey("TeamChallenge00019"),level);
	}
	void SetEmbattleNum(int num){
		embattleNum.text=string.Format("[b][4e2812]{0}[-]   [7a4629]{1}",Game.GetLanguageByKey("TeamChallenge00020"),num);
	}
	/// <summary>
	/// Passes 1 when visibility is currently on and 0 when off, so each click flips the state
	/// through SetShowinlobby.
	/// </summary>
	void MSGVisible(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700039);
		SetShowinlobby((byte)(visibleBL?1:0));
		
	}
	/// <summary>
	/// type 0 sets visibleBL true, and any other value sets it false. The value is also stored on
	/// the room, so reopening the dialog restores it through InitRoom.
	/// </summary>
	void SetShowinlobby(byte type){
		if(type==0){
			visibleBL=true;
			visibleSpr.spriteName="SG2_UI_BSet_kaiguan2";
		}else{
			visibleBL=false;
			visibleSpr.spriteName="SG2_UI_BSet_kaiguan1";
		}
		challenge.Room.SetShowinlobby(type);
	}
	
	/// <summary>
	/// Stores the chosen level limit on ChallengePoint and enables the limit button only when the
	/// boss's LevelChoose list is not empty. Otherwise the collider is off and the button is drawn
	/// black.
	/// </summary>
	void SetLimitLv(int level){
		UILabel height=PublicFunction.GetComponentByLocalPath<UILabel>(limitLv.gameObject,"Label");
		height.text=string.Format("[b]{0}",level);
		challenge.Room.ChallengePoint.SetChallengeLevelLimit(level);
		if(challenge.Room.ChallengePoint.teamDB.LevelChoose.Count>0){
			limitLv.GetComponent<BoxCollider>().enabled=true;
			ShowBtnspr(limitLv,true);
		}else{
			limitLv.GetComponent<BoxCollider>().enabled=false;
			ShowBtnspr(limitLv,false);
		}
	}
	
	/// <summary>
	/// Recolours the sprite on btn and, recursively, on its children. The walk stops at any node
	/// without a UISprite, so sprites below such a node keep their colour.
	/// </summary>
	void ShowBtnspr(Transform btn,bool bl){
		if(btn.GetComponent<UISprite>()!=null){
			if(bl){
				btn.GetComponent<UISprite>().color=Color.white;
			}else{
				btn.GetComponent<UISprite>().color=Color.black;
			}
		}else
			return;
		if(btn.childCount>0){
			for(int i=0;i<btn.childCount;i++){
				ShowBtnspr(btn.GetChild(i).transform,bl);
			}
		}else
			return;
	}
	
	/// <summary>
	/// Only the fixed buttons are wired here. Boss rows, popup items and the advance button get
	/// their handlers when they are built.
	/// </summary>
	void AddEnevent(){
		UIEventListener.Get(closeBtn.gameObject).onClick=MSGClose;
		UIEventListener.Get(establishBtn.gameObject).onClick=MSGEstablish;
		UIEventListener.Get(visibleSpr.gameObject).onClick=MSGVisible;
	
		UIEventListener.Get(limitLv.gameObject).onClick=MSGOpenLimitLevelWnd;
		UIEventListener.Get(rightBtn.gameObject).onClick=MSGRight;
		UIEventListener.Get(leftBtn.gameObject).onClick=MSGLeft;
	}
	void MSGClose(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().CloseWnd(TeamEstablishRoomWnd.NAME);
	}
	
	void MSGEstablish(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001);
		// The room is requested for the current bossID. Limit, visibility and advance choices have
		// already been stored on challenge.Room as they changed.
		challenge.SendCreateRoom((uint)bossID);
	}
	
	void MSGOpenLimitLevelWnd(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001);
		limitPanel.gameObject.SetActive(true);
		ShowLimitLevelWnd();
	}
	
	/// <summary>
	/// Rebuilds the limit popup from TeamDBLevelLimit each time it opens. Old entries are detached
	/// before Destroy, which runs only at the end of the frame, so Reposition lays out only the new
	/// ones.
	/// </summary>
	void ShowLimitLevelWnd(){
		List<int> limit=challenge.Room.ChallengePoint.TeamDBLevelLimit();
		BetterList<Transform> childs=limitGrid.GetChildList();
		if(childs.size>0){
			for(int i=0;i<childs.size;i++){
				childs[i].parent=null;
				Destroy(childs[i].gameObject);
			}
		}
		for(int i=0;i<limit.Count;i++){
			GameObject curgo=Instantiate(limitItem.gameObject) as GameObject;
			// The entry is named after its level value, which is how MSGLimit learns the level
			// that was clicked.
			curgo.name=limit[i].ToString();
			UILabel height=PublicFunction.GetComponentByLocalPath<UILabel>(curgo,"Label");
			height.text=string.Format("[b]{0}",limit[i]);
			curgo.gameObject.SetActive(true);
			curgo.transform.parent=limitGrid.transform;
			curgo.transform.localPosition=Vector3.zero;
			curgo.transform.localScale=Vector3.one;
			UIEventListener.Get(curgo.gameObject).onClick=MSGLimit;
			
		}
		limitGrid.Reposition();
		// The background width grows 42 units per entry plus 15, so three levels give 141 wide by
		// 180 high.
		limitBG.SetDimensions(42*limit.Count+15,180);
		UIEventListener.Get(limitClose.gameObject).onClick=MSGCloseLimit;
	}
	
	void MSGCloseLimit(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700007);
		limitPanel.gameObject.SetActive(false);
	}
	void MSGLimit(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001);
		int limit=0;
		// go.name holds the level text set in ShowLimitLevelWnd. An unparsable name gives 0.
		int.TryParse(go.name,out limit);
		SetLimitLv(limit);
		limitPanel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Acts as a toggle: with an advance set, clicking clears it and redraws the room; with none
	/// set, it opens the selection list.
	/// </summary>
	void MSGAdvance(GameObject go){
		if(challenge.Room.GetAdvanceID!=0){
			Game.GetAudioManager().PlayUIAudio(700039);
			challenge.Room.SetAdvanceID(0);
			InitRoom(bossID);
		}else{
			Game.GetAudioManager().PlayUIAudio(1001);
			advancePanel.gameObject.SetActive(true);
			InitAdvance();
		}
		
	}
	
	/// <summary>
	/// Collects the current boss's Precious ids that pass the bag check for count 1, then sizes the
	/// wrap list to that count. InitAdvanceItem fills each row from preciousList.
	/// </summary>
	void InitAdvance(){
		preciousList.Clear();
		
		TeamChallengeLevel level=DBStore.instance.getTeamChallengeLevel(bossID);
		if(level!=null){
			
			if(level.Precious.Count>0){
				for(int i=0;i<level.Precious.Count;i++){
					if(ErrorCodeWnd.playerBagCheckJudge(level.Precious[i],1)){
							preciousList.Add(level.Precious[i]);
					}
				}
			}
		}
		
		PUIWrapContent wrap=PublicFunction.GetComponentByLocalPath<PUIWrapContent>(advancePanel.gameObject,"Advance/AdvancePanel/Grid");
		PublicFunction.SetPUIWrapContent(wrap,false,preciousList.Count,3,null,InitAdvanceItem,0f);
		UISprite closeBtn=PublicFunction.GetComponentByLocalPath<UISprite>(advancePanel.gameObject,"Close");
		UIEventListener.Get(closeBtn.gameObject).onClick=delegate(GameObject go) {
			Game.GetAudioManager().PlayUIAudio(700007);
			advancePanel.gameObject.SetActive(false);
		};
	}
	
	/// <summary>
	/// Fills one advance row: the item icon, owned count, coloured name and preview rewards for
	/// preciousList[index].
	/// </summary>
	void InitAdvanceItem(GameObject go,int index){

		TeamChallengePrecious ad= DBStore.instance.getTeamChallengePrecious(preciousList[index]);
		Transform itemPar=PublicFunction.GetComponentByLocalPath<Transform>(go,"Par/ItemPar");
		UIGrid awardGrid=PublicFunction.GetComponentByLocalPath<UIGrid>(go,"Par/AwardPar");
		UISprite SelBtn=PublicFunction.GetComponentByLocalPath<UISprite>(go,"Par/AdvanceBtn");
		UILabel name=PublicFunction.GetComponentByLocalPath<UILabel>(go,"Par/Name");
		UILabel numLabel=PublicFunction.GetComponentByLocalPath<UILabel>(go,"Par/Num");
		GameObject item=null;
		if(itemPar.childCount>0){
			for(int i=0;i<itemPar.childCount;i++){
				if(itemPar.GetChild(i).name=="Btn"){
					item=itemPar.GetChild(i).gameObject;
				}
			}
		}
		// As in ShowAdvance, an existing child named Btn is reused when found; the new icon here
		// is not renamed.
		item=Game.GetResourceManager().GetIconByKey(item,preciousList[index],IconType.ItemIcon,10);
		item.transform.parent=itemPar;
		item.transform.localPosition=Vector3.zero;
		item.transform.localScale=Vector3.one*0.8f;
		UIEventListener.Get(item.gameObject).onClick=MSGItem;
		Item aditem=DBStore.instance.getItem(preciousList[index]);
		PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		numLabel.text=string.Format("[4f392b][b]{0} {1}",Game.GetLanguageByKey("BagUIName00000013"),bag.GetItemCountByID(preciousList[index]));
		if(aditem!=null){
			name.text=CommonDefine.NameColor(aditem.ItemColor,Game.GetLanguageByKey(aditem.ItemName));
		}
		if(ad!=null){
			InitAdvancePrecious(awardGrid,ad.PreciousShow);
		}
		
		// The delegate captures this row's index, so choosing stores that row's item id as the
		// room's advance and redraws the room, including its name suffix.
		UIEventListener.Get(SelBtn.gameObject).onClick=delegate(GameObject obj) {
			
			Game.GetAudioManager().PlayUIAudio(1001);
			challenge.Room.SetAdvanceID((uint)preciousList[index]);
			advancePanel.gameObject.SetActive(false);
			InitRoom(bossID);
			
		};
		
	}
	
	/// <summary>
	/// Lays out the reward preview icons for one advance row, each with its count.
	/// </summary>
	void InitAdvancePrecious(UIGrid go,List<IDCount> percious ){
		List<UIIconManager> gos=new List<UIIconManager>();
		if(go.transform.childCount>0){
			for(int i=0;i<go.transform.childCount;i++){
				if(go.transform.GetChild(i).GetComponent<UIIconManager>()!=null){
					gos.Add(go.transform.GetChild(i).GetComponent<UIIconManager>());
				}
			}
		}
		if(percious.Count>0){
			for(int i=0;i<percious.Count;i++){
				GameObject icon=null;
				// Reuses existing icon children in order and creates new ones only past their
				// count. Extra old icons are hidden.
				if(i<gos.Count){
					icon=gos[i].gameObject;
				}
				icon=Game.GetResourceManager().GetIconByKey(icon,percious[i].id,IconType.ItemIcon,10);
				icon.transform.parent=go.transform;
				icon.transform.localPosition=Vector3.zero;
				icon.transform.localScale=Vector3.one*0.45f;
				icon.GetComponent<UIIconManager>().SetIconCount(percious[i].count);
				UIEventListener.Get(icon.gameObject).onClick=MSGItem;
				icon.SetActive(true);
			}
		}
		for(int i=percious.Count;i<gos.Count;i++){
			gos[i].gameObject.SetActive(false);
		}
		go.Reposition();
	}
	/// <summary>
	/// The item id comes from the clicked icon's UIIconManager tid. Nothing happens if the VIP
	/// proxy is not registered.
	/// </summary>
	void MSGItem(GameObject go){
		int id=go.GetComponent<UIIconManager>().tid;
		VIPProxy vipProxy=Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		if(vipProxy!=null){
			Game.GetAudioManager().PlayUIAudio(1001);
			vipProxy.OpenTipById(id);
		}
		
	}
	
}
