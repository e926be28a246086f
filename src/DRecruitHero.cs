/*
 * Builds display data for a hero the player has not yet recruited, using only table rows: the
 * fragment item, one skill entry per gift ID, the fetters this hero heads, level-1 arms with that
 * level's first arms skill, talent data and the totalled properties. The int constructor computes
 * all of it once, and nothing here refreshes it later. ISRecruit compares the fragments owned with
 * the item's CombineCount.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;


public class DRecruitHero : HeroData {
	private TalentData talentData = new TalentData ();
    private SanGuo.DB.Item itemDB = new SanGuo.DB.Item ();
	private List<HeroSkill> heroSkillList = new List<HeroSkill> ();
	private HeroArms heroArms = new HeroArms ();
	private Dictionary<int, HeroFetters> heroFettersDic = new Dictionary<int, HeroFetters> ();
	private Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int> ();

	public DRecruitHero (int tid) : base (tid) {
        IsRecruit = false;
        // With no item row for the fragment ID, itemDB keeps its default empty Item.
        if (DBStore.instance.ItemDic().ContainsKey(HeroDB.Frag)) {
            itemDB = DBStore.instance.getItem(HeroDB.Frag);
        }
		CalculateProperty cal = new CalculateProperty ();
		InitHeroSkill ();
		InitHeroFetters ();
		// Arms are set up only when a level-1 prop row exists and lists at least one arms skill;
		// otherwise heroArms stays an empty HeroArms.
		if (DBStore.instance.getArmsPropbyPropIDAndLevel (HeroDB.ArmProp, 1) != null) {
			if (DBStore.instance.getArmsPropbyPropIDAndLevel (HeroDB.ArmProp, 1).ArmsSkill.Count > 0)
				heroArms.Init ((uint)tid, 1, (uint)DBStore.instance.getArmsPropbyPropIDAndLevel (HeroDB.ArmProp, 1).ArmsSkill [0], 0);
		}       
		talentData = new TalentData (HeroDB);
		// Properties are totalled last, after skills, fetters, arms and talent are set, from the
		// inherited HeroProperty.
		allProperty = cal.CalculateHeroProperty (HeroProperty);
	}

    public DRecruitHero() {
    }
        
	public TalentData HeroTalentData {
		get { 
			return talentData;
		}
	}

	public HeroArms GetHeroArms {
		get {
			return heroArms;
		}
	}

	public List<HeroSkill> HeroSkillList {
		get {
			return heroSkillList;
		}
		set {
			heroSkillList = value;
		}
	}

	public Dictionary<int, HeroFetters> HeroFettersDic {
		get {
			return heroFettersDic;
		}
		set {
			heroFettersDic = value;
		}
	}

	public Dictionary<CommonDefine.HeroProperty, int> AllProperty {
		get {
			return allProperty;
		}
	}

    public SanGuo.DB.Item ItemDB {
        get {
            return itemDB;
        }
    }

	public bool IsShowDHeroPrompt () {
		if (ISRecruit)
			return true;
		return false;
	}

	/// <summary>
	/// True once the owned fragments reach the combine count, e.g. CombineCount 50 with 50 or more
	/// fragments owned.
	/// </summary>
	public bool ISRecruit {
		get {
			return ItemDB.CombineCount <= HeroDebris.count;
		}
	}

	void InitHeroSkill () {
		heroSkillList.Clear ();
		// An empty GiftID list leaves no skills; otherwise i becomes each skill's slot index.
		if (HeroDB != null && HeroDB.GiftID.Count > 0) {
			for (int i = 0; i < HeroDB.GiftID.Count; i++) {
				HeroSkill heroSkill = new HeroSkill (HeroDB.GiftID [i], i, 0, 0, 0, 0);
				heroSkillList.Add (heroSkill);
			}
		}
	}

	void InitHeroFetters () {
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		if (HeroDB != null && HeroDB.HeroFetters.Count > 0) {
			for (int i = 0; i < HeroDB.HeroFetters.Count; i++) {
				// Only the star-1 fetters row is read, and a fetters entry is kept only when this
				// hero's Uid is listed in HeroMain.
				if (DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1) != null) {
					if (DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1).HeroMain.Contains ((int)Uid)) {
						// Entries are keyed by FettersID, so a repeated ID replaces the earlier
						// entry instead of throwing.
						if (heroFettersDic.ContainsKey (DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1).FettersID)) {
							heroFettersDic [DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1).FettersID] = new HeroFetters (DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1).FettersID, (int)Uid);
						} else {
							heroFettersDic.Add (DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1).FettersID, new HeroFetters (DBStore.instance.getHeroFettersbyFettersIDAndFettersStar (HeroDB.HeroFetters [i], 1).FettersID, (int)Uid));
						}
					}
				}
			}
		}
	}
}
