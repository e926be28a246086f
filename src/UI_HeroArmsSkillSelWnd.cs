/*
 * Window that lists the arms skills of one hero. InitHeroArmsSkill must be called first; it binds
 * the child widgets and looks the hero up as a recruited hero, or else through GetDRectuitHeroID.
 * The second path passes dBl true, which hides every select button. ShowSkill picks the skills
 * with maxSkill and stacks one cloned row per skill down the scroll view. Each row's select button
 * sends the chosen skill id to HeroProxy.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class UI_HeroArmsSkillSelWnd : MonoBehaviour {

	private UIScrollView skillScroll;
	private Transform skillItem;
	private UISprite close;
	/// <summary>
	/// Hero id stored for the select-button handlers created later in ShowSkillItem.
	/// </summary>
	private int heroid = 0;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 void InitObj()
	{

		skillScroll = PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject,"SkillPar/SkillScroll");
		skillItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"Item");
		close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"BG/Close");
		UIEventListener.Get(close.gameObject).onClick = MSGClose;

	}

	 void MSGClose(GameObject go)
	{

		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(HeroArmsSkillSelWnd.NAME,false);
	}
	
	public void InitHeroArmsSkill(int heroid)
	{
		InitObj();
		this.heroid = heroid;
		HeroProxy mHeroProxy = (HeroProxy)(CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME)); 
		if(mHeroProxy.GetRecruitHero((ulong)heroid) != null)
			ShowSkill(mHeroProxy.GetRecruitHero((ulong)heroid).GetHeroArms.GetArmsSkillID,
		          mHeroProxy.GetRecruitHero((ulong)heroid).GetHeroArms.GetArmsPropDB,
		          mHeroProxy.GetRecruitHero((ulong)heroid).GetHeroArms.GetArmsDB.Type);
		else if(mHeroProxy.GetDRectuitHeroID(heroid) != null)
		{
			ShowSkill(mHeroProxy.GetDRectuitHeroID(heroid).GetHeroArms.GetArmsSkillID,
			          mHeroProxy.GetDRectuitHeroID(heroid).GetHeroArms.GetArmsPropDB,
			          mHeroProxy.GetDRectuitHeroID(heroid).GetHeroArms.GetArmsDB.Type,true);
		
		}

	}

	/// <summary>
	/// show skill
	/// </summary>
	/// <param name="skillId">Skill identifier.</param>
	/// <param name="prop">The arms prop table</param>
	/// <param name="type">Type.</param>
	private void ShowSkill(int skillId,ArmsProp prop,int type,bool dBl = false)
	{
		// Destroy is deferred to frame end, so childCount stays stable during the loop.
		if(skillScroll.transform.childCount > 0)
		{
			for(int i=0;i<skillScroll.transform.childCount;i++)
			{
				Destroy(skillScroll.transform.GetChild(i).gameObject);
			}
		}
		List<int> skillSrr = maxSkill(prop);
		// Used as the y position of the next row: it starts at 196 and drops by each row's height.
		float width = 196;
		if(skillSrr.Count > 0)
		{
			for(int j=0;j<skillSrr.Count;j++)
			{
				ArmsSkill tSkill = DBStore.instance.getArmsSkill(skillSrr[j]);
				if(tSkill != null)
				{
					// Skills in the current level's ArmsSkill list are unlocked, and the one equal
					// to skillId is marked as current.
					if(prop.ArmsSkill.Contains(skillSrr[j]))
					{
						if(skillSrr[j] == skillId)
						{
							width -= ShowSkillItem(tSkill,true,true,width,type,dBl);
						}
						else
						{
							width -= ShowSkillItem(tSkill,true,false,width,type,dBl);
						}
					}
					else
					{
						width -= ShowSkillItem(tSkill,false ,false,width,type,dBl);
					}
				}
			}
		}
	}

	/// <summary>
	/// Takes the skill list of the highest level, using the count of entries for PropID as that
	/// level. An unlocked skill that shares an ArmType with a listed one replaces it only when its
	/// Level is higher; otherwise it is dropped. Locked skills are always appended. Example at
	/// level 3: A(type 1, Level 1, unlock 1) is added; B(type 1, Level 2, unlock 3) replaces A;
	/// C(type 1, Level 3, unlock 5) is appended, giving [B, C].
	/// </summary>
	private List<int> maxSkill(ArmsProp prop)
	{
		List<int> srr = new List<int>();
		//最高等级表
		int maxLV = DBStore.instance.getArmsPropDicByPropID(prop.PropID).Count;
		ArmsProp aaP = DBStore.instance.getArmsPropbyPropIDAndLevel(prop.PropID ,maxLV );
		if(aaP != null && aaP.ArmsSkill.Count > 0)
		{
			for(int i=0; i<aaP.ArmsSkill.Count; i++)
			{
				ArmsSkill tSkill = DBStore.instance.getArmsSkill(aaP.ArmsSkill[i]);
				bool bl = false;
				if(tSkill.UnlockLevel <= prop.Level && srr.Count > 0)
				{
					for(int j =0; j< srr.Count; j++)
					{
						ArmsSkill tS = DBStore.instance.getArmsSkill(srr[j]);
						if(tS.ArmType == tSkill.ArmType)
						{
							
							bl = true;
							if(tS.Level < tSkill.Level)
							{
								srr[j] = tSkill.ArmSkillId;
							}
						}
					}
					
				}
				if(!bl)
				{
					srr.Add(tSkill.ArmSkillId);
				}
			}
		}
		return srr;
	}



	private float ShowSkillItem(ArmsSkill skill,bool bl,bool curr, float width,int type, bool dBl = false)
	{
		float height = 0;
		GameObject tItem = Instantiate(skillItem.gameObject) as GameObject;
		tItem.transform.parent = skillScroll.transform;
		tItem.transform.localPosition = new Vector3(0,width);
		tItem.transform.localScale = Vector3.one;
		tItem.gameObject.SetActive(true);
		tItem.name = skill.ArmSkillId.ToString();
		UISprite iconBG = PublicFunction.GetComponentByLocalPath<UISprite>(tItem,"IconBG/Icon");
		UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(tItem,"IconBG/LockSpr");
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(tItem,"Name");	
		UILabel desc = PublicFunction.GetComponentByLocalPath<UILabel>(tItem,"Desc");	
		UISprite SelBtn = PublicFunction.GetComponentByLocalPath<UISprite>(tItem,"SelBtn");	
		UILabel curr1 = PublicFunction.GetComponentByLocalPath<UILabel>(tItem,"Curr");	
		if(!dBl)
		{
			// Display-only heroes get no click handler, so the button can never send a request.
			UIEventListener.Get(SelBtn.gameObject).onClick = delegate(GameObject obj) {
					Game.GetAudioManager ().PlayUIAudio (700013);
					HeroProxy mHeroProxy = (HeroProxy)(CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME)); 
					mHeroProxy.SendReqHeroArmsSkillSel((uint)heroid,(uint)skill.ArmSkillId);
				};
		}
		
		if(Game.GetResourceManager().GetIconAtlasByKey(skill.Icon) != null)
		{
			iconBG.atlas = Game.GetResourceManager().GetIconAtlasByKey(skill.Icon);
			iconBG.spriteName = skill.Icon;
			iconBG.MakePixelPerfect();
		}
		name.text = Game.GetLanguageByKey(skill.Name);

		string aa = string.Empty;
		aa +=	string.Format("[6e4628]{0} \n",Game.GetLanguageByKey(skill.SkillDes));
		desc.text = aa;
		if(curr)
		{
			SelBtn.gameObject.SetActive(false);
			curr1.gameObject.SetActive(true);
			curr1.text = Game.GetLanguageByKey("Arms0009");
			curr1.color = new Color32(200,93,47,255);
		}
		else{
			if(dBl)
			{
				SelBtn.gameObject.SetActive(false);
			}
			else
			{
				SelBtn.gameObject.SetActive(true);
			}
			curr1.gameObject.SetActive(false);
		}
		// Locked rows show the lock sprite, a black icon and a hint naming the arms found for this
		// type at the skill's UnlockLevel.
		if(bl)
		{
			icon.gameObject.SetActive(false);
			iconBG.color = Color.white;
		}
		else
		{
			icon.gameObject.SetActive(true);
			SelBtn.gameObject.SetActive(false);
			curr1.gameObject.SetActive(true);
			Arms tA = DBStore.instance.getArmsbyTypeAndLevel(type ,skill.UnlockLevel);
			curr1.text = Game.GetLanguageByKey("Arms0010",Game.GetLanguageByKey( tA.ArmName));
			iconBG.color = Color.black;
			curr1.color = new Color32(144,102,71,255);
		}
		// The row height is the printed description height plus 60, measured after the text is
		// set; ShowSkill subtracts it to place the next row.
		height = desc.printedSize.y;
		return height + 60;
	}
}
