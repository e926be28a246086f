/*
 * Shows the popup that appears after an upgrade. It covers six kinds of upgrade: player level,
 * equipment, hero star, hero grade, artifact star and hero awakening. Init plays a sound and hands
 * the upgrade data to SelectType. SelectType stores the type and first value, resolves the shared
 * widgets, and shows only the child panel for that type. It then calls that panel's Init method to
 * look up its widgets and its Show method to fill them. Most Show paths take a before/after pair
 * of property dictionaries and clone the hidden ValueName label template into one row per
 * property. They then resize the background and move the effect to fit the rows. Clicking the
 * background closes the window. The type and value stored by SelectType decide whether a follow-up
 * window or guide step runs after closing.
 */
using System.Collections.Generic;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;
using Object = UnityEngine.Object;

public class UI_UpgradeWnd : MonoBehaviour
{
    /// <summary>
    /// The selector for which child panel SelectType shows. Player starts at 1, so Equip through
    /// Awake take the values 2 to 6 in order.
    /// </summary>
    public enum TypeWnd
    {
        Player = 1,
        Equip,
        HeroStar,
        HeroGrade,
        ArtifactStar,
        Awake
    }
    /// <summary>
    /// Copy of data.Value1 set in SelectType. The close handler reads it: for HeroStar it is passed
    /// on to the next window, and for Player the guide logic runs only when it equals 1.
    /// </summary>
    private uint playerValue;
    private UILabel name;
    private UISprite valueBg;
    private Transform playerWnd;
    private Transform equipWnd;
    private Transform heroStarWnd;
    private Transform heroGradeWnd;
    private Transform artifactStarWnd;
    private Transform heroAwakeWnd;
    private Transform eff;
    private UILabel valueName;

    private UISprite bg;
    /// <summary>
    /// Set by SelectType from the incoming data and read again in OnCloseUpgradeWnd to choose the
    /// post-close behaviour.
    /// </summary>
    private TypeWnd type = TypeWnd.Equip;

    #region 主界面

    #region 玩家

    private UILabel level;
    private UILabel playerValueName;
    private UILabel playerLValue;
    private UILabel playerNValue;
    private UISprite openIcon;
    private UILabel openName;
    private UILabel openState;
    private UILabel openDesc;

    #endregion 玩家

    #region 装备

    private UISprite equipIcon1;
    private UISprite equipIcon2;

    private UISprite equipGradeSpr1;
    private UISprite equipGradeSpr2;

    private UILabel equipGrade1;
    private UILabel equipGrade2;

    private UILabel openGem;

    private Transform equipValuePar;

    #endregion 装备

    #region 武将升星

    private Transform heroStarIcon;
    private List<UISprite> heroStarS = new List<UISprite>();
    private Transform heroStarValuePar;

    /// <summary>
    /// Filter for the hero-star panel: only these growth properties get a row, even if the
    /// calculated dictionary holds more keys.
    /// </summary>
    private List<CommonDefine.HeroProperty> HeroStarShowProperty = new List<CommonDefine.HeroProperty>
    {
        CommonDefine.HeroProperty.HPGrowth,
        CommonDefine.HeroProperty.ATKGrowth,
        CommonDefine.HeroProperty.DEFGrowth,
        CommonDefine.HeroProperty.MATKGrowth,
        CommonDefine.HeroProperty.MDEFGrowth
    };

    #endregion 武将升星

    #region 器魂升星

    private Transform artifactStarIcon;
    private List<UISprite> artifactStarS = new List<UISprite>();
    private Transform artifactStarValuePar;

    #endregion 器魂升星

    #region 武将突破

    private Transform heroGradeIcon;
    private Transform heroGradeValuePar;
    private UILabel heroGradeName;

    #endregion 武将突破

    #region 武将觉醒

    private UISprite heroAwakeIcon;
    private UILabel heroAwakeSkillName;
    private UILabel heroAwakeSkillDes;
    private Transform heroAwakeLIcon;
    private Transform heroAwakeNIcon;

    #endregion 武将觉醒

    #endregion 主界面

    /// <summary>
    /// Array overload that lays stars out on a row with integer arithmetic. It moves every element,
    /// but only when 0 &lt; starSum &lt; starObj.Length. Example with width 40 and w 30: the step
    /// is 40 + 15 = 55. For starSum 3, centerPos is -55, giving x = -56, -1, 54 for the first
    /// three. For starSum 2, centerPos is -35, giving x = -36 and 19.
    /// </summary>
    private void SetStar(UISprite[] starObj, int starSum, int w)
    {
        if (starSum > 0 && starSum < starObj.Length)
        {
            if (starSum % 2 != 0) //奇数
            {
                // Odd count: start half the count of steps to the left of zero so the middle star
                // lands near the origin.
                int centerPos = -((starSum / 2) * (starObj[0].width + w / 2));

                for (int i = 0; i < starObj.Length; i++)
                    starObj[i].transform.localPosition = new Vector3(centerPos + (starObj[0].width + w / 2) * i - 1, 0); //中心位置向左偏移
            }
            else
            {
                // Even count: the offset is computed as -(width + w) / 2 * starSum / 2, evaluated
                // left to right in integer arithmetic.
                int centerPos = -(starObj[0].width + w) / 2 * starSum / 2;

                for (int i = 0; i < starObj.Length; i++)
                    starObj[i].transform.localPosition = new Vector3(centerPos + (starObj[0].width + w / 2) * i - 1, 0); //中心位置向左偏移
            }
        }
    }

    /// <summary>
    /// Entry point used by the opener. It plays the fixed UI sound id before building the panel for
    /// the given data.
    /// </summary>
    public void Init(PlayerLvUpProxy.UpgradeData data)
    {
        Game.GetAudioManager().PlayUIAudio(1017, 0f);
        SelectType(data);
    }

    /// <summary>
    /// Stores the type and Value1 before anything else, because the close handler depends on both.
    /// InitMainObj must run before the switch, since every branch writes to name, valueBg and the
    /// panel transforms it resolves. An unrecognised typeWnd falls through the switch and leaves
    /// the panels as they were.
    /// </summary>
    private void SelectType(PlayerLvUpProxy.UpgradeData data)
    {
        type = data.typeWnd;
        playerValue = data.Value1;
        InitMainObj();

        switch (data.typeWnd)
        {
            case TypeWnd.Player:
                if (playerWnd != null)
                {
                    name.text = Game.GetLanguageByKey("Upgrade000005");
                    // The Player panel uses a fixed background height. Equip also sets a fixed
                    // height, while the other panels size the background from their content in
                    // their Show methods.
                    valueBg.SetDimensions(741, 200);

                    #region 样式处理

                    // All six panels are toggled explicitly in every branch, so a reused window
                    // never keeps a panel from a previous upgrade visible.
                    equipWnd.gameObject.SetActive(false);
                    playerWnd.gameObject.SetActive(true);
                    heroStarWnd.gameObject.SetActive(false);
                    heroGradeWnd.gameObject.SetActive(false);
                    artifactStarWnd.gameObject.SetActive(false);
                    heroAwakeWnd.gameObject.SetActive(false);

                    #endregion 样式处理

                    // Init must precede Show in each branch: Show writes to fields that only the
                    // Init call fills.
                    InitPlayerObj();
                    ShowPlayerObj(data);
                }
                break;

            case TypeWnd.Equip:
                if (equipWnd != null)
                {
                    name.text = Game.GetLanguageByKey("Fate00007");

                    playerWnd.gameObject.SetActive(false);
                    equipWnd.gameObject.SetActive(true);
                    heroStarWnd.gameObject.SetActive(false);
                    heroGradeWnd.gameObject.SetActive(false);
                    artifactStarWnd.gameObject.SetActive(false);
                    heroAwakeWnd.gameObject.SetActive(false);

                    valueBg.SetDimensions(741, 280);

                    InitEequipObj();
                    ShowEquipObj(data);
                }
                break;

            case TypeWnd.HeroStar:
                if (heroStarWnd != null)
                {
                    name.text = Game.GetLanguageByKey("HeroUI000083");

                    playerWnd.gameObject.SetActive(false);
                    equipWnd.gameObject.SetActive(false);
                    heroStarWnd.gameObject.SetActive(true);
                    heroGradeWnd.gameObject.SetActive(false);
                    artifactStarWnd.gameObject.SetActive(false);
                    heroAwakeWnd.gameObject.SetActive(false);

                    InitHeroStarObj();
                    ShowHeroStarObj(data);
                }
                break;

            case TypeWnd.HeroGrade:
                if (heroStarWnd != null)
                {
                    name.text = Game.GetLanguageByKey("HeroUI000076");
                    playerWnd.gameObject.SetActive(false);
                    equipWnd.gameObject.SetActive(false);
                    heroStarWnd.gameObject.SetActive(false);
                    heroGradeWnd.gameObject.SetActive(true);
                    artifactStarWnd.gameObject.SetActive(false);
                    heroAwakeWnd.gameObject.SetActive(false);

                    InitHeroGradeObj();
                    ShowHeroGradeObj(data);
                }
                break;

            case TypeWnd.ArtifactStar:
                if (heroStarWnd != null)
                {
                    name.text = Game.GetLanguageByKey("TaskName12201");
                    playerWnd.gameObject.SetActive(false);
                    equipWnd.gameObject.SetActive(false);
                    heroStarWnd.gameObject.SetActive(false);
                    heroGradeWnd.gameObject.SetActive(false);
                    artifactStarWnd.gameObject.SetActive(true);
                    heroAwakeWnd.gameObject.SetActive(false);

                    InitArtifactStarObj();
                    ShowArtifactStarObj(data);
                }
                break;

            case TypeWnd.Awake:
                if (heroAwakeWnd != null)
                {
                    name.text = Game.GetLanguageByKey("TalentShow040");

                    playerWnd.gameObject.SetActive(false);
                    equipWnd.gameObject.SetActive(false);
                    heroStarWnd.gameObject.SetActive(false);
                    heroGradeWnd.gameObject.SetActive(false);
                    artifactStarWnd.gameObject.SetActive(false);
                    heroAwakeWnd.gameObject.SetActive(true);

                    InitHeroAwakeObj();
                    ShowHeroAwakeObj(data);
                }
                break;
        }
    }

    /// <summary>
    /// Re-resolves the shared widgets by child path on every SelectType call. The click handler is
    /// assigned with '=', so calling this repeatedly replaces the handler instead of stacking
    /// duplicates.
    /// </summary>
    private void InitMainObj()
    {
        name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/Name");
        valueBg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/ValueBG");

        playerWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Player");
        equipWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Equip");
        valueName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "ValueName");

        heroStarWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroStar"); 
        heroGradeWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroGrade");
        artifactStarWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactStar");
        heroAwakeWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroAwake");

        // The effect transform that the Show methods move down as the background grows, so it
        // stays aligned with the bottom edge.
        eff = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/Eff/SG_Eft_UI_Upgrade_01");

        bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/BG");
        UIEventListener.Get(bg.gameObject).onClick = OnCloseUpgradeWnd;
    }

    /// <summary>
    ///	关闭窗口
    /// </summary>
    private void OnCloseUpgradeWnd(GameObject go)
    {
        
        // Closes this window through the UI manager by its registered name before any follow-up
        // logic runs.
        Game.GetUIManager().CloseWnd(UpgradeWnd.NAME, false);

        // After a hero star-up, this hides the shade on the hero scene window if that mediator is
        // registered. It then opens the fetter-activation window at the top layer, passing the
        // stored Value1, which for this type is the hero id.
        if (type == TypeWnd.HeroStar)
        {
            HeroSceneWnd mWnd = Facade.Instance.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
            if (mWnd != null)
            {
                mWnd.mHeroSceneWndComp.shade.gameObject.SetActive(false);

                Game.GetUIManager().OpenWnd(ActivateHeroFetterWnd.NAME, false, false, playerValue, EUILayer.MaxLayer);
            }
        }
        // For a player level-up whose stored value is 1, the guide proxy is prepared. If it then
        // has a forced step pending, the task window is closed and the numeric notification is
        // sent.
        if (type == TypeWnd.Player&&playerValue ==1)
        {
            var guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
            guideProxy.ReadyForGuide();
            if (guideProxy.topForceGuideStep!=null)
            {
                Game.GetUIManager().CloseWnd(TaskWnd.NAME, false);
                Facade.Instance.SendNotification(1310729);
            }
            
        }
    }

    /// <summary>
    /// Binds the player panel's level, action-point and unlock-preview widgets. It does nothing
    /// when the Player child is missing.
    /// </summary>
    private void InitPlayerObj()
    {
        if (playerWnd != null)
        {
            level = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "Level");
            playerValueName = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "ValueName");
            playerLValue = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "ValueName/CValue");
            playerNValue = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "ValueName/NValue");

            openIcon = PublicFunction.GetComponentByLocalPath<UISprite>(playerWnd.gameObject, "Open/Icon");
            openName = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "Open/Name");
            openState = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "Open/State");
            openDesc = PublicFunction.GetComponentByLocalPath<UILabel>(playerWnd.gameObject, "Open/Desc");
        }
    }

    /// <summary>
    /// Looks up the Upgrade table row for the new level and shows its first unlock preview, if a
    /// row exists. It then writes the new level and the old and new action-point values.
    /// </summary>
    private void ShowPlayerObj(PlayerLvUpProxy.UpgradeData data)
    {
        Upgrade upgrade = DBStore.instance.getUpgrade((int) data.playerLv.nLevel);
        if (upgrade != null)
        {
            SetLvUpSpData(upgrade.Title1, upgrade.Icon1, upgrade.Tips1, string.Empty);
        }

        SetPlayerLv((int) data.playerLv.nLevel);
        SetPlayerAP((int) data.playerLv.oAp, (int) data.playerLv.nAp);
    }

    /// <summary>
    /// Fills the unlock preview only when the icon key resolves to an atlas; otherwise it hides the
    /// icon, name, description and state widgets. A tips value of 0 means the feature is open: the
    /// icon is white and a fixed state text is shown. Any other value tints the icon black and
    /// formats the state text with tips.
    /// </summary>
    private void SetLvUpSpData(string title, string icon, int tips, string desc)
    {
        if (Game.GetResourceManager().GetIconAtlasByKey(icon) != null)
        {
            openIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
            openIcon.spriteName = icon;
            openName.text = Game.GetLanguageByKey(title);
            openDesc.text = Game.GetLanguageByKey(desc);

            if (tips == 0)
            {
                openIcon.color = Color.white;
                openState.text = Game.GetLanguageByKey("LVUPUI1000001");
            }
            else
            {
                openIcon.color = Color.black;
                openState.text = Game.GetLanguageByKeyValue("LVUPUI1000002", new object[] {tips});
            }
        }
        else
        {
            openIcon.gameObject.SetActive(false);
            openName.gameObject.SetActive(false);
            openDesc.gameObject.SetActive(false);
            openState.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The "[b]" prefix is the bold markup used by the label text, as in the other value labels
    /// here.
    /// </summary>
    private void SetPlayerLv(int level)
    {
        this.level.text = string.Format("[b]{0}", level);
    }

    /// <summary>
    /// Labels the player row with the localized currency name and shows the old and new action
    /// points side by side.
    /// </summary>
    private void SetPlayerAP(int oap, int nap)
    {
        playerValueName.text = Game.GetLanguageByKey("CoinName3");
        playerLValue.text = string.Format("[b]{0}", oap);
        playerNValue.text = string.Format("[b]{0}", nap);
    }

    /// <summary>
    /// Binds the before (EquipItem_1) and after (EquipItem_2) slots and the row parent of the
    /// equipment panel.
    /// </summary>
    private void InitEequipObj()
    {
        if (equipWnd != null)
        {
            equipIcon1 = PublicFunction.GetComponentByLocalPath<UISprite>(equipWnd.gameObject, "EquipItem_1/IconSpr");
            equipGrade1 = PublicFunction.GetComponentByLocalPath<UILabel>(equipWnd.gameObject, "EquipItem_1/Grade");

            equipIcon2 = PublicFunction.GetComponentByLocalPath<UISprite>(equipWnd.gameObject, "EquipItem_2/IconSpr");
            equipGrade2 = PublicFunction.GetComponentByLocalPath<UILabel>(equipWnd.gameObject, "EquipItem_2/Grade");

            equipGradeSpr1 = PublicFunction.GetComponentByLocalPath<UISprite>(equipWnd.gameObject, "EquipItem_1/GradeSpr");
            equipGradeSpr2 = PublicFunction.GetComponentByLocalPath<UISprite>(equipWnd.gameObject, "EquipItem_2/GradeSpr");

            openGem = PublicFunction.GetComponentByLocalPath<UILabel>(equipWnd.gameObject, "OpenGem");
            equipValuePar = PublicFunction.GetComponentByLocalPath<Transform>(equipWnd.gameObject, "ValuePar");
        }
    }

    /// <summary>
    /// Finds the hero by Value1 and the equipped item at slot position Value2. The "before" item is
    /// the one whose PlateNewID points at the current equipment id, found by EquipOldID. Property
    /// rows compare that item's calculated properties with the current item's.
    /// </summary>
    private void ShowEquipObj(PlayerLvUpProxy.UpgradeData data)
    {
        var heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero hero = heroProxy.GetRecruitHero(data.Value1);

        HeroEquip hequip = hero.HeroEquipList.Find(s => s.Pos == data.Value2);
        ShowEquipIcon(DBStore.instance.getEquip(EquipOldID(hequip.EquipDB.ID)), hequip.EquipDB);
        ShowEquipValue(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().EquipProperty(EquipOldID(hequip.EquipDB.ID))),
            CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().EquipProperty(hequip.EquipDB.ID)));
    }

    /// <summary>
    /// Updates both slots only when both equipment records are non-null. An icon is replaced only
    /// if its atlas resolves. A ShowLevel of 0 leaves the grade text empty instead of "+0".
    /// </summary>
    private void ShowEquipIcon(Equip oequip, Equip cequip)
    {
        if (oequip != null && cequip != null)
        {
            if (Game.GetResourceManager().GetIconAtlasByKey(oequip.Icon) != null)
            {
                equipIcon1.atlas = Game.GetResourceManager().GetIconAtlasByKey(oequip.Icon);
                equipIcon1.spriteName = oequip.Icon;
            }

            if (Game.GetResourceManager().GetIconAtlasByKey(cequip.Icon) != null)
            {
                equipIcon2.atlas = Game.GetResourceManager().GetIconAtlasByKey(cequip.Icon);
                equipIcon2.spriteName = cequip.Icon;
            }

            equipGradeSpr1.color = CommonDefine.HeroEquipColor(oequip.Colour).itemColor;
            equipGradeSpr2.color = CommonDefine.HeroEquipColor(cequip.Colour).itemColor;

            if (oequip.ShowLevel != 0) equipGrade1.text = string.Format("[b]+{0}", oequip.ShowLevel);
            else equipGrade1.text = string.Empty;

            if (cequip.ShowLevel != 0) equipGrade2.text = string.Format("[b]+{0}", cequip.ShowLevel);
            else equipGrade2.text = string.Empty;

            // A star count of 0 dims the icon to grey (150,150,150) and hides the grade sprite.
            // Otherwise the icon keeps its normal colour and the grade sprite is shown.
            if (oequip.Star == 0)
            {
                equipIcon1.color = new Color32(150, 150, 150, 255);
                equipGradeSpr1.gameObject.SetActive(false);
            }
            else
            {
                equipIcon1.color = Color.white;
                equipGradeSpr1.gameObject.SetActive(true);
            }

            if (cequip.Star == 0)
            {
                equipIcon2.color = new Color32(150, 150, 150, 255);
                equipGradeSpr2.gameObject.SetActive(false);
            }
            else
            {
                equipIcon2.color = Color.white;
                equipGradeSpr2.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reverse lookup over the whole equipment table. It returns the key of the first entry, in
    /// dictionary enumeration order, whose PlateNewID equals id, or 0 when none matches. The scan
    /// is linear in the table size on every call.
    /// </summary>
    private int EquipOldID(int id)
    {
        foreach (KeyValuePair<int, Equip> item in DBStore.instance.EquipDic())
        {
            if (item.Value.PlateNewID == id)
                return item.Key;
        }
        return 0;
    }

    //装备属性处理
    private void ShowEquipValue(Dictionary<CommonDefine.HeroProperty, int> ovalue, Dictionary<CommonDefine.HeroProperty, int> nvalue)
    {
        // Row counter. It advances only for rows actually created, so skipped Fight entries leave
        // no gap.
        int index = 0;

        if (nvalue != null)
        {
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> item in nvalue)
            {
                // The Fight entry is never shown as a row. Keys present only in the new dictionary
                // show an old value of 0; keys present only in the old one are not shown.
                if (item.Key != CommonDefine.HeroProperty.Fight)
                {
                    if (ovalue.ContainsKey(item.Key))
                        ShowEquipValueData(item.Key, ovalue[item.Key], nvalue[item.Key], index);
                    else
                        ShowEquipValueData(item.Key, 0, nvalue[item.Key], index);

                    index++;
                }
            }
        }
    }

    /// <summary>
    /// Clones the ValueName template under the equipment row parent and places it 30 units further
    /// down per index. For example, index 2 gives y = -60. The clone is activated explicitly so it
    /// is visible whatever state it copied from the template.
    /// </summary>
    private void ShowEquipValueData(CommonDefine.HeroProperty name, int ovalue, int nvalue, int index)
    {
        GameObject item = Object.Instantiate(valueName.gameObject) as GameObject;
        item.transform.parent = equipValuePar;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(0, -30 * index);

        UILabel cvalue = PublicFunction.GetComponentByLocalPath<UILabel>(item, "CValue");
        UILabel nvalue2 = PublicFunction.GetComponentByLocalPath<UILabel>(item, "NValue");

        // The row caption is the localized name of the property's type entry, looked up by the
        // enum's integer value.
        item.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType((int) name).name);
        cvalue.text = string.Format("[b]{0}", ovalue);
        nvalue2.text = string.Format("[b]{0}", nvalue);

        item.gameObject.SetActive(true);
    }

    /// <summary>
    /// Binds the hero-star icon holder, row parent and seven star sprites, found by the child names
    /// "Star/1" to "Star/7". The list order is the order SetStar shows and positions them.
    /// </summary>
    private void InitHeroStarObj()
    {
        if (equipWnd != null)
        {
            heroStarIcon = PublicFunction.GetComponentByLocalPath<Transform>(heroStarWnd.gameObject, "HeroItem");
            heroStarValuePar = PublicFunction.GetComponentByLocalPath<Transform>(heroStarWnd.gameObject, "ValuePar");

            heroStarS = new List<UISprite>
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/1"),
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/2"),
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/3"),
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/4"),
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/5"),
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/6"),
                PublicFunction.GetComponentByLocalPath<UISprite>(heroStarWnd.gameObject, "Star/7")
            };
        }
    }

    /// <summary>
    /// Compares hero-star properties at the current star and at one star lower, with the hero's
    /// current level used for both. The first dictionary is the "before" column.
    /// </summary>
    private void ShowHeroStarObj(PlayerLvUpProxy.UpgradeData data)
    {
        var heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero hero = heroProxy.GetRecruitHero(data.Value1);
        ShowHeroStarIcon(hero);
        ShowHeroStarValue(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().HeroStarProperty(hero.HeroDB.HeroID, hero.Star - 1, (int) hero.Level)),
            CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().HeroStarProperty(hero.HeroDB.HeroID, hero.Star, (int) hero.Level)));
    }

    /// <summary>
    /// Creates a hero icon under the star panel's holder and sets its level, frame, awake and arms
    /// display. It then recolours and lays out the panel's own star row. SetHeroAwake has to run
    /// here as well, because it changes the sprites of the star row, not of the icon.
    /// </summary>
    private void ShowHeroStarIcon(RecruitHero hero)
    {
        GameObject icon = Game.GetResourceManager().GetIconByKey(null, hero.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);

        icon.transform.parent = heroStarIcon;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int) hero.Level);
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)hero.EvolutionID);
        icon.GetComponent<UIIconManager>().SetHeroAwake(hero.HeroTalentData.AwakeLevel);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int) hero.Uid, hero.GetHeroArms.GetLevel);
        SetHeroAwake(hero.HeroTalentData.AwakeLevel);
        SetStar(this.heroStarS, hero.Star, 30);
    }

    /// <summary>
    /// Shows the first starSum stars and hides the rest, then positions the whole list. Positioning
    /// happens only when 0 &lt; starSum &lt;= Count. The step between stars is half of the scaled
    /// width plus w. For example, width 40, scale 1 and w 30 give a step of 35; starSum 3 gives
    /// centerPos -35, so the three visible stars sit at -35, 0 and 35.
    /// </summary>
    private void SetStar(List<UISprite> starObj, int starSum, int w)
    {
        for (int i = 0; i < starObj.Count; i++)
        {
            if (starSum > i) starObj[i].gameObject.SetActive(true);
            else starObj[i].gameObject.SetActive(false);
        }

        if (starSum > 0 && starSum <= starObj.Count)
        {
            if (starSum % 2 != 0) //奇数
            {
                float centerPos = 0;
                
                // A single star keeps centerPos at 0. (starSum - 1) / 2 is integer division, so
                // for odd counts it is exactly half the number of gaps.
                if(starSum!=1)
                    centerPos = -((starSum - 1) / 2 *((starObj[0].width*starObj[0].transform.localScale.x + w) / 2));

                for (int i = 0; i < starObj.Count; i++)
                    starObj[i].transform.localPosition = new Vector3(centerPos + (starObj[0].width * starObj[0].transform.localScale.x + w) / 2 * i , 0); //中心位置向左偏移
            }
            else
            {
                // Even count, evaluated in floats apart from w / 2. For example, a step of 70
                // before halving and starSum 2 give -35 + 15 = -20, so the stars sit at -20 and
                // 15.
                float centerPos = -(starObj[0].width * starObj[0].transform.localScale.x + w) / 2 * starSum / 2 + w / 2;

                for (int i = 0; i < starObj.Count; i++)
                    starObj[i].transform.localPosition = new Vector3(centerPos + (starObj[0].width * starObj[0].transform.localScale.x + w) / 2 * i, 0); //中心位置向左偏移
            }
        }
    }

    /// <summary>
    /// Maps awake levels 0 to 5 to one star sprite variant each and applies it to every hero-star
    /// sprite. Any other level leaves the current sprite names unchanged.
    /// </summary>
    public void SetHeroAwake(int awakeLv)
    {
        switch (awakeLv)
        {
                case 0:
                    SetStarSprName("SG_UI_ACustomsPass_Star");
                    break;
                case 1:
                    SetStarSprName("SG_UI_ACustomsPass_Star1");
                    break;
                case 2:
                    SetStarSprName("SG_UI_ACustomsPass_Star2");
                    break;
                case 3:
                    SetStarSprName("SG_UI_ACustomsPass_Star3");
                    break;
                case 4:
                    SetStarSprName("SG_UI_ACustomsPass_Star4");
                    break;
                case 5:
                    SetStarSprName("SG_UI_ACustomsPass_Star5");
                    break;
        }
    }

    /// <summary>
    /// Applies to the hero-star list only, not the artifact stars.
    /// </summary>
    private void SetStarSprName(string spr)
    {
        for (int i = 0; i < heroStarS.Count; i++)
        {
            heroStarS[i].spriteName = spr;
        }
    }

    //武将升星属性处理
    private void ShowHeroStarValue(Dictionary<CommonDefine.HeroProperty, int> ovalue, Dictionary<CommonDefine.HeroProperty, int> nvalue)
    {
        int index = 0;

        if (nvalue != null)
        {
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> item in nvalue)
            {
                if (item.Key != CommonDefine.HeroProperty.Fight&&HeroStarShowProperty.Contains(item.Key))
                {
                    if (ovalue.ContainsKey(item.Key))
                        ShowHeroStarValueData(item.Key, ovalue[item.Key], nvalue[item.Key], index);
                    else
                        ShowHeroStarValueData(item.Key, 0, nvalue[item.Key], index);

                    index++;
                }
            }
        }

        valueBg.SetDimensions(741, index * 48 + 120);
        eff.transform.localPosition = new Vector3(0, -(index * 48 + 120 - 200));
    }

    /// <summary>
    /// Same row cloning as the other panels. The values go through ShowPropertyGrowLabel, so growth
    /// properties are shown in that method's format rather than as raw integers.
    /// </summary>
    private void ShowHeroStarValueData(CommonDefine.HeroProperty name, int ovalue, int nvalue, int index)
    {
        GameObject item = Object.Instantiate(valueName.gameObject) as GameObject;
        item.transform.parent = heroStarValuePar;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(0, -30 * index);

        UILabel cvalue = PublicFunction.GetComponentByLocalPath<UILabel>(item, "CValue");
        UILabel nvalue2 = PublicFunction.GetComponentByLocalPath<UILabel>(item, "NValue");

        item.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);
        cvalue.text = string.Format("[b]{0}", CommonDefine.ShowPropertyGrowLabel(name, ovalue));
        nvalue2.text = string.Format("[b]{0}", CommonDefine.ShowPropertyGrowLabel(name, nvalue));

        item.gameObject.SetActive(true);
    }

    /// <summary>
    /// Binds the artifact panel's icon holder, row parent and seven star sprites, in the same
    /// layout as the hero-star panel.
    /// </summary>
    private void InitArtifactStarObj()
    {
        if (artifactStarWnd != null)
        {
            artifactStarIcon = PublicFunction.GetComponentByLocalPath<Transform>(artifactStarWnd.gameObject, "HeroItem");
            artifactStarValuePar = PublicFunction.GetComponentByLocalPath<Transform>(artifactStarWnd.gameObject, "ValuePar");

            this.artifactStarS = new List<UISprite>
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/1"),
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/2"),
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/3"),
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/4"),
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/5"),
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/6"),
                PublicFunction.GetComponentByLocalPath<UISprite>(artifactStarWnd.gameObject, "Star/7")
            };
        }
    }

    /// <summary>
    /// Looks the artifact up by Value1, first in the bag dictionary and then in the hero-equipped
    /// dictionary. If both hold the key, the equipped entry wins. If neither does, a default
    /// EquipBase is used.
    /// </summary>
    private void ShowArtifactStarObj(PlayerLvUpProxy.UpgradeData data)
    {
        ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        ArtifactProxy.EquipBase artifact = new ArtifactProxy.EquipBase();

        if (artifactProxy.BagArtufactDic.ContainsKey(data.Value1))
        {
            artifact = artifactProxy.BagArtufactDic[data.Value1];
        }
        if (artifactProxy.HeroArtifactDic.ContainsKey(data.Value1))
        {
            artifact = artifactProxy.HeroArtifactDic[data.Value1];
        }

        ShowEquipStarIcon(artifact);
        // The "before" column uses the star row one below the current star for the same star type.
        // When that row is not found, no property rows are drawn and the background keeps its
        // previous size.
        ArtifactStar astar = DBStore.instance.getArtifactStarbyTypeAndStar(artifact.Artifact.StarId, artifact.Star.Star - 1);
        if (astar != null)
        {
            ShowEquipStarValue(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactDasisPrpperty(artifact.Artifact, artifact.Strengthen, astar)),
                       CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactDasisPrpperty(artifact.Artifact, artifact.Strengthen, artifact.Star)));
        }
       
    }

    /// <summary>
    /// Draws the item icon and stars only if the item table has the artifact's ItemID. The icon
    /// shows the strengthen level and the item colour frame.
    /// </summary>
    private void ShowEquipStarIcon(ArtifactProxy.EquipBase equip)
    {
        Item item = DBStore.instance.getItem(equip.ItemID);
        if (item != null)
        {
            GameObject icon = Game.GetResourceManager().GetIconByKey(null, equip.ItemID, IconType.ItemIcon, 10, IconSize.Thick);

            icon.transform.parent = artifactStarIcon;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one;
            icon.GetComponent<UIIconManager>().SetNewHeroLv(equip.Strengthen.Level);
            icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite(item.ItemColor);
            SetArtifactStar(this.artifactStarS, equip.Star.Star);
        }
    }

    /// <summary>
    /// With at most seven stars, it shows the first star-count sprites as they are. Above seven,
    /// all seven are shown with the base sprite and the first (star - 7) switch to the Star5
    /// variant. For example, star 9 gives result 2, so sprites 0 and 1 use Star5. A star count
    /// equal to Count gives result 0 and takes the plain branch.
    /// </summary>
    private void SetArtifactStar(List<UISprite> starObj, int star)
    {
        int result = 0;

        if (star > starObj.Count)
        {
            result = star - starObj.Count;
        }

        if (result != 0)
        {
            for (int i = 0; i < starObj.Count; i++)
            {
                starObj[i].spriteName = "SG_UI_ACustomsPass_Star";
                starObj[i].gameObject.SetActive(true);
                if (i < result)
                {
                    starObj[i].spriteName = "SG_UI_ACustomsPass_Star5";
                }
            }
        }
        else
        {
            for (int i = 0; i < starObj.Count; i++)
            {
                if (i < star) starObj[i].gameObject.SetActive(true);
                else starObj[i].gameObject.SetActive(false);
            }
        }
   
    }

    //器魂升星属性处理
    private void ShowEquipStarValue(Dictionary<CommonDefine.HeroProperty, int> ovalue, Dictionary<CommonDefine.HeroProperty, int> nvalue)
    {
        int index = 0;

        if (nvalue != null)
        {
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> item in nvalue)
            {
                if (item.Key != CommonDefine.HeroProperty.Fight)
                {
                    if (ovalue.ContainsKey(item.Key))
                        ShowEquipStarValueData(item.Key, ovalue[item.Key], nvalue[item.Key], index);
                    else
                        ShowEquipStarValueData(item.Key, 0, nvalue[item.Key], index);

                    index++;
                }
            }
        }

        valueBg.SetDimensions(741, index * 30 + 184);
        eff.transform.localPosition = new Vector3(0, -(index * 30 + 184 - 200));
    }

    /// <summary>
    /// Same row cloning as the equipment panel, but the rows go under the artifact row parent.
    /// </summary>
    private void ShowEquipStarValueData(CommonDefine.HeroProperty name, int ovalue, int nvalue, int index)
    {
        GameObject item = Object.Instantiate(valueName.gameObject) as GameObject;
        item.transform.parent = this.artifactStarValuePar;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(0, -30 * index);

        UILabel cvalue = PublicFunction.GetComponentByLocalPath<UILabel>(item, "CValue");
        UILabel nvalue2 = PublicFunction.GetComponentByLocalPath<UILabel>(item, "NValue");

        item.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);
        cvalue.text = string.Format("[b]{0}", ovalue);
        nvalue2.text = string.Format("[b]{0}", nvalue);

        item.gameObject.SetActive(true);
    }

    /// <summary>
    /// Binds the icon holder, row parent and hero name label of the grade panel.
    /// </summary>
    private void InitHeroGradeObj()
    {
        if (heroGradeWnd != null)
        {
            heroGradeIcon = PublicFunction.GetComponentByLocalPath<Transform>(heroGradeWnd.gameObject, "HeroItem");
            heroGradeValuePar = PublicFunction.GetComponentByLocalPath<Transform>(heroGradeWnd.gameObject, "ValuePar");
            heroGradeName = PublicFunction.GetComponentByLocalPath<UILabel>(heroGradeWnd.gameObject, "HeroName");
        }
    }

    /// <summary>
    /// For a grade-up, Value2 carries the previous evolution id and the hero's current EvolutionID
    /// gives the new one. The two calculated property sets become the before and after columns.
    /// </summary>
    private void ShowHeroGradeObj(PlayerLvUpProxy.UpgradeData data)
    {
        var heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero hero = heroProxy.GetRecruitHero(data.Value1);
        ShowHeroGradeIcon(hero);
        ShowHeroGradeValue(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().HeroEvolutionProperty((int) data.Value2)),
                       CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().HeroEvolutionProperty((int) hero.EvolutionID)));
    }

    /// <summary>
    /// Builds the hero icon like the star panel but also sets stars on the icon itself. It then
    /// colours the hero name with the colour of the current grade from the evolution-colour table.
    /// </summary>
    private void ShowHeroGradeIcon(RecruitHero hero)
    {
        GameObject icon = Game.GetResourceManager().GetIconByKey(null, hero.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);

        icon.transform.parent = heroGradeIcon;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int) hero.Level);
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)hero.EvolutionID);
        icon.GetComponent<UIIconManager>().SetHeroAwake(hero.HeroTalentData.AwakeLevel);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int) hero.Uid, hero.GetHeroArms.GetLevel);
        HeroEvolutionColor color = DBStore.instance.getHeroEvolutionColor(hero.Grade);

        icon.GetComponent<UIIconManager>().SetStar(hero.Star, false);

        // When the grade has an Addition suffix, the name is shown as "name+Addition"; otherwise
        // only the coloured name is shown.
        if (!string.IsNullOrEmpty(color.Addition)) heroGradeName.text = CommonDefine.NameColor(color.Color, string.Format("[b]{0}+{1}", Game.GetLanguageByKey(hero.NAMEID), color.Addition));
        else heroGradeName.text = string.Format("[b]{0}", CommonDefine.NameColor(color.Color, Game.GetLanguageByKey(hero.NAMEID)));
    }

    //武将突破属性处理
    private void ShowHeroGradeValue(Dictionary<CommonDefine.HeroProperty, int> ovalue, Dictionary<CommonDefine.HeroProperty, int> nvalue)
    {
        int index = 0;

        if (nvalue != null)
        {
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> item in nvalue)
            {
                if (item.Key != CommonDefine.HeroProperty.Fight)
                {
                    if (ovalue.ContainsKey(item.Key))
                        ShowHeroGradeValueData(item.Key, ovalue[item.Key], nvalue[item.Key], index);
                    else
                        ShowHeroGradeValueData(item.Key, 0, nvalue[item.Key], index);

                    index++;
                }
            }
        }

        valueBg.SetDimensions(741, index * 48 + 120);
        eff.transform.localPosition = new Vector3(0, -(index * 48 + 120 - 200));
    }

    private void ShowHeroGradeValueData(CommonDefine.HeroProperty name, int ovalue, int nvalue, int index)
    {
        GameObject item = Object.Instantiate(valueName.gameObject) as GameObject;
        item.transform.parent = heroGradeValuePar;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(0, -30 * index);

        UILabel cvalue = PublicFunction.GetComponentByLocalPath<UILabel>(item, "CValue");
        UILabel nvalue2 = PublicFunction.GetComponentByLocalPath<UILabel>(item, "NValue");

        item.GetComponent<UILabel>().text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);
        cvalue.text = string.Format("[b]{0}", ovalue);
        nvalue2.text = string.Format("[b]{0}", nvalue);

        item.gameObject.SetActive(true);
    }

    /// <summary>
    /// Binds the awakening panel's skill icon, skill name, description and the two icon holders
    /// (LIcon for before, NIcon for after).
    /// </summary>
    private void InitHeroAwakeObj()
    {
        if (heroAwakeWnd != null)
        {
            heroAwakeIcon = PublicFunction.GetComponentByLocalPath<UISprite>(heroAwakeWnd.gameObject, "HeroAwakeIcon");
            heroAwakeSkillName = PublicFunction.GetComponentByLocalPath<UILabel>(heroAwakeWnd.gameObject, "HeroAwakeSkillName");
            heroAwakeSkillDes = PublicFunction.GetComponentByLocalPath<UILabel>(heroAwakeWnd.gameObject, "HeroAwakeSkillDes");
            heroAwakeLIcon= PublicFunction.GetComponentByLocalPath<Transform>(heroAwakeWnd.gameObject, "LIcon");
            heroAwakeNIcon = PublicFunction.GetComponentByLocalPath<Transform>(heroAwakeWnd.gameObject, "NIcon");
        }
    }

    /// <summary>
    /// Fills the awakening panel from the hero's current awake record. The skill icon, name and
    /// description come from that record, and the hero icons show the before and after awake
    /// levels.
    /// </summary>
    private void ShowHeroAwakeObj(PlayerLvUpProxy.UpgradeData data)
    {
        var heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero hero = heroProxy.GetRecruitHero(data.Value1);
        ShowHeroAwakeIcon(hero.HeroTalentData.AwakeDB);
        ShowHeroAwakeSkillName(hero.HeroTalentData.AwakeDB);
        ShowHeroAwakeSkillDes(hero.HeroTalentData.AwakeDB);
        ShowHeroAwakeHeroIcon(hero);
    }

    /// <summary>
    /// Creates two copies of the same hero icon that differ only in awake level. The left one shows
    /// AwakeLevel - 1 and the right one the current AwakeLevel.
    /// </summary>
    private void ShowHeroAwakeHeroIcon(RecruitHero hero)
    {
        GameObject oIcon = Game.GetResourceManager().GetIconByKey(null, hero.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        GameObject nIcon = Game.GetResourceManager().GetIconByKey(null, hero.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        oIcon.transform.parent = heroAwakeLIcon.transform;
        nIcon.transform.parent = heroAwakeNIcon.transform;
        oIcon.transform.localPosition = Vector3.zero;
        oIcon.transform.localScale = Vector3.one;
        nIcon.transform.localPosition = Vector3.zero;
        nIcon.transform.localScale = Vector3.one;

        oIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)hero.Level);
        oIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)hero.EvolutionID);
        oIcon.GetComponent<UIIconManager>().SetHeroAwake(hero.HeroTalentData.AwakeLevel - 1);
        oIcon.GetComponent<UIIconManager>().SetArmsIcon((int)hero.Uid, hero.GetHeroArms.GetLevel);
        oIcon.GetComponent<UIIconManager>().SetStar(hero.Star, false);

        nIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)hero.Level);
        nIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)hero.EvolutionID);
        nIcon.GetComponent<UIIconManager>().SetHeroAwake(hero.HeroTalentData.AwakeLevel);
        nIcon.GetComponent<UIIconManager>().SetArmsIcon((int)hero.Uid, hero.GetHeroArms.GetLevel);
        nIcon.GetComponent<UIIconManager>().SetStar(hero.Star, false);
    }

    /// <summary>
    /// Only when the awake icon's atlas resolves, the sprite is set, sized to its native pixels,
    /// and then scaled to 0.65.
    /// </summary>
    private void ShowHeroAwakeIcon(Awake awake)
    {
        if (Game.GetResourceManager().GetIconAtlasByKey(awake.AwakeIcon) != null)
        {
            heroAwakeIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(awake.AwakeIcon);
            heroAwakeIcon.spriteName = awake.AwakeIcon;
            heroAwakeIcon.MakePixelPerfect();
            heroAwakeIcon.transform.localScale = Vector3.one*0.65f;
        }
    }

    /// <summary>
    /// The name line joins the gift's skill name, the level-specific name and a fixed suffix key.
    /// It is left unchanged when the gift table has no entry for the skill type.
    /// </summary>
    private void ShowHeroAwakeSkillName(Awake awake)
    {
        HeroGift gift = DBStore.instance.getHeroGift(awake.SkillType);

        if (gift != null)
        {
            heroAwakeSkillName.text = string.Format("[b]{0}{1} {2}", Game.GetLanguageByKey(gift.SkillName),
                Game.GetLanguageByKey(awake.SkillNameLv), Game.GetLanguageByKey("TalentShow039"));
        }
    }

    private void ShowHeroAwakeSkillDes(Awake awake)
    {
       // The effect values are passed as format arguments to the localized description text.
       object[] ostr = awake.Effect.ToArray();
        heroAwakeSkillDes.text = string.Format("[b][fff6ac]{0}", Game.GetLanguageByKey(awake.SkillDes,ostr));

        // The background height follows the rendered description height plus 300. For example, a
        // printed height of 60 gives 360 and moves the effect to y = -160. It must run after the
        // text is set so printedSize reflects the new content.
        valueBg.SetDimensions(741, (int)heroAwakeSkillDes.printedSize.y + 300);
        eff.transform.localPosition = new Vector3(0, -((int)heroAwakeSkillDes.printedSize.y + 300 - 200));
    }
}
