/*
 * Fills a hero label popup. InitHeroSign loads the label record by id, sets its icon and texts,
 * and builds an introduction from the hero's name and the label name. ShowHeroIcon then rebuilds
 * the grid of related hero icons, greying those the player lacks. The background height depends on
 * whether the label lists any heroes.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class HeroSignWnd : MonoBehaviour
{
    public UISprite icon;
    public UILabel name;
    public UILabel introduce;
    public UILabel tips;
    public GameObject heroIconPar;
    public GameObject heroPar;
    public UISprite bg;
    /// <summary>
    /// Grid spacing for ShowHeroIcon. Columns are w apart, and icons from index 5 on use y = h. For
    /// example, index 7 goes to (80 * 2, -80) = (160, -80).
    /// </summary>
    float h = -80;
    float w = 80;
    void Start()
    {
    }
    void Update()
    {
    }

    /// <summary>
    //初始化
    /// </summary> 
    /// <param name="heroID">英雄ID</param>
    /// <param name="id">标签ID</param>
    public void InitHeroSign(int heroID, int id)
    {
        HeroLabel heroSign = DBStore.instance.getHeroLabel(id);
        // The icon is set only when its atlas is found; otherwise the sprite keeps whatever it
        // showed before.
        if (Game.GetResourceManager().GetIconAtlasByKey(heroSign.LabelIcon) != null)
        {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(heroSign.LabelIcon);
            icon.spriteName = heroSign.LabelIcon;
        }

        name.text = Game.GetLanguageByKey(heroSign.LabelName);
        tips.text = Game.GetLanguageByKey(heroSign.LabelName);
        introduce.text = Game.GetLanguageByKey("LabelBase1001", Game.GetLanguageByKey(DBStore.instance.getHero(heroID).NameID), Game.GetLanguageByKey(heroSign.LabelName));
        ShowHeroIcon(heroSign.Hero);
        // A label with heroes shows the icon area and a 450x325 background. With none, the area is
        // hidden and the background shrinks to 450x95.
        if (heroSign.Hero.Count > 0)
        {
            heroPar.SetActive(true); ;
            bg.SetDimensions(450, 325);
        }
        else
        {
            heroPar.SetActive(false);
            bg.SetDimensions(450, 95);
        }


    }

    /// <summary>
    //武将Icon 
    /// </summary> 
    /// <param name="Hero">相关武将</param>
    private void ShowHeroIcon(List<int> Hero)
    {
        // Destroy is deferred to the end of the frame, so the old icons still count as children
        // during this call while the new ones are added beside them.
        for (int i = 0; i < heroIconPar.transform.childCount; i++)
        {
            Destroy(heroIconPar.transform.GetChild(i).gameObject);
        }

        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        for (int i = 0; i < Hero.Count; i++)
        {
            GameObject obj = Game.GetResourceManager().GetIconByKey(null, Hero[i], IconType.HeroIcon, 10, IconSize.Thick);
            obj.transform.parent = heroIconPar.transform;
            obj.transform.localScale = Vector3.one * 0.7f;
            if (i / 5 > 0)
            {
                obj.transform.localPosition = new Vector3(w * (i % 5), h, 0f);
            }
            else
            {
                obj.transform.localPosition = new Vector3(w * i, 0f, 0f);
            }

            // An icon is greyed when the recruit entry for that hero id has no ServerInfo.
            if (heroProxy.GetRecruitHero((ulong)Hero[i]).ServerInfo != null)
            {
                obj.GetComponent<UIIconManager>().IconGray(false);
            }
            else
            {
                obj.GetComponent<UIIconManager>().IconGray(true);
            }
        }
    }
}
