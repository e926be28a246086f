/*
 * Fills ten name and value label pairs with a hero's stats, each base stat followed by its total:
 * HpBase/HP, PatkBase/Atk, MatkBase/Matk, PdefBase/DEF and MdefBase/MDEF. Both arrays need at
 * least ten labels, and the dictionary must hold every key read or its indexer throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_HeroBasisInfo : MonoBehaviour
{

    public UILabel[] name;
    public UILabel[] value;
    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// Entry point; passes the dictionary on unchanged.
    /// </summary>
    public void SetHeroBasis(Dictionary<CommonDefine.HeroProperty, int> basisData)
    {

        LeaderHeroBasis(basisData);
    }
    /// <summary>
    ///领将
    /// </summary>
    /// <param name="basisData"></param>
    private void LeaderHeroBasis(Dictionary<CommonDefine.HeroProperty, int> basisData)
    {


        // "[b]" is NGUI bold markup; each name comes from the localized text key of that
        // property's type.
        value[0].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.HpBase].ToString());
        name[0].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.HpBase).name);

        value[1].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.HP].ToString());
        name[1].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.HP).name);


        value[2].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.PatkBase].ToString());
        name[2].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.PatkBase).name);


        value[3].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.Atk].ToString());
        name[3].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.Atk).name);


        value[4].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.MatkBase].ToString());
        name[4].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.MatkBase).name);


        value[5].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.Matk].ToString());
        name[5].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.Matk).name);


        value[6].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.PdefBase].ToString());
        name[6].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.PdefBase).name);


        value[7].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.DEF].ToString());
        name[7].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.DEF).name);


        value[8].text = string.Format("[b]{0}", basisData[CommonDefine.HeroProperty.MdefBase].ToString());
        name[8].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.MdefBase).name);


        value[9].text = string.Format("[b]{0}", (basisData[CommonDefine.HeroProperty.MDEF]).ToString());
        name[9].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)CommonDefine.HeroProperty.MDEF).name);

        // Only the last pair's value labels are switched on here; the others keep the active state
        // they already have.
        value[8].gameObject.SetActive(true);
        value[9].gameObject.SetActive(true);

    }

}
