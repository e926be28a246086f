/*
 * Runs the guild war map screen. Init reads the league fight self info from LeagueFightProxy and
 * finds the five city models in the 3D scene by name. It then fills one label root per city from
 * selfInfo.wCity, matching each entry by parsing the label's GameObject name as a city id. Every
 * LateUpdate the labels are moved to follow their models through the scene's main camera. A
 * repeating one-second invoke counts down dwUserCountDown, which MSGSeverCityModel checks before
 * it requests city data. Box, shop and formation buttons open reward, shop or formation windows.
 * ShowDiirplateUpdate indexes cityModelList, which only FindCityModel creates, so Init must have
 * run before the per-frame positioning works.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;

public class GuildWarMainWndComponent : MonoBehaviour
{
    public GameObject m_closebtn;
    public GameObject m_instructionbtn;
    public GameObject m_rankbtn;
    public GameObject m_rank2btn;
    public GameObject shopBtn;
    public UILabel m_opentime;
    /// <summary>
    /// Label roots, one per city. Each name must parse as an integer city id because int.Parse runs
    /// on it in SetCityModelLabel and MSGCityModel. Index i pairs with cityModelList[i], the object
    /// named scene{i+1}_guildbattle.
    /// </summary>
    public GameObject[] cityLabelS;
    public GameObject cityLabelPar;
    /// <summary>
    /// Holds five entries in scene order. An entry is null when GameObject.Find did not find that
    /// scene object, and ShowDiirplateUpdate skips such entries.
    /// </summary>
    private List<GameObject> cityModelList;
    public GameObject[] guildBattleItem;
    public GameObject guildBattlePESPar;
    public BottomNavigationComponent navComp;
    public GameObject boxObj;
    public PUIWrapContent wrap;
    public UILabel titleLabel;
    public GameObject getRewar;
    public UILegionWarCommonPart mUILegionWarCommonPart;
    public UILabel name;
    public UILabel time;

    /// <summary>
    /// Offset handed to Util.CaculateNguiPos together with each city model's transform when its
    /// label is placed.
    /// </summary>
    private Vector2 modelPos = new Vector2(0, 45.0f);
    private Camera m_mainCamera;

    private STCityInfo currentCityInfo;

    /// <summary>
    /// The start and end local positions of the battle report panel tween. MSGBattlePES moves from
    /// org to move, and MSGClosePES moves back.
    /// </summary>
    Vector3 org = new Vector3(-325f, 185f, 0f);
    Vector3 move = new Vector3(-290f, 60f, 0f);
    /// <summary>
    /// The panel's starting scale factor and starting alpha. With these values the open tween runs
    /// from scale 0.3 and alpha 0.4 up to scale 1 and alpha 1.
    /// </summary>
    float size = 0.3f;
    float alpha = 0.4f;
    /// <summary>
    /// The tween durations in seconds. pTime also delays ClosePES, so the panel is hidden only when
    /// the closing position tween has ended.
    /// </summary>
    float pTime = 0.1f;
    float mTime = 0.1f;
    float aTime = 0.1f;
    public float ui = 1.1f;

    /// <summary>
    /// Reference taken from LeagueFightProxy in Init. Every city lookup in this class searches its
    /// wCity list.
    /// </summary>
    NGAckSelfInfo selfInfo;
    /// <summary>
    /// While this is nonzero, MSGSeverCityModel shows a tip with the remaining count instead of
    /// requesting city info. Init seeds it and fiveSecondRun lowers it.
    /// </summary>
    uint dwUserCountDown;
    public GameObject battlePESEff;

    void Start()
    {
        // The shop button is wired once here, unlike the handlers Init assigns on each call.
        UIEventListener.Get(shopBtn).onClick = MSGShop;
    }

    public void Init()
    {
        // FindCityModel must come first, because ShowDiirplateUpdate indexes the list it builds.
        FindCityModel();
        ShowDiirplateUpdate();

        // This local titleLabel hides the public field of the same name. The label found under the
        // common part's Top/Title gets its text and is then hidden.
        GameObject titleLabel = mUILegionWarCommonPart.gameObject.GetComponentByLocalPath<Transform>("Top/Title/Label").gameObject;
        titleLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildBattleTitle00018");
        titleLabel.SetActive(false);

        LeagueFightProxy leagueFightProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;

        //该军团战信息
        selfInfo = leagueFightProxy.selfInfo;

        //城池模型上UI
        for (int i = 0; i < cityLabelS.Length; i++)
        {
            // Each label looks itself up in selfInfo, so selfInfo must be assigned above before
            // this loop runs.
            SetCityModelLabel(cityLabelS[i], i);
        }

        //顶部信息
        mUILegionWarCommonPart.RefreshSelfInfo();

        //倒计时
        dwUserCountDown = selfInfo.dwUserCountDown + 2;
        // The user countdown set just above is the server value plus 2; for example, 10 becomes
        // 12. The activity countdown is passed to the common top part unchanged.
        mUILegionWarCommonPart.ActCountDownTime = (int)selfInfo.dwCountDown;
        // Cancelling first keeps repeated Init calls from stacking several timers. Stacked timers
        // would each decrement dwUserCountDown once per second.
        CancelInvoke("fiveSecondRun");
        // The first tick runs at once and then once per second, so a seeded 12 drops to 11 right
        // away.
        InvokeRepeating("fiveSecondRun", 0, 1);

        Transform EmbattbtnTransform = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BottomRight/Anchor/Panel/Embattbtn");
        if (EmbattbtnTransform != null)
        {
            UIEventListener.Get(EmbattbtnTransform.gameObject).onClick = MSGBattleWnd;
        }

        //宝箱
        Transform BoxTransform = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BottomRight/Anchor/Panel/Box");
        // Box visibility follows CurrentAwardID: a nonzero id shows the box and wires MSGAward,
        // and zero hides it. When the Box path is not found, nothing is changed.
        if (leagueFightProxy.CurrentAwardID != 0)
        {
            if (BoxTransform != null)
            {
                BoxTransform.gameObject.SetActive(true);
                UIEventListener.Get(BoxTransform.gameObject).onClick = MSGAward;
            }
        }
        else
        {
            if (BoxTransform != null)
            {
                BoxTransform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Applies the same uniform scale to every city label root.
    /// </summary>
    public void SetUISize(float size)
    {
        for (int i = 0; i < cityLabelS.Length; i++)
        {
            cityLabelS[i].transform.localScale = Vector3.one * size;
        }
    }

    /// <summary>
    /// 每秒倒计时
    /// </summary>
    void fiveSecondRun()
    {
        // Despite its name, this is scheduled every second by Init. The guard stops the unsigned
        // counter at 0 instead of letting it wrap around.
        if (dwUserCountDown != 0)
        {
            dwUserCountDown--;
        }
        else
        {
            dwUserCountDown = 0;
        }

        //此处没处理活动时间

    }


    /// <summary>
    /// LateUpdate runs after all Update calls, so any camera movement made in Update this frame is
    /// already applied when the labels are projected.
    /// </summary>
    void LateUpdate()
    {
        UpdateHandle();
    }

    /// <summary>
    /// 每帧 
    /// </summary>
    private void UpdateHandle()
    {
        ShowDiirplateUpdate();
    }

    private void ShowDiirplateUpdate()
    {
        // The camera is looked up through GameObject.Find on every frame: first AllCamera, then
        // its child MajorMoveCamera3/Main Camera.
        GameObject m_mainCamera_object = GameObject.Find("AllCamera");
        m_mainCamera = m_mainCamera_object.GetComponentByLocalPath<Camera>("MajorMoveCamera3/Main Camera").camera;
        // The loop runs over cityLabelS.Length while cityModelList holds five entries, so labels
        // and models pair by index.
        for (int i = 0; i < cityLabelS.Length; i++)
        {
            if (cityModelList[i] == null)
            {
                continue;
            }
            // Util.CaculateNguiPos receives the camera, the model transform, modelPos and the UI
            // root height. Its x and y become the label's local position, with z fixed at 0.
            Vector2 tmp = Util.CaculateNguiPos(m_mainCamera, cityModelList[i].transform, modelPos, Game.GetUIRootSize().y);
            Vector3 newpos = new Vector3(tmp.x, tmp.y, 0);
            cityLabelS[i].transform.localPosition = newpos;
        }
    }

    /// <summary>
    /// 城池模型 关联
    /// </summary>
    void FindCityModel()
    {
        // Rebuilds the list on each call in fixed order, scene1 to scene5, so index 0 pairs with
        // cityLabelS[0].
        cityModelList = new List<GameObject>();
        GameObject city_Model_1;
        GameObject city_Model_2;
        GameObject city_Model_3;
        GameObject city_Model_4;
        GameObject city_Model_5;
        city_Model_1 = GameObject.Find("scene1_guildbattle");
        city_Model_2 = GameObject.Find("scene2_guildbattle");
        city_Model_3 = GameObject.Find("scene3_guildbattle");
        city_Model_4 = GameObject.Find("scene4_guildbattle");
        city_Model_5 = GameObject.Find("scene5_guildbattle");

        cityModelList.Add(city_Model_1);
        cityModelList.Add(city_Model_2);
        cityModelList.Add(city_Model_3);
        cityModelList.Add(city_Model_4);
        cityModelList.Add(city_Model_5);
    }

    private void SetCityModelLabel(GameObject go, int index)
    {
        // Children are found by fixed names. CityType sits under CityName, not directly under the
        // label root.
        GameObject EmbattleType = go.GetComponentByLocalPath<Transform>("EmbattleType").gameObject;
        GameObject Num = go.GetComponentByLocalPath<Transform>("Num").gameObject;
        GameObject LegionName = go.GetComponentByLocalPath<Transform>("LegionName").gameObject;
        GameObject CityName = go.GetComponentByLocalPath<Transform>("CityName").gameObject;
        GameObject CityType = CityName.GetComponentByLocalPath<Transform>("CityType").gameObject;
        GameObject Shield = go.GetComponentByLocalPath<Transform>("Shield").gameObject;
        GameObject Battle = go.GetComponentByLocalPath<Transform>("Battle").gameObject;
        GameObject Box = go.GetComponentByLocalPath<Transform>("Box").gameObject;

        // Starts from an empty STCityInfo. The check below treats byCityId 0 as no matching server
        // entry.
        STCityInfo pESCityInfo = new STCityInfo();
        // The loop does not break, so if wCity holds the same id twice, the last entry wins.
        for (int i = 0; i < selfInfo.wCity.Count; i++)
        {
            if (selfInfo.wCity[i].byCityId == int.Parse(go.name))
            {
                pESCityInfo = selfInfo.wCity[i];
            }
        }
        if (pESCityInfo.byCityId != 0)
        {

            // Every part is enabled first, then parts are hidden one by one below according to
            // step and flags.
            EmbattleType.SetActive(true);
            Num.SetActive(true);
            LegionName.SetActive(true);
            CityName.SetActive(true);
            CityType.SetActive(true);
            Shield.SetActive(true);
            Battle.SetActive(true);
            Box.SetActive(true);

            GuildBattleCity config = DBStore.instance.getGuildBattleCity(((int)pESCityInfo.byCityId));
            EmbattleType.GetComponent<UILabel>().text = embattleTypeLabel(pESCityInfo.byCityStep);
            // The box is shown only when byHasDefendAward is nonzero.
            if (pESCityInfo.byHasDefendAward == 0)
            {
                Box.SetActive(false);
            }
            else
            {
                Box.SetActive(true);
            }
            EmbattleType.SetActive(true);
            Num.GetComponent<UILabel>().text = string.Format("[b]{0}", pESCityInfo.dwUserNum);

            GuildProxy guildProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

            // Clicking the box opens that city's shop through SetBoxRecycItem. The handler is
            // replaced on each refresh, not added.
            UIEventListener.Get(Box).onClick = SetBoxRecycItem;

            // Steps 0 and 4 get the same treatment: no count and no shield or battle icon. Step 1
            // shows the shield when the defending league id equals our guild id and the battle
            // icon otherwise; for example, 77 against 77 shows the shield. Steps 2 and 3 show the
            // battle icon unless byInnerCity is 0.
            if (pESCityInfo.byCityStep != 0 && pESCityInfo.byCityStep != 4)
            {
                Num.gameObject.SetActive(true);
                if (pESCityInfo.byCityStep == 1) // 水晶
                {
                    if (guildProxy.lobbyGuildInfo.serverInfo.id == pESCityInfo.dwDefendLegueId) //盾牌
                    {
                        Shield.SetActive(true);
                        Battle.SetActive(false);
                    }
                    else
                    {
                        Shield.SetActive(false);
                        Battle.SetActive(true);
                    }
                }
                else
                {
                    if (pESCityInfo.byInnerCity == 0) //  最里面的城
                    {
                        Shield.SetActive(false);
                        Battle.SetActive(false);
                    }
                    else
                    {
                        Shield.SetActive(false);
                        Battle.SetActive(true);
                    }
                }
            }
            else
            {
                Num.gameObject.SetActive(false);
                Shield.SetActive(false);
                Battle.SetActive(false);
                // For steps 0 and 4 the state label is also hidden, but only once the activity
                // countdown dwCountDown has reached 0.
                if (selfInfo.dwCountDown == 0)
                {
                    EmbattleType.SetActive(false);
                }
            }

            // An empty league name shows a localized fallback text instead.
            if (CommonDefine.StringNull(pESCityInfo.wLeagueName))
            {
                LegionName.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildBattleTitle00001");
            }
            else
            {
                LegionName.GetComponent<UILabel>().text = string.Format("[b]{0}", pESCityInfo.wLeagueName);

            }
            CityName.GetComponent<UILabel>().text = Game.GetLanguageByKey(config.CityNameLangId);

            // The mapping runs in reverse: type 3 gets map1 and type 1 gets map3. Any other type
            // leaves the sprite unchanged. ShowGuilBattleItem uses the same mapping.
            if (config.CityType == 3)
            {
                CityType.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_map1";
            }
            else if (config.CityType == 2)
            {
                CityType.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_map2";
            }
            else if (config.CityType == 1)
            {
                CityType.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_map3";
            }
        }
        else
        {
            // When no server entry matched, only CityName stays visible, and it shows a localized
            // fallback text.
            EmbattleType.SetActive(false);
            Num.SetActive(false);
            LegionName.SetActive(false);
            CityName.SetActive(true);
            CityType.SetActive(false);
            Shield.SetActive(false);
            Battle.SetActive(false);
            Box.SetActive(false);

            CityName.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildBattleTitle00053");
        }
    }

    /// <summary>
    /// Embattle Type 标签
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string embattleTypeLabel(int type)
    {
        // Steps 0 and 4 share one key, steps 2 and 3 share another, and step 1 has its own. Any
        // other value returns an empty string. ShowGuilBattleItem uses this too.
        string typeStr = string.Empty;
        switch (type)
        {
            case 0:
                typeStr = Game.GetLanguageByKey("GuildBattleTitle00005"); // 一片混战 
                break;
            case 1:
                typeStr = Game.GetLanguageByKey("GuildBattleTitle00003"); // 已获取
                break;
            case 2:
                typeStr = Game.GetLanguageByKey("GuildBattleTitle00004"); // 占领中
                break;
            case 3:
                typeStr = Game.GetLanguageByKey("GuildBattleTitle00004"); // 占领中
                break;
            case 4:
                typeStr = Game.GetLanguageByKey("GuildBattleTitle00005"); // 一片混战
                break;
        }
        return typeStr;
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="obj"></param>
    void onClickRank(GameObject obj)
    {
        // Sends the rank request first, then opens GuildWarRankWnd with personageAll as transData.
        // That window stores the value as its static type and fills the list when notification
        // 56105 arrives.
        Game.GetAudioManager().PlayUIAudio(700039);

        //军团战个人排行
        LeagueFightProxy.SendReqLeagueFightRank(2, 0, LeagueFightProxy.SendListType.One);
        Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true, LeagueFightProxy.LeagueFightType.personageAll);
    }

    void onClickRank2(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700039);

        //军团战积分排行
        Game.GetUIManager().OpenWnd(GuildWarRecordWnd.NAME, true, true);
    }

    /// <summary>
    /// Forwards to navComp only when it is assigned. The same holds for NoticeSpriteUpdate below.
    /// </summary>
    public void NoticeNavBtnUpdate(int level)
    {
        if (navComp != null)
            navComp.ShowNavUpdate(level);
    }

    /// <summary>
    /// 个小红点活动显示
    /// </summary>
    public void NoticeSpriteUpdate(UpdateSytemType type, int count)
    {
        if (navComp != null)
            navComp.NoticeSpriteUpdate(type, count);
    }


    #region
    /// <summary>
    /// Maps the clicked scene model to a label index: scene1 gives 0, up to scene5 giving 4. Every
    /// wCity entry whose id equals that label's parsed name goes to MSGSeverCityModel. Unknown
    /// names do nothing.
    /// </summary>
    public void MSGCityModel(string name)
    {
        switch (name)
        {
            case "scene1_guildbattle":
                {
                    for (int j = 0; j < selfInfo.wCity.Count; j++)
                    {
                        if (selfInfo.wCity[j].byCityId == int.Parse(cityLabelS[0].name))
                        {
                            MSGSeverCityModel(selfInfo.wCity[j]);
                        }
                    }
                }
                break;
            case "scene2_guildbattle":
                {
                    for (int j = 0; j < selfInfo.wCity.Count; j++)
                    {
                        if (selfInfo.wCity[j].byCityId == int.Parse(cityLabelS[1].name))
                        {
                            MSGSeverCityModel(selfInfo.wCity[j]);
                        }
                    }
                }
                break;
            case "scene3_guildbattle":
                {
                    for (int j = 0; j < selfInfo.wCity.Count; j++)
                    {
                        if (selfInfo.wCity[j].byCityId == int.Parse(cityLabelS[2].name))
                        {
                            MSGSeverCityModel(selfInfo.wCity[j]);
                        }
                    }
                }
                break;
            case "scene4_guildbattle":
                {
                    for (int j = 0; j < selfInfo.wCity.Count; j++)
                    {
                        if (selfInfo.wCity[j].byCityId == int.Parse(cityLabelS[3].name))
                        {
                            MSGSeverCityModel(selfInfo.wCity[j]);
                        }
                    }
                }
                break;

            case "scene5_guildbattle":
                {
                    for (int j = 0; j < selfInfo.wCity.Count; j++)
                    {
                        if (selfInfo.wCity[j].byCityId == int.Parse(cityLabelS[4].name))
                        {
                            MSGSeverCityModel(selfInfo.wCity[j]);
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Steps 1 to 3 need dwUserCountDown at 0. Step 1 sends SendReqCityInfo and steps 2 and 3 send
    /// SendReqInnerCityInfo; with a nonzero count a tip shows the remaining count instead. Step 0
    /// opens the city's shop and step 4 shows a tip.
    /// </summary>
    void MSGSeverCityModel(STCityInfo info)
    {
        if (info.byCityStep != 0 && info.byCityStep != 4)
        {
            if (dwUserCountDown == 0)
            {
                if (info.byCityStep == 1) // 在核心城
                {
                    LeagueFightProxy.SendReqCityInfo(info.byCityId);
                }
                if (info.byCityStep == 3 || info.byCityStep == 2) // 内部城池
                {
                    LeagueFightProxy.SendReqInnerCityInfo(info.byCityId);
                }
            }
            else
            {
                ((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00002", dwUserCountDown));
            }
        }
        else
        {
            if (info.byCityStep == 0)
            {
                // The static shop type comes from the city's DB Shop value and is set before the
                // window opens. SetBoxRecycItem and MSGShop repeat the same three steps.
                PlayerShopWnd.mTypeSign = DBStore.instance.getGuildBattleCity(((int)info.byCityId)).Shop;
                Game.GetUIManager().OpenWnd(PlayerShopLegionWnd.NAME, true, true);

                MallProxy mallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (null != mallProxy)
                {
                    // isRecvData is cleared before SendShopDatasItems is sent. Both are skipped
                    // when the proxy cannot be retrieved.
                    mallProxy.isRecvData = false;
                    mallProxy.SendShopDatasItems();
                }

            }
            else
            {
                ((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildBattleDes00008"));

            }
        }
    }
    #endregion

    #region //宝箱
    /// <summary>
    /// The city id comes from the clicked box's parent name, which is the city label root. The
    /// method opens that city's shop and records the entry in currentCityInfo.
    /// </summary>
    void SetBoxRecycItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);

        for (int j = 0; j < selfInfo.wCity.Count; j++)
        {
            if (selfInfo.wCity[j].byCityId == int.Parse(go.transform.parent.name))
            {
                PlayerShopWnd.mTypeSign = DBStore.instance.getGuildBattleCity(((int)selfInfo.wCity[j].byCityId)).Shop;
                Game.GetUIManager().OpenWnd(PlayerShopLegionWnd.NAME, true, true);

                MallProxy mallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                if (null != mallProxy)
                {
                    mallProxy.isRecvData = false;
                    mallProxy.SendShopDatasItems();
                }
                
                currentCityInfo = selfInfo.wCity[j];
            }
        }
    }

    /// <summary>
    /// Opens the boxObj popup with the city's ConquerAward list. It does nothing when the DB has no
    /// config for the id.
    /// </summary>
    void SetBoxRecyc(STCityInfo info)
    {
        GuildBattleCity config = DBStore.instance.getGuildBattleCity(((int)info.byCityId));
        if (config != null)
        {
            boxObj.SetActive(true);
            boxObj.GetComponent<ChapterPointBoxWndComponent>().titleLabel.text = Game.GetLanguageByKey("GuildBattleTitle00071");
            // award must be filled before the wrap is set up, because InitAwardItem reads it by
            // index.
            award = new List<IDCount>(config.ConquerAward);

            PublicFunction.SetPUIWrapContent(wrap, false, config.ConquerAward.Count, PUIWrapContent.ShowType.UpDown, null, InitAwardItem);

            // A new delegate replaces the handler each time the popup opens.
            UIEventListener.Get(getRewar).onClick = delegate(GameObject go)
            {
                MSGBox();
            };
        }
    }
    private List<IDCount> award;

    void InitAwardItem(GameObject item, int index)
    {
        IDCount itemCount = award[index];

        GameObject icon = null;
        // The last child whose name contains Btn is passed to GetIconByKey as the existing icon,
        // or null when there is none. The result is renamed Btn and re-parented below, so the next
        // refill of this wrap item finds it again.
        for (int i = 0; i < item.transform.childCount; i++)
        {
            if (item.transform.GetChild(i).name.Contains("Btn"))
            {
                icon = item.transform.GetChild(i).gameObject;
            }
        }

        icon = Game.GetResourceManager().GetIconByKey(icon, itemCount.id, IconType.ItemIcon, 10, IconSize.Thick);
        icon.GetComponent<UIIconManager>().SetIconCount(itemCount.count);

        icon.name = "Btn";
        icon.transform.parent = item.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one * 0.8f;
    }

    /// <summary>
    /// 宝箱
    /// </summary>
    void MSGBox()
    {
        // Hides the popup. If the proxy still holds a current award id, it requests the defend
        // award. The byte cast keeps only the low 8 bits, so 300 would become 44.
        Game.GetAudioManager().PlayUIAudio(700039);
        boxObj.SetActive(false);

        LeagueFightProxy leagueFightProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (leagueFightProxy.CurrentAwardID != 0)
        {
            //领取防守宝箱
            LeagueFightProxy.SendReqAwardDefend((byte)leagueFightProxy.CurrentAwardID);
        }
    }
    #endregion

    #region  //商店
    /// <summary>
    /// 跳转商店
    /// </summary>
    /// <param name="go"></param>
    void MSGShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Uses a fixed shop type instead of a city's DB Shop value.
        PlayerShopWnd.mTypeSign = 8;
        Game.GetUIManager().OpenWnd(PlayerShopLegionWnd.NAME, true, true);

        MallProxy mallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (null != mallProxy)
        {
            mallProxy.isRecvData = false;
            mallProxy.SendShopDatasItems();
        }
    }
    #endregion

    #region // 第一个战报 隐藏总入口的形式
    /// <summary>
    /// 显示战报
    /// </summary>
    void MSGBattlePES(GameObject go)
    {
        // Each tween is reset before its from and to values are changed. The panel then grows,
        // fades in and moves from org to move.
        Game.GetAudioManager().PlayUIAudio(700039);
        guildBattlePESPar.SetActive(true);

        TweenAlpha alpha = battlePESEff.GetComponent<TweenAlpha>();
        TweenPosition position = battlePESEff.GetComponent<TweenPosition>();
        TweenScale scale = battlePESEff.GetComponent<TweenScale>();
        alpha.ResetToBeginning();
        position.ResetToBeginning();
        scale.ResetToBeginning();

        alpha.to = 1;
        alpha.from = this.alpha;
        alpha.duration = this.aTime;
        alpha.PlayForward();


        position.to = move;
        position.from = org;
        position.duration = pTime;
        position.PlayForward();


        scale.to = Vector3.one;
        scale.from = Vector3.one * this.size;
        scale.duration = mTime;
        scale.PlayForward();
    }


    /// <summary>
    /// 设置入口按钮的灰色
    /// </summary>
    /// <param name="value"></param>
    /// <param name="btn"></param>
    void SetStarUpBtnAlpha(float value, GameObject btn)
    {

        // Sets alpha on each direct child widget. A child label gets an outline only at full
        // alpha, so a value of 0.5 leaves it with no effect. The button's own widget is not
        // changed.
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject temp = btn.transform.GetChild(i).gameObject;
            if (temp.GetComponent<UIWidget>() != null)
            {
                temp.GetComponent<UIWidget>().alpha = value;
                if (temp.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        temp.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        temp.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the opening tweens in reverse, then calls ClosePES after pTime, when the position
    /// tween has ended.
    /// </summary>
    void MSGClosePES(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        TweenAlpha alpha = battlePESEff.GetComponent<TweenAlpha>();
        TweenPosition position = battlePESEff.GetComponent<TweenPosition>();
        TweenScale scale = battlePESEff.GetComponent<TweenScale>();
        alpha.ResetToBeginning();
        position.ResetToBeginning();
        scale.ResetToBeginning();

        alpha.to = this.alpha;
        alpha.from = 1;
        alpha.duration = this.aTime;
        alpha.PlayForward();

        position.to = org;
        position.from = move;
        position.duration = pTime;
        position.PlayForward();

        scale.to = Vector3.one * this.size;
        scale.from = Vector3.one;
        scale.duration = mTime;
        scale.PlayForward();

        base.Invoke("ClosePES", this.pTime);
    }

    void ClosePES()
    {
        guildBattlePESPar.SetActive(false);
    }
    #endregion

    #region //  第三子战报 类似与 第一消息战斗战报
    /// <summary>
    /// ui上显示Item
    /// </summary>
    /// <param name="infoList"></param>
    void ShowGuildBattlePES(List<STCityInfo> infoList)
    {
        // infoList[i] drives guildBattleItem[i], so infoList must not be longer than
        // guildBattleItem.
        for (int i = 0; i < infoList.Count; i++)
        {
            ShowGuilBattleItem(i, infoList[i]);
        }
    }


    void ShowGuilBattleItem(int index, STCityInfo info)
    {
        if (info.byCityId != 0)
        {
            guildBattleItem[index].SetActive(true);
            //城池背景图
            UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(guildBattleItem[index], "Icon");
            //城池名称
            UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "Name");
            //城池类型
            UILabel Type = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "Type");
            //城池战斗人数
            UILabel Num = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "Num");
            //城池血量
            UILabel HP = PublicFunction.GetComponentByLocalPath<UILabel>(guildBattleItem[index], "HP");


            GuildBattleCity config = DBStore.instance.getGuildBattleCity(((int)info.byCityId));
            if (config.CityType == 3)
            {
                Icon.spriteName = "SG_UI_BARMY_map1";
            }
            else if (config.CityType == 2)
            {
                Icon.spriteName = "SG_UI_BARMY_map2";
            }
            else if (config.CityType == 1)
            {
                Icon.spriteName = "SG_UI_BARMY_map3";
            }
            Name.text = Game.GetLanguageByKey(config.CityNameLangId);

            // 现在有争夺战 
            if (info.byCityStep == 1)
            {
                // Step 1 uses one fixed text color, and every other step uses a second color.
                Type.color = new Color32(254, 105, 46, 255);
            }
            else
            {
                Type.color = new Color32(181, 239, 98, 255);
            }
            Type.text = embattleTypeLabel(info.byCityStep);

            Num.text = string.Format("[b]{0}", info.dwUserNum);
            // With integer fields the percentage truncates; for example, 2500 of 4000 gives 62%.
            HP.text = string.Format("[b]{0}%", info.dwGateCurrenHp * 100 / info.dwGateMaxHp);
        }
        else
        {
            guildBattleItem[index].SetActive(false);
        }
    }


    /// <summary>
    /// Sets alpha on the button's own widget only. Every child label ends up with no effect,
    /// whatever the value.
    /// </summary>
    void SetUpBtnAlpha(float value, GameObject btn)
    {
        if (btn.GetComponent<UIWidget>() != null)
        {
            btn.GetComponent<UIWidget>().alpha = value;
        }
        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject temp = btn.transform.GetChild(i).gameObject;
            if (temp.GetComponent<UIWidget>() != null && temp.GetComponent<UILabel>() != null)
            {
                if (value >= 1)
                {
                    temp.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                }
                else
                {
                    temp.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                }
            }
        }
    }


    #endregion

    #region //从消息中跳转浮动的Top

    /// <summary>
    /// Sets the static formation type to the main formation before opening the window, and passes
    /// LeagueFight as the open type in data.
    /// </summary>
    void MSGBattleWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        //策划要求 打开默认主阵容
        EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
        EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
        data.embattleType = EmbattleProxy.EmbattleType.LeagueFight;

        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data);
    }
    #endregion

    #region // 宝箱
    /// <summary>
    /// Opens the reward popup for the city whose id equals CurrentAwardID. Nothing happens when no
    /// city matches.
    /// </summary>
    void MSGAward(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        LeagueFightProxy leagueFightProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (leagueFightProxy.CurrentAwardID != 0)
        {
            for (int j = 0; j < selfInfo.wCity.Count; j++)
            {
                if (selfInfo.wCity[j].byCityId == leagueFightProxy.CurrentAwardID)
                {
                    SetBoxRecyc(selfInfo.wCity[j]);
                }
            }
        }
    }
    #endregion

}
