/*
 * Fills the hero detail panel from an EBHeroDate record. Stat labels get their values as text, and
 * each skill slot gets a ShowSkillData built from the skill table. A hero icon is fetched and
 * parented under icon, and star sprites are switched on up to the star count. The hero tid and
 * every skill id must exist in DBStore.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_EmbattleHeroDetails : MonoBehaviour 
{
    void Start()
    {
    }

    void Update()
    {

    }

    public void SetEmbattleHeroData(EBHeroDate data)
    {
        name.text = data.name;
        // The grade is shown with a leading plus, e.g. grade 3 becomes "+3".
        grade.text = "+" + data.grade.ToString();
        fighting.text = data.fighting.ToString();
        IQ.text = data.iq.ToString();
        command.text = data.command.ToString();
        power.text = data.power.ToString();
        hp.text =  data.hp.ToString();
        atk.text = data.atk.ToString();
        matk.text = data.matk.ToString();
        def.text = data.def.ToString();
        mdef.text = data.mdef.ToString();
        // The loop runs over the panel's skill slots, so data.skill needs at least skill.Length
        // entries or the indexing throws.
        for (int a = 0; a < skill.Length; a++)
        {
            skill[a].SetEmbattleInfo(SkillTips(data.skill[a]));
        }
        Hero hero = DBStore.instance.getHero(data.tid);
        // The previous icon object is passed back in and the returned one replaces it. It is then
        // parented under icon at unit scale and zero position.
        go = Game.GetResourceManager().GetIconByKey(go, data.tid, IconType.HeroIcon, 10, IconSize.Thick);
        go.transform.parent = icon.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // The job comes from the hero table; the level comes from the record.
        go.GetComponent<UIIconManager>().SetIconJob(hero.Job);
        go.GetComponent<UIIconManager>().SetItemIconLv(data.lv.ToString());
        SetHeroStar(data.stars);
    }

    private void SetHeroStar(int sum)
    {
        // Example: with 5 sprites and sum 3, indexes 0–2 show and 3–4 hide. A sum of 0 or less
        // hides them all, and a sum above the array length shows them all.
        for (int a = 0; a < star.Length; a++)
        {
            if (a < sum)
            {
                star[a].gameObject.SetActive(true);
            }
            else
            {
                star[a].gameObject.SetActive(false);
            }
        }
    }

    private string SetSkill(int id)
    {
        return DBStore.instance.getSkill(id).Icon;
    }

    private ShowSkillData  SkillTips(int id)
    {
        ShowSkillData data;
        data = new ShowSkillData();
        Skill skill = DBStore.instance.getSkill(id);
        data.icon = skill.Icon;
        data.name = skill.NameID;
        data.tips = skill.DescType;
        data.tid = id;
        // The cost line is built only when TouchValue is nonzero; otherwise consume keeps
        // ShowSkillData's default.
        if (skill.TouchValue != 0)
        {
            data.consume = Game.GetLanguageByKey("HeroUI000021") + skill.TouchValue.ToString();
        }
        // tips holds DescType, a language key that UI_EmbattleSkill resolves later; tipsValue
        // holds DescID unchanged.
        data.tipsValue = skill.DescID;
        return data;
    }

    private string IconBG(int star)
    {
        string temp = string.Empty;
        // Stars one and two share a sprite. Any value outside one to five falls through and
        // returns the empty string.
        switch (star)
        {
            case (int)SanGuo.DB.Item.Star.one:
                temp = "SG_UI_BGeneral_HeadD_bai";
                break;
            case (int)SanGuo.DB.Item.Star.two:
                temp = "SG_UI_BGeneral_HeadD_bai";
                break;
            case (int)SanGuo.DB.Item.Star.three:
                temp = "SG_UI_BGeneral_HeadD_lv";
                break;
            case (int)SanGuo.DB.Item.Star.four:
                temp = "SG_UI_BGeneral_HeadD_lan";
                break;
            case (int)SanGuo.DB.Item.Star.five:
                temp = "SG_UI_BGeneral_HeadD_zi";
              
                break;
        }


        return temp;
    }

    private string JobBG(int star)
    {
        string temp = string.Empty;
        // This follows the same mapping for the job frame, except that star one also yields an
        // empty name.
        switch (star)
        {
            case (int)SanGuo.DB.Item.Star.one:
                temp = string.Empty;
                break;
            case (int)SanGuo.DB.Item.Star.two:
                temp = "SG_UI_Bfight_Job_w";
                break;
            case (int)SanGuo.DB.Item.Star.three:
                temp = "SG_UI_Bfight_Job_g";
                break;
            case (int)SanGuo.DB.Item.Star.four:
                temp = "SG_UI_Bfight_Job_b";
                break;
            case (int)SanGuo.DB.Item.Star.five:
                temp = "SG_UI_Bfight_Job_v";
                break;
        }


        return temp;
    }

    private void MSGCloseDetails(GameObject go)
    {        
        gameObject.SetActive(false);
    }

    public UILabel name;
    public UILabel grade;
    public UILabel fighting;
    public UILabel IQ;
    public UILabel command;
    public UILabel power;
    public UILabel hp;
    public UILabel atk;
    public UILabel matk;
    public UILabel def;
    public UILabel mdef;

    public UISprite[] star;
    public UI_EmbattleSkill[] skill;
    public Transform icon;



    public GameObject close;


    private GameObject go;

}
