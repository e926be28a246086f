/*
 * Shows an activity's stages in a wrap list, with the fight count and the stamina cost.
 * ShowFightItem copies the stage IDs and open flags, picks the starting cell and list length from
 * the open count, and loads each stage's config. It then resets the wrap so InitHeroData fills
 * cells by index. Clicking a cell shows the unlock condition or, if stamina suffices, opens the
 * intro window. The close button returns to the activity list.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
using UnityEngine;

public class UI_FightWnd : MonoBehaviour {
	public UILabel fightNum;
	public UILabel spiritExpend;
	public UISprite leftSp;
	public UISprite rightSp;
	public PUIWrapContent wrapContent;
	public GameObject closeBtn;
	public UI_ActivityWndComponent actWndCom;
	[HideInInspector]
	public int index;
	private List<bool> openBL;
	private List<int> fight;
	private int activity;
	private List<ActivityFight> activityFightList = new List<ActivityFight>();
	// Use this for initialization
	void Start () {
		UIEventListener.Get(closeBtn).onClick = MSGClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnRefresh(){
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// The same check as in ShowFightItem: the cost turns red when power is below SpiritExpend,
		// black otherwise.
		if(spiritExpend != null){
			spiritExpend.text = DBStore.instance.getActivity(activity).SpiritExpend.ToString();
			if(playerProxy.power < DBStore.instance.getActivity(activity).SpiritExpend){
				spiritExpend.color = new Color(1,0,0);
			}else {
				spiritExpend.color = new Color(0,0,0);
			}
		}
	}
	public void ShowFightItem(int fightNum, int activityID, List<int> fight, List<bool> fightBl){
		
		int sum = 0;
		activity = activityID;
		// Copies the caller's lists, so later changes to them do not reach this window.
		openBL = new List<bool>(fightBl);
		this.fight = new List<int>(fight);
		this.fightNum.text = fightNum.ToString();
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(spiritExpend != null){
			spiritExpend.text = DBStore.instance.getActivity(activity).SpiritExpend.ToString();
			if(playerProxy.power < DBStore.instance.getActivity(activity).SpiritExpend){
				spiritExpend.color = new Color(1,0,0);
			}else {
				spiritExpend.color = new Color(0,0,0);
			}
		}
		for(int i = 0; i < fightBl.Count; i++){
			if(fightBl[i]){
				sum ++;
			}
		}
		// The starting cell is 0 under three open stages, sum-3 when all are open, and sum-2
		// otherwise. For example, 6 stages with 4 open set first and index to 2.
		if(sum < 3){
			wrapContent.first = 0;
			index = 0;
		}else if(sum == fight.Count){
			wrapContent.first = sum - 3;
			index = sum - 3;
		}else {
			wrapContent.first = sum - 2;
			index = sum - 2;
		}
		activityFightList.Clear();
		for(int i = 0; i < fight.Count; i++){
			activityFightList.Add(DBStore.instance.getActivityFight(fight[i]));
		}
		// When all stages are open, the list shows exactly those. Otherwise sum is raised to at
		// least 2 and one cell is added. So 0 or 1 open gives 3 cells, and 4 open gives 5.
		if(sum != fight.Count){
			if(sum == 0){
				sum += 2;
			}
			if(sum == 1){
				sum ++;
			}
			wrapContent.maxNum = sum + 1;
		}else {
			wrapContent.maxNum = sum;
		}
		wrapContent.updateItemCallback = InitHeroData;
		wrapContent.Reset(false);
	}

	private void InitHeroData(GameObject item, int index){
		// The cell is named by its index so MSGActivityFight can parse it back. Locked cells show
		// the Activity1000 text instead of the stage name.
		item.name = index.ToString();
		Transform card = item.GetComponent<Transform>();
		GameObject texture = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Icon").gameObject;
		GameObject name = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Name").gameObject;
		
		texture.GetComponent<UISprite>().spriteName = activityFightList[index].Icon;
		if(openBL[index]){
			name.GetComponent<UILabel>().text = Game.GetLanguageByKey(activityFightList[index].Name);
		}else {
			name.GetComponent<UILabel>().text = Game.GetLanguageByKey("Activity1000");
		}
		
		UIEventListener.Get(item).onClick = MSGActivityFight;
	}
	public void MSGActivityFight(GameObject go){
		int num = 0;
		// A name that is not a number parses as 0. The index reads openBL, fight and the
		// activity's FightID list at the same position.
		int.TryParse(go.name, out num);
		if(openBL[num] == false){
			SanGuo.DB.Activity activitySp = DBStore.instance.getActivity(activity);
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Activity0000001", activitySp.FightID[num].count));
			return ;
		}
		Game.GetAudioManager().PlayUIAudio(1001, 0);
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP, DBStore.instance.getActivity(activity).SpiritExpend, false)){
			actWndCom.OpenFightIntroduceWnd(activity, fight[num]);
		}
	}
	private void MSGClose(GameObject go){
		Game.GetAudioManager().PlayUIAudio(700007, 0);
		actWndCom.OpenActivityWnd();
	}
}
