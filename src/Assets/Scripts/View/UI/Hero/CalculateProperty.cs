using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

namespace Assets.Scripts.View.UI.Hero {
	/// <summary>
	/// Works out hero properties from the tables. Every source (base, soul, skills, bonds,
	/// equipment, gems, artifacts, relics, talent, awake, office, arms) gives a map of property to
	/// HeroPropertyData: a flat value, a percent of the whole and a percent of the hero's base
	/// value, both in thousandths. Maps add up entry by entry. CalculateHeroProperty turns one map
	/// into final values, value * (1000 + percent) / 1000, plus their power (Fight);
	/// NewCalculateAllProperty does the same for all of a hero's sources, adding base * basePercent
	/// first. Table lists of IDCount hold (property id, value). Sources whose rows have no property
	/// columns (evolution, gift skills, bonds) add nothing.
	/// </summary>
	public class CalculateProperty {
		/// <summary>
		/// One property of a source: a flat value, a percent of the total and a percent of the
		/// hero's base value (thousandths).
		/// </summary>
		public class HeroPropertyData {
			public int value;
			public int percent;
			public int basePercent;
		}

		private static CalculateProperty instance;

		public static CalculateProperty GetInstance () {
			if (instance == null) {
				instance = new CalculateProperty ();
			}
			return instance;
		}

		#region 合计
		/// <summary>
		/// Final values of a map (flat value raised by its percent), speed among them, and their
		/// power under Fight.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, int> CalculateHeroProperty (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> property) {
			Dictionary<CommonDefine.HeroProperty, int> result = new Dictionary<CommonDefine.HeroProperty, int> ();
			if (property != null) {
				foreach (KeyValuePair<CommonDefine.HeroProperty, HeroPropertyData> kv in property) {
					if (kv.Key == CommonDefine.HeroProperty.Fight) {
						continue;
					}
					result[kv.Key] = (int)((long)kv.Value.value * (1000 + kv.Value.percent) / 1000);
				}
			}
			// The formations sum their heroes' speed by index, so a hero with no source of speed
			// has speed 0.
			if (!result.ContainsKey (CommonDefine.HeroProperty.Speed)) {
				result[CommonDefine.HeroProperty.Speed] = 0;
			}
			result[CommonDefine.HeroProperty.Fight] = CommonDefine.ComputeFight (result);
			return result;
		}

		/// <summary>
		/// A hero's final values from all of its sources.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, int> NewCalculateAllProperty (int heroID,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> heroProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> soulProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> skillProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> fettersProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> equipProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> artifactProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> relicsProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> talentProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> evolutionProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> officeProperty,
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> armsProperty) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> all = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			AddMap (all, heroProperty);
			AddMap (all, soulProperty);
			AddMap (all, skillProperty);
			AddMap (all, fettersProperty);
			AddMap (all, equipProperty);
			AddMap (all, artifactProperty);
			AddMap (all, relicsProperty);
			AddMap (all, talentProperty);
			AddMap (all, evolutionProperty);
			AddMap (all, officeProperty);
			AddMap (all, armsProperty);
			if (heroProperty != null) {
				foreach (KeyValuePair<CommonDefine.HeroProperty, HeroPropertyData> kv in all) {
					HeroPropertyData baseData;
					if (kv.Value.basePercent != 0 && heroProperty.TryGetValue (kv.Key, out baseData)) {
						kv.Value.value += (int)((long)baseData.value * kv.Value.basePercent / 1000);
					}
				}
			}
			return CalculateHeroProperty (all);
		}
		#endregion

		#region 武将
		/// <summary>
		/// Base properties of a hero at a star and level: the star row's growths (HPGrowth...) and
		/// the main values growth * coefficient * level, the coefficients being HeroBase rows 1 to 5
		/// (as ShowPropertyGrowLabel shows growth); Anger is the hero row's anger.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> HeroProperty (int heroID, int star, int level) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			SanGuo.DB.Hero hero = DBStore.instance.getHero (heroID);
			if (hero != null) {
				Add (map, (int)CommonDefine.HeroProperty.Anger, hero.Anger, 0);
			}
			HeroStar starDB = DBStore.instance.getHeroStarbyHeroIDAndStar (heroID, star);
			if (starDB != null) {
				AddGrowth (map, CommonDefine.HeroProperty.HPGrowth, CommonDefine.HeroProperty.HP, starDB.HpGrowth, 1, level);
				AddGrowth (map, CommonDefine.HeroProperty.ATKGrowth, CommonDefine.HeroProperty.Atk, starDB.PatkGrowth, 2, level);
				AddGrowth (map, CommonDefine.HeroProperty.DEFGrowth, CommonDefine.HeroProperty.DEF, starDB.PdefGrowth, 3, level);
				AddGrowth (map, CommonDefine.HeroProperty.MATKGrowth, CommonDefine.HeroProperty.Matk, starDB.MatkGrowth, 4, level);
				AddGrowth (map, CommonDefine.HeroProperty.MDEFGrowth, CommonDefine.HeroProperty.MDEF, starDB.MdefGrowth, 5, level);
			}
			return map;
		}

		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> HeroStarProperty (int heroID, int star, int level) {
			return HeroProperty (heroID, star, level);
		}

		/// <summary>
		/// The evolution rows hold no property columns, so an evolution stage adds none.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> HeroEvolutionProperty (int evolutionID) {
			return new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
		}

		/// <summary>
		/// Souls (id = soul type, count = soul level): each soul row's growth list times the hero
		/// level.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> HeroSoulProperty (List<IDCCampRes> soulList, int level) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			for (int i = 0; i < soulList.Count; i++) {
				HeroSoulSec soul = DBStore.instance.getHeroSoulSecbySoulTypeAndSoulLv ((int)soulList[i].id, (int)soulList[i].count);
				if (soul != null) {
					AddList (map, soul.Growth, level);
				}
			}
			return map;
		}

		/// <summary>
		/// The gift skill rows hold no property columns, so skills add none.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> SkillProperty (int giftID, int level, int heroLv) {
			return new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
		}

		/// <summary>
		/// Properties of the open skills.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> AllSkillProperty (List<HeroSkill> skills) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			for (int i = 0; i < skills.Count; i++) {
				if (skills[i].ISOpen) {
					AddMap (map, skills[i].SkillProperty);
				}
			}
			return map;
		}

		/// <summary>
		/// The bond rows hold no property columns (their effects are text arguments), so bonds add
		/// none.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> CalculateHeroFetters (Dictionary<int, HeroFetters> heroFettersDic) {
			return new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
		}
		#endregion

		#region 装备
		/// <summary>
		/// An equipment row's properties: PropID[i] with PropValue[i].
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> EquipProperty (int equipID) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			Equip equip = DBStore.instance.getEquip (equipID);
			if (equip != null) {
				for (int i = 0; i < equip.PropID.Count && i < equip.PropValue.Count; i++) {
					Add (map, equip.PropID[i], equip.PropValue[i], 0);
				}
			}
			return map;
		}

		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> GemProperty (SanGuo.DB.Gem gemDB) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			AddList (map, gemDB.PropValue, 1);
			return map;
		}

		/// <summary>
		/// Each worn equipment's properties and those of the gems set in it.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> AllEquipProperty (List<HeroEquip> equips) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			for (int i = 0; i < equips.Count; i++) {
				AddMap (map, EquipProperty (equips[i].Tid));
				for (int j = 0; j < equips[i].GemList.Count; j++) {
					if (equips[i].GemList[j].GemID != 0) {
						AddMap (map, equips[i].GemList[j].GemProperty);
					}
				}
			}
			return map;
		}

		/// <summary>
		/// An artifact's own properties: its born properties and its strengthen level's, raised by
		/// its star's GrowthRate (thousandths), plus the star's own properties.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ArtifactDasisPrpperty (Artifact artifact, ArtifactStrengthen strengthen, ArtifactStar star) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			if (artifact != null) {
				AddList (map, artifact.BornProperty, 1);
			}
			if (strengthen != null) {
				AddList (map, strengthen.Prop, 1);
			}
			if (star != null) {
				foreach (HeroPropertyData data in map.Values) {
					data.value = (int)((long)data.value * (1000 + star.GrowthRate) / 1000);
				}
				AddList (map, star.PropID, 1);
			}
			return map;
		}

		/// <summary>
		/// An artifact's own properties and its washed ones (dwId property, dwCount value).
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ArtifactProperty (int heroLevel, Artifact artifact, ArtifactStrengthen strengthen, ArtifactStar star, List<StEquipIdCount> steelInfo) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = ArtifactDasisPrpperty (artifact, strengthen, star);
			for (int i = 0; i < steelInfo.Count; i++) {
				Add (map, (int)steelInfo[i].dwId, (int)steelInfo[i].dwCount, 0);
			}
			return map;
		}

		/// <summary>
		/// Properties of the artifacts a hero wears.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> AllArtifactProperty (Dictionary<ulong, ArtifactProxy.EquipBase> artifacts, int heroID) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kv in artifacts) {
				AddMap (map, kv.Value.NewAllProperty);
			}
			return map;
		}
		#endregion

		#region 神器 官职 天赋 兵法
		/// <summary>
		/// A relic's properties: its grade row's base elements and, for each slot, the slot's
		/// strength row (slot type, level) total.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> CalculateAllRelicsProperty (RelicsUpgrade relicsUpgrade, List<RelicsProxy.RelicsData.StrengthProperty> strengthProList) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			if (relicsUpgrade != null) {
				AddList (map, relicsUpgrade.BaseElements, 1);
			}
			for (int i = 0; i < strengthProList.Count; i++) {
				RelicsStrength strength = DBStore.instance.getRelicsStrengthbyTypeAndLevel ((int)strengthProList[i].type, (int)strengthProList[i].level);
				if (strength != null) {
					AddList (map, strength.TotalValue, 1);
				}
			}
			return map;
		}

		/// <summary>
		/// The relics' properties, which every hero gets.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> AllRelicsProperty (List<RelicsProxy.RelicsData> relicsList) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			for (int i = 0; i < relicsList.Count; i++) {
				if (relicsList[i].IsOpen) {
					AddMap (map, relicsList[i].NewAllProperty);
				}
			}
			return map;
		}

		/// <summary>
		/// Office properties: the prestige level row's (every hero gets them), each held office
		/// row's team values (every hero), and the own values of the offices this hero (uid) holds.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> CalculateHeroOffice (int prestigeLv, int heroLevel, List<HeroOfficeProxy.OfficeData.OfficeBasic> offices, int uid) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			OfficePrestigeLevel prestige = DBStore.instance.getOfficePrestigeLevel (prestigeLv);
			if (prestige != null) {
				AddParts (map, prestige.Value, prestige.Percent, prestige.BasePercent);
			}
			for (int i = 0; i < offices.Count; i++) {
				Office office = DBStore.instance.getOfficebyOfficeIDAndLevel (offices[i].GetOfficID, offices[i].GetOfficLv);
				if (office == null) {
					continue;
				}
				AddParts (map, office.TeamValue, office.TeamPercent, office.TeamBasePercent);
				if (offices[i].GetOfficHeroId == uid) {
					AddParts (map, office.Value, office.Percent, office.BasePercent);
				}
			}
			return map;
		}

		/// <summary>
		/// Talent properties: the talent level row's list.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> AllHeroTalentProperty (Talent talentDB, List<TalentBasis.TalentSkillData> talentSkillList) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			if (talentDB != null) {
				AddList (map, talentDB.TalentProp, 1);
			}
			return map;
		}

		/// <summary>
		/// Awake properties: the row's absolute values and its percents.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> HeroAwakeProperty (Awake awakeDB) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			if (awakeDB != null) {
				AddParts (map, awakeDB.Absolute, awakeDB.Percent, null);
			}
			return map;
		}

		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> CalculateAllHeroTalentAndAwakeProperty (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> talentProperty, Dictionary<CommonDefine.HeroProperty, HeroPropertyData> awakeProperty) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			AddMap (map, talentProperty);
			AddMap (map, awakeProperty);
			return map;
		}

		/// <summary>
		/// Arms properties: the arms level row's list and the chosen arms skill row's list.
		/// </summary>
		public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> AllArmsProperty (ArmsProp armsPropDB, ArmsSkill armsSkillDB) {
			Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData> ();
			if (armsPropDB != null) {
				AddList (map, armsPropDB.Prop, 1);
			}
			if (armsSkillDB != null) {
				AddList (map, armsSkillDB.Prop, 1);
			}
			return map;
		}
		#endregion

		#region 工具
		private static void Add (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map, int propID, int value, int percent, int basePercent = 0) {
			CommonDefine.HeroProperty key = (CommonDefine.HeroProperty)propID;
			HeroPropertyData data;
			if (!map.TryGetValue (key, out data)) {
				data = new HeroPropertyData ();
				map.Add (key, data);
			}
			data.value += value;
			data.percent += percent;
			data.basePercent += basePercent;
		}

		/// <summary>
		/// Flat values, percents and base percents, each a list of (property id, amount).
		/// </summary>
		private static void AddParts (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map, List<IDCount> values, List<IDCount> percents, List<IDCount> basePercents) {
			AddList (map, values, 1);
			if (percents != null) {
				for (int i = 0; i < percents.Count; i++) {
					Add (map, percents[i].id, 0, percents[i].count);
				}
			}
			if (basePercents != null) {
				for (int i = 0; i < basePercents.Count; i++) {
					Add (map, basePercents[i].id, 0, 0, basePercents[i].count);
				}
			}
		}

		private static void AddList (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map, List<IDCount> list, int times) {
			if (list == null) {
				return;
			}
			for (int i = 0; i < list.Count; i++) {
				Add (map, list[i].id, list[i].count * times, 0);
			}
		}

		private static void AddMap (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map, Dictionary<CommonDefine.HeroProperty, HeroPropertyData> part) {
			if (part == null) {
				return;
			}
			foreach (KeyValuePair<CommonDefine.HeroProperty, HeroPropertyData> kv in part) {
				Add (map, (int)kv.Key, kv.Value.value, kv.Value.percent, kv.Value.basePercent);
			}
		}

		/// <summary>
		/// A growth entry and its main value: growth * HeroBase(coefficient row) * level.
		/// </summary>
		private static void AddGrowth (Dictionary<CommonDefine.HeroProperty, HeroPropertyData> map, CommonDefine.HeroProperty growthKey, CommonDefine.HeroProperty key, int growth, int coefficientID, int level) {
			Add (map, (int)growthKey, growth, 0);
			HeroBase coefficient = DBStore.instance.getHeroBase (coefficientID);
			float factor = coefficient != null ? coefficient.Value : 1f;
			Add (map, (int)key, (int)(growth * factor * level), 0);
		}
		#endregion
	}
}
