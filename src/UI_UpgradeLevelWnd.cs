/*
 * Runs a compact level-up popup for one hero. InitHero finds the child widgets, shows the hero's
 * icon, evolution-coloured name, level against the player's level and soul cost, then wires the
 * buttons. The upgrade buttons check the player-level cap and the soul cost before sending a
 * request through HeroProxy. Clicking the background or the close control hides the popup.
 * heroInfo is set only in InitHero, so the handlers act on the hero last passed in.
 */
using System;
using System.Globalization;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UI_UpgradeLevelWnd : MonoBehaviour {
    private Transform iconPar;
    private UILabel name;
    private UILabel level;
    private UILabel consume;
    private Transform bg;
    private Transform close;
    private Transform upgradeBtn;
    private Transform autoUpgradeBtn;

    RecruitHero heroInfo;
    void Start() {
        InitObj();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Finds every widget by a fixed child path, so renaming or moving a child in the prefab breaks
    /// the lookup.
    /// </summary>
    public void InitObj() {
        iconPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Icon");
        name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Name");
        level = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Sprite/Level");
        consume = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "GameObject/Consume");
        upgradeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Upgrade");
        autoUpgradeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "AutoUpgrade");
        bg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/BG");
        close = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/Clear");
    }

    /// <summary>
    /// 获取英雄信息，加载英雄信息到缩略图控件中
    /// </summary>
    public void InitHero(RecruitHero hero) {
        // InitObj runs again here so InitHero works even if it is called before Start has run.
        InitObj();
        heroInfo = hero;
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        ShowIcon(hero);
        ShowHeroName(Game.GetLanguageByKey(hero.NAMEID), hero.HeroEvolution.EvolutionLv);
        ShowLevel((int)hero.Level, pPlayer.level);
        // Cost is HeroExpDiff divided by the number parsed from role-base row 62, rounded up.
        // Example: a gap of 90 with a parsed 40 gives 2.25, so 3.
        ShowConsume(pPlayer.soul, (int)Math.Ceiling((double)(hero.HeroExpDiff / float.Parse(DBStore.instance.getRoleBase(62).Value, CultureInfo.InvariantCulture))));
        // Handlers are assigned with =, so calling InitHero repeatedly replaces them instead of
        // stacking.
        AddEvent();//添加事件
    }

    public void ShowUpgrade() {
        // Does nothing if the popup has no Effect/Sprite child. A running effect is not restarted.
        UISpriteAnimation levelUpFx = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(gameObject, "Effect/Sprite");
        if (levelUpFx != null) {
            levelUpFx.gameObject.SetActive(true);
            if (!levelUpFx.isPlaying) {
                levelUpFx.PlayUIEff();
            }
        }
    }

    /// <summary>
    /// The last child whose name contains "Btn" is handed to GetIconByKey for reuse. The result is
    /// renamed "Btn" so the next call finds it. The icon is loaded by HeroDB.HeroID, not by skin
    /// ID.
    /// </summary>
    private void ShowIcon(RecruitHero hero) {
        GameObject icon = null;
        for (int i = 0; i < iconPar.childCount; i++) {
            if (iconPar.GetChild(i).name.Contains("Btn")) {
                icon = iconPar.GetChild(i).gameObject;
            }
        }
        icon = Game.GetResourceManager().GetIconByKey(icon, hero.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        icon.name = "Btn";
        icon.transform.parent = iconPar.transform;
        icon.transform.localScale = Vector3.one * 0.7f;
        icon.transform.localPosition = Vector3.zero;
        icon.GetComponent<UIIconManager>().SetStar(hero.Star, false);
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)hero.EvolutionID);
        icon.GetComponent<UIIconManager>().SetHeroAwake(hero.HeroTalentData.AwakeLevel);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int)hero.Uid, hero.GetHeroArms.GetLevel);

    }

    private void ShowHeroName(string name, int evolutionLv) {
        // The name colour comes from the evolution-colour table row for evolutionLv.
        HeroEvolutionColor color = DBStore.instance.getHeroEvolutionColor(evolutionLv);
        this.name.text = CommonDefine.NameColor(color.Color, name);
    }

    /// <summary>
    /// Shows owned soul over cost with no colour change, unlike the grid window.
    /// </summary>
    private void ShowConsume(int max, int cur) {
        consume.text = string.Format("[b]{0}/{1}", max, cur);
    }

    private void ShowLevel(int cur, int max) {
        level.text = string.Format("[b]{0}/{1}", cur, max);
    }

    private void AddEvent() {
        UIEventListener.Get(autoUpgradeBtn.gameObject).onClick = HeroLevelUpMax;
        UIEventListener.Get(upgradeBtn.gameObject).onClick = HeroLevelUp;
        UIEventListener.Get(bg.gameObject).onClick = MSGClear;
        UIEventListener.Get(close.gameObject).onClick = MSGClear;
    }

    public void HeroLevelUpMax(GameObject go) {
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // 满级判断
        if (heroInfo.Level == pPlayer.level) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            Facade.Instance.SendNotification(NotiConst.ERROR_SYSTEM_TIP, Game.GetLanguageByKey("Upgrade000006"));
            return;
        }

        if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL, (int)Math.Ceiling((double)(heroInfo.HeroExpDiff / float.Parse(DBStore.instance.getRoleBase(62).Value, CultureInfo.InvariantCulture))))){
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioUIFurnace);
            HeroProxy.SendReqHeroLevelUp(heroInfo.Uid, 1);
        }
        else {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
        }
    }

    //一级升级
    private void HeroLevelUp(GameObject go) {
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // 满级判断
        if (heroInfo.Level == pPlayer.level) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            Facade.Instance.SendNotification(NotiConst.ERROR_SYSTEM_TIP, Game.GetLanguageByKey("Upgrade000006"));
            return;
        }

        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL, (int)Math.Ceiling((double)(heroInfo.HeroExpDiff / float.Parse(DBStore.instance.getRoleBase(62).Value, CultureInfo.InvariantCulture))))) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioUIFurnace);
            HeroProxy.SendReqHeroLevelUp(heroInfo.Uid, 0);
        }
        else {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
        }
    }

    /// <summary>
    /// Hides the popup only. heroInfo and the handlers stay in place for the next InitHero.
    /// </summary>
    private void MSGClear(GameObject go) {
        gameObject.SetActive(false);
    }
}
