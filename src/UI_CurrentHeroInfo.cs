/*
 * Drives the current-hero panel: it fills labels, stars, experience and fragment bars from a
 * CurrentHeroData plus HeroProxy and DBStore lookups, loads the hero, mount and shadow models into
 * moderPlace, and wires every button to a window or server request. Recruited heroes go through
 * SetHeroData (full setup, model load) and later RefreshHeroData (labels only). Unrecruited heroes
 * go through ShowDHero and RefreshDHero, which set herotype to dhero. The shared tid field holds
 * the hero ID that every lookup and click handler reads, so a setup call must run before any click
 * or refresh. Press and drag events on moveBox feed Update, which spins the model each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using Battle;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

/// <summary>
/// 当前英雄信息
/// </summary>
public class UI_CurrentHeroInfo : MonoBehaviour 
{
    /// <summary>
    /// 英雄星星
    /// </summary>
    public UISprite[] starS;

    /// <summary>
    /// 英雄名字
    /// </summary>
    public UILabel name;


    /// <summary>
    ///  英雄等级
    /// </summary>
    public UILabel lv;

    /// <summary>
    /// 英雄品质（晋级）
    /// </summary>
    public UILabel grade;

    /// <summary>
    /// 英雄品质（神将）
    /// </summary>
    public UILabel quality;

    /// <summary>
    /// 英雄定位（职务）
    /// </summary>
    public UISprite profession;

    /// <summary>
    /// 定位背景
    /// </summary>
    public UISprite professionBg;

    /// <summary>
    /// 经验条
    /// </summary>
    public UISlider expSpr;

    /// <summary>
    /// 经验条显示
    /// </summary>
    public UILabel expLab;

    /// <summary>
    /// 战斗力
    /// </summary>
    public UILabel fighting;

    /// <summary>
    /// 模型显示区域
    /// </summary>
    public Transform moderPlace;
    
    /// <summary>
    /// 阵营
    /// </summary>
    public UISprite country;

    /// <summary>
    /// 定位文字
    /// </summary>
    public UILabel professionLb;

    /// <summary>
    /// 等级按钮
    /// </summary>
    public GameObject upgradeBtn;

    /// <summary>
    /// 升星条（碎片）
    /// </summary>
    public UISlider starSpr;

    /// <summary>
    /// 升星条显示（碎片）
    /// </summary>
    public UILabel starLab;

    /// <summary>
    /// 晋级/突破(碎片)进度
    /// </summary>
    public GameObject starBtn;

    /// <summary>
    /// 觉醒按钮
    /// </summary>
    Transform rebirthBtn;

    /// <summary>
    /// 兵书系统
    /// </summary>
    Transform armsBtn;
    /// <summary>
    /// Transform whose six children named "1" to "6" ShowArmsSprList lays out and fades in; shown
    /// only when the arms feature is unlocked by player level.
    /// </summary>
    Transform armsBG;
    /// <summary>
    /// Found under the parent object, not under this one, so it can be opened and refreshed
    /// independently of this panel's hierarchy.
    /// </summary>
    UI_HeroArmsWnd armsWnd;
    /// <summary>
    /// 抽取将魂
    /// </summary>
    public GameObject heroSoulBtn;
    /// <summary>
    /// 点击转化
    /// </summary>
    public GameObject fragConvert;

    /// <summary>
    /// 特效面板
    /// </summary>
    public GameObject uiEff;

    /// <summary>
    /// 新增将星按钮
    /// </summary>
    public GameObject addStar;

    /// <summary>
    /// 场景英雄
    /// </summary>
    GameObject heroModel;

    /// <summary>
    /// 坐骑
    /// </summary>
    GameObject mountModel;

    /// <summary>
    /// 影子模型
    /// </summary>
    GameObject shadeModel;

    /// <summary>
    /// 英雄实例tid
    /// </summary>
    int tid;

    /// <summary>
    /// 坐骑TID
    /// </summary>
    int mountTid=0;

    /// <summary>
    /// Drag surface: Start routes its press, drag and click events to OnPress, OnDrag and OnClick.
    /// </summary>
    public GameObject moveBox;

    /// <summary>
    /// Seconds of real time after Start before Update will rotate the model.
    /// </summary>
    float updateInterval = 0.5f;
    /// <summary>
    /// Set once in Start; Update compares against it but never advances it.
    /// </summary>
    double lastInterval;
    /// <summary>
    /// Spin direction chosen in OnDrag: true means a rightward drag, which Update turns into
    /// negative Y rotation.
    /// </summary>
    bool spinROL = false;
    /// <summary>
    /// True while the last drag event moved more than one pixel horizontally; cleared by a small
    /// drag or by releasing the press.
    /// </summary>
    bool moveBl = false;
    /// <summary>
    /// Mirrors the press state of moveBox; Update only rotates while it is true.
    /// </summary>
    bool isSpin = false;
   
    /// <summary>
    /// Degrees per frame Update rotates by, half the horizontal drag delta.
    /// </summary>
    float moveSum;

    /// <summary>
    /// 去打武将
    /// </summary>
    bool IsComeHeroRecruit = false;

    /// <summary>
    /// 武将突破特效
    /// </summary>
    public GameObject Eff1;
    /// <summary>
    /// 武将升星特效
    /// </summary>
    public GameObject Eff2;
    /// <summary>
    /// 武将飞星特效
    /// </summary>
    public GameObject Eff3;

    /// <summary>
    /// 玩家战斗力
    /// </summary>
    [HideInInspector]
    public int fight;

    /// <summary>
    /// Grade label found in InitObj; ShowName fills it only for heroes whose DB row has a nonzero
    /// Limit.
    /// </summary>
    UILabel gradeLabel;

    /// <summary>
    /// 升级界面引用
    /// </summary>
    public UI_UpgradeLevelWnd heroUpgradeLevelWnd;

    /// <summary>
    /// Layout of the six arms backdrop sprites, keyed by Arms.Type (1 to 3); index i matches sprite
    /// "i+1". A Type outside these keys makes ShowArmsSprList throw on lookup.
    /// </summary>
    Dictionary<int, List<Vector3>> armsBGpos = new Dictionary<int, List<Vector3>>()
    {
        {3, new List<Vector3>(){new Vector3(-251,0),new Vector3(-185,-4),new Vector3(-125,-5),new Vector3(-41,-5),new Vector3(27,-4),new Vector3(105,0)}},
        {2, new List<Vector3>(){new Vector3(-251,19),new Vector3(-180,2),new Vector3(-117,-12),new Vector3(-51,-12),new Vector3(6,2),new Vector3(81,19)}},
        {1, new List<Vector3>(){new Vector3(-273,28),new Vector3(-204,23),new Vector3(-147,-16),new Vector3(-57,16),new Vector3(9,23),new Vector3(78,28)}},
    };
    /// <summary>
    /// Uniform scale per sprite, same keys and indexing as armsBGpos; the outer pairs stay at 1.0
    /// and the middle pair is smallest, e.g. Type 2 gives 1.00, 0.75, 0.56, 0.56, 0.75, 1.00.
    /// </summary>
    Dictionary<int, List<float>> armsBGSize = new Dictionary<int, List<float>>()
    {
        {3, new List<float>(){1.00f,0.86f,0.68f,0.68f,0.86f,1.00f}},
        {2, new List<float>(){1.00f,0.75f,0.56f,0.56f,0.75f,1.00f}},
        {1, new List<float>(){1.00f,0.84f,0.69f,0.69f,0.84f,1.00f}},
    };

    /// <summary>
    /// Picks which proxy lookup the arms handlers use: hero means GetRecruitHero, dhero means
    /// GetDRectuitHeroID. Set by each setup path.
    /// </summary>
    HeroType herotype = HeroType.hero;
    /// <summary>
    /// Hooks input once; InitObj is called again by every setup method, so path lookups also
    /// succeed when those run before Start.
    /// </summary>
    void Start()
    {
        // Press, drag and click on the same box cooperate: press gates spinning, drag sets speed
        // and direction, click plays the special idle.
        UIEventListener.Get(moveBox).onPress = OnPress;
        UIEventListener.Get(moveBox).onDrag = OnDrag;
        UIEventListener.Get(moveBox).onClick = OnClick;
        lastInterval = Time.realtimeSinceStartup;
       
        // The upgrade button only opens the level-up window; the add-star button opens the
        // fragment source tips for the current tid.
        UIEventListener.Get(upgradeBtn).onClick = MSGHeroUpgrade;
        UIEventListener.Get(addStar).onClick = MSGAddHeroFragment;

        // 初始化Obj
        InitObj();
    }

    /// <summary>
    /// 初始化Obj名称
    /// </summary>
    void InitObj()
    {
        // Looks up child objects by fixed relative paths; any renamed node makes the following
        // GetComponent or listener setup fail. Reassigning onClick each call replaces the handler
        // rather than adding one.
        rebirthBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroWnd/CurrentHero/Anchor/RebirthBtn");
        armsBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroWnd/Anchor/ArmsBtn");
        armsWnd = PublicFunction.GetComponentByLocalPath<UI_HeroArmsWnd>(transform.parent.gameObject, "HeroArmsAnchor/HeroArmsWnd");
        armsBG = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/ArmsBG");
        gradeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "HeroWnd/CurrentHero/Anchor/Grade");
        
        // 为英雄觉醒按钮添加监听事件
        UIEventListener.Get(rebirthBtn.gameObject).onClick = MSGRebirth;
        // 为兵书按钮添加监听事件
        UIEventListener.Get(armsBtn.gameObject).onClick = MSGArmsBtn;
    }

    /// <summary>
    /// Opens the rebirth window for the current tid on the top UI layer after a click sound.
    /// </summary>
    void MSGRebirth(GameObject go)
    {
        global::Game.GetAudioManager().PlayUIAudio(1001, 0f);
        Game.GetUIManager().OpenWnd(HeroRebirthWnd.NAME, false, false, tid, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Activates the arms window first, then initialises it from the recruited or unrecruited
    /// record, depending on which setup path last ran.
    /// </summary>
    public void MSGArmsBtn(GameObject go)
    {
        global::Game.GetAudioManager().PlayUIAudio(1001, 0f);
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        armsWnd.gameObject.SetActive(true);
        // Each argument re-queries the proxy for the same tid; for herotype hero the record must
        // exist or the chained property access throws.
        if(herotype == HeroType.hero)
            armsWnd.InitHeroArms(tid, proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB, proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsPropDB, proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsSkillID);
        else
            armsWnd.InitDHeroArms(tid, proxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB, proxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsPropDB, proxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsSkillID);
    }

    /// <summary>
    /// Releasing stops rotation at once by clearing moveBl as well, so the next press waits for a
    /// fresh drag before spinning.
    /// </summary>
    void OnPress(GameObject go, bool isPressed)
    {
        isSpin = isPressed;
        if (!isPressed)
        {   
            moveBl = false;
        }
    }

    void OnScroll(GameObject go, float delta)
    { 

    }
    
    /// <summary>
    /// 点击模型
    /// </summary>
    /// <param name="go"></param>
    public void OnClick(GameObject go)
    {
        // Ignores clicks while SpeIdle is already playing, so repeated taps do not restart the
        // clip or stack sounds. Also called with null after a model loads, to play the clip
        // automatically.
        if (heroModel != null && !heroModel.transform.FindChild("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle"))
        { 
            // Models without a SpeIdle clip skip the hero part; the mount part below still checks
            // its own clip.
            if (heroModel != null && heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle"))
            {
                // Drops any pending return to Idle, so only the Invoke scheduled below decides
                // when the clip ends.
                CancelInvoke("CutAnimation");
                Game.GetAudioManager().SetUIAudioStop();
                heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
                // Clip length in seconds sets when CutAnimation crossfades back, e.g. a 2.5 s clip
                // returns to Idle 2.5 s after the click.
                float len = heroModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
                Hero hero = DBStore.instance.getHero(tid);
                // Delay and ModelSoundID are read as parallel lists: sound i plays after Delay[i]
                // seconds, so ModelSoundID needs at least as many entries as Delay.
                if (hero.Delay.Count > 0)
                {
                    for (int i = 0; i < hero.Delay.Count; i++)
                    {
                        Game.GetAudioManager().PlayUIAudio(hero.ModelSoundID[i], hero.Delay[i]);
                    }
                }
                // Uses Invoke by method name, so CutAnimation must keep that exact name.
                Invoke("CutAnimation", len);
            }

            //播放坐骑动作
            if (mountModel != null && mountModel.transform.FindChild("Mesh").GetComponent<Animation>().GetClip("SpeIdle"))
            {
                // Mount's special idle is not timed separately; CutAnimation returns both models
                // to Idle together.
                mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
            }
        }  
    }

    
    /// <summary>
    /// 英雄声音
    /// </summary>
    void PlayHeroAudio()
    { 
        Hero hero = DBStore.instance.getHero(tid);
   
    }

    /// <summary>
    /// Clones the artifact bonus table before the coroutine runs, so later changes in the proxy
    /// cannot alter the dictionary while it is being enumerated across yields.
    /// </summary>
    public void UIEff()
    {
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        Dictionary<CommonDefine.HeroProperty, int> property = PublicFunction.Clone(proxy.AddProperty);
        if (property != null)
        { 
            StartCoroutine(ShowUIEff(property));
        }
    }

    /// <summary>
    /// Spawns one floating label per changed property, 0.2 s apart; e.g. three nonzero stats appear
    /// at 0.2, 0.4 and 0.6 s.
    /// </summary>
    IEnumerator ShowUIEff(Dictionary<CommonDefine.HeroProperty, int> property)
    {
        if (property != null)
        { 
            foreach (KeyValuePair<CommonDefine.HeroProperty, int> info in property)
            { 
                // Fight is skipped because fighting power has its own animated label, and zero
                // bonuses produce no label.
                if (info.Key != CommonDefine.HeroProperty.Fight && info.Value != 0)
                { 
                   // The wait comes before each label, so even the first one appears after 0.2 s.
                   yield return new WaitForSeconds(0.2f);
                   UILabel effLabel = PublicFunction.GetComponentByLocalPath<UILabel>(uiEff, "Eff");
                   effLabel.text = string.Format("[b][2aff00]{0}{1}", Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.Key).name), info.Value);
                   // The template label under uiEff is rewritten and then copied; the template
                   // itself keeps its own active state.
                   GameObject effCopy = Instantiate(effLabel.gameObject) as GameObject;
                   effCopy.gameObject.SetActive(true);
                   // The copy's DestroyUIEff component handles its lifetime; it is reparented and
                   // reset to local origin and unit scale afterwards.
                   effCopy.GetComponent<DestroyUIEff>().DestroyEff();
                   effCopy.transform.parent = uiEff.transform;
                   effCopy.transform.localPosition = Vector3.zero;
                   effCopy.transform.localScale = Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// 切换
    /// </summary>
    void CutAnimation()
    {
        // Target of the Invoke in OnClick; null checks cover models destroyed or not yet loaded
        // when the timer fires.
        if (heroModel != null)
        {
            heroModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
        if (mountModel != null)
        {
            mountModel.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }
    }

    /// <summary>
    /// Horizontal drag larger than one pixel sets direction and speed; e.g. delta.x = 8 gives
    /// spinROL true and moveSum 4, so Update turns the model -4 degrees each frame.
    /// </summary>
    void OnDrag(GameObject go, Vector2 delta)
    { 
        // Vertical movement is ignored; a drag of at most one pixel either way stops rotation
        // without releasing.
        if (delta.x > 1)
        {
            spinROL = true;
            moveBl = true;
            // Speed is overwritten on every drag event, so rotation keeps the last value while the
            // finger stays still.
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else if (delta.x < -1)
        {
            spinROL = false;
            moveBl = true;
            moveSum = Mathf.Abs(delta.x) * 0.5f;
        }
        else
        {
            moveBl = false;
        }
    }

    void OnDrop(GameObject go, bool isOver)
    {
        Debug.Log(isOver);
    }

    /// <summary>
    /// Rotation runs every frame rather than per drag event, so holding still after a drag keeps
    /// the model turning at the last speed until release or a small drag.
    /// </summary>
    void Update()
    {
        float t = Time.realtimeSinceStartup;
        // Because lastInterval is only set in Start, this only delays spinning during the first
        // half second; after that the check passes every frame.
        if (t > lastInterval + updateInterval)
        {
            // Both a held press and a recent drag are required to spin.
            if (!isSpin) return;
            if (!moveBl) return;
            if (moderPlace != null)
            {
                // Rightward drag rotates negatively around Y, leftward positively.
                if (spinROL)
                {
                    moderPlace.transform.Rotate(0, -moveSum, 0);
                }
                else
                {
                    moderPlace.transform.Rotate(0, moveSum, 0);
                }
            }
        }
    }

    #region 兵书相关
    /// <summary>
    /// 设置兵书按钮
    /// </summary>
    void SetArmsBtn()
    {
        // Sets icon, type label and upgrade prompt on the arms button from the recruited record;
        // the record for tid must exist.
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(armsBtn.gameObject, "Label");
        UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(armsBtn.gameObject, "Sprite");
        UISprite prompt = PublicFunction.GetComponentByLocalPath<UISprite>(armsBtn.gameObject, "Prompt");
        prompt.gameObject.SetActive(proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetIsArmsUpgrade);
        sprite.spriteName = proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB.ArmIcon;
        label.text = ArmsType(proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB);
    }
    /// <summary>
    /// Same as SetArmsBtn for an unrecruited hero, but also lays out the backdrop sprites, which
    /// the recruited path does separately via SetArmsSpr.
    /// </summary>
    void SetDArmsBtn()
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(armsBtn.gameObject, "Label");
        UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(armsBtn.gameObject, "Sprite");
        UISprite prompt = PublicFunction.GetComponentByLocalPath<UISprite>(armsBtn.gameObject, "Prompt");
        prompt.gameObject.SetActive(proxy.GetDRectuitHeroID(tid).GetHeroArms.GetIsArmsUpgrade);
        sprite.spriteName = proxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB.ArmIcon;
        label.text = ArmsType(proxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB);
        // Requires GetArmsDB to be non-null and its Type to be 1 to 3, since ShowArmsSprList
        // indexes the layout tables by Type.
        ShowArmsSprList(proxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB);
    }
    /// <summary>
    /// Called only from SetHeroData, so a plain refresh leaves the backdrop and its fade as they
    /// were.
    /// </summary>
    void SetArmsSpr()
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        ShowArmsSprList(proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB);
    }

    /// <summary>
    /// Applies the same sprite to all six backdrop slots, then moves, scales and restarts each
    /// slot's alpha tween.
    /// </summary>
    void ShowArmsSprList(Arms arms)
    {
        List<UISprite> sprList = new List<UISprite>()
                        {
                            PublicFunction.GetComponentByLocalPath<UISprite>(armsBG.gameObject, "1"),
                            PublicFunction.GetComponentByLocalPath<UISprite>(armsBG.gameObject, "2"),
                            PublicFunction.GetComponentByLocalPath<UISprite>(armsBG.gameObject, "3"),
                            PublicFunction.GetComponentByLocalPath<UISprite>(armsBG.gameObject, "4"),
                            PublicFunction.GetComponentByLocalPath<UISprite>(armsBG.gameObject, "5"),
                            PublicFunction.GetComponentByLocalPath<UISprite>(armsBG.gameObject, "6")
                        };
        // The list is built with six entries, so this always holds; a missing child path would
        // fail in the lookup above.
        if (sprList.Count > 0)
        {
            for (int i = 0; i < sprList.Count; i++)
            {
                sprList[i].spriteName = ArmsSpr(arms);
                sprList[i].MakePixelPerfect();
                // MakePixelPerfect runs before the scale is set, so the table scale is applied to
                // the native sprite size; e.g. Type 3, slot 2 sits at (-185,-4) at 0.86 size.
                sprList[i].transform.localPosition = armsBGpos[arms.Type][i];
                sprList[i].transform.localScale = Vector3.one * armsBGSize[arms.Type][i];
                sprList[i].GetComponent<TweenAlpha>().ResetToBeginning();
                sprList[i].GetComponent<TweenAlpha>().PlayForward();
            }
        }
    }

    /// <summary>
    /// 兵书类型
    /// </summary>
    /// <param name="arms"></param>
    string ArmsType(Arms arms)
    {
        // Maps Arms.Type 1, 2, 3 to localized names; null or any other type returns an empty
        // label.
        if (arms != null)
        {
            switch (arms.Type)
            {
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

    /// <summary>
    /// 兵书spr名
    /// </summary>
    /// <param name="arms"></param>
    /// <returns></returns>
    string ArmsSpr(Arms arms)
    {
        // Backdrop sprite per type, reversed relative to the type number; other types yield an
        // empty sprite name.
        if (arms != null)
        {
            switch (arms.Type)
            {
                case 1:
                    return "SG2_UI_ARM_Back31";
                case 2:
                    return "SG2_UI_ARM_Back21";
                case 3:
                    return "SG2_UI_ARM_Back11";
            }
        }
        return string.Empty;
    }

    #endregion

    /// <summary>
    /// 更新武将数据
    /// </summary>
    /// <param name="heroData"></param>
    public void RefreshHeroData(CurrentHeroData heroData)
    {
        // Refresh path: unlike SetHeroData it keeps tid, the loaded model and the backdrop fade,
        // and refreshes an open arms window instead of reinitialising it. It relies on tid from a
        // prior SetHeroData.
        herotype = HeroType.hero;
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        ShowFight(heroData);
        SetHeroStar(heroData.star, heroData.id);
        ShowName(heroData);
        ShowExp(heroData);
        profession.spriteName = heroData.profession;
        Hero hero = DBStore.instance.getHero(tid);

        // Both calls assume the recruited record for tid exists; RefreshHeroData has no null
        // guard.
        SetHeroStarUpgrade(proxy.GetRecruitHero((ulong)tid));
        ShowHeroUpgrade(proxy.GetRecruitHero((ulong)tid).HeroUpgrade);
        // ShowEff runs one second later, after this refresh's effects have been toggled.
        Invoke("ShowEff", 1f);
        heroUpgradeLevelWnd.InitHero(proxy.GetRecruitHero((ulong)tid));
        // The arms button needs both the player-level unlock and the hero-level module check; the
        // backdrop only needs the player level.
        armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
        armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS));
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            SetArmsBtn();
        }
        // Open arms window is refreshed in place so its state matches the new data.
        if (armsWnd.gameObject.activeSelf)
        {
            armsWnd.RefreshHeroArms(proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB,
                                    proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsPropDB,
                                    proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsSkillID);
        }
        // Rebirth button visibility follows the UI_HERO_RECRUIT level unlock.
        rebirthBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_RECRUIT));
    }

    /// <summary>
    /// 设置武将信息数据
    /// </summary>
    public void SetHeroData(CurrentHeroData heroData)
    {
        // Full setup for a recruited hero: sets tid before anything reads it, reloads the model,
        // then fills the same widgets as RefreshHeroData.
        herotype = HeroType.hero;
        // InitObj runs first so rebirthBtn, armsBtn, armsBG and gradeLabel are valid even if Start
        // has not run yet.
        InitObj();
        // Every later lookup in this method and in the click handlers reads tid, so it must be set
        // before ShowModel and the proxy calls.
        tid = heroData.id;
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Model loading is asynchronous; SetHeroModel reads tid when the load finishes, so
        // changing tid before then changes which DB row it uses.
        ShowModel(heroData);
        upgradeBtn.SetActive(true);
        ShowFight(heroData);
        SetHeroStar(heroData.star, heroData.id);
        ShowName(heroData);
        ShowExp(heroData);
        profession.spriteName = heroData.profession;
        Hero hero = DBStore.instance.getHero(tid);

        SetHeroStarUpgrade(proxy.GetRecruitHero((ulong)tid));
        ShowHeroUpgrade(proxy.GetRecruitHero((ulong)tid).HeroUpgrade);
        // Delayed by one second, matching RefreshHeroData.
        Invoke("ShowEff", 1f);

        heroUpgradeLevelWnd.InitHero(proxy.GetRecruitHero((ulong)tid));
        armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
        armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS));
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            SetArmsBtn();
            // Unlike RefreshHeroData, this also replays the backdrop layout and fade for the newly
            // selected hero.
            SetArmsSpr();
        }
        // If the arms window is already open it is fully reinitialised with the new tid.
        if (armsWnd.gameObject.activeSelf)
        {
            armsWnd.InitHeroArms(tid, proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB, 
                                    proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsPropDB, 
                                    proxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsSkillID);
        }
        rebirthBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_RECRUIT));
    }

    /// <summary>
    /// Clears PFixParticle.mInitFlag on the shared parent of the effects; called before each effect
    /// toggle and one second after setup.
    /// </summary>
    void ShowEff()
    {
        Eff1.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
    }

    /// <summary>
    /// Toggles the marker sprite on the upgrade button; the argument comes from the record's
    /// HeroUpgrade flag.
    /// </summary>
    void ShowHeroUpgrade(bool bl)
    {
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(upgradeBtn, "Sprite");
        spr.gameObject.SetActive(bl);
    }

    /// <summary>
    /// Eff1 and the "Max" badge on the star bar share one flag: both show when the star-up or
    /// recruit condition is met.
    /// </summary>
    void ShowEff1(bool bl)
    {
        ShowEff();
        Eff1.gameObject.SetActive(bl);
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(starSpr.gameObject, "Max");
        spr.gameObject.SetActive(bl);
    }

    /// <summary>
    /// Turning the effect off first means a true call always re-enables it, restarting anything
    /// driven by activation even if it was already on.
    /// </summary>
    void ShowEff2(bool bl)
    {
        ShowEff();
        Eff2.gameObject.SetActive(false);
        Eff2.gameObject.SetActive(bl);
    }

    /// <summary>
    /// true starts the star-flight tween from a fixed start point to star slot star; false hides
    /// the effect and rewinds the tween for the next flight.
    /// </summary>
    void ShowEff3(bool bl,int star=0)
    {
        ShowEff();
        if (bl)
        {
            Eff3.gameObject.SetActive(true);
            EventDelegate del = new EventDelegate();
            del.target = this;
            del.methodName = "MoveOver";
            TweenPosition pos = Eff3.GetComponent<TweenPosition>();
            // Fixed start point in Eff3's parent space.
            pos.from = new Vector3(130f, -513f);
            // Converts the star's position into Eff3's parent space by summing local positions up
            // the star's two parents and subtracting Eff3's two parents, treating all those levels
            // as pure translations.
            pos.to = starS[star].transform.localPosition + starS[star].transform.parent.localPosition + starS[star].transform.parent.parent.localPosition - Eff3.transform.parent.transform.localPosition - Eff3.transform.parent.parent.transform.localPosition;
            pos.PlayForward();
            // The callback is added only once, so each flight calls MoveOver a single time.
            EventDelegate.Add(pos.onFinished, del);
        }
        else
        {
            Eff3.gameObject.SetActive(false);
            TweenPosition pos = Eff3.GetComponent<TweenPosition>();
            pos.ResetToBeginning();
        }
    }

    /// <summary>
    /// Tween-finished callback, reached by name through the EventDelegate in ShowEff3. Closes the
    /// flight and then opens the star upgrade result window.
    /// </summary>
    void MoveOver()
    { 
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Rechecks the star-up flag after the upgrade, so the Max badge and Eff1 reflect whether
        // another star can be gained.
        ShowEff1(proxy.GetRecruitHero((ulong)tid).HeroUpStarBl);
        ShowEff2(false);
        ShowEff3(false);        
        PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
        data.typeWnd = UI_UpgradeWnd.TypeWnd.HeroStar;
        data.Value1 = (uint)tid;
        // Passes tid as Value1 with the HeroStar window type so the result window shows this hero.
        Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, true, data, EUILayer.MaxLayer);
        
    }

    /// <summary>
    /// 显示将星飞行
    /// </summary>
    public void ShowUpgrade()
    {
        // Entry point after a successful star upgrade: plays the burst and flies a star to the
        // newest slot.
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        ShowEff2(true);
        // Star - 1 is the zero-based slot of the hero's top star, e.g. Star 4 flies to starS[3];
        // Star 0 would give index -1 and fail.
        ShowEff3(true,proxy.GetRecruitHero((ulong)tid).Star-1);
    }


    /// <summary>
    /// 设置未招募英雄信息
    /// </summary>
    public void ShowDHero(CurrentHeroData heroData)
    {
        // Setup for an unrecruited hero: hides fight, experience, upgrade and rebirth, and shows
        // fragment progress toward recruitment instead.
        InitObj();
        tid = heroData.id;
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        ShowModel(heroData);
        upgradeBtn.SetActive(false);
        fighting.gameObject.SetActive(false);
        SetHeroStar(heroData.star, heroData.id);
        ShowName(heroData);
        expLab.gameObject.SetActive(false);
        expSpr.gameObject.SetActive(false);
        profession.spriteName = heroData.profession;
        // Assumes the unrecruited record for tid exists; SetDHeroStarUpgrade also switches
        // herotype to dhero.
        SetDHeroStarUpgrade(proxy.GetDRectuitHeroID(tid));
        rebirthBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroWnd/CurrentHero/Anchor/RebirthBtn");
        rebirthBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refresh counterpart of ShowDHero; it skips model loading and guards the proxy record, so a
    /// hero that was just recruited leaves the star bar untouched.
    /// </summary>
    public void RefreshDHero(CurrentHeroData heroData)
    { 
        tid = heroData.id;
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        upgradeBtn.SetActive(false);
        fighting.gameObject.SetActive(false);
        SetHeroStar(heroData.star, heroData.id);
        ShowName(heroData);
        expLab.gameObject.SetActive(false);
        expSpr.gameObject.SetActive(false);
        profession.spriteName = heroData.profession;
        // Null means the hero is no longer in the unrecruited list, so no fragment progress or
        // rebirth changes are applied.
        if (proxy.GetDRectuitHeroID(tid) != null)
        {
            RefreshDHeroStarUpgrade(proxy.GetDRectuitHeroID(tid));
            rebirthBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HeroWnd/CurrentHero/Anchor/RebirthBtn");
            rebirthBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 展示经验 
    /// </summary>
    void ShowExp(CurrentHeroData heroData)
    {   
        // At the level cap from role-base config the bar is shown full and the number label is
        // hidden; otherwise it shows curExp/curExpMax and the given fill.
        expSpr.gameObject.SetActive(true);
        lv.text = string.Format("[b]{0}[b]", heroData.lv);
        // The config value is parsed on every call; a non-numeric value throws here.
        if (heroData.lv >= int.Parse(DBStore.instance.getRoleBase(11).Value))
        {
            expLab.gameObject.SetActive(false);
            expSpr.value = 1f;
        }
        else
        { 
            expLab.text = string.Format("[b]{0}/{1}", heroData.curExp, heroData.curExpMax);
            expLab.gameObject.SetActive(true);
            expSpr.value = heroData.expSpr;
        }
    }

    /// <summary>
    /// 显示名字
    /// </summary>
    /// <param name="heroData"></param>
    void ShowName(CurrentHeroData heroData)
    {        
        // Name is shown bold with the closing colour tag; heroColor is looked up from the grade
        // but not applied here.
        HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(heroData.grade);
        name.text = string.Format("[b]{0}[-]", heroData.name);

        Hero db = DBStore.instance.getHero(heroData.id);
        
        UISprite JiSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gradeLabel.gameObject, "Sprite");

        // A missing DB row or Limit of 0 clears the grade text and hides its icon.
        if (db != null && db.Limit != 0)
        {
            gradeLabel.text = Game.GetLanguageByKey("HeroUI000128");
            JiSprite.gameObject.SetActive(true);
        }
        else
        { 
            gradeLabel.text = null;
            JiSprite.gameObject.SetActive(false);
        }        
    }

    /// <summary>
    /// 展示战斗力
    /// </summary>
    void ShowFight(CurrentHeroData heroData)
    {
        // First display sets the number directly; later calls animate from the old value to the
        // new one.
        fighting.gameObject.SetActive(true);
        // fight == 0 means nothing has been shown yet; the value is only updated here or in
        // ModifyFight.
        if (fight != 0)
        {
            int amount = heroData.fighting - fight;
            // iTween calls FightMove with 0..amount over 0.5 s, then ModifyFight with the final
            // value; e.g. fight 1000 and new 1200 counts 1000 to 1200. A drop gives a negative
            // amount and counts down.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", amount, "time", 0.5f, "onupdate", "FightMove", "oncomplete", "ModifyFight", "oncompleteparams", heroData.fighting));
        }
        else
        {
            fighting.text = string.Format("[b]{0}[-]", heroData.fighting);
            fight = heroData.fighting;
        }
    }

    /// <summary>
    /// 展示模型
    /// </summary>
    /// <param name="heroData"></param>
    void ShowModel(CurrentHeroData heroData)
    {
        // The hero's model key is also passed as userData, so OnAssetListLoadFinish can tell the
        // hero asset from the mount asset.
        List<string> keyList = new List<string>() { heroData.moder };
        //加载影子模型
        Game.GetResourceManager().LoadResByKey("UIModel10001", SetShadeModel, null);
        quality.gameObject.SetActive(true);
        profession.gameObject.SetActive(true);
        professionBg.gameObject.SetActive(true);

        if (shadeModel != null)
        {
            shadeModel.transform.localScale = new Vector3(300, 300, 300);
        }
        // Resets the spin angle to -23 degrees so each hero starts facing the same way.
        moderPlace.transform.localEulerAngles = new Vector3(0, -23, 0);
        Game.GetResourceManager().LoadResListByKeys(keyList, OnAssetListLoadFinish,heroData.moder);
    }

    /// <summary>
    /// 显示皮肤
    /// </summary>
    /// <param name="skinID"></param>
    public void ShowSkinModel(int skinID)
    {
        // Overwrites tid with the skin ID, so SetHeroModel reads the skin's row from the hero
        // table for scale and job, and later handlers see that ID too.
        tid = skinID;
        
        if (shadeModel != null)
        {
            shadeModel.transform.localScale = new Vector3(300, 300, 300);
        }
        moderPlace.transform.localEulerAngles = new Vector3(0, -23, 0);
        List<string> keyList = new List<string>() { DBStore.instance.getHero(skinID).Model };
        Game.GetResourceManager().LoadResListByKeys(keyList, OnAssetListLoadFinish, DBStore.instance.getHero(skinID).Model);
    }

    /// <summary>
    /// 设置Tips的内容
    /// </summary>    
    string SetJobTips(int value)
    {
        // Maps a job value to its localized tip; values outside the five handled jobs return an
        // empty string.
        string testInfo = string.Empty;
        switch ((CommonDefine.HeroJob)value)
        {
            case CommonDefine.HeroJob.Assist:
                testInfo = Game.GetLanguageByKey("HeroUI000041");
                break;
            case CommonDefine.HeroJob.Atk:
                testInfo = Game.GetLanguageByKey("HeroUI000035");
                break;
            case CommonDefine.HeroJob.Defense:
                testInfo = Game.GetLanguageByKey("HeroUI000037");
                break;
            case CommonDefine.HeroJob.MAtk:
                testInfo = Game.GetLanguageByKey("HeroUI000043");
                break;
            case CommonDefine.HeroJob.Snipe:
                testInfo = Game.GetLanguageByKey("HeroUI000039");
                break;
        }
        return testInfo;
    }

    /// <summary>
    /// 战斗力移动
    /// </summary>
    void FightMove(float value)
    {
        // onupdate target of the iTween in ShowFight; the value is truncated to int and added to
        // the old fight.
        fighting.text = string.Format("[b]{0}[-]", fight + (int)value);
    }




    /// <summary>
    /// 战斗力修正
    /// </summary>
    /// <param name="value"></param>
    void ModifyFight(object value)
    {
        // oncomplete target; the boxed final fighting value becomes the new baseline for the next
        // animation.
        fight = Convert.ToInt32(value);
        fighting.text = string.Format("[b]{0}", fight);
    }

    /// <summary>
    /// 设置阵营
    /// </summary>
    /// <param name="sum"></param>
    void SetHeroCountry(int sum)
    {
        switch (sum)
        {
            case 0:
                country.gameObject.SetActive(false);
                break;
            case 1:
                country.gameObject.SetActive(false);
                country.spriteName = "SG_UI_BGeneral_CampWEI";
                break;
            case 2:
                country.gameObject.SetActive(false);
                country.spriteName = "SG_UI_BGeneral_CampSHU";
                break;
            case 3:
                country.gameObject.SetActive(false);
                country.spriteName = "SG_UI_BGeneral_CampWU";
                break;
            case 4:
                country.gameObject.SetActive(false);
                country.spriteName = "SG_UI_BGeneral_CampQUN";
                break;
        }
    }

    /// <summary>
    /// 设置武将星级
    /// </summary>
    /// <param name="sum">对应星级数</param>
    void SetHeroStar(int sum,int tid)
    {
        // Stars with index below sum are shown at full alpha; the rest are hidden. E.g. sum 3 with
        // five slots shows slots 0 to 2.
        int starMax = DBStore.instance.getHero(tid).MaxStar;
        for (int i = 0; i < starS.Length; i++)
        {
            // sum is the shown star count; starMax is read but not used in the layout.
            if (sum > i)
            {
                starS[i].alpha = 1f;
                starS[i].gameObject.SetActive(true);
            }
            else
            {
                starS[i].gameObject.SetActive(false);
                starS[i].alpha = 0.2f;
            }
        }
        // Recentres the slots with a 20-unit gap after visibility is set.
        SetStar(new List<UISprite>(starS), sum, 20);
    }

    /// <summary>
    /// Awake level 0 to 5 selects the star sprite for all slots; other levels leave the sprites
    /// unchanged.
    /// </summary>
    public void SetHeroAwake(int awakeLv)
    {
        switch(awakeLv)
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

    void SetStarSprName(string spr)
    {
        // Renames every slot, hidden or not, so stars shown later already use the awake sprite.
        List<UISprite> tmp = new List<UISprite>(starS);
        for (int i = 0; i < tmp.Count; i++)
        {
            tmp[i].spriteName = spr;
        }
    }

    void SetStar(List<UISprite> starObj, int starSum, int w)
    {        
        // Counts of 0 or above the slot count leave positions unchanged.
        if (starSum > 0 && starSum <= starObj.Count)
        {
            // Step between slots is half of (width times scale plus gap); e.g. width 40, scale 1,
            // w 20 gives 30.
            if (starSum % 2 != 0)
            {
                float a = 0;
                if (starSum != 1)
                {
                    // Odd count: (starSum-1)/2 is integer division, so with step 30 and three
                    // stars a = -30 and positions are -30, 0, 30, and so on for the hidden slots.
                    a = -(((starSum - 1) / 2) * (((starObj[0].width * starObj[0].transform.localScale.x) + w) / 2));
                }
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(a + ((((starObj[0].width * starObj[0].transform.localScale.x) + w) / 2) * i), 0);
                }
            }
            else
            {
                // Even count: e.g. four stars with step 30 gives a = -(30*4/2) + 20/2 = -50, so
                // positions are -50, -20, 10, 40.
                float a = -((starObj[0].width * starObj[0].transform.localScale.x + w) / 2 * starSum / 2) + w / 2;
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(a + ((((starObj[0].width * starObj[0].transform.localScale.x) + w) / 2) * i), 0);
                }
            }
        }
    }

    void SetHeroStarUpgrade(RecruitHero hero)
    {
        // A missing star row for the current star leaves the bar and buttons unchanged; only the
        // awake sprite is updated.
        HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, hero.Star);

        if (heroStar != null)
        {
            // Progress is fragments held over the first gift item's count; GiftItemClient must
            // have at least one entry.
            starLab.text = string.Format("[b]{0}/{1}", hero.HeroDebris.count, heroStar.GiftItemClient[0].count);
            // E.g. 30 held out of 50 needed gives a fill of 0.6.
            starSpr.value = (float)hero.HeroDebris.count / (float)heroStar.GiftItemClient[0].count;


            UILabel tmpLabel = PublicFunction.GetComponentByLocalPath<UILabel>(starBtn, "Label");
            tmpLabel.text = Game.GetLanguageByKey("HeroUI000084");
            ShowEff1(hero.HeroUpStarBl);
            starBtn.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_STAR));
            UIEventListener.Get(fragConvert).onClick = MSGFragConvert;
            // Three cases: star-up possible binds the upgrade confirmation; below max star binds
            // the fragment source tips; at max star hides the star and convert buttons and shows
            // the soul button.
            if (hero.HeroUpStarBl)
            {
                heroSoulBtn.SetActive(false);
                UIEventListener.Get(starBtn).onClick = MSGHeroStarUpgrade;
            }
            else
            {
                // Here fragments are not enough yet, so the button leads to where fragments can be
                // obtained.
                if (hero.Star < hero.HeroDB.MaxStar)
                {   
                    UIEventListener.Get(starBtn).onClick = MSGAddHeroFragment;
                    heroSoulBtn.SetActive(false);
                }
                else
                { 
                    //已满星，隐藏
                    starBtn.SetActive(false);
                    fragConvert.SetActive(false);
                    heroSoulBtn.SetActive(true);
                    UILabel tmpSoul = PublicFunction.GetComponentByLocalPath<UILabel>(heroSoulBtn, "Label");
                    // Soul button shows the sum of all soul item counts, e.g. entries of 3 and 5
                    // display 8.
                    int countNum = 0;
                    for(int i=0;i<hero.GetSoulList.Count;i++)
                    { 
                        countNum = countNum + (int)hero.GetSoulList[i].count;
                    }
                    tmpSoul.text = string.Format("{0} {1}", Game.GetLanguageByKey("HeroSoulShow001"), countNum);
                    UIEventListener.Get(heroSoulBtn).onClick = OpenHeroSoulWnd;
                    // The soul button's rotating sprite only animates once the soul feature is
                    // unlocked by player level.
                    if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HEROSOUL))
                    { 
                        PublicFunction.GetComponentByLocalPath<TweenRotation>(heroSoulBtn, "Sprite").enabled = true;
                    }
                    else
                    {
                        PublicFunction.GetComponentByLocalPath<TweenRotation>(heroSoulBtn, "Sprite").enabled = false;
                    }
                }
            }
        }
        SetHeroAwake(hero.HeroTalentData.AwakeLevel);
    }

    void OpenHeroSoulWnd(GameObject obj)
    {
        // Opens the soul window when unlocked; otherwise shows a lock tip with the required level
        // from role-base config.
        global::Game.GetAudioManager().PlayUIAudio(1001, 0f);
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HEROSOUL))
        { 
            Game.GetUIManager().OpenWnd(HeroSoulWnd.NAME, true, true, tid,EUILayer.MaxLayer);
            return;
        }
        // The required level is parsed from config text; a non-numeric value throws before the tip
        // is sent.
        int levelConfine = int.Parse(DBStore.instance.getRoleBase(232).Value);
        ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), levelConfine, Game.GetLanguageByKey("HeroSoulShow001")));
            
    }

    void SetDHeroStarUpgrade(DRecruitHero hero)
    {
        // Sets tid from the record's Uid and herotype to dhero, so arms handlers use the
        // unrecruited lookup afterwards.
        InitObj();
        tid = (int)hero.Uid;
        herotype = HeroType.dhero;
        Item item = DBStore.instance.getItem(hero.HeroDebris.id);
        HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, hero.Star);
        // Convert and soul buttons do not apply to unrecruited heroes.
        fragConvert.SetActive(false);
        heroSoulBtn.SetActive(false);
        if (item != null)
        {
            starLab.text = string.Format("[b]{0}/{1}", hero.HeroDebris.count, item.CombineCount);
            starSpr.value = (float)hero.HeroDebris.count / (float)item.CombineCount;

            UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(starBtn, "Label");
            label.text = Game.GetLanguageByKey("RankingID1000021");
            armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
            armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS));
            // Integer division: the result is positive only when held fragments reach the combine
            // count, e.g. 80/80 enables recruiting but 79/80 does not.
            if (hero.HeroDebris.count / item.CombineCount > 0)
            {
                ShowEff1(true);
                starBtn.SetActive(true);
                UIEventListener.Get(starBtn).onClick = MSGHeroRecruit;
            }
            else
            {
                ShowEff1(false);
                starBtn.SetActive(false);
            }            
            // Arms button is filled only when the fragment item exists, after its visibility is
            // set above.
            SetDArmsBtn();
        }
    }

    /// <summary>
    /// Same fragment and recruit logic as SetDHeroStarUpgrade, but it leaves the arms button
    /// contents and backdrop layout unchanged.
    /// </summary>
    void RefreshDHeroStarUpgrade(DRecruitHero hero)
    {
        InitObj();
        tid = (int)hero.Uid;
        herotype = HeroType.dhero;
        Item item = DBStore.instance.getItem(hero.HeroDebris.id);
        HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, hero.Star);
        fragConvert.SetActive(false);
        heroSoulBtn.SetActive(false);
        if (item != null)
        {
            starLab.text = string.Format("[b]{0}/{1}", hero.HeroDebris.count, item.CombineCount);
            starSpr.value = (float)hero.HeroDebris.count / (float)item.CombineCount;

            UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(starBtn, "Label");
            label.text = Game.GetLanguageByKey("RankingID1000021");
            armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
            armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS));
            if (hero.HeroDebris.count / item.CombineCount > 0)
            {
                ShowEff1(true);
                starBtn.SetActive(true);
                UIEventListener.Get(starBtn).onClick = MSGHeroRecruit;
            }
            else
            {
                ShowEff1(false);
                starBtn.SetActive(false);
            }
        }
    }

    #region 加载模型

    /// <summary>
    /// 设置影子模型
    /// </summary>
    void SetShadeModel(string id, UnityEngine.Object obj, object userData = null)
    {        
        // Destroys the previous shadow first, so repeated model loads do not stack shadows.
        NGUITools.DestroyImmediate(shadeModel);
        if (moderPlace != null)
        {
            var gameObj = Instantiate(obj) as GameObject;
            float tmpScale = gameObj.transform.localScale.x;
            float z = 80 * tmpScale;
            shadeModel = gameObj;
            gameObj.transform.parent = moderPlace;
            // Layer 9 is set on moderPlace itself; child models keep the layers they were
            // instantiated with.
            moderPlace.gameObject.layer = 9;
            gameObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
            gameObj.transform.localScale = new Vector3(300, 300, 300);
            gameObj.transform.localPosition = Vector3.zero;
        }        
    }

    void OnAssetHeroMountLoadFinish(List<string> Keys, GameObject obj, object userData)
    {
        // Parents a loaded mount object under the model place at unit scale.
        obj.transform.parent = moderPlace;
        obj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 场景模型加载完毕回调
    /// </summary>
    void OnAssetListLoadFinish(Dictionary<string, UnityEngine.Object> objDic, object userData)
    {
        // Key 0 holds the asset whose key contains the hero model key; key 1 holds the other one.
        // A second asset of either kind would make Add throw.
        Dictionary<int, UnityEngine.Object> value = new Dictionary<int, UnityEngine.Object>();
        bool insert = false;
        foreach (KeyValuePair<string, UnityEngine.Object> item in objDic)
        {
            // userData is the hero model key passed from ShowModel or ShowSkinModel.
            if(item.Key.Contains(userData.ToString()))
            {
                value.Add(0, item.Value);
                continue;
            }
            value.Add(1, item.Value);
        }
       
        //对于英雄
        SetHeroModel(userData.ToString(), value[0]);

        // The old mount is destroyed after the hero is rebuilt; since the hero model was parented
        // to that mount, the hero had to be replaced first.
        NGUITools.DestroyImmediate(mountModel);
        // Only a second loaded asset produces a mount; otherwise the hero stays directly under
        // moderPlace.
        if (value.Count > 1)
        {
            //对于坐骑
            SetMountModel(userData.ToString(), value[1]); 
        }
    }

    private void SetMountModel(string id, UnityEngine.Object obj, object userData = null)
    {       
        // Needs heroModel already set, since the hero is reparented onto the mount's actor point
        // below.
        if (moderPlace != null && obj != null)
        {
            var gameObj = Instantiate(obj) as GameObject;
            float tmpScale = gameObj.transform.localScale.x;
            float z = 256;
            mountModel = gameObj;

            gameObj.transform.parent = moderPlace;
            
            // The mount shown is the player's current one; its skin row gives the offset below.
            MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
            mountTid = mountProxy.GetCurMountID();
            Skin skin=DBStore.instance.getSkin(mountTid);
            moderPlace.gameObject.layer = 9;
            // The hero rides the mount: it is moved under MountCfg.actorMeshPosPoint and reset to
            // that point's origin and rotation.
            heroModel.transform.parent = mountModel.GetComponent<MountCfg>().actorMeshPosPoint;
            heroModel.transform.localPosition = Util.zeroVec3;
            heroModel.transform.localRotation = Util.indentityQuaternion;

            gameObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
            gameObj.transform.localScale = new Vector3(z, z, z);
            gameObj.transform.localPosition = Vector3.zero;
            // The mount skin's NewScale triple is used as the model place position, overriding the
            // hero's offset set in SetHeroModel.
            moderPlace.transform.localPosition = new Vector3((float)skin.NewScale[0], (float)skin.NewScale[1], (float)skin.NewScale[2]);
            // OnClick only acts if the hero is not already in SpeIdle, and then also plays the
            // mount's SpeIdle.
            OnClick(null);

        }
    }
    /// <summary>
    /// 设置模型
    /// </summary>
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        // Without moderPlace nothing is destroyed or created, so the previous hero model stays.
        if (moderPlace != null)
        {
            // The previous hero is destroyed even when the new asset is null, leaving no hero
            // model in that case.
            NGUITools.DestroyImmediate(heroModel);
            

            if (obj != null)
            {
                var gameObj = Instantiate(obj) as GameObject;
                float tmpScale = gameObj.transform.localScale.x;
                float z = 320;
                
                heroModel = gameObj;

                gameObj.transform.parent = moderPlace;


                moderPlace.gameObject.layer = 9;
                gameObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
                gameObj.transform.localScale = new Vector3(z, z, z);
                gameObj.transform.localPosition = Vector3.zero;
                // Hero row NewScale gives the model place position; the row for tid must exist
                // with at least three entries.
                moderPlace.transform.localPosition = new Vector3((float)DBStore.instance.getHero(tid).NewScale[0], (float)DBStore.instance.getHero(tid).NewScale[1], (float)DBStore.instance.getHero(tid).NewScale[2]);

                // Heroes with a nonzero Job play the special idle on load, except once right after
                // a recruit request.
                if (DBStore.instance.getHero(tid).Job != 0)
                {
                    // Consumes the flag set by MSGHeroRecruit, so only the first model load after
                    // recruiting skips the automatic clip.
                    if (IsComeHeroRecruit)
                    {
                        IsComeHeroRecruit = false;
                    }
                    else
                    {
                        OnClick(null);
                    }
                }
            }
        }
    }


    
    #endregion

    /// <summary>
    /// 英雄升级
    /// </summary>
    public void MSGHeroStarUpgrade(GameObject go)
    {
        // Builds the star-up confirmation: title, text, hero id and a cost list of currency costs
        // followed by the gift items.
        Game.GetAudioManager().PlayUIAudio(700039, 0f);

        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, proxy.GetRecruitHero((ulong)tid).Star);

        TipsConsumWnd.TipsConsumData tmp = new TipsConsumWnd.TipsConsumData();

        tmp.name = Game.GetLanguageByKey("HeroUI000083");
        tmp.test = Game.GetLanguageByKey("HeroStar00001");
        tmp.value1 = tid;
        tmp.type = TipsConsumWnd.TipsConsumType.HeroStar;
        tmp.isShowConsum = true;
        // The list is new each time, so costs from a previous confirmation never carry over.
        tmp.consum = new List<IDCount>();
        for (int i = 0; i < heroStar.Cost.Count; i++)
        {
            tmp.consum.Add(heroStar.Cost[i]);
        }
        // Gift items are listed after costs, so they display after the currency entries.
        for (int i = 0; i < heroStar.GiftItemClient.Count; i++)
        {
            tmp.consum.Add(heroStar.GiftItemClient[i]);
        }
        // SendHeroStarUP runs only if the player confirms.
        ErrorCodeWnd.OpenConsumConfirmation(tmp, SendHeroStarUP, null, null, null);
    }

    /// <summary>
    /// 碎片转换界面
    /// </summary>
    /// <param name="go"></param>
    public void MSGFragConvert(GameObject go)
    { 
        // Opens the fragment conversion window for tid.
        global::Game.GetAudioManager().PlayUIAudio(700039, 0f);
        Game.GetUIManager().OpenWnd(HeroFragConvertWnd.NAME, true, true,tid,EUILayer.MaxLayer);
    }

    public void SendHeroStarUP()
    { 
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Re-reads the star row at confirm time, so the checked costs match the hero's current
        // star.
        HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, proxy.GetRecruitHero((ulong)tid).Star);
        //检测金钱
        if (heroStar.Cost.Count > 0)
        {
            for (int i = 0; i < heroStar.Cost.Count; i++)
            {
                // Stops at the first cost the player cannot pay; no request is sent and the shade
                // stays off.
                if (!ErrorCodeWnd.PlayerInfoCoin(heroStar.Cost[i].id, heroStar.Cost[i].count, false))
                {
                    return;
                }
            }
        }
        // Turns on the shade of the HeroSceneWndComponent three parents up before sending; that
        // component must sit exactly at that level.
        gameObject.transform.parent.parent.parent.GetComponent<HeroSceneWndComponent>().shade.gameObject.SetActive(true);
        HeroProxy.SendReqHeroStarUp((ulong)tid);
    }

    /// <summary>
    /// 武将转换
    /// </summary>
    /// <param name="go"></param>
    public void MSGHeroRecruit(GameObject go)
    {
        // Set before the request so the next hero model load skips its automatic special idle.
        IsComeHeroRecruit = true;
        global::Game.GetAudioManager().PlayUIAudio(700015, 0f);
        Item item = DBStore.instance.getItem(DBStore.instance.getHero(tid).Frag);
        HeroRecruitWnd.IsShowTips = false;
        // Combines one unit from the hero's fragment item, passing its combine count and the hero
        // ID.
        PlayerBagProxy.SendCombineHeroFrag((uint)item.ItemID, 1, item.CombineCount, (uint)DBStore.instance.getHero(tid).HeroID);
    }

    public void MSGHeroUpgrade(GameObject go) 
    { 
        // Only shows the level-up window; it was given the hero by InitHero during setup.
        heroUpgradeLevelWnd.gameObject.SetActive(true);
    }


    /// <summary>
    /// 进入武将碎片界面
    /// </summary>
    void MSGAddHeroFragment(GameObject go)
    {
        // Unknown tid does nothing; a missing fragment item row would fail when reading its ID.
        Hero hero = DBStore.instance.getHero(tid);
        if (hero != null)
        {
            Item item = DBStore.instance.getItem(hero.Frag);
            ErrorCodeWnd.ItemAndHeroFragGet(item.ItemID, item.CombineCount);
        }
    }

    /// <summary>
    /// dhero marks unrecruited heroes, hero marks recruited ones; set by the setup paths and read
    /// by MSGArmsBtn.
    /// </summary>
    enum HeroType { 
        dhero = 1,
        hero = 2,
    }
}
