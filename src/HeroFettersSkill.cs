/*
 * Fills a hero skill panel made of a title label, a current-skill label, a next-skill label and a
 * background sprite, then sizes the background to fit the text. InitFetters is the main path.
 * ShowCurrent fills the current label, and ShowNextSkill places the next label under it using the
 * current label's printed height. SetBG or SetMaxBg then sizes the background from those heights,
 * so both labels must be filled before the sizing runs. ShowHeroTalent and ShowTalent are separate
 * entry points for talent text, and MovePos shifts the whole panel vertically.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
public class HeroFettersSkill : MonoBehaviour
{
    public UILabel name;
    public UILabel currentSkill;
    public UILabel nextSkill;
    public UISprite bg;
    private Vector3 pos = new Vector3(-400, 70, 0);

    void Start()
    {
    	
	}

	void Update ()
    {
    }

    /**
    * 展示英雄武勋
    * 
    */
    public void ShowHeroTalent(string text)
    {
        currentSkill.text = text;
        // Width is fixed at 295 and the height grows with the label, so a label 40 high gives a
        // background 77 high.
        bg.SetDimensions(295, 37 + (int)currentSkill.localSize.y);
    }

    public void ShowTalent(string text, int giftID)
    {
        // A zero id uses a fixed layout and leaves the title unchanged; any other id also looks up
        // the gift to choose the title.
        if (giftID == 0)
        {
            currentSkill.transform.localPosition = new Vector3(-318, 215);
            bg.transform.localPosition = new Vector3(-328, 234);
            bg.SetDimensions(364, 56);

            // Anchoring the background to the label with fixed margins makes the background follow
            // the label's size from here on.
            bg.SetAnchor(currentSkill.gameObject, -10, -13, 21, 19);
        }
        else
        {
            HeroGift gift = DBStore.instance.getHeroGift(giftID);
            if (gift != null)
            {
                // Only gift types 1 and 2 set the title; any other type, or a missing gift row,
                // keeps the title text that was there before.
                if (gift.GiftType == 2)
                {
                    name.text = string.Format("[f6b30a]{0}", Game.GetLanguageByKey("TalentShow034"));
                }
                if (gift.GiftType == 1)
                {
                    name.text = string.Format("[f6b30a]{0}", Game.GetLanguageByKey("TalentShow035"));
                }
            }
            currentSkill.transform.localPosition = new Vector3(-318, 187);
            bg.transform.localPosition = new Vector3(-328, 227);
            bg.SetAnchor(currentSkill.gameObject, -10, -6, 21, 40);
        }

        
        // The text is set after the layout and anchoring steps, so the anchored background resizes
        // to the new text.
        currentSkill.text = text;
    }

    /**
    * 初始化羁绊技能
    */
    public void InitFetters(HeroFetters fetters)
    {
        ShowCurrent(fetters.HeroFettersDB.FettersDes, fetters.OpenFetter, fetters.HeroFettersDB.HeroStar);

        // Looks up the row one star above the current one. A null result means there is no higher
        // level, and the panel then hides the title and next label.
        int starID = fetters.HeroFettersDB.FettersStar + 1;
        SanGuo.DB.HeroFetters heroFetters = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fetters.HeroFettersDB.FettersID, starID);

        // 如果英雄羁绊技能已经开启需要加1,因为如果已经开启,则需要显示下一级羁绊技能,如果没开需要显示当前技能
        if (fetters.OpenFetter)
        {
            name.text = Game.GetLanguageByKey("HeroUI001004");
        }
        else
        {
            name.text = Game.GetLanguageByKey("HeroUI001007");
        }
        
        if (heroFetters != null)
        {
            name.gameObject.SetActive(true);
            if (fetters.OpenFetter)
            {
                // When the fetter is open, the next-level row is described; otherwise the current
                // row's effects are shown.
                ShowNextSkill(FettersDesc(heroFetters));
            }
            else
            {
                ShowNextSkill(FettersDesc(fetters.HeroFettersDB));
            }
            SetBG();
        }
        else
        {
            name.gameObject.SetActive(false);
            nextSkill.gameObject.SetActive(false);
            SetMaxBg();
        }
    }

    /**
    *  展示英雄当前的羁绊技能
    */
    private void ShowCurrent(string text, bool open, List<int> heroList)
    {
        if (open)
        {
            currentSkill.text = Game.GetLanguageByKey(text);
        }
        else
        {
            // Builds a comma-separated list of hero names from the ids and skips ids that have no
            // hero row. Two known heroes give "NameA,NameB", and an empty list passes an empty
            // string to the format key.
            string heros = string.Empty;
            if (heroList.Count > 0)
            {
                for (int i = 0; i < heroList.Count; i++)
                {
                    Hero hero = DBStore.instance.getHero(heroList[i]);
                    if(hero != null)
                    {
                        // 已有名字时需要添加 , 表示下一个。
                        if (string.IsNullOrEmpty(heros))
                        {
                            heros = string.Format("{0}", Game.GetLanguageByKey(hero.NameID));
                        }
                        else
                        {
                            heros = string.Format("{0},{1}", heros, Game.GetLanguageByKey(hero.NameID));
                        }
                    }
                }
            }
            currentSkill.text = Game.GetLanguageByKey("HeroUI001008",heros);
        }
    }

    /**
 *  展示英雄下一级的羁绊技能
 */
    private void ShowNextSkill(string text)
    {
        nextSkill.gameObject.SetActive(true);
        nextSkill.text = string.Format("[b]{0}", text);
        // Places the next label below the current one; a current printed height of 60 gives y =
        // 120.
        nextSkill.transform.localPosition = new Vector3(-318, -currentSkill.printedSize.y + 180, 0);
    }

    /**
    * 设置技能背景框的大小
    */
    private void SetBG()
    {
        // HeroFetters当前技能+下一级技能文本框的内容  
        
        bg.SetDimensions(364, (int)currentSkill.printedSize.y + (int)nextSkill.printedSize.y + 70);
    }

    private void SetMaxBg()
    {
        // Keeps a minimum height of 56. A printed height of 40 gives 45, which is below 56, so 56
        // is used; a printed height of 80 gives 85.
        if ((int)currentSkill.printedSize.y + 5 < 56)
        {
            bg.SetDimensions(364, 56);
        }
        else
        {
            bg.SetDimensions(364, (int)currentSkill.printedSize.y + 5);
        }
        
    }

    /**
    * 组织技能加成描述
    */
    private string FettersDesc(SanGuo.DB.HeroFetters fetters)
    {
        // Each pass puts a new "[b]" prefix before the accumulated text and then appends the
        // localized EffectDes[i] formatted with Effect[i]. Entries d1 and d2 give "[b][b]d1d2".
        // Indices past the end of Effect are skipped, and an empty list returns an empty string.
        string desc = string.Empty;
        if (fetters.EffectDes.Count > 0)
        {
            for (int i = 0; i < fetters.EffectDes.Count; i++)
            {
                if (fetters.Effect.Count > 0)
                {
                    if (i < fetters.Effect.Count)
                    {
                        desc = string.Format("[b]{0}{1}", desc, Game.GetLanguageByKey(fetters.EffectDes[i], fetters.Effect[i]));
                    }
                }
            }
        }
        return desc;
    }

    public void MovePos(float posY)
    {
        // Keeps the current x, sets the new y and leaves z at 0.
        base.gameObject.transform.localPosition = new Vector3(this.transform.localPosition.x, posY);
    }

}
