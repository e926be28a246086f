/*
 * Fills one activity card from an ActivityBaseInfo and styles it as open or closed.
 * SetActivityItemData keeps the info, writes the fight count, and looks up the name, gain text and
 * description by tollgateID. It then sets the icon and the open or closed look. SetIcon and
 * SetOpenBl both fetch the sprite at the child path "BG" on every call, so that child must exist.
 */
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
using UnityEngine;
public class UI_ActivityItem : MonoBehaviour {
	public UILabel name;
	public UISprite iconBG;
	public UILabel fightNum;
	public UILabel fightName;
	public UILabel gainT;
	public UILabel desc;
	int actID;
	[HideInInspector]
	public bool openBL;
	[HideInInspector]
	public ActivityBaseInfo mInfo;
	[HideInInspector]
	public int index;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetActivityItemData(ActivityBaseInfo info){
		mInfo = info;
		fightNum.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Activity0000003"),info.fightNum);
		// This is temporary: SetName a few lines below overwrites it with the localized activity
		// name.
		name.text = info.tollgateID.ToString();
		gainT.text = Game.GetLanguageByKey(DBStore.instance.getActivity(info.tollgateID).Desc3ID);
		openBL = info.openBl;
		SanGuo.DB.Activity actSp = DBStore.instance.getActivity(info.tollgateID);
		SetName(Game.GetLanguageByKey(actSp.Name));
		SetIcon(actSp.Icon);
		SetOpenBl(info.openBl, index);
		desc.text = Game.GetLanguageByKey(DBStore.instance.getActivity(info.tollgateID).Desc4ID);
	}

	private void SetName(string name){
		this.name.text = name;
	} 

	private void SetIcon(string uisp){
		UISprite uisp1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
		uisp1.spriteName = uisp;
		uisp1.MakePixelPerfect ();
	}

	/// <summary>
	/// Every styled field is set in both branches, so calling this again with the other flag fully
	/// switches the card's look. The index parameter is not read.
	/// </summary>
	private void SetOpenBl(bool bl, int index){
		if(bl == false){
			name.gradientTop = new Color32((byte)199, (byte)199, (byte)199, (byte)120);
			name.gradientBottom = new Color32((byte)178, (byte)158, (byte)103, (byte)162);
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
			bg.color = new Color32((byte)167, (byte)167, (byte)167, (byte)255);
			fightNum.gameObject.SetActive(false);
			fightName.gameObject.SetActive(false);
			gainT.color = new Color32((byte)254, (byte)67, (byte)16, (byte)255);
		}else {
			name.gradientTop = new Color32((byte)246, (byte)234, (byte)197, (byte)255);
			name.gradientBottom = new Color32((byte)233, (byte)205, (byte)131, (byte)255);
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
			bg.color = Color.white;
			gainT.color = new Color32((byte)121, (byte)210, (byte)8, (byte)255);
			fightNum.gameObject.SetActive(true);
			fightName.gameObject.SetActive(true);
		}
	}
}
