/*
 * Fills a hero detail panel: icon, name, job sprite and description, plus one row for each
 * property listed in role-base entry 199 that the hero has. Both Init methods pass the hero's
 * AllProperty and template id to SetHeroDetailed, so either hero type is shown the same way.
 * Tapping the background or the close button hides the panel and closes its window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
public class UI_HeroDetailed : MonoBehaviour 
{
    public UILabel tips;
    public GameObject itemPar;
    public GameObject item;
    public GameObject bg;
    public UISprite[] heroLabel;
    public HeroSignWnd heroSignWnd;
    public GameObject iconPar;
    public GameObject closeBtn;
    List<CommonDefine.HeroProperty> heroPro = new List<CommonDefine.HeroProperty>()
        {CommonDefine.HeroProperty.HpBase,CommonDefine.HeroProperty.HP,
        CommonDefine.HeroProperty.PatkBase,CommonDefine.HeroProperty.Atk,
        CommonDefine.HeroProperty.PdefBase,CommonDefine.HeroProperty.DEF,
        CommonDefine.HeroProperty.MdefBase,CommonDefine.HeroProperty.MDEF,
        CommonDefine.HeroProperty.Hit,CommonDefine.HeroProperty.Duck,
        CommonDefine.HeroProperty.Crit,CommonDefine.HeroProperty.CounterCrit,
        CommonDefine.HeroProperty.CounterATK,CommonDefine.HeroProperty.Parry,
        CommonDefine.HeroProperty.CureAddition,CommonDefine.HeroProperty.Hemophagia,
        CommonDefine.HeroProperty.HurtAddition,CommonDefine.HeroProperty.CritHurtAddition,
        CommonDefine.HeroProperty.ReboundHurt,CommonDefine.HeroProperty.HurtAbatement,
        CommonDefine.HeroProperty.CritHurtAbatement};

    void Start()
    {

        UIEventListener.Get(bg).onClick = MSGCloseHeroDetailed;
        UIEventListener.Get(closeBtn).onClick = MSGCloseHeroDetailed;

	}
	
    void Update()
    {
	
	}
    public void InitRecruitHero(RecruitHero hero)
    {
        SetHeroDetailed(hero.AllProperty, hero.HeroDB.HeroID);
    }
    public void InitDRecruitHero(DRecruitHero hero)
    {
        SetHeroDetailed(hero.AllProperty, hero.HeroDB.HeroID);
    }
    private void SetHeroDetailed(Dictionary<CommonDefine.HeroProperty, int> property, int tid)
    {

        ShowHeroIcon(tid);

        // The entry holds comma-separated property ids; int.Parse throws on any piece that is not
        // an integer.
        string[] ChHeroProperty = DBStore.instance.getRoleBase(199).Value.Split(',');
        List<int> allNUm = new List<int>();
        // With a null property map no rows are built, but the panel is still shown and the
        // description set.
        if (property != null)
        {
            for (int i = 0; i < ChHeroProperty.Length; i++)
            {

                allNUm.Add(int.Parse(ChHeroProperty[i]));
                // An id the hero lacks gets no row, but the y offset uses the config index, so a
                // gap is left: the third id sits at -66 even when the second is missing.
                if (property.ContainsKey((CommonDefine.HeroProperty)(int.Parse(ChHeroProperty[i]))))
                {
                    GameObject obj = (GameObject)Instantiate(item);
                    UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(obj, "Name");
                    UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(obj, "Value");
                    name.text = Game.GetLanguageByKey(CommonDefine.PropertyType(int.Parse(ChHeroProperty[i])).name);
                    value.text = CommonDefine.PropertyValueText(int.Parse(ChHeroProperty[i]), property[(CommonDefine.HeroProperty)(int.Parse(ChHeroProperty[i]))]);
                    obj.transform.parent = itemPar.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero + new Vector3(0, -33 * i, 0);
                    obj.SetActive(true);
                }

            }
        }
        // The panel is activated only after its rows are in place.
        gameObject.SetActive(true);
        Hero info = DBStore.instance.getHero(tid);
        if (info != null)
        {
            tips.text = Game.GetLanguageByKey(info.DesID);
        }
    }

    private void MSGCloseHeroDetailed(GameObject go)
    {
        gameObject.SetActive(false);
        Game.GetUIManager().CloseWnd(HeroDetailedWnd.NAME);
    }
    private void ShowHeroIcon(int id)
    {
        GameObject icon = null;
        // Null is passed as the icon object, and the returned object is reparented under iconPar
        // at 0.8 scale.
        icon = Game.GetResourceManager().GetIconByKey(icon, id, IconType.HeroIcon,10, IconSize.Thick);
        icon.transform.parent = iconPar.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one*0.8f;
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(iconPar, "Sprite/Name");
        UISprite job = PublicFunction.GetComponentByLocalPath<UISprite>(iconPar, "Type");
        name.text = Game.GetLanguageByKey(DBStore.instance.getHero(id).NameID);
        // Only the first sprite name returned by jobIcon is used.
        job.spriteName = CommonDefine.jobIcon(DBStore.instance.getHero(id).Job)[0];

    }
}
