/*
 * Drives the artifact panel for one hero. SetArtifactBase gathers the hero's artifacts keyed by
 * wear position and selects the one at the requested position. It then fills the scrolling icon
 * strip, whose clicks select other artifacts by list index. Selecting stores equipBase and mPos
 * and redraws the name, level, stars and property blocks. It then asks the parent UI_ArtifactWnd
 * to refresh and recomputes which of the strengthen, wash and star buttons work. The type field
 * records which sub-panel is open and links the open handlers (MSG*Wnd, SelectBtn) with
 * SetArtifactJurisdiction, which closes that panel once its action is no longer available.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

public class ArtifactMainWnd : MonoBehaviour
{
    /// <summary>
    /// 宝物图标循环滚动列表组件。PS:需要设置中心与数据数量以及列表项的X偏移值
    /// </summary>
    public PUIWrapContent heroIconPWC;
    public UILabel name;
    public UILabel level;
    public UISprite[] star;
    public GameObject disPar;
    public UIScrollView scrPan;
    public GameObject disItem;
    public UILabel artifactType;
    public GameObject artifactDesc;
    public GameObject replaceBtn;
    public GameObject dischargeBtn;
    public Transform icon;
    /// <summary>
    /// Which sub-panel is open. Opening one hides the replace, discharge and inherit buttons.
    /// Returning to none (in SetArtifactJurisdiction) shows them again and plays the TweenPosition
    /// on this object in reverse.
    /// </summary>
    private ArtifactType type = ArtifactType.none;
    public GameObject starBtn;
    public GameObject intensifyBtn;
    public GameObject washBtn;
    public GameObject inheritEqupBtn;
    /// <summary>
    /// The selected artifact, assigned only in SelectArtifact. RefreshArtifact, MSGDischarge and
    /// MSGOpenArtifactSwitchWnd read it, so a selection must exist before they run.
    /// </summary>
    private ArtifactProxy.EquipBase equipBase;
    /// <summary>
    /// Wear position of the selection. It is first taken from SetArtifactBase's pos argument, then
    /// re-synced from the artifact in SelectArtifact. InitAtrifactItem compares each icon's
    /// position with it, and it is sent with the replace and discharge requests.
    /// </summary>
    int mPos;
    /// <summary>
    /// The list item last drawn as selected by InitAtrifactItem. ShowLevelUpAnim plays its effect
    /// only after this has been set.
    /// </summary>
    private GameObject curSelectItemObj;
    public UISprite scrSpriteBG;
    public Transform basisProperty;
    public Transform propertyItem;
    public Transform addProperty;
    public Transform addSkill;
    public Transform exclusiveSkill;
    /// <summary>
    /// Only the y value is read: ShowArtifactDis resets the layout cursor h to 190 from it.
    /// </summary>
    Vector3 orV3 = new Vector3(0, 190, 0);
    Vector3 liftV3 = new Vector3(0,30,0);
    Vector3 propertyV3 = new Vector3(0, 25, 0);
    /// <summary>
    /// Blocks instantiated by ShowArtifactDis, which destroys them at the start of its next call
    /// before building new ones.
    /// </summary>
    List<GameObject> labelList = new List<GameObject>();
    /// <summary>
    /// Vertical layout cursor. ShowArtifactDis resets it, and LeftName, ArtifactProperty,
    /// SkillLabel and SkillDic each lower it by their row height plus a gap.
    /// </summary>
    float h;
    /// <summary>
    /// Hero artifacts keyed by wear position. If two artifacts report the same position, the one
    /// enumerated later replaces the earlier.
    /// </summary>
    Dictionary<int, ArtifactProxy.EquipBase> heroArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();
    /// <summary>
    /// Dictionary values sorted by wear position. A list index equals the icon index and the icon
    /// item's name, which is how MSGArtifactIcon maps a click back to an artifact.
    /// </summary>
    List<ArtifactProxy.EquipBase> heroArtifactList = new List<ArtifactProxy.EquipBase>();
    /// <summary>
    /// Lets ReSizeScr apply its clip change only once per component.
    /// </summary>
    bool hasResizeScr = false;
    RecruitHero heroInfo = new RecruitHero();

    /// <summary>
    /// Colour of the level label as captured on the last non-animated redraw. The level-up flash
    /// restores this colour when it ends.
    /// </summary>
    Color mOriLevelColor = Color.white;

    /// <summary>
    /// Wires the three main-action buttons and makes them visible. Their handlers assume equipBase
    /// and heroInfo are filled by SetArtifactBase.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(replaceBtn).onClick = MSGReplace;
        UIEventListener.Get(dischargeBtn).onClick = MSGDischarge;
        UIEventListener.Get(inheritEqupBtn).onClick = MSGOpenArtifactSwitchWnd;

        this.replaceBtn.gameObject.SetActive(true);
        this.dischargeBtn.gameObject.SetActive(true);           
        this.inheritEqupBtn.gameObject.SetActive(true);             
    }

    void Update()
    {

    }

    /// <summary>
    /// Shows the success tip, then plays the sprite effect found at Effect/Sprite under the big
    /// icon. The effect plays only when an item has been selected and is not already playing.
    /// </summary>
    public void ShowLevelUpAnim()
    {
        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipLevelUpSuccess"));
        if (icon != null && curSelectItemObj != null)
        {
            UISpriteAnimation iconShowEffectAnim = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(icon.gameObject, "Effect/Sprite");
            iconShowEffectAnim.gameObject.SetActive(true);
            if (!iconShowEffectAnim.isPlaying)
            {
                iconShowEffectAnim.PlayUIEff();
            }
        }
    }

    /// <summary>
    /// 装备强化之后刷新当前装备
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    public void SetArtifactBase(int heroId, int pos, bool isLevelUp = false, bool isStarUp = false)
    {
        // Set before the lookup so the icon strip uses this position even when no artifact is worn
        // there. In that case no icon gets the checked frame.
        mPos = pos;
        gameObject.SetActive(true);
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        heroInfo = heroProxy.GetRecruitHero((ulong)heroId);
        // Rebuilt on every call so artifacts the hero no longer wears drop out of the strip.
        heroArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();
        foreach (var v in heroProxy.GetRecruitHero((ulong)heroId).ArtifactBaseDic)
        {
            if (heroArtifactDic.ContainsKey((int)v.Value.ServerEquipInfo.dwWearPosition))
            {
                heroArtifactDic[(int)v.Value.ServerEquipInfo.dwWearPosition] = v.Value;
            }
            else
            {
                heroArtifactDic.Add((int)v.Value.ServerEquipInfo.dwWearPosition, v.Value);
            }
        }

        // When nothing is worn at pos, equipBase and the detail area keep the previous selection
        // untouched.
        if (heroArtifactDic.ContainsKey(pos))
        {
            SelectArtifact(heroArtifactDic[pos].ServerEquipInfo.qwEquipId, isLevelUp,isStarUp);
        }

        // Runs after SelectArtifact so that mPos is final when the icons decide which one is
        // checked.
        ShoArtifactIcon();
    }

    /// <summary>
    /// 刷新宝物
    /// </summary>
    public void RefreshArtifact()
    {
        // Redraws the current selection from equipBase without re-reading the hero or recomputing
        // button permissions.
        ShowArtifactName(equipBase);
        ShowArtifactDis(equipBase);
        ShoArtifactIcon();
    }

    /// <summary>
    /// 更新各种操作类型是否可用
    /// </summary>
    /// <param name="equipBase"></param>
    private void SetArtifactJurisdiction(ArtifactProxy.EquipBase equipBase, bool isRelics)
    {
        #region 强化权限
        // Looks up the row for the next strengthen level, e.g. level 5 queries level 6. A null
        // result means no further level exists, so strengthening is disabled.
        ArtifactStrengthen artifactStrengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(equipBase.Artifact.StrengthenId,
            (int)equipBase.ServerEquipInfo.dwStrength + 1);
        //强化权限
        if (artifactStrengthen == null)
        {
            // Dims the button, closes the strengthen window and replaces the click handler with a
            // tip.
            SetStarUpBtnColor(0.3f,intensifyBtn);
            transform.parent.GetComponent<UI_ArtifactWnd>().intensifyWnd.gameObject.SetActive(false);
            UIEventListener.Get(intensifyBtn).onClick = (obj) =>
                                                             {
                                                                 Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDD0c"));
                                                             };
            // If the strengthen panel was the open one, this brings back the main buttons, slides
            // the panel back and clears type.
            if (type == ArtifactType.intensif)
            {
                this.replaceBtn.gameObject.SetActive(true);
                this.dischargeBtn.gameObject.SetActive(true);                
                this.inheritEqupBtn.gameObject.SetActive(true);               
                GetComponent<TweenPosition>().PlayReverse();
                type = ArtifactType.none;
            }
        }
        else
        {
            // Full colour is restored only when isRelics is true, which only an icon click passes.
            // Otherwise the button keeps its earlier colour.
            if (isRelics)
            {
                SetStarUpBtnColor(1, intensifyBtn);
            }
            UIEventListener.Get(intensifyBtn).onClick = MSGIntensifyWnd;
        }

        #endregion

        #region 精炼权限

        // washBool stays true when nothing is left to refine: either WashMax is empty, or every
        // WashMax id found in vecSteelInfo has reached its cap. An empty vecSteelInfo, or any
        // matching count below its cap, makes it false. E.g. a cap of 100 with 80 steel gives
        // false, so washing stays enabled. WashMax ids missing from a non-empty vecSteelInfo do
        // not affect the result.
        bool washBool = true;
        if (equipBase.Artifact.WashMax.Count > 0)
        {
            for (int i = 0; i < equipBase.Artifact.WashMax.Count; i++)
            {
                if (equipBase.ServerEquipInfo.vecSteelInfo.Count > 0)
                {
                    for (int j = 0; j < equipBase.ServerEquipInfo.vecSteelInfo.Count; j++)
                    {
                        if ((int)equipBase.ServerEquipInfo.vecSteelInfo[j].dwId == equipBase.Artifact.WashMax[i].id)
                        {
                            if ((int)equipBase.ServerEquipInfo.vecSteelInfo[j].dwCount < equipBase.Artifact.WashMax[i].count)
                            {
                                washBool = false;
                            }
                        }
                    }
                }
                else
                {
                    washBool = false;
                }
            }
        }

        // The flag is inverted: false means refining is still possible, so this branch enables the
        // button.
        if (!washBool)
        {
            if (isRelics)
            {
                SetStarUpBtnColor(1, washBtn);
            }
            UIEventListener.Get(washBtn).onClick = MSGWashWnd;
        }
        else
        {
            SetStarUpBtnColor(0.3f, washBtn);
            transform.parent.GetComponent<UI_ArtifactWnd>().washWnd.gameObject.SetActive(false);
            UIEventListener.Get(washBtn).onClick = (obj) =>
                                                        {
                                                            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDD33"));
                                                        };
            // If the wash panel is the one open, it is closed here the same way.
            if (type == ArtifactType.wash)
            {
                this.replaceBtn.gameObject.SetActive(true);
                this.dischargeBtn.gameObject.SetActive(true);                       
                GetComponent<TweenPosition>().PlayReverse();
                type = ArtifactType.none;
            }
        }

        #endregion

        #region 升星权限

        // Next star level, using the same +1 scheme as strengthening. A null result means the star
        // cap is reached.
        ArtifactStar artifactStar = DBStore.instance.getArtifactStarbyTypeAndStar(equipBase.Artifact.StarId,
            (int)equipBase.ServerEquipInfo.dwStar + 1);
        if (artifactStar == null)
        {
            SetStarUpBtnColor(0.3f, starBtn);
            transform.parent.GetComponent<UI_ArtifactWnd>().starWnd.gameObject.SetActive(false);
            UIEventListener.Get(starBtn).onClick = (obj) =>
                                                        {
                                                            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDD13"));
                                                        };
            if (type == ArtifactType.star)
            {
                this.replaceBtn.gameObject.SetActive(true);
                this.dischargeBtn.gameObject.SetActive(true);                       
                this.inheritEqupBtn.gameObject.SetActive(true);             
                GetComponent<TweenPosition>().PlayReverse();
                type = ArtifactType.none;
            }
        }
        else
        {
            if (isRelics)
            {
                SetStarUpBtnColor(1, starBtn);
            }
            UIEventListener.Get(starBtn).onClick = MSGStarWnd;
        }

        #endregion
        // The hint sprites on the star and strengthen buttons follow the artifact's upgrade flags.
        UISprite Star = PublicFunction.GetComponentByLocalPath<UISprite>(starBtn, "Sprite");
        UISprite Intensify = PublicFunction.GetComponentByLocalPath<UISprite>(intensifyBtn, "Sprite");
        Star.gameObject.SetActive(equipBase.ISStarBool);
        Intensify.gameObject.SetActive(equipBase.ISIntensifyBool);
    }

    /// <summary>
    /// 设置升级按钮上带颜色的对象的不透明度
    /// </summary>
    /// <param name="value">不透明度</param>
    /// <param name="btn">按钮的下一级父对象</param>
    private void SetStarUpBtnColor(float value, GameObject btn)
    {
        // Only the exact value 1 paints the root widget white; any other value paints it black.
        // Child widgets take the value as alpha, and child labels keep their outline only at 1 or
        // above. E.g. 0.3 gives a black root, 30%-opaque children and labels without outline.
        if (value == 1)
        {
            if (btn.GetComponent<UIWidget>() != null)
            {
                btn.GetComponent<UIWidget>().color = Color.white;
            }
        }
        else
        {
            if (btn.GetComponent<UIWidget>() != null)
            {
                btn.GetComponent<UIWidget>().color = Color.black;
            }
        }
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject go = btn.transform.GetChild(i).gameObject;
            if (go.GetComponent<UIWidget>() != null)
            {
                go.GetComponent<UIWidget>().alpha = value;
                if (go.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置升级按钮上带颜色的对象的不透明度
    /// </summary>
    /// <param name="value">不透明度</param>
    /// <param name="btn">按钮的下一级父对象</param>
    private void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        // Sets the alpha of the root widget and of child widgets other than labels, so button text
        // stays fully opaque. The root must carry a UIWidget.
        btn.GetComponent<UIWidget>().alpha = value;
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject go = btn.transform.GetChild(i).gameObject;
            if (go.GetComponent<UIWidget>() != null && !go.GetComponent<UILabel>())
            {
                go.GetComponent<UIWidget>().alpha = value;
                if (go.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 选定宝物
    /// </summary>
    /// <param name="atrifactID"></param>
    private void SelectArtifact(ulong atrifactID,bool isLevelUp = false,bool isStarUp = false, bool isRelics = false)
    {
        // An id not found in the hero's ArtifactBaseDic leaves all state and display unchanged.
        if (heroInfo.ArtifactBaseDic.ContainsKey(atrifactID))
        {
            equipBase = heroInfo.ArtifactBaseDic[atrifactID];
            this.starBtn.gameObject.SetActive(true);            
            this.intensifyBtn.gameObject.SetActive(true);

            // The wash button appears only when the artifact's config lists WashId1 entries.
            if (equipBase.Artifact.WashId1.Count > 0)
            {
                this.washBtn.SetActive(true);
            }
            else
            {
                this.washBtn.SetActive(false);
            }

            // Re-syncs mPos so that an icon click moves the checked frame and retargets replace
            // and discharge.
            mPos = (int)equipBase.ServerEquipInfo.dwWearPosition;

            ShowArtifactName(equipBase,isLevelUp);
            ShowArtifactDis(equipBase);
            // The parent is refreshed before the permissions run, so SetArtifactJurisdiction can
            // then close whichever of its sub-windows became unavailable.
            transform.parent.GetComponent<UI_ArtifactWnd>().RefreshArtifact(atrifactID, isStarUp);
            SetArtifactJurisdiction(equipBase, isRelics);
        }
    }

    /// <summary>
    /// 展示左边列表
    /// </summary>
    private void ShowArtifactData()
    {

    }

    /// <summary>
    /// 展示宝物图标
    /// </summary>
    private void ShoArtifactIcon()
    {
        // A fresh sorted list is built each time so that icon indices match list positions.
        heroArtifactList = new List<ArtifactProxy.EquipBase>(heroArtifactDic.Values);
        heroArtifactList.Sort(SortEquip);

        // Resets the wrap list to show every artifact from index 0 with this file's draw and click
        // callbacks. The scroll view under it is then disabled, so the strip does not drag.
        heroIconPWC.maxNum = heroArtifactList.Count;
        heroIconPWC.first = 0;
        heroIconPWC.updateItemCallback = InitAtrifactItem;
        heroIconPWC.clickCallback = MSGArtifactIcon;
        heroIconPWC.Reset(false);
        heroIconPWC.transform.parent.GetComponent<UIScrollView>().enabled = false;
    }

    /// <summary>
    /// 装备部位顺序比较
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private int SortEquip(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        // Orders ascending by wear position. E.g. positions 2 and 5 give -3, so 2 comes first.
        return (int)(a.ServerEquipInfo.dwWearPosition - b.ServerEquipInfo.dwWearPosition);  
    }

    /// <summary>
    /// 初始化图标
    /// </summary>
    /// <param name="item">图标对象</param>
    /// <param name="index">图标的索引</param>
    void InitAtrifactItem(GameObject item, int index)
    {
        // The index stored as the item name is what MSGArtifactIcon parses back on click.
        item.name = index.ToString();
        Transform iconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "IconPar");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        GameObject btnIcon = null;
        bool isBool = false;

        ArtifactProxy.EquipBase equipBase = heroArtifactList[index];
        // Reuses an existing BtnIcon child if the recycled item has one. Otherwise null is passed
        // so the resource manager supplies the icon object.
        for (int i = 0; i < iconPar.childCount; i++)
        {
            GameObject child = iconPar.transform.GetChild(i).gameObject;
            if (child.name.Equals("BtnIcon"))
            {
                btnIcon = Game.GetResourceManager().GetIconByKey(child, equipBase.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
                isBool = true;
            }
        }
        if (!isBool)
        {
            btnIcon = Game.GetResourceManager().GetIconByKey(btnIcon, equipBase.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);	
        }

        btnIcon.name = "BtnIcon";
        btnIcon.transform.parent = iconPar.transform;
        btnIcon.transform.localPosition = Vector3.zero;

        btnIcon.GetComponent<UIIconManager>().SetNewHeroLv(equipBase.Strengthen.Level);
        btnIcon.GetComponent<UIIconManager>().SetStar(equipBase.Star.Star, true);

        // The icon at the selected position is drawn at 0.8 scale with the checked frame and
        // remembered in curSelectItemObj. All other icons use 0.7 scale without the frame.
        if (equipBase.ServerEquipInfo.dwWearPosition == mPos)
        {
            btnIcon.transform.localScale = Vector3.one * 0.8f;
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(true);
            curSelectItemObj = item;
        }
        else
        {
            btnIcon.transform.localScale = Vector3.one * 0.7f;
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        }

        // The upgrade marker shows when either star-up or strengthening is possible.
        btnIcon.GetComponent<UIIconManager>().ShowUpgradeSp(equipBase.ISStarBool || equipBase.ISIntensifyBool);

        // The icon's own collider is turned off. The click handler reads the index from the list
        // item's name set above.
        btnIcon.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 展示宝物名称
    /// </summary>
    /// <param name="info"></param>
    private void ShowArtifactName(ArtifactProxy.EquipBase info, bool isLevelUp = false)
    {
        // The name is coloured by the item's rarity colour, and the slot label comes from the
        // artifact's Type.
        Item item = DBStore.instance.getItem(info.Artifact.Id);
        name.text = CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
        artifactType.text = Game.GetLanguageByKey(DBStore.instance.getArtifactSlot(info.Artifact.Type).NameLang);

        string localPath = string.Empty;

        GameObject iconBtn = null;
        // Picks the existing child whose name contains iconBtn, the last one if several match, so
        // the big icon is reused rather than duplicated.
        for (int i = 0; i < icon.childCount; i++)
        {
            if (icon.GetChild(i).name.Contains("iconBtn"))
            {
                iconBtn = icon.GetChild(i).gameObject;
            }
        }

        iconBtn = Game.GetResourceManager().GetIconByKey(iconBtn, info.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
        iconBtn.transform.parent = icon.transform;
        iconBtn.transform.localScale = Vector3.one * 0.8f;
        iconBtn.transform.localPosition = Vector3.zero;
        iconBtn.name = "iconBtn";

        // There are five career slots, named 1 to 5 under artifactDesc. All are hidden, then the
        // first Career entries fill them in order with the job icon sprite. Careers beyond the
        // fifth are not shown.
        List<UISprite> jjbordTip = new List<UISprite>();

        jjbordTip.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "1"));
        jjbordTip.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "2"));
        jjbordTip.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "3"));
        jjbordTip.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "4"));
        jjbordTip.Add(PublicFunction.GetComponentByLocalPath<UISprite>(artifactDesc, "5"));
        for (int i = 0; i < jjbordTip.Count; i++)
        {
            jjbordTip[i].gameObject.SetActive(false);
        }
        if (info.Artifact.Career.Count > 0)
        {
            for (int i = 0; i < info.Artifact.Career.Count; i++)
            {
                if (i < jjbordTip.Count)
                {
                    jjbordTip[i].spriteName = CommonDefine.jobIcon(info.Artifact.Career[i])[1];
                    jjbordTip[i].gameObject.SetActive(true);
                }
            }
        }

        // Level-up flash: the label scales to 1.4 over 0.2 s. On the first finish it shows the new
        // level in green and plays back down after 0.1 s. On the second finish it returns to
        // mOriLevelColor. count lives in the closure to tell the two finishes apart.
        if (isLevelUp)
        {            
            TweenScale ts = level.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.ResetToBeginning();
            }
            else
            {
                ts = level.gameObject.AddComponent<TweenScale>();
            }
            ts.duration = 0.2f;
            ts.to = Vector3.one * 1.4f;

            level.color = new Color(mOriLevelColor.r, mOriLevelColor.g, mOriLevelColor.b, 1);

            int count = 0;
            ts.AddOnFinished(new EventDelegate(()=>
            {
                level.text = Game.GetLanguageByKey("EquipUI000053", info.ServerEquipInfo.dwStrength);

                
                if (count == 0)
                {
                    level.color = new Color32(88, 180, 0, 255);
                }
                else
                {
                    level.color = new Color(mOriLevelColor.r, mOriLevelColor.g, mOriLevelColor.b, 1);
                }

                ts.delay = 0.1f;
                if (count == 0)
                {
                    ts.PlayReverse();
                }
                count ++;
            }));
            ts.PlayForward();
        }
        else
        {
            // The plain path records the label's current colour as the one the flash returns to.
            mOriLevelColor = new Color(level.color.r, level.color.g, level.color.b, 1);
            level.text = Game.GetLanguageByKey("EquipUI000053", info.ServerEquipInfo.dwStrength);
        }

        ShowArtifactStar((int)info.ServerEquipInfo.dwStar);
    }

    /// <summary>
    /// 展示宝物星级
    /// </summary>
    /// <param name="starNum">宝物星级</param>
    private void ShowArtifactStar(int starNum)
    {
        // When stars exceed the sprite count, every slot shows a plain star and the first (starNum
        // - slots) use the Star5 sprite. E.g. with 10 slots, 13 stars gives 3 Star5 sprites then 7
        // plain ones. Otherwise the first starNum slots are plain and the rest use StarB.
        bool isSilver = false;
        int beyond = 0;    //超过十星的值

        if (starNum > star.Length)
        {
            beyond = starNum - star.Length;
        }

        if (beyond != 0)
        {
            for (int i = 0; i < star.Length; i++)
            {
                star[i].spriteName = "SG_UI_ACustomsPass_Star";
                star[i].gameObject.SetActive(true);
                if (i < beyond)
                {
                    star[i].spriteName = "SG_UI_ACustomsPass_Star5";
                }
            }
        }
        else
        {
            for (int i = 0; i < star.Length; i++)
            {
                if (i < starNum)
                {
                    star[i].spriteName = "SG_UI_ACustomsPass_Star";
                }
                else
                {
                    star[i].spriteName = "SG_UI_ACustomsPass_StarB";
                }
            }
        }
    }

    /// <summary>
    /// 显示宝物描述信息
    /// </summary>
    /// <param name="info"></param>
    private void ShowArtifactDis(ArtifactProxy.EquipBase info)
    {
        // Removes the blocks built for the previous selection before rebuilding.
        if (labelList.Count > 0)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                Destroy(labelList[i]);
            }
        }
        // labelNumber counts the rows of the block being built. Later blocks also use it to place
        // themselves.
        h = orV3.y;
        int labelNumber = 0;
        //如果初始属性大于0
        if (info.InitialProperty.Count > 0)
        {
            GameObject initalPropertyObj = Instantiate(basisProperty.gameObject) as GameObject;
            initalPropertyObj.SetActive(true);
            Transform itemPar = PublicFunction.GetComponentByLocalPath<Transform>(initalPropertyObj, "PropertyPar");
            UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(initalPropertyObj, "BG");
            initalPropertyObj.transform.parent = disPar.transform;
            initalPropertyObj.transform.localScale = Vector3.one;
            initalPropertyObj.transform.localPosition = new Vector3(0, h);

            // Zero values and the Fight entry get no row. Each row sits 30 below the previous one
            // starting at y = 5, so the third row is at -55.
            foreach (var prop in info.InitialProperty)
            {
                if(prop.Value != 0)
                {
                    if (prop.Key != CommonDefine.HeroProperty.Fight)
                    {
                        GameObject initalItem = Instantiate(propertyItem.gameObject) as GameObject;
                        initalItem.SetActive(true);
                        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(initalItem, "PropertyName");
                        UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(initalItem, "PropertyValue");
                        name.text = Game.GetLanguageByKey(Game.GetLanguageByKey(CommonDefine.PropertyType((int)prop.Key).name));
                        name.color = new Color32(109, 74, 42, 255);
                        value.text = string.Format("[b]{0}", prop.Value);
                        initalItem.transform.parent = itemPar;
                        initalItem.transform.localPosition = new Vector3(0, 5 - 30 * (labelNumber), 0);
                        initalItem.transform.localScale = Vector3.one;
                        labelNumber++;
                    }
                }
                
            }
            // The background is 230 wide and 32 per row, e.g. 4 rows make it 128 high.
            bg.SetDimensions(230,32*labelNumber);
            labelList.Add(initalPropertyObj);
        }
        //如果加工属性大于0
        if (info.ServerEquipInfo.vecSteelInfo.Count > 0)
        {
            GameObject addItemObj = Instantiate(addProperty.gameObject) as GameObject;
            addItemObj.SetActive(true);
            
            Transform addValueObj = PublicFunction.GetComponentByLocalPath<Transform>(addItemObj, "PropertyPar");
            addItemObj.transform.parent = disPar.transform;
            addItemObj.transform.localScale = Vector3.one;

            // The steel block is placed from the initial block's row count, e.g. 4 rows puts it at
            // 140. labelNumber is then reset to stack the steel rows upward, 30 apart.
            addItemObj.transform.localPosition = new Vector3(0, labelNumber*30+20);
            labelNumber = 0;
            for (int i = 0; i < info.ServerEquipInfo.vecSteelInfo.Count; i++)
            {
                GameObject addItem = Instantiate(propertyItem.gameObject) as GameObject;
                addItem.SetActive(true);
            
                UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(addItem, "PropertyName");
                UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(addItem, "PropertyValue");

                name.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.ServerEquipInfo.vecSteelInfo[i].dwId).name);
                value.text = string.Format("[b]{0}", (int)info.ServerEquipInfo.vecSteelInfo[i].dwCount);

                addItem.transform.parent = addValueObj;
                addItem.transform.localPosition = new Vector3(0, (30 * (labelNumber)), 0);
                addItem.transform.localScale = Vector3.one;
                labelNumber++;
            }
            labelList.Add(addItemObj);
        }

        // Only the first star skill is listed, with its name and level, at the parent's origin.
        if (info.Star != null)
        {
            if (info.Star.SkillId.Count > 0)
            {
                Skill skill = DBStore.instance.getSkill(info.Star.SkillId[0]);
                if (skill != null)
                {
                    GameObject skillObj = Instantiate(addSkill.gameObject) as GameObject;                    
                    skillObj.transform.parent = disPar.transform;
                    skillObj.transform.localScale = Vector3.one;
                    skillObj.transform.localPosition = Vector3.zero;

                    UILabel skillName = PublicFunction.GetComponentByLocalPath<UILabel>(skillObj, "Name");
                    UILabel skillDes = PublicFunction.GetComponentByLocalPath<UILabel>(skillObj, "Desc");
                    skillName.text = string.Format("[b]{0} {1}{2}", Game.GetLanguageByKey(skill.NameID), Game.GetLanguageByKey("Upgrade000002"), skill.SkillLevel);
                    skillDes.text = Game.GetLanguageByKey(skill.DescID);
                    labelList.Add(skillObj);
                }
            }
            // The exclusive skill goes 30 per row plus 20 above the origin. labelNumber holds the
            // steel row count when steel exists, otherwise the initial property count.
            if (info.Star.SpeSkillId != 0)
            {
                Skill SpeSkill = DBStore.instance.getSkill(info.Star.SpeSkillId);
                if (SpeSkill != null)
                {
                    GameObject SpeSkillObj = Instantiate(exclusiveSkill.gameObject) as GameObject;
                    UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(SpeSkillObj, "BG");
                    SpeSkillObj.gameObject.SetActive(true);
                    SpeSkillObj.transform.parent = disPar.transform;
                    SpeSkillObj.transform.localScale = Vector3.one;
                    SpeSkillObj.transform.localPosition = new Vector3(0, 30 * (labelNumber)+20,0);
                    UILabel skillDes = PublicFunction.GetComponentByLocalPath<UILabel>(SpeSkillObj, "Desc");
                    skillDes.text = Game.GetLanguageByKey(SpeSkill.DescID);
                    labelList.Add(SpeSkillObj);
                }
            }
        }
    }

    /// <summary>
    /// Builds a heading row from disItem at the cursor minus addH and lowers h by the label height
    /// plus addH. The object is named after its height, and special-skill headings are orange.
    /// </summary>
    private GameObject LeftName(string name, int addH = 10, bool isSpeSkill = false)
    {
        GameObject go = Instantiate(disItem) as GameObject;
        UILabel lName = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LeftName");
        lName.text = Game.GetLanguageByKey(name);
        lName.gameObject.SetActive(true);
        go.name = lName.height.ToString();
        go.SetActive(true);
        go.transform.parent = disPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, h - addH, 0);
        h -= lName.height + addH;

        if (isSpeSkill)
        {
            lName.color = new Color32(255, 117, 0, 255);
        }
        else
        {
            lName.color = new Color32(80, 57, 44, 255);
        }
        return go;
    }

    /// <summary>
    /// Property row from disItem placed 5 below the cursor. h drops by the name height plus 5, and
    /// refined (isSteel) names are drawn in a separate colour.
    /// </summary>
    private GameObject ArtifactProperty(int propertyID, string propertyName, int propertyValue, bool isSteel = false)
    {
        GameObject go = Instantiate(disItem) as GameObject;
        UILabel proName = PublicFunction.GetComponentByLocalPath<UILabel>(go, "PropertyName");
        UILabel proValue = PublicFunction.GetComponentByLocalPath<UILabel>(go, "PropertyValue");

        proName.text = propertyName;
        proValue.text = string.Format("[b]{0}", propertyValue);
        proName.gameObject.SetActive(true);
        proValue.gameObject.SetActive(true);
        go.name = proName.height.ToString();
        go.transform.parent = disPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, h - 5, 0);
        h -= proName.height + 5;
        go.SetActive(true);

        if (isSteel)
        {
            proName.color = new Color32(193, 66, 0, 255);
        }
        else
        {
            proName.color = new Color32(80, 57, 44, 255);
        }

        return go;
    }

    /// <summary>
    /// Skill row with a fixed heading and the name and level text, placed 15 below the cursor. h
    /// drops by the level label height plus 15.
    /// </summary>
    private GameObject SkillLabel(string skillName, int skillLevel)
    {
        GameObject go = Instantiate(disItem) as GameObject;
        UILabel lName = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LeftName");
        UILabel sLevel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "SkillLevel");
        lName.text = Game.GetLanguageByKey("Artifact00011");
        lName.color = new Color32(80, 57, 44, 255);
        sLevel.text = string.Format("[b]{0} {1}{2}", skillName, Game.GetLanguageByKey("Upgrade000002"), skillLevel);
        lName.gameObject.SetActive(true);
        sLevel.gameObject.SetActive(true);
        go.name = sLevel.height.ToString();
        go.transform.parent = disPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, h - 15, 0);
        h -= sLevel.height + 15;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Description row placed 8 above the cursor, while h still drops by its height plus 8. Line
    /// spacing is fixed at 4.
    /// </summary>
    private GameObject SkillDic(string dic)
    {
        GameObject go = Instantiate(disItem) as GameObject;
        UILabel sDic = PublicFunction.GetComponentByLocalPath<UILabel>(go, "SkillDes");
        sDic.text = dic;
        sDic.gameObject.SetActive(true);
        sDic.spacingY = 4;
        go.name = sDic.height.ToString();
        go.transform.parent = disPar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, h + 8, 0);
        h -= sDic.height + 8;
        go.SetActive(true);
        return go;
    }

    #region 按钮点击事件

    /// <summary>
    /// 宝物替换
    /// </summary>
    private void MSGReplace(GameObject go)
    {
        // Tells the parent to move its main view, then opens the selection window. The argument
        // string is hero uid, wear position, 3 and 0, comma-separated.
        Game.GetAudioManager().PlayUIAudio(700039);
        transform.parent.GetComponent<UI_ArtifactWnd>().MainMove(true);
        
        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, false, string.Format("{0},{1},{2},{3}", heroInfo.Uid, mPos, 3, 0),EUILayer.MaxLayer);
    }

    /// <summary>
    /// 宝物卸下
    /// </summary>
    private void MSGDischarge(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Sends a wear request for the selected artifact at mPos with byWearFlag 2. It needs
        // equipBase to be set.
        ArtifactProxy.SendReqWearEquip(new NGReqWearEquip { qwEquipId = equipBase.ServerEquipInfo.qwEquipId, dwHeroId = (uint)heroInfo.Uid, dwPostion = (uint)mPos, byWearFlag = 2});
    }

    /// <summary>
    /// 宝物强化界面
    /// </summary>
    public void MSGIntensifyWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Opens the strengthen sub-window, hides the three main buttons and records the mode so
        // SelectBtn dims this button.
        transform.parent.GetComponent<UI_ArtifactWnd>().SetIntensifyWnd();
        this.replaceBtn.gameObject.SetActive(false);            this.dischargeBtn.gameObject.SetActive(false);          this.inheritEqupBtn.gameObject.SetActive(false);           
        type = ArtifactType.intensif;

        SelectBtn(type);
    }

    /// <summary>
    /// 宝物升星界面
    /// </summary>
    public void MSGStarWnd(GameObject go)
    {

        // Star-up is gated by player level. When the gate fails, the tip is filled with a value
        // from the role base entry 162.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_STAR))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            transform.parent.GetComponent<UI_ArtifactWnd>().SetUpgradeStar();
            this.replaceBtn.gameObject.SetActive(false);        this.dischargeBtn.gameObject.SetActive(false);          this.inheritEqupBtn.gameObject.SetActive(false);            
            type = ArtifactType.star;

            SelectBtn(type);
        }
        else
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipAdd141001", DBStore.instance.getRoleBase(162).Value));
        }
    }

    /// <summary>
    /// 打开宝物继承选择界面
    /// </summary>
    /// <param name="go"></param>
    private void MSGOpenArtifactSwitchWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The inherit window receives the selected artifact's equip id, so equipBase must be set.
        Game.GetUIManager().OpenWnd(ArtifactSwitchWnd.NAME,true,false,equipBase.ServerEquipInfo.qwEquipId,EUILayer.MaxLayer);
    }

    //按钮点击 切换动画
    void SelectBtn(ArtifactType type)
    {
        // Resets all three buttons to full alpha, then dims the one matching type to 0.6. With
        // none, all stay full.
        SetStarUpBtnAlpha(1, intensifyBtn);
        SetStarUpBtnAlpha(1, starBtn);
        SetStarUpBtnAlpha(1, washBtn);
        switch (type)
        {
            case ArtifactType.intensif:
                SetStarUpBtnAlpha(0.6f, intensifyBtn);
                break;
            case ArtifactType.star:
                SetStarUpBtnAlpha(0.6f, starBtn);
                break;
            case ArtifactType.wash:
                SetStarUpBtnAlpha(0.6f, washBtn);
                break;
        }
    }

    /// <summary>
    /// 宝物精炼界面
    /// </summary>
    private void MSGWashWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        transform.parent.GetComponent<UI_ArtifactWnd>().SetWash();
        this.replaceBtn.gameObject.SetActive(false);            this.dischargeBtn.gameObject.SetActive(false);  this.inheritEqupBtn.gameObject.SetActive(false);       
        type = ArtifactType.wash;

        SelectBtn(type);
    }

    /// <summary>
    /// 强化伸展滚动栏
    /// </summary>
    private void ReSizeScr()
    {
        // On first use, sets the panel clip to 404 by 380 centred, moves its parent down 25 and
        // resets the scroll position.
        if (!hasResizeScr)
        {
            hasResizeScr = true;

            scrPan.gameObject.GetComponent<UIPanel>().baseClipRegion = new Vector4(0,0,404,380);
            scrPan.transform.parent.transform.localPosition = new Vector3(0,-25,0);
            scrPan.ResetPosition();
        }
    }

    /// <summary>
    /// 装备列表图标事件
    /// </summary>
    /// <param name="go"></param>
    private void MSGArtifactIcon(GameObject go)
    {
        // A name that fails to parse leaves index at 0, i.e. the first artifact. isRelics is
        // passed as true so the available buttons regain full colour. SelectBtn then re-dims the
        // open panel's button, because type may have been reset during selection. RefreshList
        // redraws the strip so the checked frame follows mPos.
        Game.GetAudioManager().PlayUIAudio(700013);
        int index = 0;
        int.TryParse(go.name, out index); 
        SelectArtifact(heroArtifactList[index].ServerEquipInfo.qwEquipId, false, false, true);
        SelectBtn(type);

        heroIconPWC.RefreshList();
    }

#endregion

    /// <summary>
    /// Sub-panel modes stored in type. none means the main buttons are shown.
    /// </summary>
    public enum ArtifactType
    {
        none = 0,
        intensif = 1,
        star = 2,
        wash = 3,
    }

}
