/*
 * Fills one skill card. SetHeroSkillInfo draws a skill from its table id, and SetHeroGiftProp
 * draws a hero gift property with a locked or unlocked look; both write into the same icon, name,
 * level, type and detail widgets. An id of 0 leaves every widget as it was.
 */
using UnityEngine;

public class UI_HeroSkill : MonoBehaviour {

	public UILabel name;
	public UILabel lv;
	public UILabel skillType;
	public UILabel details;
	public UILabel consume;

	private ShowSkillData skillData;
	public UISprite skillIcon;
	public UISprite lockSp;

	void Start () {

	}

	void Update () {
	
	}

	public void SetHeroSkillInfo(int tid) {
		if (tid != 0) {

			SanGuo.DB.Skill node = SanGuo.DB.DBStore.instance.getSkill (tid);

			string str = string.Format("{0} {1}", CommonDefine.SkillColor(node.SkillColor, Game.GetLanguageByKey(node.NameID)), Game.GetLanguageByKey(node.DescType));
			// The icon changes only when an atlas is found for it; otherwise the previous icon
			// stays.
			if (Game.GetResourceManager().GetIconAtlasByKey(node.Icon) != null) {
				skillIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(node.Icon);
				skillIcon.spriteName = node.Icon;
			}
			name.text = CommonDefine.SkillColor(node.SkillColor, Game.GetLanguageByKey(node.NameID));
			if (node.SkillLevel != 0) {
				lv.text = string.Format("[b]{0}{1}[-]", Game.GetLanguageByKey("GuildChangeUI0003"), node.SkillLevel);
				lv.gameObject.SetActive(true);
			} else {
				lv.gameObject.SetActive(false);
			}

			skillType.text = Game.GetLanguageByKey(node.DescType);

			// A nonzero TouchValue is inserted into the description text, and zero uses the plain
			// text.
			if (node.TouchValue != 0) {
				details.text = Game.GetLanguageByKeyValue (node.DescID, node.TouchValue);
			} else {
				details.text = Game.GetLanguageByKey (node.DescID);
			}
		}
	}
	public void SetHeroGiftProp(int id, int gride) {
		if (id != 0) {
			SanGuo.DB.HeroGiftProp node = SanGuo.DB.DBStore.instance.getHeroGiftProp(id);

			if (node != null) {
				
				if (Game.GetResourceManager().GetIconAtlasByKey(node.Icon) != null) {
					skillIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(node.Icon);
					skillIcon.spriteName = node.Icon;
				}
				
				name.text = CommonDefine.SkillColor(4, Game.GetLanguageByKey(node.NameID));
				
				// The gift counts as unlocked when GiftLv is at or below gride. With GiftLv 3,
				// gride 3 leaves the icon untinted, while gride 0 tints it black and puts the
				// required level in front of the description.
				if (node.GiftLv <= gride) {
				skillIcon.color = new Color(1f, 1f, 1f);
					details.text = Game.GetLanguageByKey(node.DesID);
				} else {
					skillIcon.color = new Color(0f, 0f, 0f);
					details.text = Game.GetLanguageByKey("HeroUI000077", node.GiftLv) + Game.GetLanguageByKey(node.DesID);
				}
				if (node.GiftPropLv != 0) {
					lv.text = string.Format("[b]{0}{1}[-]", Game.GetLanguageByKey("GuildChangeUI0003"), node.GiftPropLv);
					lv.gameObject.SetActive(true);
				} else {
					lv.gameObject.SetActive(false);
				}
			}
			// Set even when no gift row exists for the id, while the other widgets stay unchanged.
			skillType.text = Game.GetLanguageByKey("SkillType000003");
		}
	}

	public void LockSp(bool bl) {
		lockSp.gameObject.SetActive(bl);
	}
}
