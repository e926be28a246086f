/*
 * Fills a hero detail panel with an introduction block, a list of fetter entries and a property
 * table, stacked top to bottom in one scroll view. Init or InitDHero resets the scroll view and
 * the shared vertical offset w, then builds the introduction, the fetters and the properties in
 * that order. Each step reads w to place its window, and the first two move it further down, so
 * changing the order breaks the layout. Fetter and property rows are cloned from template
 * transforms, and the previous call's clones are destroyed first. Pressing or dragging a fetter's
 * background shows the fettersSkill popup and moves it next to that entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class UI_HeroDetails : MonoBehaviour
{
    public Transform propertyItem;

    public Transform fettersItem;

    public Transform introduceWnd;

    public Transform fetterWnd;

    public Transform propertyWnd;

    public UIScrollView scrollView;

    /// <summary>
    /// Running vertical offset in local units, zero or negative, telling how far down the next
    /// window starts; it is reset on every Init call.
    /// </summary>
    private int w = 0;
    private RecruitHero curHero;
    private DRecruitHero dCurHEro;

    public HeroFettersSkill fettersSkill;

    private UILabel desc;
    private UILabel slogan;
    private UISprite bg;

    /// <summary>
    /// Sorted copy of the current hero's fetters; MSGHeroFetters searches it by FettersID when an
    /// entry is pressed.
    /// </summary>
    private List<HeroFetters> fettersList = new List<HeroFetters>();
    /// <summary>
    /// Fetter rows cloned by the last call; they are destroyed before new rows are built.
    /// </summary>
    private List<GameObject> fettersObjList = new List<GameObject>();

    private GameObject skillObj;
    //Property
    private UISprite propertyBG;
    private Transform itemPar;

    private List<GameObject> propertyItemList = new List<GameObject>();

    /// <summary>
    /// Growth properties whose stored value goes through ShowPropertyGrowLabel before display;
    /// every other property shows its stored value directly.
    /// </summary>
    List<CommonDefine.HeroProperty> HeroStarShowProperty = new List<CommonDefine.HeroProperty>() { CommonDefine.HeroProperty.HPGrowth, CommonDefine.HeroProperty.ATKGrowth, CommonDefine.HeroProperty.DEFGrowth, CommonDefine.HeroProperty.MATKGrowth, CommonDefine.HeroProperty.MDEFGrowth };

	// Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(RecruitHero hero)
    {
        scrollView.ResetPosition();
        curHero = hero;

        // Reset before the builders because each one adds to w; without it the windows would slide
        // further down every time the panel is refilled.
        w = 0;

        InitIntroducr(hero.HeroDB);
        InitFetter(curHero.HeroFettersDic);
        InitHeroProperty(curHero.AllProperty);
    }

    /// <summary>
    /// Same flow as Init for a DRecruitHero; only the field that keeps the hero differs.
    /// </summary>
    public void InitDHero(DRecruitHero hero)
    {
        scrollView.ResetPosition();
        dCurHEro = hero;

        w = 0;

        InitIntroducr(hero.HeroDB);
        InitFetter(dCurHEro.HeroFettersDic);
        InitHeroProperty(dCurHEro.AllProperty);
    }

    #region 介绍
    private void InitIntroducr(Hero hero)
    {
        if (introduceWnd != null)
        {
            desc = PublicFunction.GetComponentByLocalPath<UILabel>(introduceWnd.gameObject, "Desc");
            slogan = PublicFunction.GetComponentByLocalPath<UILabel>(introduceWnd.gameObject, "Slogan");
            bg = PublicFunction.GetComponentByLocalPath<UISprite>(introduceWnd.gameObject, "BG");

            SetIntroducr(hero);



            // Example: a description printed 120 high gives w = -185, so the fetter window starts
            // 185 units below the top. If introduceWnd is null, w stays 0.
            w = -(int)desc.printedSize.y - 65;
        }
    }

    private void ShowInitrducrBG()
    {

    }

    private void SetIntroducr(Hero hero)
    {
        desc.text = Game.GetLanguageByKey(hero.DesID);
        slogan.text = string.Format("[bf5a00]{0}", Game.GetLanguageByKey(hero.SpecialDesID));
    }
    #endregion

    #region 缘分技能
    private void InitFetter(Dictionary<int, HeroFetters> heroFettersDic)
    {
        fetterWnd.transform.localPosition = new Vector3(0f, (float)w);
        fettersList = new List<HeroFetters>(heroFettersDic.Values);
        // Ascending FettersID, e.g. IDs 12, 3, 7 become 3, 7, 12.
        fettersList.Sort(SortFetters);
        InitFetterList(fettersList);
    }
    private void InitFetterList(List<HeroFetters> fettersList)
    {
        //说明有缘分技能
        if (fettersObjList.Count > 0)
        {
            // Removes the previous hero's rows so repeated Init calls do not stack clones.
            for (int i = 0; i < fettersObjList.Count; i++)
            {
                Destroy(fettersObjList[i]);
            }
        }

        fettersObjList.Clear();

        int itemh = 0;
        if (fettersList.Count > 0)
        {
            for (int i = 0; i < fettersList.Count; i++)
            {
                GameObject obj = Instantiate(fettersItem.gameObject) as GameObject;
                obj.gameObject.SetActive(true);
                obj.transform.parent = fetterWnd.transform;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(0f, (float)itemh);
                // Rows step down by their description height plus 90, e.g. a 40-high description
                // puts the next row 130 lower; w is moved separately inside InitFetterItem.
                itemh += -InitFetterItem(obj, fettersList[i]) - 90;
                fettersObjList.Add(obj);
            }
        }
    }

    private int SortFetters(HeroFetters a, HeroFetters b)
    {
        return a.FettersID - b.FettersID;
    }

    private int InitFetterItem(GameObject go, HeroFetters fetter)
    {
        // The clone's name is the fetter ID; MSGHeroFetters parses it back to find the fetter, so
        // renaming breaks the press lookup.
        go.name = fetter.FettersID.ToString();
        List<UISprite> starList = new List<UISprite>();
        // Seven star sprites, so star counts above seven light all of them.
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/1"));
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/2"));
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/3"));
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/4"));
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/5"));
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/6"));
        starList.Add(PublicFunction.GetComponentByLocalPath<UISprite>(go, "StarPar/7"));


        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        Transform iconPar = PublicFunction.GetComponentByLocalPath<Transform>(go, "IconPar");

        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UILabel descStr = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Desc");

        name.text = Game.GetLanguageByKey(fetter.HeroFettersDB.FettersNam);


        //检查是否拥有该缘分技能
        if (fetter.OpenFetter == true)
        {
            SetStar(fetter.FettersStar, starList);
            descStr.text = FettersDesc(fetter);
            descStr.color = Color.white;
        }
        else
        {
            SetStar(0, starList);
            // A locked fetter shows all stars dimmed and a fixed text key instead of its effects.
            descStr.text = Game.GetLanguageByKey("HeroUI001006");
            descStr.color = Color.white;
        }

        SetHeroIcon(iconPar, fetter.HeroFettersDB.HeroStar);

        // Adds this entry's description height plus 33 to w, which InitHeroProperty then uses to
        // place the property window.
        w += -(int)descStr.printedSize.y - 33;

        // Both handlers reach the row through BG's parent, so BG must stay a direct child of the
        // row.
        UIEventListener.Get(bg.gameObject).onPress = MSGHeroFetters;
        UIEventListener.Get(bg.gameObject).onDrag = OnDrap;

        return (int)descStr.printedSize.y;
    }

    //这里有些地方写的不够通用化
    private void OnDrap(GameObject go, Vector2 delta)
    {
        if (delta.y != 0)
        {
            // Adds the local y of the row, of fetterWnd and of fetterWnd's parent, minus 40; e.g.
            // -120, -200 and 0 give MovePos(-360).
            fettersSkill.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 40);
        }
    }

    private void SetStar(int star, List<UISprite> starList)
    {
        if (starList.Count > 0)
        {
            for (int i = 0; i < starList.Count; i++)
            {
                // With star 3, sprites 0 to 2 turn white and 3 to 6 turn translucent black; star 0
                // dims all.
                if (i < star)
                    starList[i].color = Color.white;
                else
                    starList[i].color = new Color(0, 0, 0, 0.4f);
            }
        }
    }

    private void SetHeroIcon(Transform iconPar, List<int> heroList)
    {
        HeroProxy HeroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        List<GameObject> descHeroList = new List<GameObject>();
        if (heroList.Count > 0)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                GameObject go = Game.GetResourceManager().GetIconByKey(null, heroList[i], IconType.HeroIcon, 10, IconSize.Thick);

                go.transform.parent = iconPar;
                go.transform.localScale = Vector3.one * 0.4f;

                descHeroList.Add(go);

                // Collider off so the small hero icons take no touches.
                go.GetComponent<BoxCollider>().enabled = false;

                //檢查主角是否招入，沒招到的就變灰
                if (HeroProxy.GetRecruitHero((ulong)heroList[i]) == null)
                    go.GetComponent<UIIconManager>().AllIconGray(true, 0);
            }
        }
        // Lays the icons out in a row with a 40 gap and a 40 icon width.
        SetItemPos(descHeroList, descHeroList.Count, 40, 40);
    }

    /// <summary>
    /// Each icon is placed one step apart, where step = (iw * first icon's x scale + w) / 2; here
    /// (40 * 0.4 + 40) / 2 = 28. Nothing moves when starSum is 0 or exceeds the list size, and the
    /// parameter w hides the field.
    /// </summary>
    private void SetItemPos(List<GameObject> starObj, int starSum, int w, int iw)
    {
        if (starSum > 0 && starSum <= starObj.Count)
        {
            if (starSum % 2 != 0)
            {
                float p = 0.0f;
                if (starSum != 1)
                {
                    // Odd count: (starSum - 1) / 2 is integer division; three icons give p = -28
                    // and positions -28, 0, 28, while one icon stays at 0.
                    p = -((starSum - 1) / 2 * ((iw * starObj[0].transform.localScale.x + w) / 2.0f));
                }

                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(p + (iw * starObj[0].transform.localScale.x + w) / 2.0f * i, 0);
                }
            }
            else
            {
                // Even count: two icons give p = -28 * 2 / 2 + 20 = -8 and positions -8 and 20;
                // four give -36, -8, 20, 48.
                float p = -(iw * starObj[0].transform.localScale.x + w) / 2.0f * starSum / 2.0f + w / 2;
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(p + (iw * starObj[0].transform.localScale.x + w) / 2.0f * i, 0);
                }
            }
        }
    }

    private string FettersDesc(HeroFetters fetters)
    {
        string str = string.Empty;

        if (fetters.HeroFettersDB.EffectDes.Count > 0)
        {
            // Each step puts "[b]" before the text so far, so two effects A and B give "[b][b]AB".
            for (int i = 0; i < fetters.HeroFettersDB.EffectDes.Count; i++)
            {
                // Descriptions with no matching Effect value at the same index are skipped.
                if (fetters.HeroFettersDB.Effect.Count > 0 && i < fetters.HeroFettersDB.Effect.Count)
                    str = string.Format("[b]{0}{1}", str, Game.GetLanguageByKey(fetters.HeroFettersDB.EffectDes[i], fetters.HeroFettersDB.Effect[i]));
            }
        }

        return str;
    }

    private void MSGHeroFetters(GameObject go, bool bl)
    {
        if (bl == true)
        {
            int index = 0;
            // TryParse leaves index at 0 when the row name is not a number.
            int.TryParse(go.transform.parent.name, out index);
            for (int i = 0; i < fettersList.Count; i++)
            {
                if (fettersList[i].FettersID == index)
                {
                    fettersSkill.gameObject.SetActive(true);

                    fettersSkill.InitFetters(fettersList[i]);

                    fettersSkill.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 40);
                }
            }
        }
        else
        {
            // Release hides the popup.
            fettersSkill.gameObject.SetActive(false);
        }
    }
    #endregion



    #region 属性
    private void InitHeroProperty(Dictionary<CommonDefine.HeroProperty, int> allProperty)
    {
        // Old rows are destroyed even when propertyWnd is null.
        if (propertyItemList.Count != 0)
        {
            for (int i = 0; i < propertyItemList.Count; i++)
            {
                Destroy(propertyItemList[i]);
            }
        }

        propertyItemList.Clear();

        if (propertyWnd != null)
        {
            propertyBG = PublicFunction.GetComponentByLocalPath<UISprite>(propertyWnd.gameObject, "BG");
            itemPar = PublicFunction.GetComponentByLocalPath<Transform>(propertyWnd.gameObject, "ItemPar");

            // Placed at w, below the introduction and all fetter entries.
            propertyWnd.transform.localPosition = new Vector3(0, w);
            SetHeroProperty(allProperty);
        }
    }

    private void SetHeroProperty(Dictionary<CommonDefine.HeroProperty, int> property)
    {
        int itemscnt = 0;
        // Role-base entry 199 holds a comma-separated list of property IDs in display order;
        // int.Parse throws a FormatException on any non-numeric piece.
        string[] showprop = (((DBStore)DBStore.instance).getRoleBase(199)).Value.Split(new Char[] { ',' });
        List<int> HeroShowProperty = new List<int>();
        if (property != null)
        {
            for (int i = 0; i < showprop.Length; i++)
            {
                HeroShowProperty.Add(int.Parse(showprop[i]));
                // IDs missing from the hero's dictionary are skipped and do not take a row.
                if (property.ContainsKey((CommonDefine.HeroProperty)int.Parse(showprop[i])))
                {
                    GameObject item = Instantiate(propertyItem.gameObject) as GameObject;
                    item.SetActive(true);

                    UILabel nameLbl = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
                    UILabel valueLbl = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Value");
                    UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");

                    nameLbl.text = string.Format("[ab3e13]{0}", Game.GetLanguageByKey(CommonDefine.PropertyType(int.Parse(showprop[i])).name));
                    if (HeroStarShowProperty.Contains((CommonDefine.HeroProperty)int.Parse(showprop[i])))
                    {
                        valueLbl.text = CommonDefine.PropertyValueText(int.Parse(showprop[i]), (int)CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)int.Parse(showprop[i]), property[(CommonDefine.HeroProperty)int.Parse(showprop[i])]));
                    }
                    else
                    {
                        valueLbl.text = CommonDefine.PropertyValueText(int.Parse(showprop[i]), property[(CommonDefine.HeroProperty)int.Parse(showprop[i])]);
                    }
                    

                    item.transform.parent = itemPar;
                    item.transform.localScale = Vector3.one;
                    // Rows go 33 units lower per shown row, so the third row sits at -66.
                    item.transform.localPosition = Vector3.zero + new Vector3(0, -33 * itemscnt, 0);
                    propertyItemList.Add(item);

                    // Rows 1, 3, 5 and so on show their background, giving alternating stripes.
                    if (itemscnt % 2 != 0)
                    {
                        bg.gameObject.SetActive(true);
                    }
                    else
                    {
                        bg.gameObject.SetActive(false);
                    }

                    itemscnt++;
                }
            }
        }


        // Background height is 10 plus 33 per row, e.g. five rows give 175; a null dictionary
        // leaves it at 10.
        propertyBG.SetDimensions(300, 10 + itemscnt * 33);
    }
    #endregion
}
