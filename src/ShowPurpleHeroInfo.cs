/*
 * Plays the full-screen reveal of one recruited hero and then hands control back to the recruit
 * screens. ShowPurPleInfo resolves the hero from the recruit record, fills the name, job, arms and
 * anger-skill widgets, and points the camera at a new RenderTexture shown on texture. It then
 * reveals the model, either at once or after 0.4 s through ShowOnEffect, and AddTween's position
 * tween finishes by calling HandleInfo, which shows stars, sounds and ownership text and starts
 * polling CheckTime every 0.03 s. CheckTime tears everything down after the 300 s timer or once a
 * tap in OnClickPurpleHero sets isForceClose, and returns to the ten-draw or single-draw window or
 * closes the recruit window. heroInfo, isCombine, isFra and isoneTen are set at the start of
 * ShowPurPleInfo and read by these later callbacks.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

public class ShowPurpleHeroInfo : MonoBehaviour
{
    /// <summary>
    /// Taken in Start from the parent HeroRecruitWndComponent; teardown resumes one of these two
    /// windows when the reveal is not a recombine.
    /// </summary>
    private GameObject oneWnd;
    private GameObject tenWnd;
    public GameObject model;
    public GameObject flyStar;
    public GameObject effect; //紫卡特效
    public UITexture texture; //具体特效模型
    public Camera camera;
    public UILabel name; //名字
    public UILabel isHave; //已拥有else转换碎片数目
    public UILabel congratulation; //进入队伍
    public UISprite job; //职业
    public UISprite armsIcon;//兵种
    public UITexture heroSpr; //召唤京剧脸谱
    public UILabel heroPositioning;//定位
    public UILabel heroAngerAgainst_Name;//怒气技
    public UISprite HeroAngerAgainst_Icon;
    public UILabel HeroAngerAgainst_skill;
    public GameObject heroPositioningObj;
    public GameObject heroAngerAgainstObj;
    public GameObject effects;//聚气特效
    public UISprite light; //背后背景光
    bool isOver = false;
    /// <summary>
    /// Set by a tap; the teardown happens on the next CheckTime call, not in the click handler.
    /// </summary>
    bool isForceClose = false;
    bool isCombine = false; //是否为重投
    /// <summary>
    /// Teardown reads 10 to resume the ten-draw window and 1 for the single window; any other value
    /// resumes neither.
    /// </summary>
    int isoneTen = 0; //判断是1 还是 10 连抽
    /// <summary>
    /// Copied from info.status; HandleInfo reads it with opposite meanings for normal and recombine
    /// reveals.
    /// </summary>
    int isFra = 0; //判断碎片是否已拥有
    /// <summary>
    /// Filled once with every hero whose AngerIcon is non-empty; membership decides whether the
    /// portrait, anger skill and positioning are shown.
    /// </summary>
    List<Hero> heroNameList = new List<Hero>();
    Hero heroInfo = new Hero();
    private ShowOneHeroWndComponent oneCom;
    HeroRecruitWndComponent mainWndComp;

    void Start()
    {
        // Start needs a HeroRecruitWndComponent on this object or an ancestor, and its one window
        // must carry ShowOneHeroWndComponent.
        mainWndComp = this.gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        tenWnd = mainWndComp.ten;
        oneWnd = mainWndComp.one;
        oneCom = oneWnd.GetComponent<ShowOneHeroWndComponent>();

        // Tapping the child named "Texture" is the only way to skip the reveal.
        GameObject texture = PublicFunction.FindChildByNameInTager(this.gameObject, "Texture");
        UIEventListener.Get(texture).onClick += new UIEventListener.VoidDelegate(OnClickPurpleHero);
    }

    void Update()
    {
        // isTime turns true only inside CheckTime, once the model's animation has stopped; from
        // then each frame adds to the timer and also calls CheckTime, alongside the repeating
        // invoke.
        if (isTime)
        {
            time += Time.deltaTime;
            CheckTime();
        }
    }

    /// <summary>
    /// Built once from the model prefab under purpleItem, then destroyed and set to null in
    /// teardown, so the next reveal builds a fresh clone.
    /// </summary>
    private GameObject modelClone;

    //初始化魔将模型
    public void ShowPurPleInfo(NGTRecruitHero info,bool iscombine,int oneTen)
    {

        Game.GetAudioManager().PlayUIAudio(1006, 0);

        // Closed again at the end of the CheckTime teardown.
        Game.GetUIManager().OpenWnd(ActivateHeroFetterWnd.NAME, false, false, info.tid, EUILayer.MaxLayer);

        

        Vector2 size = Game.GetUIManager().GetUIRootSize();
        // The texture covers the whole UI root, for example 1280x720 gives x -640, width 1280 and
        // height 720, and the camera renders into a new RenderTexture of that pixel size with a
        // 24-bit depth buffer.
        this.texture.SetRect(-size.x / 2, -6755 - size.y / 2, size.x, size.y);
        RenderTexture r = new RenderTexture((int)size.x, (int)size.y, 24);
        r.name = "PurpleRecruit";
        this.texture.mainTexture = r;
        this.camera.targetTexture = r;

        List<Rising> risingList = new List<Rising>(DBStore.instance.RisingDic().Values);
        int remainTime = 0;

        remainTime = Game.GetTimeManager().serverRemainTime();//这里计算时间是为了防止列表播放动画的时候 右下角的时间已经刷过了  这样还是要刷新时间 
        flyStar.SetActive(false);
        this.light.gameObject.SetActive(false);

        effect.SetActive(false); 
        // Only direct children of effect are moved to the "Player" layer; deeper descendants keep
        // their own layer.
        effect.gameObject.layer = LayerMask.NameToLayer("Player");

        int lenLi = effect.transform.childCount;
        for (int ind = 0; ind < lenLi; ind++)
        {
            effect.transform.GetChild(ind).gameObject.layer = LayerMask.NameToLayer("Player");
        }

        // Per-reveal state is reset before any branch or later callback reads it.
        isOver = false;
        isForceClose = false;
        isoneTen = oneTen;
        isCombine = iscombine;
        isFra = info.status;

        if (modelClone == null)
        {
            GameObject purpleItem = PublicFunction.FindChildByNameInTager(this.gameObject, "purpleItem");
            modelClone = NGUITools.AddChild(purpleItem, model);
            modelClone.transform.localRotation = model.transform.localRotation;
            modelClone.transform.localScale = model.transform.localScale;
            modelClone.transform.localPosition = model.transform.localPosition;
        }
        // Both stay hidden until ShowOnEffect or the quality branch below shows the clone.
        model.SetActive(false);
        modelClone.SetActive(false);

        // With status 1 and type 1 the tid is an item id and the hero comes from its
        // CombineResult; otherwise the tid is a hero id.
        if (info.status == 1 && info.type == 1)//碎片
        {

            Item item = DBStore.instance.getItem((int)info.tid);
            Hero hero = DBStore.instance.getHero(item.CombineResult);
            heroInfo = hero;
        }
        else
        {
            Hero hero = DBStore.instance.getHero((int)info.tid);
            heroInfo = hero;
        }

        // A missing hero is only logged, and the whole display block below is skipped, so no model
        // or tween starts.
        if (heroInfo == null)
        {
            Debug.Log(string.Format(">>>>>>>>>>>>>>>{0}", info.tid));
        }

        if (heroInfo != null)
        {
            name.text = "[b]" + Game.GetLanguageByKey(heroInfo.NameID); //魔将名字

            job.spriteName = CommonDefine.jobIcon(heroInfo.Job)[1]; //魔将职业

            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            RoleBase rb = DBStore.instance.getRoleBase(238);//这里是因为武器碎片已经改了  没有在服务器 我这里取不到 
            int lev = 0;
            int.TryParse(rb.Value, out lev);
            // The arms icon shows only when the player level reaches the integer Value of the
            // role-base entry; if the Value does not parse, lev stays 0 and the icon shows.
            if (proxy.level >= lev)//魔将兵种
            {
                HeroProxy hpp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                // A hero the player does not own yet uses arms level 1; an owned one uses its
                // current arms level. If no Arms row matches, the icon keeps its earlier
                // visibility.
                int armLv = 1;
                if (hpp.GetRecruitHero(info.tid) != null)
                {
                    armLv = hpp.GetRecruitHero(info.tid).GetHeroArms.GetLevel;
                }
                Arms arm = DBStore.instance.getArmsbyTypeAndLevel(heroInfo.ArmType, armLv);
                if (arm != null && armsIcon != null)
                {
                    armsIcon.spriteName = arm.ArmIcon;
                    armsIcon.gameObject.SetActive(true);
                }
            }
            else
            {
                armsIcon.gameObject.SetActive(false);
            }

            if (heroNameList.Count == 0)
            {
                InitHeroNameList();
            }
            // The portrait texture is cleared first so an earlier portrait does not show while
            // ShowHeroIcon loads the new one asynchronously.
            if (heroNameList.Contains(heroInfo))//判断是否是京剧脸谱
            {
                heroSpr.mainTexture = null;
                ShowHeroIcon(heroInfo.AngerIcon);//加载精致icon
                //给出怒气技啊
                foreach (int nuqi in heroInfo.GiftID)
                {
                    // The last gift with GiftType 2 wins. curHeroGift is a field that is not
                    // cleared here, so when no gift has type 2 it keeps the value from an earlier
                    // call.
                    HeroGift hg = DBStore.instance.getHeroGift(nuqi);

                    if (hg.GiftType == 2)//怒气技信息
                    {
                        curHeroGift = hg;
                    }
                }
                if (curHeroGift != null)
                {
                    heroAngerAgainst_Name.text = Game.GetLanguageByKey(curHeroGift.SkillName);
                    HeroGiftSkill huobao = DBStore.instance.getHeroGiftSkill(curHeroGift.GiftSkillID);
                    // The skill's Effect values become the format arguments of its localized
                    // description.
                    object[] args = huobao.Effect.ToArray();
                    HeroAngerAgainst_skill.text = Game.GetLanguageByKey(huobao.SkillDesc, args);
                    if (!string.IsNullOrEmpty(curHeroGift.Icon))
                    {
                        heroAngerAgainstObj.gameObject.SetActive(true);
                        HeroAngerAgainst_Icon.spriteName = curHeroGift.Icon;
                    }
                    else
                    {
                        heroAngerAgainstObj.gameObject.SetActive(false);
                    }
                }

                Hero heroPosition = DBStore.instance.getHero(heroInfo.HeroID); //给出魔将定位
                if (heroPosition != null)
                {
                    if (string.IsNullOrEmpty(heroPosition.SpecialDesID))
                    {
                        heroPositioningObj.gameObject.SetActive(false);
                    }
                    else
                    {
                        heroPositioningObj.gameObject.SetActive(true);
                        heroPositioning.text = Game.GetLanguageByKey(heroPosition.SpecialDesID);
                    }
                }
                // A recombine starts the portrait through a 0.01 s coroutine; a normal reveal
                // starts it at once. Both paths clear mInitFlag now and again 0.5 s later in
                // PlayHeroEffects.
                if (iscombine)
                    StartCoroutine(PlayHeroSpr());
                else
                {
                    heroSpr.gameObject.SetActive(true);
                    heroSpr.GetComponent<TweenScale>().PlayForward();
                    effects.SetActive(true);
                    effects.GetComponent<PFixParticle>().mInitFlag = false;
                    StartCoroutine(PlayHeroEffects());
                }
            }

            // Quality 3 gets one pair of tints for the back light and its "light" child, qualities
            // 1 and 2 share another, and any other quality keeps the last tints set.
            switch (heroInfo.Quality)
            {
                case 3:
                    this.light.color = new Color(0.314f, 0.937f, 0.992f);
                    PublicFunction.FindChildByNameInTager(light.gameObject, "light").GetComponent<UISprite>().color = new Color(0.039f, 0.29f, 0.537f);
                    break;
                case 2:
                case 1:
                    this.light.color = new Color(1f, 0.169f, 0.953f);
                    PublicFunction.FindChildByNameInTager(light.gameObject, "light").GetComponent<UISprite>().color = new Color(0.218f, 0.067f, 0.588f);
                    break;
                default: break;
            }

            // Qualities 1 and 2 play the effect first and bring in the model 0.4 s later; every
            // other quality shows the model and tween at once.
            if (heroInfo.Quality == 2 || heroInfo.Quality == 1)
            {
                effect.SetActive(true);
                this.Invoke("ShowOnEffect", 0.4f);
            }
            else
            {
                modelClone.SetActive(true);
                modelClone.GetComponent<HeroModelInfo>().ShowHeroModelInfo(heroInfo, 0, -1);
                AddTween();
            }
        }
        // Taps are ignored until openSkeepBtn re-arms them 2 s later.
        isSkeep = false;
        StartCoroutine(openSkeepBtn());
    }

    //等待播放动作 才能进行触屏


    bool isSkeep = false;
    /// <summary>
    /// Runs once per reveal; a tap clears isSkeep again, so each reveal allows one accepted tap.
    /// </summary>
    IEnumerator openSkeepBtn()
    {
        yield return new WaitForSeconds(2f);
        isSkeep = true;
    }

    //京剧脸谱 显示icon
    void ShowHeroIcon(string iconName)
    {
        Game.GetResourceManager().LoadTexture2D(iconName, OnFinishHeroTexture2D);
    }
    //初始化京剧脸谱列表
    void InitHeroNameList()
    {
        if (heroNameList.Count == 0)
        {
            List<Hero> hero = new List<Hero>(DBStore.instance.HeroDic().Values);
            for (int i = 0; i < hero.Count; i++)
            {
                if (!string.IsNullOrEmpty(hero[i].AngerIcon))
                {
                    heroNameList.Add(hero[i]);
                }
            }
        }
    }

    IEnumerator PlayHeroSpr()
    {
        yield return new WaitForSeconds(0.01f);
        heroSpr.gameObject.SetActive(true);
        heroSpr.GetComponent<TweenScale>().PlayForward();
        effects.SetActive(true);
        effects.GetComponent<PFixParticle>().mInitFlag = false;
        StartCoroutine(PlayHeroEffects()); //这里重放动画 再加那个时间   刷新 解决可能拖到时间过短的问题
    }

    IEnumerator PlayHeroEffects()
    {
        yield return new WaitForSeconds(0.5f);
        effects.GetComponent<PFixParticle>().mInitFlag = false;
    }

    /// <summary>
    /// If the load returns null, the portrait stays empty because it was cleared before loading.
    /// </summary>
    void OnFinishHeroTexture2D(string key, UnityEngine.Object obj, object userData)
    {
        if (obj != null)
        {
            heroSpr.mainTexture = obj as Texture2D;
        }

    }

    /// <summary>
    /// 魔将召唤 展示界面
    /// </summary>
    private void ShowOnEffect()
    {
        // Removes any still-pending ShowOnEffect invocation so the model is not shown twice.
        this.CancelInvoke("ShowOnEffect");
        modelClone.SetActive(true);
        modelClone.GetComponent<HeroModelInfo>().ShowHeroModelInfo(heroInfo, 0, -1);
        AddTween();

    }

    //动画效果
    void AddTween()
    {
        // Added only when the clone has no tween yet; a rebuilt clone gets a fresh one that moves
        // from (0,70,-500) to (0,40,-1300) over 0.5 s.
        if (modelClone.GetComponent<TweenPosition>() == null)
        {
            TweenPosition comp = modelClone.AddComponent<TweenPosition>();
            // The curve starts flat at 0 and ends with slope 2 at 1, so the move speeds up toward
            // its end.
            comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f) { inTangent = 0f, outTangent = 0f }, new Keyframe(1f, 1f) { inTangent = 2f, outTangent = 2f });
            comp.from = new Vector3(0, 70, -500);
            comp.to = new Vector3(0, 40, -1300);
            comp.duration = 0.5f;
            comp.ignoreTimeScale = false;
            EventDelegate del1 = new EventDelegate();
            del1.target = this;
            // HandleInfo is bound by its name string, so renaming it would silently stop the tween
            // from finishing the reveal.
            del1.methodName = "HandleInfo";
            comp.onFinished.Add(del1);
        }
    }

    /// <summary>
    /// 3紫卡 和4金卡展示方式 不一样
    /// </summary>
    void HandleInfo()
    {
        SetObjActive(true);
        // Quality 3 shows the congratulation text with the stars. Other qualities instead try the
        // "SpeIdle" clip and play the model sounds. Both start the same 0.03 s CheckTime poll.
        if (heroInfo.Quality == 3)
        {
            light.gameObject.SetActive(true);
            flyStar.SetActive(true);
            flyStar.GetComponent<FlyStarAnimComponent>().Show(heroInfo.StartStar);
            congratulation.gameObject.SetActive(true);
            congratulation.text = "[b]" + Game.GetLanguageByKey("RecruitUI00000013");
            this.InvokeRepeating("CheckTime", 0.0f, 0.03f);
        }
        else
        {
            light.gameObject.SetActive(true);

            // The special idle plays only when the hero object has a "Mesh" child and that
            // animation has a "SpeIdle" clip.
            if (modelClone != null && modelClone.GetComponent<HeroModelInfo>().heroObj.transform.FindChild("Mesh") != null)
            {
                Animation ani = modelClone.GetComponent<HeroModelInfo>().heroObj.transform.FindChild("Mesh").GetComponent<Animation>();
                if (ani.GetClip("SpeIdle") != null)
                {
                    ani.CrossFade("SpeIdle");
                }
            }

            if (heroInfo.Delay.Count > 0)
            {
                // Sounds are paired with delays by index, so ModelSoundID needs at least as many
                // entries as Delay.
                for (int i = 0; i < heroInfo.Delay.Count; i++)
                {
                    Game.GetAudioManager().PlayUIAudio(heroInfo.ModelSoundID[i], heroInfo.Delay[i]);
                }
            }
            NGUITools.SetActive(flyStar, true);
            flyStar.GetComponent<FlyStarAnimComponent>().Show(heroInfo.StartStar);

            // CheckTime is polled every 0.03 s. It switches the model to Idle once
            // the special idle ends and starts the timeout.
            this.InvokeRepeating("CheckTime", 0.0f, 0.03f);
        }
        // For a normal reveal, isFra 0 hides the text and any other value shows the already-owned
        // conversion into ConvertItem[0].count of that item. For a recombine, isFra 1 hides it and
        // any other value shows the no-space conversion text. Both read ConvertItem[0], so the
        // hero needs at least one entry.
        if (!isCombine)
        {
            if (isFra == 0)
            {
                isHave.gameObject.SetActive(false);
            }
            else
            {
                isHave.gameObject.SetActive(true);
                Item item = DBStore.instance.getItem(heroInfo.ConvertItem[0].id);
                isHave.text = "[b]" + string.Format(Game.GetLanguageByKey("RecruitUI00000001"), heroInfo.ConvertItem[0].count.ToString(), Game.GetLanguageByKey(item.ItemName));//"已拥有，转化为[FFFF00]50[FFFFFF]个红将魂碎片。";
            }
        }
        else
        {
            congratulation.gameObject.SetActive(true);
            if (isFra == 1)
            {
                isHave.gameObject.SetActive(false);
            }
            else
            {
                isHave.gameObject.SetActive(true);
                Item item = DBStore.instance.getItem(heroInfo.ConvertItem[0].id);
                isHave.text = "[b]" + string.Format(Game.GetLanguageByKey("RecruitUI00000042"), heroInfo.ConvertItem[0].count.ToString(), Game.GetLanguageByKey(item.ItemName));//"无背包空间，转化为[FFFF00]50[FFFFFF]个红将魂碎片。";
            }


            congratulation.text = "[b]" + Game.GetLanguageByKey("RecruitUI00000013");//"节俭也是一种美德!";
        }

    }

    /// <summary>
    /// Only the name label is toggled; other labels are hidden separately in teardown.
    /// </summary>
    private void SetObjActive(bool isActive)
    {
        name.gameObject.SetActive(isActive);
    }

    bool isTime = false;
    float time = 0f;
    void CheckTime()
    {
        // When the Mesh animation has stopped, the model crossfades to "Idle" and the timer starts
        // running through Update.
        if (modelClone != null && modelClone.GetComponent<HeroModelInfo>().heroObj.transform.FindChild("Mesh") != null
           && !modelClone.GetComponent<HeroModelInfo>().heroObj.transform.FindChild("Mesh").GetComponent<Animation>().isPlaying)
        {
            isTime = true;
            modelClone.GetComponent<HeroModelInfo>().heroObj.transform.FindChild("Mesh").GetComponent<Animation>().CrossFade("Idle");
        }


        // time counts only while isTime is set, so the 300 s timeout is measured from when the
        // model first reaches Idle.
        if (time > 300f || isForceClose)
        {
            // Destroys the clone, resets the portrait and effects, frees unused assets and forces
            // a GC, then hides this object and shows the close button's parent again.
            GameObject.DestroyImmediate(modelClone);
            heroSpr.GetComponent<TweenScale>().ResetToBeginning();
            heroSpr.gameObject.SetActive(false);
            heroSpr.mainTexture = null;
            effects.SetActive(false);
            modelClone = null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            SetObjActive(false);
            isHave.gameObject.SetActive(false);
            gameObject.SetActive(false);
            transform.parent.GetComponent<HeroRecruitWndComponent>().closeBtn.transform.parent.gameObject.SetActive(true);

            for (int i = 0; i < flyStar.transform.childCount; i++)
            {
                NGUITools.SetActive(flyStar.transform.GetChild(i).gameObject, false);
            }

            // A normal reveal hands back to the ten-draw window's ContiniuShowCard or the single
            // window's ShowDetail. A recombine closes the recruit window and reactivates the main
            // scene root if it is inactive.
            if (!isCombine)
            {
                if (isoneTen == 10)
                {
                    tenWnd.SetActive(true);
                    this.gameObject.SetActive(false);
                    tenWnd.GetComponent<ShowTenHeroWndComponent>().ContiniuShowCard();
                }
                else if (isoneTen == 1)
                {
                    oneWnd.SetActive(true);
                    oneCom.ShowDetail();
                    GameObject.DestroyImmediate(modelClone);
                    SetObjActive(false);
                    gameObject.SetActive(false);
                }

            }
            else
            {
                Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME);
                MainSceneWnd wnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (wnd != null)
                {
                    if (wnd.WndRootGameobject.activeInHierarchy == false)
                    {
                        wnd.WndRootGameobject.SetActive(true);
                    }
                   
                 
                }
            }

            // Stops the poll and resets the timer so the next reveal starts counting from zero.
            this.CancelInvoke("CheckTime");
            time = 0f;
            isTime = false;

            // The ErrorCodeWnd listener, when set, is called with its own stored data after every
            // teardown.
            if (ErrorCodeWnd.OnClickPurpleHeroListener != null)
            {
                ErrorCodeWnd.OnClickPurpleHeroListener(ErrorCodeWnd.OnClickPurpleHeroListenerData);
            }

            // Closes the fetter window opened at the start of ShowPurPleInfo.
            Game.GetUIManager().CloseWnd(ActivateHeroFetterWnd.NAME);

        }
    }
    /// <summary>
    /// Holds the anger-skill gift chosen in ShowPurPleInfo and persists across reveals.
    /// </summary>
    private HeroGift curHeroGift = null;


    void OnClickPurpleHero(GameObject obj)
    {//点击继续
        if (!isSkeep) return;
        isSkeep = false;
        Game.GetAudioManager().SetUIAudioStop();
        heroSpr.GetComponent<TweenScale>().ResetToBeginning();
        heroSpr.gameObject.SetActive(false);
        heroSpr.mainTexture = null;
        effects.SetActive(false);
        string hideUI = ActivateHeroFetterWnd.NAME;

        Game.GetLanguageByKey(hideUI);
        // Both branches set isForceClose, and the actual teardown waits for the next CheckTime
        // call. A recombine also closes the recruit window, clears isTime and calls the
        // ErrorCodeWnd listener right away.
        if (!isCombine)
        {
            isForceClose = true;
        }
        else
        {

            isForceClose = true;
            Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME);
            MainSceneWnd wnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (wnd != null)
            {
                if (wnd.WndRootGameobject.activeInHierarchy == false)
                {
                    wnd.WndRootGameobject.SetActive(true);
                }

               
            }
            isTime = false;

            if (ErrorCodeWnd.OnClickPurpleHeroListener != null)
            {
                ErrorCodeWnd.OnClickPurpleHeroListener(ErrorCodeWnd.OnClickPurpleHeroListenerData);
            }
        }
    }

}
