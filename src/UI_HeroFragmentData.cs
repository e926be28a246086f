/*
 * Shows a detail panel for one hero fragment. SetHeroFragMentData fills the labels, icon and
 * source list from a DRecruitHero, then loads the hero model and its shadow asynchronously; the
 * load callbacks parent both under modelPar. Pressing and dragging on moveBox sets spin state,
 * which Update turns into a Y rotation of modelPar, and a click on moveBox plays a special idle
 * clip. Refresh, the job tip, the details window and the combine button all read tid and mdata, so
 * SetHeroFragMentData must run before any of them. Both the close button and the background hide
 * the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_HeroFragmentData : MonoBehaviour {

	public UISprite job;
	public UILabel tips;
	public Transform modelPar;
	public GameObject detailsBtn;
	public Transform iconPar;
	public UILabel name;
	public UILabel sum;
	public UILabel quality;
	public GameObject compoundBtn;
	public ItemGetWndComponent itemGetWnd;
	public UI_HeroJobTips jobTips;
	public UI_HeroDetailed heroDetailed;
	public GameObject close;
	public UISprite skill1;
	public UISprite skill2;
	public UISprite skill3;
	public UISprite[] giftSkillS;
	public UI_HeroSkillDetailed skillDetailed;
	public GameObject moveBox;
	public GameObject bg;

	/// <summary>
	/// Spin direction: true turns modelPar by -moveSum each frame, false by +moveSum.
	/// </summary>
	private bool spinROL;
	/// <summary>
	/// True while the latest drag step moved more than one pixel sideways; cleared on release or on
	/// a smaller step.
	/// </summary>
	private bool moveBl;
	private bool isSpin;
	/// <summary>
	/// Degrees of rotation per frame, equal to half of the last horizontal drag delta.
	/// </summary>
	private float moveSum;
	private float updateInterval = 0.5F;
	private double lastInterval;
	private GameObject heroModel;
	private GameObject shadeModel;
	private GameObject icon;
	private int tid;
	private DRecruitHero mdata;

	void Start () {
		UIEventListener.Get(close).onClick = MSGClose;
		UIEventListener.Get(bg).onClick = MSGClose;
		UIEventListener.Get(job.gameObject).onClick = MSGJob;
		UIEventListener.Get(detailsBtn).onClick = MSGHeroDetailed;
		UIEventListener.Get (compoundBtn).onClick = OnClickHeroCombineBtn;
		UIEventListener.Get (moveBox).onPress = OnPress;
		UIEventListener.Get(moveBox).onDrag = OnDrag;
		UIEventListener.Get (moveBox).onClick = OnClick;
	}

	/// <summary>
	/// Releasing also clears moveBl, so the model stops at once even after a large last drag step.
	/// </summary>
	void OnPress(GameObject go, bool isPressed) {
		isSpin = isPressed;
		if (isPressed == false)
			moveBl = false;
	}

	/// <summary>
	/// A step of 8 pixels to the right sets spinROL true and moveSum 4, so each frame turns
	/// modelPar by -4 degrees until release; a step within ±1 pixel stops the turn.
	/// </summary>
	void OnDrag(GameObject go, Vector2 delta) {
		if (delta.x > 1f) {
			spinROL = true;
			moveBl = true;
			moveSum = Mathf.Abs(delta.x) * 0.5f;
			return;
		}

		if (delta.x < -1f) {
			spinROL = false;
			moveBl = true;
			moveSum = Mathf.Abs(delta.x) * 0.5f;
			return;
		}

		moveBl = false;
	}

	// 给模型点击动作
	void OnClick(GameObject go) {

		//播放英雄特殊待机动作
		if (heroModel != null &&
		    heroModel.transform.FindChild("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle") == false &&
		    heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null) {
			heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
			float length = heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
			Invoke("CutAnimation", length);
		}
	}

	/// <summary>
	/// Runs through Invoke once the special clip's length has passed, and crossfades back to Idle
	/// if the model still exists.
	/// </summary>
	void CutAnimation() {
		if (heroModel != null)
			heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
	}

	/// <summary>
	/// While the press lasts, the rotation repeats every frame with the last moveSum, not only on
	/// frames with a drag event; it needs both a press and a qualifying drag step.
	/// </summary>
	void Update() {
		// Code for FixedUpdate rate by time.
		float time = Time.realtimeSinceStartup;
		if (time > lastInterval + updateInterval) {
			if (!isSpin)
				return;

			if (!moveBl)
				return;

			if (modelPar != null) {
				if (spinROL)
					modelPar.transform.Rotate(0f, -moveSum, 0f);
				else
					modelPar.transform.Rotate(0f, moveSum, 0f);

			}
		}
	}
	
	/// <summary>
	/// tid is set before LoadResByKey because SetHeroModel reads the hero's offset through tid when
	/// the model arrives. The count label uses one colour tag while fewer fragments are held than
	/// CombineCount and another once there are enough; for example, 7 of 10 gets the first tag and
	/// 10 of 10 gets the second.
	/// </summary>
	public void SetHeroFragMentData(DRecruitHero info) {
		gameObject.SetActive(true);
		mdata = info;
		tid = info.HeroDB.HeroID;

		job.spriteName = CommonDefine.jobIcon(info.HeroDB.Job)[0];
		tips.text = Game.GetLanguageByKey(info.HeroDB.BriefDesID);

		icon = Game.GetResourceManager().GetIconByKey(icon, info.ItemDB.ItemID, IconType.HeroDebrisIcon, 10, IconSize.Thick);
		icon.transform.parent = iconPar.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		name.text = CommonDefine.NameColor(info.ItemDB.ItemColor, Game.GetLanguageByKey(info.ItemDB.ItemName));
		if (info.HeroDebris.count < info.ItemDB.CombineCount) {
			sum.text = Game.GetLanguageByKeyValue ("HeroUI000046", string.Format ("[c60000]{0}[-]/{1}", info.HeroDebris.count, info.ItemDB.CombineCount));
		} else {
			sum.text = Game.GetLanguageByKeyValue ("HeroUI000046", string.Format ("[148500]{0}[-]/{1}", info.HeroDebris.count, info.ItemDB.CombineCount));
		}
		itemGetWnd.ShowHeroFragmentWndInfo(info.ItemDB);
		Game.GetResourceManager().LoadResByKey(info.HeroDB.Model, SetHeroModel, null);
		Game.GetResourceManager().LoadResByKey("ActorShadow", SetShadeModel, null);
	}

	private void ShowGiftSkill(SanGuo.DB.HeroGift heroGift) {
	}

	/// <summary>
	/// Builds a fresh DRecruitHero from tid so the count reflects the current bag; only the count
	/// label is redrawn.
	/// </summary>
	public void Refresh() {
		PlayerBagProxy mPlayerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		mdata = new DRecruitHero(tid);
		if (mdata.HeroDebris.count < mdata.ItemDB.CombineCount) {
			sum.text = Game.GetLanguageByKeyValue ("HeroUI000046", string.Format ("[c60000]{0}[-]/{1}", mdata.HeroDebris.count, mdata.ItemDB.CombineCount));
		} else {
			sum.text = Game.GetLanguageByKeyValue ("HeroUI000046", string.Format ("[148500]{0}[-]/{1}", mdata.HeroDebris.count, mdata.ItemDB.CombineCount));
		}
	}

	/// <summary>
	/// The clicked object's name is the skill id. A name that does not parse leaves id at 0, which
	/// makes SetHeroSkillInfo change nothing but still opens the panel.
	/// </summary>
	private void MSGSkill(GameObject go) {
		Game.GetAudioManager().PlayUIAudio(1001);
		int id = 0;
		int.TryParse(go.name, out id);
		skillDetailed.ShowSkillDetailed(id);
	}

	private void MSGGiftSkill(GameObject go) {
		Game.GetAudioManager().PlayUIAudio(1001);
		int id = 0;
		int.TryParse(go.name, out id);
		skillDetailed.ShowSkillGiftProp(id, 0);
	}

	/// <summary>
	/// Destroys any previous model first, so repeated loads leave only one under modelPar, and a
	/// null asset leaves none. The model is scaled by 256, and modelPar moves to the hero's
	/// NewScale values as x, y and z.
	/// </summary>
	private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null) {

		NGUITools.DestroyImmediate(heroModel);
		if(obj != null)
		{
			GameObject model = Instantiate(obj) as GameObject;
			float sd = 256f;
			heroModel = model;
			model.transform.parent = modelPar;
			modelPar.gameObject.layer = 9;
			model.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			model.transform.localScale = new Vector3(sd, sd, sd);
			model.transform.localPosition = Vector3.zero;
			modelPar.transform.localPosition = new Vector3((float)SanGuo.DB.DBStore.instance.getHero(tid).NewScale[0],
			                                               (float)SanGuo.DB.DBStore.instance.getHero(tid).NewScale[1], 
			                                               (float)SanGuo.DB.DBStore.instance.getHero(tid).NewScale[2]);


		}

	}
	/// <summary>
	/// Replaces the previous shadow under modelPar. The scale of 80 times the asset's x scale is
	/// overwritten by the last assignment, so the shadow ends at 400 on every axis.
	/// </summary>
	private void SetShadeModel(string id, UnityEngine.Object obj, object userData = null)
	{
		NGUITools.DestroyImmediate(shadeModel);
		
		GameObject model = Instantiate(obj) as GameObject;
		float yScale = model.transform.localScale.x;
		float scal = 80f * yScale;
		shadeModel = model;
		model.transform.parent = modelPar;
		modelPar.gameObject.layer = 9;
		model.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
		model.transform.localScale = new Vector3(scal, scal, scal);
		model.transform.localPosition = Vector3.zero;
		shadeModel.transform.localScale = new Vector3(400, 400, 400);
		
		
	}
	private void MSGHeroDetailed(GameObject go) {
		Game.GetAudioManager().PlayUIAudio(1001);
		Dictionary<CommonDefine.HeroProperty,int> d=new Dictionary<CommonDefine.HeroProperty, int>();
		Game.GetUIManager().OpenWnd(HeroDetailedWnd.NAME, true, false, tid, EUILayer.MaxLayer);
	}

	private void MSGJob(GameObject go) {
		Game.GetAudioManager().PlayUIAudio(1001);
		jobTips.SetJobTips(SanGuo.DB.DBStore.instance.getHero(tid).Job);
	}

	private void MSGClose(GameObject go) {
		Game.GetAudioManager().PlayUIAudio(700007);
		gameObject.SetActive(false);
	}
	/// <summary>
	/// A hero that is already owned stops with a tip. Otherwise num is the number of whole
	/// combinations the fragments allow: 25 fragments with CombineCount 10 give 2, yet the request
	/// asks for 1, while 7 with 10 gives 0 and shows the shortage tip.
	/// </summary>
	public void OnClickHeroCombineBtn(GameObject obj){
		HeroProxy mHeroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if(mHeroProxy != null){
			if(mHeroProxy.InHeroList(mdata.HeroDB.HeroID)){
				Game.GetAudioManager().PlayUIAudio(1002);
				CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("BagUIName00000017"));
				return;
			}
			ushort num =(ushort)(mdata.HeroDebris.count/(long)mdata.ItemDB.CombineCount);
			if(num>0){
				Game.GetAudioManager().PlayUIAudio(1006);
				num = 1;
				PlayerBagProxy.SendCombineHeroFrag((uint)mdata.HeroDebris.id, num, mdata.ItemDB.CombineCount, (uint)mdata.HeroDB.HeroID);
			}else{
				Game.GetAudioManager().PlayUIAudio(1002);
				CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("BagUIName00000007"));
			}
		}
	}
}
