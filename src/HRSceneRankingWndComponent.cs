/*
 * Drives a ranking window in which a tab selects one ranking, a wrap list shows up to fifty rows
 * of it, and a top area shows the first entry. Start wires every child collider's click to
 * DealClickUIButton, finds the child widgets, empties the rank proxy's caches and selects button
 * "1". A tab click reaches SetLight, which stores the ranking id in mNowChoose and either creates
 * placeholder slots and sends a request, or calls StarInitData for a ranking already cached.
 * StarInitData fills the player's own row and then rebuilds or refreshes the wrap, which fills
 * each row through InitItemData. A row without data shrinks its content to show a placeholder and
 * marks its page as pending, so that only one request is sent per page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// State shared by all handlers: mNowChoose is the ranking on screen, imdge is the ranking the wrap
/// was last built for, and hasSetHreo lets only the first data row after a rebuild fill the top
/// area.
/// </summary>
public class HRSceneRankingWndComponent : MonoBehaviour
{
	//调试标志
	public bool DebugSign = true;

    //3这个东西决定了几个一行
    public PUIWrapContent Wrap;
    //联盟排行用的Wrap
    public PUIWrapContent WrapUnion;

	/// <summary>
	/// Copied from PlayerProxy in Start and read by the own-row labels and by the row tint that
	/// marks the player's own entry or guild.
	/// </summary>
	PlayerBaseInfo info;

	//当前选中哪个排行
	public int mNowChoose = 1;

	//Button按钮父物体
	UITable mTable;

    /// <summary>
    /// Fetched when the component is created, so the Facade must already hold these proxies;
    /// RankProxy's mRankDatas and guildPages are filled with placeholders here and read back when
    /// rows are drawn.
    /// </summary>
    RankProxy proxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
    PlayerProxy proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
    /// <summary>
    /// Supplies the player's own guild name and flag shape to InitDataMine.
    /// </summary>
    GuildProxy proxy2 = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
	/// <summary>
	/// Looked up only at the end of Start, after the first tab click; that click only sends a
	/// request, so InitDataMine, which writes Tips, does not run before it is set.
	/// </summary>
	UILabel Tips;

	//Button 亮光
	UISprite mLight;
	/// <summary>
	/// Moved by SetLight onto the lettered group header that owns the chosen ranking.
	/// </summary>
	UISprite mLight1;

	//最大数量
	int mMaxNum = 50;

	//Button亮光特效
	GameObject lizi;

    //我的排名
    UILabel HeroName;
    UILabel HeroLv;
    UILabel HeroGang;
    UISprite HeroGangSpr;
    /// <summary>
    /// Inspector-assigned objects that DealClickUIButton moves and resizes to switch between the
    /// narrow person layout and the wide guild layout.
    /// </summary>
    public GameObject unionList;
    public UISprite spriteBGRight;
    GameObject heroGangBg;
    public GameObject itemObj;
    public GameObject panelShowObj;
    public GameObject PanelShowUnionList;
    public GameObject rankLabel;
    public GameObject powerLabel;

	/// <summary>
	/// Top figure area, hidden for ranking 10 and shown again when a person ranking is chosen.
	/// </summary>
	GameObject herotextrue;

	//旗帜梯画
	GameObject flagtextrue;

    //人物UI需要的模型
    GameObject heroModel1;
    /// <summary>
    /// Holds the clone last placed by SetHeroModel.
    /// </summary>
    GameObject heroModel;

    /// <summary>
    /// The sixteen numbered ranking buttons; DealClickUIButton checks a clicked name against them
    /// to decide whether the click selects a ranking.
    /// </summary>
    List<GameObject> objlist = new List<GameObject>();
    /// <summary>
    /// Assigned in FindAllChild to the lettered children "a" to "g" of PanelLeft/Button.
    /// </summary>
    GameObject m1;
    GameObject m2;
    GameObject m3;
    GameObject m4;
    GameObject m5;
    GameObject m6;
    GameObject m7;
    /// <summary>
    /// Assigned to the numbered children "1" to "16"; SetLight parses a button's name as the
    /// ranking id, so m4_1, the child named "5", selects ranking 5.
    /// </summary>
    GameObject m1_1;
    GameObject m1_2;
    GameObject m2_1;
    GameObject m3_1;
    GameObject m4_1;
    GameObject m4_2;
    GameObject m4_3;
    GameObject m4_4;
    GameObject m4_5;
    GameObject m5_1;
    GameObject m6_1;
    GameObject m6_2;
    GameObject m6_3;
    GameObject m7_1;
    GameObject m8_1;
    GameObject m8_2;

    /// <summary>
    /// Starts at 0; while it equals mNowChoose, StarInitData only refreshes the wrap instead of
    /// building it again.
    /// </summary>
    int imdge;

    /// <summary>
    /// Set on every rebuild and cleared by the first person row that fills the top area; guild row
    /// 0 does not clear it.
    /// </summary>
    bool hasSetHreo;
    /// <summary>
    /// Model id of the first entry, kept in a field because SetHeroModel reads it for position
    /// offsets when the load finishes.
    /// </summary>
    int avatarId;

    /// <summary>
    /// Filled in Start by splitting guild base values into strings, one list per table row.
    /// </summary>
    List<string> mFlagShapes = new List<string>();
    List<string> mFlagBadge = new List<string>();
    List<string> mFlagColors = new List<string>();
    List<string> mFlagBadgeColors = new List<string>();

	/// <summary>
	/// The order in Start matters: handlers first, then FindAllChild, then the cache reset, then
	/// the first tab click, which needs all of them.
	/// </summary>
	void Start()
	{
		//调试标记
		DebugSign = false;

        //批量添加4级目录的回调
        BoxCollider[] btns = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider btn in btns)
        {
            UIEventListener listener = UIEventListener.Get(btn.gameObject);
            listener.onClick = DealClickUIButton;
        }

        info = proxy1.playerBaseInfo;

        // Rows 23, 24, 25 and 46 of the guild base table are each split by
        // CommonFunc.StringSplitListValue into their own list.
        GuildBase gb = DBStore.instance.getGuildBase(23);
        CommonFunc.StringSplitListValue(gb.Value, mFlagColors);

        gb = DBStore.instance.getGuildBase(24);
        CommonFunc.StringSplitListValue(gb.Value, mFlagShapes);

        gb = DBStore.instance.getGuildBase(25);
        CommonFunc.StringSplitListValue(gb.Value, mFlagBadge);

        gb = DBStore.instance.getGuildBase(46);
        CommonFunc.StringSplitListValue(gb.Value, mFlagBadgeColors);

        

        // Must run before mLight, mTable and m1_1 are used a few lines below.
        FindAllChild();
        // Both caches are replaced on every start, so each ranking is requested again the first
        // time it is chosen in this window.
        proxy.mRankDatas = new Dictionary<int,RankProxy.MainRankDatas>();
        proxy.guildPages = new Dictionary<uint, NGTLeagueSummary>();

        // Reset to 0 so that the click on button "1" below counts as a change and SetLight does
        // not return early.
        mNowChoose = 0;
		GameObject icon = SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBG/Item/Item/SpriteIcon").gameObject, (int)info.playerPicID, 20, info.level, IconType.HeroIcon, CampProxy.mLastSelfRank);
		// SetPic enables the icon's collider, so it is turned off here to leave the player's own
		// icon unclickable.
		icon.GetComponent<BoxCollider>().enabled = false;
		mLight.gameObject.SetActive(false);
		mTable.Reposition();
        // Acts as a click on button "1"; the ranking cache was just emptied, so SetLight adds ten
        // placeholder slots for ranking 1, sends the request and returns without building the
        // list.
        DealClickUIButton(m1_1);
        // Placed after the click because SetLight moves mLight onto the clicked button.
        mLight.transform.localPosition = new Vector3(-13, 272.4f, 0);
        Tips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Tips");
	}


    void FindAllChild()
    {
        //3D人物
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBG/SpriteBG/HeroModel/Camera").gameObject;

        //贴图人物
        herotextrue = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBG/SpriteBG/Hero").gameObject;

        //旗帜带饰
        flagtextrue = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBG/SpriteBG/UnionList/SpriteIcon1").gameObject;
        HeroName = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/SpriteBG/UnionList/HeroName");
        HeroLv = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/SpriteBG/UnionList/HeroLv");
        HeroGang = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/SpriteBG/UnionList/GameObject/HeroGang");
        HeroGangSpr = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBG/SpriteBG/UnionList/GameObject/HeroGang/Sprite");
        // Found with FindChild directly, since only its GameObject is needed to toggle it.
        heroGangBg = transform.FindChild("PanelBG/SpriteBG/UnionList/GameObject/HeroGang/bg").gameObject;


        //button部分
        mTable = PublicFunction.GetComponentByLocalPath<UITable>(this.gameObject, "PanelLeft/Button");
        mLight = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelLeft/Light");
        mLight1 = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelLeft/Light1");

        // These child names are the ranking ids that SetLight parses, from "1" up to "16".
        m1_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/1").gameObject;
        m1_2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/2").gameObject;
        m2_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/3").gameObject;
        m3_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/4").gameObject;
        m4_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/5").gameObject;
        m4_2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/6").gameObject;
        m4_3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/7").gameObject;
        m4_4 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/8").gameObject;
        m4_5 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/9").gameObject;
        m5_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/10").gameObject;
        m6_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/11").gameObject;
        m6_2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/12").gameObject;
        m6_3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/13").gameObject;
        m7_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/14").gameObject;
        m8_1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/15").gameObject;
        m8_2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/16").gameObject;

        m1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/a").gameObject;
        m2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/b").gameObject;
        m3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/c").gameObject;
        m4 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/d").gameObject;
        m5 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/e").gameObject;
        m6 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/f").gameObject;
        m7 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelLeft/Button/g").gameObject;

        // NGUI's UIDragScrollView passes drags on the group headers on to the scroll view, so the
        // panel can be scrolled from them.
        m1.AddComponent<UIDragScrollView>();
        m2.AddComponent<UIDragScrollView>();
        m3.AddComponent<UIDragScrollView>();
        m4.AddComponent<UIDragScrollView>();
        m5.AddComponent<UIDragScrollView>();
        m6.AddComponent<UIDragScrollView>();
        m7.AddComponent<UIDragScrollView>();

        // Guards against adding the buttons twice if FindAllChild runs again.
        if (objlist.Count == 0)
        {
            objlist.Add(m1_1);
            objlist.Add(m1_2);
            objlist.Add(m2_1);
            objlist.Add(m3_1);
            objlist.Add(m4_1);
            objlist.Add(m4_2);
            objlist.Add(m4_3);
            objlist.Add(m4_4);
            objlist.Add(m4_5);
            objlist.Add(m5_1);
            objlist.Add(m6_1);
            objlist.Add(m6_2);
            objlist.Add(m6_3);
            objlist.Add(m7_1);
            objlist.Add(m8_1);
            objlist.Add(m8_2);
        }

    }

    //tab界面的初始化
    public void StarInitData()
    {
        // The own row is redrawn on every call, whether the list is rebuilt or only refreshed.
        InitDataMine();
        // A rebuild happens only when the ranking differs from the one the wrap was last built
        // for.
        if (mNowChoose != imdge)
        {
            imdge = mNowChoose;
            // Lets the next person row 0 fill the top area again for the new ranking.
            hasSetHreo = true;
            if(mNowChoose == 10)
            {
                // Row count is the smaller of maxnum and mMaxNum: maxnum 37 gives 37 rows, and
                // maxnum 80 gives 50.
                if (proxy.mRankDatas[mNowChoose].maxnum >= (uint)(mMaxNum))
                {
                    PublicFunction.SetPUIWrapContent(WrapUnion, true, mMaxNum, 3, DealClickUIButton, this.InitItemData, 0);
                }
                else
                {
                    PublicFunction.SetPUIWrapContent(WrapUnion, true, (int)(proxy.mRankDatas[mNowChoose].maxnum), 3, DealClickUIButton, this.InitItemData, 0);
                }
            }
            else
            {
                // The top figure is shown only when the ranking has at least one entry.
                PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBG/SpriteBG/Hero").gameObject.SetActive(proxy.mRankDatas[mNowChoose].maxnum != 0);
                if (proxy.mRankDatas[mNowChoose].maxnum >= (uint)(mMaxNum))
                {
                    PublicFunction.SetPUIWrapContent(Wrap, true, mMaxNum, 3, DealClickUIButton, this.InitItemData, 0);
                }
                else
                {
                    PublicFunction.SetPUIWrapContent(Wrap, true, (int)(proxy.mRankDatas[mNowChoose].maxnum), 3, DealClickUIButton, this.InitItemData, 0);
                }
            }
            // The empty-ranking sprite is shown only when maxnum is 0.
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBG/SpriteBG/SpriteTop").gameObject.SetActive(proxy.mRankDatas[mNowChoose].maxnum == 0);
        }
        else
        {
            // Same ranking as before: the current wrap is asked to refresh its rows in place.
            InitData();
        }

    }

    public void InitData()
    {
        // Chooses the wrap by the same rule as StarInitData, with WrapUnion for ranking 10.
        if (mNowChoose == 10)
        {
            WrapUnion.RefreshList();
        }
        else
        {
            Wrap.RefreshList();
        }
    }

    public void ShowIconSprite(GameObject Obj,NGTLeagueSummary ydata)
    {
        // The flag shape is zero-based, while sprite names are numbered from one with three
        // digits: shape 4 gives "Flag005".
        int shapIndex = ydata.leagueFlag.shape;

        UISprite ShapeSprite = PublicFunction.GetComponentByLocalPath<UISprite>(Obj.gameObject, "shapeSprite");
        UISprite BadgeSprite = PublicFunction.GetComponentByLocalPath<UISprite>(Obj.gameObject, "badgeSprite");

        ShapeSprite.color = new Color(1, 1, 1, 1);
        ShapeSprite.spriteName = string.Format("Flag{0:000}", shapIndex + 1);
        // Only the shape is drawn; the badge sprite is hidden.
        BadgeSprite.enabled = false;
    }

    //初始化自己的数据
    public void InitDataMine()
    {
        //标题页面
        UILabel LabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Item/Item/LabelFraction1");
        UISprite SmallSignSprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBG/Item/Item/LabelFraction1/SpriteSign");
        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Item/Item/LabelName");
        UILabel LabelLv = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Item/Item/LabelLv");
        UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Item/Item/Level");
        UILabel LabelFraction1 = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Item/Item/LabelFraction");
        UISprite BigSignSprite = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBG/Item/Item/LabelName/SpriteSign");
        UILabel Legion = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/Item/Item/JunTuan");
        UISprite LegionSpr = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBG/Item/Item/JunTuan/Sprite");
        // Found with FindChild because RefreshLegionShow toggles it as a plain GameObject.
        GameObject LegionBg = transform.FindChild("PanelBG/Item/Item/JunTuan/bg").gameObject;

        // Shows the player's own camp flag through the same mapping that person rows use.
        SetRank(BigSignSprite, info.campID);
        // The local names are the reverse of their paths, so this order sends the ranking title to
        // the widget named LabelFraction and the score to LabelFraction1, as in the list rows.
        RefreshLabelFractionShow(LabelFraction1, LabelFraction);
        LabelName.text = string.Format("[b]{0}", info.name);
        LabelLv.text = string.Format("[b]{0}", info.level);
        Level.text = string.Format("[b]{0}", info.level);

        // A player in a guild gets the guild name and flag shape from GuildProxy's lobby info;
        // otherwise the no-guild text is shown.
        if (info.leagueID != 0)
        {
            RefreshLegionShow(info.leagueID != 0, LegionSpr, LegionBg, Legion, proxy2.lobbyGuildInfo.serverInfo.name, (int)proxy2.lobbyGuildInfo.serverInfo.leagueFlag.shape);
        }
        else
        {
            RefreshLegionShow(info.leagueID != 0, LegionSpr, LegionBg, Legion, string.Empty, 0);
        }

        // The key is built by concatenation, and both branches give seven digits: ranking 4 gives
        // "RankingID1000004", and ranking 12 gives "RankingID1000012".
        if (mNowChoose <= 9)
        {
            Tips.text = string.Format("[b]{0}", Game.GetLanguageByKey("RankingID100000" + mNowChoose));
        }
        else
        {
            Tips.text = string.Format("[b]{0}", Game.GetLanguageByKey("RankingID10000" + mNowChoose));
        }


        SetUISprite(SmallSignSprite);

        SmallSignSprite.enabled = true;
        // NGUI's drawingDimensions holds left, bottom, right and top, so the small sign goes to
        // the score's left edge and the big sign to the name's right edge.
        SmallSignSprite.transform.localPosition = new Vector3(LabelFraction1.drawingDimensions.x, 0, 0);
        BigSignSprite.transform.localPosition = new Vector3(LabelName.drawingDimensions.z, 0);
    }
    //排行类型为Text为主的计算
    void RefreshLabelFractionShow(UILabel LabelFraction, UILabel LabelFraction1)
    {
        // The title key comes from the rank table entry for the current ranking and is passed
        // through string.Format with no arguments.
        LabelFraction.text = string.Format(Game.GetLanguageByKey(DBStore.instance.AllRankDic()[mNowChoose].Content));

        // For ranking 4 the own score is capped at 15 and written back into the proxy, so a cached
        // 22 becomes 15.
        if (proxy.mRankDatas[mNowChoose].mSelfScore >= 15 && mNowChoose == 4)
        {
            proxy.mRankDatas[mNowChoose].mSelfScore = 15;
        }

        // Rankings 5 to 9 show the player's battle power from PlayerBaseInfo instead of a cached
        // score.
        if (mNowChoose == 5 || mNowChoose == 6 || mNowChoose == 9 || mNowChoose == 7 || mNowChoose == 8)//修复没有缓存数据时，显示数据为0
        {
            LabelFraction1.text = string.Format("[b]{0}", info.battlePower);
        }
        else if (mNowChoose == 10)
        {
            // The guild ranking shows the proxy's mypower and replaces the title with a fixed
            // language key.
            LabelFraction1.text = string.Format("[b]{0}", proxy.mypower);
            LabelFraction.text = string.Format(Game.GetLanguageByKey("RankingID1000001"));
        }
        else
        {
            // Other rankings show the table's Sign string directly followed by the cached own
            // score.
            LabelFraction1.text = string.Format("[b]{0}{1}", DBStore.instance.AllRankDic()[mNowChoose].Sign, proxy.mRankDatas[mNowChoose].mSelfScore);
        }
    }

    //排行类型为联盟的标题设置
    void RefreshLegionShow(bool showShape, UISprite LegionSpr, GameObject LegionBg, UILabel LegionName, string Name, int shapeIndex)
    {
        // showShape picks between two widgets: the flag sprite with the guild name, or a
        // background with the no-guild text.
        if (showShape)
        {
            LegionSpr.gameObject.SetActive(true);
            LegionBg.SetActive(false);
            LegionName.text = string.Format("[b]{0}", Name);
            // Zero-based shape index, so shape 0 gives "Flag001".
            LegionSpr.spriteName = string.Format("Flag{0:000}", shapeIndex + 1);
        }
        else
        {
            LegionSpr.gameObject.SetActive(false);
            LegionBg.SetActive(true);
            LegionName.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
        }
    }

    /// <summary>
    /// Row callback for the wrap: index is the zero-based row and rank index + 1 is the cache key.
    /// A row without data is not deactivated; its "Item" is scaled to nearly zero and "LabelBG"
    /// restored, which shows a placeholder.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        RoleShowInfo data;
        UISprite SpriteBG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG");
        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
        UILabel LabelLv = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelLv");
        UILabel LabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelFraction");
        UILabel LabelFraction1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelFraction1");
        UISprite SmallSignSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/LabelFraction1/SpriteSign");
        UISprite SpriteSex = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");
        GameObject SpriteSex1 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/SpriteIcon1").gameObject;
        UISprite BigSignSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/LabelName/SpriteSign");
        UILabel LabelGang = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelGang");
        UILabel LabelJunTuan = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/JunTuan");
        UISprite LabelJunTuanSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/Sprite");
        UISprite LabelJunTuanSpriteBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/bg");
        UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");


        LabelFraction.text = string.Format(Game.GetLanguageByKey(DBStore.instance.AllRankDic()[mNowChoose].Content));
        // The rank badge or number is set before any data check, so placeholder rows also show
        // their position.
        RefreshTopShow(item, index);

        //联盟排行独立显示
        if (mNowChoose == 10)
        {
            int pageSum = 0;

            // Page size for guild requests; it must parse to a positive number, because it is used
            // as a divisor below.
            int.TryParse(DBStore.instance.GuildBaseDic()[29].Value, out pageSum);

            // Guild keys are one-based ranks; a key with a null value means its page has been
            // requested and is still pending.
            if (proxy.guildPages.ContainsKey((uint)(index + 1)))
            {
                if (proxy.guildPages[(uint)(index + 1)] != null)
                {
                    // Data is present, so the row content is restored to full size and the
                    // placeholder shrunk.
                    PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(1, 1, 1);
                    PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);


                    NGTLeagueSummary ydata = proxy.guildPages[(uint)(index + 1)];
                    LabelLv.text = string.Format("[b]{0}", ydata.level);
                    LabelName.text = string.Format("[b]{0}", ydata.name);
                    Level.text = string.Format("[b]{0}", ydata.level);
                    BigSignSprite.enabled = false;
                    SmallSignSprite.enabled = true;
                    LabelGang.gameObject.SetActive(true);
                    LabelJunTuan.gameObject.SetActive(false);
                    LabelGang.text = string.Format(Game.GetLanguageByKey("TelmeLio1015023"), ydata.leaderName);
                    LabelFraction.text = string.Format(Game.GetLanguageByKey("TelmeLio1015024"));
                    LabelFraction1.text = string.Format("[b]{0}", ydata.power);
					ShowIconSprite(SpriteSex1,ydata);
					SpriteSex.gameObject.SetActive(false);
					SpriteSex1.gameObject.SetActive(true);
                    // The player's own guild is tinted by lowering blue to 0.6; every other row is
                    // reset to white, since rows are reused.
                    if (info.leagueID == ydata.id)
                    {
                        SpriteBG.color = new Color(1 - 0.0f, 1 - 0.0f, 1 - 0.4f, 1 - 0.0f);
                    }
                    else
                    {
                        SpriteBG.color = new Color(1 - 0.0f, 1 - 0.0f, 1 - 0.0f, 1 - 0.0f);
                    }

                    // Guild row 0 fills the top area; hasSetHreo is not cleared here, so each
                    // refresh of row 0 draws it again.
                    if (index == 0 && hasSetHreo)
                    {
                        herotextrue.gameObject.SetActive(false);
                        HeroName.text = string.Format("[b]{0}", ydata.name);
                        HeroLv.text = string.Format("[b]{0}", ydata.level);
                        HeroGangSpr.gameObject.SetActive(true);
                        heroGangBg.SetActive(false);
                        // The NGUI color tags are stripped from the localized text before it goes
                        // into the top label.
                        HeroGang.text = string.Format(Game.GetLanguageByKey("TelmeLio1015023"), ydata.leaderName).Replace("[8D7871]", string.Empty).Replace("[513B2D]", string.Empty);

                        int shapIndex = ydata.leagueFlag.shape;

                        HeroGangSpr.spriteName = string.Format("Flag{0:000}", shapIndex + 1);
                    }
                }
                else
                {
                    // The page is pending, so the placeholder stays visible.
                    PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
                    PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1);
                    return;
                }
            }
            else
            {
                // The first row seen in a page sends the request, for page index / pageSum.
                // With pageSum 10, rows 0 to 9 share page 0 and row 20 asks for page 2.
                if (proxy.guildPages.ContainsKey((uint)(index - index % pageSum + 1)) == false)
                {
                    proxy.SendReqGuildList((uint)(index / pageSum));
                }

                // The slots of this page are marked as pending so that rows sharing this page show the
                // placeholder and do not send requests of their own.
                for (int i = 0; i < pageSum;i++)
                {
                    // Covers keys from index - index % pageSum + 1 onward: with pageSum 10 and
                    // index 23 it marks keys 21 to 30.
                    if (proxy.guildPages.ContainsKey((uint)(index - index % pageSum + 1 + i)) == false)
                    {
                        proxy.guildPages.Add((uint)(index - index % pageSum + 1 + i), null);
                    }
                }

                if (proxy.guildPages.ContainsKey((uint)(index + 1)) == false)
                {
                    proxy.guildPages.Add((uint)(index + 1), null);
                }

                PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
                PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1);
                return;
            }
            // Guild rows never reach the person-row code below.
            return;
        }
        //不是联盟排名的话，执行下面


        if (proxy.GetRankDatas(mNowChoose, (uint)(index + 1)) == null)
        {
            // One RankDatas object is stored under each new key, and its ranknum ends as the last
            // value assigned: index 12 adds keys 13 to 22, all holding ranknum 22. Keys above
            // mMaxNum are skipped, so index 45 adds only 46 to 50.
            RankProxy.RankDatas rd = new RankProxy.RankDatas();
            rd.data = null;
            for (int i = 0; i < 10; i++)
            {
                if (index + 1 + i <= mMaxNum)
                {
                    rd.ranknum = (uint)(index + 1 + i);
                    if (proxy.mRankDatas[mNowChoose].Dic.ContainsKey((uint)(index + 1 + i)) == false)
                    {
                        proxy.mRankDatas[mNowChoose].Dic.Add((uint)(index + 1 + i), rd);
                    }
                }
            }
            // Requests the range that starts at this row; rankings 5 to 9 ignore the index and ask
            // for a whole arena zone.
            SendReqAreRankingByChoose(index);
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1);
            return;
        }


        // Logs a warning and shows the placeholder when the ranking has no cache entry yet.
        if (proxy.mRankDatas.ContainsKey(mNowChoose) == false)
        {
            Debug.LogWarning("点击太快了！！！");
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1);
            return;
        }
        // The slot exists but its data has not arrived, so the placeholder stays.
        if (proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data == null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1);
            return;
        }
        data = proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data;


        //第一个显示的话
        if (index == 0 && hasSetHreo)
        {
            herotextrue.gameObject.SetActive(true);
            hasSetHreo = false;
            // Ranking 15 takes the model id from the entry's ud value, while all other rankings
            // use the role's avatarId.
            avatarId = mNowChoose == 15 ? (int)proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).ud : (int)data.avatarId;
            // The name label is set to y = -150, leaving its x and z as they are.
            HeroName.transform.localPosition = new Vector3(HeroName.transform.localPosition.x, -150, HeroName.transform.localPosition.z);
            HeroName.text = string.Format("[b]{0}", data.roleName);
            HeroLv.text = string.Format("[b]{0}", data.level);
            // A league name that is not empty shows the flag and name; an empty one shows the
            // no-guild text.
            RefreshLegionShow(data.leagueName != string.Empty, HeroGangSpr, heroGangBg, HeroGang, data.leagueName, data.leagueFlag);
            if (mNowChoose == 15)
            {
                 Game.GetResourceManager().LoadResByKey(GetModel((int)proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).ud), SetHeroModel);
            }
            else
            {
                Game.GetResourceManager().LoadResByKey(GetModel((int)data.avatarId), SetHeroModel);
            }
        }
        // The row has data, so its content is restored to full size and the placeholder shrunk.
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(1, 1, 1);
        PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
        // The player's own entry gets the same reduced-blue tint as the own guild.
        if (info.userID == data.roleId)
        {
            SpriteBG.color = new Color(1 - 0.0f, 1 - 0.0f, 1 - 0.4f, 1 - 0.0f);
        }
        else
        {
            SpriteBG.color = new Color(1 - 0.0f, 1 - 0.0f, 1 - 0.0f, 1 - 0.0f);
        }
        SpriteSex.gameObject.SetActive(true);
        SpriteSex1.gameObject.SetActive(false);

        if (mNowChoose == 15)
        {
            // As with the model, ranking 15 builds the icon from ud; the collider that SetPic
            // enables is turned off, so the icon itself is not clickable.
            SetPic(SpriteSex.gameObject, (int)(proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).ud), 20, (int)proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data.level, IconType.PlayerIcon, data.campTitle).GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            SetPic(SpriteSex.gameObject, (int)(data.avatarId), 20, (int)data.level, IconType.PlayerIcon, data.campTitle).GetComponent<BoxCollider>().enabled = false;
        }
        // The same cap of 15 for ranking 4, applied to this row's cached score.
        if (proxy.mRankDatas[mNowChoose].Dic[(uint)(index + 1)].rankscord >= 15 && mNowChoose == 4)
        {
            proxy.mRankDatas[mNowChoose].Dic[(uint)(index + 1)].rankscord = 15;
        }

        // Rankings 5 to 9 show main formation power; other rankings show the Sign string followed
        // by the cached rank score.
        if (mNowChoose == 5 || mNowChoose == 6 || mNowChoose == 9 || mNowChoose == 7 || mNowChoose == 8)
        {
            LabelFraction1.text = string.Format("[b]{0}", data.mainFormPower);
        }
        else
        {
            LabelFraction1.text = string.Format("[b]{0}{1}", DBStore.instance.AllRankDic()[mNowChoose].Sign, proxy.mRankDatas[mNowChoose].Dic[(uint)(index + 1)].rankscord);
        }

        LabelLv.text = string.Format("[b]{0}", data.level);
        LabelName.text = string.Format("[b]{0}", data.roleName);
        Level.text = string.Format("[b]{0}", data.level);

        // Positioned after the score text is set, so the sign follows the label's current left
        // edge.
        SmallSignSprite.transform.localPosition = new Vector3(LabelFraction1.drawingDimensions.x, 0, 0);
        SmallSignSprite.enabled = true;
        SetUISprite(SmallSignSprite);


        BigSignSprite.transform.localPosition = new Vector3(LabelName.drawingDimensions.z, 0, 0);
        SetRank(BigSignSprite, data.campId);
        LabelJunTuan.gameObject.SetActive(true);
        LabelGang.gameObject.SetActive(false);
        // The row's guild column is shown and the leader column hidden, the reverse of a
        // guild-ranking row.
        RefreshLegionShow(string.IsNullOrEmpty(data.leagueName) == false, LabelJunTuanSprite, LabelJunTuanSpriteBg.gameObject, LabelJunTuan, data.leagueName, data.leagueFlag);
    }

    //更新TOP前三显示
    void RefreshTopShow(GameObject item, int index)
    {
        UISprite Sprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteTop");
        UILabel Label = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelTop");

        // Rows 0 to 2 use medal sprites "Sanguo_UI_Bleitai_nb1" to "nb3"; from row 3 the rank
        // number is shown, so index 3 shows "4".
        if (index <= 2)
        {
            Sprite.enabled = true;
            Sprite.spriteName = "Sanguo_UI_Bleitai_nb" + (index + 1);
            Sprite.MakePixelPerfect();
            // The label is cleared so that a reused row does not keep an old number under the
            // medal.
            Label.text = null;
        }
        else
        {
            Sprite.enabled = false;
            Label.text = string.Format("[b]{0}", index + 1);
        }
    }

    //加载模型成功后的显示模型
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        // Old children are removed before the null check, so a failed load leaves the stage empty
        // instead of keeping the previous model.
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (obj != null)
        {
            GameObject clone = Instantiate(obj) as GameObject;
            //原始大小
            float oldScale = clone.transform.localScale.x;
            // Every model is given the same scale of 320.
            float newScale = 320;
            //模型放入UI_Widget节点
            clone.transform.parent = heroModel1.transform;
            //将模型旋转一定的角度
            clone.transform.localEulerAngles = new Vector3(0, 150, 0);
            //将模型的大小进行跳转，调整到统一大小
            clone.transform.localScale = new Vector3(newScale, newScale, newScale);
            //调整模型在窗口中的坐标
            clone.transform.localPosition = new Vector3(GetVector3(avatarId)[0], GetVector3(avatarId)[1], GetVector3(avatarId)[2]);
            // Drops the model 50 units below its table position.
            clone.transform.localPosition = clone.transform.localPosition - new Vector3(0f, 50f, 0f);
            heroModel = clone;
        }
    }

    //显示阵营旗帜
    void SetRank(UISprite spr, int rank)
    {
        // 0 hides the flag and 1 to 4 choose one of four camp flags; any other value leaves the
        // sprite enabled with its previous name.
        if (rank == 0)
        {
            spr.enabled = false;
        }
        else
        {
            spr.enabled = true;
            if (rank == 1)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wei";
            }
            if (rank == 2)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_shu";
            }
            if (rank == 3)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wu";
            }
            if (rank == 4)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_qun";
            }

            spr.MakePixelPerfect();
        }
        // The scale is set after MakePixelPerfect and on both branches, so every flag ends at half
        // size.
        spr.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
    }

    //设置sprit显示，不需要的排名不显示
    void SetUISprite(UISprite spr)
    {
        // Rankings whose table Icon is null show no small sign.
        if (DBStore.instance.AllRankDic()[mNowChoose].Icon != null)
        {
            spr.enabled = true;
            spr.spriteName = DBStore.instance.AllRankDic()[mNowChoose].Icon;
        }
        else
        {
            spr.enabled = false;
        }
    }

    //设置头像组件并初始化组件中心点,拿人物做头像
    GameObject SetPic(GameObject objs, int id, int ph, int num, IconType icon, int tld)
    {
        // Reuses a child named "BtnIcon" if one exists, otherwise asks GetIconByKey for a new icon
        // with a null source. The result is renamed "BtnIcon" so the next call on this object
        // finds it again.
        bool showBool = false;
        GameObject iconGo = null;
        Transform t = objs.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject name = t.GetChild(i).gameObject;
            if (name.name == "BtnIcon")
            {
                iconGo = Game.GetResourceManager().GetIconByKey(name, id, icon, ph, IconSize.Fine);
                showBool = true;
            }
        }
        if (showBool == false)
        {
            iconGo = Game.GetResourceManager().GetIconByKey(iconGo, id, icon, ph, IconSize.Fine);
        }

        iconGo.transform.parent = objs.transform;
        iconGo.transform.localPosition = new Vector3(0, 0, 0);
        iconGo.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        iconGo.name = "BtnIcon";
        // The collider is enabled and the click handler set again on every call; callers that want
        // a passive icon disable the collider afterwards.
        iconGo.GetComponent<BoxCollider>().enabled = true;
        UIEventListener listener = UIEventListener.Get(iconGo.gameObject);
        listener.onClick = DealClickUIButton;

        var com = iconGo.GetComponent<UIIconManager>();
        com.SetPlayerIcon(id, tld);

        return iconGo;
    }

    /// <summary>
    /// 处理点击界面
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        //关闭排行界面
        if (clickBtn.name.Equals("CloseBtn"))
        {
            // Plays a sound and closes the window through the UI manager.
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerRankingWnd.NAME);
        }

        //点击头像会有
        else if (clickBtn.name.Equals("Choose"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            int index = 0;
            // The row index is read from the name of the button's great-grandparent; if parsing
            // fails it stays 0, which means rank 1.
            int.TryParse(clickBtn.transform.parent.parent.parent.gameObject.name, out index);
            // Rows of the guild ranking only play the sound and open nothing.
            if (mNowChoose == 10)
            {
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
            PlayerProxy pPlayerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo playerInfo = pPlayerPro.playerBaseInfo;
            ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            // Asks for the clicked player's info by the roleId cached for that rank.
            chatProxy.SendReqChatInfo(proxy.GetRankDatas(mNowChoose, (uint)(index +1)).data.roleId);
        }

        //tab按钮用的
        else if (clickBtn.name.Equals("a"))
        {
            // A lettered header selects the first ranking of its group only while that ranking's
            // button is inactive.
            if (!m1_1.activeSelf)
            {
                SetLight(m1_1);
            }
        }
        else if (clickBtn.name.Equals("b"))
        {
            if (!m2_1.activeSelf)
            {
                SetLight(m2_1);
            }
        }
        else if (clickBtn.name.Equals("c"))
        {
            if (!m3_1.activeSelf)
            {
                SetLight(m3_1);
            }
        }
        else if (clickBtn.name.Equals("d"))
        {
            if (!m4_1.activeSelf)
            {
                SetLight(m4_1);
            }
        }
        else if (clickBtn.name.Equals("e"))
        {
            if (!m5_1.activeSelf)
            {
                SetLight(m5_1);
            }
        }
        else if (clickBtn.name.Equals("f"))
        {
            if (!m6_1.activeSelf)
            {
                SetLight(m6_1);
            }
        }
        else if (clickBtn.name.Equals("g"))
        {
            if (!m7_1.activeSelf)
            {
                SetLight(m7_1);
            }
        }
        else
        {
            // Rankings 1, 15 and 16 hide the guild list panel.
            if (clickBtn.name.Equals("1") || clickBtn.name.Equals("15") || clickBtn.name.Equals("16"))
            {
                PanelShowUnionList.SetActive(false);
            }

            // Ranking 10 switches to the wide layout: the background widens to 740 and the labels
            // shift left.
            if (clickBtn.name.Equals("10"))
            {
                unionList.SetActive(false); 
                panelShowObj.SetActive(false);
                herotextrue.gameObject.SetActive(false);
                PanelShowUnionList.SetActive(true);

                spriteBGRight.transform.localPosition = new Vector3(-65, 10, 0);
                spriteBGRight.width = 740;
                itemObj.transform.localPosition = new Vector3(-65, -258, 0);
                itemObj.transform.FindChild("SpriteBG1").GetComponent<UISprite>().width = 740;
                itemObj.transform.FindChild("Item").localPosition = new Vector3(-190, 0, 0);
                rankLabel.transform.localPosition = new Vector3(-366, 250, 0);
                powerLabel.transform.localPosition = new Vector3(20, 250, 0);
            }
            else
            {
                // Any numbered button, or any other click while the guild panel is hidden,
                // restores the narrow person layout with width 500.
                if (!PanelShowUnionList.activeSelf || objlist.Contains(clickBtn))
                {
                    PanelShowUnionList.SetActive(false);
                    unionList.SetActive(true);
                    panelShowObj.SetActive(true);
                    herotextrue.gameObject.SetActive(true);
                    spriteBGRight.transform.localPosition = new Vector3(55, 10);
                    spriteBGRight.width = 500;
                    itemObj.transform.localPosition = new Vector3(55, -258);
                    itemObj.transform.FindChild("SpriteBG1").GetComponent<UISprite>().width = 500;
                    itemObj.transform.FindChild("Item").localPosition = new Vector3(-90, 0, 0);
                    rankLabel.transform.localPosition = new Vector3(-140, 250, 0);
                    powerLabel.transform.localPosition = new Vector3(250, 250, 0);

                }
            }

            // Only names that match one of the sixteen ranking buttons go on to SetLight; other
            // clicks stop after the layout change.
            for (int i = 0; i < objlist.Count;i++ )
            {
                if (clickBtn.name.Equals(objlist[i].name))
                {
                    SetLight(clickBtn);
                }
            }
        }
    }

    //排行Buttond的点击
    void SetLight(GameObject clickBtn)
    {
        // The highlight moves and copies the button label before the early return, so a second
        // click on the same button only moves the highlight.
        mLight.gameObject.SetActive(true);
        mLight.transform.position = clickBtn.transform.position;
        PublicFunction.GetComponentByLocalPath<UILabel>(mLight.gameObject, "Label").text = PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label").text;

        int index = 0;
        // The button name is the ranking id; a name that does not parse gives 0.
        int.TryParse(clickBtn.transform.name, out index);
        if (mNowChoose == index)
        {
            return;
        }
        //当前选择页面
        mNowChoose = index;
        Game.GetAudioManager().PlayUIAudio(1001);
        // Maps each ranking to its group header: 1 and 2 to m1, 3 to m2, 4 to m3, 5 to 9 to m4, 10
        // to m5, 11 to 13 to m6 and 14 to m7. Rankings 15 and 16 leave mLight1 where it was.
        if (mNowChoose == 1 || mNowChoose == 2)
        {
            mLight1.transform.position = m1.transform.position;
        }
        else if (mNowChoose == 3)
        {
            mLight1.transform.position = m2.transform.position;
        }
        else if (mNowChoose == 4)
        {
            mLight1.transform.position = m3.transform.position;
        }
        else if (mNowChoose == 5 || mNowChoose == 6 || mNowChoose == 7 || mNowChoose == 8 || mNowChoose == 9)
        {
            mLight1.transform.position = m4.transform.position;
        }
        else if (mNowChoose == 10)
        {
            mLight1.transform.position = m5.transform.position;
        }
        else if (mNowChoose == 11 || mNowChoose == 12 || mNowChoose == 13)
        {
            mLight1.transform.position = m6.transform.position;
        }
        else if (mNowChoose == 14)
        {
            mLight1.transform.position = m7.transform.position;
        }
        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBG/SpriteBG/LabelName");
        LabelName.text = string.Format(Game.GetLanguageByKey(DBStore.instance.AllRankDic()[mNowChoose].Content));

        // First visit to a ranking: an empty entry is added, ranks 1 to 10 are filled with one
        // shared placeholder, and the request is sent. The method then returns without calling
        // StarInitData.
        if (proxy.mRankDatas.ContainsKey(mNowChoose) == false)
        {
            RankProxy.MainRankDatas main = new RankProxy.MainRankDatas();
            main.actid = (uint)mNowChoose;
            proxy.mRankDatas.Add((int)main.actid, main);

            RankProxy.RankDatas rd = new RankProxy.RankDatas();
            rd.data = null;
            for (int i = 0; i < 10; i++)
            {
                if (1 + i <= mMaxNum)
                {
                    rd.ranknum = (uint)(1 + i);
                    proxy.mRankDatas[mNowChoose].Dic.Add(rd.ranknum, rd);
                }
            }
            SendReqAreRankingByChoose();
            return;
        }
        // The ranking is already cached, so the own row and the list are drawn from the cache.
        StarInitData();
    }

    //根据当前排行类型选择发送请求数据
    void SendReqAreRankingByChoose(int index = 0)
    {
        // Rankings 5 to 9 each send an arena zone request, with the zone id parsed from their own
        // arena base row.
        if (mNowChoose == 5)
        {
            proxy.SendReqArenaZoneRanking(uint.Parse(DBStore.instance.getArenaBase(37).Value));
        }
        else if (mNowChoose == 6)
        {
            proxy.SendReqArenaZoneRanking(uint.Parse(DBStore.instance.getArenaBase(33).Value));
        }
        else if (mNowChoose == 9)
        {
            proxy.SendReqArenaZoneRanking(uint.Parse(DBStore.instance.getArenaBase(34).Value));
        }
        else if (mNowChoose == 7)
        {
            proxy.SendReqArenaZoneRanking(uint.Parse(DBStore.instance.getArenaBase(35).Value));
        }
        else if (mNowChoose == 8)
        {
            proxy.SendReqArenaZoneRanking(uint.Parse(DBStore.instance.getArenaBase(36).Value));
        }
        else if (index + 1 + 10 <= mMaxNum)
        {
            proxy.SendReqRankList(mNowChoose, index + 1, index + 10);
        }
        else
        {
            proxy.SendReqRankList(mNowChoose, index + 1, mMaxNum);
        }
    }

    //获取人物模型
    public string GetModel(int id)
    {
        // Looks in the hero table first and then in the role avatar table; when neither holds the
        // id it logs a warning and returns null.
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].Model;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].Model;
        }
        else
        {
            Debug.LogWarning("HeroId Error = " + id);
            return null;
        }
    }

    //获取人物缩放值
    public List<int> GetVector3(int id)
    {
        // Uses the same lookup order as GetModel and returns the table's NewScale list, which
        // SetHeroModel uses as a position.
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].NewScale;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].NewScale;
        }
        else
        {
            Debug.LogWarning("HeroId Error = " + id);
            return null;
        }
    }
}
