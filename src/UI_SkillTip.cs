/*
 * Fills a skill tooltip. It loads the skill icon by tid under the icon sprite at 0.8 scale and
 * copies name, type and cost as given, translating only the tip key.
 */
using SanGuo.DB;
using UnityEngine;

public class UI_SkillTip : MonoBehaviour {

    public UISprite icon;
    public UILabel name;
    public UILabel tip;
    public UILabel type;
    public UILabel consume;
    GameObject go;

    void Start() {
    }

    void Update() {
    }

    public void SetTipData(SkillTip data) {
        go = Game.GetResourceManager().GetIconByKey(go, data.tid, IconType.HeroSkillIcon, 10, IconSize.Thick);
        go.transform.parent = icon.transform;
        go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        go.transform.localPosition = Vector3.zero;
        name.text = data.name;
        type.text = data.type;
        tip.text = Game.GetLanguageByKey(data.tip);
        consume.text = data.consume;
    }
}
