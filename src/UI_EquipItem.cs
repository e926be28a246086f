/*
 * Drives one equipment slot widget. NewSetEquipItemInfo fills it from a HeroEquip: gem sockets,
 * icon, coloured name, grade label, grade frame and a grey-out when Star is 0. SetEquipItemInfo
 * fills it from an EquipItemData instead and stores the created icon in equipIcon. LockSp hides
 * that same icon, so it expects SetEquipItemInfo to have run first. Refresh and ShowEquipGradeEff
 * play one-off effects on child objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_EquipItem : MonoBehaviour
{
	public UISprite equipSign;
	public UISprite bg;
	public UISprite loclSp;
	public UISprite gradeSpr;
	[HideInInspector]
	public int equipId = 0;

	[HideInInspector]
	public HeroEquip	equip;

	public GameObject gem;
	/// <summary>
	/// Icon created or reused by SetEquipItemInfo and hidden again by LockSp.
	/// </summary>
	private GameObject equipIcon;

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 设置装备数据
	/// </summary>
	/// <param name="equip"></param>
	public void NewSetEquipItemInfo(HeroEquip equip){

		if (gem != null) {
			// Only the children "1" and "2" are used as sockets, so any gem entries past the
			// second are skipped by the i < gems.Count check.
			List<UISprite>	gems = new List<UISprite>();
			gems.Add(PublicFunction.GetComponentByLocalPath<UISprite>(gem,"1"));
			gems.Add(PublicFunction.GetComponentByLocalPath<UISprite>(gem,"2"));
			if (equip.GemList.Count> 0) {
				
				for (int i=0;i<equip.GemList.Count;i++) {
										
					if (i < gems.Count) {
						
						UISprite add = PublicFunction.GetComponentByLocalPath<UISprite>(gems[i].gameObject,"Add");
						GameObject gemIcon = null;
						// Finds an icon left from an earlier call so GetIconByKey can reuse it
						// instead of stacking a new one.
						for (int n=0; n<gems[i].transform.childCount; n++) {
							if (gems[i].transform.GetChild(n).name.Equals("IconBtn"))
								gemIcon = gems[i].transform.GetChild(n).gameObject;
						}

						// Closed sockets are hidden. Open sockets show either the inserted gem's
						// icon or, when GemID is 0, the empty socket sprite for the cell type.
						if(equip.GemList[i].OpenGem)
						{
							gems[i].gameObject.SetActive(true);
							if (equip.GemList[i].GemID != 0)
							{
								
								//插装备图标
								gems[i].enabled = false;
								
								if(add != null){
									add.gameObject.SetActive(false);
								}
								gems[i].color = Color.white;
								
								gemIcon = Game.GetResourceManager().GetIconByKey(gemIcon,equip.GemList[i].GemID,IconType.GemIcon,20,IconSize.Thick);
								gemIcon.transform.parent = gems[i].transform;
								gemIcon.transform.localPosition = Vector3.zero;
								gemIcon.transform.localScale = Vector3.one *0.2f;
								// Renamed so the child search above finds this icon on the next
								// call.
								gemIcon.name = "IconBtn";
								if(gemIcon != null)
									gemIcon.SetActive(true);
							}
							else{
								//不插宝石 显示插槽未开启
								gems[i].enabled = true;
								if(add != null){
									// The "Add" marker shows only when HaveGem is set, for an open
									// but empty socket.
									add.gameObject.SetActive(equip.GemList[i].HaveGem);
								}
								gems[i].spriteName = equip.GemList[i].CellTypeDB.UIType;
								if(gemIcon != null)
									gemIcon.SetActive(false);
							}
							
						}
						else{
							gems[i].gameObject.SetActive(false);
							if(add != null){
								add.gameObject.SetActive(false);
							}
							if(gemIcon != null)
								gemIcon.SetActive(false);
						}
					}
				}
				
			}
			
			
			
		}
		this.equip = equip;
		if (GetComponent<BoxCollider>() != null) {
			GetComponent<BoxCollider>().enabled = true;
		}
		UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"IconSpr");
		// The atlas and sprite are changed only when an atlas exists for the icon key; otherwise
		// the previous image stays.
		if (Game.GetResourceManager().GetIconAtlasByKey(equip.EquipDB.Icon) != null) {
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(equip.EquipDB.Icon);
			icon.spriteName = equip.EquipDB.Icon;
		}

		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Name");
		if (name != null) {
			// A positive ShowLevel is appended to the name. For example, ShowLevel 3 gives
			// "[b]Name +3", coloured by Colour.
			if(equip.EquipDB.ShowLevel > 0)
			{
				name.text = CommonDefine.NameColor(equip.EquipDB.Colour,string.Format("[b]{0} +{1}",Game.GetLanguageByKey(equip.EquipDB.NameID), equip.EquipDB.ShowLevel));
			}
			else{
				name.text =  CommonDefine.NameColor(equip.EquipDB.Colour,string.Format("[b]{0}", Game.GetLanguageByKey(equip.EquipDB.NameID)));
			}
		}
		
		UILabel grade = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Grade");
		if (grade != null) {
			if(equip.EquipDB.ShowLevel >0)
			{
				grade.text = CommonDefine.NameColor(equip.EquipDB.Colour,string.Format("[b]+{0}",equip.EquipDB.ShowLevel));
				grade.gameObject.SetActive(true);
			}
			else{
				grade.gameObject.SetActive(false);
			}
		}
		
		// Looked up by path as a local; the public field of the same name is not used here.
		UISprite gradeSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"GradeSpr");
		if (gradeSpr != null) {
			
			gradeSpr.spriteName = "Sanguo_UI_BGeneral_PZ";
			gradeSpr.MakePixelPerfect();
			gradeSpr.depth = 14;
			gradeSpr.color = CommonDefine.HeroEquipColor(equip.EquipDB.Colour).itemColor;
			gradeSpr.gameObject.SetActive(true);
		}

		equipId = equip.EquipDB.ID;
		
		
		if (equipSign != null) {	
			equipSign.gameObject.SetActive(equip.ShowPlateBl);
		}

		// A Star of 0 greys the icon to (150,150,150) and hides the grade frame just shown; any
		// other value restores white and shows it.
		if (equip.EquipDB.Star == 0) {
						if (icon != null) {
								icon.color = new Color32 (150, 150, 150, 255);
						}
						if (gradeSpr != null) {
								gradeSpr.gameObject.SetActive (false);
						}
				} else {
						if(icon!= null)
								icon.color = Color.white;
						if (gradeSpr != null) {
								gradeSpr.gameObject.SetActive (true);
						}
				}
	}
	public void Refresh(){
		// The "Eff" child acts as a template. A copy is played and handed to DestroyEff, while the
		// template itself stays untouched for later calls.
		UILabel eff = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"Eff");
		if(eff != null)
		{
			GameObject effCopy = Object.Instantiate(eff.gameObject) as GameObject;
			effCopy.gameObject.SetActive(true);
			effCopy.transform.parent = transform;
			effCopy.transform.localPosition = Vector3.zero;
			effCopy.transform.localScale = Vector3.one;
			
			if (effCopy.GetComponent<DestroyUIEff>()!= null) {
								effCopy.GetComponent<DestroyUIEff> ().DestroyEff ();
						}
		}
	}
	public	void SetEquipItemInfo(EquipItemData itemData)
	{

		GetComponent<BoxCollider>().enabled = true;//为了让装备卸下后可以再次点击
		loclSp.gameObject.SetActive(false);
		// Passing the stored equipIcon lets the resource manager reuse the existing icon.
		equipIcon = Game.GetResourceManager().GetIconByKey(equipIcon,itemData.tid,IconType.EquipIcon,10,IconSize.Thick);
		// The icon's own collider is turned off, so clicks land on this item's collider.
		equipIcon.GetComponent<BoxCollider>().enabled = false;
		equipIcon.transform.localScale = Vector3.one;
		equipIcon.transform.localPosition = Vector3.zero;
		equipIcon.GetComponent<UIIconManager>().icon.gameObject.SetActive(true);
		equipSign.gameObject.SetActive(itemData.add);
		
		
		equipId = itemData.equipId;
	}

	private	void SetSign(EquipItemSign type)
	{
		switch(type)
		{
		case EquipItemSign.none:
			break;
		case EquipItemSign.higherUp:
			break;
		case EquipItemSign.higherEquip:
			break;
		case EquipItemSign.lift:
			break;
		}
	}
	public void LockSp()
	{
		// equipIcon must already exist from SetEquipItemInfo.
		equipSign.gameObject.SetActive(false);
		equipIcon.gameObject.SetActive(false);
		
		loclSp.gameObject.SetActive(true);
		
		// Disabling the collider makes a locked slot unclickable until SetEquipItemInfo enables it
		// again.
		GetComponent<BoxCollider>().enabled = false;
	}
	
	public void ShowEquipGradeEff(bool bl)
	{
		Transform eff = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"SG_Eft_UI_Tianming03");
		if(eff != null)
		{
			if(bl)
			{
				// Turning the effect off, then back on after 0.05 seconds, restarts it even when
				// it is already active.
				eff.gameObject.SetActive(false);
				Game.GetTimeManager().TimeDelay(0.05f, ()=>{
					eff.gameObject.SetActive(true);
					
				});
			}
			else {
				eff.gameObject.SetActive(false);
			}
		}
	}
}
