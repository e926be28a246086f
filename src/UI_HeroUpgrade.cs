/*
 * Shows a hero's level-up panel in one of two states. SetHeroUpgradeInfo compares the hero's level
 * with the level cap from the hero database. Below the cap, OpenUI fills the open panel with
 * current stats, per-level gains and the experience cost. At or above it, CloseUI fills the closed
 * panel with final stats. OpenUI also caches the data and uid that the two button handlers wired
 * in Start read later. Each handler checks the cached level and experience, then plays a sound and
 * either reports the problem or sends a level-up request through HeroProxy.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class UI_HeroUpgrade : MonoBehaviour {
    public UILabel maxLv;
    public UILabel lv;
    public UILabel hp;
    public UILabel addHp;
    public UILabel atk;
    public UILabel addAtk;
    public UILabel def;
    public UILabel addDef;
    public UILabel matk;
    public UILabel addMatk;
    public UILabel mdef;
    public UILabel addMdef;
    public UILabel needExp;
    public UILabel maxExp;
    public GameObject autoUpgrade;
    public GameObject upgrade;
    public GameObject openUI;
    public GameObject closeUI;

    public UILabel closehp;
    public UILabel closeatk;
    public UILabel closedef;
    public UILabel closematk;
    public UILabel closemdef;
    public UILabel closeLv;
    public UISpriteAnimation eff1;
    public UISpriteAnimation eff2;
    /// <summary>
    /// Only OpenUI assigns this, so both button handlers check the values from the last time the
    /// open panel was shown.
    /// </summary>
    private HeroUpgradeData mUpgradeData;

    bool conditionBl = false;
    bool expBl = false;
    bool lvBool = false;

    /// <summary>
    /// Hero uid copied in OpenUI and sent with every level-up request from this panel.
    /// </summary>
    ulong uid;
    public UI_EmbattleErr err;

    /// <summary>
    /// The upgrade button is wired to HeroLevelUp, which sends mode 0, and the auto-upgrade button
    /// to HeroLevelUpMax, which sends mode 1. Using += adds these to any handlers already on the
    /// listeners.
    /// </summary>
    void Start() {
        UIEventListener.Get(this.upgrade).onClick += HeroLevelUp;
        UIEventListener.Get(this.autoUpgrade).onClick += HeroLevelUpMax;
    }

    void Update() {

    }

    /// <summary>
    /// Both effects start together, and only when neither is running, so a refresh that arrives
    /// mid-effect does not restart it.
    /// </summary>
    void playUIEff() {
        if (!eff1.isPlaying && !eff2.isPlaying) {
            eff1.PlayUIEff();
            eff2.PlayUIEff();
        }
    }

    /// <summary>
    /// Fills only the closed-panel labels with the final level and stats. The gains and the
    /// experience cost are not shown in this state.
    /// </summary>
    void CloseUI(HeroUpgradeData upgradeData) {
        closeLv.text = string.Format("[b]Lv.{0}[-]", upgradeData.lv);
        closehp.text = string.Format("[b]{0}[-]", upgradeData.hp);
        closematk.text = string.Format("[b]{0}[-]", upgradeData.matk); ;
        closemdef.text = string.Format("[b]{0}[-]", upgradeData.mdef);
        closeatk.text = string.Format("[b]{0}[-]", upgradeData.atk);
        closedef.text = string.Format("[b]{0}[-]", upgradeData.def);
    }

    /// <summary>
    /// Runs UpgradeLvBl first, which also updates lvBool and expBl, then caches the data for the
    /// button handlers.
    /// </summary>
    void OpenUI(HeroUpgradeData upgradeData) {
        conditionBl = UpgradeLvBl(upgradeData.lv, upgradeData.maxLv, upgradeData.needExp, upgradeData.maxExp);
        mUpgradeData = upgradeData;
        maxLv.text = string.Format("[b]{0}/{1}[-]", upgradeData.lv, upgradeData.maxLv);
        lv.text = "Lv." + upgradeData.lv.ToString();
        hp.text =  string.Format("[b]{0}[-]", upgradeData.hp); 
        addAtk.text =  string.Format("[b]{0}[-]", upgradeData.addAtk);

        addHp.text = string.Format("[b]{0}[-]", upgradeData.addHp);
        atk.text = string.Format("[b]{0}[-]", upgradeData.atk);
        def.text = string.Format("[b]{0}[-]", upgradeData.def);
        addDef.text = string.Format("[b]{0}[-]", upgradeData.addDef);
        matk.text = string.Format("[b]{0}[-]", upgradeData.matk);
        addMatk.text = string.Format("[b]{0}[-]", upgradeData.addMatk);
        mdef.text = string.Format("[b]{0}[-]", upgradeData.mdef);
        addMdef.text = string.Format("[b]{0}[-]", upgradeData.addMdef);
        needExp.text = string.Format("[b]{0}[-]", upgradeData.needExp);

        // The label reads maxExp/needExp. It uses one colour tag when maxExp covers needExp (for
        // example 500/300) and the other when it falls short (200/300).
        if (upgradeData.maxExp >= upgradeData.needExp) {
            maxExp.text = string.Format("[b][148500]{0}/{1}[-][-]", upgradeData.maxExp, upgradeData.needExp);
        }
        else {
            maxExp.text = string.Format("[b][c60000]{0}/{1}[-][-]", upgradeData.maxExp, upgradeData.needExp);
        }

        uid = upgradeData.uid;
    }

    // 获取英雄升级详细信息
    public void SetHeroUpgradeInfo(HeroUpgradeData upgradeData, bool refreshBl = false) {
        // Effects play only when the call is a refresh and the panel is active. The first fill of
        // a panel plays nothing.
        if (refreshBl && gameObject.activeSelf) {
            playUIEff();
        }

        Hero baseData = DBStore.instance.getHero((int)upgradeData.uid);
        // The cap here is the database hero's MaxLV, looked up by the uid cast to int, not
        // upgradeData.maxLv. The two panels' GameObjects are switched so exactly one is active.
        if (upgradeData.lv < baseData.MaxLV) {
            OpenUI(upgradeData);
            openUI.gameObject.SetActive(true);
            closeUI.gameObject.SetActive(false);
        }
        else {
            CloseUI(upgradeData);
            openUI.gameObject.SetActive(false);
            closeUI.gameObject.SetActive(true);
        }

    }

    //一级升级
    void HeroLevelUp(GameObject go) {
        // The checks run in order. A reached cap shows a system tip. Otherwise too little
        // experience is handed to ErrorCodeWnd with the required amount. The request with mode 0
        // is sent only when both checks pass.
        if (mUpgradeData.lv == mUpgradeData.maxLv) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            Facade.Instance.SendNotification(NotiConst.ERROR_SYSTEM_TIP, Game.GetLanguageByKey("Upgrade000006"));
            return;
        }

        if (mUpgradeData.needExp > mUpgradeData.maxExp) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL, mUpgradeData.needExp);
            return;
        }

        Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioUIFurnace);
        HeroProxy.SendReqHeroLevelUp(uid, 0);
    }

    //自动升级
    public void HeroLevelUpMax(GameObject go) {
        // Same checks and feedback as HeroLevelUp, but the request carries mode 1.
        if (mUpgradeData.lv == mUpgradeData.maxLv) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            Facade.Instance.SendNotification(NotiConst.ERROR_SYSTEM_TIP, Game.GetLanguageByKey("Upgrade000006"));
            return;
        }

        if (mUpgradeData.needExp > mUpgradeData.maxExp) {
            Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioNoPowerOpen);
            ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_SOUL, mUpgradeData.needExp);
            return;
        }

        Game.GetAudioManager().PlayUIAudio(CommonDefine.AudioUIFurnace);
        HeroProxy.SendReqHeroLevelUp(uid, 1);
    }

    void SetButBox(bool bl) {
        Debug.Log(bl);
    }

    // 是否可以升级
    bool UpgradeLvBl(int lv, int maxlv, int exp, int maxExp) {
        bool canUpgrade = false;
        bool belowMaxLv = false;
        bool expInRange = false;
        if (lv >= maxlv) {
            belowMaxLv = false;
        }
        else {
            belowMaxLv = true;
        }

        if (exp > maxExp) {
            expInRange = false;
        }
        else {
            expInRange = true;
        }

        if (!belowMaxLv || !expInRange) {
            canUpgrade = false;
        }
        else {
            canUpgrade = true;
        }

        expBl = expInRange;
        lvBool = belowMaxLv;

        return canUpgrade;
    }
}
