/*
 * Holds one hero's arms state: the level, the Arms, ArmsProp and ArmsSkill rows, the property
 * bonuses built from the prop and skill rows, and an upgrade flag. ArmsLevelUp drives most
 * changes: it flags a skill unlock, moves to the new level, reloads both rows, rebuilds the
 * properties and re-runs the upgrade check. The unlock flag is kept in PlayerPrefs under a key
 * joined from the user ID, a fixed number and the hero ID, and GetIsArmsUpgrade is true when the
 * check passes or that flag is "1".
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;


public class HeroArms {
	int level;
	SanGuo.DB.Arms armsDB;
	SanGuo.DB.ArmsProp armsPropDB;
	SanGuo.DB.ArmsSkill armsSkillDB;
	Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> heroArmsProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> ();
	bool isArmsUpgrade;
	int heroid;
	int armsSkillID;

	public HeroArms () {
	}

	public HeroArms (int heroid, int armsLevel, int skillID) {
		this.heroid = heroid;
		// Setting level before ArmsLevelUp makes the old and new levels equal, so SetArmsSkill
		// sees equal skill counts and construction never raises the unlock flag.
		level = armsLevel;
		ArmsLevelUp (heroid, armsLevel, 0);
		SetHeroArmsSkillID (skillID);
	}

	public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> HeroArmsProperty {
		get{
			return heroArmsProperty;
		} set {
			heroArmsProperty = value;
		}
	}

	public int GetLevel {
		get {
			return level;
		}
	}

	public bool GetIsArmsUpgrade {
		get {
			return isArmsUpgrade || GetIsArmsSkillActivate ();
		}
	}

	public bool GetIsArmsSkillActivate () {
		PlayerProxy player = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		// The key is a plain string concatenation, e.g. the user ID, then "45349", then the hero
		// ID; a missing key reads as not activated.
		string isActivate = PlayerPrefs.GetString (player.playerBaseInfo.userID.ToString () + 45349.ToString () + heroid.ToString ());
		return isActivate == "1";
	}

	public int GetArmsSkillID {
		get {
			return armsSkillID;
		}
	}

	public Arms GetArmsDB {
		get {
			return armsDB;
		}
	}

	public ArmsProp GetArmsPropDB {
		get {
			return armsPropDB;
		}
	}

	public void Init (uint heroid, uint armsLevel, uint skillID, int heroLevel) {
		this.heroid = (int)heroid;
		// As in the other constructor, level is set first, so Init never raises the unlock flag.
		level = (int)armsLevel;
		ArmsLevelUp ((int)heroid, (int)armsLevel, heroLevel);
		SetHeroArmsSkillID ((int)skillID);
		SetHeroArmsProperty ();
	}

	void SetHeroArmsDB (int type, int level) {
		armsDB = DBStore.instance.getArmsbyTypeAndLevel (type, level);
	}

	void SetHeroArmsPropDB (int propID, int level) {
		armsPropDB = DBStore.instance.getArmsPropbyPropIDAndLevel (propID, level);
	}

	void SetHeroArmsProperty () {
		// With no prop row, the previous property dictionary is kept rather than cleared.
		if (armsPropDB != null) {
			heroArmsProperty = CalculateProperty.GetInstance ().AllArmsProperty (armsPropDB, armsSkillDB);
		}
	}


	/// <summary>
	/// Looks up the row for the next level (e.g. from level 3 it reads level 4) and gives false
	/// when there is no current row, no next row, any material is short, or the hero level is below
	/// RequiredHeroLv.
	/// </summary>
	bool ArmsUpgradeBool (int heroLevel) {
		if (armsDB != null) {
			Arms arms = DBStore.instance.getArmsbyTypeAndLevel (armsDB.Type, armsDB.Level + 1);
			if (arms == null) 
				return false;
			if (arms.CostMaterial.Count > 0) {
				for (int i = 0; i < arms.CostMaterial.Count; i++) {
					if (!ErrorCodeWnd.playerBagCheckJudge (arms.CostMaterial [i].id, arms.CostMaterial [i].count)) {
						return false;
					}
				}

			}
			if (arms.RequiredHeroLv > heroLevel) {
				return false;
			}
		} else {
			return false;
		}
		return true;
	}

	public void ArmsLevelUp (int heroid, int armsLevel, int heroLevel = 0) {
		Hero heroDB = DBStore.instance.getHero (heroid);
		if (heroDB != null) {
			// This call must come before level changes, because SetArmsSkill needs the old level
			// to compare against armsLevel.
			SetArmsSkill (heroid, level, armsLevel);
			level = armsLevel;
			SetHeroArmsDB (heroDB.ArmType, armsLevel);
			SetHeroArmsPropDB (heroDB.ArmProp, armsLevel);
			SetHeroArmsProperty ();
			isArmsUpgrade = ArmsUpgradeBool (heroLevel);
		}
	}

	public void SetArmsUpgradeBool (int heroLevel) {
		isArmsUpgrade = ArmsUpgradeBool (heroLevel);
	}

	/// <summary>
	/// Recomputes the properties so that the new skill row is included; ArmsLevelUp callers set the
	/// skill afterwards for the same reason.
	/// </summary>
	public void SetHeroArmsSkillID (int skillID) {
		armsSkillID = skillID;
		armsSkillDB = DBStore.instance.getArmsSkill (skillID);
		SetHeroArmsProperty ();
	}

	/// <summary>
	/// Returns null when there is no arms row for the current level.
	/// </summary>
	public List<IDCount> GetRecycleItem () {
		if (armsDB != null) {
			return armsDB.RecycleItem;
		}
		return null;
	}

	/// <summary>
	/// Sets the unlock flag when the ArmsSkill counts of the two levels differ, e.g. one skill at
	/// level 2 and two at level 3; both prop rows must exist for this to run.
	/// </summary>
	void SetArmsSkill (int heroid, int skillLv, int nextLv) {
		Hero heroDB = DBStore.instance.getHero (heroid);

		if (heroDB != null) {
			ArmsProp oldTemp = DBStore.instance.getArmsPropbyPropIDAndLevel (heroDB.ArmProp, skillLv);
			ArmsProp newTemp = DBStore.instance.getArmsPropbyPropIDAndLevel (heroDB.ArmProp, nextLv);

			if (newTemp.ArmsSkill.Count != oldTemp.ArmsSkill.Count) {
				PlayerProxy player = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
				PlayerPrefs.SetString (player.playerBaseInfo.userID.ToString () + 45349.ToString () + heroid.ToString (), "1");
			}
		}
	}
}
