/*
 * Runs the hero screen. It builds a scrolling list of heroes, shows the selected hero's summary in
 * currentHeroInfo, and switches among the skill, equipment, artifact, details and talent panels.
 * TaskHeroAttribute fills the list from owned RecruitHero data and TaskDHeroAttribute fills it
 * from DRecruitHero entries. Each one records the mode in heroWndType, sorts its list, points
 * wrapContent at the matching item builder and click handler, then selects the entry at
 * currentIndex. currentIndex, currentID, type and the current hero are shared by every method, and
 * list items are named with their index so that clicks can find their hero. A skin sub-panel lists
 * the base hero plus its skins, previews one, and on close either asks the server to wear it or
 * redraws the screen.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
/// <summary>
/// 武将主界面
/// </summary>
public class HeroSceneWndComponent : MonoBehaviour 
{
    public GameObject camera3D;
	/// <summary>
	/// 详细界面技能
	/// </summary>
	public UI_HeroSkill[] heroSkills;

	/// <summary>
	/// 武将场景  左上区域
	/// </summary>
	/// 
	public GameObject mainHeroWnd;
	
	public UI_CurrentHeroInfo currentHeroInfo;

    public GameObject heroJobTipsBtn;
    public GameObject fettersBtn;
    public UI_HeroDetailed heroDetailedWnd;
    public GameObject heroDetailedBtn;

    public GameObject heroMainWnd;
    public GameObject heroDetailWnd;

    public GameObject heroTypeBtn;
    public GameObject embattleBtn;
    public GameObject close;
	
	/// <summary>
	/// 武将选择区域
	/// </summary>
	
	public PUIWrapContent wrapContent;

    public GameObject moveLimit;
    public GameObject moveFloors;

    public GameObject sliver;
    public GameObject diamond;

    public UISprite shade;

    /// <summary>
    /// Uid of the hero being shown. It is stored as ulong but cast to int or uint where the UI or
    /// requests need it, and in the skin logic it doubles as the ID of the base (non-skin) entry.
    /// </summary>
    private ulong currentID = 0;
	
	private int typeBtn = 0;
	
	private List<RecruitHero> sortHeroList = new List<RecruitHero>();
    private List<DRecruitHero> sortDHeroList = new List<DRecruitHero>();

    /// <summary>
    /// 武将UI头像  key1   武将编号
    /// </summary>
    private Dictionary<ulong, UIIconManager> heroItemUIS = new Dictionary<ulong, UIIconManager>();

    private Dictionary<ulong, RecruitHero> heroBaseInfoS = new Dictionary<ulong, RecruitHero>();

	/// <summary>
	/// 武将动态数值  key1  武将编号
	/// </summary>
	private Dictionary<ulong, RecruitHero> heroDataS = new Dictionary<ulong, RecruitHero>();
	
	/// <summary>
	/// Tab last opened, kept so that refreshes and re-selections reopen the same panel. SelectType
	/// and SelectDheroType overwrite it on every call.
	/// </summary>
	public HeroType type = HeroType.Detailed;
	
	/// <summary>
	/// UI使用的移动时间
	/// </summary>
	private float moveTimeUI = 0.2f;
	
	/// <summary>
	/// Position of the selected hero in sortHeroList or sortDHeroList, whichever list the current
	/// mode uses. It equals the index written into each list item's name, so click handlers compare
	/// against it.
	/// </summary>
	private int currentIndex = 0;

    private RecruitHero currentHero = null;

    private DRecruitHero currentDHero = null;

    [HideInInspector]
    public bool heroWnd = false;
    /// <summary>
    /// Decides which list, builder and tab handler are active. Hero uses sortHeroList and
    /// SelectType; Details uses sortDHeroList and SelectDheroType.
    /// </summary>
    public HeroSceneWnd.HeroWndType heroWndType=HeroSceneWnd.HeroWndType.Hero;

    /// <summary>
    /// 换装拥窃器
    /// </summary>
    public GameObject heroSkinPar;
    public GameObject heroMainPar;
    public GameObject skinBtn;
    public PUIWrapContent skinWrapContent;

    /// <summary>
    /// Entries offered in the skin panel. Index 0 is always the base hero ID, and any skin IDs
    /// found for that hero follow it.
    /// </summary>
    private List<int> skinHeroList = new List<int>();
    public HeroSkillWndComponent heroSkillwnd;
    public UI_HeroEquip heroEquip;
    public UI_HeroArtifactWnd heroArtifactWnd;
    public UI_HeroDetails heroDetailsWnd;
    public UI_HeroTalentWnd heroTalentWnd;
    public GameObject skillTypeBtn;
    public GameObject equipTypeBtn;
    public GameObject artifactBtn;
    public GameObject detailedBtn;
    public GameObject talentBtn;
    int clickId;
    /// <summary>
    /// Skin the hero is wearing when the skin list is built. On close it is compared with skinID to
    /// decide whether a wear request is needed.
    /// </summary>
    int cSkinID = 0;
    /// <summary>
    /// Skin currently previewed in the skin panel. It starts equal to cSkinID and changes with each
    /// click in the skin list.
    /// </summary>
    int skinID = 0;
    /// <summary>
    /// Tab buttons and other buttons are wired once here, before any Task* entry call can route
    /// clicks through them.
    /// </summary>
    void Start()
    { 
        AddEventListener();

    }
    void Update()
    {

    }
    /// <summary>
    /// Entry for the owned-hero mode. The int arguments are a hero uid and a HeroType value, for
    /// example 5 opens Skill. If the player does not own that uid, the main role's hero is shown
    /// instead.
    /// </summary>
    public void TaskHeroAttribute(int currentID, int type)
    {
        heroWndType = HeroSceneWnd.HeroWndType.Hero;
        mainHeroWnd.gameObject.SetActive(true);
        this.currentID =(ulong)currentID;
        var heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        var playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // This check makes an unknown uid fall back to playerProxy.mainRoleID, so the lookups
        // after it always find a hero.
        if (heroProxy.HeroDataDic.ContainsKey((ulong)currentID))
        {
            this.currentID = (ulong)currentID;
        }
        else {
            this.currentID = playerProxy.mainRoleID;
        }
        //功能开启
        if (playerProxy.level < int.Parse(SanGuo.DB.DBStore.instance.getRoleBase(161).Value))
        {
            // The artifact tab's arrow stays hidden until the player's level reaches the integer
            // stored in role-base row 161; at or above that level it is shown.
            artifactBtn.GetComponent<UI_TypeBtn>().SetArrows(false);
        }
        else
        {
            artifactBtn.GetComponent<UI_TypeBtn>().SetArrows(true);
        }
        //功能开启
        talentBtn.GetComponent<UI_TypeBtn>().SetArrows(true);
        equipTypeBtn.GetComponent<UI_TypeBtn>().SetArrows(true);
        // Copies the proxy's heroes into a fresh list and sorts it with the shared comparer. The
        // list order defines what currentIndex and the item names mean.
        sortHeroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
        sortHeroList.Sort(CommonDefine.SortHeroList);
        //初始化右侧武将列表
        NewShowHeroItem(sortHeroList);
        // type must be set before SelectHero, because SelectHero opens whichever tab type names.
        // NewShowHeroItem has already set currentIndex from currentID by this point.
        this.type =(HeroSceneWndComponent.HeroType)type;
        //初始化武将信息设置
        SelectHero(currentIndex);
        // Builds the skin list from the hero's uid and the skin it is wearing, which also decides
        // whether the skin button appears.
        SelectHeroSkinList((int)this.currentID, (int)heroProxy.GetRecruitHero(this.currentID).SkinID);
    }
    /// <summary>
    /// Comparer for the DRecruitHero list that orders by the ItemSequence of each hero's debris
    /// item, highest first. For example, if a has sequence 3 and b has 7, it returns 4, so a sorts
    /// after b.
    /// </summary>
    int SortDHero(DRecruitHero a, DRecruitHero b)
    {
        return SanGuo.DB.DBStore.instance.getItem(b.HeroDebris.id).ItemSequence - SanGuo.DB.DBStore.instance.getItem(a.HeroDebris.id).ItemSequence;
    }
    /// <summary>
    /// Entry for the DRecruitHero mode. The artifact and equipment arrows are turned off and talent
    /// stays on; the list is sorted by SortDHero, and it always opens on the Detailed tab.
    /// </summary>
    public void TaskDHeroAttribute(ulong currentID) {
        heroWndType = HeroSceneWnd.HeroWndType.Details;
        this.currentID = currentID;
        artifactBtn.GetComponent<UI_TypeBtn>().SetArrows(false);
        equipTypeBtn.GetComponent<UI_TypeBtn>().SetArrows(false);
        talentBtn.GetComponent<UI_TypeBtn>().SetArrows(true);
        var heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        sortDHeroList = new List<DRecruitHero>(heroProxy.DRecruitHeroDic.Values);
        sortDHeroList.Sort(SortDHero);
        //初始化右侧武将列表
        ShowDHeroItem(sortDHeroList);
        type = HeroSceneWndComponent.HeroType.Detailed;
        ShowDRecruitHero(currentIndex);
    }
    /// <summary>
    /// Writes the player's silver and diamond counts in bold. Both labels are found under the child
    /// path "Sliver" of their own parent object.
    /// </summary>
    private void ShowCurrency() {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        UILabel sliver_=PublicFunction.GetComponentByLocalPath<UILabel>(sliver.gameObject, "Sliver");
        UILabel diamond_ = PublicFunction.GetComponentByLocalPath<UILabel>(diamond.gameObject, "Sliver");
        sliver_.text = string.Format("[b]{0}",proxy.silver);
        diamond_.text = string.Format("[b]{0}", proxy.diamond);
    }
    private void MSGSliver(GameObject go)
    {

    }

	
	/// <summary>
	/// Sets currentIndex to the position of currentID, then picks the first item the wrap list
	/// shows so that the selection is visible. If no uid matches, currentIndex keeps its previous
	/// value.
	/// </summary>
	private void NewShowHeroItem(List<RecruitHero> info)
	{
        for (int i = 0; i < info.Count; i++)
        {
            if (info[i].Uid == currentID)
            {
                currentIndex = i;
            }
        }
        // Window choice: for an index of 9 or less, start at 0. Above 9, start at the index
        // itself, unless that would run past the end, in which case show the last 10. For example,
        // with 25 heroes, index 12 gives first 12 (12+9=21≤25), and index 20 gives first 15
        // (29>25).
        int sunIndex = currentIndex + 9;
        wrapContent.maxNum = info.Count;
        if (currentIndex > 9)
        {
            if (sunIndex > info.Count)
            {
                wrapContent.first = info.Count-10;
            }
            else
            {
                wrapContent.first = currentIndex;
            }
        }
        else
        {
            wrapContent.first = 0;
        }
        // Both callbacks must be set before Reset, since Reset rebuilds items through
        // updateItemCallback.
        wrapContent.updateItemCallback = InitHeroData;
        wrapContent.clickCallback = MSGHeroItem;
        wrapContent.Reset(false);
        // Nine or fewer heroes fit without scrolling, so dragging is turned off for them. The
        // scroll view is the parent of the wrap content.
        if (wrapContent.maxNum <= 9)
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Same window and scroll logic as NewShowHeroItem, but for sortDHeroList, and it wires the
    /// DRecruitHero builder and click handler.
    /// </summary>
    private void ShowDHeroItem(List<DRecruitHero> info)
    {
        for (int i = 0; i < info.Count; i++)
        {
            if (info[i].Uid == currentID)
            {
                currentIndex = i;
            }
        }
        int sunIndex = currentIndex + 9;
        wrapContent.maxNum = info.Count;
        if (currentIndex > 9)
        {
            if (sunIndex > info.Count)
            {
                wrapContent.first = info.Count - 10;
            }
            else
            {
                wrapContent.first = currentIndex;
            }
        }
        else
        {
            wrapContent.first = 0;
        }
        wrapContent.updateItemCallback = InitDHeroData;
        wrapContent.clickCallback = MSGDHeroItem;
        wrapContent.Reset(false);
        if (wrapContent.maxNum <= 9)
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Builds or reuses one list item for sortHeroList[index]. The item is renamed to its index,
    /// which is how MSGHeroItem later reads the index back from the icon's parent.
    /// </summary>
    private void InitHeroData(GameObject item, int index)
    {
        item.name = index.ToString();
        Transform btnTransform = item.GetComponent<Transform>();
        GameObject btnIcon = null;
        bool bl = false;
        RecruitHero data = sortHeroList[index];

        // If the item already has a "BtnIcon" child (a recycled wrap item), that child is passed
        // to GetIconByKey for the hero's skin. Otherwise GetIconByKey is called with null, and
        // whatever it returns is parented below.
        for (int i = 0; i < btnTransform.childCount; i++)
        {
            GameObject child = btnTransform.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                btnIcon = Game.GetResourceManager().GetIconByKey(child, (int)data.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                bl = true;
            }
        }
        if (!bl)
        {
            btnIcon = Game.GetResourceManager().GetIconByKey(btnIcon, (int)data.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }

        // The icon is keyed by SkinID, not the base hero ID, so a worn skin's portrait appears in
        // the list.
        btnIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)data.SkinID, CampProxy.mLastSelfRank);
        btnIcon.transform.parent = item.transform;
        btnIcon.transform.localPosition = Vector3.zero;
        btnIcon.name = "BtnIcon";
        btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        btnIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)data.Level);
        btnIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)data.EvolutionID);
        btnIcon.GetComponent<UIIconManager>().SetHeroAwake(data.HeroTalentData.AwakeLevel);
        btnIcon.GetComponent<UIIconManager>().SetArmsIcon((int)data.Uid, data.GetHeroArms.GetLevel);
        btnIcon.GetComponent<UIIconManager>().uid = data.Uid;
        btnIcon.GetComponent<UIIconManager>().tid = data.HeroDB.HeroID;
        btnIcon.GetComponent<UIIconManager>().ShowIfBattle(false);
        btnIcon.GetComponent<UIIconManager>().SetStar(data.Star,false);
        btnIcon.GetComponent<UIIconManager>().ShowUpgradeSp(data.IsShowHeroPrompt());
        // A drag component is added only once, so that dragging an icon still scrolls the list and
        // recycled items do not collect duplicates.
        if (btnIcon.GetComponent<UIDragScrollView>() == null) { btnIcon.AddComponent<UIDragScrollView>(); }
        // The selected hero shows the checked frame at 0.9 scale and all others drop to 0.8. Every
        // redraw through RefreshList therefore moves the highlight.
        if (index == currentIndex)
        {
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(true);
            btnIcon.transform.localScale = Vector3.one * 0.9f;
        }
        else
        {
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
            btnIcon.transform.localScale = Vector3.one * 0.8f;
        }
        // Assignment replaces any earlier handler, so a recycled icon never calls MSGHeroItem
        // twice.
        UIEventListener.Get(btnIcon).onClick=MSGHeroItem;
    }
    /// <summary>
    /// DRecruitHero version of InitHeroData. The icon uses the table hero ID, with awake and arms
    /// levels fixed at 0 and the star count taken from the table's starting star. The scale stays
    /// 0.8 whether selected or not; only the checked frame marks the selection.
    /// </summary>
    private void InitDHeroData(GameObject item, int index)
    {
        item.name = index.ToString();
        Transform btnTransform = item.GetComponent<Transform>();
        GameObject btnIcon = null;
        bool bl = false;
        DRecruitHero data = sortDHeroList[index];

        for (int i = 0; i < btnTransform.childCount; i++)
        {
            GameObject child = btnTransform.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                btnIcon = Game.GetResourceManager().GetIconByKey(child, data.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
                bl = true;
            }
        }
        if (!bl)
        {
            btnIcon = Game.GetResourceManager().GetIconByKey(btnIcon, data.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        }

        btnIcon.transform.parent = item.transform;
        btnIcon.transform.localPosition = Vector3.zero;

        btnIcon.name = "BtnIcon";
        btnIcon.transform.localScale = Vector3.one * 0.8f;
        btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        btnIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)data.Level);
        btnIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)data.EvolutionID);
        btnIcon.GetComponent<UIIconManager>().SetHeroAwake(0);
        btnIcon.GetComponent<UIIconManager>().SetArmsIcon((int)data.Uid,0);
        btnIcon.GetComponent<UIIconManager>().uid = data.Uid;
        btnIcon.GetComponent<UIIconManager>().tid = data.HeroDB.HeroID;
        btnIcon.GetComponent<UIIconManager>().ShowIfBattle(false);
        btnIcon.GetComponent<UIIconManager>().SetStar(data.HeroDB.StartStar, false);
        if (btnIcon.GetComponent<UIDragScrollView>() == null) { btnIcon.AddComponent<UIDragScrollView>(); }
        if (index == currentIndex)
        {
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(true);
        }
        else
        {
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        }
        UIEventListener.Get(btnIcon).onClick = MSGDHeroItem;
    }

    bool IfUpgrade(RecruitHero info)
    {
        bool bl = false;
        if (info.HeroUpStarBl)
        {
            bl = true;
        }
        return bl;
    }

	/// <summary>
	/// Makes sortHeroList[index] the current hero, then draws its summary, currency, tab panel and
	/// red dots in that order. refreshBl chooses the refresh path in both currentHeroInfo and the
	/// skill panel.
	/// </summary>
	private void SelectHero(int index,bool refreshBl=false)
	{
        currentHero = sortHeroList[index];
        if (refreshBl)
        {
            RefreshCurrentHero(currentHero);
        }
        else {
            SetCurrentHero(currentHero);
        }        
        // currentHero must already be assigned here, since SelectType and ShowTypeBtn both read
        // it.
        ShowCurrency();
        SelectType(type, refreshBl);
        ShowTypeBtn();
	}

    /// <summary>
    /// DRecruitHero counterpart of SelectHero. It shows the summary, opens the tab stored in type
    /// and updates currency, but draws no red dots.
    /// </summary>
    private void ShowDRecruitHero(int index)
    {

        currentDHero = sortDHeroList[index];
        ShowDHero(currentDHero);
        SelectDheroType(type);
        ShowCurrency();
    }
	
	/// <summary>
	/// Re-selects the hero at currentIndex through SelectHero, passing refreshBl on so the summary
	/// and skill panel take their refresh paths.
	/// </summary>
	private void RefreshHero(int index,bool refreshBl=false)
	{
		RecruitHero info = sortHeroList[index];
        SelectHero(currentIndex, refreshBl);
	}
	

	/// <summary>
	/// Fills CurrentHeroData from a RecruitHero and hands it to RefreshHeroData. Unlike
	/// SetCurrentHero, the model and job come from the hero's own table row, not from its skin row.
	/// </summary>
	private void RefreshCurrentHero(RecruitHero info)
	{
		CurrentHeroData data;
		
		data = new CurrentHeroData();

        MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
		
		// Experience ratio uses float division, so a zero maximum does not throw. The label
		// truncates: 350 of 1000 gives 0.35 and "35%", and 999 of 1000 gives "99%".
		float expLab = (float)info.HeroCurExp/(float)info.HeroExpMax;
		
		data.expLab = ((int)(expLab*100)).ToString()+"%";

		data.expSpr = expLab;
		
		data.fighting = info.MaxFight;
		
		data.grade = info.Grade;
		
		data.lv = (int)info.Level;
		



        data.moder = info.HeroDB.Model;

        // If the evolution level has a colour row, its Addition is appended after a plus sign (for
        // example "Name +2") and the name is coloured. With no row, data.name is never set.
        SanGuo.DB.HeroEvolutionColor evoData = SanGuo.DB.DBStore.instance.getHeroEvolutionColor(info.HeroEvolution.EvolutionLv);

        string name =Game.GetLanguageByKey(info.NAMEID);
        if (evoData != null)
        {
            if (!string.IsNullOrEmpty(evoData.Addition))
            {
                name = string.Format("{0} +{1}", name, evoData.Addition);
            }
            data.name =CommonDefine.NameColor(evoData.Color, name);
        }

        // Only the first entry of the job icon array is used as the profession sprite.
        data.profession =CommonDefine.jobIcon(info.HeroDB.Job)[0];
		
		data.star = info.Star;
		
		data.id = (int)info.Uid;
	
		data.is_leader = false;

        data.curExp = (int)info.HeroCurExp;
        data.curExpMax = (int)info.HeroExpMax;
	
		currentHeroInfo.RefreshHeroData(data);
	}

    /// <summary>
    /// Same data as RefreshCurrentHero, but model and job come from the Hero row for the worn
    /// SkinID, and the result goes to SetHeroData. If no row exists for that skin, it returns
    /// before anything is sent to currentHeroInfo.
    /// </summary>
    private void SetCurrentHero(RecruitHero info)
    {
        CurrentHeroData data;

        data = new CurrentHeroData();

        MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;

        float expLab = (float)info.HeroCurExp / (float)info.HeroExpMax;

        data.expLab = ((int)(expLab * 100)).ToString() + "%";

        data.expSpr = expLab;

        data.fighting = info.MaxFight;

        data.grade = info.Grade;

        data.lv = (int)info.Level;


        // This lookup by SkinID is what lets the 3D model and job icon follow the worn skin.
        SanGuo.DB.Hero hero = SanGuo.DB.DBStore.instance.getHero((int)info.SkinID);
        if (hero == null) { return; }
        data.moder = hero.Model;

        SanGuo.DB.HeroEvolutionColor evoData = SanGuo.DB.DBStore.instance.getHeroEvolutionColor(info.HeroEvolution.EvolutionLv);

        string name =Game.GetLanguageByKey(info.NAMEID);
        if (evoData != null)
        {
            if (!string.IsNullOrEmpty(evoData.Addition))
            {
                name = string.Format("{0} +{1}", name, evoData.Addition);
            }
            data.name =CommonDefine.NameColor(evoData.Color, name);
        }

        data.profession =CommonDefine.jobIcon(hero.Job)[0];

        data.star = info.Star;

        data.id = (int)info.Uid;

        data.is_leader = false;

        data.curExp = (int)info.HeroCurExp;
        data.curExpMax = (int)info.HeroExpMax;
        currentHeroInfo.SetHeroData(data);

    }
    /// <summary>
    /// Summary for a DRecruitHero with colour 0 for the name and no experience ratio or fighting
    /// value. It returns early if the hero has no table row, and sends the data to RefreshDHero.
    /// </summary>
    private void RefreshCurrentDHero(DRecruitHero info)
    {
        CurrentHeroData data;

        data = new CurrentHeroData();
        data.grade = info.Grade;

        data.lv = (int)info.Level;
        SanGuo.DB.Hero hero =info.HeroDB;
        if (hero == null) { return; }
        data.moder = hero.Model;
        data.name = CommonDefine.NameColor(0, Game.GetLanguageByKey(info.NAMEID));
        data.profession =CommonDefine.jobIcon(hero.Job)[0];
        data.star = info.Star;
        data.id = (int)info.Uid;
        data.is_leader = false;
        data.curExp = (int)info.HeroCurExp;
        data.curExpMax = (int)info.HeroExpMax;
        currentHeroInfo.RefreshDHero(data);

    }

    /// <summary>
    /// Builds the same data as RefreshCurrentDHero but sends it to currentHeroInfo.ShowDHero, which
    /// is the path used the first time an entry is selected.
    /// </summary>
    private void ShowDHero(DRecruitHero info)
    {
        CurrentHeroData data;
        data = new CurrentHeroData();
        data.grade = info.Grade;
        data.lv = (int)info.Level;
        SanGuo.DB.Hero hero =info.HeroDB;
        if (hero == null) { return; }
        data.moder = hero.Model;
        data.name = CommonDefine.NameColor(0, Game.GetLanguageByKey(info.NAMEID));
        data.profession =CommonDefine.jobIcon(hero.Job)[0];
        data.star = info.Star;
        data.id = (int)info.Uid;
        data.is_leader = false;
        data.curExp = (int)info.HeroCurExp;
        data.curExpMax = (int)info.HeroExpMax;
        currentHeroInfo.ShowDHero(data);
    }
	
	
	/// <summary>
	/// Public refresh that always switches to the Skill tab. It redraws the list, opens Skill,
	/// re-selects the current hero (which opens Skill again with refreshBl) and finally refreshes
	/// the summary once more.
	/// </summary>
	public void RefreshHeroAttribute(Dictionary<ulong, RecruitHero> infos, int typebtn, bool refreshBl=false)
	{
        type = HeroType.Skill;
		wrapContent.RefreshList();
		
		Transform contentT = wrapContent.GetComponent<Transform>();
		SelectType(type, false);
        SelectHero(currentIndex, refreshBl);
        RefreshCurrentHero(sortHeroList[currentIndex]);
	}

    /// <summary>
    /// Refresh hook that follows the current mode. Hero mode redraws the list and re-selects with
    /// refresh paths; Details mode only redraws the summary from the existing sortDHeroList entry.
    /// </summary>
    public void RefreshHeroAttrubuteWnd()
    {
        if (heroWndType == HeroSceneWnd.HeroWndType.Hero)
        {
            wrapContent.RefreshList();
            RefreshHero(currentIndex, true);
        }
        // sortDHeroList is not rebuilt here, so this relies on currentIndex still pointing at the
        // same entry as before.
        if (heroWndType == HeroSceneWnd.HeroWndType.Details) {
            currentDHero = sortDHeroList[currentIndex];
            RefreshCurrentDHero(currentDHero);
        }
    }
    /// <summary>
    /// Redraws the list and current hero with refresh paths, then updates the artifact icon at the
    /// given slot.
    /// </summary>
    public void RefreshHeroArtifactItem(int pos) {
        wrapContent.RefreshList();
        RefreshHero(currentIndex, true);
        heroArtifactWnd.RefreshIcon(pos);
    }
    /// <summary>
    /// Same as RefreshHeroArtifactItem, but calls RefreshIcon with no argument instead of a slot.
    /// </summary>
    public void RefreshHeroArtifact() {
        wrapContent.RefreshList();
        RefreshHero(currentIndex,true);
        heroArtifactWnd.RefreshIcon();
    }
	
	/// <summary>
	/// All five tab buttons share one handler, MSGHeroTypeBtn, which tells them apart by the
	/// HeroType written into each button here.
	/// </summary>
	private void AddEventListener()
	{
        // Each tab button's UI_TypeBtn names the panel it opens; the prefab held these values.
        skillTypeBtn.GetComponent<UI_TypeBtn>().type = HeroType.Skill;
        equipTypeBtn.GetComponent<UI_TypeBtn>().type = HeroType.Equip;
        artifactBtn.GetComponent<UI_TypeBtn>().type = HeroType.Artifact;
        detailedBtn.GetComponent<UI_TypeBtn>().type = HeroType.Detailed;
        talentBtn.GetComponent<UI_TypeBtn>().type = HeroType.Talent;
        UIEventListener.Get(fettersBtn).onClick = MSGHeroFettersWnd;
        UIEventListener.Get(heroJobTipsBtn).onClick = MSGShowHeroJobTipsWnd;
        UIEventListener.Get(heroDetailedBtn).onClick = MSGShowHeroDetailedWnd;
        UIEventListener.Get(skillTypeBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get(equipTypeBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get(artifactBtn).onClick = MSGHeroTypeBtn;
        UIEventListener.Get(talentBtn).onClick = MSGHeroTypeBtn;
		UIEventListener.Get(detailedBtn).onClick=MSGHeroTypeBtn;
    }
	/// <summary>
	/// 英雄魂魄界面
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGHeroFettersWnd(GameObject go)
	{
        // Opens the fetters window for currentID in the top UI layer.
        Game.GetUIManager().OpenWnd(HeroFettersWnd.NAME, true, true, currentID, EUILayer.MaxLayer);
	}
    void MSGShowHeroJobTipsWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
    }
    void MSGShowHeroDetailedWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // The uid is taken from sortHeroList at currentIndex and cast to int for the detail
        // window.
        Game.GetUIManager().OpenWnd(HeroDetailedWnd.NAME, true, false, (int)sortHeroList[currentIndex].Uid, EUILayer.MaxLayer);
    }

    #region 详细、天赋按钮
    /// <summary>
    /// Plays the tab click sound, then routes the button's HeroType to the handler for the current
    /// mode. Clicks on objects without UI_TypeBtn only play the sound.
    /// </summary>
    void MSGHeroTypeBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038, 0.0f);
       
        if (go.GetComponent<UI_TypeBtn>() != null)
        {
            // SelectDheroType has no Artifact or Equip case, so in Details mode those clicks only
            // store the type and leave the panels unchanged.
            if (heroWndType == HeroSceneWnd.HeroWndType.Details)
            {
                SelectDheroType(go.GetComponent<UI_TypeBtn>().type);
            }
            else {
                SelectType(go.GetComponent<UI_TypeBtn>().type);
            }
        }
    }
    /// <summary>
    /// Draws the equipment tab as selected or not. Selected: sprite "Tap", depth 5, icon raised to
    /// y 57 at 1.1 scale, label shown. Unselected: "Tap2", depth 3, icon at y 35 and 0.8 scale,
    /// label hidden.
    /// </summary>
    private void SetEquipBtn(bool bl) 
    {
        if (bl)
        {
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap";
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.depth = 5;
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            equipTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 57, 0);
            equipTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 1.1f;
            equipTypeBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(true);
            // MakePixelPerfect resizes the NGUI sprite to the sprite's own dimensions, so the
            // widget size follows the swapped sprite.
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
        else
        {
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.depth = 3;
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            equipTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 35, 0);
            equipTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one*0.8f;
            equipTypeBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(false);
            equipTypeBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
    }
    /// <summary>
    /// Same selected and unselected look as SetEquipBtn, except that the unselected background also
    /// shrinks to 0.9 scale.
    /// </summary>
    private void SetDetailsBtn(bool bl)
    {
        if (bl)
        {
            detailedBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap";
            detailedBtn.GetComponent<UI_TypeBtn>().bg.depth = 5;
            detailedBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 57, 0);
            detailedBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 1.1f;
            detailedBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(true);
            detailedBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            detailedBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
        else
        {
            detailedBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            detailedBtn.GetComponent<UI_TypeBtn>().bg.depth = 3;
            detailedBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 35, 0);
            detailedBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(false);
            detailedBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one * 0.9f;
            detailedBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 0.8f;
            detailedBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
    }
    /// <summary>
    /// Same pattern as SetDetailsBtn: the talent background shrinks to 0.9 when unselected.
    /// </summary>
    private void SetTalentBtn(bool bl)
    {
        if (bl)
        {
            talentBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap";
            talentBtn.GetComponent<UI_TypeBtn>().bg.depth = 5;
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 57, 0);
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 1.1f;
            talentBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(true);
            talentBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            talentBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
        else
        {
            talentBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            talentBtn.GetComponent<UI_TypeBtn>().bg.depth = 3;
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 35, 0);
            talentBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(false);
            talentBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one * 0.9f;
            talentBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 0.8f;
            talentBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
    }
    /// <summary>
    /// Skill tab look: the background stays at full scale in both states, like equipment and
    /// artifact.
    /// </summary>
    private void SetSkillBtn(bool bl)
    {
        if (bl)
        {
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap";
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.depth = 5;
            skillTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 57, 0);
            skillTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 1.1f;
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            skillTypeBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(true);
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
        else
        {
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.depth = 3;
            skillTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 35, 0);
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            skillTypeBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 0.8f;
            skillTypeBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(false);
            skillTypeBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
    }
    /// <summary>
    /// 显示红点
    /// </summary>
    private void ShowTypeBtn()
    {
        // Turns the "Prompt" red dot on each tab on or off from currentHero's state. It must run
        // after currentHero is set.
        UISprite skillSprite = PublicFunction.GetComponentByLocalPath<UISprite>(skillTypeBtn, "Prompt");
        UISprite equipSprite = PublicFunction.GetComponentByLocalPath<UISprite>(equipTypeBtn, "Prompt");
        UISprite artifactSprite = PublicFunction.GetComponentByLocalPath<UISprite>(artifactBtn, "Prompt");
        UISprite talentSprite = PublicFunction.GetComponentByLocalPath<UISprite>(talentBtn, "Prompt");
        talentSprite.gameObject.SetActive(currentHero.HeroAwakeUpgrade());
        // The skill dot needs both the hero's own skill-upgrade check and the global system switch
        // for hero skill upgrades.
        skillSprite.gameObject.SetActive(currentHero.HeroSkillUpgrade() && CommonDefine.SytemBtnType(UpdateSytemType.UP_HERO_SKILL));
        equipSprite.gameObject.SetActive(currentHero.HeroEvolutionBl || currentHero.ShowHeroEquip());
        artifactSprite.gameObject.SetActive(currentHero.IsArtifactEquip() || currentHero.IsArtifactPlate() || currentHero.IsArtifactStar());
    }
    /// <summary>
    /// Artifact tab look, which keeps the background at full scale in both states.
    /// </summary>
    private void SetArtifactBtn(bool bl)
    {
        if (bl)
        {
            artifactBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap";
            artifactBtn.GetComponent<UI_TypeBtn>().bg.depth = 5;
            artifactBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            artifactBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 57, 0);
            artifactBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 1.1f;
            artifactBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(true);
            artifactBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
        }
        else
        {
            artifactBtn.GetComponent<UI_TypeBtn>().bg.spriteName = "SG2_UI_BGeneral_Tap2";
            artifactBtn.GetComponent<UI_TypeBtn>().bg.depth = 3;
            artifactBtn.GetComponent<UI_TypeBtn>().icon.transform.localPosition = new Vector3(0, 35, 0);
            artifactBtn.GetComponent<UI_TypeBtn>().bg.transform.localScale = Vector3.one;
            artifactBtn.GetComponent<UI_TypeBtn>().icon.transform.localScale = Vector3.one * 0.8f;
            artifactBtn.GetComponent<UI_TypeBtn>().bg.MakePixelPerfect();
            artifactBtn.GetComponent<UI_TypeBtn>().lb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows one panel and highlights its tab for currentHero. Each handled case turns off the
    /// other four panels and the other four buttons. Upgrade returns without changes, and Exceed
    /// and Soul fall through with only type updated.
    /// </summary>
    public void SelectType(HeroType sum, bool refreshBl=false)
    {
        // type is stored before the switch, even for values the switch ignores, so the next
        // refresh reopens this choice.
        type = sum;
        switch (sum)
        {
            case HeroType.Upgrade: break;
            case HeroType.Artifact:
                heroEquip.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroArtifactWnd.gameObject.SetActive(true);
                heroDetailsWnd.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(false);
                heroArtifactWnd.Init(currentHero);
                SetArtifactBtn(true);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(false);
                SetTalentBtn(false);
                break;
            case HeroType.Skill:
                heroArtifactWnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(true);
                heroDetailsWnd.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(false);
                // refreshBl chooses between RefreshHeroSkill, which updates from the skill list,
                // and InitHeroSkill, which also takes the hero uid.
                if (refreshBl)
                {
                    heroSkillwnd.RefreshHeroSkill(currentHero.HeroSkillList);
                }
                else
                {
                    heroSkillwnd.InitHeroSkill(currentHero.HeroSkillList, (int)currentHero.Uid);
                }
                SetArtifactBtn(false);
                SetSkillBtn(true);
                SetDetailsBtn( false);
                SetEquipBtn( false);
                SetTalentBtn(false);
                break;
            case HeroType.Equip:
                // Equipment is initialised before its panel is activated; the other tabs activate
                // first and then initialise.
                heroEquip.InitEquip(currentHero);
                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(true);
                heroDetailsWnd.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(false);
                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetDetailsBtn(false);
                SetEquipBtn(true);
                SetTalentBtn(false);
                break;
            case HeroType.Detailed:
                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroDetailsWnd.gameObject.SetActive(true);
                heroEquip.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(false);
                heroDetailsWnd.Init(currentHero);
                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(true);
                SetTalentBtn(false);
              
                break;
            case HeroType.Talent:
           
                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroDetailsWnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(true);
                heroTalentWnd.Init(currentHero);
                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(false);
                SetTalentBtn(true);
                break;
           
        }
    }
    /// <summary>
    /// DRecruitHero tab switch that handles only Skill, Detailed and Talent and uses the D-specific
    /// init methods. Other values only update type.
    /// </summary>
    private void SelectDheroType(HeroType sum)
    {
        type = sum;
        switch (sum)
        {
            case HeroType.Upgrade: break;
            case HeroType.Skill:
                heroArtifactWnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(true);
                heroDetailsWnd.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(false);
                heroSkillwnd.InitDHeroSkill(currentDHero.HeroSkillList, (int)currentDHero.Uid);
                SetArtifactBtn(false);
                SetSkillBtn(true);
                SetDetailsBtn(false);
                SetEquipBtn(false);
                SetTalentBtn(false);
                break;
            case HeroType.Detailed:
                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroDetailsWnd.gameObject.SetActive(true);
                heroEquip.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(false);
                heroDetailsWnd.InitDHero(currentDHero);
                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(true);
                SetTalentBtn(false);
                break;
            case HeroType.Talent:

                heroArtifactWnd.gameObject.SetActive(false);
                heroSkillwnd.gameObject.SetActive(false);
                heroDetailsWnd.gameObject.SetActive(false);
                heroEquip.gameObject.SetActive(false);
                heroTalentWnd.gameObject.SetActive(true);
                heroTalentWnd.Init(currentDHero);
                SetArtifactBtn(false);
                SetSkillBtn(false);
                SetEquipBtn(false);
                SetDetailsBtn(false);
                SetTalentBtn(true);
                break;

        }

    }
    #endregion

   
    /// <summary>
    /// Called after a skin change to re-select the hero, redraw the list and reset the summary's
    /// fight value. It rebuilds the skin list from the SkinID now in sortHeroList.
    /// </summary>
    public void RefreshHeroSkin()
    {
        SelectHero(currentIndex, false);
        wrapContent.RefreshList();
        currentHeroInfo.fight = 0;
        SelectHeroSkinList((int)currentID, (int)sortHeroList[currentIndex].SkinID);
    }
	
	/// <summary>
	/// 选择武将
	/// </summary>
	/// <param name="go">Go.</param>
	private void MSGHeroItem(GameObject go)
	{
        // The index comes from the icon's parent item name, which InitHeroData set. Clicking the
        // hero already selected does nothing.
        int tpIndex = int.Parse(go.transform.parent.gameObject.name);

        if (tpIndex != currentIndex)
        {
            currentIndex = tpIndex;
            currentID = sortHeroList[currentIndex].Uid;
            currentHeroInfo.fight = 0;
            SelectHero(currentIndex, false);
            wrapContent.RefreshList();
            SelectHeroSkinList((int)currentID, (int)sortHeroList[currentIndex].SkinID);
            // Selecting a different hero also closes any open fetter-activation window.
            Game.GetUIManager().CloseWnd(ActivateHeroFetterWnd.NAME, false);
        }
	}
    /// <summary>
    /// DRecruitHero click handler that takes the index from the parent item name. It ignores the
    /// current entry and updates currentID, the summary and the list, but not the skins.
    /// </summary>
    private void MSGDHeroItem(GameObject go)
    {
        int tpIndex = int.Parse(go.transform.parent.gameObject.name);
        if (tpIndex != currentIndex)
        {
            currentIndex = tpIndex;
            currentID = sortDHeroList[currentIndex].Uid;
            currentHeroInfo.fight = 0;
            ShowDRecruitHero(currentIndex);
            wrapContent.RefreshList();
        }
    }

    /// <summary>
    /// Records the worn skin as both cSkinID and the preview skinID, then lists the base hero
    /// followed by every distinct skin row whose HeroID matches. For example, a hero with two skin
    /// rows gives three entries.
    /// </summary>
    private void SelectHeroSkinList(int heroID, int skinID)
    {
        cSkinID = skinID;
        this.skinID = skinID;
        skinHeroList = new List<int>();
        skinHeroList.Add(heroID);
        foreach (KeyValuePair<int, SanGuo.DB.HeroSkin> k in SanGuo.DB.DBStore.instance.HeroSkinDic())
        {
            if (k.Value.HeroID == heroID && !skinHeroList.Contains(k.Value.SkinHeroID))
            {
                skinHeroList.Add(k.Value.SkinHeroID);
            }
        }
        // More than one entry means at least one skin exists, so the skin button is shown. Its
        // handler reads currentID when clicked and requests that hero's fashion info.
        if (skinHeroList.Count > 1)
        {
            skinBtn.SetActive(true);
            UIEventListener.Get(skinBtn).onClick = delegate(GameObject go) 
            {
                HeroProxy.SendReqHeroFashionInfo((uint)currentID);
            };
        }
        else
        {
            skinBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 换装界面 初始化
    /// </summary>
    public void ShowSkinHero()
    {
        // Hides the main panel and shows the skin panel, with the skin list starting at its first
        // entry.
        heroMainPar.SetActive(false);
        heroSkinPar.SetActive(true);
        skinWrapContent.maxNum = skinHeroList.Count;
        skinWrapContent.first = 0;
        skinWrapContent.updateItemCallback = InitHeroSkinData;
        skinWrapContent.Reset(false);

        Transform closeBtn = PublicFunction.GetComponentByLocalPath<Transform>(heroSkinPar, "CloseBtn");

        // The close handler restores the main panel and decides what to do with the previewed
        // skinID. The base hero is worn only if it differs from the current skin, and another skin
        // is worn only if it is owned and differs. Every other path calls RefreshHeroSkin.
        UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject go)
        {
            heroMainPar.SetActive(true);
            heroSkinPar.SetActive(false);
            HeroProxy proxy =Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            SanGuo.Protocol.NGAckFashionBuyInfo buyInfo = proxy.FashionBuyInfo;
            // Choosing the base entry needs no ownership check, because skinID then equals the
            // hero's uid.
            if (skinID == (int)currentID)
            {
                if (skinID != cSkinID)
                {
                    HeroProxy.SendReqWearHeroFashion((uint)currentID, (uint)skinID);
                }
                else
                {
                    RefreshHeroSkin();
                }
            }

            else if (buyInfo.vecFashionHas.Count > 0)
            {
                // This loop only checks whether any owned fashion entry matches the preview, so
                // the wear request or the redraw happens once on a single close.
                bool owned = false;
                for (int i = 0; i < buyInfo.vecFashionHas.Count; i++)
                {
                    if (buyInfo.vecFashionHas[i].dwFashionId == (uint)skinID)
                    {
                        owned = true;
                    }
                }
                if (skinID != cSkinID)
                {

                    // The wear request is sent only if an entry owns the previewed skin; otherwise
                    // the screen is redrawn instead.
                    if (owned)
                    {
                        HeroProxy.SendReqWearHeroFashion((uint)currentID, (uint)skinID);
                    }
                    else
                    {
                        RefreshHeroSkin();
                    }
                }
                else
                {
                    RefreshHeroSkin();
                }
            }
            else
            {
                RefreshHeroSkin();
            }
        };
        // Opens the preview on skinID, which is the worn skin unless an earlier preview changed
        // it.
        MSGHeroSkin(skinID);
    }



    /// <summary>
    /// 换装界面 刷新数据
    /// </summary>
    public void RefreshSkinHero()
    {
        // Redraws the skin list and the buy button for the previewed skinID, using the latest
        // fashion data, then shows a text tip.
        skinWrapContent.RefreshList();
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        SanGuo.Protocol.NGAckFashionBuyInfo buyInfo = proxy.FashionBuyInfo;
        bool bl = false;
        GameObject buyGameObject= PublicFunction.GetComponentByLocalPath<Transform>(heroSkinPar, "BuyBtn").gameObject;
        for (int i = 0; i < buyInfo.vecFashionHas.Count; i++)
        {
            if (buyInfo.vecFashionHas[i].dwFashionId == (uint)skinID)
            {
                bl = true;
            }
        }
        // The base hero is never sold, so its buy button stays hidden just as it does for an owned
        // skin.
        if (skinID == (int)currentID)
        {
            bl = true;
        }
        if (bl)
        {
            buyGameObject.SetActive(false);
        }
        else
        {
            UILabel buyLabel = PublicFunction.GetComponentByLocalPath<UILabel>(buyGameObject, "Sum");
            // If no fashion entry matches skinID, this default object stays in place and the label
            // keeps its earlier text.
            SanGuo.Protocol.sHeroFashionInfo fashionInfo = new SanGuo.Protocol.sHeroFashionInfo();
            for (int i = 0; i < buyInfo.vecHeroFashionInfo.Count; i++)
            {
                if (buyInfo.vecHeroFashionInfo[i].dwFashionHeroId == (uint)skinID)
                {
                    fashionInfo = buyInfo.vecHeroFashionInfo[i];
                    // The price shown is the count of the first cost entry, or 0 when the entry
                    // lists no costs.
                    if (buyInfo.vecHeroFashionInfo[i].vecCost.Count > 0)
                    {
                        buyLabel.text = string.Format("[b]{0}", buyInfo.vecHeroFashionInfo[i].vecCost[0].count);
                    }
                    else
                    {
                        buyLabel.text = string.Format("[b]{0}", 0);
                    }
                }
            }
            // The buy handler captures this fashionInfo and sends the current hero's uid with that
            // entry's primary key.
            UIEventListener.Get(buyGameObject).onClick = delegate(GameObject go)
            {
                HeroProxy.SendReqBuyHeroFashion((uint)currentID, fashionInfo.dwPrimaryKey);
            };
            buyGameObject.SetActive(true);


        }
        // The tip text is looked up by language key and sent as a ShowTextTips notification.
        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("HeroUI000086"));
    }

    /// <summary>
    /// 点击左侧的切换模型
    /// </summary>
    /// <param name="skinID"></param>
    private void MSGHeroSkin(int skinID)
    {
        // Makes skinID the preview, shows its name and 3D model, and sets the buy button as
        // RefreshSkinHero does. Finally it redraws the list so the checked frame moves.
        this.skinID = skinID;
        SanGuo.DB.Hero data = SanGuo.DB.DBStore.instance.getHero(skinID);
       
        UILabel nameLabel=PublicFunction.GetComponentByLocalPath<UILabel>(heroSkinPar, "Name/Label");
        nameLabel.text = Game.GetLanguageByKey(data.NameID);
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero heroInfo = proxy.GetRecruitHero(currentID);
        SanGuo.Protocol.NGAckFashionBuyInfo buyInfo = proxy.FashionBuyInfo;
        bool bl = false;
        GameObject buyGameObject = PublicFunction.GetComponentByLocalPath<Transform>(heroSkinPar, "BuyBtn").gameObject;
        
        // The model is swapped before ownership is checked, so unowned skins can be previewed too.
        currentHeroInfo.ShowSkinModel(skinID);
        for (int i = 0; i < buyInfo.vecFashionHas.Count; i++)
        {
            if (buyInfo.vecFashionHas[i].dwFashionId == (uint)skinID)
            {
                bl = true;
            }
        }
        // The base entry counts as owned, which hides the buy button.
        if (skinID == (int)currentID)
        {
            bl = true;
        }
        if (bl)
        {
            buyGameObject.SetActive(false);

        }
        else
        {
            UILabel buyLabel = PublicFunction.GetComponentByLocalPath<UILabel>(buyGameObject, "Sum");
            SanGuo.Protocol.sHeroFashionInfo fashionInfo = new SanGuo.Protocol.sHeroFashionInfo();
            for (int i = 0; i < buyInfo.vecHeroFashionInfo.Count; i++)
            {
                if (buyInfo.vecHeroFashionInfo[i].dwFashionHeroId == (uint)skinID)
                {
                   fashionInfo= buyInfo.vecHeroFashionInfo[i];
                   if (buyInfo.vecHeroFashionInfo[i].vecCost.Count > 0)
                   {
                       buyLabel.text = string.Format("[b]{0}", buyInfo.vecHeroFashionInfo[i].vecCost[0].count);
                   }
                   else
                   {
                       buyLabel.text = string.Format("[b]{0}", 0);
                   }
                }
            }
            UIEventListener.Get(buyGameObject).onClick= delegate(GameObject go)
            { HeroProxy.SendReqBuyHeroFashion((uint)currentID, fashionInfo.dwPrimaryKey); };
            buyGameObject.SetActive(true);

        }

        // InitHeroSkinData highlights the entry equal to skinID, so this redraw moves the
        // highlight onto the new preview.
        skinWrapContent.RefreshList();
    }

    /// <summary>
    /// Builds one skin-list item from skinHeroList[index], reusing a "BtnIcon" child when there is
    /// one, at a fixed 0.8 scale. The checked frame marks the entry equal to skinID.
    /// </summary>
    private void InitHeroSkinData(GameObject item, int index)
    {
        item.name = index.ToString();
        Transform btnTransform = item.GetComponent<Transform>();
        GameObject btnIcon = null;
        bool bl = false;
        int heroID = skinHeroList[index];
        SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero(heroID);
       
        for (int i = 0; i < btnTransform.childCount; i++)
        {
            GameObject child = btnTransform.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                btnIcon = Game.GetResourceManager().GetIconByKey(child, heroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
                bl = true;
            }
        }
        if (!bl)
        {
            btnIcon = Game.GetResourceManager().GetIconByKey(btnIcon, heroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
        }

        btnIcon.GetComponent<UIIconManager>().SetPlayerIcon(heroDB.HeroID, CampProxy.mLastSelfRank);
        btnIcon.transform.parent = item.transform;
        btnIcon.transform.localPosition = Vector3.zero;
        btnIcon.name = "BtnIcon";
        btnIcon.transform.localScale = Vector3.one * 0.8f;

       
        if (heroID == skinID)
        {
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(true);
        }
        else
        {
            btnIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        }
        // The lambda captures index and reads skinHeroList when clicked, so it previews whatever
        // entry sits at that position then.
        UIEventListener.Get(btnIcon).onClick =(GameObject go)=>
        {
          
            MSGHeroSkin(skinHeroList[index]);
        };


    }

    /// <summary>
    /// Tab identifiers. TaskHeroAttribute casts a plain int to this enum in declaration order, so 0
    /// is Detailed, 4 is Artifact, 5 is Skill, 6 is Equip and 7 is Talent.
    /// </summary>
    public enum HeroType
    {
        Detailed,
        Upgrade,
        Exceed,
        Soul,
        Artifact,
        Skill,
        Equip,
        Talent
    }

}
