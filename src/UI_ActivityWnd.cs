/*
 * Builds a row of activity cards and a stage list that opens under the selected card.
 * SetActivityData clones the card template once per entry and sends card clicks to MSGActivity.
 * Picking an open card with fights left runs ShowFightItem. It collapses any open list, disables
 * clicks, slides the later cards right and fills the wrap list with sorted stages. After time
 * seconds it springs the scroll view toward the card, and clicks come back when the spring
 * finishes. currentInfo and index carry the selection into the stage cell callbacks and the battle
 * button handler.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
using UnityEngine;

public class UI_ActivityWnd : MonoBehaviour {
	public UI_ActivityItem activityItem;
	public UI_ActivityWndComponent actWndCom;
	public PUIWrapContent wrap;
	public UI_FightItem[] fightS1;
	public UIScrollView scrollView;
	public GameObject moveBG;
	private ActivityBaseInfo currentInfo;
	private int activity;
	private int index;
	public GameObject fristItem;
	private GameObject fristBattle;
	/// <summary>
	/// One stage row: a stage ID from littleTollgate, paired with the open flag at the same
	/// position in littleTollgateBl.
	/// </summary>
	private struct FightData
	{
		public int fightID;
		public bool openBl;
	}
	private List<UI_ActivityItem> artivityList = new  List<UI_ActivityItem>();
	private List<FightData> fightDataList = new List<FightData>();
	private int mpos = 250;
	/// <summary>
	/// Scroll offset per card: the spring target is this times the selected card index, so index 2
	/// gives (-640, 0).
	/// </summary>
	private Vector3 mMove = new Vector3(- 320, 0);
	/// <summary>
	/// Used both as the card slide tween's duration and as the delay before SetActivityItem starts
	/// the spring.
	/// </summary>
	private float time = 0.2f;
	private float startTime = 0.2f;
	public int activeItemWidth = 320;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	//设置活动数据
	public void SetActivityData(List<ActivityBaseInfo> baseDic){
		// More than three entries enable dragging. Three or fewer keep the view fixed until
		// SetActivityItem turns it back on.
		if(baseDic.Count > 3){
			scrollView.enabled = true;
		}else {
			scrollView.enabled = false;
		}
		for(int i = 0; i < baseDic.Count; i++){
			GameObject instantiatePrefab = Instantiate(activityItem.gameObject) as GameObject;
			instantiatePrefab.transform.parent = transform;
			// Card i rests at -activeItemWidth + activeItemWidth*i, so width 320 gives -320, 0,
			// 320, and so on. CloseFight snaps cards back to these same spots.
			instantiatePrefab.transform.localPosition = new Vector3(- activeItemWidth + activeItemWidth * i, 0, 0);
			instantiatePrefab.transform.localScale = Vector3.one;
			instantiatePrefab.GetComponent<UI_ActivityItem>().SetActivityItemData(baseDic[i]);
			instantiatePrefab.GetComponent<UI_ActivityItem>().index = i;
			UIEventListener.Get(instantiatePrefab).onClick = MSGActivity;
			artivityList.Add(instantiatePrefab.GetComponent<UI_ActivityItem>());
			instantiatePrefab.gameObject.SetActive(true);
			if(i == 0){
				// Kept so the guide can simulate a click on the first card through GuideActivity.
				fristItem = instantiatePrefab;
			}
		}
		scrollView.ResetPosition();
	}
	public void MSGActivity(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700038, 0);
		// A closed card only shows its activity's Desc3ID tip. An open card with zero fights left
		// shows a tip and resets index.
		if(go.GetComponent<UI_ActivityItem>().mInfo.openBl == true){
			if(go.GetComponent<UI_ActivityItem>().mInfo.fightNum == 0){//次数  
				index = 0;
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Activity0000002"));
				return ;
			}
			// Clicking the already selected activity again collapses its list and clears the
			// selection. Clicking a different card, or the first click, opens that card's list and
			// asks the server for its star data.
			if(currentInfo != null){
				if(go.GetComponent<UI_ActivityItem>().mInfo.tollgateID == currentInfo.tollgateID){
					currentInfo = null;
					CloseFight();
					index = 0;
				}else {
					currentInfo = go.GetComponent<UI_ActivityItem>().mInfo;
					ShowFightItem(currentInfo, go.GetComponent<UI_ActivityItem>().index);
					index = go.GetComponent<UI_ActivityItem>().index;
					ActivityProxy.SendReqFightStarList((uint)currentInfo.tollgateID);
				}
			}else {
				currentInfo = go.GetComponent<UI_ActivityItem>().mInfo;
				ShowFightItem(currentInfo, go.GetComponent<UI_ActivityItem>().index);
				index = go.GetComponent<UI_ActivityItem>().index;
				ActivityProxy.SendReqFightStarList((uint)currentInfo.tollgateID);
			}
		}else {
			SanGuo.DB.Activity actSp = DBStore.instance.getActivity(go.GetComponent<UI_ActivityItem>().mInfo.tollgateID);
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey(actSp.Desc3ID));
		}
	}
	/// <summary>
	/// Runs after ShowFightItem's delay. Springs the scroll panel to mMove times index, except for
	/// the last card, which targets one card earlier. With 4 cards and index 3 the target is
	/// mMove*2 = (-640, 0). It reuses an existing SpringPanel or adds one, and OpenBoxCollider runs
	/// when the spring finishes.
	/// </summary>
	private void SetActivityItem(){
	    if(scrollView.GetComponent<SpringPanel>() != null)
		{
			if(index == artivityList.Count - 1){
				scrollView.GetComponent<SpringPanel>().target = mMove * (index - 1);
			}else {
				scrollView.GetComponent<SpringPanel>().target = mMove * index;
			}
			scrollView.GetComponent<SpringPanel>().onFinished = OpenBoxCollider;
			scrollView.GetComponent<SpringPanel>().enabled = true;
		}
		else
		{
			if(index == artivityList.Count - 1){
				scrollView.gameObject.AddComponent<SpringPanel>().target = mMove * (index - 1);
			}else {
				scrollView.gameObject.AddComponent<SpringPanel>().target = mMove * index;
			}
			scrollView.GetComponent<SpringPanel>().onFinished = OpenBoxCollider;
			scrollView.GetComponent<SpringPanel>().enabled = true;
		}
		// This enables dragging even when SetActivityData disabled it for three or fewer cards.
		scrollView.enabled = true;
	}
	private void ShowFightItem(ActivityBaseInfo info, int index){
		CloseFight();
		CloseBoxCollider();
		// sum counts the open flags. Unless it equals the stage count, it is then raised by 2 when
		// zero, or by 1 otherwise. For example, 5 stages with 3 open gives 4.
		int sum = 0;
		for(int i = 0; i < info.littleTollgateBl.Count; i++){
			if(info.littleTollgateBl[i]){
				sum ++;
			}
		}
		if(sum != info.littleTollgate.Count){
			if(sum == 0){
				sum += 2;
			}else {
				sum ++;
			}
		}
		int count = 0;
		fightDataList.Clear();
		// littleTollgateBl is read by the same index, so it must have at least as many entries as
		// littleTollgate.
		for(int i = 0; i < info.littleTollgate.Count; i++){
			FightData fightSp; fightSp = new FightData();
			fightSp.fightID = info.littleTollgate[i];
			fightSp.openBl = info.littleTollgateBl[i];
			fightDataList.Add(fightSp);
			if(fightSp.openBl){
				count ++;
			}
		}

		// first is the wrap list's starting offset. With fewer than four open stages it is 0.
		// Otherwise it is stages - 3.4 when the open count reaches the activity's configured fight
		// count, else open - 2.4. For example, 6 stages with 4 of 6 open gives 1.6. This reads
		// currentInfo, which both callers set to info just before calling.
		float first = 0;
		if(count >= 4){
			if(count >= DBStore.instance.getActivity(currentInfo.tollgateID).FightID.Count){
				first = fightDataList.Count - 3.4f;
			}else {
				first = count - 2.4f;
			}
		}else {
			first = 0;
		}
		// Sorting reorders rows by fightID, so wrap index i no longer has to match position i in
		// littleTollgate.
		fightDataList.Sort(SortTollgate);
		ShowFight(index, sum);

		// Places the stage panel's grandparent under the selected card. With width 320 and index 1
		// it goes to (299, -23).
		wrap.transform.parent.parent.localPosition = new Vector3(-21 + activeItemWidth * index, -23);
		wrap.transform.parent.parent.gameObject.SetActive(true);
		PublicFunction.SetPUIWrapContent(wrap, true, fightDataList.Count, 3, null, InitFightItem, first);
		// The delay lets the card slide tween run before the scroll spring starts.
		Invoke("SetActivityItem", time);
	}
	public void RefreshWrap(){
		wrap.RefreshList();
	}
	/// <summary>
	/// Wrap callback for the cell at index. It names the cell by fightID, then sets the icon, the
	/// name and the stamina cost. Open stages get a battle button; locked stages get a shade and an
	/// unlock prompt. Of the three star sprites, as many show as the star count recorded for this
	/// fightID.
	/// </summary>
	private void InitFightItem(GameObject item, int index){
		FightData data = fightDataList[index];
		UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Icon");
		UILabel difficulty = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Difficulty/Sum");
		UILabel strength = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Strength/Sum");
		GameObject battle = PublicFunction.GetComponentByLocalPath<Transform>(item, "Btn").gameObject;
		UISprite progress = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
		UISprite shade = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Shade");
		UILabel prompt = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Prompt");
		UIGrid star = PublicFunction.GetComponentByLocalPath<UIGrid>(item, "Star");
		List<UISprite> starLS = new List<UISprite>(){
			PublicFunction.GetComponentByLocalPath<UISprite>(star.gameObject, "1"),
			PublicFunction.GetComponentByLocalPath<UISprite>(star.gameObject, "2"),
			PublicFunction.GetComponentByLocalPath<UISprite>(star.gameObject, "3"),
		};
		ActivityFight activityFightSp = DBStore.instance.getActivityFight(data.fightID);
		SanGuo.DB.Activity activitySp = DBStore.instance.getActivity(currentInfo.tollgateID);
		item.name = data.fightID.ToString();
		if(activityFightSp != null){
			icon.spriteName = activityFightSp.Icon;
			difficulty.text = string.Format("[b]{0}", Game.GetLanguageByKey(activityFightSp.Name));
			if(activitySp != null){
				strength.text = string.Format("[b]{0}", activitySp.SpiritExpend);	
			}
			if(data.openBl){
				battle.SetActive(true);
				shade.gameObject.SetActive(false);
				prompt.gameObject.SetActive(false);
				strength.transform.parent.gameObject.SetActive(true);
				UIEventListener.Get(battle).onClick = MSGActivityFight;
				// Remembers cell 0's button so the guide can press the first battle through the
				// parameterless MSGActivityFight.
				if(index == 0){
					fristBattle = battle;
				}
			}else{
				battle.SetActive(false);
				shade.gameObject.SetActive(true);
				prompt.gameObject.SetActive(true);
				strength.transform.parent.gameObject.SetActive(false);
				prompt.text = Game.GetLanguageByKey("Activity0000001", activitySp.FightID[index].count);
			}
			icon.MakePixelPerfect();
			icon.transform.localScale = Vector3.one;
			int starCount = 0;
			// If several star entries match, the last one wins. If none match, no stars are shown.
			if(currentInfo.fightStartList.fightStar.Count > 0){
				for(int i = 0; i < currentInfo.fightStartList.fightStar.Count; i++){
					if(currentInfo.fightStartList.fightStar[i].unFightID == data.fightID){
						starCount = currentInfo.fightStartList.fightStar[i].nStart;
					}
				}
			}
			for(int i = 0; i < starLS.Count; i++){
				if(i < starCount){
					starLS[i].gameObject.SetActive(true);
				}else {
					starLS[i].gameObject.SetActive(false);
				}
			}
			star.Reposition();
		}
		item.transform.localEulerAngles = new Vector3(0, 180, 0);
	}
	/// <summary>
	/// Sort comparison returns negative, zero or positive as a's fightID is below, equal to or
	/// above b's, so rows sort ascending.
	/// </summary>
	private int SortTollgate(FightData a, FightData b){
		ActivityFight ca = DBStore.instance.getActivityFight(a.fightID);
		ActivityFight cb = DBStore.instance.getActivityFight(b.fightID);
		return a.fightID - b.fightID;
	}
	/// <summary>
	/// Walks from the last card down and tweens each card after the selected one to
	/// i*activeItemWidth. That is one width right of its resting spot and opens a gap for the stage
	/// panel. With width 320, card 2 moves from 320 to 640. Each card needs a TweenPosition.
	/// </summary>
	private void ShowFight(int index, int sum){
		
		for(int i = artivityList.Count - 1; i >= 0; i--){
			if(i > index){
				Vector3 from = artivityList[i].transform.localPosition;
				artivityList[i].GetComponent<TweenPosition>().ResetToBeginning();
				artivityList[i].GetComponent<TweenPosition>().delay = 0;
				artivityList[i].GetComponent<TweenPosition>().from = from;
				artivityList[i].GetComponent<TweenPosition>().to = new Vector3(i * activeItemWidth, 0);
				artivityList[i].GetComponent<TweenPosition>().duration = time;
				artivityList[i].GetComponent<TweenPosition>().PlayForward();
			}
		}
	}
	/// <summary>
	/// Disables clicks on every card and on moveBG while cards slide and the view springs.
	/// OpenBoxCollider, run as the spring's onFinished, turns them back on.
	/// </summary>
	private void CloseBoxCollider(){
		for(int i = 0; i < artivityList.Count; i++){
			artivityList[i].GetComponent<BoxCollider>().enabled = false;
		}
		moveBG.GetComponent<BoxCollider>().enabled = false;
	}
	private void OpenBoxCollider(){
		for(int i = 0; i < artivityList.Count; i++){
			artivityList[i].GetComponent<BoxCollider>().enabled = true;
		}
		moveBG.GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// Hides the stage panel and snaps every card to its resting spot with no tween.
	/// </summary>
	private void CloseFight(){
		wrap.transform.parent.parent.gameObject.SetActive(false);
		Vector3 origin = Vector3.zero;
		for(int i = 0; i < artivityList.Count; i++){
			artivityList[i].transform.localPosition = new Vector3(origin.x - activeItemWidth + i * activeItemWidth, 0);
		}
	}
	/// <summary>
	/// The button's parent is the cell, which InitFightItem named with the fightID, so parsing the
	/// name gives the stage ID, or 0 if it is not a number. The intro window opens only if
	/// PlayerInfoCheck passes for the activity's stamina cost.
	/// </summary>
	public void MSGActivityFight(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700039, 0);
		int num = 0;
		int.TryParse(go.transform.parent.name, out num);
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP, DBStore.instance.getActivity(currentInfo.tollgateID).SpiritExpend, false)){
			actWndCom.OpenFightIntroduceWnd(currentInfo.tollgateID, num);
		}
	}
	/// <summary>
	/// Does nothing until an open cell 0 has been built and its button stored in fristBattle.
	/// </summary>
	public void MSGActivityFight(){
	
		if(fristBattle != null){
			MSGActivityFight(fristBattle);
		}
	}
	/// <summary>
	/// Parses the clicked object's name as an index into the FightID list of the activity stored in
	/// the activity field, and shows that entry's count in the unlock tip.
	/// </summary>
	private void MSGNoActivityFight(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001, 0);
		int num = 0;
		int.TryParse(go.name, out num);
		SanGuo.DB.Activity activitySp = DBStore.instance.getActivity(activity);
		Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Activity0000001", activitySp.FightID[num].count));
	}
	private void CloseFightItem(){
	
	}
}
