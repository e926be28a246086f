/*
 * Drives a camp-resource battle formation screen. SetEmbattleData takes the server's
 * GSTAckGroundCampRes and fills the player and enemy labels. It then lays the player's living,
 * positioned heroes into six myEFP slots and the opponent's heroes into enemyEFP, and feeds every
 * own hero to a recycled scroll list. A list row whose hero has no slot calls MSGUpBattle to place
 * it; a slot, or a row already on a slot, calls MSGUnBattle to remove it; SetHeroEnterCamp swaps
 * slots. Each path keeps heroPosDic, the npos of the shared TTrialsAttr objects, sum and the slot
 * visuals in step, then redraws the list and the fight total. MSGChallenge checks job limits,
 * stamina and remaining time, then sends the slot layout to the battle scene at most once per
 * SetEmbattleData call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using SanGuo.Protocol;

using SanGuo.DB;

using CALNEREN.Patterns;


public class UI_CampEmbattle : MonoBehaviour
{
	public UILabel myName;
	public UISprite myCamp;
	public UILabel mySociety;
	public UILabel myfight;
	
	public UILabel enemyName;
	public UISprite enemyCamp;
	public UILabel enemySociety;
	public UILabel enemyfight;
   
	public UILabel time;
	public UILabel reviveNum;
	public UILabel consumeNum;
	
	public GameObject combatBtn;
	public GameObject closeBtn;
	
	/// <summary>
	/// Server response from the last SetEmbattleData call. InitHeroData indexes its selfheros list,
	/// which GainHeroEmbattle has sorted in place, so list rows follow descending MaxFight.
	/// </summary>
	GSTAckGroundCampRes severGround;

    public PUIWrapContent wrapContent;
    public TrialHeroItem heroItem;
    /// <summary>
    /// Every own hero keyed by unHeroTid, filled in ShowMyEmbattle. The values are the same objects
    /// as in severGround.selfheros, so setting npos here changes what InitHeroData reads on the
    /// next redraw. A duplicate tid in the response makes Dictionary.Add throw.
    /// </summary>
    Dictionary<ulong, TTrialsAttr> heroSortDic = new Dictionary<ulong, TTrialsAttr>();

    /// <summary>
    /// Own formation slots, where index 0..5 matches npos 1..6. The code indexes them with npos - 1
    /// throughout and loops up to index 5, so six entries are needed.
    /// </summary>
    public EmbattleFormationPos[] myEFP;

    public EmbattleFormationPos[] enemyEFP;

    /// <summary>
    /// Slot index to placed hero, or null for an empty slot. All six keys must stay present because
    /// loops read it by index up to Count and MSGChallenge maps it straight into the six-element
    /// mypos array.
    /// </summary>
    Dictionary<uint, TTrialsAttr> heroPosDic = new Dictionary<uint, TTrialsAttr>
        {
            {0,null},
            {1,null},
            {2,null},
            {3,null},
            {4,null},
            {5,null}
        };

    /// <summary>
    /// Cap on placed heroes. It is 6 until GainHeroEmbattle replaces it with the FormNum unlocked
    /// at the player's level.
    /// </summary>
    int MaxSum = 6;
    /// <summary>
    /// Number of occupied own slots. It goes up on each placement and down on each removal, and
    /// MSGUpBattle compares it against MaxSum; swaps leave it unchanged.
    /// </summary>
    int sum;

    float totalForce;
    /// <summary>
    /// Values handed to EffOne: oneTime after a placement or swap, twoTime on every occupied slot
    /// when the formation is full.
    /// </summary>
    float oneTime = 1;
    float twoTime = 2;

    HeroProxy heroproxy;

    /// <summary>
    /// Target slot index and hero of the last fly-in animation, recorded by SetMoveEmbattlePos.
    /// </summary>
    int heroNum;
    TTrialsAttr itemInfo;

	/// <summary>
	/// Set once a battle has been requested, so repeated Challenge clicks don't enter the battle
	/// again; SetEmbattleData clears it.
	/// </summary>
	bool bl = false;

    /// <summary>
    /// Only the two window buttons are wired here; slot and row handlers are attached again on
    /// every rebuild.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(combatBtn).onClick = MSGChallenge;
        UIEventListener.Get(closeBtn).onClick = MSGEnemyInfoWndClose;
    }
    void Update()
    {

    }
    /// <summary>
    /// Rebuilds the whole screen from a server response. heroproxy must be fetched before
    /// GainHeroEmbattle because the sort comparer uses it. SetEnemyLabel must run before
    /// GainEnemyEmbattle because SetEnemyPosData copies enemyName.text for HeroType 1 entries.
    /// </summary>
    public void SetEmbattleData(GSTAckGroundCampRes info)
    {
		// A new data set allows a fresh challenge.
		bl = false;
        // Shows the same config value that MSGChallenge passes to the stamina check.
        consumeNum.text = string.Format("[b]{0}", DBStore.instance.getCampBase(52).Value);
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        severGround = info;
        SetMyLabel();
        SetEnemyLabel();
        GainHeroEmbattle(info.selfheros);// 通过 protocoldata 存储发送出来确定英雄位置
        GainEnemyEmbattle(info.otherheros);
    }

    /// <summary>
    /// Fills the player's name, guild and camp icon from the player and guild proxies. The own
    /// fight value is set later in GainHeroEmbattle, once the slots are known.
    /// </summary>
    void SetMyLabel()
    {
            PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            GuildProxy gp = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            myName.text = string.Format("[b]{0}", pp.name);
            // Without guild info the label is blanked, so text from an earlier opening isn't left
            // shown.
            if (gp.lobbyGuildInfo != null)
            {
                mySociety.text = string.Format("[b]{0}", gp.lobbyGuildInfo.serverInfo.name);
            }
            else
            {
                mySociety.text = string.Empty;
            }

            // Only the first sprite name of the returned set is used.
            myCamp.spriteName = CommonDefine.heroCountryIcon(pp.playerBaseInfo.campID)[0];
    }

    /// <summary>
    /// Enemy name, guild and power come from the response, but the enemy camp icon comes from
    /// CampResProxy's match data.
    /// </summary>
    void SetEnemyLabel()
    {
        CampResProxy cp = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        enemyCamp.spriteName = CommonDefine.heroCountryIcon((int)cp.mGSTAckMatchMineData.campid)[0];
        enemyfight.text = string.Format("[b]{0}", severGround.unBattlePower);
        enemyName.text = string.Format("[b]{0}", severGround.szName);
        enemySociety.text = string.Format("[b]{0}", severGround.gangName);
    }

    /// <summary>
    /// Sorts the list in place by descending MaxFight and builds the slots from it. MaxSum and the
    /// shown fight total are then derived from heroPosDic.
    /// </summary>
    void GainHeroEmbattle(List<TTrialsAttr> heros)
    {
        heros.Sort(SortHeroList);
        ShowMyEmbattle(heros);
        Dictionary<int, Form> dic = DBStore.instance.FormDic();
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Every Form entry whose RoleLevel is at or below the player's level overwrites MaxSum, so
        // the last qualifying entry in enumeration order wins. If none qualifies, MaxSum keeps its
        // previous value. Example: entries (level 1, 3 slots) and (level 20, 5 slots) with player
        // level 25 give 5 when enumerated in that order.
        foreach (KeyValuePair<int, Form> k in dic)
        {
            if (k.Value.RoleLevel <= pp.level)
            {
                MaxSum = k.Value.FormNum;
            }
        }
        // Total of MaxFight over occupied slots, the same sum MSGUnBattle and MSGUpBattle
        // recompute. Example: slots holding 1200 and 800 show 2000.
        int val = 0;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                val = val + heroproxy.GetRecruitHero(heroPosDic[(uint)i].unHeroTid).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}", val);
    }
    /// <summary>
    /// Clears all own formation state, then re-places heroes from the response and sets up the
    /// list.
    /// </summary>
    void ShowMyEmbattle(List<TTrialsAttr> heros)
    {
        // The field is replaced with six fresh null slots rather than cleared.
        heroPosDic = new Dictionary<uint, TTrialsAttr>
        {
            {0,null},
            {1,null},
            {2,null},
            {3,null},
            {4,null},
            {5,null}
        };
        heroSortDic.Clear();
        sum = 0;
        totalForce = 0;
        for (int i = 0; i < myEFP.Length; i++)
        {
            // Gives each slot's drag component a back reference to this window.
            myEFP[i].GetComponent<CampEmbattleItemMove>().tfw = this;
            if (myEFP[i].item != null)
            {
                // DestroyImmediate removes the old slot visual at once. The item field still
                // points at the destroyed object, which Unity compares equal to null.
                DestroyImmediate(myEFP[i].item);
            }
            myEFP[i].mtid = 0;
            myEFP[i].muid = 0;

            UIEventListener.Get(myEFP[i].gameObject).onClick = MSGUnBattle;
        }
        for (int i = 0; i < heros.Count; i++)
        {
            // Only heroes with a slot (npos 1..6) and hp left are placed; npos - 1 maps npos 1 to
            // slot 0. Dead heroes with npos > 0 are left off the board and not counted in sum.
            if (heros[i].npos > 0 && heros[i].nCurHp > 0)
            {
                sum++;
                heroPosDic[heros[i].npos - 1u] = heros[i];
                SetMyEmbattlePosData(heros[i].npos - 1, heros[i]);
            }
            // Every hero, placed or not, is keyed here so later clicks can find it.
            heroSortDic.Add(heros[i].unHeroTid, heros[i]);
        }
        wrapContent.maxNum = heros.Count;
        wrapContent.first = 0;
        wrapContent.updateItemCallback = InitHeroData;
        wrapContent.Reset(false);
        // Up to six rows fit without scrolling, so dragging is turned off then.
        if (wrapContent.maxNum <= 6)
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Row callback for wrapContent that paints the row at index from severGround.selfheros. It
    /// reuses a child icon whose name contains "BtnIcon", otherwise it creates one. Dead heroes get
    /// a grey icon, an empty hp bar and a disabled collider so they can't be clicked. Living rows
    /// get tid and uid so the click handlers can find them in heroSortDic.
    /// </summary>
    void InitHeroData(GameObject item, int index)
    {
        item.name = index.ToString();
        Transform tran = item.GetComponent<Transform>();
        GameObject icon = null;
        bool bl = false;
        TTrialsAttr info = severGround.selfheros[index];
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject iconBg = tran.GetChild(i).gameObject;
            if (iconBg.name.Contains("BtnIcon"))
            {
                icon = Game.GetResourceManager().GetIconByKey(iconBg, (int)info.unHeroTid, IconType.HeroIcon, 10);
                bl = true;
            }
        }
        if (!bl)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.unHeroTid, IconType.HeroIcon, 10);
        }
        icon.transform.parent = item.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.name = "BtnIcon";
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.nLevel);
        icon.GetComponent<UIIconManager>().SetStar(this.heroproxy.GetRecruitHero(info.unHeroTid).Star, false);
        // An nCurHp at or below zero counts as dead on the own side.
        if (info.nCurHp <= 0)
        {
            item.GetComponent<TrialHeroItem>().AngerValue(0, (int)info.unHeroTid);
            item.GetComponent<TrialHeroItem>().hp.value = 0;
            item.GetComponent<BoxCollider>().enabled = false;
            icon.GetComponent<UIIconManager>().AllIconGray(true, this.heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor);
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
        }
        else
        {
            icon.GetComponent<UIIconManager>().AllIconGray(false, this.heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor);
            item.GetComponent<TrialHeroItem>().AngerValue(info.nAnger, (int)info.unHeroTid);
            // The hp bar fill is current over original hp as floats, e.g. 300 / 1200 = 0.25.
            item.GetComponent<TrialHeroItem>().hp.value = (float)info.nCurHp / (float)info.nOriHp;
            item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
            item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
            item.GetComponent<BoxCollider>().enabled = true;
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        }
        // The icon's own collider is off so clicks reach the row.
        icon.GetComponent<BoxCollider>().enabled = false;
        // Rows already on a slot remove on click and show the cover. pos keeps the 1-based slot
        // that MSGUnBattle indexes with pos - 1.
        if (info.npos > 0)
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            icon.GetComponent<UIIconManager>().TrialEmbattleCover(true);
            item.GetComponent<TrialHeroItem>().pos = info.npos;
        }
        else
        {
            UIEventListener.Get(item).onClick = MSGUpBattle;
            icon.GetComponent<UIIconManager>().TrialEmbattleCover(false);
            item.GetComponent<TrialHeroItem>().pos = 0;
        }
    }
    /// <summary>
    /// Builds the visual for hero info in 0-based slot i, destroying any visual already there. It
    /// records the hero in myEFP[i], the slot's drag component and heroPosDic. Callers must set
    /// info.npos first, since it is copied into the item's and the drag component's pos.
    /// </summary>
    void SetMyEmbattlePosData(int i, TTrialsAttr info)
    {
        if (myEFP[i].item != null)
        {
            DestroyImmediate(myEFP[i].item);
        }
        myEFP[i].item = null;
        myEFP[i].mtid = (int)info.unHeroTid;
        myEFP[i].muid = info.unHeroTid;

        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject icon = null;
        Transform tran = item.GetComponent<Transform>();
        bool bl = false;
        for (int ii = 0; ii < tran.childCount; ii++)
        {
            GameObject iconBg = tran.GetChild(ii).gameObject;
            // Matches any child whose name contains "Btn"; when none exists, a new icon is
            // created.
            if (iconBg.name.Contains("Btn"))
            {
                icon = Game.GetResourceManager().GetIconByKey(iconBg, (int)info.unHeroTid, IconType.HeroIcon, 10);
                bl = true;
            }
        }
        if (!bl)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.unHeroTid, IconType.HeroIcon, 10);
        }

        
        item.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3( 0,0,0 );

        // Renamed so a later search for "Btn" finds it.
        icon.name = "Btn";
		icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.unHeroTid, CampProxy.mLastSelfRank);
        icon.transform.parent = item.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.transform.localEulerAngles = new Vector3( 0,0,0 );
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.nLevel);
		icon.GetComponent<BoxCollider>().enabled = false;

        icon.GetComponent<UIIconManager>().SetStar(this.heroproxy.GetRecruitHero(info.unHeroTid).Star, false);

        item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
        item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
        item.GetComponent<TrialHeroItem>().pos = (int)info.npos;
        item.GetComponent<TrialHeroItem>().hp.value = (float)info.nCurHp / (float)info.nOriHp;
        item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);


        // The name is filled from the hero's skin entry and then hidden further down.
        item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(this.heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)this.heroproxy.GetRecruitHero(info.unHeroTid).SkinID).NameID));
        item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
        // The slot copy loses its collider and scroll-drag script, so it neither catches row
        // clicks nor drags the list. Destroy takes effect at the end of the frame.
        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());
        myEFP[i].GetComponent<CampEmbattleItemMove>().uid = info.unHeroTid;
        myEFP[i].GetComponent<CampEmbattleItemMove>().tid = (int)info.unHeroTid;
        myEFP[i].GetComponent<CampEmbattleItemMove>().pos = info.npos;
        item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
        item.transform.parent = myEFP[i].transform;
        // Slot visuals are shown at 0.8 scale.
        item.transform.localScale = new Vector3(0.8f,0.8f,0.8f );
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3( 0,0,0 );
        myEFP[i].item = item;
        heroPosDic[(uint)i] = info;
    }

    /// <summary>
    /// Returns a fresh active copy of the heroItem template; slot, fly-in and fly-away visuals are
    /// all built from it.
    /// </summary>
    GameObject EmbattleHeroItem(int tid)
    {
        GameObject item = null;

        item = Instantiate(heroItem.gameObject) as GameObject;


        item.SetActive(true);
        return item;
    }

    /// <summary>
    /// Comparer for descending MaxFight. Example: a at 500 and b at 800 returns 300, so b sorts
    /// first.
    /// </summary>
    int SortHeroList(TTrialsAttr a, TTrialsAttr b)
    {
        return this.heroproxy.GetRecruitHero(b.unHeroTid).MaxFight - this.heroproxy.GetRecruitHero(a.unHeroTid).MaxFight;
    }


    /// <summary>
    /// Removes a hero from the formation, reached either from a slot (EmbattleFormationPos) or from
    /// a list row (TrialHeroItem). Each path plays a fly-away copy, destroys the slot visual,
    /// zeroes npos on the shared hero object, empties heroPosDic and the slot ids, and decrements
    /// sum. Afterwards the list redraws and the fight total is recomputed.
    /// </summary>
    void MSGUnBattle(GameObject go)
    {
        if (go.GetComponent<EmbattleFormationPos>() != null)
        {
            // An empty slot (muid 0) changes nothing but still falls through to the refresh below.
            if (go.GetComponent<EmbattleFormationPos>().muid != 0)
            {
                Game.GetAudioManager().PlayUIAudio(700014);
                // The fly-away copy is built before npos is zeroed, so its ShowIfBattle flag still
                // reads true.
                SetMoveEmbattleOver(myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position,
                    heroSortDic[go.GetComponent<EmbattleFormationPos>().muid]);
                DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
                go.GetComponent<EmbattleFormationPos>().item = null;
                heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].npos = 0;
                heroPosDic[(uint)(go.GetComponent<EmbattleFormationPos>().pos - 1)] = null;
                heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].npos = 0;
                go.GetComponent<EmbattleFormationPos>().muid = 0;
                go.GetComponent<EmbattleFormationPos>().mtid = 0;
                myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<CampEmbattleItemMove>().uid = 0;
                myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<CampEmbattleItemMove>().tid = 0;
                sum--;
            }
        }
        // Row path, where pos on the row is the 1-based slot set by InitHeroData or MSGUpBattle.
        if (go.GetComponent<TrialHeroItem>() != null)
        {
            Debug.Log(go.GetComponent<TrialHeroItem>().uid);
            // A row whose hero has no slot only plays a sound.
            if (heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos > 0)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                SetMoveEmbattleOver(myEFP[go.GetComponent<TrialHeroItem>().pos - 1].transform.position,
                    heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                DestroyImmediate(myEFP[go.GetComponent<TrialHeroItem>().pos - 1].item);
                myEFP[go.GetComponent<TrialHeroItem>().pos - 1].item = null;
                heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = 0;
                heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = 0;
                myEFP[go.GetComponent<TrialHeroItem>().pos - 1].muid = 0;
                myEFP[go.GetComponent<TrialHeroItem>().pos - 1].mtid = 0;
                heroPosDic[(uint)(go.GetComponent<TrialHeroItem>().pos - 1)] = null;
                sum--;
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
            }

        }
        // The redraw makes InitHeroData re-read npos, which flips the row's cover and click
        // handler.
        wrapContent.RefreshList();
        int val = 0;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                val = val + heroproxy.GetRecruitHero(heroPosDic[(uint)i].unHeroTid).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}[-]", val);
    }
    /// <summary>
    /// Places the hero of a clicked row into the first free slot its job allows, after checking the
    /// cap and the job limit.
    /// </summary>
    void MSGUpBattle(GameObject go)
    {
        // At the cap, sum is clamped to MaxSum, a notice shows and every occupied slot flashes;
        // nothing is placed. A placed hero's npos - 1 equals its heroPosDic key, so the same slots
        // are flashed.
        if (sum >= MaxSum)
        {
            sum = MaxSum;
            Facade.Instance.SendNotification(NotifyConsts.NOTICE_ADD, Game.GetLanguageByKey("FormEro000003"));
            Game.GetAudioManager().PlayUIAudio(1002);
            for (int i = 0; i < heroPosDic.Count; i++)
            {
                if (heroPosDic[(uint)i] != null)
                {
                    myEFP[heroPosDic[(uint)i].npos - 1].EffOne(twoTime);
                }
            }
            return;
        }

		Game.GetAudioManager().PlayUIAudio(700013);
        Hero hb = DBStore.instance.getHero(go.GetComponent<TrialHeroItem>().tid);
        // The job limit is checked with the DB HeroID. On failure a tip is shown and the method
        // returns before any refresh.
        if (embattleHeroCountMeet(hb.HeroID))
        {

        // Jobs 1 and 2 take the first empty slot from index 0. Jobs 3 to 5 prefer indexes 3..5 and
        // fall back to 0..2. Example: a job 4 hero with indexes 3 and 4 filled goes to index 5
        // (npos 6). Other job values place nothing.
        switch (hb.Job)
        {
            case 1:
            case 2:
                for (int j = 0; j < 6; j++)
                {
                    if (heroPosDic[(uint)j] == null)
                    {                        
                        // npos is set before SetMyEmbattlePosData because that method copies it
                        // into the slot's pos fields. The fly-in comes after it so it can hide the
                        // visual just built.
                        heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(j + 1);
                        SetMyEmbattlePosData(j, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                        SetMoveEmbattlePos(go.transform.position, j, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                        sum++;
                        heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(j + 1);
                        heroPosDic[(uint)j] = heroSortDic[go.GetComponent<TrialHeroItem>().uid];
                        myEFP[j].EffOne(oneTime);
                        go.GetComponent<TrialHeroItem>().pos = j + 1;
                        break;
                    }
                }
                break;

            case 3:
            case 4:
            case 5:
                bool isPositionBack = false;
                // Back indexes are tried first, and isPositionBack records whether one was found.
                for (int j = 3; j < 6; j++)
                {
                    if (heroPosDic[(uint)j] == null)
                    {
                        isPositionBack = true;
                        heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(j + 1);
                        SetMyEmbattlePosData(j, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                        SetMoveEmbattlePos(go.transform.position, j, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                        sum++;
                        heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(j + 1);
                        heroPosDic[(uint)j] = heroSortDic[go.GetComponent<TrialHeroItem>().uid];
                        go.GetComponent<TrialHeroItem>().pos = j + 1;
                        myEFP[j].EffOne(oneTime);
                        break;
                    }
                }

                // Front fallback for when all back indexes are taken.
                if (!isPositionBack)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (heroPosDic[(uint)j] == null)
                        {
                            heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(j + 1);
                            SetMyEmbattlePosData(j, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                            SetMoveEmbattlePos(go.transform.position, j, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                            sum++;
                            heroPosDic[(uint)j] = heroSortDic[go.GetComponent<TrialHeroItem>().uid];
                            myEFP[j].EffOne(oneTime);
                            go.GetComponent<TrialHeroItem>().pos = j + 1;
                            break;
                        }

                    }
                }
                break;

        }
        // The row removes on its next click; the redraw below also derives this from npos.
        UIEventListener.Get(go).onClick = MSGUnBattle;
        }
        else
        {
            ShowEmbattleCountTips(hb.HeroID);           
            return;
        }

        wrapContent.RefreshList();
        int val = 0;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                val = val + heroproxy.GetRecruitHero(heroPosDic[(uint)i].unHeroTid).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}[-]", val);
    }
    /// <summary>
    /// Fly-in animation: a temporary copy starts at the clicked row's world position under
    /// MyHeroInfo/MovePart and tweens to slot i over 0.3 s. The real slot visual stays hidden until
    /// MoveOverItem runs.
    /// </summary>
    void SetMoveEmbattlePos(Vector3 oright, int i, TTrialsAttr info)
    {
        heroNum = i;
        itemInfo = info;
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject icon = null;
        icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.unHeroTid, IconType.HeroIcon, 10,IconSize.Thick);
        icon.transform.parent = item.transform;
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.nLevel);
        icon.GetComponent<BoxCollider>().enabled = false;
        // pos here is the 0-based slot index, unlike the 1-based pos on rows and slot visuals;
        // MoveOverItem indexes myEFP with it directly.
        item.GetComponent<TrialHeroItem>().pos = i;
        item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
        item.GetComponent<TrialHeroItem>().hp.value = (float)info.nCurHp / (float)info.nOriHp;
        item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
        item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
        item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(this.heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor, Game.GetLanguageByKey(this.heroproxy.GetRecruitHero(info.unHeroTid).NAMEID));
        item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        item.transform.parent = transform.FindChild("MyHeroInfo/MovePart").transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;
        myEFP[i].item.gameObject.SetActive(false);
        Hashtable args = new Hashtable();
        // The target is the slot's position converted into this component's local space. iTween
        // reads it as local because islocal is true.
        args.Add("position", transform.InverseTransformPoint(myEFP[i].transform.position));
        args.Add("time", 0.3f);
        args.Add("islocal", true);
        // iTween calls MoveOverItem on this gameObject with the temporary copy as its argument.
        args.Add("oncomplete", "MoveOverItem");
        args.Add("oncompletetarget", gameObject);
        args.Add("oncompleteparams", item);
        iTween.MoveTo(item, args);
    }
    /// <summary>
    /// Reveals the slot visual if it still exists, since it may have been removed during the
    /// flight, and destroys the temporary copy.
    /// </summary>
    void MoveOverItem(GameObject go)
    {
        if (myEFP[go.GetComponent<TrialHeroItem>().pos].item != null)
        {
            myEFP[go.GetComponent<TrialHeroItem>().pos].item.gameObject.SetActive(true);
        }
        Destroy(go);
    }
    /// <summary>
    /// Fly-away animation from a slot. A temporary copy fades every widget to alpha 0, shrinks to
    /// 0.8 and moves over 0.3 s to the slot's x at world y -0.8; MoveOverItemOver then destroys it.
    /// </summary>
    void SetMoveEmbattleOver(Vector3 oright, TTrialsAttr info)
    {
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject icon = null;

        icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Thick);
        icon.transform.parent = item.transform;
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.nLevel);
        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.unHeroTid, CampProxy.mLastSelfRank);
        icon.GetComponent<BoxCollider>().enabled = false;
        icon.GetComponent<UIIconManager>().AllIconGray(false, this.heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor);
        icon.GetComponent<UIIconManager>().ShowIfBattle((info.npos > 0));
        item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
        item.GetComponent<TrialHeroItem>().hp.value = (float)info.nCurHp / (float)info.nOriHp;
        item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
        item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
        item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(this.heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor, Game.GetLanguageByKey(this.heroproxy.GetRecruitHero(info.unHeroTid).NAMEID));
        item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        item.transform.parent = transform.FindChild("MyHeroInfo/MovePart").transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;

        UIWidget[] ws = item.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < ws.Length; i++)
        {
            if (ws[i].gameObject != null)
            {
                TweenAlpha.Begin(ws[i].gameObject, 0.3f, 0);
            }
        }
        if (item != null)
        {
            TweenScale.Begin(item, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        }

        Hashtable args = new Hashtable();
        args.Add("position", transform.InverseTransformPoint(new Vector3(oright.x, -0.8f, 0)));
        args.Add("time", 0.3f);
        args.Add("islocal", true);
        args.Add("oncomplete", "MoveOverItemOver");
        args.Add("oncompletetarget", gameObject);
        args.Add("oncompleteparams", item);
        iTween.MoveTo(item, args);
    }
    void MoveOverItemOver(GameObject go)
    {
        Destroy(go);
    }
    /// <summary>
    /// Hides the slot visual of hero key i when that hero is placed, and MSGCloseItem shows it
    /// again. An npos of 0 means unplaced and is skipped. A key missing from heroSortDic throws
    /// KeyNotFoundException.
    /// </summary>
    public void MSGSelectItem(ulong i)
    {
        if (heroSortDic[i].npos != 0)
        {
            myEFP[heroSortDic[i].npos - 1].item.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Applies a move of hero fid from 1-based slot fpos to tpos, where tid is the hero already at
    /// tpos or 0. Both slots flash on a swap and only the target otherwise; then the slots are
    /// rebuilt and the list redraws. sum is untouched because the count of placed heroes doesn't
    /// change.
    /// </summary>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        if (tid != 0)
        {
            myEFP[fpos - 1].EffOne(oneTime);
        }
        myEFP[tpos - 1].EffOne(oneTime);
        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        wrapContent.RefreshList();
    }
    public void MSGCloseItem(ulong i)
    {
        if (heroSortDic[i].npos != 0)
        {
            myEFP[heroSortDic[i].npos - 1].item.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Destroys both slot visuals, then puts fid into tpos and tid into fpos, or empties fpos when
    /// tid is 0. Example: A at slot 2 dropped on B at slot 5 gives A npos 5 at index 4 and B npos 2
    /// at index 1.
    /// </summary>
    void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (myEFP[fpos - 1].item != null)
        {
            DestroyImmediate(myEFP[fpos - 1].item);
            myEFP[fpos - 1].item = null;
        }
        if (myEFP[tpos - 1].item != null)
        {
            DestroyImmediate(myEFP[tpos - 1].item);
            myEFP[tpos - 1].item = null;
        }
        if (fid != 0)
        {
            // npos is updated before rebuilding because SetMyEmbattlePosData reads it.
            heroSortDic[fid].npos = (byte)(tpos);
            SetMyEmbattlePosData(tpos - 1, heroSortDic[fid]);
            heroPosDic[(uint)(tpos - 1)] = heroSortDic[fid];
        }
        if (tid != 0)
        {
            heroSortDic[tid].npos  = (byte)(fpos);
            SetMyEmbattlePosData(fpos - 1, heroSortDic[tid]);
            heroPosDic[(uint)(fpos - 1)] = heroSortDic[tid];
        }
        else if (tid == 0)
        {
            myEFP[fpos - 1].mtid = 0;
            myEFP[fpos - 1].muid = 0;
            myEFP[fpos - 1].GetComponent<CampEmbattleItemMove>().tid = 0;
            myEFP[fpos - 1].GetComponent<CampEmbattleItemMove>().uid = 0;
            heroPosDic[(uint)(fpos - 1)] = null;
        }
    }

    void GainEnemyEmbattle(List<TTrialsAttr> heros)
    {
        ShowEnemyIcon(heros);
    }
    /// <summary>
    /// Destroys existing enemy visuals and places each entry with a nonzero unHeroTid at index npos
    /// - 1.
    /// </summary>
    void ShowEnemyIcon(List<TTrialsAttr> heros)
    {
        for (int i = 0; i < enemyEFP.Length; i++)
        {
            if (enemyEFP[i].item != null)
            {
                DestroyImmediate(enemyEFP[i].item);
            }

        }
        for (int i = 0; i < heros.Count; i++)
        {
            if (heros[i].unHeroTid != 0)
            {
                SetEnemyPosData(heros[i].npos - 1, heros[i]);
            }
        }
    }
    /// <summary>
    /// Builds an enemy slot visual, taking the icon's fashion id and star from
    /// CampResProxy.GroundCampApponent. A hero missing from that table leaves the slot empty after
    /// a warning.
    /// </summary>
    void SetEnemyPosData(int i, TTrialsAttr info)
    {
        CampResProxy cp = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (enemyEFP[i].item != null)
        {
            DestroyImmediate(enemyEFP[i].item);
        }
		
        if (!cp.GroundCampApponent.ContainsKey(info.unHeroTid))
        {			
            UnityEngine.Debug.LogWarning(string.Format("GroundCampApponent == null" , info.unHeroTid));
            return;
        }
        enemyEFP[i].item = null;
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject icon = null;
        Transform tran = item.GetComponent<Transform>();
        bool bl = false;
        for (int ii = 0; ii < tran.childCount; ii++)
        {
            GameObject iconBg = tran.GetChild(ii).gameObject;
            // The enemy side needs an exact name match, unlike the Contains checks on the own
            // side.
            if (iconBg.name == "Btn")
            {
                icon = Game.GetResourceManager().GetIconByKey(iconBg, (int)cp.GroundCampApponent[info.unHeroTid].dwFashionId, IconType.HeroIcon, 10);
                bl = true;
            }
        }
        if (!bl)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)cp.GroundCampApponent[info.unHeroTid].dwFashionId, IconType.HeroIcon, 10);
        }
        // Because Destroy runs at the end of the frame, the BoxCollider is still reachable below.
        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());
        icon.gameObject.transform.parent = item.transform;
        icon.GetComponent<BoxCollider>().enabled = false;

        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.nLevel);
        // The inner icon is turned 180 degrees on Y, mirroring it against the own side; the outer
        // icon is reset to 0 further down.
        icon.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new Vector3(0, 180, 0);
        item.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3(0, 0, 0);
        // HeroType 1 entries show enemyName.text, which SetEnemyLabel has filled.
        if (DBStore.instance.getHero((int)info.unHeroTid).HeroType == 1)
        {
            item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, enemyName.text);
        }
        else
        {
            item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.unHeroTid).NameID));
            item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
        }
        // Only exactly zero hp counts as dead on the enemy side.
        if (info.nCurHp == 0)
        {
            icon.GetComponent<UIIconManager>().ShowIfBattle(false);
            item.GetComponent<TrialHeroItem>().AngerValue(0, (int)info.unHeroTid);
            item.GetComponent<TrialHeroItem>().hp.value = 0;
            item.GetComponent<BoxCollider>().enabled = false;
            icon.GetComponent<UIIconManager>().AllIconGray(true, DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
        }
        else
        {
            icon.GetComponent<UIIconManager>().AllIconGray(false, DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
            item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
            item.GetComponent<TrialHeroItem>().hp.value = (float)info.nCurHp / (float)info.nOriHp;
            item.GetComponent<BoxCollider>().enabled = true;
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        }
        icon.GetComponent<UIIconManager>().SetStar((int)cp.GroundCampApponent[info.unHeroTid].star, false);

        item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
        item.transform.parent = enemyEFP[i].transform;
        item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3(0, 0, 0);
        icon.transform.localScale = Vector3.one;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localEulerAngles = new Vector3(0, 0, 0);
        enemyEFP[i].item = item;
    }
    /// <summary>
    /// Starts the fight. Every placed hero must pass the job limit, at least one slot must be
    /// filled, the stamina check must pass and the parent window's OtherBodyLessTime must be
    /// positive.
    /// </summary>
    void MSGChallenge(GameObject go)
	{
		foreach(KeyValuePair<uint, TTrialsAttr> kv in heroPosDic)
        {
			// This passes unHeroTid. calculateEmbattleHeroCount excludes the hero itself, so with
			// a limit of 2 and two heroes of one job placed, each sees 1 other and passes.
			if(kv.Value != null && !embattleHeroCountMeet((int)kv.Value.unHeroTid))
			{
				ShowEmbattleCountTips((int)kv.Value.unHeroTid);
				Game.GetAudioManager().PlayUIAudio(1002);
				return;
			}
		}
		
        // Slot layout sent to battle, where index i holds the tid in slot i or 0. Example: heroes
        // only in slots 0 and 4 give {A,0,0,0,B,0}.
        ulong[] mypos = new ulong[6];
        bool isEmpty = true;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                isEmpty = false;
                mypos[i] = heroPosDic[(uint)i].unHeroTid;
            }
        }
        // An empty formation does nothing and plays no sound.
        if (!isEmpty)
        {
            // int.Parse throws if the config value isn't an integer.
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getCampBase(52).Value)))
            {
                HRSceneCampResWndComponent comp = this.transform.parent.GetComponent<HRSceneCampResWndComponent>();
                if (comp.OtherBodyLessTime > 0)
                {
                    BattleScene bScene = Game.GetScenesManager().GetBattleScene();
					// bl keeps EnterCampResBattle to one call per loaded data set; later clicks
					// only play the sound.
					if(!bl)
					{
						bl = true;
						bScene.EnterCampResBattle(comp.mMainResSignNow, new List<ulong>(mypos));
					}
					Game.GetAudioManager().PlayUIAudio(1001);
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyConsts.NOTICE_ADD, Game.GetLanguageByKey(
                     "CampMineDes00004"));
                    Game.GetAudioManager().PlayUIAudio(1002);                    
                }     
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
            }
        }
	
    }
    /// <summary>
    /// Hides this window; its state stays until the next SetEmbattleData.
    /// </summary>
    void MSGEnemyInfoWndClose(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }
    
    
    /// <summary>
    /// Checks restriction set 1 for the hero's job. It returns true when the entry's count is
    /// greater than the number of other placed heroes of that job. Without a matching entry it
    /// stays true, and with several the last one decides. Example: a limit of 2 with two other
    /// job-3 heroes placed gives 2 &gt; 2, which is false.
    /// </summary>
    public bool embattleHeroCountMeet(int uid)
    {
        bool bl = true;
        Hero hb = DBStore.instance.getHero(uid);
            FormRestrict fR = DBStore.instance.getFormRestrict(1);
            for (int i = 0; i < fR.Restrict.Count; i++)
            {
            	if (fR.Restrict[i].id == hb.Job)
                {
                	if (fR.Restrict[i].count > calculateEmbattleHeroCount(hb.Job, hb.HeroID))
                    {
                    	bl = true;
                    }
                    else
                    {
                    	bl = false;
                    }
                }
            }
        
        return bl;
    }

    /// <summary>
    /// Counts placed heroes whose DB Job equals type, skipping any whose unHeroTid equals tid; a
    /// type outside 0..5 returns 0. Each branch repeats the same loop with a different Job value.
    /// </summary>
    public int calculateEmbattleHeroCount(int type, int tid)
    {
        int count = 0;
        switch (type)
        {
            case 0:
                foreach (KeyValuePair<uint, TTrialsAttr> k in heroPosDic)
                {
                    if (k.Value != null)
                    {
                        if (DBStore.instance.getHero((int)k.Value.unHeroTid).Job == 0)
                        {
                            if ((int)k.Value.unHeroTid != tid)
                            {
                                count++;
                            }
                        }
                    }
                }
                break;
            case 1:
                foreach (KeyValuePair<uint, TTrialsAttr> k in heroPosDic)
                {
                    if (k.Value != null)
                    {
                        if (DBStore.instance.getHero((int)k.Value.unHeroTid).Job == 1)
                        {
                            if ((int)k.Value.unHeroTid != tid)
                            {
                                count++;
                            }
                        }

                    }
                }
                break;
            case 2:
                foreach (KeyValuePair<uint, TTrialsAttr> k in heroPosDic)
                {
                    if (k.Value != null)
                    {
                        if (DBStore.instance.getHero((int)k.Value.unHeroTid).Job == 2)
                        {

                            if ((int)k.Value.unHeroTid != tid)
                            {
                                count++;
                            }
                        }
                    }

                }
                break;
            case 3:
                foreach (KeyValuePair<uint, TTrialsAttr> k in heroPosDic)
                {
                    if (k.Value != null)
                    {
                        if (DBStore.instance.getHero((int)k.Value.unHeroTid).Job == 3)
                        {
                            if ((int)k.Value.unHeroTid != tid)
                            {
                                count++;
                            }
                        }
                    }
                }
                break;
            case 4:
                foreach (KeyValuePair<uint, TTrialsAttr> k in heroPosDic)
                {
                    if (k.Value != null)
                    {
                        if (DBStore.instance.getHero((int)k.Value.unHeroTid).Job == 4)
                        {
                            if ((int)k.Value.unHeroTid != tid)
                            {
                                count++;
                            }
                        }
                    }
                }
                break;
            case 5:
                foreach (KeyValuePair<uint, TTrialsAttr> k in heroPosDic)
                {
                    if (k.Value != null)
                    {
                        if (DBStore.instance.getHero((int)k.Value.unHeroTid).Job == 5)
                        {
                            if ((int)k.Value.unHeroTid != tid)
                            {
                                count++;
                            }
                        }
                    }
                }
                break;
        }
        return count;
    }
    
    
    /// <summary>
    /// The notice is filled with the restriction set's language text, the limit from heroCountMeet
    /// and the job's tip text.
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        Hero hb = DBStore.instance.getHero(uid);
        FormRestrict fR = DBStore.instance.getFormRestrict(1);
            Facade.Instance.SendNotification(NotifyConsts.NOTICE_ADD, Game.GetLanguageByKey("FormRestrict100001", new object[] { Game.GetLanguageByKey(fR.Langrage), heroCountMeet(hb.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(hb.Job)) }));

    }

    /// <summary>
    /// Returns the restriction entry for the hero's job in set 1, the last one when several match,
    /// or a freshly constructed IDCount when none does.
    /// </summary>
    public IDCount heroCountMeet(int uid)
    {
        IDCount iD = new IDCount();
        Hero hb = DBStore.instance.getHero(uid);
            FormRestrict fR = DBStore.instance.getFormRestrict(1);
            for (int i = 0; i < fR.Restrict.Count; i++)
            {
                if (fR.Restrict[i].id == hb.Job)
                {
                    iD = fR.Restrict[i];
                }
            }

        return iD;
    }
    
}
