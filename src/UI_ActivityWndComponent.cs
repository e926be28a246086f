/*
 * Switches between the activity list, the stage intro and the embattle scene, and runs a
 * once-per-second countdown for the list. OpenActivityWnd builds the list from ActivityProxy data,
 * takes closeTime from the open entries and restarts the countdown. Once mtime reaches zero, each
 * tick asks for the activity list again. OpenFightIntroduceWnd stores the stage's star count in
 * star, which OpenActivityEmbattle passes on, so the intro must be opened first.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
public class UI_ActivityWndComponent : MonoBehaviour {
	public UI_ActivityEmbattleWnd activityEmbattleWnd;
	public UI_FightWnd fightWnd;
	public UI_ActivityWnd activityWnd;
	public UI_ActFightIntroduceWnd actFightWnd;
	public GameObject fightMainWnd;
	public GameObject close;
	//活动类型
	private ActivityProxy.ActType actType;
	//活动名
	public UILabel name;
	private int mtime;
	int star;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GuideActivityFight(){
		activityWnd.MSGActivityFight();
	}

	public void GuideActivity(){
			if(activityWnd.fristItem != null){
				activityWnd.MSGActivity(activityWnd.fristItem);
			}
	}
	//打开活动
	public void OpenActivityWnd(){
		fightMainWnd.gameObject.SetActive(true);
		activityEmbattleWnd.gameObject.SetActive(false);
		actFightWnd.gameObject.SetActive(false);
		fightWnd.gameObject.SetActive(false);
		ActivityProxy proxy = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
		activityWnd.SetActivityData(proxy.ActivityCurrentBaseDic);
		// When several entries are open, the last one's closeTime is used. When none is open,
		// mtime keeps its earlier value.
		for(int i = 0; i < proxy.ActivityCurrentBaseDic.Count; i++){
			if(proxy.ActivityCurrentBaseDic[i].openBl == true){
				mtime = proxy.ActivityCurrentBaseDic[i].closeTime;
			}
		}
		if(mtime == 0){
			Game.GetUIManager().CloseWnd(ActivityWnd.NAME, false);
		}
		// The title key depends on whether the proxy's type is _ACTIVITY or any other type.
		actType = proxy.nActType;
		if(actType == ActivityProxy.ActType._ACTIVITY){
			name.text = Game.GetLanguageByKey("IngameUI0040");
		}else {
			name.text = Game.GetLanguageByKey("IngameUI0041");
		}
		// Each call cancels any earlier repeat before adding a new one-second repeat, so only one
		// countdown runs.
		CancelInvoke("ActivityCountdown");
		InvokeRepeating("ActivityCountdown", 0, 1);
	}
	//打开活动战斗
	public void OpenActivityFightWnd(int fightNum, int activityID, List<int> fight, List<bool> fightBl){
		fightMainWnd.gameObject.SetActive(false);
		activityEmbattleWnd.gameObject.SetActive(false);
		actFightWnd.gameObject.SetActive(false);
		fightWnd.ShowFightItem(fightNum,activityID, fight, fightBl);
	}
	//打开活动介绍界面
	public void OpenFightIntroduceWnd(int activityID, int fightID){
		fightMainWnd.gameObject.SetActive(false);
		activityEmbattleWnd.gameObject.SetActive(false);
		actFightWnd.gameObject.SetActive(true);
		// Reset first, so a stage with no matching star entry passes 0.
		star = 0;
		ActivityProxy proxy = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
		for(int i = 0; i < proxy.ActivityCurrentBaseDic.Count; i++){
			if(proxy.ActivityCurrentBaseDic[i].tollgateID == activityID){
				for(int j = 0; j < proxy.ActivityCurrentBaseDic[i].fightStartList.fightStar.Count; j++){
					if((int)proxy.ActivityCurrentBaseDic[i].fightStartList.fightStar[j].unFightID == fightID){
						star = proxy.ActivityCurrentBaseDic[i].fightStartList.fightStar[j].nStart;
					}
				}
			}
		}
		actFightWnd.SetFightIntroduceData(activityID, fightID, star);
	}
	//打开活动编辑
	public void OpenActivityEmbattle(int activityID, int fightID){
		EmbattleSceneWnd.OpenEmbattleData openData = new EmbattleSceneWnd.OpenEmbattleData();
		openData.value1 = activityID;
		openData.value2 = fightID;
		openData.value3 = star;
		openData.embattleType = EmbattleProxy.EmbattleType.Activity;
		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, openData, EUILayer.MaxLayer);
	}
	//回到活动战斗界面
	public void ShowActivityFightWnd(){
		fightMainWnd.gameObject.SetActive(true);
		activityEmbattleWnd.gameObject.SetActive(false);
		actFightWnd.gameObject.SetActive(false);
	}
	/// <summary>
	/// Counts mtime down by one each second. At zero it sends a list request on every tick until
	/// mtime is set above zero again.
	/// </summary>
	void ActivityCountdown(){
		if(mtime > 0){
			mtime --;
		}else {
			ActivityProxy.SendReqActivityList(actType);
		}
	}
}
