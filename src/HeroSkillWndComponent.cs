/*
 * Drives the hero skill list in a wrapped scroll view. An init call copies the caller's skills,
 * drops rows whose gift Show value is 0, and gives the count to PUIWrapContent. PUIWrapContent
 * then calls the per-item InitHeroSkill for each visible row to fill icons, names, costs, lock
 * text and the upgrade button. Pressing a row opens heroSoulSkillWnd for the skill whose row ID
 * matches the item's name, and the auto-upgrade button totals costs across open skills before
 * asking the server. skillList, heroID, dHero and autoUpgradeBl are shared state that only the
 * init calls set up, so one of them must run before the list is shown.
 */
using System.Globalization;
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class HeroSkillWndComponent : MonoBehaviour
{
    /// <summary>
    /// Reused list view. ShowHeroSkill sets its size and item callback; RefreshHeroSkill only asks
    /// it to redraw.
    /// </summary>
    public PUIWrapContent PUIWC;
    private List<HeroSkill> skillList = new List<HeroSkill>();
    private int heroID;
    public HeroSoulSkillWnd heroSoulSkillWnd;
    public GameObject autoUpgradeBtn;
    /// <summary>
    /// True when the list was opened through InitDHeroSkill; each row then hides its cost, upgrade
    /// button and level text.
    /// </summary>
    bool dHero = false;
    /// <summary>
    /// InitHeroSkill clears this, then sets it when any listed skill is open and upgradable;
    /// RefreshHeroSkill can only set it. MSGAutoSkillUpgrade reads it to choose between sending a
    /// request and showing a shortage.
    /// </summary>
    bool autoUpgradeBl=false;
    /// <summary>
    /// Collects each row item that played the level-up effect. Items are only appended, so the same
    /// reused item can appear more than once.
    /// </summary>
    public List<GameObject> upgradeItem = new List<GameObject>();
    /// <summary>
    /// 弹窗节点
    /// </summary>
    private GameObject skillObj;
    void Start()
    {
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 初始化武将技能
    /// </summary>
    /// <param name="skill">武将技能列表</param>
    public void InitHeroSkill(List<HeroSkill> skill, int heroID)
    {
        // Resets dHero and autoUpgradeBl for a fresh hero before anything reads them.
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        this.dHero = false;
        this.heroID = heroID;
        autoUpgradeBl = false;
        // Assigning onClick, rather than adding to it, keeps a single handler however often the
        // window is initialised.
        UIEventListener.Get(autoUpgradeBtn).onClick = MSGAutoSkillUpgrade;
        // Copies the list, so removing hidden rows never changes the caller's list.
        this.skillList = new List<HeroSkill>(skill);   
        // Walks backwards so RemoveAt does not shift entries not yet visited. The upgrade flag is
        // checked before removal, so a hidden skill that is open and upgradable still enables
        // auto-upgrade. int.Parse throws if Show is not an integer.
        for (int i = skillList.Count - 1; i >= 0; i--)
        {
            if (skillList[i].ISUpgrade && skillList[i].ISOpen)
            {
                autoUpgradeBl = true;
            }

            if (int.Parse(this.skillList[i].HeroGiftDB.Show) == 0)
            {
                this.skillList.RemoveAt(i);
            }
        }
        this.ShowHeroSkill();
        // For this path the button is always shown, and its child lock sprite is hidden.
        this.autoUpgradeBtn.gameObject.SetActive(true);
        {
            UISprite lockIcon = autoUpgradeBtn.GetComponentByLocalPath<UISprite>("Sprite");
            lockIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Variant that sets dHero, so every row hides its upgrade controls. It applies the same Show
    /// filtering, leaves autoUpgradeBl as it was, and hides the auto-upgrade button.
    /// </summary>
    public void InitDHeroSkill(List<HeroSkill> skill, int heroID)
    {
        this.dHero = true;
        this.heroID = heroID;

        UIEventListener.Get(autoUpgradeBtn).onClick = MSGAutoSkillUpgrade;
        this.skillList = new List<HeroSkill>(skill);
        for (int i = skillList.Count - 1; i >= 0; i--)
        {
            if (int.Parse(this.skillList[i].HeroGiftDB.Show) == 0)
            {
                this.skillList.RemoveAt(i);
            }
        }
        this.ShowHeroSkill();
        this.autoUpgradeBtn.gameObject.SetActive(false);      
    }    
    /// <summary>
    /// 刷新技能
    /// </summary>
    /// <param name="skill"></param>
    public void RefreshHeroSkill(List<HeroSkill> skill)
    {     
        // Unlike the init calls, this tests ISUpgrade without ISOpen and never clears
        // autoUpgradeBl. It redraws through RefreshList instead of Reset, so maxNum and first keep
        // the values ShowHeroSkill set.
        this.skillList = new List<HeroSkill>(skill);
        for (int i = skillList.Count - 1; i >= 0; i--)
        {
            if (skillList[i].ISUpgrade)
            {
                autoUpgradeBl = true;
            }

            if (int.Parse(this.skillList[i].HeroGiftDB.Show) == 0)
            {
                this.skillList.RemoveAt(i);
            }
        }
        PUIWC.RefreshList();
    }
    /// <summary>
    /// 技能排序
    /// </summary>
    private int SortSkill(HeroSkill a, HeroSkill b)
    {
        // Orders by GiftID descending: with a = 7 and b = 3 it returns 3 - 7 = -4, so a comes
        // first.
        return b.GiftID - a.GiftID;
    }
    /// <summary>
    /// 显示武将技能
    /// </summary>
    private void ShowHeroSkill()
    {
        // maxNum must match skillList.Count, since the item callback indexes skillList directly.
        // Reset(false) then rebuilds the visible rows starting from first = 0.
        this.PUIWC.maxNum = this.skillList.Count;
        this.PUIWC.first = 0;
        this.PUIWC.updateItemCallback = this.InitHeroSkill;
        this.PUIWC.Reset(false);
    }

    /// <summary>
    /// 武将技能
    /// </summary>
    private void InitHeroSkill(GameObject item, int index)
    {
        // 技能图标
        UISprite skillIcon = item.GetComponentByLocalPath<UISprite>("Icon");
        // 技能角标
        UISprite skillAngular = item.GetComponentByLocalPath<UISprite>("Icon/Sprite");
        // 技能名称
        UILabel skilllName = item.GetComponentByLocalPath<UILabel>("Name");
        // 碎片数量
        UILabel debrisNum = item.GetComponentByLocalPath<UILabel>("DebrisNum");
        // 精铁数量
        UISprite consumeIcon = item.GetComponentByLocalPath<UISprite>("ConsumeNum/ConsumeName");
        // Called by PUIWrapContent for each visible row. Items are reused, so most elements below
        // have their visibility and colour set explicitly on every call.
        UILabel consumeNum = item.GetComponentByLocalPath<UILabel>("ConsumeNum");
        // 开启属性限制
        UILabel stipulate = item.GetComponentByLocalPath<UILabel>("AstrictTips");
        // 等级上限
        UILabel skillLimit = item.GetComponentByLocalPath<UILabel>("Level");
        GameObject btn = item.GetComponentByLocalPath<UnityEngine.Transform>("Btn").gameObject;
        UISpriteAnimation effSprite = item.GetComponentByLocalPath<UISpriteAnimation>("Eff1/Sprite");
        UISprite skillCost = item.GetComponentByLocalPath<UISprite>("ConsumeNum/Sprite");

        UILabel eff = item.GetComponentByLocalPath<UILabel>("Eff");

        // index comes from PUIWrapContent and must be below skillList.Count.
        HeroSkill heroSkill = skillList[index];

        UISprite BG = item.GetComponentByLocalPath<UISprite>("BG");

        UISprite debris = item.GetComponentByLocalPath<UISprite>("DebrisNum/Sprite");

        UISprite skillName = item.GetComponentByLocalPath<UISprite>("SkillName");
        UISprite Type = item.GetComponentByLocalPath<UISprite>("Type");
        // GiftType 1 and 2 get the skill-style row (name banner, cost sprite and corner mark),
        // with each type picking its own background and label. Every other type shows the plain
        // bar with level and type marks instead.
        if (heroSkill.HeroGiftDB.GiftType != 1 && heroSkill.HeroGiftDB.GiftType != 2)
        {
            skillName.gameObject.SetActive(false);
            BG.spriteName = "SG2_UI_BGeneral_Rbar"; 
            skillLimit.gameObject.SetActive(true);
            Type.gameObject.SetActive(true);
            skillCost.gameObject.SetActive(false);
            skillAngular.gameObject.SetActive(false);

        }
        else
        {
            Type.gameObject.SetActive(false);
            skillLimit.gameObject.SetActive(false);
            skillName.gameObject.SetActive(true);
            skillCost.gameObject.SetActive(true);
            skillAngular.gameObject.SetActive(true);
            UILabel label = skillName.gameObject.GetComponentByLocalPath<UILabel>("Label");
            if (heroSkill.HeroGiftDB.GiftType == 1)
            {
                BG.spriteName = "SG2_UI_BGeneral_tejiBG";
                label.text = Game.GetLanguageByKey("HeroUI001009");
            }
            else
            {
                BG.spriteName = "Sanguo_UI_BGeneral_SkillBG";
                label.text = Game.GetLanguageByKey("HeroUI001010");
            }

        }

        btn.GetComponent<BoxCollider>().enabled = true;
        btn.gameObject.SetActive(true);
        // Odd rows get a light tint and even rows stay white, giving alternating stripes; for
        // example, index 3 is tinted.
        if (index % 2 != 0)
        {
            BG.color = new Color32(255, 236, 236, 255);
        }
        else
        {
            BG.color = Color.white;
        }
        // The item is named after the skill row's ID. MSGSkill parses the name of the pressed
        // background's parent back into that ID to find the skill.
        item.name = heroSkill.GiftSkillDB.ID.ToString();
        consumeNum.gameObject.SetActive(true);
        if (heroSkill.ISOpen)
        {

            stipulate.gameObject.SetActive(false);
            btnColor(btn, true);
            btn.gameObject.SetActive(true);
            consumeNum.gameObject.SetActive(true);
            
        }
        else
        {
            // A closed skill shows the grade it needs: the localized evolution colour name,
            // followed by +Addition when Addition is not empty.
            HeroEvolutionColor evolution = DBStore.instance.getHeroEvolutionColor(heroSkill.HeroGiftDB.Need);
            if (evolution != null)
            {
                if (!string.IsNullOrEmpty(evolution.Addition))
                {
                    stipulate.text = Game.GetLanguageByKey("HeroUI001001", string.Format("{0}+{1}", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(evolution.Color).colorName), evolution.Addition));
                }
                else
                {
                    stipulate.text = Game.GetLanguageByKey("HeroUI001001", string.Format("{0}", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(evolution.Color).colorName)));
                }
            }
            stipulate.gameObject.SetActive(true);

            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

            // The hint is hidden again when the recruited hero already meets the grade. This can
            // happen when ISOpen was false for another reason, such as the player-level gate.
            if (heroProxy.GetRecruitHero((ulong)heroID) != null && (heroProxy.GetRecruitHero((ulong)heroID).Grade) >= heroSkill.HeroGiftDB.Need)
            {
                stipulate.gameObject.SetActive(false);
            }
            // Closed skills never show the button, its cost or the level text; the button is also
            // greyed and its collider disabled.
            btn.gameObject.SetActive(false);
            consumeNum.gameObject.SetActive(false);
            btnColor(btn, false);
            skillLimit.gameObject.SetActive(false);
        }

        // A skill that cannot upgrade keeps its button greyed. Only when no next-level skill row
        // exists are the button and cost hidden as well.
        if (!heroSkill.ISUpgrade)
        {
            HeroGiftSkill hgs = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(heroSkill.HeroGiftDB.GiftSkillID, heroSkill.Level + 1);
            if (hgs == null)
            {
                consumeNum.gameObject.SetActive(false);
                btn.gameObject.SetActive(false);
            }
            btnColor(btn, false);
        }


        if (heroSkill.HeroGiftDB != null)
        {
            // If no atlas is found for the icon key, the icon keeps whatever sprite the reused
            // item last showed.
            if (Game.GetResourceManager().GetIconAtlasByKey(heroSkill.HeroGiftDB.Icon) != null)
            {
                skillIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(heroSkill.HeroGiftDB.Icon);

                skillIcon.spriteName = heroSkill.HeroGiftDB.Icon;
                skillIcon.MakePixelPerfect();
                skillIcon.transform.localScale = Vector3.one * 0.8f;
            }
            // Plain types show only the name in brown. Skill types add the localized LvShow text
            // when it is non-empty.
            if (heroSkill.HeroGiftDB.GiftType != 1 && heroSkill.HeroGiftDB.GiftType != 2)
            {
                skilllName.text = string.Format("[b][8c4b14]{0} ", Game.GetLanguageByKey(heroSkill.HeroGiftDB.SkillName));
            }
            else if (heroSkill.GiftSkillDB.LvShow.Length > 0)
            {
                skilllName.text = string.Format("[b][fffaf5]{0} {1}", Game.GetLanguageByKey(heroSkill.HeroGiftDB.SkillName), Game.GetLanguageByKey(heroSkill.GiftSkillDB.LvShow));
            }
            else
            {
                skilllName.text = string.Format("[b][fffaf5]{0}", Game.GetLanguageByKey(heroSkill.HeroGiftDB.SkillName));
            }
            skillLimit.text = Game.GetLanguageByKey("GuildHallUI0051", heroSkill.GiftSkillDB.LvShow);
        }
        if (heroSkill.GiftCostDB != null)
        {
            // Only the first currency is shown. Its count goes in consumeNum, brown when the
            // player has enough and red when not; with no currency the cost label is hidden.
            if (heroSkill.GiftCostDB.Currency.Count > 0)
            {
                if (ErrorCodeWnd.PlayerInfoCoin(heroSkill.GiftCostDB.Currency[0].id, heroSkill.GiftCostDB.Currency[0].count, true))
                {
                    consumeNum.GetComponent<UIWidget>().color = new Color32(139, 97, 66, 255);
                }
                else
                {
                    consumeNum.GetComponent<UIWidget>().color = new Color32(223, 25, 6, 255);
                }
                consumeNum.text = string.Format("[b]{0}", heroSkill.GiftCostDB.Currency[0].count);
            }
            else
            {
                consumeNum.gameObject.SetActive(false);
            }
        }

        // 技能上升
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // A HeroSkillList entry matching this skill plays a float-up text once and is then
        // removed, which is why the loop runs backwards.
        if (proxy.HeroSkillList.Count > 0)
        {
            for (int i = proxy.HeroSkillList.Count - 1; i >= 0; i--)
            {
                if (proxy.HeroSkillList[i].id == heroSkill.GiftID)
                {
                    List<float> effValues = new List<float>();
                    HeroGift giftSkill = DBStore.instance.getHeroGift(proxy.HeroSkillList[i].id);
                    // The entry's count is the starting level and the skill's current Level is the
                    // end, so the shown effects of each level between them are summed.
                    effValues = AccumulationSkillProperty(effValues, giftSkill.GiftSkillID, proxy.HeroSkillList[i].count, heroSkill.Level);

                    List<string> effList = new List<string>();
                    if (effValues.Count > 0)
                    {
                        for (int j = 0; j < effValues.Count; j++)
                        {
                            // Values with a fractional part keep two decimals and whole values
                            // drop them: 12.5 gives "12.50", while 12 gives "12". The split is on
                            // '.', so where the current culture's decimal separator differs there
                            // is one part and the integer form is used.
                            string effS = effValues[j].ToString("F2");
                            string[] effs = effS.Split('.');
                            if (effs.Length > 1)
                            {
                                int effI = int.Parse(effs[1]);
                                if (effI > 0)
                                {
                                    effList.Add(effValues[j].ToString("F2"));
                                }
                                else
                                {
                                    effList.Add(((int)effValues[j]).ToString());
                                }
                            }
                            else
                            {
                                effList.Add(((int)effValues[j]).ToString());
                            }
                        }
                    }

                    eff.text = Game.GetLanguageByKey(heroSkill.GiftSkillDB.ShowTime, effList.ToArray());

                    // A clone of eff, not eff itself, is animated. It is parented under the item
                    // at eff's position and destroyed after its TweenPosition duration, so eff
                    // must carry a TweenPosition.
                    GameObject clone = Instantiate(eff.gameObject) as GameObject;
                    clone.name = "effClone";
                    clone.transform.parent =item.transform;
                    clone.transform.localScale = Vector3.one;
                    clone.transform.localPosition =eff.transform.localPosition;
                    clone.gameObject.SetActive(true);
                    Destroy(clone, clone.GetComponent<TweenPosition>().duration);

                    // The sprite animation starts only when idle, so several matches do not
                    // restart it.
                    if (!effSprite.isPlaying)
                    {
                        effSprite.PlayUIEff();
                    }
                    // Removing the entry here is what stops the effect from replaying on the next
                    // redraw of this row.
                    proxy.HeroSkillList.Remove(proxy.HeroSkillList[i]);

                    upgradeItem.Add(item);
                }
            }
        }
        #region 技能升级
        // Each redraw replaces the click handler, so the closure captures the skill currently
        // shown in this reused item. The request asks for one level.
        UIEventListener.Get(btn).onClick = (go) =>
        {
            Game.GetAudioManager().PlayUIAudio(1005);
            HeroProxy.SendReqGiftLevelUp((uint)heroID, (uint)heroSkill.GiftID, 1);
        };
        #endregion

        // A press shows or hides the detail popup, and a drag keeps it aligned while the list
        // scrolls.
        UIEventListener.Get(BG.gameObject).onPress = MSGSkill;
        UIEventListener.Get(BG.gameObject).onDrag = OnDrap;
        #region 对参数进行设置
        // Runs last, so it overrides the earlier visibility choices: with dHero set, or when
        // CommonDefine.SytemBtnType reports false, the cost, button and level text are hidden.
        if (dHero || !CommonDefine.SytemBtnType(UpdateSytemType.UP_HERO_SKILL))
        {
            consumeNum.gameObject.SetActive(false);
            btn.gameObject.SetActive(false);
            skillLimit.gameObject.SetActive(false);
        }
        #endregion
    }
    /// <summary>
    /// Adds each level's ShowEffect values into eff by index, from level up to maxLevel - 1,
    /// recursing one level at a time; for example, level 3 and maxLevel 5 add rows 3 and 4. It
    /// stops early at a missing row, and a value that fails to parse adds 0. The same list is
    /// filled and returned.
    /// </summary>
    private List<float> AccumulationSkillProperty(List<float> eff, int giftSkill, int level, int maxLevel)
    {
        HeroGiftSkill hgs = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(giftSkill, level);

        if (level < maxLevel && hgs != null)
        {
            for (int i = 0; i < hgs.ShowEffect.Count; i++)
            {
                float effect = 0;
                float.TryParse(hgs.ShowEffect[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out effect);
                // A row with more effects than earlier rows extends the list; a shorter row leaves
                // the later totals unchanged.
                if (i < eff.Count)
                {
                    eff[i] += effect;
                }
                else
                {
                    eff.Add(effect);
                }
            }
            AccumulationSkillProperty(eff, giftSkill, (level + 1), maxLevel);
        }

        return eff;
    }

    /// <summary>
    /// Enables or disables the collider and tints the button and its direct children white or
    /// black. Grandchildren are not touched.
    /// </summary>
    private void btnColor(GameObject btn, bool bl)
    {
        btn.GetComponent<BoxCollider>().enabled = bl;
        if (bl)
        {
            if (btn.transform.GetComponent<UIWidget>() != null)
            {
                btn.transform.GetComponent<UIWidget>().color = Color.white;
            }
            for (int i = 0; i < btn.transform.childCount; i++)
            {
                if (btn.transform.GetChild(i).transform.GetComponent<UIWidget>() != null)
                {
                    btn.transform.GetChild(i).transform.GetComponent<UIWidget>().color = Color.white;
                }
            }
        }
        else
        {
            if (btn.transform.GetComponent<UIWidget>())
            {
                btn.transform.GetComponent<UIWidget>().color = Color.black;
            }
            for (int i = 0; i < btn.transform.childCount; i++)
            {
                if (btn.transform.GetChild(i).transform.GetComponent<UIWidget>() != null)
                {
                    btn.transform.GetChild(i).transform.GetComponent<UIWidget>().color = Color.black;
                }
            }
        }
    }
    /// <summary>
    /// On press, finds the skill whose row ID equals the number parsed from the pressed object's
    /// parent name (a name that does not parse gives 0). It fills and shows the popup, then moves
    /// it to the summed local Y of the parent and two higher ancestors, minus 80. On release the
    /// popup is hidden.
    /// </summary>
    void MSGSkill(GameObject go, bool bl )
    {
        if (bl)
        {
            int id = 0;
            int.TryParse(go.transform.parent.name, out id);
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i].GiftSkillDB.ID == id)
                {
                    heroSoulSkillWnd.InitHeroSkill(skillList[i]);
                    heroSoulSkillWnd.gameObject.SetActive(true);

                    heroSoulSkillWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 80);

                }
            }
        }
        else
        {
            heroSoulSkillWnd.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Whenever the drag has a vertical part, repositions the popup with the same height sum as
    /// MSGSkill, so it follows the scrolled row.
    /// </summary>
    void OnDrap(GameObject go,Vector2 delta )
    {
        
        if (delta.y!=0)
        {
            heroSoulSkillWnd.MovePos( go.transform.parent.parent.parent.transform.localPosition.y+go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y-80);

        }
   
    }
    /// <summary>
    /// 一键强化
    /// </summary>
    /// <param name="go"></param>
    public void MSGAutoSkillUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        List<IDCount> cost = new List<IDCount>();
        // count is 0 when at least one open skill's first currency is affordable. Otherwise it is
        // the smallest first-currency cost among open skills.
        int count = AutoHeroSkillUpgrade(cost);
        // When no skill was flagged upgradable, nothing is sent. A nonzero count is passed to
        // ErrorCodeWnd.PlayerInfoCoin with ID 2; otherwise a text tip is shown.
        if (!autoUpgradeBl)
        {
            if (count!=0)
            {
                ErrorCodeWnd.PlayerInfoCoin(2, count);
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("HeroStar00002"));
            }
            return;
        }
        // With something affordable, a non-empty cost list is shown in a confirmation whose
        // confirm callback sends the request. An empty list sends at once.
        if (count==0)
        {
            if (cost.Count > 0)
            {
                ErrorCodeWnd.OpenConsumConfirmation(new TipsConsumWnd.TipsConsumData()
                {
                    name = Game.GetLanguageByKey("Fate00008"),
                    test = Game.GetLanguageByKey("MainUI000606"),
                    isShowConsum = true,
                    consum = cost
                }, SendReqGiftAutoLevelUp, null);
            }
            else
            {
                SendReqGiftAutoLevelUp();
            }
        }
        else
        {
            ErrorCodeWnd.PlayerInfoCoin(2, count);
        }
  }
     /// <summary>
     /// Asks the server to level up this hero's skills; heroID must already be set by an init call.
     /// </summary>
     private void SendReqGiftAutoLevelUp()
        {
            Game.GetAudioManager().PlayUIAudio(700039);
          HeroProxy.SendReqGiftAutoLevelUp((uint)heroID);
        }
   
    
    

    /// <summary>
    /// Walks the open skills, tracking the lowest first-currency cost and whether any first cost is
    /// affordable, and fills cost with the levels each skill could take. A first cost of 0 leaves
    /// max at 0, so the next skill sets it. For example, costs 30 and 20 with neither affordable
    /// return 20; if either is affordable the result is 0.
    /// </summary>
    private int AutoHeroSkillUpgrade(List<IDCount> cost)
    {
        int max = 0;

        bool bl = false;
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (skillList.Count > 0)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i].ISOpen)
                {
                    if (max == 0)
                    {
                        if (skillList[i].GiftCostDB.Currency.Count > 0)
                        {
                            max = skillList[i].GiftCostDB.Currency[0].count;
                        }
                    }
                    else
                    {
                        if (skillList[i].GiftCostDB.Currency.Count > 0)
                        {
                            if (max > skillList[i].GiftCostDB.Currency[0].count)
                            {
                                max = skillList[i].GiftCostDB.Currency[0].count;
                            }
                        }
                    }

                    if (skillList[i].GiftCostDB.Currency.Count > 0)
                    {
                        if (ErrorCodeWnd.PlayerInfoCoin(skillList[i].GiftCostDB.Currency[0].id, skillList[i].GiftCostDB.Currency[0].count,true))
                        {
                            bl=true;
                        }
                    }
                   
                    // The same list is mutated and returned, so the assignment keeps the caller's
                    // list. The recruited hero is looked up by heroID on every pass.
                    cost=AutoHeroSkillUpgradeConsum(cost, skillList[i].HeroGiftDB.Cost, skillList[i].Level, (int)proxy.GetRecruitHero((ulong)heroID).Level, skillList[i].HeroGiftDB.GiftSkillID, proxy.GetRecruitHero((ulong)heroID).HeroTalentData.AwakeLevel);
                }
            }
        }
        if (bl)
        {
            max = 0;
        }

        return max;
    }

    /// <summary>
    /// Adds the cost of each successive level while the cost row and next skill row exist and the
    /// hero's level and awake level meet them, recursing with level + 1. For a currency already in
    /// costSum, the running total must pass the coin check (for example, 100 plus 50 checks 150),
    /// or the walk stops. A currency seen for the first time is added without that check.
    /// </summary>
    private List<IDCount> AutoHeroSkillUpgradeConsum(List<IDCount> costSum,int cost,int level,int herolevel,int giftSkillID,int awakeLevel)
    {
        HeroGiftCost hgc = DBStore.instance.getHeroGiftCostbyCostTypeAndSkillLv(cost, level);
        HeroGiftSkill hgs = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(giftSkillID, level+1);
        if (hgc != null&&hgs!=null)
        {
            if (hgc.NeedHeroLv <= herolevel && hgs.Awake <= awakeLevel)
            {
                if (hgc.Currency.Count > 0)
                {
                    for (int i = 0; i < hgc.Currency.Count; i++)
                    {
                        bool bl = false;
                        if (costSum.Count > 0)
                        {
                            for (int j = 0; j < costSum.Count; j++)
                            {
                                if (hgc.Currency[i].id == costSum[j].id)
                                {
                                    bl = true;
                                    if (ErrorCodeWnd.PlayerInfoCoin(hgc.Currency[i].id, hgc.Currency[i].count+costSum[j].count,true))
                                    {
                                        costSum[j].count += hgc.Currency[i].count;
                                    }
                                    else
                                    {
                                        // Returning here also skips this level's remaining
                                        // currencies and every higher level.
                                        return costSum;
                                    }
                                }
                            }
                        }
                        if (!bl)
                        {
                            costSum.Add(hgc.Currency[i].Clone());
                        }
                        
                    }
                }
                AutoHeroSkillUpgradeConsum(costSum, cost, level + 1, herolevel,giftSkillID,awakeLevel);
            }
          
        }
        return costSum;
    }
}
