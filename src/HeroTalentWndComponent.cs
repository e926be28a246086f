/*
 * Drives a talent window in which the player previews a hero's talent level-up from experience
 * items in the bag and then asks the server for it. Init and Refresh read the hero's TalentData
 * and draw the level, the experience bars, the property rows and the skill. InitTalentExpItem
 * fills serverItemList and a recycling item list. Clicking an item runs ShowNewAllItem, which
 * works out how many of that item still add experience, and ShowItemSlider. Each slider change
 * goes through ShowItemSelect into NewAddShowItemConsume or NewReduceTalentExpItem, which keep
 * itemExp, currExp, addTalent, maxbl and addItemList in step and redraw the preview. InitObj must
 * run before any drawing, and Init must run first because it stores heroID and binds the buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using Assets.Scripts.View.UI.Hero;

/// <summary>
/// The UI references are filled by InitObj. The Add and slider regions hold the preview state that
/// the item selection methods share and overwrite in place.
/// </summary>
public class HeroTalentWndComponent : MonoBehaviour
{

    #region UIGameObject

    private UILabel nameLab;
    private UILabel levelLab;
    private UILabel addLevelLab;
    private UISlider expSlider;
    private UILabel sliderExp;
    private UISprite addExpSpr;
    /// <summary>
    /// Grid whose children are property rows named by their property id as text. InitTalentProperty
    /// and AddProperty find rows by reading that name back as a number.
    /// </summary>
    private UIGrid propertyPar;
    private UILabel consumeNum;
    private UISprite consumePar;
    private UILabel consumeTips;

    //道具数量滑动条
    private UISlider itemSlider;
    /// <summary>
    /// Template row, cloned into propertyPar when no existing row carries a property's id.
    /// </summary>
    private Transform propertyItem;
    private Transform talentSkill;
    private Transform skillDes;
    private UILabel title;
    private UILabel hint;
    /// <summary>
    /// Recycling list of experience items. Each cell's own UILabel text holds its index into
    /// serverItemList, which the click handlers read back.
    /// </summary>
    private PUIWrapContent wrap;
    /// <summary>
    /// Plays the alpha tween on uiEff and schedules CloseUIEff by its string name after 0.5
    /// seconds, so that method must keep its name. Refresh sizes the sprite with AddEffSpr before
    /// calling this.
    /// </summary>
    public void ShowUIEff()
    {
        uiEff.GetComponent<TweenAlpha>().PlayForward();
        Invoke("CloseUIEff", 0.5f);
    }
    /// <summary>
    /// Runs half a second after ShowUIEff and puts the effect back to hidden for the next time it
    /// plays.
    /// </summary>
    void CloseUIEff()
    {
        uiEff.GetComponent<TweenAlpha>().enabled = false;
        // Resetting the tween and the alpha together makes the next PlayForward start again from
        // transparent.
        uiEff.GetComponent<TweenAlpha>().ResetToBeginning();
        uiEff.alpha = 0.0f;
    }
    //Close按钮
    private Transform closeBtn;
    //talent按钮
    private Transform talentBtn;
    //滑动条加减图
    private UISprite subtractBtn;
    private UISprite addBtn;
    /// <summary>
    /// Effect sprite over the experience bar. AddEffSpr sets its width to the current fill.
    /// </summary>
    private UISprite uiEff;
    /// <summary>
    /// Parent of the item slider, the plus and minus buttons and the exp and count labels. It is
    /// hidden each time the item list is rebuilt and shown again when an item with stock is
    /// clicked.
    /// </summary>
    private Transform selectItemPar;
    #endregion

    #region Add
    //加减按钮每次改变的数量
    private float itemChangeCount = 1;
    //获得当前的经验
    private int currExp = 0;
    //加的经验
    private int addExp = 0;
    //智魅加的经验
    private int itemExp = 0;
    //增加的天赋等级
    private int addLevel = 0;
    //显示当前文武星魂的实体类
    private Talent currentTalent;
    //显示加的天赋星魂的实体类
    private Talent addTalent;
    //得到列表中信息的数据列表
    private List<IDCount> addItemList = new List<IDCount>();
    //所有道具列表
    private List<IDCount> serverItemList = new List<IDCount>();
    //武将ID
    private uint heroID;
    #endregion

    #region Obj
    //武将文武星魂数据状态
    private TalentData talentData;
    //人物数据存储
    private RecruitHero hero;
    //是否显示最大状态框
    private bool maxBl = false;
    #endregion

    #region 连续点击
    private double curtime;
    private float difftime;
    private float startDifTime;
    private double starTime;

    private bool isOne;
    #endregion

    //消耗总和
    private int consumeTotal;
    /// <summary>
    /// Skill row last drawn by InitTalentSkill. MSGSkillIcon reads its description, so it always
    /// matches the last skill shown.
    /// </summary>
    private TalentSkill skillDB;
    //有没有大于0的道具
    private bool itemCountNoZero = false;

    #region 滑动条
    private GameObject onpressObj;
    private bool isPress;
    private bool addBl;
    //道具选择Index
    private int currIndex;
    /// <summary>
    /// Highest count the slider can select for currItem: the items already chosen plus how many
    /// more still add experience. The slider value is count / itemMaxCount.
    /// </summary>
    private int itemMaxCount;
    /// <summary>
    /// Count of currItem already in addItemList.
    /// </summary>
    private int itemAlreadyCount;
    /// <summary>
    /// Id of the selected item. 0 means nothing is selected.
    /// </summary>
    private int currItem;
    /// <summary>
    /// Extra items beyond itemAlreadyCount that ShowNewAllItem found still useful.
    /// </summary>
    private int addMaxCount;
    /// <summary>
    /// Bag count of currItem. If itemMaxCount equals it, the bag is the limit; otherwise the talent
    /// level cap is.
    /// </summary>
    private int serverMaxCount;
    /// <summary>
    /// Set when a walk in NewAddExpCanUp reaches the last talent row. Every caller clears it before
    /// starting a walk.
    /// </summary>
    private bool maxbl;
    #endregion
    #region 经验提示
    /// <summary>
    /// NewAddExpCanUp records upMax when the walk runs past the table and gradeMax when a level's
    /// BreakLv is above the hero's Grade.
    /// </summary>
    private enum ErrorType
    {
        none,
        upMax,
        gradeMax
    }
    private ErrorType errtype = ErrorType.none;
    #endregion

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 初始化物体
    /// </summary>
    void InitObj()
    {
        // Each widget is found by its path under this object, so these strings must match the
        // prefab hierarchy. All later drawing assumes these references are set.
        levelLab = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Level");
        addLevelLab = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Level/AddLevel");
        expSlider = PublicFunction.GetComponentByLocalPath<UISlider>(gameObject, "LevelPar/ExpSlide");
        sliderExp = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/ExpSlide/ExpLabel");
        addExpSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "LevelPar/ExpSlide/AddExp");
        propertyPar = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "LevelPar/PropertyPar");
        propertyItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "LevelPar/PropertyItem");
        talentSkill = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "LevelPar/TalentSkill");
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "TalentPar/TalentPar/Scroll View/Grid");
        talentBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TalentPar/TalentBtn");
        closeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/Close");
        consumeNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TalentPar/Consume/ConsumeNum");
        consumePar = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TalentPar/Consume");
        consumeTips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TalentPar/Hint");
        title = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/Title");
        skillDes = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "LevelPar/TalentSkill/HeroSoulSkillWnd");
        hint = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/Hint");
        uiEff = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "LevelPar/ExpSlide/Eff");
        itemSlider = PublicFunction.GetComponentByLocalPath<UISlider>(gameObject, "LevelPar/Select/Slider/Slider");
        subtractBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "LevelPar/Select/Subtract");
        addBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "LevelPar/Select/Add");
        selectItemPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "LevelPar/Select");
    }

    //初始化当前经验
    void InitExp()
    {
        // Only the preview counters are cleared. itemAlreadyCount, itemMaxCount and addTalent are
        // rebuilt later by ShowNewAllItem when an item is clicked.
        currItem = 0;
        currExp = 0;
        addExp = 0;
        itemExp = 0;
        addLevel = 0;
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="isUpgrade">是否升级</param>
    public void Refresh(bool isUpgrade)
    {
        InitExp();
        // The hero is looked up again by the stored heroID, so talentData holds the values after
        // the server's change. This needs Init to have run first.
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        hero = heroProxy.GetRecruitHero(heroID);
        currExp = hero.HeroTalentData.CurrentTalentExp;
        // The earlier selection is dropped, so the item cells show plain bag counts again.
        addItemList.Clear();
        InitObj();
        // Hides the +level label and the green preview bar before the stored state is drawn.
        InitAddLevel(0);
        AddExpSpr(0.0f);
        talentData = hero.HeroTalentData;
        InitLevel(talentData.TalentLevel);
        // currentTalent is the row for the next level, and its TalentExp is used as the cost shown
        // on the bar.
        currentTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel + 1);
        // A null next level means the talent is at the top, so the bar is drawn full against a max
        // of 0.
        if (currentTalent != null)
        {
            TalentExp(talentData.CurrentTalentExp, currentTalent.TalentExp);
            AddEffSpr((float)talentData.CurrentTalentExp / (float)currentTalent.TalentExp);
        }
        else
        {
            TalentExp(talentData.CurrentTalentExp, 0);
            AddEffSpr(1.0f);
        }
        ShowUIEff();
        // isUpgrade makes InitTalentProperty replay the scale tweens on the value labels.
        InitTalentProperty(talentData.TalentDB, isUpgrade);
        InitTalentSkill(CurrentSkill(talentData.TalentSkillList, talentData.TalentLevel));
        InitTalentExpItem();
        InitConsumeNum();
    }
    /// <summary>
    /// 刷新道具
    /// </summary>
    public void RefreshItem()
    {
        // Rebuilding the item list also hides the selection panel. The block below opens it again
        // for the item that is still selected.
        InitTalentExpItem();
        PlayerBagProxy playerBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // After a bag change the selected item stays selected only while some of it is still in
        // the bag.
        if (playerBag.GetItemCountByID(currItem) > 0)
        {
            selectItemPar.gameObject.SetActive(true);
            IDCount item = new IDCount();
            item.id = currItem;
            item.count = playerBag.GetItemCountByID(currItem);
            ShowNewAllItem(item);
            // ShowNewAllItem has just recomputed itemAlreadyCount and itemMaxCount from
            // addItemList, so the slider goes back to the chosen count.
            ShowItemSlider(item.id, itemAlreadyCount, itemMaxCount);
        }
    }

    /// <summary>
    /// The hero id is stored so Refresh can look the hero up again later. Button handlers are
    /// assigned here only.
    /// </summary>
    public void Init(TalentData talentData, int heroID)
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // This value is short-lived: InitExp at the end of Init sets currExp back to 0.
        currExp = talentData.CurrentTalentExp;
        addItemList.Clear();
        this.heroID = (uint)heroID;
        // The same id is kept as uint for requests and widened to ulong for this lookup.
        hero = heroProxy.GetRecruitHero((ulong)heroID);
        InitObj();
        InitAddLevel(0);
        AddExpSpr(0.0f);
        this.talentData = talentData;
        InitLevel(talentData.TalentLevel);
        currentTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel + 1);
        // A cost is shown only when both the current row and the next row exist; otherwise the
        // label reads exp/0.
        if (talentData.TalentDB != null && currentTalent != null)
        {
            TalentExp(talentData.CurrentTalentExp, currentTalent.TalentExp);
        }
        else
        {
            TalentExp(talentData.CurrentTalentExp, 0);
        }
        InitTalentProperty(talentData.TalentDB);
        InitTalentSkill(CurrentSkill(talentData.TalentSkillList, talentData.TalentLevel));
        InitTalentExpItem();
        InitConsumeNum();
        // InitExp runs after drawing, so the preview counters start at zero once the view is up.
        InitExp();
        // Assigning onClick replaces any earlier delegate, so calling Init again does not stack
        // handlers.
        UIEventListener.Get(talentBtn.gameObject).onClick = MSGTalent;
        UIEventListener.Get(closeBtn.gameObject).onClick = MSGClose;
        UIEventListener.Get(addBtn.gameObject).onClick = AddItem;
        UIEventListener.Get(subtractBtn.gameObject).onClick = SubtractItem;
    }

    /// <summary>
    /// 武将文武星魂界面关闭
    /// </summary>
    /// <param name="go"></param>
    void MSGClose(GameObject go)
    {
        // Plays the sound first, then closes the window through the UI manager by its name
        // constant.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(HeroTalentWnd.NAME);
    }
    /// <summary>
    /// 武将文武星魂点击
    /// </summary>
    /// <param name="go"></param>
    void MSGTalent(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // The coin check runs again at click time against consumeTotal. If it fails, no request is
        // sent.
        if (addItemList.Count > 0)
        {
            if (ErrorCodeWnd.PlayerInfoCoin(2, consumeTotal, false))
            {
                Game.GetAudioManager().PlayUIAudio(700007);
                HeroProxy.SendReqTalentLevelUp(heroID, addItemList);
            }
        }
        else
        {
            // With no items chosen, only a text tip is shown.
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow049"));
        }
    }
    /// <summary>
    /// 初始化消耗总和
    /// </summary>
    void InitConsumeNum()
    {
        // Cost is the sum over chosen items of TalentExp × count × Value2 of talent base row 2.
        // Example: two items worth 100 exp each with a Value2 of 5 cost 1000.
        consumeTotal = 0;
        int expitem = DBStore.instance.getTalentBase(2).Value2;
        if (addItemList.Count > 0)
        {
            for (int i = 0; i < addItemList.Count; i++)
            {
                SanGuo.DB.Item dbItem = DBStore.instance.getItem(addItemList[i].id);
                // An item id with no item row adds nothing to the cost.
                if (dbItem != null)
                {
                    int consume = dbItem.TalentExp * addItemList[i].count * expitem;
                    consumeTotal = consumeTotal + consume;
                }
            }
        }
        // The colour only signals whether the cost can be paid, brown if yes and red if not.
        // Whether the request is sent is decided in MSGTalent.
        if (ErrorCodeWnd.PlayerInfoCoin(2, consumeTotal, true))
        {
            consumeNum.color = new Color32(139, 97, 66, 255);
        }
        else
        {
            consumeNum.color = new Color32(223, 25, 6, 255);
        }
        consumeNum.text = string.Format("[b]{0}", consumeTotal);
    }
    /// <summary>
    /// 初始化天赋等级
    /// </summary>
    /// <param name="level"></param>
    void InitLevel(int level)
    {
        // [b] is NGUI's bold tag, and the label reads the localized level word followed by the
        // number.
        levelLab.text = string.Format("[b]{0} {1}", Game.GetLanguageByKey("Upgrade000002"), level);
    }
    /// <summary>
    /// 天赋经验
    /// </summary>
    /// <param name="exp">当前经验</param>
    /// <param name="maxexp">升级所需经验</param>
    void TalentExp(int exp, int maxexp)
    {
        TalentExpSlider(exp, maxexp);
        TalentExpLabel(exp, maxexp);
    }
    /// <summary>
    /// 天赋经验条
    /// </summary>
    /// <param name="exp">当前经验</param>
    /// <param name="maxexp">升级所需经验</param>
    void TalentExpSlider(int exp, int maxexp)
    {
        // A maxexp of 0 makes the float division give NaN or infinity instead of throwing.
        expSlider.value = (float)exp / (float)maxexp;
    }
    /// <summary>
    /// 天赋经验文本
    /// </summary>
    /// <param name="exp">当前经验</param>
    /// <param name="maxExp">升级所需经验</param>
    void TalentExpLabel(int exp, int maxexp)
    {
        // A maxexp of 0 prints exp/0, which is how the top level is shown.
        sliderExp.text = string.Format("[b]{0}/{1}", exp, maxexp);
    }
    /// <summary>
    /// 经验增加后的级数
    /// </summary>
    /// <param name="level"></param>
    void InitAddLevel(int level)
    {
        // A level of 0 hides the label completely.
        if (level == 0)
        {
            addLevelLab.gameObject.SetActive(false);
        }
        else
        {
            addLevelLab.gameObject.SetActive(true);
            // The colour tags split word and number. The number is the target level TalentLevel +
            // level, not the gain. Example: level 5 with a level of 2 shows 7.
            addLevelLab.text = string.Format("[b][865A3D]{0}[-] [9161af]{1}[-]", Game.GetLanguageByKey("Upgrade000002"), talentData.TalentLevel + level);
        }
    }
    /// <summary>
    /// 星魂属性
    /// </summary>
    /// <param name="talent">星魂数据存储</param>
    void InitTalentProperty(Talent talent, bool isUpgrade = false)
    {
        // Rows are reused. Surplus rows are hidden, each property is matched to a child by its
        // numeric name, and a row is cloned from propertyItem only when no child has that id.
        BetterList<Transform> propertyList = propertyPar.GetChildList();
        if (talent != null && propertyList.size > 0 && propertyList.size > talent.TalentProp.Count)
        {
            // Hiding goes by position while the loop below matches by name, so a hidden row whose
            // id appears again is switched back on there.
            for (int i = talent.TalentProp.Count; i < propertyList.size; i++)
            {
                propertyList[i].gameObject.SetActive(false);
            }
        }
        if (talent != null)
        {
            if (talent.TalentProp.Count > 0)
            {
                for (int i = 0; i < talent.TalentProp.Count; i++)
                {
                    UILabel property = null;
                    UILabel propertylab = null;
                    UISprite propertyspr = null;
                    UILabel addpropertylab = null;
                    UISprite bgspr = null;
                    bool addbl = false;
                    if (propertyList.size > 0)
                    {
                        for (int j = 0; j < propertyList.size; j++)
                        {
                            int getid = 0;
                            // A name that is not a number parses as 0 and matches only a property
                            // whose id is 0.
                            int.TryParse(propertyList[j].name, out getid);
                            if (getid == talent.TalentProp[i].id)
                            {
                                addbl = true;
                                property = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[j].gameObject, "PropertyName");
                                propertylab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[j].gameObject, "Value/Value");
                                propertyspr = PublicFunction.GetComponentByLocalPath<UISprite>(propertyList[j].gameObject, "Sprite");
                                addpropertylab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[j].gameObject, "AddValue");
                                bgspr = PublicFunction.GetComponentByLocalPath<UISprite>(propertyList[j].gameObject, "BG");
                                // The add-value label and the arrow sprite belong to previews.
                                // Hiding them here removes what AddProperty showed.
                                addpropertylab.gameObject.SetActive(false);
                                propertyspr.gameObject.SetActive(false);
                                property.text = Game.GetLanguageByKey(CommonDefine.PropertyType(talent.TalentProp[i].id).name);
                                propertylab.text = string.Format("[b]+{0}", talent.TalentProp[i].count);
                                propertyList[j].name = talent.TalentProp[i].id.ToString();
                                propertyList[j].gameObject.SetActive(true);
                            }
                        }
                    }
                    if (!addbl)
                    {
                        // Clones are parented to the grid and named by property id so later calls
                        // find them. Reposition below lays them out.
                        GameObject obj = Instantiate(propertyItem.gameObject) as GameObject;
                        obj.transform.parent = propertyPar.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        property = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "PropertyName");
                        propertylab = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Value/Value");
                        propertyspr = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Sprite");
                        addpropertylab = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "AddValue");
                        bgspr = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "BG");
                        addpropertylab.gameObject.SetActive(false);
                        propertyspr.gameObject.SetActive(false);
                        property.text = Game.GetLanguageByKey(CommonDefine.PropertyType(talent.TalentProp[i].id).name);
                        propertylab.text = string.Format("[b]+{0}", talent.TalentProp[i].count);
                        obj.name = talent.TalentProp[i].id.ToString();
                        obj.gameObject.SetActive(true);
                    }
                    // Odd rows show the background sprite to give alternating stripes.
                    if (i % 2 != 0)
                    {
                        bgspr.gameObject.SetActive(true);
                    }
                    else
                    {
                        bgspr.gameObject.SetActive(false);
                    }
                }
                // The hint is hidden when there are properties. A talent with none shows the
                // TalentShow004 text instead.
                UILabel hint = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Hint");
                hint.gameObject.SetActive(false);
            }
            else
            {
                UILabel hint = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Hint");
                hint.text = Game.GetLanguageByKey("TalentShow004");
                hint.gameObject.SetActive(true);
            }
        }
        // Reposition runs even when talent is null.
        propertyPar.Reposition();
        if (isUpgrade)
        {
            ShowItemEff();
        }
    }
    /// <summary>
    /// 升级界面额外特效
    /// </summary>
    void ShowItemEff()
    {
        // Each row's value label can carry several TweenScale components. Each is reset before
        // PlayForward so that a tween that already finished plays again.
        BetterList<Transform> propertyList = propertyPar.GetChildList();
        if (propertyList.size > 0)
        {
            for (int i = 0; i < propertyList.size; i++)
            {
                UILabel propertylab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[i].gameObject, "Value/Value");
                TweenScale[] TS = propertylab.GetComponents<TweenScale>();
                if (TS.Length > 0)
                {
                    for (int j = 0; j < TS.Length; j++)
                    {
                        TS[j].ResetToBeginning();
                        TS[j].PlayForward();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 星魂开启的技能
    /// </summary>
    /// <param name="talentSkill">星魂技能</param>
    void InitTalentSkill(TalentBasis.TalentSkillData skill)
    {
        // Stores the skill row in skillDB for MSGSkillIcon. The press handler is assigned again on
        // each call, replacing the previous one.
        skillDB = DBStore.instance.getTalentSkill(skill.skillID);

        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(talentSkill.gameObject, "Icon");
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(talentSkill.gameObject, "Name");
        UILabel condition = PublicFunction.GetComponentByLocalPath<UILabel>(talentSkill.gameObject, "Condition");
        UIEventListener.Get(icon.gameObject).onPress = MSGSkillIcon;
        // The icon changes only when its atlas is found; otherwise the previous icon stays.
        if (Game.GetResourceManager().GetIconAtlasByKey(skillDB.TalentIcon) != null)
        {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(skillDB.TalentIcon);
            icon.spriteName = skillDB.TalentIcon;
        }
        // An empty SkillLv key means the name is shown without a level suffix.
        if (skillDB.SkillLv.Length != 0)
        {
            name.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey(skillDB.TalentName), Game.GetLanguageByKey(skillDB.SkillLv));
        }
        else
        {
            name.text = Game.GetLanguageByKey(skillDB.TalentName);
        }
        // The condition text shows the skill's open level, in brown when the skill is open and in
        // red when it is not.
        condition.text = Game.GetLanguageByKey("TalentShow009", skill.skillOpenLevel);
        if (skill.skillOpen)
        {
            condition.color = new Color32(139, 97, 66, 255);
        }
        else
        {
            condition.color = new Color32(223, 25, 6, 255);
        }
    }
    /// <summary>
    /// 星魂技能描述
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bl"></param>
    void MSGSkillIcon(GameObject go, bool bl)
    {
        // NGUI's onPress passes true on press and false on release, so the description shows only
        // while the icon is held. EffectDes values are used as format arguments for the localized
        // description.
        if (bl)
        {
            object[] effect = skillDB.EffectDes.ToArray();
            string des = Game.GetLanguageByKey(skillDB.SkillDes, effect);
            skillDes.GetComponent<HeroFettersSkill>().ShowHeroTalent(des);
            skillDes.gameObject.SetActive(true);
        }
        else
        {
            skillDes.gameObject.SetActive(false);
        }
    }

    #region 道具列表

    /// <summary>
    /// 初始化背包里的经验的道具列表
    /// </summary>
    void InitTalentExpItem()
    {
        // Builds serverItemList from talent base rows 16 to 19, whose Value1 is an item id; 0
        // skips the slot. The counts are read from the bag each time.
        itemCountNoZero = false;
        PlayerBagProxy playerBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        serverItemList.Clear();
        if (DBStore.instance.getTalentBase(16).Value1 != 0)
        {
            IDCount id = new IDCount();
            id.id = DBStore.instance.getTalentBase(16).Value1;
            id.count = playerBag.GetItemCountByID(id.id);
            serverItemList.Add(id);

            if (id.count > 0)
            {
                itemCountNoZero = true;
            }
        }
        if (DBStore.instance.getTalentBase(17).Value1 != 0)
        {
            IDCount id = new IDCount();
            id.id = DBStore.instance.getTalentBase(17).Value1;
            id.count = playerBag.GetItemCountByID(id.id);
            serverItemList.Add(id);
            if (id.count > 0)
            {
                itemCountNoZero = true;
            }
        }
        if (DBStore.instance.getTalentBase(18).Value1 != 0)
        {
            IDCount id = new IDCount();
            id.id = DBStore.instance.getTalentBase(18).Value1;
            id.count = playerBag.GetItemCountByID(id.id);
            serverItemList.Add(id);
            if (id.count > 0)
            {
                itemCountNoZero = true;
            }
        }
        if (DBStore.instance.getTalentBase(19).Value1 != 0)
        {
            IDCount id = new IDCount();
            id.id = DBStore.instance.getTalentBase(19).Value1;
            id.count = playerBag.GetItemCountByID(id.id);
            serverItemList.Add(id);
            if (id.count > 0)
            {
                itemCountNoZero = true;
            }
        }
        // If none of the slots has stock, the cost panel and the level-up button are hidden and
        // the tip is shown instead.
        if (itemCountNoZero)
        {
            consumeTips.gameObject.SetActive(false);
            consumePar.gameObject.SetActive(true);
            talentBtn.gameObject.SetActive(true);
        }
        else
        {
            consumeTips.gameObject.SetActive(true);
            consumePar.gameObject.SetActive(false);
            talentBtn.gameObject.SetActive(false);
        }

        // Rebuilding hides the selection panel. A caller that keeps a selection, such as
        // RefreshItem, opens it again afterwards.
        selectItemPar.gameObject.SetActive(false);
        // Rebuilds the wrap with one cell per slot, and InitTalentItem fills each one.
        PublicFunction.SetPUIWrapContent(wrap, false, serverItemList.Count, 3, null, InitTalentItem);
    }
    /// <summary>
    /// 道具排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    int SortItem(PlayerBagProxy.PackItem a, PlayerBagProxy.PackItem b)
    {
        // Ordering for bag items. Type 12 items come before all others and are ordered only by
        // ascending ItemColor. Other items go by ascending ItemColor, then by descending server
        // count. Example: equal colours with counts 5 and 9 give 9 − 5 = 4 > 0 when a has 5, so
        // the 9 comes first.
        if (a.clientInfo.ItemType == 12 && b.clientInfo.ItemType == 12)
        {
            return a.clientInfo.ItemColor - b.clientInfo.ItemColor;
        }

        if (a.clientInfo.ItemType == 12)
        {
            return -1;
        }

        if (b.clientInfo.ItemType == 12)
        {
            return 1;
        }
        if (a.clientInfo.ItemColor != b.clientInfo.ItemColor)
        {
            return a.clientInfo.ItemColor - b.clientInfo.ItemColor;
        }
        return (int)(b.serverInfo.count - a.serverInfo.count);
    }
    /// <summary>
    /// 显示道具
    /// </summary>
    /// <param name="go"></param>
    void InitTalentItem(GameObject go, int index)
    {
        // The cell's label stores its index, so MSGItem and MSGNoItem can go from the clicked
        // button, through its parent, back to serverItemList.
        go.GetComponent<UILabel>().text = index.ToString();
        IDCount item = serverItemList[index];
        Transform itemObj = PublicFunction.GetComponentByLocalPath<Transform>(go, "Item");
        UISprite reducespr = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Reduce");
        GameObject button = null;
        if (go.transform.childCount > 0)
        {
            // The last child named "Btn" wins, and on the first fill none exists, so a null is
            // passed on.
            for (int j = 0; j < go.transform.childCount; j++)
            {
                if (go.transform.GetChild(j).name == "Btn")
                {
                    button = go.transform.GetChild(j).gameObject;
                }
            }
        }
        // The existing "Btn" child is passed in so the icon can be reused rather than created
        // again on each wrap refresh.
        button = Game.GetResourceManager().GetIconByKey(button, item.id, IconType.ItemIcon, 10, IconSize.Thick);
        button.name = "Btn";
        button.transform.parent = go.transform;
        button.transform.localPosition = Vector3.zero;
        button.transform.localScale = Vector3.one * 0.9f;
        bool bl = false;
        // A chosen item shows chosen/owned and the reduce sprite, for example 3/10. Otherwise only
        // the owned count is shown.
        for (int i = 0; i < addItemList.Count; i++)
        {
            if (addItemList[i].id == item.id && addItemList[i].count > 0)
            {
                bl = true;
                button.GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}/{1}", addItemList[i].count, item.count));
                reducespr.gameObject.SetActive(true);
            }
        }
        // The checked frame marks currItem, but only while at least one slot has stock.
        button.GetComponent<UIIconManager>().ShowCheckedFrame(itemCountNoZero && item.id == currItem);
        if (!bl)
        {
            button.GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", item.count));
            reducespr.gameObject.SetActive(false);
        }
        // The drag component is added once so that dragging over an icon still scrolls the list.
        if (button.GetComponent<UIDragScrollView>() == null)
        {
            button.AddComponent<UIDragScrollView>();
        }
        // Empty items get MSGNoItem, which shows where to obtain the item instead of selecting it.
        if (item.count > 0)
        {
            UIEventListener.Get(button).onClick = MSGItem;
        }
        else
        {
            UIEventListener.Get(button).onClick = MSGNoItem;
        }
    }
    /// <summary>
    /// 点击道具
    /// </summary>
    /// <param name="go"></param>
    void MSGItem(GameObject go)
    {
        // Clicking the item already selected only reopens the panel. A new item first gets its
        // limits from ShowNewAllItem, which also sets currItem, because ShowItemSlider reads
        // currItem, itemAlreadyCount and itemMaxCount.
        selectItemPar.gameObject.SetActive(true);
        Game.GetAudioManager().PlayUIAudio(700039);
        int index = int.Parse(go.transform.parent.GetComponent<UILabel>().text);
        IDCount item = serverItemList[index];
        if (item.id != currItem)
        {
            currIndex = index;
            ShowNewAllItem(item);
            ShowItemSlider(item.id, itemAlreadyCount, itemMaxCount);
            // Refreshing moves the checked frame to the new selection.
            wrap.RefreshList();
        }

    }
    /// <summary>
    /// 点击道具tips
    /// </summary>
    /// <param name="go"></param>
    void MSGNoItem(GameObject go)
    {
        // currItem changes without ShowNewAllItem and the slider panel stays hidden. Only the
        // checked frame and the get-tips window change.
        selectItemPar.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(700039);
        int index = int.Parse(go.transform.parent.GetComponent<UILabel>().text);
        IDCount item = serverItemList[index];
        ErrorCodeWnd.ShowItemGetTips(item.id);
        if (item.id != currItem)
        {
            currIndex = index;
            currItem = item.id;
            wrap.RefreshList();
        }
    }
    /// <summary>
    /// 初始化滑动条
    /// </summary>
    void ShowItemSlider(int itemTid, int count, int maxcount)
    {
        // onChange is cleared before the value is set and added back after, so placing the thumb
        // does not run ShowItemSelect. Example: 3 chosen of a maximum of 7 puts it at about 0.43.
        itemSlider.onChange.Clear();
        itemSlider.value = (float)count / (float)maxcount;
        // The delegate is bound by method name on this component, so ShowItemSelect must keep that
        // name.
        EventDelegate ed = new EventDelegate();
        ed.methodName = "ShowItemSelect";
        ed.target = gameObject.GetComponent<HeroTalentWndComponent>();
        itemSlider.onChange.Add(ed);
        UILabel itemExpLab = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Select/Exp");
        UILabel itemNumLab = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Select/Num");
        // The exp label shows item TalentExp × itemAlreadyCount, and the count label shows
        // chosen/owned.
        SanGuo.DB.Item db = DBStore.instance.getItem(currItem);
        PlayerBagProxy playerBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        itemExpLab.text = string.Format("[b]{0}{1}", db.TalentExp * itemAlreadyCount, Game.GetLanguageByKey("HeroUI001012"));
        itemNumLab.text = string.Format("[b]{0}{1}/{2}", Game.GetLanguageByKey(db.ItemName), itemAlreadyCount, playerBag.GetItemCountByID(currItem));
    }
    /// <summary>
    /// 滑动Slider加号
    /// </summary>
    /// <param name="go"></param>
    void AddItem(GameObject go)
    {
        // Moves the slider by itemChangeCount steps of 1/itemMaxCount. The slider's change handler
        // then applies the count and may show the limit tip; the checks below only pick which tip
        // to show.
        float each = 1.0f / (float)itemMaxCount;
        itemSlider.value = each * (itemAlreadyCount + itemChangeCount);
        // The first tip is for when the bag is the limit. The tips below are for the talent level
        // cap, told apart by maxbl.
        if (itemAlreadyCount + itemChangeCount > itemMaxCount && itemMaxCount == serverMaxCount)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow041"));
        }
        if (itemAlreadyCount + itemChangeCount > itemMaxCount && itemMaxCount != serverMaxCount && !maxbl)
        {
            if (addTalent != null)
            {
                // The tip names addTalent's level and the colour of the evolution row for its
                // BreakLv, plus the Addition text when that is not empty.
                HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(addTalent.BreakLv);
                if (heroColor.Addition.Length != 0)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow042", new object[] { addTalent.TalentLv, Game.GetLanguageByKey(CommonDefine.HeroEquipColor(heroColor.Color).colorName), string.Format("+{0}", heroColor.Addition) }));
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow042", new object[] { addTalent.TalentLv, Game.GetLanguageByKey(CommonDefine.HeroEquipColor(heroColor.Color).colorName), string.Format("") }));
                }
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow019"));
            }
        }
        if (itemAlreadyCount + itemChangeCount > itemMaxCount && itemMaxCount != serverMaxCount && maxbl)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow019"));
        }
    }
    /// <summary>
    /// 滑动Slider减号
    /// </summary>
    /// <param name="go"></param>
    void SubtractItem(GameObject go)
    {
        // Going below zero yields a negative value, and the slider's own range limits it.
        float each = 1.0f / (float)itemMaxCount;
        // Example: a maximum of 7 with 3 chosen sets the value to 2/7, about 0.29.
        itemSlider.value = each * (itemAlreadyCount - itemChangeCount);
    }
    /// <summary>
    /// 当滑动条开始拖时
    /// </summary>
    void ShowItemSelect()
    {
        // Runs on each slider change. It turns the value back into a count and applies the
        // difference from itemAlreadyCount to the preview and to addItemList. Example:
        // itemMaxCount 7 and value 0.43 give round(3.01) = 3.
        bool isTooltip = false;
        float sliderValue = itemSlider.value;
        int selectCount = (int)System.Math.Round((double)(sliderValue * itemMaxCount));
        // This block only chooses a limit tip from the raw slider value and the limit flags,
        // whether or not the count changes.
        if (sliderValue > 1 && itemMaxCount == serverMaxCount)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow041"));
        }
        else
        {
            if (sliderValue > 1 && itemMaxCount != serverMaxCount && !maxbl)
            {
                if (addTalent != null)
                {
                    HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(addTalent.BreakLv);
                    if (heroColor.Addition.Length != 0)
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow042", new object[] { addTalent.TalentLv, Game.GetLanguageByKey(CommonDefine.HeroEquipColor(heroColor.Color).colorName), string.Format("+{0}", heroColor.Addition) }));
                    }
                    else
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow042", new object[] { addTalent.TalentLv, Game.GetLanguageByKey(CommonDefine.HeroEquipColor(heroColor.Color).colorName), string.Format("") }));
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow019"));
                }
            }
            if (sliderValue > itemMaxCount && itemMaxCount != serverMaxCount && maxbl)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow019"));
            }
        }
        //方位零说明这个经验道具还没选择, 加减不改变数量
        if (currItem != 0 && selectCount != itemAlreadyCount && itemMaxCount != 0)
        {
            //大于已选择的数量，显示增加经验
            if (selectCount > itemAlreadyCount)
            {
                // Only the difference is added, because itemExp already holds the earlier
                // selection.
                int count = selectCount - itemAlreadyCount;
                NewAddShowItemConsume(currItem, count);
            }
            //小于已选择的数量，减少经验显示
            else
            {
                // A lower count can drop the preview below a level that was reached, so the cap is
                // worked out again from the selected item after the list is updated.
                isTooltip = true;
                int count = itemAlreadyCount - selectCount;
                NewReduceTalentExpItem(currItem, count);
            }
            bool add = false;
            //增减道具列表的应用
            if (addItemList.Count > 0)
            {
                for (int i = 0; i < addItemList.Count; i++)
                {
                    if (addItemList[i].id == currItem)
                    {
                        add = true;
                        // addItemList holds at most one entry per item id, and its count is the
                        // absolute amount chosen, not a change.
                        addItemList[i].count = selectCount;
                    }
                }
            }
            if (!add)
            {
                IDCount item = new IDCount();
                item.id = currItem;
                item.count = selectCount;
                addItemList.Add(item);
            }
            // ShowNewAllItem also walks addTalent and maxbl again from the new total, so anything
            // that reads them later sees the recomputed values.
            if (isTooltip)
            {
                ShowNewAllItem(serverItemList[currIndex]);
            }
            // Set after ShowNewAllItem, which resets itemAlreadyCount while it runs.
            itemAlreadyCount = selectCount;
            // A zero or NaN slider value, such as when itemMaxCount is 0, rebuilds the wrap list
            // instead of only refreshing it.
            if (!float.IsNaN(sliderValue) && sliderValue != 0.0f)
            {
                wrap.RefreshList();
            }
            else
            {
                PublicFunction.SetPUIWrapContent(wrap, false, serverItemList.Count, 4, null, InitTalentItem);
            }
            // The cost is recomputed from addItemList after every change.
            InitConsumeNum();
            UILabel itemExpLab = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Select/Exp");
            UILabel itemNumLab = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Select/Num");
            SanGuo.DB.Item dBItem = DBStore.instance.getItem(currItem);
            PlayerBagProxy playerBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            itemExpLab.text = string.Format("[b]{0}{1}", dBItem.TalentExp * itemAlreadyCount, Game.GetLanguageByKey("HeroUI001012"));
            itemNumLab.text = string.Format("[b]{0}{1}/{2}", Game.GetLanguageByKey(dBItem.ItemName), itemAlreadyCount, playerBag.GetItemCountByID(currItem));
        }
        else
        {
            // With nothing chosen the slider is forced back to zero, so dragging an item that has
            // no room left shows no movement.
            if (itemAlreadyCount == 0)
            {
                itemSlider.value = 0.0f;
            }
            // Handles tips when the count did not change. With nothing selected the HeroUI001013
            // tip shows; at the cap the level-cap tips show.
            if (!float.IsNaN(sliderValue) && sliderValue != 0.0f)
            {
                if (currItem == 0)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("HeroUI001013"));
                }
                else
                {
                    //已选到可升级的最大数量，并且没有达到拥有数量
                    if (selectCount == itemMaxCount && itemMaxCount != serverMaxCount && !maxbl)
                    {
                        if (addTalent != null)
                        {
                            HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(addTalent.BreakLv);
                            if (heroColor.Addition.Length != 0)
                            {
                                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow042", new object[] { addTalent.TalentLv, Game.GetLanguageByKey(CommonDefine.HeroEquipColor(heroColor.Color).colorName), string.Format("+{0}", heroColor.Addition) }));
                            }
                            else
                            {
                                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow042", new object[] { addTalent.TalentLv, Game.GetLanguageByKey(CommonDefine.HeroEquipColor(heroColor.Color).colorName), string.Format("") }));
                            }
                        }
                        else
                        {
                            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow019"));
                        }
                    }
                    else if (selectCount == serverMaxCount && itemMaxCount != serverMaxCount && maxbl)
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TalentShow019"));
                    }
                }
            }
        }
    }
    /// <summary>
    /// 新的减少经验道具
    /// </summary>
    /// <param name="itemID">道具编号</param>
    /// <param name="count">减少的数量</param>
    void NewReduceTalentExpItem(int itemID, int count)
    {
        // Removes count items' worth of experience from the running total, then works out the
        // preview level again by walking from TalentLevel + 1.
        SanGuo.DB.Item item = DBStore.instance.getItem(itemID);
        itemExp -= item.TalentExp * count;
        currExp = talentData.CurrentTalentExp + itemExp;
        Talent nextTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel + 1);
        // maxbl and addLevel are cleared so that the new walk decides them.
        maxbl = false;
        addLevel = 0;
        bool bl = false;
        // Still at or above the next level's cost after the removal, so the walk runs again to
        // find which level the preview now reaches.
        if (nextTalent.TalentExp <= currExp)
        {
            addTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel + 1);
            bl = true;
            NewAddExpCanUp(ref addTalent, ref currExp);
            // If the leftover cannot pay for the level the walk stopped on, the displayed level is
            // the one below it. When the top was reached (maxbl), the top level itself is shown.
            if (currExp < addTalent.TalentExp)
            {
                // These counters drop by count here too. ShowItemSelect later overwrites
                // itemAlreadyCount with selectCount, and ShowNewAllItem rebuilds itemMaxCount.
                itemAlreadyCount -= count;
                itemMaxCount -= count;
                if (!maxbl)
                {
                    addTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv - 1);
                }
            }
        }
        else
        {
            // Below the next level's cost, the preview falls back to the current level, which
            // leads to the plain view in the else branch below.
            addTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel);
        }
        nextTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv + 1);
        if (DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv + 1) != null && bl && addBl)
        {
            addBl = false;
        }
        // Above the current level, the view shows the +N label, the property gains and the skill
        // at that level. The green bar is the leftover over the next cost, or full at the top.
        if (addTalent.TalentLv > talentData.TalentLevel)
        {
            InitAddLevel(addTalent.TalentLv - talentData.TalentDB.TalentLv);
            AddProperty(addTalent);
            AddTalentSkill(addTalent);
            if (DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv + 1) == null)
            {
                AddExpSpr(1.0f);
            }
            else
            {
                AddExpSpr((float)currExp / (float)nextTalent.TalentExp);
            }
            // The main bar is set to zero so that only the green preview bar shows progress past
            // the level-up.
            TalentExpSlider(0, addTalent.TalentExp);
        }
        else
        {
            // Back at the current level the stored view returns. Example: 300 of 1000 gives a
            // green bar of (int)(325 × 0.3) = 97 pixels.
            InitAddLevel(0);
            InitTalentProperty(talentData.TalentDB);
            AddTalentSkill(talentData.TalentDB);
            AddExpSpr((float)currExp / (float)currentTalent.TalentExp);
            TalentExpSlider(talentData.CurrentTalentExp, currentTalent.TalentExp);
        }
        // The label is the leftover over the next cost, or leftover/0 when the target is the top
        // row.
        if (DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv + 1) == null)
        {
            TalentExpLabel(currExp, 0);
        }
        else
        {
            TalentExpLabel(currExp, nextTalent.TalentExp);
        }
    }
    /// <summary>
    /// 新的增加经验道具
    /// </summary>
    /// <param name="itemID">道具编号</param>
    /// <param name="count">增加的数量</param>
    void NewAddShowItemConsume(int itemID, int count)
    {
        // Adds count items' worth of experience and walks again from TalentLevel + 1 with the new
        // total. Nothing is redrawn when the walk returns false, as for a grade block or a second
        // arrival at the top.
        SanGuo.DB.Item item = DBStore.instance.getItem(itemID);
        itemExp += item.TalentExp * count;
        currExp = talentData.CurrentTalentExp + itemExp;
        // addTalent is reset so that every walk starts from the next level, not from where the
        // last one stopped.
        addTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel + 1);
        maxbl = false;
        if (NewAddExpCanUp(ref addTalent, ref currExp))
        {

            addBl = true;
            // When the top level is reached, addTalent itself is shown. Otherwise addTalent is the
            // level still being filled, so the reached level is one below it.
            Talent tt = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv);
            // currentTalent is the next-level row, so a greater addTalent level means at least
            // that level was paid for. Example: level 3, costs 100 and 200 for levels 4 and 5,
            // total 350: the walk pays both, stops on level 6 with 50 left, and the reached level
            // 5 shows +2.
            if (maxbl || addTalent.TalentLv > currentTalent.TalentLv)
            {
                if (maxbl)
                {
                    InitAddLevel(tt.TalentLv - talentData.TalentDB.TalentLv);
                }
                else
                {
                    tt = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, addTalent.TalentLv - 1);
                    InitAddLevel(tt.TalentLv - talentData.TalentDB.TalentLv);
                }
            }
            else
            {
                InitAddLevel(0);
            }
            // currentTalent is null when the stored level has no next row, so the comparison falls
            // back to TalentLevel.
            if (currentTalent != null)
            {
                if (maxbl || addTalent.TalentLv > currentTalent.TalentLv)
                {
                    AddProperty(tt);
                    AddTalentSkill(tt);
                    if (maxbl)
                    {
                        AddExpSpr(1.0f);
                    }
                    else
                    {
                        // The green bar shows the leftover experience toward the next level; at
                        // the top level it is drawn full.
                        AddExpSpr((float)currExp / (float)addTalent.TalentExp);
                    }
                    TalentExpSlider(0, addTalent.TalentExp);
                }
                else
                {

                    InitTalentProperty(talentData.TalentDB);
                    AddTalentSkill(talentData.TalentDB);
                    AddExpSpr((float)currExp / (float)currentTalent.TalentExp);
                    TalentExpSlider(talentData.CurrentTalentExp, currentTalent.TalentExp);
                }
            }
            else
            {
                if (addTalent.TalentLv > talentData.TalentLevel)
                {
                    AddProperty(tt);
                    AddTalentSkill(tt);
                    AddExpSpr((float)currExp / (float)addTalent.TalentExp);
                    TalentExpSlider(0, addTalent.TalentExp);
                }
                else
                {
                    InitTalentProperty(talentData.TalentDB);
                    AddTalentSkill(talentData.TalentDB);
                    AddExpSpr((float)currExp / (float)currentTalent.TalentExp);
                    TalentExpSlider(talentData.CurrentTalentExp, currentTalent.TalentExp);
                }
            }
            // At the top the label reads leftover/0; otherwise the leftover over the cost of the
            // level being filled.
            if (maxbl)
            {
                TalentExpLabel(currExp, 0);
            }
            else
            {
                TalentExpLabel(currExp, addTalent.TalentExp);
            }
        }
    }

    /// <summary>
    /// 点击道具后得到道具信息
    /// </summary>
    /// <param name="item"></param>
    void ShowNewAllItem(IDCount item)
    {
        // Takes the clicked entry's id and bag count and works out how many of this item can still
        // add experience.
        currItem = item.id;
        serverMaxCount = item.count;
        int count = item.count;
        addMaxCount = 0;
        itemAlreadyCount = 0;
        SanGuo.DB.Item db = DBStore.instance.getItem(item.id);
        addTalent = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talentData.TalentID, talentData.TalentLevel + 1);
        // Items already chosen are taken off the owned count and recorded as itemAlreadyCount.
        if (addItemList.Count > 0)
        {
            for (int i = 0; i < addItemList.Count; i++)
            {
                if (addItemList[i].id == item.id)
                {
                    count = count - addItemList[i].count;
                    itemAlreadyCount = addItemList[i].count;
                }
            }
        }
        if (count > 0)
        {
            // Simulates spending one item at a time on top of the experience already chosen,
            // counting each item the walk still accepts and stopping after the one that reaches
            // the top level.
            int tempExp = itemExp + talentData.CurrentTalentExp;
            maxbl = false;
            // If the current total is already blocked by grade or by the top of the table,
            // addMaxCount stays 0, so the slider range is just the items already chosen.
            if (NewAddExpCanUp(ref addTalent, ref tempExp) && !maxbl)
            {
                // The walk carries addTalent and tempExp forward, so each step pays only for the
                // levels still ahead. A missing item row leaves addMaxCount at 0.
                for (int i = 0; i < count; i++)
                {
                    if (db != null)
                    {
                        tempExp += db.TalentExp;
                        if (NewAddExpCanUp(ref addTalent, ref tempExp))
                        {
                            addMaxCount++;
                        }
                        if (maxbl)
                        {
                            break;
                        }
                    }
                }
            }
        }
        // Example: 10 in the bag, 3 already chosen, 4 more accepted before the cap gives
        // itemMaxCount 7 and serverMaxCount 10.
        itemMaxCount = addMaxCount + itemAlreadyCount;
    }
    /// <summary>
    /// 判断能不能升级加经验
    /// </summary>
    /// <param name="talent"></param>
    /// <param name="bl"></param>
    /// <returns></returns>
    bool NewAddExpCanUp(ref Talent talent, ref int addExp, bool bl = false)
    {
        // A recursive walk that pays talent's cost out of addExp and moves to the next row while
        // the hero's grade allows it. Afterwards addExp holds the leftover and talent the first
        // row not paid for, or the last row when the top is reached. The bl parameter marks the
        // recursive calls.
        if (talent != null)
        {
            if (addExp >= talent.TalentExp)
            {
                // A level can only be paid for while its BreakLv does not exceed the hero's Grade;
                // otherwise the walk stops and reports false, which callers read as "no further
                // gain".
                if (talent.BreakLv <= hero.Grade)
                {
                    // The next row is looked up by the current row's own TalentType and level + 1.
                    Talent temp = DBStore.instance.getTalentbyTalentTypeAndTalentLv(talent.TalentType, talent.TalentLv + 1);
                    addExp -= talent.TalentExp;
                    // No next row means the top of the table was reached. The first time this
                    // happens maxbl is set and true is returned; every later call that reaches the
                    // top again returns false.
                    if (temp != null)
                    {
                        talent = temp;
                        return NewAddExpCanUp(ref talent, ref addExp, true);
                    }
                    else
                    {
                        if (maxbl)
                        {
                            return false;
                        }
                        else
                        {
                            maxbl = true;
                            return true;
                        }
                    }
                }
                else
                {
                    errtype = ErrorType.gradeMax;
                    return false;
                }
            }
            else
            {
                // Not enough experience to pay for talent is still a valid state, so true is
                // returned and talent stays on the level being filled.
                return true;
            }
        }
        else
        {
            errtype = ErrorType.upMax;
            // A null talent is a success only inside the recursion (bl is true there); a null
            // passed in directly returns false.
            return bl;
        }
    }
    /// <summary>
    /// 经验增加条
    /// </summary>
    /// <param name="value"></param>
    void AddExpSpr(float value)
    {
        // The bar is 325 pixels at full value. Example: 0.4 gives 130 pixels, and 0 hides the bar.
        if (value != 0)
        {
            addExpSpr.SetDimensions((int)(325 * value), 28);
            addExpSpr.gameObject.SetActive(true);
        }
        else
        {
            addExpSpr.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The effect sprite uses the same 325-pixel full width, 30 pixels high.
    /// </summary>
    void AddEffSpr(float value)
    {
        // There is no zero check here, so a value of 0 gives a zero-width sprite rather than a
        // hidden one.
        uiEff.SetDimensions((int)(325 * value), 30);
    }
    /// <summary>
    /// 增加属性
    /// </summary>
    /// <param name="addTalent"></param>
    void AddProperty(Talent addTalent)
    {
        // Shows the preview target's properties on the grid. Visible rows get the gain over the
        // current level, hidden rows are reused as new properties starting from +0, and missing
        // ids are cloned.
        BetterList<Transform> propertyList = propertyPar.GetChildList();

        if (addTalent.TalentProp.Count > 0)
        {
            for (int i = 0; i < addTalent.TalentProp.Count; i++)
            {
                bool addbl = false;
                UILabel property = null;
                UILabel propertylab = null;
                UISprite propertyspr = null;
                UILabel addpropertylab = null;
                UISprite bgspr = null;

                if (propertyList.size > 0)
                {
                    for (int j = 0; j < propertyList.size; j++)
                    {
                        // int.Parse here, unlike TryParse in InitTalentProperty, throws on a row
                        // whose name is not a number.
                        if (int.Parse(propertyList[j].name) == addTalent.TalentProp[i].id)
                        {
                            addbl = true;
                            property = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[j].gameObject, "PropertyName");
                            propertylab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[j].gameObject, "Value/Value");
                            propertyspr = PublicFunction.GetComponentByLocalPath<UISprite>(propertyList[j].gameObject, "Sprite");
                            addpropertylab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyList[j].gameObject, "AddValue");
                            bgspr = PublicFunction.GetComponentByLocalPath<UISprite>(propertyList[j].gameObject, "BG");
                            if (propertyList[j].gameObject.activeSelf)
                            {
                                addpropertylab.gameObject.SetActive(true);
                                propertyspr.gameObject.SetActive(true);
                                bool bl = false;
                                // Example: current value 50 and target 80 show 30. An id the
                                // current level lacks shows the full target value.
                                for (int k = 0; k < talentData.TalentDB.TalentProp.Count; k++)
                                {
                                    if (addTalent.TalentProp[i].id == talentData.TalentDB.TalentProp[k].id)
                                    {
                                        bl = true;
                                        addpropertylab.text = string.Format("[b]{0}", addTalent.TalentProp[i].count - talentData.TalentDB.TalentProp[k].count);
                                    }
                                }
                                if (!bl)
                                {
                                    addpropertylab.text = string.Format("[b]{0}", addTalent.TalentProp[i].count);
                                }
                            }
                            else
                            {
                                property.text = Game.GetLanguageByKey(CommonDefine.PropertyType(addTalent.TalentProp[i].id).name);
                                propertylab.text = string.Format("[b]+{0}", 0);
                                addpropertylab.gameObject.SetActive(true);
                                propertyspr.gameObject.SetActive(true);
                                addpropertylab.text = string.Format("[b]{0}", addTalent.TalentProp[i].count);
                            }
                        }
                    }
                }
                if (!addbl)
                {
                    GameObject obj = Instantiate(propertyItem.gameObject) as GameObject;
                    obj.transform.parent = propertyPar.transform;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    property = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "PropertyName");
                    propertylab = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Value/Value");
                    propertyspr = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Sprite");
                    addpropertylab = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "AddValue");
                    bgspr = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "BG");
                    addpropertylab.gameObject.SetActive(false);
                    propertyspr.gameObject.SetActive(false);
                    property.text = Game.GetLanguageByKey(CommonDefine.PropertyType(addTalent.TalentProp[i].id).name);
                    propertylab.text = string.Format("[b]+{0}", 0);
                    obj.name = addTalent.TalentProp[i].id.ToString();
                    addpropertylab.gameObject.SetActive(true);
                    propertyspr.gameObject.SetActive(true);
                    addpropertylab.text = string.Format("[b]{0}", addTalent.TalentProp[i].count);
                    obj.gameObject.SetActive(true);
                }
                // Same alternating stripes as InitTalentProperty, counted by the target's property
                // index.
                if (i % 2 != 0)
                {
                    bgspr.gameObject.SetActive(true);
                }
                else
                {
                    bgspr.gameObject.SetActive(false);
                }
            }
            UILabel hint = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Hint");
            hint.gameObject.SetActive(false);
        }
        else
        {
            UILabel hint = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LevelPar/Hint");
            hint.text = Game.GetLanguageByKey("TalentShow004");
            hint.gameObject.SetActive(true);
        }
        propertyPar.Reposition();
    }
    /// <summary>
    /// 增加技能
    /// </summary>
    /// <param name="addTalent"></param>
    void AddTalentSkill(Talent addTalent)
    {
        // The skill is chosen by the preview target's level rather than the stored one.
        TalentBasis.TalentSkillData skill = CurrentSkill(talentData.TalentSkillList, addTalent.TalentLv);
        InitTalentSkill(skill);
    }
    /// <summary>
    /// 当前技能
    /// </summary>
    /// <param name="talentSkill"></param>
    /// <returns></returns>
    TalentBasis.TalentSkillData CurrentSkill(List<TalentBasis.TalentSkillData> skillList, int talentSkill)
    {
        TalentBasis.TalentSkillData skill = new TalentBasis.TalentSkillData();
        // Reading index 0 throws when the skill list is empty.
        skill = talentData.TalentSkillList[0];
        // Only the count of skillList is read, and the elements come from
        // talentData.TalentSkillList; each call here passes that list. The loop returns the first
        // skill whose open level is above the given level, or the last skill. Example: open levels
        // 1, 5 and 10 with level 6 return the one at 10.
        for (int i = 0; i < skillList.Count; i++)
        {
            skill = talentData.TalentSkillList[i];
            if (talentData.TalentSkillList[i].skillOpenLevel > talentSkill)
            {
                break;
            }
        }
        return skill;
    }
    #endregion
}
