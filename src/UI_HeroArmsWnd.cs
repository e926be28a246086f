/*
 * Drives a hero's weapon window: it finds its child widgets by path, wires click handlers, and
 * fills a scrolling list with the current weapon level and its properties. When the data store has
 * a next level, the list also shows that level's weapon, its properties, the skills it adds and
 * the materials it costs. Callers set the hero id through InitHeroArms or InitDHeroArms, which
 * bind widgets before drawing, while RefreshHeroArms redraws using the id and widgets already
 * stored. Rows are stacked downward from a starting y, and each row returns its height so the next
 * row is placed below it. The skill panel shows the given skill and may send a request to switch
 * to a higher unlocked skill of the same type. Clicks play a sound and then close the window, open
 * skill selection, or send a level-up request.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using System;

/// <summary>
/// Every widget field is filled by InitObj from a fixed child path; heroid is the only state
/// callers supply, and the click handlers and proxy lookups read it.
/// </summary>
public class UI_HeroArmsWnd : MonoBehaviour {
    private UILabel name;
    private UIScrollView propertyScroll;
    private Transform propertyItem;
    private UISprite armsUpdateBtn;
    private UISprite armsSkillSpr;
    private UILabel armsSkillName;
    private Transform consumePar;
    private Transform skillSelBtn;
    private UILabel skillDes;
    /// <summary>
    /// Set only by the two Init methods; RefreshHeroArms and every click handler reuse whatever
    /// value was stored last, or the default 0 if no Init has run.
    /// </summary>
    private int heroid;
    private UISprite closeBtn;
    private UILabel max;
    // Use this for initialization
    void Start() {
        // Init methods call InitObj again, so the lookups repeat; AddEvent assigns onClick with
        // '=', which replaces earlier handlers instead of stacking them.
        InitObj();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// InitObj has to run first because ShowPropertyWnd and the skill panel use the widget fields
    /// it fills; SkillSelSpr then shows or hides the marker on the select button.
    /// </summary>
    public void InitHeroArms(int heroid, Arms arms, ArmsProp prop, int skillID) {
        this.heroid = heroid;
        InitObj();

        ShowPropertyWnd(arms, prop);
        InitHeroArmsSkill(skillID, prop);
        SkillSelSpr();
    }

    /// <summary>
    /// Passing true to ShowPropertyWnd greys the level-up button without asking the hero proxy;
    /// unlike InitHeroArms, this path does not call SkillSelSpr.
    /// </summary>
    public void InitDHeroArms(int heroid, Arms arms, ArmsProp prop, int skillID)
    {
        this.heroid = heroid;
        InitObj();

        ShowPropertyWnd(arms, prop,true);
        InitHeroArmsSkill(skillID, prop);
        ShowBtnColor(armsUpdateBtn, false);
    }

    /// <summary>
    /// Weapon types 1, 2 and 3 map to localized text keys; any other type, or a null weapon, yields
    /// an empty string.
    /// </summary>
    string ArmsType(Arms arms) {
        if (arms != null) {
            switch (arms.Type) {
                case 1:
                    return Game.GetLanguageByKey("Arms0002");
                case 2:
                    return Game.GetLanguageByKey("Arms0003");
                case 3:
                    return Game.GetLanguageByKey("Arms0004");
            }
        }
        return string.Empty;
    }
    void ShowName(Arms arms,int heroid) {
        Hero hero = (DBStore.instance as DBStore).getHero(heroid);
        if (hero != null && arms != null) { }
    }
    /// <summary>
    /// 刷新武器界面
    /// </summary>
    /// <param name="arms">Arms.</param>
    /// <param name="prop">Property.</param>
    /// <param name="skillID">Skill ID.</param>
    public void RefreshHeroArms( Arms arms, ArmsProp prop, int skillID) {
        ShowPropertyWnd(arms, prop);
        InitHeroArmsSkill(skillID, prop);
        SkillSelSpr();
    }
    /// <summary>
    /// 加载事件
    /// </summary>
    void AddEvent() {
        UIEventListener.Get (closeBtn.gameObject).onClick = MSGCloseWnd;
        UIEventListener.Get (skillSelBtn.gameObject).onClick = MSGSkillSel;
        UIEventListener.Get (armsUpdateBtn.gameObject).onClick = MSGArmsLevelUpdata;
    }

    void MSGSkillSel(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Writes "0" under a key made by concatenating the user id, a fixed number and the hero
        // id, so each user and hero pair gets its own entry, before the selection window opens.
        PlayerPrefs.SetString(((pp.playerBaseInfo.userID).ToString() + (45349).ToString() + heroid.ToString()), "0");
        // Passes the stored heroid to the selection window and opens it on the top UI layer.
        Game.GetUIManager().OpenWnd(HeroArmsSkillSelWnd.NAME, false, false, heroid, EUILayer.MaxLayer);
    }

    void InitObj() {
        // Each path is relative to this GameObject, so renaming or moving a child in the prefab
        // breaks the matching lookup.
        name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/Name");
        propertyScroll = PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject, "MainHeroArmsWnd/ArmsUpLevelWnd/ScrollWnd/PropertyScroll");
        propertyItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainHeroArmsWnd/ArmsUpLevelWnd/Item");
        armsUpdateBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainHeroArmsWnd/ArmsUpLevelWnd/LevelUpBtn");
        armsSkillSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainHeroArmsWnd/ArmsSkillWnd/Skill/Sprite");
        armsSkillName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainHeroArmsWnd/ArmsSkillWnd/Name");
        skillSelBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainHeroArmsWnd/ArmsSkillWnd/SkillSelBtn");
        skillDes = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainHeroArmsWnd/ArmsSkillWnd/SkillDes");
        closeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainHeroArmsWnd/BG/Close");
        consumePar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainHeroArmsWnd/ArmsUpLevelWnd/ConsumePar");
        max =PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainHeroArmsWnd/ArmsUpLevelWnd/MaxLevel");
        // AddEvent has to follow the lookups because it reads closeBtn, skillSelBtn and
        // armsUpdateBtn.
        AddEvent();
    }

    public void SkillSelSpr() {
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainHeroArmsWnd/ArmsSkillWnd/SkillSelBtn/Sprite");
        HeroProxy ht = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // The marker is active only while the recruited hero's weapon reports its skill as
        // activated; the id is widened to UInt64 for the proxy lookup.
        spr.gameObject.SetActive(ht.GetRecruitHero((UInt64)heroid).GetHeroArms.GetIsArmsSkillActivate());
    }
    /// <summary>
    /// 武器升级
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGArmsLevelUpdata(GameObject go) {
        Game.GetAudioManager().PlayUIAudio( 700021, 0);
        HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Only sends the request; nothing on screen is redrawn here.
        hp.SendReqHeroArmsLevelUp((UInt32)heroid);
    }
    /// <summary>
    /// 关闭事件
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGCloseWnd(GameObject go) {
        Game.GetAudioManager().PlayUIAudio( 700007, 0);
        // Hides the window instead of destroying it, so the fields and handlers stay in place for
        // the next Init or Refresh.
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示属性处
    /// </summary>
    /// <param name="arms">Arms.</param>
    /// <param name="prop">Property.</param>
    void ShowPropertyWnd(Arms arms, ArmsProp prop,bool DBL =false) {
        // Unity defers Destroy to the end of the frame, so childCount stays the same during the
        // loop and every old row is marked for removal, even though the new rows are added in this
        // same call.
        if (propertyScroll.transform.childCount > 0) {
            for (int i = 0; i < propertyScroll.transform.childCount; i++) {
                Destroy(propertyScroll.transform.GetChild(i).gameObject);
            }
        }
        if (arms != null && prop != null) {
            // Rows start at y = 110, and each call subtracts the row's returned height. Example: a
            // current-skill row with a 40-high label returns 45, so the next row sits at 65; a
            // 20-high property row then returns 23, moving the next row to 42.
            float propertyGrap = 110.0f;
            propertyGrap -= ShowPropertyItem(arms, prop, null, propertyGrap, PropertyItemEnum.currSkill);
            if (prop.Prop.Count > 0) {
                for (int i = 0; i < prop.Prop.Count; i++) {
                    propertyGrap -= ShowPropertyItem(null, prop, prop.Prop[i], propertyGrap, PropertyItemEnum.property);
                }
            }
            // The weapon's next level is looked up by type and level + 1, and the properties' next
            // level by PropID and level + 1. Both must exist to show the upgrade section;
            // otherwise the cost area and the button are hidden and the max label is shown.
            Arms nextArms = (DBStore.instance as DBStore).getArmsbyTypeAndLevel(arms.Type, arms.Level + 1);
            ArmsProp nextProp = (DBStore.instance as DBStore).getArmsPropbyPropIDAndLevel(prop.PropID, prop.Level + 1);
            if (nextArms != null && nextProp != null) {
                ShowConsume(nextArms);
                // Adds a 10-unit gap before the next-level header, and the same gap again before
                // the added-skill row.
                propertyGrap -= 10.0f;
                propertyGrap -= ShowPropertyItem(null, prop, null, propertyGrap, PropertyItemEnum.next);
                propertyGrap -= ShowPropertyItem(nextArms, prop, null, propertyGrap, PropertyItemEnum.nextSkill);
                if (nextProp.Prop.Count > 0) {
                    for (int i = 0; i < nextProp.Prop.Count; i++) {
                        // Next-level property rows draw nextProp's entries; the current prop is
                        // passed along, but property rows only read the IDCount.
                        propertyGrap -= ShowPropertyItem(null, prop, nextProp.Prop[i], propertyGrap, PropertyItemEnum.property);
                    }
                }
                propertyGrap -= 10.0f;
                // Receives the current prop; ShowArmsAddSkill looks up the next level itself and
                // lists only the skills that level adds.
                propertyGrap -= ShowPropertyItem(arms, prop, null, propertyGrap, PropertyItemEnum.skill);
                consumePar.gameObject.SetActive(true);
                armsUpdateBtn.gameObject.SetActive(true);
                max.gameObject.SetActive(false);
            }
            else {
                consumePar.gameObject.SetActive(false);
                armsUpdateBtn.gameObject.SetActive(false);
                max.gameObject.SetActive(true);
            }
        }
        // When arms or prop is null, only the old rows are cleared and the cost, button and max
        // visibility keep their previous state, but the button colouring below still runs.
        if (DBL)
        {
            ShowBtnColor(armsUpdateBtn , false);
        }
        else
        {
            //改变按钮颜色
            HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // The button is enabled only when the recruited hero's HeroArmsUpgrade check returns
            // true.
            if (hp.GetRecruitHero((UInt64)heroid).HeroArmsUpgrade())
            {
                ShowBtnColor(armsUpdateBtn, true);
            }
            else
            {
                ShowBtnColor(armsUpdateBtn, false);
            }
        }

    }
    /// <summary>
    /// 消耗值
    /// </summary>
    /// <param name="arms">Arms.</param>
    void ShowConsume(Arms arms) {
        // Existing grid children are reused as icon slots. Slot i is passed as the i-th child, or
        // as null when the grid has fewer children, and whatever GetIconByKey returns is then
        // parented and set up.
        UIGrid consumeGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(consumePar.gameObject, "IconPar");
        UILabel lv = PublicFunction.GetComponentByLocalPath<UILabel>(consumePar.gameObject, "Num");
        List<Transform> itemList = new List<Transform>();
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (consumeGrid.transform.childCount > 0) {
            for (int i = 0; i < consumeGrid.transform.childCount; i++) {
                itemList.Add(consumeGrid.transform.GetChild(i));
            }
        }
        if (arms.CostMaterial.Count > 0) {
            for (int i = 0; i < arms.CostMaterial.Count; i++) {
                GameObject item = null;
                if (i < itemList.Count) {
                    item = itemList[i].gameObject;
                }
                item = Game.GetResourceManager().GetIconByKey(item, arms.CostMaterial[i].id, IconType.ItemIcon, 10, IconSize.Thick);
                item.transform.parent = consumeGrid.transform;
                // The material id is stored as the object's name so MSGGetItem can parse it back
                // when the icon is clicked.
                item.name = arms.CostMaterial[i].id.ToString();
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one * 0.7f;
                item.gameObject.SetActive(true);
                string armsCost = string.Empty;
                UIEventListener.Get(item.gameObject).onClick = MSGGetItem;
                // The text reads "owned/required", for example 3/5. It takes one colour when
                // playerBagCheckJudge accepts the id and the required count, and another colour
                // otherwise.
                if (ErrorCodeWnd.playerBagCheckJudge(arms.CostMaterial[i].id, arms.CostMaterial[i].count))
                {
                    armsCost = string.Format("[b][17861f]{0}/{1}", bagProxy.GetItemCountByID(arms.CostMaterial[i].id), arms.CostMaterial[i].count);
                }
                else
                {
                    armsCost = string.Format("[b][dc3c00]{0}/{1}", bagProxy.GetItemCountByID(arms.CostMaterial[i].id), arms.CostMaterial[i].count);
                }
                item.GetComponent<UIIconManager>().SetItemNum(armsCost);
            }
        }
        // Leftover slots are hidden rather than destroyed so later calls can reuse them. Example:
        // with 4 children and 2 materials, children 2 and 3 are hidden.
        if (itemList.Count > arms.CostMaterial.Count) {
            for (int i = arms.CostMaterial.Count; i < itemList.Count; i++) {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // Lays the grid out again after items were added, moved or hidden.
        consumeGrid.Reposition();
        HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (hp.GetRecruitHero((UInt64)heroid) != null) {
            // The level text takes one colour when the hero's level is at or above RequiredHeroLv
            // and another below it; if the hero is not found, the label keeps its old text.
            if (hp.GetRecruitHero((UInt64)heroid).Level >= arms.RequiredHeroLv) {
                lv.text = string.Format("[b][6e4628]{0}", Game.GetLanguageByKey("Arms0011", arms.RequiredHeroLv));
            }
            else {
                lv.text = string.Format("[b][dc3c00]{0}", Game.GetLanguageByKey("Arms0011", arms.RequiredHeroLv));

            }
        }
    }
    void MSGGetItem(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // Parses the name that ShowConsume gave the icon, so it depends on that name being a
        // numeric id.
        int itemID = int.Parse(go.name);
        ErrorCodeWnd.ShowItemGetTips(itemID);
    }
    /// <summary>
    /// Chooses which of a cloned row's child sections is visible; currSkill and nextSkill both use
    /// the ArmsLevel section and differ in what they fill in.
    /// </summary>
    enum PropertyItemEnum {
        currSkill,
        nextSkill,
        property,
        next,
        skill,
    }
    /// <summary>
    /// 显示物品Item
    /// </summary>
    /// <returns>The property item.</returns>
    /// <param name="arms">Arms.</param>
    /// <param name="prop">Property.</param>
    float ShowPropertyItem(Arms arms, ArmsProp armsprop, IDCount prop, float width, PropertyItemEnum type) {
        // Each call clones the template row, places it in the scroll with the width argument as
        // its y, and shows one section. It returns that section's printed height plus padding: 5
        // for skill headers, 10 for the next header, 3 for properties and none for the added-skill
        // row. An unmatched type returns 0.
        GameObject rowObj = GameObject.Instantiate(propertyItem.gameObject) as GameObject;
        Transform currateItemSkill = PublicFunction.GetComponentByLocalPath<Transform>(rowObj, "ArmsLevel");
        Transform nextItemSkill = PublicFunction.GetComponentByLocalPath<Transform>(rowObj, "Next");
        Transform propertyItemObj = PublicFunction.GetComponentByLocalPath<Transform>(rowObj, "Property");
        Transform skillItemObj = PublicFunction.GetComponentByLocalPath<Transform>(rowObj, "Skill");
        rowObj.transform.parent = propertyScroll.transform;
        rowObj.transform.localScale = Vector3.one;
        rowObj.transform.localPosition = new Vector3(0, width);
        float height = 0.0f;

        switch (type) {
            case PropertyItemEnum.currSkill:
                currateItemSkill.gameObject.SetActive(true);
                nextItemSkill.gameObject.SetActive(false);
                propertyItemObj.gameObject.SetActive(false);
                skillItemObj.gameObject.SetActive(false);
				 // printedSize.y is the rendered height of the label text, so longer names produce
				 // taller rows.
				 height = ShowPropertyCurrSkill(currateItemSkill.gameObject, arms) + 5.0f;
                break;
            case PropertyItemEnum.next:
                currateItemSkill.gameObject.SetActive(false);
                nextItemSkill.gameObject.SetActive(true);
                propertyItemObj.gameObject.SetActive(false);
                skillItemObj.gameObject.SetActive(false);

               height = ShowPropertyNext(nextItemSkill.gameObject) + 10.0f;
                break;
            case PropertyItemEnum.nextSkill:
                currateItemSkill.gameObject.SetActive(true);
                nextItemSkill.gameObject.SetActive(false);
                propertyItemObj.gameObject.SetActive(false);
                skillItemObj.gameObject.SetActive(false);
				height = ShowPropertyNextSkill(currateItemSkill.gameObject, arms) + 5.0f;
                break;
            case PropertyItemEnum.property:
                currateItemSkill.gameObject.SetActive(false);
                nextItemSkill.gameObject.SetActive(false);
                propertyItemObj.gameObject.SetActive(true);
                skillItemObj.gameObject.SetActive(false);
                height = ShowPropertyValue(propertyItemObj.gameObject, prop) + 3;
                break;
            case PropertyItemEnum.skill:
                currateItemSkill.gameObject.SetActive(false);
                nextItemSkill.gameObject.SetActive(false);
                propertyItemObj.gameObject.SetActive(false);
                skillItemObj.gameObject.SetActive(true);
                height = ShowArmsAddSkill(skillItemObj.gameObject, armsprop);
                break;
            default:
                break;
        }
        return height;
    }

    /// <summary>
    /// Used for the current level: it shows the relation marker and the description label, and the
    /// row height comes from the name label alone.
    /// </summary>
    float  ShowPropertyCurrSkill(GameObject go, Arms arms) {
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Icon");
        UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Level");
        UILabel type = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Type");
        Transform relation =PublicFunction.GetComponentByLocalPath<Transform>(go, "Relation");
        relation.gameObject.SetActive(true);
        icon.spriteName = arms.ArmIcon;
        level.text = Game.GetLanguageByKey(arms.ArmName);
        type.text = Game.GetLanguageByKey(arms.ArmDes);
        return level.printedSize.y;
    }
    float ShowPropertyNextSkill(GameObject go, Arms arms) {
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Icon");
        UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Level");
        UILabel type = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Type");
        Transform relation =PublicFunction.GetComponentByLocalPath<Transform>(go, "Relation");
        // For the next level the relation marker and description label are hidden, so only the
        // icon and name remain.
        relation.gameObject.SetActive(false);
        icon.spriteName = arms.ArmIcon;
        level.text = Game.GetLanguageByKey(arms.ArmName);
        type.gameObject.SetActive(false);
        return level.printedSize.y;
    }

    float ShowPropertyValue(GameObject go, IDCount value) {
        UILabel valueLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Value");
        // Builds the localized name of the property type for the id, followed by "+count"; for
        // example, a count of 120 appends "+120".
        valueLabel.text = string.Format("[b][6e4628]{0}[-] [a05014]+{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(value.id).name), value.count);
        return valueLabel.printedSize.y;
    }

    float ShowPropertyNext(GameObject go) {
        UILabel valueLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Label");
        // The header keeps the text it has in the template; only its height is read.
        return valueLabel.printedSize.y;
    }
    //增加的武器技能
    float ShowArmsAddSkill(GameObject go, ArmsProp armsprop) {
        UILabel valueLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Value");
        ArmsProp nextArmsprop = (DBStore.instance as DBStore).getArmsPropbyPropIDAndLevel(armsprop.PropID, armsprop.Level + 1);
        List<int> nextArmsskillList = new List<int>();
        if (nextArmsprop != null && nextArmsprop.ArmsSkill.Count > 0) {
            if (armsprop.ArmsSkill.Count > 0) {
                for (int i = 0; i < nextArmsprop.ArmsSkill.Count; i++) {
                    if (!armsprop.ArmsSkill.Contains(nextArmsprop.ArmsSkill[i])) {
                        nextArmsskillList.Add(nextArmsprop.ArmsSkill[i]);
                    }
                }
            }
            else {
                nextArmsskillList.AddRange(nextArmsprop.ArmsSkill);
            }
        }

        string skillName = string.Empty;
        if (nextArmsskillList.Count > 0) {
            for (int i = 0; i < nextArmsskillList.Count; i++) {
                ArmsSkill nextAS = (DBStore.instance as DBStore).getArmsSkill(nextArmsskillList[i]);
                if (nextAS != null) {
                    // Names are joined with no separator, ids missing from the store are skipped,
                    // and the joined text is inserted through the key Arms0006.
                    skillName += Game.GetLanguageByKey(nextAS.Name);
                }
            }
            valueLabel.text = Game.GetLanguageByKey("Arms0006", skillName);
        }
        return valueLabel.printedSize.y;
    }
    /// <summary>
    /// 初始化技能
    /// </summary>
    /// <param name="skillID">Skill ID.</param>
    /// <param name="prop">Property.</param>
    void InitHeroArmsSkill(int skillID, ArmsProp prop) {
        // If the skill id is not in the store, the icon, name and description keep their previous
        // content; maxSkill runs in either case.
        ArmsSkill skill = (DBStore.instance as DBStore).getArmsSkill(skillID);
        if (skill != null) {
            ShowSkillIcon(skill);
            ShowSkillName(skill);
            ShowSkillDes(skill);
        }
        maxSkill(skillID, prop);
    }


    void ShowSkillIcon(ArmsSkill skill) {
        // The icon and scale change only when an atlas is found for the icon key.
        if (Game.GetResourceManager().GetIconAtlasByKey(skill.Icon) != null) {
            armsSkillSpr.atlas = Game.GetResourceManager().GetIconAtlasByKey(skill.Icon);
            armsSkillSpr.spriteName = skill.Icon;
            armsSkillSpr.transform.localScale = Vector3.one*0.7f;
        }
    }

    void ShowSkillName(ArmsSkill skill) {
        armsSkillName.text = Game.GetLanguageByKey(skill.Name);
    }

    void ShowSkillDes(ArmsSkill skill) {
        string skillDesStr = string.Empty;
        // The localized description is wrapped in a colour tag and followed by a newline.
        skillDesStr += string.Format("[6e4628]{0} \n", Game.GetLanguageByKey(skill.SkillDes));
        skillDes.text = skillDesStr;
    }
    /// <summary>
    /// 自动切换到已解锁的更高级同类技能
    /// </summary>
    /// <param name="skillID">Skill I.</param>
    /// <param name="prop">Property.</param>
    void maxSkill(int skillID, ArmsProp prop) {
        // The count of entries for this PropID is used as a level number, and the entry at that
        // level is treated as the top level. Example: 5 entries give level 5.
        int maxIntProp = (DBStore.instance as DBStore).getArmsPropDicByPropID(prop.PropID).Count;
        ArmsProp maxProp = (DBStore.instance as DBStore).getArmsPropbyPropIDAndLevel(prop.PropID, maxIntProp);
        ArmsSkill curArmsSkill = (DBStore.instance as DBStore).getArmsSkill(skillID);
        bool atuoIsUnlockSkill = false;
        if (maxProp != null) {
            if (maxProp.ArmsSkill.Count > 0) {
                for (int i = 0; i < maxProp.ArmsSkill.Count; i++) {
                    ArmsSkill armsskill = (DBStore.instance as DBStore).getArmsSkill(maxProp.ArmsSkill[i]);
                    // A skill from the max-level list is chosen when this prop level has unlocked
                    // it, it has the same ArmType as the current skill, and its Level is higher.
                    // Because curArmsSkill is updated as the loop goes, the highest such skill
                    // wins. Nothing is chosen when there is no current skill; the max-level skill
                    // lookup is used without a null check.
                    if (curArmsSkill != null && armsskill.UnlockLevel <= prop.Level && curArmsSkill.ArmType == armsskill.ArmType && curArmsSkill.Level < armsskill.Level) {
                        atuoIsUnlockSkill = true;
                        curArmsSkill = armsskill;
                    }
                }
            }

            // The request goes out only when a higher skill was found; this method redraws
            // nothing, so the panel still shows the skill that was passed in.
            if (atuoIsUnlockSkill) {
                HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                hp.SendReqHeroArmsSkillSel((UInt32)heroid, (UInt32)curArmsSkill.ArmSkillId);
            }
        }
    }

    /// <summary>
    /// Turning off the BoxCollider stops clicks on the greyed button, and the sprite and label
    /// colours are switched to show that state.
    /// </summary>
    void ShowBtnColor(UISprite btn, bool bl) {
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(btn.gameObject,"Label");
        if (bl) {
            btn.GetComponent<BoxCollider>().enabled = true;
            btn.color = Color.white;
            label.color = new Color32(255, 248, 248, 255);
            label.effectColor = new Color32(156, 167, 0, 255);
        }
        else {
            btn.GetComponent<BoxCollider>().enabled = false;
            btn.color = Color.black;
            label.color = new Color32(253, 253, 253, 255);
            label.effectColor = new Color32(103, 103, 103, 255);
        }
    }

}
