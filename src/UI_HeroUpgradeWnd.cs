/*
 * Lists every recruited hero in a scrolling icon grid and shows the selected hero's name, stars,
 * level and soul cost. Init copies and sorts the heroes from HeroProxy, finds the one with the
 * given skin ID, builds the grid and selects it. InitHeroIcon fills each grid item and writes the
 * item's list index into its UILabel. MSGHeroIcon reads that index back on a click, then reselects
 * and redraws. heroIndex is the state shared by selection and drawing: SelectHero sets it and
 * InitHeroIcon uses it to place the checked frame. The level-up buttons check the hero's level
 * against the player's level and the soul cost before sending a request, so Init must run before
 * any click or Refresh.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class UI_HeroUpgradeWnd : MonoBehaviour {
    public PUIWrapContent wrap;
    public UILabel name;
    public UILabel level;
    public UILabel[] property;
    public UISprite[] starS;
    public UILabel consumeLabel;
    public GameObject autoUpgradeBtn;
    public GameObject upgradeBtn;
    public GameObject iconPar;
    public GameObject close;

    private ulong heroID;
    /// <summary>
    /// Position of the selected hero in the sorted allHeroList, not a uid or skin ID.
    /// </summary>
    private int heroIndex;
    private RecruitHero heroInfo;
    /// <summary>
    /// The grid item last drawn with the checked frame. ShowLevelUpAnim plays its level-up effect.
    /// </summary>
    private GameObject curSelectItemObj = null;
    List<RecruitHero> allHeroList = new List<RecruitHero>();
    private int num;
    /// <summary>
    /// Copied from the wrap's page settings in ShowHeroIconWrap and used to work out the starting
    /// page.
    /// </summary>
    private int EachTypeNum;//一次限制几行
    private int EachTypeSpacing;
    // Use this for initialization
    void Start() {
        // Handlers are assigned with =, replacing whatever the listeners held before.
        UIEventListener.Get(this.autoUpgradeBtn).onClick = HeroLevelUpMax;
        UIEventListener.Get(this.upgradeBtn).onClick = HeroLevelUp;
        UIEventListener.Get(this.close).onClick = MSGClose;
    }
    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Redraws the grid and reselects heroIndex so labels and the cost show the hero's current
    /// data, for example after a level-up.
    /// </summary>
    public void Refresh() {
        wrap.RefreshList();
        SelectHero(heroIndex);
    }

    /// <summary>
    /// The list is sorted before the search, so heroIndex is a position in sorted order. The loop
    /// does not stop at a match, so with duplicate skin IDs the last one wins. With no match,
    /// heroIndex keeps its previous value.
    /// </summary>
    public void Init(int heroID) {

        HeroProxy pHero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        allHeroList = new List<RecruitHero>(pHero.HeroDataDic.Values);
        allHeroList.Sort(CommonDefine.SortHeroList);
        for (int i = 0; i < allHeroList.Count; i++) {
            if ((long)allHeroList[i].SkinID == heroID) {
                heroIndex = i;
                heroInfo = allHeroList[i];

            }
        }
        ShowHeroIconWrap();
        SelectHero(heroIndex);
    }
    /// <summary>
    /// 加载英雄头像表
    /// </summary>
    private void ShowHeroIconWrap() {

        // Clamps the starting page near the end of the list. Example: with 40 heroes and 2 per
        // page, 40/2 - 4 = 16. A hero at index 38 gives page 19, which is above 16, so the grid
        // starts at page 15.
        this.num = allHeroList.Count;

        //重加载英雄列表
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        int pageNum = 0;//一开始的页数
        pageNum = heroIndex / EachTypeNum;
        if (pageNum > (this.num / EachTypeNum) - 4) {
            pageNum = (this.num / EachTypeNum) - 5;
        }

        PublicFunction.SetPUIWrapContent(wrap, false, allHeroList.Count, 2, MSGHeroIcon, InitHeroIcon, pageNum);
    }
    /// <summary>
    /// Fills grid item index with the hero at the same list position. It reuses or loads the icon,
    /// sets stars, job, level, frame, awakening and arms, restyles the name and hides the fragment
    /// slider.
    /// </summary>
    void InitHeroIcon(GameObject item, int index) {
        UI_FragmentHeroItem curItem = PublicFunction.GetComponentByLocalPath<UI_FragmentHeroItem>(item, "Icon");
        curItem.heroIcon = true;
        GameObject icon = null;
        bool isLoad = false;
        RecruitHero heroinfo = new RecruitHero();
        heroinfo = allHeroList[index];
        Transform tem = curItem.Heroicon;
        // An existing child named BtnIcon is handed to GetIconByKey for reuse. If none is found,
        // the call is made with icon still null, and the result is renamed BtnIcon so the next
        // fill finds it.
        for (int i = 0; i < tem.childCount; i++) {
            GameObject temgo = tem.GetChild(i).gameObject;
            if (temgo.name == "BtnIcon") {
                icon = Game.GetResourceManager().GetIconByKey(temgo, (int)heroinfo.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isLoad = true;
                icon.GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (!isLoad) {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)heroinfo.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
            icon.GetComponent<BoxCollider>().enabled = false;
        }
        // Any TweenColor on the icon sprite is destroyed.
        TweenColor heroConleur = icon.GetComponent<UIIconManager>().icon.GetComponent<TweenColor>();
        if (heroConleur != null) {
            UnityEngine.Object.Destroy(heroConleur);
        }
        icon.transform.parent = curItem.Heroicon.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.name = "BtnIcon";
        icon.transform.localScale = Vector3.one;
        UIIconManager iconManager = icon.GetComponent<UIIconManager>();
        iconManager.IconGray(true);
        iconManager.SetIconJob(heroinfo.HeroDB.Job);
        iconManager.SetStar(heroinfo.Star, false);
        curItem.hData = heroinfo;
        iconManager.SetNewHeroLv((int)heroinfo.Level);
        iconManager.ShowIconHeroFrameSprite((int)heroinfo.EvolutionID);
        iconManager.SetHeroAwake(heroinfo.HeroTalentData.AwakeLevel);
        iconManager.SetArmsIcon((int)heroinfo.Uid, heroinfo.GetHeroArms.GetLevel);
        iconManager.ShowIfBattle(false);
        iconManager.IconGray(false);
        iconManager.SetPlayerIcon((int)heroinfo.SkinID, CampProxy.mLastSelfRank);
        curItem.sumSlider.gameObject.SetActive(false);
        curItem.sum.gameObject.SetActive(false);
        curItem.uid = (int)heroinfo.Uid;
        curItem.nameSp.alpha = 1;
        iconManager.ActiveIconName(true);
        curItem.nameLabel.gameObject.SetActive(false);

        iconManager.ShowUpgradeSp(heroinfo.ShowHeroLevel());
        string name = string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(heroinfo.NAMEID));
        iconManager.SetIconName(name);
        curItem.nameSp.spriteName = "SG_UI_BGeneral_ZJBar";
        curItem.Heroicon.localPosition = new Vector3(0, 13, 0);
        curItem.nameSp.MakePixelPerfect();
        item.transform.parent.transform.localScale = Vector3.one * 0.8f;
        item.gameObject.SetActive(true);
        // The item's own UILabel holds its list index as text, which MSGHeroIcon parses back on a
        // click.
        item.GetComponent<UILabel>().text = index.ToString();
        // Only the item whose index equals heroIndex gets the enlarged checked frame and becomes
        // curSelectItemObj. Every other item has the frame hidden, since items are reused while
        // scrolling.
        if (heroIndex == index) {
            iconManager.ShowCheckedFrame(true);
            iconManager.checkedFrame.transform.localScale = Vector3.one * 1.1f;
            curSelectItemObj = item;
        }
        else {
            iconManager.ShowCheckedFrame(false);
        }
    }

    /// <summary>
    /// 播放头像升级动画
    /// </summary>
    public void ShowLevelUpAnim() {
        // Does nothing if no item has been drawn as selected or the item has no Effect/Sprite. A
        // running effect is left to finish rather than restarted.
        if (curSelectItemObj != null) {
            UISpriteAnimation levelUpFx = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(curSelectItemObj, "Effect/Sprite");
            if (levelUpFx != null) {
                levelUpFx.gameObject.SetActive(true);
                if (!levelUpFx.isPlaying) {
                    levelUpFx.PlayUIEff();
                }
            }
        }
    }

    /// <summary>
    /// Sets heroIndex before anything else so later grid redraws mark this hero. The index must be
    /// within allHeroList.
    /// </summary>
    void SelectHero(int index) {
        heroIndex = index;
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        heroInfo = allHeroList[index];
        // A nonzero Grade is appended as "+Grade" after the coloured name. Grade 0 shows the name
        // alone.
        if (heroInfo.Grade != 0) {
            name.text = string.Format("[b]{0} [ff6d85]+{1}[-][-]", CommonDefine.NameColor(heroInfo.HeroDB.ItemColor, Game.GetLanguageByKey(heroInfo.NAMEID)), heroInfo.Grade);
        }
        else {
            name.text = string.Format("[b]{0}[-]", CommonDefine.NameColor(heroInfo.HeroDB.ItemColor, Game.GetLanguageByKey(heroInfo.NAMEID)));
        }
        // The cost is HeroExpDiff divided by the number parsed from role-base row 62, rounded up.
        // Example: a gap of 250 with a parsed 100 gives 2.5, so 3. The invariant culture makes a
        // "." decimal parse the same on every device locale.
        ShowConsume(pPlayer.soul, (int)Math.Ceiling((double)(heroInfo.HeroExpDiff / float.Parse(DBStore.instance.getRoleBase(62).Value, CultureInfo.InvariantCulture))));
        SetStar(heroInfo.Star);
        // The second number shown is the player's level, which the level-up handlers also use as
        // the hero's cap.
        SetLevel((int)heroInfo.Level, pPlayer.level);
        SetHeroIcon((int)heroInfo.SkinID);
    }

    /// <summary>
    /// Fills the first four property rows with current HP, Atk, DEF and MDEF next to the values
    /// from n, a clone of info that UpHeroLevel has raised one level.
    /// </summary>
    void ShowProperty(RecruitHero info) {
        RecruitHero n = PublicFunction.Clone<RecruitHero>(info);
        n.UpHeroLevel(n.Uid, n.Level + 1, 0);
        ShowPropertyItem(0, info.AllProperty[CommonDefine.HeroProperty.HP], n.AllProperty[CommonDefine.HeroProperty.HP], Game.GetLanguageByKey(CommonDefine.PropertyType(6).name));
        ShowPropertyItem(1, info.AllProperty[CommonDefine.HeroProperty.Atk], n.AllProperty[CommonDefine.HeroProperty.Atk], Game.GetLanguageByKey(CommonDefine.PropertyType(9).name));
        ShowPropertyItem(2, info.AllProperty[CommonDefine.HeroProperty.DEF], n.AllProperty[CommonDefine.HeroProperty.DEF], Game.GetLanguageByKey(CommonDefine.PropertyType(10).name));
        ShowPropertyItem(3, info.AllProperty[CommonDefine.HeroProperty.MDEF], n.AllProperty[CommonDefine.HeroProperty.MDEF], Game.GetLanguageByKey(CommonDefine.PropertyType(12).name));
    }

    /// <summary>
    /// Rows beyond the property array are skipped. Each row label needs children named CValue and
    /// NValue.
    /// </summary>
    void ShowPropertyItem(int index, int cProperty, int nProperty, string propertyName) {
        if (index < property.Length) {
            UILabel currValue = PublicFunction.GetComponentByLocalPath<UILabel>(property[index].gameObject, "CValue");
            UILabel nextValue = PublicFunction.GetComponentByLocalPath<UILabel>(property[index].gameObject, "NValue");
            property[index].text = propertyName;
            currValue.text = string.Format("[b]{0}", cProperty);
            nextValue.text = string.Format("[b]{0}", nProperty);
        }
    }

    /// <summary>
    /// Shows owned/needed soul, with one colour tag when max covers need (for example 10/3) and the
    /// other when it does not (2/3).
    /// </summary>
    void ShowConsume(int max, int need) {
        if (max >= need) {
            consumeLabel.text = string.Format("[b][148500]{0}/{1}[-][-]", max, need);
        }
        else {
            consumeLabel.text = string.Format("[b][c60000]{0}/{1}[-][-]", max, need);
        }


    }

    /// <summary>
    /// Activates the first star sprites and hides the rest. Example: star 3 with five sprites shows
    /// sprites 0–2 and hides 3–4. Zero or less hides all.
    /// </summary>
    void SetStar(int star) {
        for (int i = 0; i < starS.Length; i++) {
            if (i < star) {
                starS[i].gameObject.SetActive(true);
            }
            else {
                starS[i].gameObject.SetActive(false);
            }
        }
    }

    void SetLevel(int level, int maxLevel) {
        this.level.text = Game.GetLanguageByKey("EquipUI000053", string.Format("{0}/{1}", level, maxLevel));
    }

    /// <summary>
    /// Reuses a child named BtnIcon if present, otherwise loads a new icon. Either way the icon
    /// ends up centred under iconPar at unit scale.
    /// </summary>
    void SetHeroIcon(int tid) {
        bool bl = false;
        GameObject icon = null;
        for (int i = 0; i < iconPar.transform.childCount; i++) {
            GameObject temgo = iconPar.transform.GetChild(i).gameObject;
            if (temgo.name.Equals("BtnIcon")) {
                icon = Game.GetResourceManager().GetIconByKey(temgo, tid, IconType.HeroIcon, 10, IconSize.Thick);
                bl = true;
            }
        }
        if (!bl) {
            icon = Game.GetResourceManager().GetIconByKey(icon, tid, IconType.HeroIcon, 10, IconSize.Thick);
        }
        icon.transform.parent = iconPar.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.name = "BtnIcon";
    }

    void HeroLevelUp(GameObject go) {
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // 满级判断
        if (heroInfo.Level == pPlayer.level) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            Facade.Instance.SendNotification(NotiConst.ERROR_SYSTEM_TIP, Game.GetLanguageByKey("Upgrade000006"));
            return;
        }

        // PlayerInfoCheck gets the same rounded-up soul cost shown by SelectHero. Only a true
        // result sends the request, with mode 0.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL, (int)Math.Ceiling((double)(heroInfo.HeroExpDiff / float.Parse(DBStore.instance.getRoleBase(62).Value, CultureInfo.InvariantCulture))))) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioUIFurnace);
            HeroProxy.SendReqHeroLevelUp(heroInfo.Uid, 0);
        }
        else {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
        }
    }

    /// <summary>
    /// Same checks as HeroLevelUp, but a passing request is sent with mode 1.
    /// </summary>
    public void HeroLevelUpMax(GameObject go) {
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // 满级判断
        if (heroInfo.Level == pPlayer.level) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            Facade.Instance.SendNotification(NotiConst.ERROR_SYSTEM_TIP, Game.GetLanguageByKey("Upgrade000006"));
            return;
        }

        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL, (int)Math.Ceiling((double)(heroInfo.HeroExpDiff / float.Parse(DBStore.instance.getRoleBase(62).Value, CultureInfo.InvariantCulture))))) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioUIFurnace);
            HeroProxy.SendReqHeroLevelUp(heroInfo.Uid, 1);
        }
        else {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
        }


    }

    /// <summary>
    /// The clicked object's parent is the grid item whose label holds its index. If parsing fails,
    /// index stays 0 and the first hero is selected.
    /// </summary>
    void MSGHeroIcon(GameObject go) {
        int index = 0;
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text, out index);
        SelectHero(index);
        // The grid is redrawn after selection so the checked frame moves to the new heroIndex.
        wrap.RefreshList();
    }

    void MSGClose(GameObject go) {
        Game.GetUIManager().CloseWnd(HeroUpgradeWnd.NAME, false);
    }
}
