/*
 * Fills a tooltip panel either for a hero soul at a given level (InitSkill) or for a hero gift
 * skill (InitHeroSkill). InitSkill reads soul records for the current and next level through the
 * HeroSoulWndComponent on its parent, with both levels held at the maximum. InitHeroSkill reads
 * gift skill records from DBStore. Both finish with ShowNextlabel or ShowCurrLabel, which place
 * labels and size bg from printed text sizes, so the texts have to be set before that layout call.
 * MovePos changes only the panel's vertical position.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class HeroSoulSkillWnd : MonoBehaviour
{

    public UILabel name;
    public UILabel currentSkill;
    public UILabel nextSkill;
    public UILabel next;
    public UISprite bg;

    private HeroSoulWndComponent heroSoulWndComponent;

    /// <summary>
    /// Anchor for the stacked labels. next and nextSkill are placed below it by the printed heights
    /// of the labels above them.
    /// </summary>
    Vector3 pos = new Vector3(-400, 90, 0);

    /// <summary>
    //2，3武魂类型
    /// </summary> 
    /// <param name="Growth">成长</param>
    private bool getGrowthData(List<IDCount> Growth)
    {
        // Returns true only when exactly two Growth entries have the DEFGrowth or MDEFGrowth id.
        // [DEFGrowth, MDEFGrowth] gives true, [DEFGrowth] gives false, and [DEFGrowth, DEFGrowth]
        // also gives true, because ids are counted, not deduplicated.
        List<int> growthIds = new List<int>();
        for (int i = 0; i < Growth.Count; i++)
        {
            if (Growth[i].id == (int)CommonDefine.HeroProperty.DEFGrowth || Growth[i].id == (int)CommonDefine.HeroProperty.MDEFGrowth)
            {
                growthIds.Add(Growth[i].id);
            }
        }


        if (growthIds.Count == 2)
            return true;

        return false;
    }

    /// <summary>
    //初始化
    /// </summary> 
    /// <param name="skill">武魂类型</param>
    /// <param name="level">武魂等级</param>
    public void InitSkill(int heroID, int skill, int level)
    {
        // All soul lookups go through the parent's component. Without it the method returns and
        // leaves every label unchanged.
        heroSoulWndComponent = base.gameObject.transform.parent.GetComponent<HeroSoulWndComponent>();
        if (heroSoulWndComponent == null)
        {
            return;
        }

        int SoulMaxLv = heroSoulWndComponent.getMaxLv(skill);


        HeroSoulSec currentSkillDB = null;

        // A level above the maximum reads the maximum level's record, so the current text never
        // asks for a level past the table.
        if (level >= SoulMaxLv)
        {
            currentSkillDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, SoulMaxLv);
        }
        else
        {
            currentSkillDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, level);
        }

        HeroSoulSec nextSkillDB = null;


        // At exactly the maximum, the "next" record is the current one. Below it, the next record
        // is level + 1.
        if (level == SoulMaxLv)
        {
            nextSkillDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, level);
        }
        else
        {
            nextSkillDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, level + 1);
        }

        // A missing current record stops the method before any label changes. The next record has
        // no such check.
        if (currentSkillDB == null)
        {
            return;
        }

        // Level 0 shows only the soul name. Other levels show it bold with progress, e.g. level 3
        // of 10 gives "[b]Name 3/10".
        if (level == 0)
        {
            name.text = Game.GetLanguageByKey(currentSkillDB.SoulName);
        }
        else
        {
            name.text = string.Format("[b]{0} {1}/{2}", Game.GetLanguageByKey(currentSkillDB.SoulName), level, SoulMaxLv);
        }

        // At the maximum the current line is the HeroSoulShow005 text. With the two defence
        // growths it shows the HeroSoulShow006 heading. Otherwise it shows the first growth's
        // property name. The value always comes from Growth[0].
        if (level == SoulMaxLv)
        {
            currentSkill.text = Game.GetLanguageByKey("HeroSoulShow005");
        }
        else if (getGrowthData(currentSkillDB.Growth))
        {
            currentSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)currentSkillDB.Growth[0].id, currentSkillDB.Growth[0].count));
        }
        else if (currentSkillDB.Growth.Count != 0)
        {
            currentSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(currentSkillDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)currentSkillDB.Growth[0].id, currentSkillDB.Growth[0].count));
        }

        // Visibility is decided apart from the text: the line is hidden when there is no growth
        // entry or when the first entry's count is 0.
        if (currentSkillDB.Growth.Count != 0)
        {
            if (currentSkillDB.Growth[0].count == 0)
            {
                currentSkill.gameObject.SetActive(false);
            }
            else
            {
                currentSkill.gameObject.SetActive(true);
            }
        }
        else
        {
            currentSkill.gameObject.SetActive(false);
        }

        currentSkill.SetDirty();
        // Level 0 and any level below the maximum build the same "next" text under a
        // HeroSoulShow004 header. At the maximum the next label repeats the current record with no
        // header. All three branches lay out with width 300 and offset 5.
        if (level == 0)
        {
            if (getGrowthData(nextSkillDB.Growth))
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextSkillDB.Growth[0].id, nextSkillDB.Growth[0].count));
            }
            else if (nextSkillDB.Growth.Count != 0)
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey(CommonDefine.PropertyType(nextSkillDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextSkillDB.Growth[0].id, nextSkillDB.Growth[0].count));
            }
            nextSkill.SetDirty();
            ShowNextlabel(300, 5);
        }
        else if (level != SoulMaxLv)
        {
            if (getGrowthData(nextSkillDB.Growth))
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextSkillDB.Growth[0].id, nextSkillDB.Growth[0].count));
            }
            else if (nextSkillDB.Growth.Count != 0)
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey(CommonDefine.PropertyType(nextSkillDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextSkillDB.Growth[0].id, nextSkillDB.Growth[0].count));
            }
            nextSkill.SetDirty();
            ShowNextlabel(300, 5);
        }
        else
        {

            if (getGrowthData(currentSkillDB.Growth))
            {
                nextSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)currentSkillDB.Growth[0].id, currentSkillDB.Growth[0].count));
            }
            else if (currentSkillDB.Growth.Count != 0)
            {
                nextSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(currentSkillDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)currentSkillDB.Growth[0].id, currentSkillDB.Growth[0].count));
            }
            nextSkill.SetDirty();
            ShowNextlabel(300, 5);
        }
    }

    public void InitHeroSkill(HeroSkill skill)
    {
        // For an opened gift only the current description is shown.
        if (skill.ISOpen)
        {
            name.text = Game.GetLanguageByKey(skill.HeroGiftDB.SkillName);
            nextSkill.gameObject.SetActive(false);
            next.gameObject.SetActive(false);
            ShowCurrLabel(450);
        }
        else
        {
            name.text = string.Format("[b]{0}", Game.GetLanguageByKey(skill.HeroGiftDB.SkillName));
        }

        // The effect list becomes an object array so its values fill the placeholders of the
        // localized description.
        object[] effectArgs = skill.GiftSkillDB.Effect.ToArray();
        currentSkill.text = Game.GetLanguageByKey(skill.GiftSkillDB.SkillDesc, effectArgs);
        currentSkill.SetDirty();

        HeroGiftSkill nextSkillDB = new HeroGiftSkill();

        // From level 0 the preview reads level 2; otherwise it reads level + 1. For example, level
        // 0 gives 2 and level 3 gives 4.
        if (skill.Level == 0)
        {
            nextSkillDB = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(skill.HeroGiftDB.GiftSkillID, skill.Level + 2);
        }
        else
        {
            nextSkillDB = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(skill.HeroGiftDB.GiftSkillID, skill.Level + 1);
        }
        // The next section appears only for a gift that is not open and has a next-level record.
        // Gift types 1 and 2 use the HeroUI000088 heading, and all other types use HeroUI001004.
        if (nextSkillDB != null && !skill.ISOpen)
        {
            object[] nextEffectArgs = nextSkillDB.Effect.ToArray();

            if (skill.HeroGiftDB.GiftType != 1 && skill.HeroGiftDB.GiftType != 2)
            {
                next.text = Game.GetLanguageByKey("HeroUI001004");
            }
            else
            {
                next.text = Game.GetLanguageByKey("HeroUI000088");
            }

            nextSkill.text = Game.GetLanguageByKey(nextSkillDB.SkillDesc, nextEffectArgs);
            nextSkill.SetDirty();

          
            ShowNextlabel(450);
        }
        else
        {
            next.gameObject.SetActive(false);
            nextSkill.gameObject.SetActive(false);
            ShowCurrLabel(450);
        }
    }

    /// <summary>
    /// Places nextSkill under the labels above it and sets bg to the given width and a summed
    /// height. When next exists, with current 40, next 20 and nextSkill 60 pixels tall, the height
    /// is 60 + 40 + 60 + 20 = 180. nextSkill then goes to pos - (hUp, 70), which is (-405, 20) for
    /// hUp 5. The other two branches leave next out of the layout.
    /// </summary>
    void ShowNextlabel(int wight = 450, int hUp = 0)
    {
        nextSkill.gameObject.SetActive(true);
        int height;
        if (next != null)
        {

            next.gameObject.SetActive(true);
            next.transform.localPosition = pos - new Vector3(0f, currentSkill.printedSize.y);
            height = (int)nextSkill.printedSize.y + (int)currentSkill.printedSize.y + 60 + (int)next.printedSize.y;
            nextSkill.transform.localPosition = pos - new Vector3(hUp, currentSkill.printedSize.y + next.printedSize.y + 10);
        }
        else if (currentSkill.gameObject.activeSelf)
        {
            height = (int)nextSkill.printedSize.y + (int)currentSkill.printedSize.y + 60;
            nextSkill.transform.localPosition = pos - new Vector3(hUp, currentSkill.printedSize.y + 10);
        }
        else
        {
            height = (int)nextSkill.printedSize.y + (int)currentSkill.printedSize.y + 30;
            nextSkill.transform.localPosition = pos - new Vector3(hUp, currentSkill.printedSize.y - 20);
        }
        bg.SetDimensions(wight, height);
    }

    void ShowCurrLabel(int wight = 450)
    {
        // Only the current description is sized in: the height is its printed height plus 30.
        bg.SetDimensions(wight, (int)currentSkill.printedSize.y + 30);
    }

    public void MovePos(float posY)
    {
        // Keeps x and sets y. The two-argument Vector3 constructor makes z 0.
        base.gameObject.transform.localPosition = new Vector3(base.transform.localPosition.x, posY);
    }

}
