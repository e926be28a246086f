/*
 * Drives the hero soul window. It shows the hero portrait, fragment count and total soul level,
 * and fills a wrap list with one row for each soul skill in the hero's config. InitHeroSoul must
 * be called first, because it caches the proxies, the config hero and the server hero record that
 * the other methods read. Each row matches its soul type to a server level and loads the config
 * entries for the next, current and previous levels. An upgrade press sends a request and stores
 * curUpSoulId; RefreshHeroSoul redraws the rows and only afterwards clears that id.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroSoulWndComponent : MonoBehaviour
{
    /// <summary>
    /// 英雄信息
    /// </summary>
    public GameObject heroPar = null;

    /// <summary>
    /// 刻印信息
    /// </summary>
    public UISprite[] heroSign;

    /// <summary>
    /// 滑动列表
    /// </summary>
    public PUIWrapContent PUIWC;

    /// <summary>
    /// 英雄神魂技能界面
    /// </summary>
    public HeroSoulSkillWnd heroSoulSkillWnd = null;

    /// <summary>
    /// 刻印信息界面
    /// </summary>
    public HeroSignWnd heroSignWnd = null;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn = null;

    /// <summary>
    /// Hero id received from InitHeroSoul; it is cast to int for every config lookup and to uint
    /// for upgrade requests.
    /// </summary>
    private ulong heroID = 0;

    private HeroProxy heroProxy = null;

    private PlayerBagProxy playerBagProxy = null;

    private PlayerProxy playerProxy = null;

    /// <summary>
    /// Config record for heroID, cached by InitHeroSoul; InitHeroSoulSkill reads its SoulSkill
    /// list.
    /// </summary>
    private SanGuo.DB.Hero hero = null;

    /// <summary>
    /// 服务器英雄数据
    /// </summary>
    private RecruitHero serverHeroInfo = null;

    /// <summary>
    /// Parent object of the portrait; ShowIcon keeps a single child named IconPrefab(Clone) under
    /// it.
    /// </summary>
    public GameObject heroIcon = null;

    /// <summary>
    /// 神魂强度
    /// </summary>
    public UILabel heroSoulLv;

    /// <summary>
    /// 背景1
    /// </summary>
    public UISprite bg;

    /// <summary>
    /// 背景2
    /// </summary>
    public UISprite bg1;

    /// <summary>
    /// 底部
    /// </summary>
    public GameObject bottom;

    /// <summary>
    /// Hides the skill tip on start and connects the close button to MSGClose.
    /// </summary>
    void Start()
    {
        heroSoulSkillWnd.gameObject.SetActive(false);
        UIEventListener.Get(closeBtn).onClick = MSGClose;
    }

    /// <summary>
    /// Total of the counts of all server soul entries, set by RefreshSouLv; each row compares it
    /// with its level's NeedSoulLv to decide whether it is locked.
    /// </summary>
    private int curSoulLv = 0;

    /// <summary>
    /// Soul type of the last upgrade sent from a row button; 0 means none is pending, and while it
    /// is non-zero the matching row shows a gain popup when it is redrawn.
    /// </summary>
    private int curUpSoulId = 0;

    public void InitHeroSoul(ulong heroID)
    {
        // Clears any pending upgrade before the early return, so a popup from an earlier hero
        // cannot appear.
        curUpSoulId = 0;
        this.heroID = heroID;
        heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        hero = DBStore.instance.getHero((int)heroID);
        // If the id has no config hero, nothing is drawn, and the proxies and serverHeroInfo keep
        // their earlier values.
        if (hero == null) return;
        serverHeroInfo = heroProxy.GetRecruitHero(heroID);
        playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        ShowHero();
        ShowHeroSoulSkill();
    }

    /// <summary>
    /// Example: server soul counts of 2, 3 and 1 give curSoulLv = 6.
    /// </summary>
    private void RefreshSouLv() 
    {
        curSoulLv = 0;
        for (int i = 0; i < serverHeroInfo.GetSoulList.Count; i++)
        {
            curSoulLv += (int)serverHeroInfo.GetSoulList[i].count;
        }
    }

    /// <summary>
    /// 刷新神魂信息
    /// </summary>
    public void RefreshHeroSoul()
    {
        // Re-enables the upgrade buttons once the server has answered, then redraws the header and
        // all visible rows.
        isCanUp = true;
        ShowHero();
        PUIWC.RefreshList();
        // Cleared only after the rows are redrawn, so a redraw during RefreshList still sees which
        // soul was upgraded.
        curUpSoulId = 0;
    }

    /// <summary>
    /// 显示英雄
    /// </summary>
    private void ShowHero()
    {
        // Recomputed first so the strength label below shows the total after the latest upgrade.
        RefreshSouLv();
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(heroPar, "Name");
        //碎片
        UISprite Fragment = PublicFunction.GetComponentByLocalPath<UISprite>(heroPar, "Icon");
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        UILabel Sum = PublicFunction.GetComponentByLocalPath<UILabel>(heroPar, "Sum");
        name.text = string.Format("{0}", Game.GetLanguageByKey(DBStore.instance.getHero((int)heroID).NameID));
        // The fragment count comes from the bag, keyed by the config hero's Frag id; if the hero
        // has no fragment entry, the count shows 0.
        if (playerBagProxy.heroFragmentItems.ContainsKey(Convert.ToUInt32(DBStore.instance.getHero((int)heroID).Frag)))
        {
            Sum.text = string.Format("[b]{0}", playerBagProxy.heroFragmentItems[Convert.ToUInt32(DBStore.instance.getHero((int)heroID).Frag)].serverInfo.count);
        }
        else
        {
            Sum.text = string.Format("[b]{0}", 0);
        }
        Fragment.spriteName = "SG_UI_BBag_SPK1";
        Fragment.MakePixelPerfect();
        // MakePixelPerfect sets the sprite to its native size, and the 0.6 scale is applied on top
        // of that.
        Fragment.transform.localScale = Vector3.one * 0.6f;

        heroSoulLv.text = (Game.GetLanguageByKey("HeroSoulShow001") + " " + Game.GetLanguageByKey("Upgrade000002") + curSoulLv);

        //图标
        ShowIcon(heroIcon.gameObject,(int)heroID,IconType.HeroIcon, 0.75f);
        // Depends on ShowIcon having just created or reused a child with exactly this name.
        UIIconManager iconMgr = heroIcon.transform.FindChild("IconPrefab(Clone)").GetComponent<UIIconManager>();
        iconMgr.ShowIconHeroFrameSprite((int)serverHeroInfo.EvolutionID);
        iconMgr.SetStar(serverHeroInfo.Star, false);
        iconMgr.SetHeroAwake(serverHeroInfo.HeroTalentData.AwakeLevel);
        iconMgr.SetArmsIcon((int)serverHeroInfo.Uid, serverHeroInfo.GetHeroArms.GetLevel);
        iconMgr.SetNewHeroLv((int)serverHeroInfo.Level);
    }


    /// <summary>
    /// 英雄头像
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale)
    {
        // Keeps one portrait per parent. An existing IconPrefab(Clone) child is passed back to
        // GetIconByKey for reuse, a child named Sprite is re-shown, and every other child is
        // destroyed. A new icon is requested with null only when no reusable child was found.
        GameObject iconClone = null;
        Transform iconTran = iconPar.transform;
        bool isHaveIcon = false;
        for (int i = 0; i < iconTran.childCount; ++i)
        {
            GameObject go = iconTran.GetChild(i).gameObject;
            if (go.name == "IconPrefab(Clone)") //克隆一次， 不要重复创建， 会造成映射内存增加
            {
                iconClone = Game.GetResourceManager().GetIconByKey(go, heroId, iconType);
                isHaveIcon = true;
            }
            else if (go.name == "Sprite")
            {
                go.SetActive(true);
            }
            else
            {
                NGUITools.Destroy(go);
            }
        }

        if (!isHaveIcon)
        {
            iconClone = Game.GetResourceManager().GetIconByKey(null, heroId, iconType);
        }

        if (iconClone != null)
        {
            BoxCollider bc = iconClone.GetComponent<BoxCollider>();
            if (bc != null) bc.enabled = false;  // 不要触发事件

            Transform tran = iconClone.transform;
            tran.parent = iconPar.transform;
            tran.localPosition = Vector3.zero;
            tran.localRotation = Quaternion.identity;
            tran.localScale = new Vector3(scale, scale, scale);

            // The clone is renamed so the next ShowIcon call and the lookup in ShowHero find it.
            iconClone.name = "IconPrefab(Clone)";
        }
    }


    /// <summary>
    /// 展示英雄神魂技能
    /// </summary>
    private void ShowHeroSoulSkill()
    {
        // Sets the wrap list length to the number of config soul skills and installs
        // InitHeroSoulSkill as the row filler before Reset builds the rows.
        SanGuo.DB.Hero hero = DBStore.instance.getHero((int)heroID);
        PUIWC.maxNum = hero.SoulSkill.Count;
        PUIWC.first = 0;
        PUIWC.updateItemCallback = InitHeroSoulSkill;
        PUIWC.Reset(false);
        // With fewer than four skills, the window moves down 65 and both backgrounds shrink by 80
        // in height (255 against 335, 409 against 489). The bottom bar rises by the same 80.
        if (hero.SoulSkill.Count < 4)
        {
            this.gameObject.transform.localPosition = new Vector3(0f, -65f, 0f);
            bg.SetDimensions(375, 255);
            bg1.SetDimensions(404, 409);
            bottom.transform.localPosition = new Vector3(23f, -148f, 0f);
        }
        else
        {
            this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            bg.SetDimensions(375, 335);
            bg1.SetDimensions(404, 489);
            bottom.transform.localPosition = new Vector3(23f, -228f, 0f);
        }

        // Scrolling is enabled only above four skills, so exactly four skills use the tall layout
        // with scrolling off.
        if (hero.SoulSkill.Count > 4)
        {
            PUIWC.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        else
        {
            PUIWC.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
    }

    /// <summary>
    /// Returns true only when exactly two growth entries have id 3 or 5. For example, ids [3,5] or
    /// [3,3] give true, and [3] or [3,5,5] give false.
    /// </summary>
    private bool getGrowthData(List<IDCount> Growth)
    {
        List<int> idList = new List<int>();
        for (int i = 0; i < Growth.Count; i++)
        {
            if (Growth[i].id == 3 || Growth[i].id == 5)
            {
                idList.Add(Growth[i].id);
            }
        }
        if (idList.Count == 2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 初始化英雄神魂技能
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitHeroSoulSkill(GameObject item, int index)
    {
        // Wrap-list callback for one row. It finds the row's widgets by child path, reads the
        // row's server level, and then shows the row as locked, upgradable or maxed, with a gain
        // popup after an upgrade.
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Icon");
        UILabel soulName = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        UILabel fragmentNum = PublicFunction.GetComponentByLocalPath<UILabel>(item, "DebrisNum");
        UILabel goldNum = PublicFunction.GetComponentByLocalPath<UILabel>(item, "ConsumeNum");
        UILabel geLevel = PublicFunction.GetComponentByLocalPath<UILabel>(item, "AstrictTips");
        UILabel lv = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Level");
        GameObject upBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "Btn").gameObject;
        GameObject lockGo = PublicFunction.GetComponentByLocalPath<Transform>(item, "lock").gameObject;
        UISpriteAnimation eff = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(item, "Eff1/Sprite");
        UILabel skillEff = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Eff");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        // The button collider is re-enabled on every fill, before the index check.
        upBtn.GetComponent<BoxCollider>().enabled = true;
        // An index beyond the skill count leaves the row as it was.
        if (hero.SoulSkill.Count <= index)
        {
            return;
        }
        uint level = 0;
        // Level is the count of the last server entry whose id equals this row's soul type; it
        // stays 0 if the soul is not in the server list.
        for (int i = 0; i < serverHeroInfo.GetSoulList.Count; i++)
        {
            if (Convert.ToInt32(serverHeroInfo.GetSoulList[i].id) == hero.SoulSkill[index])
            {
                level = serverHeroInfo.GetSoulList[i].count;
            }
        }
        int MaxLv = getMaxLv(Convert.ToInt32(hero.SoulSkill[index]));

        // The target entry is the next level, or the max level once maxed. For example, level 2 of
        // 5 loads the level-3 entry, and level 5 of 5 loads the level-5 entry.
        HeroSoulSec HeroSoulSecZ = null;
        //获取（最大/当前/上一级）等级英雄神魂技能信息
        if (level >= MaxLv)
            HeroSoulSecZ = getHeroSoulSecSoulTypeAndSoulLv(Convert.ToInt32(hero.SoulSkill[index]), MaxLv);
        else
            HeroSoulSecZ = getHeroSoulSecSoulTypeAndSoulLv(Convert.ToInt32(hero.SoulSkill[index]), (int)level + 1);
        HeroSoulSec HeroSoulSecDQ = getHeroSoulSecSoulTypeAndSoulLv(Convert.ToInt32(hero.SoulSkill[index]), (int)level);
        HeroSoulSec HeroSoulSecSLJ = null;
        // The previous-level entry is loaded only above level 0; it is used to compute the gain of
        // the last upgrade.
        if (level > 0)
        {
            HeroSoulSecSLJ = getHeroSoulSecSoulTypeAndSoulLv(Convert.ToInt32(hero.SoulSkill[index]), (int)level - 1);
        }
        // Without a config entry for the target level, the row keeps its earlier name, colours and
        // handlers.
        if (HeroSoulSecZ == null)
        {
            return;
        }
        soulName.text = Game.GetLanguageByKey(HeroSoulSecZ.SoulName);
        // Shows the current level over the max level, for example 2/5.
        lv.text = string.Format("[b]{0}/{1}", level, MaxLv);


        // The popup needs a pending upgrade. The inner check fires for each server entry whose id
        // matches this row, and only when this row's soul is the one upgraded.
        if (serverHeroInfo.GetSoulList.Count > 0 && curUpSoulId != 0)
        {
            for (int i = serverHeroInfo.GetSoulList.Count - 1; i >= 0; i--)
            {
                if (Convert.ToInt32(hero.SoulSkill[index]) == curUpSoulId && Convert.ToInt32(serverHeroInfo.GetSoulList[i].id) == Convert.ToInt32(hero.SoulSkill[index]))
                {
                    float growData = 0;
                    // The gain is the full current value at level 0 or when no previous entry
                    // exists. Otherwise it is the current value minus the previous one, both
                    // converted with the current entry's property id. Example: 30 against 20 shows
                    // +10.
                    if (level == 0 || HeroSoulSecSLJ == null)
                    {
                        if (HeroSoulSecDQ.Growth.Count != 0)
                            growData = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)(HeroSoulSecDQ.Growth[0].id), HeroSoulSecDQ.Growth[0].count);
                    }
                    else
                    {
                        if (HeroSoulSecDQ.Growth.Count != 0)
                        {
                            if (HeroSoulSecSLJ.Growth.Count == 0)
                            {
                                growData = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)(HeroSoulSecDQ.Growth[0].id), HeroSoulSecDQ.Growth[0].count);
                            }
                            else
                            {
                                float dq_growData = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)(HeroSoulSecDQ.Growth[0].id), HeroSoulSecDQ.Growth[0].count);
                                float sl_growData = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)(HeroSoulSecDQ.Growth[0].id), HeroSoulSecSLJ.Growth[0].count);
                                growData = dq_growData - sl_growData;
                            }
                        }
                    }
                    string property = string.Empty;
                    // The label text uses the HeroSoulShow006 key when getGrowthData matches;
                    // otherwise it uses the property name of the first target growth entry.
                    if (getGrowthData(HeroSoulSecZ.Growth))
                    {
                        property = Game.GetLanguageByKey("HeroSoulShow006");
                    }
                    else
                    {
                        property = Game.GetLanguageByKey(CommonDefine.PropertyType(HeroSoulSecZ.Growth[0].id).name);
                    }
                    skillEff.text = string.Format("{0} +{1}", property, growData);
                    // The popup is a copy of the skillEff label placed at its position and
                    // destroyed after 0.8 s, so the original label stays as the template.
                    GameObject tipLabel = Instantiate(skillEff.gameObject) as GameObject;
                    tipLabel.transform.parent = item.transform;
                    tipLabel.transform.localScale = Vector3.one;
                    tipLabel.transform.localPosition = skillEff.transform.localPosition;
                    tipLabel.gameObject.SetActive(true);
                    Destroy(tipLabel, 0.8f);
                    // The row effect starts only if it is not already playing, so repeated redraws
                    // do not restart it.
                    if (!eff.isPlaying)
                    {
                            eff.PlayUIEff();
                    }
                }
            }
        }

        int NeedSoulLv = HeroSoulSecZ.NeedSoulLv;

        // Locked row: the total soul level is below the target's requirement. Costs and the button
        // are hidden and the lock and requirement text are shown. An unlearned soul (level 0) also
        // gets a blacked-out icon and no level label.
        if (curSoulLv < NeedSoulLv)
        {
            if (level == 0)
            {
                bg.color = Color.white;
                icon.color = Color.black;
                lv.gameObject.SetActive(false);
            }
            else
            {
                bg.color = new Color32(255, 235, 122, 255);
                icon.color = Color.white;
                lv.gameObject.SetActive(true);
            }
            fragmentNum.gameObject.SetActive(false);
            goldNum.gameObject.SetActive(false);
            upBtn.SetActive(false);
            lockGo.SetActive(true);
            geLevel.gameObject.SetActive(true);
            geLevel.text = string.Format("{0}{1} {2}", Game.GetLanguageByKey("HeroSoulShow002"), NeedSoulLv, Game.GetLanguageByKey("OfficeUI1007"));

        }
        else
        {
            // Upgradable row: the fragment cost is shown, and the gold cost is shown if present.
            // Each turns red when the player lacks it.
            if (level < MaxLv)
            {
                if (level == 0)
                {
                    bg.color = Color.white;
                    icon.color = Color.black;
                }
                else
                {
                    bg.color = new Color32(255, 235, 122, 255);
                    icon.color = Color.white;
                }
                fragmentNum.gameObject.SetActive(true);
                upBtn.SetActive(true);
                lockGo.SetActive(false);
                geLevel.gameObject.SetActive(false);
                lv.gameObject.SetActive(true);

                fragmentNum.text = string.Format("[b]{0}", HeroSoulSecZ.Stone);
                // The fragment cost is red when the bag has no entry for this hero's fragment or
                // holds fewer than Stone.
                if (playerBagProxy.heroFragmentItems.ContainsKey(Convert.ToUInt32(DBStore.instance.getHero((int)heroID).Frag)))
                {
                    if (playerBagProxy.heroFragmentItems[Convert.ToUInt32(DBStore.instance.getHero((int)heroID).Frag)].serverInfo.count < HeroSoulSecZ.Stone)
                    {
                        fragmentNum.color = Color.red;
                    }
                    else
                    {
                        fragmentNum.color = new Color32(105, 59, 33, 255);
                    }
                }
                else
                {
                    fragmentNum.color = Color.red;
                }

                // Gold is shown only when CostCoin has entries, and only its first entry is
                // displayed and checked.
                if (HeroSoulSecZ.CostCoin != null && HeroSoulSecZ.CostCoin.Count != 0)
                {
                    goldNum.gameObject.SetActive(true);
                    goldNum.text = string.Format("[b]{0}", HeroSoulSecZ.CostCoin[0].count);
                    if (!playerProxy.PlayerInfoCheck(ErrorCodeWnd.CoinType.GOLD, HeroSoulSecZ.CostCoin[0].count))
                    {
                        goldNum.color = Color.red;
                    }
                    else
                    {
                        goldNum.color = new Color32(105, 59, 33, 255);
                    }
                }
                else
                {
                    goldNum.gameObject.SetActive(false);
                }
            }
            else if (level == MaxLv)
            {
                // Maxed row: highlighted background, with no costs, no button and no lock.
                bg.color = new Color32(255, 168, 129, 255);
                icon.color = Color.white;
                fragmentNum.gameObject.SetActive(false);
                goldNum.gameObject.SetActive(false);
                upBtn.SetActive(false);
                lockGo.SetActive(false);
                geLevel.gameObject.SetActive(false);
                lv.gameObject.SetActive(true);
            }
        }

        // The atlas is changed only when one exists for SoulIcon; otherwise the row keeps its
        // current sprite.
        if (Game.GetResourceManager().GetIconAtlasByKey(HeroSoulSecZ.SoulIcon) != null)
        {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(HeroSoulSecZ.SoulIcon);
            icon.spriteName = HeroSoulSecZ.SoulIcon.ToString();
            icon.transform.localScale = Vector3.one * 0.7f;
        }
        icon.MakePixelPerfect();
        // The 0.7 scale is set again after MakePixelPerfect, so every row ends at the same scale
        // whether or not the atlas changed.
        icon.transform.localScale = Vector3.one * 0.7f;
        // The handler captures this fill's target entry and level, so each refill of the row
        // replaces it with current values.
        UIEventListener.Get(upBtn).onClick = (GameObject go) =>
        {
            if (isCanUp)
            {
                isCanUp = true;
                int frag = DBStore.instance.getHero((int)heroID).Frag;
                int stone = HeroSoulSecZ.Stone;
                // Fragments are checked first. A shortage plays sound 1001 and calls
                // ItemAndHeroFragGet with the fragment id and the amount needed.
                if (ErrorCodeWnd.PlayerBagCheck(DBStore.instance.getHero((int)heroID).Frag, stone))
                {
                    if (HeroSoulSecZ.CostCoin != null && HeroSoulSecZ.CostCoin.Count > 0)
                    {
                        // Gold is checked only when the target entry has a coin cost; a gold
                        // shortage plays only the failure sound.
                        if (ErrorCodeWnd.PlayerInfoCoin(HeroSoulSecZ.CostCoin[0].id, HeroSoulSecZ.CostCoin[0].count,false))
                        {
                            curUpSoulId = HeroSoulSecZ.SoulType;
                            // The request sends the current level. curUpSoulId is set first so the
                            // redraw after the reply shows the popup on this row.
                            HeroProxy.SendReqHeroFightSoulUp((uint)heroID, (uint)HeroSoulSecZ.SoulType, level);
                            Game.GetAudioManager().PlayUIAudio(1005);
                            isCanUp = false;
                        }
                        else
                        {
                            Game.GetAudioManager().PlayUIAudio(1001);
                        }
                    }
                    else
                    {
                        curUpSoulId = HeroSoulSecZ.SoulType;
                        HeroProxy.SendReqHeroFightSoulUp((uint)heroID, (uint)HeroSoulSecZ.SoulType, level);
                        Game.GetAudioManager().PlayUIAudio(1005);
                        isCanUp = false;
                    }
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    ErrorCodeWnd.ItemAndHeroFragGet(frag, stone);
                }
            }
        };
        // The row is named after its soul type so MSGSoulSkill can read the type back from the
        // name of the background's parent.
        item.name = HeroSoulSecZ.SoulType.ToString();
        UIEventListener.Get(bg.gameObject).onPress = MSGSoulSkill;

    }

    bool isCanUp = true;

    /// <summary>
    /// Coroutine that waits 0.8 s, then places a copy of eff under item at eff's position and
    /// destroys the copy 0.8 s later.
    /// </summary>
    private IEnumerator createEff(GameObject eff, GameObject item)
    {
        yield return new WaitForSeconds(0.8f);
        GameObject effClone = Instantiate(eff) as GameObject;
        effClone.transform.parent = item.transform;
        effClone.transform.localScale = Vector3.one;
        effClone.transform.localPosition = eff.transform.localPosition;
        effClone.gameObject.SetActive(true);
        Destroy(effClone, 0.8f);
    }




    /// <summary>
    /// 根据神魂类型和神魂等级获取英雄神魂技能信息
    /// </summary>
    /// <param name="SoulType"></param>
    /// <param name="SoulLv"></param>
    /// <returns></returns>
    public HeroSoulSec getHeroSoulSecSoulTypeAndSoulLv(int SoulType, int SoulLv)
    {
        // Linear scan of every soul config entry; it returns the first entry with this type and
        // level, or null if there is none.
        foreach (HeroSoulSec item in DBStore.instance.HeroSoulSecDic().Values)
        {
            if (item.SoulLv == SoulLv && item.SoulType == SoulType)
            {
                return item;
            }
        }
        return null;
    }


    /// <summary>
    /// Highest SoulLv among the entries of this type, or 0 if the type has none. For example,
    /// levels 1 to 5 give 5.
    /// </summary>
    public int getMaxLv(int SoulType)
    {
        int SoulLv = 0;
        foreach (HeroSoulSec item in DBStore.instance.HeroSoulSecDic().Values)
        {
            if (item.SoulType == SoulType && item.SoulLv > SoulLv)
            {
                SoulLv = item.SoulLv;
            }
        }
        return SoulLv;
    }

    /// <summary>
    /// 显示刻印信息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bl"></param>
    private void MSGSign(GameObject go, bool bl)
    {
        // Press shows the sign window for the id parsed from the pressed object's name (0 if the
        // name is not numeric); release hides it.
        if (bl)
        {
            heroSignWnd.gameObject.SetActive(true);
            int signId = 0;
            int.TryParse(go.name, out signId);
            heroSignWnd.InitHeroSign((int)heroID, signId);
        }
        else
        {
            heroSignWnd.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 打开技能tips
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bl"></param>
    private void MSGSoulSkill(GameObject go, bool bl)
    {
        // On press, reads the soul type from the row name and opens the skill tip with the server
        // level, or with 0 if the soul is unlearned. The tip's height is the sum of three
        // ancestors' local y values minus 103. Release hides the tip.
        if (bl)
        {
            int soulType = 0;
            int.TryParse(go.transform.parent.name, out soulType);
            bool isSkill = false;
            for (int i = 0; i < serverHeroInfo.GetSoulList.Count; i++)
            {
                if (Convert.ToInt32(serverHeroInfo.GetSoulList[i].id) == soulType)
                {
                    isSkill = true;
                    heroSoulSkillWnd.InitSkill((int)heroID, soulType, (int)serverHeroInfo.GetSoulList[i].count);
                    heroSoulSkillWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 103);
                    heroSoulSkillWnd.gameObject.SetActive(true);
                }
            }
            if (!isSkill)
            {
                heroSoulSkillWnd.InitSkill((int)heroID, soulType, 0);
                heroSoulSkillWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 103);
                heroSoulSkillWnd.gameObject.SetActive(true);
            }
        }
        else
        {
            heroSoulSkillWnd.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    private void MSGClose(GameObject go)
    {
        // Plays the close sound, then closes the window through the UI manager by its NAME.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(HeroSoulWnd.NAME);
    }
}
