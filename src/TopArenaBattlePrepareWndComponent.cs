/*
 * Drives the top arena pre-battle panel. TopArenaBattlePrepare reads the player's saved formations
 * from PlayerPrefs into attackEmbattle, and falls back to the server team list when every saved
 * formation is empty. It then draws either the single-slot layout or the three-row layout for both
 * sides, depending on the fight type. A swap takes two clicks: MSGEmabttleItem rebinds every
 * slot's click, and the second click swaps two dictionary entries, redraws, saves all formations
 * and restores the idle bindings through MSGCut. MSGCombat turns the same dictionary into a fight
 * request, so TopArenaBattlePrepare must run before any click or redraw.
 */
using UnityEngine; 
using System.Collections.Generic; 
using SanGuo.Protocol; 
using CALNEREN.Patterns;
 
//排位赛准备界面上的战斗界面
public class TopArenaBattlePrepareWndComponent : MonoBehaviour
{ 
	#region 成员
    /// <summary>
    /// Hero proxy assigned in TopArenaBattlePrepare; CEmbattlePos and SetHeroIcon read it, so it
    /// must be set before SetEnemyHero runs.
    /// </summary>
    private HeroProxy heroproxy;
    /// <summary>
    /// Opponent id given to TopArenaBattlePrepare. Every lookup casts it to uint, so only its low
    /// 32 bits act as the key into TargetInfoDic.
    /// </summary>
    private ulong enemyID;
    private TopArenaProxy topArenaProxy;
    /// <summary>
    /// Three own-row roots for fight types three and six. Root n carries the Sprite/Fight and
    /// Sprite/Speed labels, the Exchange and Move markers, and the TopArenaMoveItem and
    /// TopArenaBattleItemMove components for row n.
    /// </summary>
    public GameObject[] moreEmbattleS;
    /// <summary>
    /// Own slots for fight type one. Icons are placed by formation id minus 31, so ids 31..35 need
    /// at least five entries here.
    /// </summary>
    public GameObject[] oneEmbattleS;
     
    /// <summary>
    /// Enemy slots for fight type one, indexed by the formation's position in the target's
    /// targetEmbattleList.
    /// </summary>
    public GameObject[] oneEnemyEmbattleS; 
    /// <summary>
    /// Six icon parents for the first own row, indexed by hero position 0..5. Formations 36 and 39
    /// draw here.
    /// </summary>
    public GameObject[] moreEmbattleS1; 
    /// <summary>
    /// Icon parents for the second own row, used by formations 37 and 40.
    /// </summary>
    public GameObject[] moreEmbattleS2; 
    /// <summary>
    /// Icon parents for the third own row, used by formations 38 and 41.
    /// </summary>
    public GameObject[] moreEmbattleS3; 
    /// <summary>
    /// Enemy icon parents for row 1. The parent of the first entry holds that row's Sprite/Fight
    /// and Sprite/Speed labels; rows 2 and 3 follow the same pattern.
    /// </summary>
    public GameObject[] moreEmbattleEnemyS1; 
    public GameObject[] moreEmbattleEnemyS2; 
    public GameObject[] moreEmbattleEnemyS3; 
	public GameObject movePar;//拖拽后的picPar
	public GameObject onePar;//加载一组布阵时的Par
	public GameObject morePar;//加载三组布阵时的Par
	/// <summary>
	/// Holds the result of PublicFunction.Clone on the proxy's self info at load time. Every
	/// fight-type switch in this class reads byFightType from here.
	/// </summary>
	private NGTopArenaAckSelfInfo selfInfo;
	/// <summary>
	/// Formation id of the slot chosen by the first click of a swap. MSGEmbattleMove passes it as
	/// the source id.
	/// </summary>
	private uint dwFormId;
	public GameObject embattleBtn;//布阵按钮
	public GameObject combatBtn;//战斗按钮
	
	public UILabel myName;
	public UILabel enemyName;
	public UILabel mySociety;
	public UILabel enemySociety;
    #endregion 

    /// <summary>
    /// Own formations keyed by formation id: 31..35, 36..38 or 39..41 depending on fight type. Each
    /// value holds six hero ids, with 0 marking an empty position. Redraws, swaps, saves and the
    /// fight request all read this single dictionary.
    /// </summary>
    Dictionary<uint, ulong[]> attackEmbattle = new Dictionary<uint, ulong[]>();//数组是ulong，攻方布阵 
    /// <summary>
    /// Set true by MSGCut and false by MSGEmabttleItem, so it is false only while a slot is
    /// selected for a swap.
    /// </summary>
    [HideInInspector]
    public bool isMove = true;

	public GameObject close;
	
	void Start ()
	{
		// The close, formation and fight buttons are bound once here. Slot clicks are bound later
		// by MSGCut and rebound while a swap is in progress.
		UIEventListener.Get(close).onClick = MSGClose;
		UIEventListener.Get(embattleBtn).onClick = MSGEmbattle;
		UIEventListener.Get(combatBtn).onClick = MSGCombat;
	} 
	 
 
	void Update ()
	{
       
	}

	/// <summary>
	/// 加载数据
	/// </summary>
	/// <param name="enemy">Enemy 敌人ID</param>
     public void TopArenaBattlePrepare(ulong enemy)
	{
        // The proxies and selfInfo must be assigned before SetEnemyHero, because CEmbattlePos
        // reads heroproxy and AttackISNULL reads topArenaProxy.
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
		enemyID = enemy;
        // Every later fight-type branch reads this value, not the proxy's live self info.
        selfInfo = PublicFunction.Clone(topArenaProxy.TopArenaSelfInfo);
		
		// Fills attackEmbattle, which the drawing methods below read, so this call must come
		// before the switch.
		SetEnemyHero();//读取己方阵容，缓存在字典中
		
		// Type one draws the single layout. Types three and six share the row layout, which picks
		// rows by formation id. Any other value draws neither side.
		switch (selfInfo.byFightType)//设置自己的头像
		{
            case (int)TopArenaProxy.FightType.one:
                SetOneHeroIcon();
				break;
            case (int)TopArenaProxy.FightType.six:
            case (int)TopArenaProxy.FightType.three:
				SetMoreHeroIcon();
				break; 
            default:
				break;
		}

        // Puts every slot into the idle state so that the first click on a slot starts a swap.
        MSGCut();


		PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

		// The [b] prefix is NGUI markup that renders the text bold; every label in this class uses
		// it.
		myName.text = string.Format("[b]{0}", playerproxy.name);
		// Indexing TargetInfoDic throws KeyNotFoundException if the opponent was never loaded into
		// it.
		enemyName.text = string.Format("[b]{0}", topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.roleName);

		enemySociety.text = string.Format("[b]{0}", topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.leagueName);
		
		// Without guild info, the own society label keeps whatever text it already had.
		if (guildProxy.lobbyGuildInfo != null)
		{
			mySociety.text = string.Format("[b]{0}", guildProxy.lobbyGuildInfo.serverInfo.name);
		}
	}

	/// <summary>
	/// 设置进入拖拽状态，分三组1,3
	/// </summary>
	/// <param name="pos">Position pos = 0,1,2</param>
	public void SetMoveItemA(int pos)//进入拖拽位置
	{
        // Sets alpha to 1 on every direct child that has a UIWidget in slot pos, then shows its
        // Exchange child. For type one, pos indexes oneEmbattleS; for three and six it indexes
        // moreEmbattleS, so pos must be below that array's length. Other fight types change
        // nothing.
        switch (selfInfo.byFightType)
        {
            case (int)TopArenaProxy.FightType.one:
                for (int i = 0; i < oneEmbattleS[pos].transform.childCount; i++)
                {
                    if (oneEmbattleS[pos].transform.GetChild(i).GetComponent<UIWidget>() != null)
                    {
                        oneEmbattleS[pos].transform.GetChild(i).GetComponent<UIWidget>().alpha = 1f;
                    }
                }
                SetItemActive(oneEmbattleS[pos].transform);
                break;
            case (int)TopArenaProxy.FightType.six:
            case (int)TopArenaProxy.FightType.three:
                for (int i = 0; i < moreEmbattleS[pos].transform.childCount; i++)
                {
                    if (moreEmbattleS[pos].transform.GetChild(i).GetComponent<UIWidget>() != null)
                    {
                        moreEmbattleS[pos].transform.GetChild(i).GetComponent<UIWidget>().alpha = 1f;
                    }
                }
                SetItemActive(moreEmbattleS[pos].transform);
                break;

            default:
                break;
        }

	}

	/// <summary>
	/// 设置其Exchange显示
	/// </summary>
	/// <param name="tf">Transform</param>
	void SetItemActive(Transform tf)
	{
		// Activates every direct child named exactly Exchange. Deeper descendants are not visited.
		for (int i = 0; i < tf.childCount; i++)
		{
			if (tf.GetChild(i).name == "Exchange")
			{
				tf.GetChild(i).gameObject.SetActive(true);
			}
		}
	} 

	/// <summary>
	/// 设置己方阵容，一组
	/// </summary>
	void SetOneHeroIcon()
	{ 
		// Hides every existing Btn icon in all single slots first, so a formation that turns out
		// empty shows no leftover hero from an earlier draw.
		for (int i = 0;i < oneEmbattleS.Length;i ++)
		{
			GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(oneEmbattleS[i].gameObject, "IconPar").gameObject;
			for (int n = 0; n < icon.transform.childCount; n++)
			{
				if (icon.transform.GetChild(n).name.Contains("Btn"))
				{
					icon.transform.GetChild(n).gameObject.SetActive(false);
				}
			}
		}
		// Switches to the single layout and hides the row layout root.
		onePar.SetActive(true);
		morePar.SetActive(false);
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		// m follows dictionary enumeration order and selects the slot whose labels and move
		// components are set in each pass. Icons instead go to the slot at key minus 31; for
		// example, key 33 draws into oneEmbattleS[2].
		int m = 0;
		bool isAdd = false;

		foreach (KeyValuePair<uint,ulong[]> item in attackEmbattle )
		{
            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(oneEmbattleS[m].gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(oneEmbattleS[m].gameObject, "Sprite/Speed");

            // isAdd records whether this formation has any non-zero hero, which decides below
            // whether its labels stay visible.
            isAdd = false;
			for (int j = 0;j < item.Value.Length ;j ++)
			{

                if (item.Value[j] != 0)
				{ 
                    isAdd = true;
					// The key must lie in 31..35 for this index to stay inside oneEmbattleS: 31
					// maps to slot 0 and 35 to slot 4.
					oneEmbattleS[item.Key - 31].GetComponent<TopArenaMoveItem>().dwFormId = item.Key;
					oneEmbattleS[item.Key - 31].GetComponent<TopArenaBattleItemMove>().dwFormId = item.Key;
					oneEmbattleS[item.Key - 31].GetComponent<TopArenaBattleItemMove>().tamwc = this;
					oneEmbattleS[item.Key - 31].GetComponent<TopArenaBattleItemMove>().pos = oneEmbattleS[item.Key - 31].GetComponent<TopArenaMoveItem>().pos;


					GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(oneEmbattleS[item.Key - 31].gameObject, "IconPar").gameObject;
					GameObject go = null;
					// Keeps the last direct child of IconPar whose name contains Btn. That object
					// is handed to GetIconByKey; if no such child exists, null is passed.
					for (int n = 0; n < icon.transform.childCount; n++)
					{
						if (icon.transform.GetChild(n).name.Contains("Btn"))
						{
							go = icon.transform.GetChild(n).gameObject;
						}
					}
                    // Each non-zero id in the formation runs this block against the same slot. The
                    // icon and the fight and speed labels therefore end up reflecting the last
                    // non-zero id in the array.
                    go = Game.GetResourceManager().GetIconByKey(go, (int)item.Value[j],IconType.HeroIcon);
                    go.GetComponent<BoxCollider>().enabled = false;
                    go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(item.Value[j]).Star,false);
                    go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(item.Value[j]).Level);
                    go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(item.Value[j]).EvolutionID);
                    go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(item.Value[j]).HeroTalentData.AwakeLevel);
                    go.GetComponent<UIIconManager>().SetArmsIcon((int)item.Value[j], heroproxy.GetRecruitHero(item.Value[j]).GetHeroArms.GetLevel);
                    // Own icons take the hero's SkinID and CampProxy.mLastSelfRank; enemy icons
                    // use the tid and the target's campTitle instead.
                    go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(item.Value[j]).SkinID,CampProxy.mLastSelfRank);
					// Renaming to Btn lets the hiding loop at the top of this method, and the Btn
					// search above, find this icon on the next redraw.
					go.name = "Btn";
					go.transform.parent = icon.transform;
					// The single layout shows icons at 0.6 scale, 12 units below the parent. The
					// row layout uses 0.5 scale at the origin.
					go.transform.localScale = Vector3.one * .6f;
					go.transform.localPosition = new Vector3(0,-12,0);
					go.gameObject.SetActive(true);
 
                    // Shows this hero's own MaxFight and Speed property, not a formation total as
                    // SetHeroIcon does.
                    fight.text = string.Format("[b]{0}", heroproxy.GetRecruitHero(item.Value[j]).MaxFight);
                    speed.text = string.Format("[b]{0}", heroproxy.GetRecruitHero(item.Value[j]). AllProperty[CommonDefine.HeroProperty.Speed]);
                    fight.gameObject.SetActive(true);
                    speed.gameObject.SetActive(true);
				}
				
			}
 
            // A formation of six zeros leaves isAdd false and hides both labels.
            if (!isAdd)
            {
                fight.gameObject.SetActive(false);
                speed.gameObject.SetActive(false);
            }
			// Slot m's two move components receive the formation id and a reference back to this
			// window. The TopArenaBattleItemMove pos is copied from the TopArenaMoveItem pos on
			// the same object.
			oneEmbattleS[m].GetComponent<TopArenaMoveItem>().dwFormId = item.Key;
			oneEmbattleS[m].GetComponent<TopArenaBattleItemMove>().dwFormId = item.Key;
			oneEmbattleS[m].GetComponent<TopArenaBattleItemMove>().tamwc = this;
			oneEmbattleS[m].GetComponent<TopArenaBattleItemMove>().pos = oneEmbattleS[m].GetComponent<TopArenaMoveItem>().pos;
			m ++;
		}

		// The enemy side is redrawn on every call, including each redraw after a swap.
		ShowOneEnemyHeroIcon(topArenaProxy.TargetInfoDic[(uint)enemyID]); 
	}

	/// <summary>
	/// 读取己方阵容，多组布阵
	/// </summary>
    void SetEnemyHero()
    {  
        // Rebuilds the dictionary from scratch, so only what PlayerPrefs holds survives.
        // SaveEmbttle writes there after every swap, which keeps the two in step.
        attackEmbattle = new Dictionary<uint, ulong[]>();
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string keys = string.Empty;
        string tidString = string.Empty;
        switch ((TopArenaProxy.FightType)selfInfo.byFightType)
        {
            case TopArenaProxy.FightType.one:
                // The key is the user id followed directly by the formation id; for example, user
                // id 1234 and formation 31 give the key 123431. A missing key reads as an empty
                // string, which CEmbattlePos turns into six zeros.
                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 31.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容一
                attackEmbattle.Add(31, CEmbattlePos(tidString));

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 32.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容二
                attackEmbattle.Add(32, CEmbattlePos(tidString));

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 33.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容三
                attackEmbattle.Add(33, CEmbattlePos(tidString));

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 34.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容四
                attackEmbattle.Add(34, CEmbattlePos(tidString));

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 35.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容五
                attackEmbattle.Add(35, CEmbattlePos(tidString));
                break;
            // Type three loads formations 36..38. SetHeroIcon subtracts 36 from these ids to
            // choose rows 1..3.
            case TopArenaProxy.FightType.three:
                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 36.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容一
                attackEmbattle.Add(36, CEmbattlePos(tidString));

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 37.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容二
                attackEmbattle.Add(37, CEmbattlePos(tidString));

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 38.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容三
                attackEmbattle.Add(38, CEmbattlePos(tidString));
                break;
            // Type six loads 39..41. SetHeroIcon sends them to the same three rows as 36..38: 39
            // to row 1, 40 to row 2 and 41 to row 3.
            case TopArenaProxy.FightType.six:
                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 39.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容一
                ulong[] ss1 = CEmbattlePos(tidString);
                attackEmbattle.Add(39, ss1);

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 40.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容二
                ulong[] ss2 = CEmbattlePos(tidString);
                attackEmbattle.Add(40, ss2);

                keys = string.Format("{0}{1}", playerproxy.playerBaseInfo.userID, 41.ToString());
                tidString = PlayerPrefs.GetString(keys);//阵容三
                ulong[] ss3 = CEmbattlePos(tidString);
                attackEmbattle.Add(41, ss3);
                break;
            // An unknown fight type leaves the dictionary empty, so nothing is drawn, saved or
            // sent for the own side.
            default:
                break;
        }

        // Runs after all PlayerPrefs reads so the fallback sees the complete local state.
        AttackISNULL();
    }
	/// <summary>
	/// 设置若从排位赛界面，获取过来，并赋值给此界面
	/// </summary>
    void AttackISNULL()
    {
        // isNull becomes true as soon as any formation has a hero. The server fallback below runs
        // only when every local formation is all zeros.
        bool isNull = false;
        foreach (KeyValuePair<uint, ulong[]> item in attackEmbattle)
        {
            if (!IsSixEmbattleNull(item.Value))
            {
                isNull = true;
            }
        }
        
        if (!isNull)
        {
            // Each empty formation copies the six ids of the server team that has the same
            // dwFormId, provided that team is not empty itself. For example, if 36..38 are all
            // zero locally and the server sends team 37 as 5,0,0,0,0,0, entry 37 takes those ids
            // while 36 and 38 stay zero.
            foreach (KeyValuePair<uint, ulong[]> item in attackEmbattle)
            {
               if (IsSixEmbattleNull(item.Value))
               {
                    // Reads the proxy's current TopArenaSelfInfo, not the selfInfo field. The
                    // values are written into the existing arrays, so no dictionary entry is
                    // replaced while the loop enumerates it.
                    for (int i = 0; i < topArenaProxy.TopArenaSelfInfo.vecTeams.Count; i++)
                    {
                        ulong[] fightNull = new ulong[6]{topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1,
                        topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2,
                        topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3,
                        topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4,
                        topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5,
                        topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6};

                        if (!IsSixEmbattleNull(fightNull))
                        {
                            if (topArenaProxy.TopArenaSelfInfo.vecTeams[i].dwFormId == item.Key)
                            {
                                item.Value[0] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1;
                                item.Value[1] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2;
                                item.Value[2] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3;
                                item.Value[3] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4;
                                item.Value[4] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5;
                                item.Value[5] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6;
                            }
                        }
                    }

               }
            }
        }
    }
	/// <summary>
	/// 布阵是否为空
	/// </summary>
	/// <returns><c>true</c>为空, <c>false</c>不为空.</returns>
	/// <param name="camp">Camp实体.</param>
    bool IsSixEmbattleNull(ulong[] camp)//布阵是否为空
    {
        // Returns true when every id is 0, and also for a zero-length array. The loop stops at the
        // first non-zero id.
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        bool pp = true;

        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                pp = false;
                break;
            }
        }
        return pp;
    }

	/// <summary>
	/// 将字符串转为ulong[]逆过程
	/// </summary>
    ulong[] CEmbattlePos(string str)
    {
        // Reverses SaveEmbttle's comma format into six ids; an empty string yields six zeros. An
        // entry is kept only if heroproxy.HeroDataDic contains it. With hero 101 owned and 205
        // not, "101,205,0,0,0,0" gives 101,0,0,0,0,0. ulong.Parse throws FormatException on a
        // non-numeric entry, and the string may hold at most six entries, one per position.
        ulong[] tid = new ulong[6]{0,0,0,0,0,0};
        if (str != string.Empty)
        {
            string[] temp = str.Split(',');
            for (int i = 0; i < temp.Length; i++)
            {
                if (heroproxy.HeroDataDic.ContainsKey(ulong.Parse(temp[i])))
                {
                    tid[i] = ulong.Parse(temp[i]);
                }
            }
        }
        return tid;
    }

	/// <summary>
	/// 判断是否主角
	/// </summary>
	/// <returns><c>true</c>包含主角, <c>false</c>不包含.</returns>
	/// <param name="uids">Uids.</param>
    bool JudgeNoMainHero(ulong[] uids)
    {
        // Returns true when any id equals the player's mainRoleID. It returns false for no match
        // or an empty array, and the loop checks every id without stopping early.
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        bool pp = false;

        for (int i = 0; i < uids.Length; i++)
        {
            if (uids[i] == playerproxy.mainRoleID)
            {
                pp = true;
            }
        }

        return pp;
    }

	/// <summary>
	/// 取消拖拽
	/// </summary>
	void MSGCut()
	{
        // Defines the idle state for both layouts: colliders enabled, clicks bound to
        // MSGEmabttleItem, Exchange shown and Move hidden. It runs after load, after a completed
        // swap and at the end of MSGCancel, so any change to the idle look belongs here.
        isMove = true;
		for (int i = 0; i < moreEmbattleS.Length; i++)
		{
			moreEmbattleS[i].GetComponent<BoxCollider>().enabled = true;
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i], "BG");
			UIEventListener.Get(moreEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
			
            UISprite exchange = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Exchange");
			UISprite mov = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Move");
			exchange.gameObject.SetActive(true);
			mov.gameObject.SetActive(false);
		}
		

		for (int i = 0; i < oneEmbattleS.Length; i++)
		{
			oneEmbattleS[i].GetComponent<BoxCollider>().enabled = true;
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i], "BG");
			UIEventListener.Get(oneEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
			
            UISprite exchange = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Exchange");
            UISprite mov = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Move");
			exchange.gameObject.SetActive(true);
			mov.gameObject.SetActive(false);

		}


	}

	/// <summary>
	/// 设置三组布阵中icon的
	/// </summary>
    void SetMoreHeroIcon()
    {
		// Switches to the row layout and hides the single layout root.
		onePar.SetActive(false);
		morePar.SetActive(true);


		// Removes the previous icon under each own slot before redrawing. The lookup finds only a
		// child named IconPrefab(Clone). Row 1 uses DestroyImmediate; rows 2 and 3 use Destroy,
		// which Unity defers until the end of the frame.
		for (int i = 0; i < moreEmbattleS1.Length; i++)
		{
			Transform tf = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS1[i], "IconPrefab(Clone)");

			if (tf != null)
			{
				Object.DestroyImmediate(tf.gameObject);
			}
		}

		for (int i = 0; i < moreEmbattleS2.Length; i++)
		{
			Transform tf = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS2[i], "IconPrefab(Clone)");

			if (tf != null)
			{
				Object.Destroy(tf.gameObject);
			}
		}

		for (int i = 0; i < moreEmbattleS3.Length; i++)
		{ 
			Transform tf = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS3[i], "IconPrefab(Clone)");
			
			if (tf != null)
			{
				Object.Destroy(tf.gameObject);
			}
		}


        // index follows enumeration order, while SetHeroIcon picks the row from the key. For a
        // row's labels and move components to match its drawn icons, entries must enumerate in
        // ascending key order. Swaps change only the values under existing keys, never the keys
        // themselves.
        int index = 0;
        foreach (KeyValuePair<uint, ulong[]> item in attackEmbattle)
        {
            SetHeroIcon(item.Key, item.Value);
			moreEmbattleS[index].GetComponent<TopArenaMoveItem>().dwFormId = item.Key;
			moreEmbattleS[index].GetComponent<TopArenaBattleItemMove>().dwFormId = item.Key;
			moreEmbattleS[index].GetComponent<TopArenaBattleItemMove>().tamwc = this;
			moreEmbattleS[index].GetComponent<TopArenaBattleItemMove>().pos = moreEmbattleS[index].GetComponent<TopArenaMoveItem>().pos;
			index ++;
        }


        // The enemy rows are drawn after the own rows on every call, including redraws after a
        // swap.
        ShowMoreEnemyHeroIcon(topArenaProxy.TargetInfoDic[(uint)enemyID]); 
    }

	/// <summary>
	/// 设置己方三组布阵中的英雄头像
	/// </summary>
	/// <param name="dwFormId">布阵ID.</param>
	/// <param name="forms">Forms.</param>
    void SetHeroIcon(uint dwFormId, ulong[] forms)//直接设置的三组布阵
    {
		// power and speed sum over the non-zero ids of one formation. For example, two heroes with
		// MaxFight 1200 and 800 and speed 90 and 110 produce labels of 2000 and 200. Exactly one
		// branch below runs for ids 36..41; any other id draws nothing.
		int power = 0;
		int speed = 0;
        // Offset 0 is formation 36, which fills the row 1 icon parents and the labels on
        // moreEmbattleS[0].
        if ((int)dwFormId - 36 == 0)
        { 
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    // No existing object is passed to GetIconByKey here, unlike the enemy and
                    // single layouts, which pass the slot's Btn child. The icon goes to the parent
                    // at the hero's position i, so forms must not have more entries than the row
                    // has parents.
                    GameObject go = Game.GetResourceManager().GetIconByKey(null,(int)forms[i],IconType.HeroIcon);
                    go.transform.parent = moreEmbattleS1[i].transform;
                    go.transform.localScale = Vector3.one * .5f;
                    go.transform.localPosition = Vector3.zero;
                    // Disabling the icon's collider leaves the row root's collider as the click
                    // target for swapping.
                    go.GetComponent<BoxCollider>().enabled = false;
                    go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(forms[i]).Star,false);
                    go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(forms[i]).Level);
                    go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(forms[i]).EvolutionID);
                    go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(forms[i]).HeroTalentData.AwakeLevel);
                    go.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroproxy.GetRecruitHero(forms[i]).GetHeroArms.GetLevel);
                    go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(forms[i]).SkinID, CampProxy.mLastSelfRank);
					power += heroproxy.GetRecruitHero(forms[i]).MaxFight;
					speed += heroproxy.GetRecruitHero(forms[i]).AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            UILabel fightlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Fight");
            UILabel speedlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Speed");

			speedlabel.text = string.Format("[b]{0}", speed);
			fightlabel.text = string.Format("[b]{0}", power);

			// Both labels share the Sprite parent, so the later call decides that parent's
			// visibility. A formation with speed but zero power is hidden by the power call.
			ShowLabelActive(speedlabel, speed);
			ShowLabelActive(fightlabel, power);
        }

        // Offset 1 is formation 37, which uses row 2 and the labels on moreEmbattleS[1].
        if ((int)dwFormId - 36 == 1)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject go = Game.GetResourceManager().GetIconByKey(null, (int)forms[i], IconType.HeroIcon);
                    go.transform.parent = moreEmbattleS2[i].transform;
                    go.transform.localScale = Vector3.one * .5f;
                    go.transform.localPosition = Vector3.zero;
                    go.GetComponent<BoxCollider>().enabled = false;
                    go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(forms[i]).Star,false);
                    go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(forms[i]).Level);
                    go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(forms[i]).EvolutionID);
                    go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(forms[i]).HeroTalentData.AwakeLevel);
                    go.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroproxy.GetRecruitHero(forms[i]).GetHeroArms.GetLevel);
                    go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(forms[i]).SkinID, CampProxy.mLastSelfRank);
					power += heroproxy.GetRecruitHero(forms[i]).MaxFight;
					speed += heroproxy.GetRecruitHero(forms[i]).AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }
			
            UILabel fightlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Fight");
            UILabel speedlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Speed");

			speedlabel.text = string.Format("[b]{0}", speed);
			fightlabel.text = string.Format("[b]{0}", power);

			ShowLabelActive(speedlabel, speed);
			ShowLabelActive(fightlabel, power);
        }

        // Offset 2 is formation 38, which uses row 3 and the labels on moreEmbattleS[2].
        if ((int)dwFormId - 36 == 2)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject go = Game.GetResourceManager().GetIconByKey(null, (int)forms[i], IconType.HeroIcon);
                    go.transform.parent = moreEmbattleS3[i].transform;
                    go.transform.localScale = Vector3.one * .5f;
                    go.transform.localPosition = Vector3.zero;
                    go.GetComponent<BoxCollider>().enabled = false;
                    go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(forms[i]).Star,false);
                    go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(forms[i]).Level);
                    go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(forms[i]).EvolutionID);
                    go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(forms[i]).HeroTalentData.AwakeLevel);
                    go.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroproxy.GetRecruitHero(forms[i]).GetHeroArms.GetLevel);
                    go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(forms[i]).SkinID, CampProxy.mLastSelfRank);
					power += heroproxy.GetRecruitHero(forms[i]).MaxFight;
					speed += heroproxy.GetRecruitHero(forms[i]).AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            UILabel fightlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Fight");
            UILabel speedlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Speed");

			speedlabel.text = string.Format("[b]{0}", speed);
			fightlabel.text = string.Format("[b]{0}", power);

			ShowLabelActive(speedlabel, speed);
			ShowLabelActive(fightlabel, power); 
		}

		// Offsets 3..5 are formations 39..41 from fight type six. They reuse rows 1..3 and the
		// same label roots as 36..38.
		if ((int)dwFormId - 36 == 3)
		{
			for (int i = 0; i < forms.Length; i++)
			{
				if (forms[i] != 0)
				{
                    GameObject go = Game.GetResourceManager().GetIconByKey(null, (int)forms[i], IconType.HeroIcon);
					go.transform.parent = moreEmbattleS1[i].transform;
					go.transform.localScale = Vector3.one * .5f;
					go.transform.localPosition = Vector3.zero;
					go.GetComponent<BoxCollider>().enabled = false;
					go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(forms[i]).Star,false);
					go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(forms[i]).Level);
					go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(forms[i]).EvolutionID);
					go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(forms[i]).HeroTalentData.AwakeLevel);
					go.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroproxy.GetRecruitHero(forms[i]).GetHeroArms.GetLevel);
					go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(forms[i]).SkinID, CampProxy.mLastSelfRank);
					power += heroproxy.GetRecruitHero(forms[i]).MaxFight;
					speed += heroproxy.GetRecruitHero(forms[i]).AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}

			UILabel fightlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Fight");
			UILabel speedlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Speed");

			speedlabel.text = string.Format("[b]{0}", speed);
			fightlabel.text = string.Format("[b]{0}", power);

			ShowLabelActive(speedlabel, speed);
			ShowLabelActive(fightlabel, power);
		}
		// Formation 40 uses row 2, the same as 37.
		if ((int)dwFormId - 36 == 4)
		{
			for (int i = 0; i < forms.Length; i++)
			{
				if (forms[i] != 0)
				{
					GameObject go = Game.GetResourceManager().GetIconByKey(null, (int)forms[i], IconType.HeroIcon);
					go.transform.parent = moreEmbattleS2[i].transform;
					go.transform.localScale = Vector3.one * .5f;
					go.transform.localPosition = Vector3.zero;
					go.GetComponent<BoxCollider>().enabled = false;
					go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(forms[i]).Star,false);
					go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(forms[i]).Level);
					go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(forms[i]).EvolutionID);
					go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(forms[i]).HeroTalentData.AwakeLevel);
					go.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroproxy.GetRecruitHero(forms[i]).GetHeroArms.GetLevel);
					go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(forms[i]).SkinID, CampProxy.mLastSelfRank);
					power += heroproxy.GetRecruitHero(forms[i]).MaxFight;
					speed += heroproxy.GetRecruitHero(forms[i]).AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}
			
			UILabel fightlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Fight");
			UILabel speedlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Speed");

			speedlabel.text = string.Format("[b]{0}", speed);
			fightlabel.text = string.Format("[b]{0}", power);

			ShowLabelActive(speedlabel, speed);
			ShowLabelActive(fightlabel, power);
		}
		// Formation 41 uses row 3, the same as 38.
		if ((int)dwFormId - 36 == 5)
		{
			for (int i = 0; i < forms.Length; i++)
			{
				if (forms[i] != 0)
				{
					GameObject go = Game.GetResourceManager().GetIconByKey(null, (int)forms[i], IconType.HeroIcon);
					go.transform.parent = moreEmbattleS3[i].transform;
					go.transform.localScale = Vector3.one * .5f;
					go.transform.localPosition = Vector3.zero;
					go.GetComponent<BoxCollider>().enabled = false;
					go.GetComponent<UIIconManager>().SetStar(heroproxy.GetRecruitHero(forms[i]).Star,false);
					go.GetComponent<UIIconManager>().SetNewHeroLv((int)heroproxy.GetRecruitHero(forms[i]).Level);
					go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroproxy.GetRecruitHero(forms[i]).EvolutionID);
					go.GetComponent<UIIconManager>().SetHeroAwake(heroproxy.GetRecruitHero(forms[i]).HeroTalentData.AwakeLevel);
					go.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroproxy.GetRecruitHero(forms[i]).GetHeroArms.GetLevel);
					go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroproxy.GetRecruitHero(forms[i]).SkinID, CampProxy.mLastSelfRank);
					power += heroproxy.GetRecruitHero(forms[i]).MaxFight;
					speed += heroproxy.GetRecruitHero(forms[i]).AllProperty[CommonDefine.HeroProperty.Speed];
				}
			}

			UILabel fightlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Fight");
			UILabel speedlabel = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Speed");

			speedlabel.text = string.Format("[b]{0}", speed);
			fightlabel.text = string.Format("[b]{0}", power);

			ShowLabelActive(speedlabel, speed);
			ShowLabelActive(fightlabel, power);
		}
    }

	/// <summary>
	/// 隐藏战力和速度的方法
	/// </summary>
	/// <param name="label">Label.</param>
	/// <param name="sum">Sum.</param>
	void ShowLabelActive(UILabel label, int sum)
	{
		// Toggles the label's parent rather than the label itself; a sum of zero or below hides
		// it. For example, with speed 200 and power 0, the speed call shows the parent and the
		// power call then hides it.
		if (sum > 0)
		{
			label.parent.gameObject.SetActive(true);
		}
		else
		{
			label.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 设置拖拽后的结果
	/// </summary>
	/// <param name="cFormId">C form identifier.</param>进入拖拽的位置
	/// <param name="tFormId">T form identifier.</param>释放拖拽后的位置
	public void SetItemEnterCamp(uint cFormId, uint tFormId)//拖拽后的布阵，方式cFormId 会传来
	{
		// Public entry that takes the source and target formation ids and forwards them to
		// RefreshMoveItem.
		RefreshMoveItem(cFormId, tFormId);
	}

	/// <summary>
	/// 刷新布阵状态，交换了阵容
	/// </summary>
	/// <param name="cFormId">C form identifier.</param>
	/// <param name="tFormId">T form identifier.</param>
	void RefreshMoveItem(uint cFormId, uint tFormId)
	{
		// Swaps the arrays stored under the two ids. For example, picking 31 and then 33 moves
		// 33's heroes to 31 and 31's heroes to 33. Both ids must already be keys, or the indexer
		// throws KeyNotFoundException. The same id twice leaves the dictionary as it was but still
		// redraws and saves.
		ulong[] CForm = attackEmbattle[cFormId];
		
		ulong[] TForm = attackEmbattle[tFormId];

		attackEmbattle[cFormId] = TForm;

		attackEmbattle[tFormId] = CForm;

        // The redraw uses the same fight-type choice as the initial load.
        switch (selfInfo.byFightType)
        {
            case (int)TopArenaProxy.FightType.one:
			SetOneHeroIcon();
			break;
            case (int)TopArenaProxy.FightType.six:
            case (int)TopArenaProxy.FightType.three:
			 SetMoreHeroIcon();
			break;
            default:
			break;
        }

		// Saving after the redraw persists the new order, so the next SetEnemyHero reads it back.
		SaveEmbttle();
	}
	
	/// <summary>
	/// 存储排序好的布阵
	/// </summary>
	void SaveEmbttle()
	{
		// Writes every formation, not just the two that were swapped. It uses the key and comma
		// format that SetEnemyHero and CEmbattlePos read, and each array must hold at least six
		// ids.
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		foreach (KeyValuePair<uint, ulong[]> item in attackEmbattle)
		{
			string str = string.Format("{0},{1},{2},{3},{4},{5}", item.Value[0], item.Value[1], item.Value[2], item.Value[3], item.Value[4], item.Value[5]);
			string keys = string.Format("{0}{1}", playerProxy.playerBaseInfo.userID, (int)item.Key);
			PlayerPrefs.SetString(keys, str);
		}
	}

	/// <summary>
	/// 设置英雄头像
	/// </summary>
	void ShowMoreEnemyHeroIcon(TopArenaProxy.TopArenaTargetData data)//设置敌方阵容
	{ 
		// Clears enemy icons by the same IconPrefab(Clone) name used for the own rows. Row 1 is
		// destroyed immediately; rows 2 and 3 are deferred to the end of the frame.
		for (int i = 0; i < moreEmbattleEnemyS1.Length; i++)
		{
			Transform tf = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS1[i], "IconPrefab(Clone)");
			
			if (tf != null)
			{
				Object.DestroyImmediate(tf.gameObject);
			}
		}
		
		for (int i = 0; i < moreEmbattleEnemyS2.Length; i++)
		{
			Transform tf = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS2[i], "IconPrefab(Clone)");
			
			if (tf != null)
			{
				Object.Destroy(tf.gameObject);
			}
		}
		
		for (int i = 0; i < moreEmbattleEnemyS3.Length; i++)
		{ 
			Transform tf = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS3[i], "IconPrefab(Clone)");
			
			if (tf != null)
			{
				Object.Destroy(tf.gameObject);
			}
		}

		// Each team places itself by its own dwFormId, so the order of targetEmbattleList does not
		// decide which row it uses.
		for (int i = 0; i < data.targetEmbattleList.Count; i++)
		{
			SetMoreEnemyHeroIcon(data.targetEmbattleList[i]);
		}

	}

	/// <summary>
	/// 设置敌方电脑布阵
	/// </summary>
	/// <param name="team">Team.通过数组元素的大小确认位置</param>
	void SetMoreEnemyHeroIcon(RoleFormInfoWithPowerStar team)
	{
		// A null team is skipped without touching any row.
		if (team == null)
		{
			return;
		}
		// team.form must hold at least six ids, one per enemy position.
		List<ulong> tidList = new List<ulong> { team.form[0], team.form[1], team.form[2], team.form[3], team.form[4], team.form[5] };
		Dictionary<ulong, HeroShowInfo> showInfoDic = new Dictionary<ulong, HeroShowInfo>();
		for (int i = 0; i < team.heros.Count; i++)
		{
			// Maps each hero's tid to its display data. Dictionary.Add throws ArgumentException if
			// two heroes share a tid.
			showInfoDic.Add(team.heros[i].tid, team.heros[i]);
		}

		// Offset 0 is formation 36, drawn into enemy row 1. Its labels are found under the parent
		// of the row's first slot.
		if ((int)team.dwFormId - 36 == 0)
		{ 

            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform. parent.gameObject, "Sprite/Speed");
			// Labels start with the server's formation power and speed. Any hidden position below
			// overwrites them with question marks.
			fight.text = string.Format("[b]{0}",team.dwFormPower );
			speed.text = string.Format("[b]{0}",team.dwFormSpeed );
			for (int i = 0; i < tidList.Count; i++)
			{
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS1[i].gameObject, "Question").gameObject;
				// Heroes are shown only when CUpgradeFight equals NoPromotion and
				// TopArenaTroopsHide returns false. That call takes the player's zone, the
				// opponent's rank and the formation number; for 36, subtracting 35 gives 1.
				// Otherwise the slot shows its Question child.
				if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
				{
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 35))
                    {
                        if (tidList[i] != 0)
                        {
                            GameObject go = null;
                            for (int n = 0; n < moreEmbattleEnemyS1[i].transform.childCount; n++)
                            {
                                // Keeps the last child whose name contains Btn, so the icon from
                                // the previous draw is handed back to GetIconByKey.
                                if (moreEmbattleEnemyS1[i].transform.GetChild(n).name.Contains("Btn"))
                                {
                                    go = moreEmbattleEnemyS1[i].transform.GetChild(n).gameObject;
                                }
                            }
                            go = Game.GetResourceManager().GetIconByKey(go, (int)tidList[i], IconType.HeroIcon);
                            go.transform.parent = moreEmbattleEnemyS1[i].transform;
                            go.transform.localScale = Vector3.one * .5f;
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<BoxCollider>().enabled = false;
                            go.name = "Btn";
                            // A tid with no entry in team.heros still gets an icon, but without
                            // star, level, frame, awake, arms or player-icon data.
                            if (showInfoDic.ContainsKey(tidList[i]))
                            {
                                go.GetComponent<UIIconManager>().SetStar((int)showInfoDic[tidList[i]].star,false);
                                go.GetComponent<UIIconManager>().SetNewHeroLv((int)showInfoDic[tidList[i]].level);
                                go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)showInfoDic[tidList[i]].evolveid);
                                go.GetComponent<UIIconManager>().SetHeroAwake((int)showInfoDic[tidList[i]].awakeLv);
                                go.GetComponent<UIIconManager>().SetArmsIcon((int)tidList[i], (int)showInfoDic[tidList[i]].armsLv);
                                go.GetComponent<UIIconManager>().SetPlayerIcon((int)tidList[i],topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                // Only enemy icons set this local rotation on the inner icon; the
                                // own icons in this class do not.
                                go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            }
                        }
                        // Question is hidden even for empty positions, which stay blank.
                        icon.SetActive(false);
                    }
                    else
                    {
                        icon.SetActive(true);
                        fight.text = string.Format("[b]{0}","???????");
                        speed.text = string.Format("[b]{0}","???????");
                    }
                }
                else
                {
                    icon.SetActive(true);
                    fight.text = string.Format("[b]{0}","???????");
                    speed.text = string.Format("[b]{0}","???????");
                }
			}
		}
		
		// Offset 1 is formation 37, drawn into enemy row 2 with formation number 2.
		if ((int)team.dwFormId - 36 == 1)
		{
            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform. parent.gameObject, "Sprite/Speed");
			fight.text = string.Format("[b]{0}",team.dwFormPower );
			speed.text = string.Format("[b]{0}",team.dwFormSpeed );
			for (int i = 0; i < tidList.Count; i++)
			{
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS2[i].gameObject, "Question").gameObject;
				if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
				{
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 35))
                    { 
                        if (tidList[i] != 0)
                        {
                            GameObject go = null;
                            for (int n = 0; n < moreEmbattleEnemyS2[i].transform.childCount; n++)
                            {
                                if (moreEmbattleEnemyS2[i].transform.GetChild(n).name.Contains("Btn"))
                                {
                                    go = moreEmbattleEnemyS2[i].transform.GetChild(n).gameObject;
                                }
                            }
                            go = Game.GetResourceManager().GetIconByKey(go, (int)tidList[i],IconType.HeroIcon);
                            go.name = "Btn";
                            go.transform.parent = moreEmbattleEnemyS2[i].transform;
                            go.transform.localScale = Vector3.one * .5f;
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<BoxCollider>().enabled = false;
                            if (showInfoDic.ContainsKey(tidList[i]))
                            {
                                go.GetComponent<UIIconManager>().SetStar((int)showInfoDic[tidList[i]].star,false);
                                go.GetComponent<UIIconManager>().SetNewHeroLv((int)showInfoDic[tidList[i]].level);
                                go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)showInfoDic[tidList[i]].evolveid);
                                go.GetComponent<UIIconManager>().SetHeroAwake((int)showInfoDic[tidList[i]].awakeLv);
                                go.GetComponent<UIIconManager>().SetArmsIcon((int)tidList[i], (int)showInfoDic[tidList[i]].armsLv);
                                go.GetComponent<UIIconManager>().SetPlayerIcon((int)tidList[i],topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            }
                        }
						icon.SetActive(false);
                    }
					else
					{
						icon.SetActive(true);
						fight.text = string.Format("[b]{0}","???????");
						speed.text = string.Format("[b]{0}","???????");
					}
                }
                else
                {
					icon.SetActive(true);
					fight.text = string.Format("[b]{0}","???????");
					speed.text = string.Format("[b]{0}","???????");
                }
			}
		}
		
		// Offset 2 is formation 38, drawn into enemy row 3 with formation number 3.
		if ((int)team.dwFormId - 36 == 2)
		{
            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Speed");
			fight.text = string.Format("[b]{0}",team.dwFormPower );
			speed.text = string.Format("[b]{0}",team.dwFormSpeed );
			for (int i = 0; i < tidList.Count; i++)
			{
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS3[i].gameObject, "Question").gameObject;
				if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
				{
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 35))
                    {
                        if (tidList[i] != 0)
                        {
                            GameObject go = null; 
                            for (int n = 0; n < moreEmbattleEnemyS3[i].transform.childCount; n++)
                            {
                                // This row matches the child name exactly, whereas the other enemy
                                // rows accept any name containing Btn.
                                if (moreEmbattleEnemyS3[i].transform.GetChild(n).name.Equals("Btn"))
                                {
                                    go = moreEmbattleEnemyS3[i].transform.GetChild(n).gameObject;
                                }
                            }
                            go = Game.GetResourceManager().GetIconByKey(go, (int)tidList[i], IconType.HeroIcon);
                            go.transform.parent = moreEmbattleEnemyS3[i].transform;
                            go.transform.localScale = Vector3.one * .5f;
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<BoxCollider>().enabled = false;
                            go.name = "Btn";
                            if (showInfoDic.ContainsKey(tidList[i]))
                            {
                                go.GetComponent<UIIconManager>().SetStar((int)showInfoDic[tidList[i]].star,false);
                                go.GetComponent<UIIconManager>().SetNewHeroLv((int)showInfoDic[tidList[i]].level);
                                go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)showInfoDic[tidList[i]].evolveid);
                                go.GetComponent<UIIconManager>().SetHeroAwake((int)showInfoDic[tidList[i]].awakeLv);
                                go.GetComponent<UIIconManager>().SetArmsIcon((int)tidList[i], (int)showInfoDic[tidList[i]].armsLv);
                                go.GetComponent<UIIconManager>().SetPlayerIcon((int)tidList[i],topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            }
                            
                        }
						icon.SetActive(false);
                    }
					else
					{
						icon.SetActive(true);
						fight.text = string.Format("[b]{0}","???????");
						speed.text = string.Format("[b]{0}","???????");
					}
                }
                else
                {
					icon.SetActive(true);
					speed.text = string.Format("[b]{0}","???????");
					fight.text = string.Format("[b]{0}","???????");
                }
			}
		}

		// Formations 39..41 reuse enemy rows 1..3. Subtracting 38 gives them the same formation
		// numbers 1..3 that 36..38 get by subtracting 35.
		if ((int)team.dwFormId - 36 == 3)
		{
            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Speed");
			speed.text = string.Format("[b]{0}",team.dwFormSpeed );
			fight.text = string.Format("[b]{0}",team.dwFormPower );
			for (int i = 0; i < tidList.Count; i++)
			{
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS1[i].gameObject, "Question").gameObject;
				if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
				{
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 38))
                    {
                        if (tidList[i] != 0)
                        {
                            GameObject go = null;
                            for (int n = 0; n < moreEmbattleEnemyS1[i].transform.childCount; n++)
                            {
                                if (moreEmbattleEnemyS1[i].transform.GetChild(n).name.Contains("Btn"))
                                {
                                    go = moreEmbattleEnemyS1[i].transform.GetChild(n).gameObject;
                                }
                            }
                            go = Game.GetResourceManager().GetIconByKey(go, (int)tidList[i], IconType.HeroIcon);
                            go.transform.parent = moreEmbattleEnemyS1[i].transform;
                            go.transform.localScale = Vector3.one * .5f;
                            go.transform.localPosition = Vector3.zero;
                            go.name = "Btn";
                            go.GetComponent<BoxCollider>().enabled = false;
                            if (showInfoDic.ContainsKey(tidList[i]))
                            {
                                go.GetComponent<UIIconManager>().SetStar((int)showInfoDic[tidList[i]].star,false);
                                go.GetComponent<UIIconManager>().SetNewHeroLv((int)showInfoDic[tidList[i]].level);
                                go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)showInfoDic[tidList[i]].evolveid);
                                go.GetComponent<UIIconManager>().SetHeroAwake((int)showInfoDic[tidList[i]].awakeLv);
                                go.GetComponent<UIIconManager>().SetArmsIcon((int)tidList[i], (int)showInfoDic[tidList[i]].armsLv);
                                go.GetComponent<UIIconManager>().SetPlayerIcon((int)tidList[i],topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            }
                        }
						icon.SetActive(false);
                    }
					else
					{
						icon.SetActive(true);
						fight.text = string.Format("[b]{0}","???????");
						speed.text = string.Format("[b]{0}","???????");
					}
                }
                else
                {
					icon.SetActive(true);
					fight.text = string.Format("[b]{0}","???????");
					speed.text = string.Format("[b]{0}","???????");
                }
			}
		}
		
		// Formation 40 uses enemy row 2 with formation number 2.
		if ((int)team.dwFormId - 36 == 4)
		{
            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Speed");
			speed.text = string.Format("[b]{0}",team.dwFormSpeed );
			fight.text = string.Format("[b]{0}",team.dwFormPower );
			for (int i = 0; i < tidList.Count; i++)
			{
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS2[i].gameObject, "Question").gameObject;
				if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
				{
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 38))
                    {
                        if (tidList[i] != 0)
                        {
                            GameObject go = null;
                            for (int n = 0; n < moreEmbattleEnemyS2[i].transform.childCount; n++)
                            {
                                if (moreEmbattleEnemyS2[i].transform.GetChild(n).name.Contains("Btn"))
                                {
                                    go = moreEmbattleEnemyS2[i].transform.GetChild(n).gameObject;
                                }
                            }
                            go = Game.GetResourceManager().GetIconByKey(go, (int)tidList[i], IconType.HeroIcon);
                            go.transform.parent = moreEmbattleEnemyS2[i].transform;
                            go.transform.localScale = Vector3.one * .5f;
                            go.transform.localPosition = Vector3.zero;
                            go.name = "Btn";
                            go.GetComponent<BoxCollider>().enabled = false;
                            if (showInfoDic.ContainsKey(tidList[i]))
                            {
                                go.GetComponent<UIIconManager>().SetStar((int)showInfoDic[tidList[i]].star,false);
                                go.GetComponent<UIIconManager>().SetNewHeroLv((int)showInfoDic[tidList[i]].level);
                                go.GetComponent<UIIconManager>().SetHeroAwake((int)showInfoDic[tidList[i]].awakeLv);
                                go.GetComponent<UIIconManager>().SetArmsIcon((int)tidList[i], (int)showInfoDic[tidList[i]].armsLv);
                                go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)showInfoDic[tidList[i]].evolveid);
                                go.GetComponent<UIIconManager>().SetPlayerIcon((int)tidList[i],topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            }
                        }
						icon.SetActive(false);
                    }
					else
					{
						icon.SetActive(true);
						fight.text = string.Format("[b]{0}","???????");
						speed.text = string.Format("[b]{0}","???????");
					}
                }
                else
                {
					icon.SetActive(true);
					fight.text = string.Format("[b]{0}","???????");
					speed.text = string.Format("[b]{0}","???????");
                }
			}
		}
		
		// Formation 41 uses enemy row 3 with formation number 3.
		if ((int)team.dwFormId - 36 == 5)
		{
            UILabel fight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Fight");
            UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Speed");
			fight.text = string.Format("[b]{0}",team.dwFormPower );
			speed.text = string.Format("[b]{0}",team.dwFormSpeed );
			for (int i = 0; i < tidList.Count; i++)
			{
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS3[i].gameObject, "Question").gameObject;
				if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
				{
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 38))
                    {
                        if (tidList[i] != 0)
                        {
                            GameObject go = null;
                            for (int n = 0; n < moreEmbattleEnemyS3[i].transform.childCount; n++)
                            {
                                if (moreEmbattleEnemyS3[i].transform.GetChild(n).name.Contains("Btn"))
                                {
                                    go = moreEmbattleEnemyS3[i].transform.GetChild(n).gameObject;
                                }
                            }

                            go = Game.GetResourceManager().GetIconByKey(go, (int)tidList[i], IconType.HeroIcon);
                            go.transform.parent = moreEmbattleEnemyS3[i].transform;
                            go.transform.localScale = Vector3.one * .5f;
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<BoxCollider>().enabled = false;
                            if (showInfoDic.ContainsKey(tidList[i]))
                            {
                                go.GetComponent<UIIconManager>().SetStar((int)showInfoDic[tidList[i]].star,false);
                                go.GetComponent<UIIconManager>().SetNewHeroLv((int)showInfoDic[tidList[i]].level);
                                go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)showInfoDic[tidList[i]].evolveid);
                                go.GetComponent<UIIconManager>().SetHeroAwake((int)showInfoDic[tidList[i]].awakeLv);
                                go.GetComponent<UIIconManager>().SetArmsIcon((int)tidList[i], (int)showInfoDic[tidList[i]].armsLv);
                                go.GetComponent<UIIconManager>().SetPlayerIcon((int)tidList[i],topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            }
                        }
						icon.SetActive(false);
                    }
					else
					{
						icon.SetActive(true);
						fight.text = string.Format("[b]{0}","???????");
						speed.text = string.Format("[b]{0}","???????");
					}
                }
                else
                {
					icon.SetActive(true);
					speed.text = string.Format("[b]{0}","???????");
					fight.text = string.Format("[b]{0}","???????");
                }
			}
		}
	}
	
	/// <summary>
	/// Enemy side of the single layout. Formation j goes to oneEnemyEmbattleS[j] and uses j+1 as
	/// the formation number for TopArenaTroopsHide, so the target list must be no longer than that
	/// array. Each non-zero position of formation j writes to the same slot, so the icon reflects
	/// the last non-zero position.
	/// </summary>
	void ShowOneEnemyHeroIcon(TopArenaProxy.TopArenaTargetData data)//设置的单方布阵
	{
        for (int j = 0; j < data.targetEmbattleList.Count; j++)
        {
            for (int i = 0; i < data.targetEmbattleList[j].form.Count; i++)
            {
                GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(oneEnemyEmbattleS[j].gameObject, "Question").gameObject;
                UILabel attackFight = PublicFunction.GetComponentByLocalPath<UILabel>(oneEnemyEmbattleS[j].gameObject, "Sprite/Fight");
                UILabel attackSpeed = PublicFunction.GetComponentByLocalPath<UILabel>(oneEnemyEmbattleS[j].gameObject, "Sprite/Speed");
                if (topArenaProxy.CUpgradeFight == (int)TopArenaProxy.UpgradeFight.NoPromotion)
                { 
                    // This uses the rank from the passed target data, while the row layout reads
                    // it from TargetInfoDic.
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, j + 1))
                    {
                        if (data.targetEmbattleList[j].form[i] != 0)
                        {
                            GameObject go = null;
                           
                            for (int n = 0; n < oneEnemyEmbattleS[j].transform.childCount; n++)
                            {
                                if (oneEnemyEmbattleS[j].transform.GetChild(n).name.Contains("Btn"))
                                {
                                    go = oneEnemyEmbattleS[j].transform.GetChild(n).gameObject;
                                }
                            }
                            // The icon is first keyed by the hero tid, then keyed again by
                            // dwFashionId when the matching hero has a non-zero fashion id.
                            go = Game.GetResourceManager().GetIconByKey(go, (int)data.targetEmbattleList[j].form[i], IconType.HeroIcon);
                           
                            // If no entry in heros has this tid, the default-constructed
                            // HeroShowInfo supplies the star, level and other values below.
                            HeroShowInfo heroshow = new HeroShowInfo();
                            for (int w = 0; w < data.targetEmbattleList[j].heros.Count; w++)
                            {
                                if (data.targetEmbattleList[j].form[i] == data.targetEmbattleList[j].heros[w].tid)
                                {
                                    heroshow = data.targetEmbattleList[j].heros[w];
                                }
                            }

                            if (heroshow != null && heroshow.dwFashionId != 0)
                            {
                                go = Game.GetResourceManager().GetIconByKey(go, (int)heroshow.dwFashionId, IconType.HeroIcon);
                            }
                                
                            go.name = "Btn";
                            go.GetComponent<UIIconManager>().SetStar((int)heroshow.star,false);
                            go.GetComponent<UIIconManager>().SetNewHeroLv(heroshow.level);
                            go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroshow.evolveid);
                            go.GetComponent<UIIconManager>().SetHeroAwake((int)heroshow.awakeLv);
                            go.GetComponent<UIIconManager>().SetArmsIcon((int)heroshow.tid, (int)heroshow.armsLv);
                            go.GetComponent<UIIconManager>().SetPlayerIcon((int)heroshow.tid,data.showInfo.campTitle);
                            go.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0,180,0,0);
                            // The single layout places enemy icons at 0.6 scale, 12 units below
                            // the slot, matching the own single slots.
                            go.transform.parent = oneEnemyEmbattleS[j].transform;
                            go.transform.localPosition = new Vector3(0f,-12,0f);
                            go.transform.localScale = Vector3.one *.6f;
							attackFight.gameObject.SetActive(true);
							attackSpeed.gameObject.SetActive(true);

                            // Shows the formation totals sent by the server, not per-hero values
                            // as on the own single side.
                            attackFight.text = string.Format("[b]{0}",data.targetEmbattleList[j].dwFormPower);
                            attackSpeed.text = string.Format("[b]{0}",data.targetEmbattleList[j].dwFormSpeed);
                        }
                        icon.SetActive(false);
                    }
                    else
                    {
                        // A hidden formation shows question marks and its Question child.
                        attackFight.text = string.Format("[b]{0}", "???????");
                        attackSpeed.text = string.Format("[b]{0}", "???????");
                        icon.SetActive(true);
                    }
                }
                else
                {
                    attackFight.text = string.Format("[b]{0}","???????");
                    attackSpeed.text = string.Format("[b]{0}","???????");
                    icon.SetActive(true);
                }
            }
        }
	}
	
	/// <summary>
	/// First click of a swap. It stores the clicked slot's formation id and binds that slot to
	/// MSGCancel with both markers hidden. Every other slot in the current layout is bound to
	/// MSGEmbattleMove with Move shown. Type one uses oneEmbattleS; every other value uses
	/// moreEmbattleS.
	/// </summary>
	void MSGEmabttleItem(GameObject go)//进入排序界面
	{
        Game.GetAudioManager().PlayUIAudio((int)SoundID.UI_Btn_Click_common);
		dwFormId = go.GetComponent<TopArenaMoveItem>().dwFormId;
		isMove = false;

        if (selfInfo.byFightType == (int)TopArenaProxy.FightType.one)
        {
            for (int i = 0; i < oneEmbattleS.Length; i++)
            {
                UISprite exchange = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Exchange");
                UISprite mov = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Move");
                if (oneEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId == dwFormId)
                {
                    UIEventListener.Get(oneEmbattleS[i]).onClick = MSGCancel;
                    UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i], "BG");
                    exchange.gameObject.SetActive(false);
                    mov.gameObject.SetActive(false);
                }
                else
                {
                    UIEventListener.Get(oneEmbattleS[i]).onClick = MSGEmbattleMove;
                    exchange.gameObject.SetActive(false);
                    mov.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int j = 0; j < moreEmbattleS.Length; j++)
            {
                UISprite exchange = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[j].gameObject, "Exchange");
                UISprite mov = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[j].gameObject, "Move");
                if (moreEmbattleS[j].GetComponent<TopArenaMoveItem>().dwFormId == dwFormId)
                {
                    UIEventListener.Get(moreEmbattleS[j]).onClick = MSGCancel;
                    UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[j], "BG");
                    exchange.gameObject.SetActive(false);
                    mov.gameObject.SetActive(false);
                }
                else
                {
                    UIEventListener.Get(moreEmbattleS[j]).onClick = MSGEmbattleMove;
                    exchange.gameObject.SetActive(false);
                    mov.gameObject.SetActive(true);
                }
            }
        }
	}
	
	/// <summary>
	/// Second click: swaps the stored formation with the clicked slot's formation, then returns all
	/// slots to the idle state.
	/// </summary>
	void MSGEmbattleMove(GameObject go)//确定拖拽的布阵位置
	{
        Game.GetAudioManager().PlayUIAudio((int)SoundID.UI_Btn_Click_common);
		SetItemEnterCamp(dwFormId, go.GetComponent<TopArenaMoveItem>().dwFormId);
		MSGCut();
	}
	
	/// <summary>
	/// Hides the markers and disables the colliders in both layouts, then MSGCut enables them
	/// again. The net result is the idle state with the selection dropped. The stored dwFormId
	/// remains until the next first click overwrites it.
	/// </summary>
	void MSGCancel(GameObject go)//从新恢复界面
	{
        Game.GetAudioManager().PlayUIAudio((int)SoundID.UI_Btn_Click_common);
        for (int i = 0; i < moreEmbattleS.Length; i++)
		{
			moreEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i], "BG");

            UISprite exchange = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Exchange");
            UISprite mov = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Move");
			exchange.gameObject.SetActive(false);
			mov.gameObject.SetActive(false);
		}

		for (int i = 0; i < oneEmbattleS.Length; i++)
		{
			oneEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i], "BG");
			
			UISprite exchange = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Exchange");
			UISprite mov = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Move");
			exchange.gameObject.SetActive(false);
			mov.gameObject.SetActive(false);

		}

        MSGCut();
	}
	
	/// <summary>
	/// Opens TopArenaEmbattleWnd for the same opponent and closes TopArenaBattleEmbattleWnd.
	/// </summary>
	public void MSGEmbattle(GameObject go)//进入布阵界面
	{
        Game.GetAudioManager().PlayUIAudio((int)SoundID.UI_Btn_Click_common);
        Game.GetUIManager().OpenWnd(TopArenaEmbattleWnd.NAME, true, true, enemyID);
		Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
	}

    /// <summary>
    /// Starts true and is cleared by the first MSGCombat call. Nothing in this class sets it back,
    /// so at most one fight request is sent per instance.
    /// </summary>
    bool bl = true;
	void MSGCombat(GameObject go)//点击战斗，在本界面发送战斗消息 
	{
        Game.GetAudioManager().PlayUIAudio((int)SoundID.UI_Btn_Click_Fight);
        // The fight button's collider is turned off first. It stays off after a request is sent
        // and is re-enabled only in the already-sent branch.
        go.GetComponent<BoxCollider>().enabled = false;
		NGTopArenaReqFightTarget req = new NGTopArenaReqFightTarget();
		// Indexing TargetInfoDic throws KeyNotFoundException if the opponent is missing from it.
		TopArenaProxy.TopArenaTargetData targetArena = topArenaProxy.TargetInfoDic[(uint)enemyID];

		req.stFightInfo = new TopArenaType();
        req.dwTargetUserId = targetArena.targetInfo.dwUserId;
		req.dwTargetRank = targetArena.targetInfo.dwRank;
		req.byUpgradeFight = topArenaProxy.CUpgradeFight;
		req.stFightInfo.byFightType = selfInfo.byFightType;
		
		
		// Each formation becomes one team carrying its id and six hero ids, with gift id and team
		// power sent as 0. An empty dictionary sends a request with no teams.
		foreach (KeyValuePair<uint, ulong[]> item in attackEmbattle)
		{
			TopArenaOneTeam allItem = new TopArenaOneTeam();
			allItem.byGiftId = 0;
			allItem.dwFormId = item.Key;
			allItem.dwTeamPower = 0;

			allItem.vecTeamHero = new NGReqSaveCamp();
			allItem.vecTeamHero.id1 = item.Value[0];
			allItem.vecTeamHero.id2 = item.Value[1];
			allItem.vecTeamHero.id3 = item.Value[2];
			allItem.vecTeamHero.id4 = item.Value[3];
			allItem.vecTeamHero.id5 = item.Value[4];
			allItem.vecTeamHero.id6 = item.Value[5];

            req.stFightInfo.vecTeams.Add(allItem);
		}
		//积分战开关
		if (bl)
		{
            bl = false;
			TopArenaProxy.SendReqTopArenaFightTarget(req);
		}
		else
		{
			go.GetComponent<BoxCollider>().enabled = true;
			Facade.Instance.SendNotification(NotifyComdef.NOTIFY_ADDTOP, Game.GetLanguageByKey("Des0xDC0d"));
		}
	}

	void MSGClose(GameObject go)
	{
        // Plays the common click sound, then closes TopArenaBattleEmbattleWnd; the same window is
        // closed when opening the formation editor.
        Game.GetAudioManager().PlayUIAudio((int)SoundID.UI_Btn_Click_common);
        Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
	}

    /// <summary>
    /// 布阵是否为空
    /// </summary>
    /// <returns><c>true</c>为空, <c>false</c>不为空.</returns>
    /// <param name="camp">Camp实体.</param>
    bool IsEmbattleNull(ulong[] camp)//布阵是否为空
    {
        // Applies the same all-zero test as IsSixEmbattleNull: true for six zeros or for an empty
        // array.
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        bool pp = true;

        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                pp = false;
                break;
            }
        }
        return pp;
    }
} 
