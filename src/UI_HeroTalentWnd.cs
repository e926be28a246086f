/*
 * Builds a hero's talent and awakening panel from the hero's talent data, and shows tooltips while
 * rows are pressed. Init looks up the child widgets, fills the single talent-skill row, then
 * rebuilds one cloned row per awakening level. The shared vertical cursor mainWidth stacks
 * sections below one another. Init(RecruitHero) makes the panel interactive only when the player
 * level unlocks talents; Init(DRecruitHero) is always read-only and never sets curHero. Rows and
 * tooltip entries are cloned from template children, and each rebuild destroys the clones from the
 * previous call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using SanGuo.DB;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// 武将将魂天赋面板
/// </summary>
public class UI_HeroTalentWnd : MonoBehaviour
{
    private Transform propertyItem;
    private Transform talentSkillWnd;
    private Transform awakeSkillWnd;
    private Transform skillItem;
    private Transform awakeSkillItem;
    private Transform propertyWnd;
    private UIScrollView scrollView;
    private RecruitHero curHero;
    private Transform talentBtn;
    private Transform awakeBtn;
    /// <summary>
    /// Running vertical offset for laying out sections. Init resets it to -30, the awakening list
    /// moves it down by 68 per row, and InitTalentProperty places the property block relative to
    /// its final value.
    /// </summary>
    private int mainWidth = -50;
    private Transform skillWnd;
    private Transform awakeEff;

    private Transform allTalentSkillWnd;
    private Transform talentSkillItem;
    private Transform allTalentSkillPar;
    private UISprite allTalentBG;

    /// <summary>
    /// Awakening entries for the current hero after filtering and sorting. MSGAwakeSkill searches
    /// this list by ID, so it must match the rows built last.
    /// </summary>
    private List<Awake> awakeList;

    private List<GameObject> talentObjList = new List<GameObject>();
    private List<GameObject> awakeObjList = new List<GameObject>();
    private List<GameObject> propertyItemList = new List<GameObject>();
    private List<GameObject> talentSkillList = new List<GameObject>();
    private UISprite propertyBG;
    private Transform itemPar;

    // Use this for initialization
    void Start()
    {
        // The lookups are repeated in every Init overload, so calling Init before Start still
        // finds its widgets.
        InitObj();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitObj()
    {
        propertyItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Scroll View/HeroTalentProperty/ItemPar/HeroItem");
        talentSkillWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Scroll View/HeroTalentSkillWnd");
        awakeSkillWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Scroll View/HeroAwakeWnd");
        skillItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Scroll View/HeroTalentSkillWnd/TalentSkill");
        awakeSkillItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Scroll View/HeroAwakeWnd/TalentSkill");
        propertyWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Scroll View/HeroTalentProperty");
        scrollView = PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject, "Scroll View");
        talentBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Panel/TalentBtn");
        awakeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Panel/AwakeBtn");
        skillWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TalentTipsPanel/HeroSoulSkillWnd");
        awakeEff = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Panel/AwakeBtn/Sprite");

        allTalentSkillWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TalentTipsPanel/TalentTips");
        talentSkillItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TalentTipsPanel/TalentTips/Skill");
        allTalentSkillPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TalentTipsPanel/TalentTips/SkillPar");
        allTalentBG = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TalentTipsPanel/TalentTips/BG");
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="hero"></param>
    public void Init(RecruitHero hero)
    {
        //天赋功能开启
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TALENT))
        {
            // Both branches reset mainWidth before rebuilding, so calling Init again lays rows out
            // from the same origin rather than below the previous layout.
            mainWidth = -30;
            InitObj();
            // The "Deblocking" label belongs to the talent-skill row template. It shows the unlock
            // requirement when talents are still locked.
            UILabel lvLab = PublicFunction.GetComponentByLocalPath<UILabel>(skillItem.gameObject, "Deblocking");
            curHero = hero;
            // The talent row is built before the awakening rows because InitHeroAwakeList moves
            // mainWidth, which later layout reads.
            InitTalentSkill(hero.HeroTalentData);

            InitHeroAwake(hero.HeroTalentData);

            scrollView.ResetPosition();
            lvLab.gameObject.SetActive(false);
        }
        else
        {
            mainWidth = -30;
            InitObj();
            UILabel lvLab = PublicFunction.GetComponentByLocalPath<UILabel>(skillItem.gameObject, "Deblocking");
            curHero = hero;
            // Passing true hides the upgrade button and makes awakening rows sort by plain level.
            // The panel is still shown, but the player cannot act on it.
            InitTalentSkill(hero.HeroTalentData, true);

            InitHeroAwake(hero.HeroTalentData, true);

            scrollView.ResetPosition();
            lvLab.gameObject.SetActive(true);
            // Shows the unlock level, taken from Value1 of talent base entry 1, in the panel's
            // brown text colour.
            lvLab.text = string.Format("[7e4d38]{0}", Game.GetLanguageByKey("OpenLevel10001", DBStore.instance.getTalentBase(1).Value1));
        }
    }

    /// <summary>
    /// 初始化邻居天赋
    /// </summary>
    /// <param name="hero"></param>
    public void Init(DRecruitHero hero)
    {
        // The neighbour variant stores the talent data here because curHero stays unset.
        // InitAllTalentSkill falls back to this field when curHero is null.
        currTalentData = hero.HeroTalentData;
        mainWidth = -30;
        InitObj();
        UILabel lvLab = PublicFunction.GetComponentByLocalPath<UILabel>(skillItem.gameObject, "Deblocking");
        // Always read-only: with bl true, the talent row never reads curHero, and SortDAwake is
        // used instead of SortAwake, which depends on curHero.
        InitTalentSkill(hero.HeroTalentData, true);

        InitHeroAwake(hero.HeroTalentData, true);

        scrollView.ResetPosition();
        // The unlock label stays hidden for a neighbour's hero, whatever its talent state.
        lvLab.gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开天赋窗口
    /// </summary>
    /// <param name="go"></param>
    public void MSGTalent(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Opens the talent upgrade window for this hero's Uid on the top UI layer. This is the
        // click handler of the talent row's upgrade button.
        Game.GetUIManager().OpenWnd(HeroTalentWnd.NAME, false, true, curHero.Uid, EUILayer.MaxLayer);
    }

    private void MSGAwake(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // If awakening is already at its maximum, a text tip is shown instead of the awakening
        // window.
        if (curHero.HeroTalentData.IsAwakeMax)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow024"));
            return;
        }

        Game.GetUIManager().OpenWnd(HeroAwakeWnd.NAME, false, true, curHero.Uid, EUILayer.MaxLayer);
    }

    /// <summary>
    /// 初始化天赋技能
    /// </summary>
    /// <param name="data"></param>
    private void InitTalentSkill(TalentData data, bool bl = false)
    {
        // Fills the single talent row from the skill list, then titles the section with the
        // current talent level.
        InitTalentSkillList(data.TalentSkillList, bl);

        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(talentSkillWnd.gameObject, "Name");

        name.text = string.Format("[b][i]{0} {1}", Game.GetLanguageByKey("TalentShow001"), data.TalentLevel);

    }

    /// <summary>
    /// 寻找可显示的最大技能等级
    /// </summary>
    /// <param name="skillList"></param>
    private void InitTalentSkillList(List<TalentBasis.TalentSkillData> skillList, bool bl = false)
    {
        // A default-constructed entry is used only when the list is empty; in that case max stays
        // false.
        TalentBasis.TalentSkillData opSkill = new TalentBasis.TalentSkillData();
        if (skillList.Count > 0)
        {
            opSkill = skillList[0];
        }

        bool max = false;
        // Walks the open prefix of the list and keeps its last entry. For example, open, open,
        // closed picks index 1 with max false. If every entry is open, the last one is picked and
        // max becomes true. If the first entry is closed, entry 0 is shown locked.
        for (int i = 0; i < skillList.Count; i++)
        {
            if (!skillList[i].skillOpen)
            {
                break;
            }

            opSkill = skillList[i];

            if (i == (skillList.Count - 1))
            {
                max = true;
            }
        }

        InitTalentSkill(opSkill, max, bl);
    }

    /// <summary>
    /// 初始化天赋技能
    /// </summary>
    /// <param name="skill"></param>
    private void InitTalentSkill(TalentBasis.TalentSkillData skill, bool max, bool bl = false)
    {
        // Fills the talent row template in place rather than a clone, so repeated Init calls
        // overwrite the same widgets.
        InitTalentSkillItem(skillItem.gameObject, skill, max, bl);
    }

    /// <summary>
    /// 初始化天赋技能信息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="data"></param>
    private void InitTalentSkillItem(GameObject go, TalentBasis.TalentSkillData data, bool max, bool bl = false)
    {
        TalentSkill talentSkill = DBStore.instance.getTalentSkill(data.skillID);

        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "IconPar/Icon");
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");

        UISprite hintSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "HintSpr");

        UILabel hintLab = PublicFunction.GetComponentByLocalPath<UILabel>(go, "HintLab");

        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");

        UISprite upLvBtn = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Btn");

        UISprite upLvBtnSpr = PublicFunction.GetComponentByLocalPath<UISprite>(upLvBtn.gameObject, "Sprite");

        // The button is re-enabled on every refresh. The branches below decide whether it stays
        // visible: it is hidden when the skill is open and at max, or when bl is set.
        upLvBtn.gameObject.SetActive(true);

        if (talentSkill != null)
        {
            // An empty SkillLv key means the name gets no level suffix.
            if (talentSkill.SkillLv.Length != 0)
            {
                name.text = string.Format("[b][7e4d38]{0}{1}", Game.GetLanguageByKey(talentSkill.TalentName), Game.GetLanguageByKey(talentSkill.SkillLv));
            }
            else
            {
                name.text = string.Format("[7e4d38]{0}", Game.GetLanguageByKey(talentSkill.TalentName));
            }
        }

        // The icon is replaced only when its atlas is found; otherwise the template's previous
        // icon stays.
        if (icon != null && talentSkill != null && Game.GetResourceManager().GetIconAtlasByKey(talentSkill.TalentIcon) != null)
        {

            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(talentSkill.TalentIcon);
            icon.spriteName = talentSkill.TalentIcon;
            icon.MakePixelPerfect();
            icon.transform.localScale = Vector3.one * 0.75f;
        }

        if (data.skillOpen)
        {
            hintSpr.gameObject.SetActive(false);
            hintLab.gameObject.SetActive(true);
            // Open and fully levelled: green background with a max-level hint. Open but not max:
            // yellow background, no hint, and the upgrade button stays available.
            if (max)
            {
                hintLab.text = string.Format("[7e4d38]{0}", Game.GetLanguageByKey("TalentShow051"));
                hintLab.gameObject.SetActive(true);
                bg.color = new Color32(214, 255, 231, 255);
            }
            else
            {
                hintLab.gameObject.SetActive(false);
                bg.color = new Color32(255, 249, 167, 255);
            }

            upLvBtn.gameObject.SetActive(!max);
        }
        else
        {
            bg.color = Color.white;
            hintSpr.gameObject.SetActive(false);
            hintLab.gameObject.SetActive(true);
            // Locked skills show their required opening level in the hint label on a white
            // background.
            hintLab.text = string.Format("[7e4d38]{0}", Game.GetLanguageByKey("TalentShow009", data.skillOpenLevel));
        }


        if (bl)
        {
            upLvBtn.gameObject.SetActive(false);
        }
        else
        {
            // Looks up the next talent level for the same talent type. The red-dot sprite on the
            // button appears only when that level exists and the hero's Grade reaches its BreakLv.
            // This branch requires curHero to be set.
            Talent nextTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(curHero.HeroTalentData.TalentDB.TalentType, (curHero.HeroTalentData.TalentDB.TalentLv + 1));

            if (nextTalent != null && nextTalent.BreakLv <= curHero.Grade)
            {
                upLvBtnSpr.gameObject.SetActive(true);
            }
            else
            {
                upLvBtnSpr.gameObject.SetActive(false);
            }
        }

        // Holding the row background opens the list of all talent skills; releasing it closes the
        // list again (see MSGOnPressTalentSkill).
        UIEventListener.Get(bg.gameObject).onPress = MSGOnPressTalentSkill;

        UIEventListener.Get(upLvBtn.gameObject).onClick = MSGTalent;
    }

    private void InitHeroAwake(TalentData data, bool bl = false)
    {
        ShowAwakeEff(data.IsAwakeUpgrade);

        // The hero's current awakening level decides which rows count as reached. The talent level
        // is passed along but not used by the list builder.
        InitHeroAwakeList(data.AwakeID, data.TalentLevel, data.AwakeLevel, bl);
    }

    private void ShowAwakeEff(bool bl)
    {

    }

    private void InitHeroAwakeList(int awakeID, int talentLv, int awakeLevel, bool bl = false)
    {
        // Copies the dictionary values into a new list, so removing and sorting below do not
        // change the stored data.
        awakeList = new List<Awake>(DBStore.instance.getAwakeDicByAwakeID(awakeID).Values);

        if (awakeObjList.Count > 0)
        {
            for (int i = 0; i < awakeObjList.Count; i++)
            {
                // Destroys the rows from the previous build so that a refresh does not stack
                // duplicates.
                GameObject.Destroy(awakeObjList[i]);
            }
        }

        awakeObjList.Clear();

        // Iterates backwards so that RemoveAt does not skip the element that moves into the freed
        // index. Level-0 entries are never shown.
        for (int i = awakeList.Count - 1; i >= 0; i--)
        {
            if (awakeList[i].AwakeLv == 0)
            {
                awakeList.RemoveAt(i);
            }
        }
        // Row spacing: each awakening row sits 68 units below the previous one.
        int width = -68;
        if (bl)
        {
            // Read-only panels sort by plain ascending level. Interactive panels put the next
            // unreached level first.
            awakeList.Sort(SortDAwake);
        }
        else
        {
            awakeList.Sort(SortAwake);
        }

        if (awakeList.Count > 0)
        {
            // The section starts 40 units below the current cursor. The cursor then moves down 68
            // units for each row added.
            awakeSkillWnd.transform.localPosition = new Vector3(0, mainWidth - 40, 0);
            for (int i = 0; i < awakeList.Count; i++)
            {
                GameObject go = Instantiate(awakeSkillItem.gameObject) as GameObject;
                go.gameObject.SetActive(true);
                go.transform.parent = awakeSkillWnd.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0, width * i, 0);
                // Row 0 is treated as the current target level, and shows the awakening button and
                // current-star style. A row counts as open when its level is at most the hero's
                // awakening level.
                InitHeroAwakeItem(go, awakeList[i], i == 0, awakeList[i].AwakeLv <= awakeLevel, bl);
                mainWidth += width;
                awakeObjList.Add(go);
            }

            awakeSkillWnd.gameObject.SetActive(true);
        }
    }

    private int SortDAwake(Awake a, Awake b)
    {
        // Ascending by AwakeLv. For example, levels 3, 1, 2 become 1, 2, 3.
        return a.AwakeLv - b.AwakeLv;
    }

    /// <summary>
    /// Puts unreached levels (above the hero's AwakeLevel) first and reached ones last, each group
    /// ascending. For example, with AwakeLevel 2, levels 1 to 5 sort as 3, 4, 5, 1, 2. If every
    /// level is reached, the result is plain ascending. Equal levels compare as 0.
    /// </summary>
    private int SortAwake(Awake a, Awake b)
    {
        if (a.AwakeLv != b.AwakeLv)
        {
            if (a.AwakeLv > ((curHero.HeroTalentData.AwakeLevel)) && b.AwakeLv > (curHero.HeroTalentData.AwakeLevel))
            {
                return a.AwakeLv - b.AwakeLv;
            }
            else if (a.AwakeLv <= ((curHero.HeroTalentData.AwakeLevel)) && b.AwakeLv <= (curHero.HeroTalentData.AwakeLevel))
            {
                return a.AwakeLv - b.AwakeLv;
            }
            else if (a.AwakeLv <= ((curHero.HeroTalentData.AwakeLevel)))
            {
                return 1;
            }
            else if (b.AwakeLv <= ((curHero.HeroTalentData.AwakeLevel)))
            {
                return -1;
            }
        }

        return 0;
    }

    /// <summary>
    /// 初始化将魂技能
    /// </summary>
    /// <param name="go"></param>
    /// <param name="awake"></param>
    private void InitHeroAwakeItem(GameObject go, Awake awake, bool bl, bool isOpen, bool dhero = false)
    {
        // The row is named by its awake ID. MSGAwakeSkill parses this name back to find the entry
        // when the row is pressed.
        go.name = awake.ID + "";
        UISprite awakeBG = PublicFunction.GetComponentByLocalPath<UISprite>(go, "IconPar/Sprite");

        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "IconPar/Icon");

        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");

        UISprite hintSpr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "HintSpr");

        UILabel hintLab = PublicFunction.GetComponentByLocalPath<UILabel>(go, "HintLab");

        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");

        UISprite star = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Star");
        UISprite currStar = PublicFunction.GetComponentByLocalPath<UISprite>(go, "CurrStar");

        UISprite awakeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(go, "AwakeBtn");

        HeroGift heroSkill = DBStore.instance.getHeroGift(awake.SkillType);

        // Picks the star sprite for levels 0 to 5. For any other level, both stars keep the sprite
        // from the template.
        switch (awake.AwakeLv)
        {
            case 0:
                star.spriteName = "SG_UI_ACustomsPass_Star";
                currStar.spriteName = "SG_UI_ACustomsPass_Star";
                break;
            case 1:
                star.spriteName = "SG_UI_ACustomsPass_Star1";
                currStar.spriteName = "SG_UI_ACustomsPass_Star1";
                break;
            case 2:
                star.spriteName = "SG_UI_ACustomsPass_Star2";
                currStar.spriteName = "SG_UI_ACustomsPass_Star2";
                break;
            case 3:
                star.spriteName = "SG_UI_ACustomsPass_Star3";
                currStar.spriteName = "SG_UI_ACustomsPass_Star3";
                break;
            case 4:
                star.spriteName = "SG_UI_ACustomsPass_Star4";
                currStar.spriteName = "SG_UI_ACustomsPass_Star4";
                break;
            case 5:
                star.spriteName = "SG_UI_ACustomsPass_Star5";
                currStar.spriteName = "SG_UI_ACustomsPass_Star5";
                break;
        }

        if (heroSkill != null)
        {
            // The name combines the hero gift's skill name with the level suffix. It is left
            // unchanged when no gift matches SkillType.
            name.text = string.Format("[b][7e4d38]{0} {1}", Game.GetLanguageByKey(heroSkill.SkillName), Game.GetLanguageByKey(awake.SkillNameLv));
        }

        if (icon != null && Game.GetResourceManager().GetIconAtlasByKey(awake.AwakeIcon) != null)
        {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(awake.AwakeIcon);
            icon.spriteName = awake.AwakeIcon;
            icon.MakePixelPerfect();
            icon.transform.localScale = Vector3.one * 0.55f;
        }

        // First row (bl): the hint is hidden and the awakening button is shown. The later isOpen
        // and dhero blocks can override this.
        hintSpr.gameObject.SetActive(!bl);
        hintLab.gameObject.SetActive(!bl);
        awakeBtn.gameObject.SetActive(bl);
        if (bl)
        {
            Transform img = PublicFunction.GetComponentByLocalPath<Transform>(awakeBtn.gameObject, "SG_Eft_UI_UpStar");
            // The upgrade effect on the button follows IsAwakeUpgrade. Without the effect child or
            // hero data, the button is hidden entirely.
            if (img != null && curHero != null && curHero.HeroTalentData != null)
            {
                img.gameObject.SetActive(curHero.HeroTalentData.IsAwakeUpgrade);
            }
            else
            {
                awakeBtn.gameObject.SetActive(false);
            }
        }

        currStar.gameObject.SetActive(bl);
        star.gameObject.SetActive(!bl);

        // Reached levels are fully styled as done: green background, reached hint text, full star,
        // and no button, even on the first row.
        if (isOpen)
        {
            icon.color = Color.white;
            bg.color = new Color32(214, 255, 231, 255);
            hintSpr.color = new Color32(79, 144, 58, 151);
            hintLab.text = Game.GetLanguageByKey("LabelBase1008");
            awakeBtn.gameObject.SetActive(false);
            hintSpr.gameObject.SetActive(true);
            hintLab.gameObject.SetActive(true);
            currStar.gameObject.SetActive(false);
            star.gameObject.SetActive(true);
        }
        else
        {
            // Unreached rows show a grey icon, except the first row, which is the next target.
            if (!bl)
            {
                icon.color = new Color32(156, 156, 156, 255);
            }
            else
            {
                icon.color = Color.white;
            }

            bg.color = Color.white;
            hintSpr.color = new Color32(229, 192, 151, 255);
            hintLab.text = string.Format("[7e4d38]{0}", Game.GetLanguageByKey("TalentShow009", awake.TalentLv));
        }
        // The unreached first row gets the yellow highlight that the talent row also uses for an
        // upgradeable state.
        if (bl && !isOpen)
        {
            bg.color = new Color32(255, 249, 167, 255);
        }

        // Neighbour heroes override every state to a neutral look, with both hint widgets active
        // and no awakening button.
        if (dhero)
        {
            hintSpr.gameObject.SetActive(true);
            hintLab.gameObject.SetActive(true);
            awakeBtn.gameObject.SetActive(false);
            currStar.gameObject.SetActive(false);
            star.gameObject.SetActive(true);
            icon.color = Color.white;
            bg.color = Color.white;
        }

        // Holding the background shows the awakening skill tooltip; the button opens the awakening
        // window.
        UIEventListener.Get(bg.gameObject).onPress = MSGAwakeSkill;
        UIEventListener.Get(awakeBtn.gameObject).onClick = MSGAwake;
    }

    /// <summary>
    /// 初始化天赋属性
    /// </summary>
    /// <param name="allProperty"></param>
    private void InitTalentProperty(Dictionary<CommonDefine.HeroProperty, int> allProperty)
    {
        UILabel propertyLab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyWnd.gameObject, "Desc");
        // Placed 120 units above the cursor left by the awakening list, so this must run after
        // InitHeroAwakeList.
        propertyWnd.transform.localPosition = new Vector3(0, mainWidth + 120, 0);
        if (propertyItemList.Count > 0)
        {
            for (int i = 0; i < propertyItemList.Count; i++)
            {
                GameObject.Destroy(propertyItemList[i]);
            }
        }

        propertyItemList.Clear();

        // With no properties, a placeholder text is shown and the background shrinks to 300 by 38.
        if (allProperty.Count > 0)
        {
            if (propertyWnd != null)
            {
                propertyBG = PublicFunction.GetComponentByLocalPath<UISprite>(propertyWnd.gameObject, "BG");
                itemPar = PublicFunction.GetComponentByLocalPath<Transform>(propertyWnd.gameObject, "ItemPar");
                SetTalentProperty(allProperty);
                propertyWnd.gameObject.SetActive(true);
            }

            propertyLab.gameObject.SetActive(false);
        }
        else
        {
            propertyBG = PublicFunction.GetComponentByLocalPath<UISprite>(propertyWnd.gameObject, "BG");
            propertyLab.text = Game.GetLanguageByKey("TalentShow004");
            propertyLab.gameObject.SetActive(true);
            propertyBG.SetDimensions(300, 38);
        }

    }

    private void SetTalentProperty(Dictionary<CommonDefine.HeroProperty, int> property)
    {
        int count = 0;
        // Role base entry 199 holds a comma-separated list of property IDs that sets the display
        // order. Any entry that is not a number makes int.Parse throw.
        string[] b = DBStore.instance.getRoleBase(199).Value.Split(',');
        List<int> isPropertyList = new List<int>{ };

        if (property != null)
        {
            for (int i = 0; i < b.Length; i++)
            {
                isPropertyList.Add(int.Parse(b[i]));
                // Only properties present in the dictionary get a row. IDs in the list but missing
                // from the dictionary are skipped, and they do not take up a slot.
                if (property.ContainsKey((CommonDefine.HeroProperty)(int.Parse(b[i]))))
                {
                    GameObject go = Instantiate(propertyItem.gameObject) as GameObject;
                    go.SetActive(true);
                    UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
                    UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Value");
                    UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");

                    name.text = string.Format("[ab3e13]{0}", Game.GetLanguageByKey(CommonDefine.PropertyType((int.Parse(b[i]))).name));
                    value.text = CommonDefine.PropertyValueText((int.Parse(b[i])), property[((CommonDefine.HeroProperty)(int.Parse(b[i])))]);
                    go.transform.parent = itemPar.transform;
                    go.transform.localScale = Vector3.one;
                    // Rows are 33 units apart, numbered by displayed count rather than by list
                    // index.
                    go.transform.localPosition = Vector3.zero + new Vector3(0, -33 * count, 0);
                    propertyItemList.Add(go);

                    // Every second displayed row (count 1, 3, and so on) shows its background,
                    // which gives a striped list.
                    if ((count % 2) != 0)
                    {
                        bg.gameObject.SetActive(true);

                    }
                    else
                    {
                        bg.gameObject.SetActive(false);
                    }
                    count++;
                }

            }

        }
        // The background grows with the rows. For example, 3 displayed properties give a height of
        // 10 + 3 × 33 = 109.
        propertyBG.SetDimensions(300, 10 + count * 33);
    }


    /// <param name="go"></param>
    /// <param name="bl"></param>
    private void MSGAwakeSkill(GameObject go, bool bl)
    {
        // bl is true on press and false on release. The tooltip is filled only on press, but shown
        // or hidden either way.
        if (bl)
        {
            int uid = 0;
            // The pressed object is the row's BG, so its parent is the row named by awake ID. If
            // the name does not parse, uid stays 0.
            int.TryParse(go.transform.parent.name, out uid);
            for (int i = 0; i < awakeList.Count; i++)
            {
                if (awakeList[i].ID == uid)
                {
                    // The entry's Effect values become format arguments for the localized SkillDes
                    // text.
                    object[] array = awakeList[i].Effect.ToArray();
                    string effect = Game.GetLanguageByKey(awakeList[i].SkillDes, array);
                    skillWnd.GetComponent<HeroFettersSkill>().ShowTalent(effect, awakeList[i].SkillType);
                    // The tooltip's height is the sum of the local y positions of the row, the
                    // awakening section and that section's parent, minus 40. This places the
                    // tooltip just below the pressed row.
                    skillWnd.GetComponent<HeroFettersSkill>().MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 40f);
                }
            }

        }

        skillWnd.gameObject.SetActive(bl);
    }

    /// <param name="go"></param>
    /// <param name="bl"></param>
    private void MSGOnPressTalentSkill(GameObject go, bool bl)
    {
        if (bl)
        {
            // The list is rebuilt on every press, so it always reflects the current talent data.
            InitAllTalentSkill();
        }
        allTalentSkillWnd.gameObject.SetActive(bl);
    }

    /// <summary>
    /// Running y cursor for tooltip entries. It starts at 0 and decreases by each entry's printed
    /// height plus 10.
    /// </summary>
    private float allSkillPos = 0;

    /// <summary>
    /// Talent data for the neighbour variant. It is read only when curHero is null.
    /// </summary>
    private TalentData currTalentData;

    private void InitAllTalentSkill()
    {
        allSkillPos = 0;

        if (talentSkillList.Count > 0)
        {
            for (int i = 0; i < talentSkillList.Count; i++)
            {
                GameObject.Destroy(talentSkillList[i]);
            }

        }

        talentSkillList.Clear();


        // Neighbour panels have no curHero, so their stored talent data is listed. Otherwise the
        // current hero's list is used.
        if ((curHero == null) && currTalentData != null)
        {
            if (currTalentData.TalentSkillList.Count > 0)
            {
                for (int i = 0; i < currTalentData.TalentSkillList.Count; i++)
                {
                    ShowTalentSkillItem(currTalentData.TalentSkillList[i]);
                }
            }
        }
        else
        {
            if (curHero.HeroTalentData.TalentSkillList.Count > 0)
            {
                for (int i = 0; i < curHero.HeroTalentData.TalentSkillList.Count; i++)
                {
                    ShowTalentSkillItem(curHero.HeroTalentData.TalentSkillList[i]);
                }
            }
        }
        // The background height is 50 minus the final cursor. For example, two entries each
        // printing 40 units tall leave the cursor at -100, which gives a height of 150.
        allTalentBG.SetDimensions(533, (int)-(allSkillPos - 50f));
    }

    private void ShowTalentSkillItem(TalentBasis.TalentSkillData skill)
    {
        TalentSkill talentSkill = DBStore.instance.getTalentSkill(skill.skillID);

        GameObject skillItemGo = Instantiate(talentSkillItem.gameObject) as GameObject;

        // The clone is tracked before its data is checked, so the next rebuild destroys it even if
        // it is never filled.
        talentSkillList.Add(skillItemGo);
        skillItemGo.transform.parent = allTalentSkillPar;
        skillItemGo.transform.localScale = Vector3.one;
        // Each entry starts where the previous one ended, because the cursor moves only after the
        // description's printed size is known.
        skillItemGo.transform.localPosition = new Vector3(0, allSkillPos, 0);

        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(skillItemGo, "Name");
        UILabel dese = PublicFunction.GetComponentByLocalPath<UILabel>(skillItemGo, "Dese");

        if (talentSkill != null)
        {
            string skillName = string.Empty;
            if (talentSkill.SkillLv.Length != 0)
            {
                skillName = string.Format("[b]{0}{1}", Game.GetLanguageByKey(talentSkill.TalentName), Game.GetLanguageByKey(talentSkill.SkillLv));
            }
            else
            {
                skillName = Game.GetLanguageByKey(talentSkill.TalentName);
            }

            object[] array = talentSkill.EffectDes.ToArray();
            string effect = Game.GetLanguageByKey(talentSkill.SkillDes, array);

            // Open skills are shown in yellow. Locked skills are shown in grey, and their
            // description is prefixed with the required opening level in brackets.
            if (skill.skillOpen)
            {
                dese.text = string.Format("[b][FFE240]{0}", effect);
                name.text = string.Format("[b][FFE240]{0}", skillName);
            }
            else
            {
                name.text = string.Format("[b][cbcbcb]{0}", skillName);
                dese.text = string.Format("[b][cbcbcb][{0}]{1}", Game.GetLanguageByKey("TalentShow014", skill.skillOpenLevel), effect);
            }

            skillItemGo.gameObject.SetActive(true);

            // printedSize is read after the text is set, so the spacing matches the wrapped
            // description. If no talent skill is found, the cursor does not move and the next
            // entry starts at the same position.
            allSkillPos -= (dese.printedSize.y + 10);
        }
    }
}
