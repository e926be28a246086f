/*
 * Shows one skill's level, type and description, looked up from DBStore by skill ID. SetSkillID
 * stores the ID even when the lookup fails, and in that case leaves every label unchanged.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class UI_SkillUpgrade : MonoBehaviour {
    public UILabel name;
    public UISprite icon;
    public UILabel type;
    public UILabel desc;
    public UILabel lv;
    [HideInInspector]
    public int skillID;
    GameObject go;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void SetSkillID(int skillID) {
        Skill skill = DBStore.instance.getSkill(skillID);
        this.skillID = skillID;
        if (skill == null) {
            return;
        }
        name.text = string.Format("[b][4f392c]{0}{1}[-][-]", Game.GetLanguageByKey("Upgrade000002")/*技能等级*/, skill.SkillLevel);
        type.text = Game.GetLanguageByKey(skill.DescType);
        desc.text = Game.GetLanguageByKey(skill.DescID);
        // The sprite and atlas change only when an atlas exists for the icon key. Otherwise the
        // previous sprite stays.
        if (Game.GetResourceManager().GetIconAtlasByKey(skill.Icon) != null) {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(skill.Icon);
            icon.spriteName = skill.Icon;
        }
    }
}
