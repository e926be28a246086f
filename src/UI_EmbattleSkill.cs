/*
 * One skill slot in the hero detail panel. SetEmbattleInfo places the skill icon under this slot,
 * stores the data and hooks the press handler. Pressing the icon fills the shared tip panel from
 * that data and shows it until the press is released.
 */
using UnityEngine;

public class UI_EmbattleSkill : MonoBehaviour 
{
    void Start()
    {
        
    }

    void ClockOnPress(GameObject go,bool isPressed)
    {
        SkillTip tip;
        tip = new SkillTip();
        if (isPressed)
        {
            // The tip is copied from skillData; only the tips key is resolved through the language
            // table here.
            tip.icon = skillData.icon;
            tip.name = skillData.name;
            tip.tip = skillData.tipsValue;
            tip.tid = skillData.tid;
            tip.type =Game.GetLanguageByKey(skillData.tips);    
            tip.consume = skillData.consume;
            tipUI.SetTipData(tip);
            tipUI.gameObject.SetActive(true);
        }
        else
        {
            tipUI.gameObject.SetActive(false);
        }
    }


    public void SetEmbattleInfo(ShowSkillData data)
    {
        go = Game.GetResourceManager().GetIconByKey(go, data.tid, IconType.HeroSkillIcon, 10, IconSize.Thick);
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        // skillData is stored before the listener is hooked, so ClockOnPress reads the most recent
        // data.
        skillData = data;
        UIEventListener.Get(go).onPress += ClockOnPress;
    }
    void Update()
    {

    }

    public GameObject btn;
    public UI_SkillTip tipUI;
    ShowSkillData skillData;
    private GameObject go;
}
