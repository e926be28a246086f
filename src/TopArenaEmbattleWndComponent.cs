/*
 * Runs the peak-arena lineup editor. TopArenaEmbattleData fills currentEmbattlePos, a map from
 * form id to six hero uids, either from PlayerPrefs in attack mode or from TopArenaProxy team data
 * in guard mode. SetFightType then sets the hero cap and calls SetTroop, which draws the enemy
 * preview in attack mode and then calls SetHeroList, SetGuard and ShowNoIcon to rebuild the hero
 * list, the formation slots and the empty-slot markers from currentEmbattlePos. Taps go to
 * MSGUpBattle and MSGUnBattle, and slot drags arrive through SetHeroEnterCamp; all of these edit
 * currentEmbattlePos in place and keep the fields sum, totalForce and totalSpeed in step, with
 * iTween animating the labels from originalFight and originalSpeed. Leaving writes the lineups
 * back: MSGClose stores strings in PlayerPrefs in attack mode, SaveEmbattle sends the changed
 * fight types to the server in guard mode, and MSGCombat sends the fight request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// Lineup screen for the peak arena. A lineup is held as form id -&gt; six hero uids, where 0 means
/// an empty slot. One-team play uses form ids 31-35 with each hero kept at slot index 1. Three-team
/// play uses ids 36-38 and six-team play uses ids 39-41, with all six slots in use.
/// </summary>
public class TopArenaEmbattleWndComponent : MonoBehaviour {

    /// <summary>
    /// Prefab that EmbattleHeroItem instantiates, both for items placed in formation slots and for
    /// the temporary copies that fly into and out of slots.
    /// </summary>
    public UI_EmbattleHeroItem heroItem;
    private ulong currentID;
    public GameObject close;
    public GameObject movePar;
    /// <summary>
    /// Recycling list of owned heroes. NewShowHeroItem sets its row count and callback, and
    /// InitHeroItemDataMain fills one row. MSGUpBattle, MSGUnBattle and SetHeroEnterCamp call
    /// RefreshList after each lineup edit, so the cover state of each cell follows
    /// currentEmbattlePos.
    /// </summary>
    public PUIWrapContent wrap;
    /// <summary>
    /// Number of heroes in topArenaHeroBaseList, set by NewShowHeroItem. InitHeroItemDataMain hides
    /// any clone in a row whose hero index reaches this value.
    /// </summary>
    public int num;
    /// <summary>
    /// Copied from wrap.EachPageNum in NewShowHeroItem. It is both the divisor in the row count and
    /// the number of cells in one row.
    /// </summary>
    protected int EachTypeNum; //each page's item number
    /// <summary>
    /// Copied from wrap.EachPageSpacing. Clone i of a row is placed (i + 1) times this distance to
    /// the right of the row's original cell.
    /// </summary>
    protected int EachTypeSpacing; //each page's item width
    public UILabel sumLab;
    public UILabel fight;
    public UILabel limitLab;
    /// <summary>
    /// Slots of the one-team layout. Slot k belongs to form 31 + k, so the five one-team forms use
    /// indices 0-4. The pos stored on each slot is 1-based, which is why lookups subtract 1.
    /// </summary>
    public EmbattleFormationPos[] efpOne;
    /// <summary>
    /// Six slots of the troop being edited in three- and six-team play. Slot j shows
    /// currentEmbattlePos[embattleType][j], and its 1-based pos is j + 1.
    /// </summary>
    public EmbattleFormationPos[] efpMore;
    /// <summary>
    /// Enemy preview slots for one-team play. Slot i shows the enemy's team i.
    /// </summary>
    public EmbattleFormationPos[] efpOneEnemy;
    /// <summary>
    /// Enemy preview slots for the enemy troop matching the active troop in three- and six-team
    /// play. Slot i shows form entry i of that troop.
    /// </summary>
    public EmbattleFormationPos[] efpMoreEnemy;
    /// <summary>
    /// TopArenaEmbattleData shows this in attack mode and hides it in guard mode.
    /// </summary>
    public GameObject attackSp;
    /// <summary>
    /// Parent of both enemy previews. It is active in attack mode and inactive in guard mode.
    /// </summary>
    public GameObject enemyEmabttlePar;
    public GameObject enemyEmabttleOnePar;
    public GameObject enemyEmabttleMorePar;
    /// <summary>
    /// Parent of the troop buttons. SetTroop hides it for one-team play and shows it for three- and
    /// six-team play.
    /// </summary>
    public GameObject troopBtnPar;
    /// <summary>
    /// Parent of the fight-type buttons. It is shown in guard mode and hidden in attack mode, so
    /// attack mode offers no way to switch fight type.
    /// </summary>
    public GameObject typePar;
    /// <summary>
    /// The three troop buttons. MSGTroop parses each GameObject name as a troop number, and each
    /// button has a "Num" child label showing heroes/MaxSum for its troop.
    /// </summary>
    public GameObject[] TroopBtnS;
    /// <summary>
    /// The three fight-type buttons, indexed 0-2 by TypeBtn1-3. MSGFightType parses each button's
    /// GameObject name as a TopArenaProxy.FightType value.
    /// </summary>
    public GameObject[] TypeBtnS;
    /// <summary>
    /// Next, Save and Combat. SetTroop makes exactly one of these three visible, chosen by fight
    /// type, troop and mode.
    /// </summary>
    public GameObject nextBtn;
    public GameObject saveBtn;
    public GameObject combatBtn;
    /// <summary>
    /// Troop power and speed labels for three- and six-team play. Their parent rows are hidden
    /// while the shown value is 0.
    /// </summary>
    public UILabel moreFightLabel;
    /// <summary>
    /// One-team power and speed labels. Unlike the troop labels, their rows stay visible at 0.
    /// </summary>
    public UILabel oneFightLabel;
    public UILabel moreSpeedLabel;
    public UILabel oneSpeedLabel;
    /// <summary>
    /// Enemy troop power/speed block. SetTroop shows it when the enemy heroes are drawn and hides
    /// it when they are hidden.
    /// </summary>
    public GameObject enemyFight;
    /// <summary>
    /// Hero count of the lineup being edited: in one-team play, every form together; otherwise the
    /// active troop. MSGUpBattle refuses additions at MaxSum, ShowNoIcon compares against MaxSum,
    /// and the troop Num labels display it.
    /// </summary>
    private int sum;
    /// <summary>
    /// Running power and speed of the shown lineup. Redraws recompute them from zero, while
    /// MSGUpBattle adds and MSGUnBattle subtracts one hero at a time.
    /// </summary>
    private float totalForce;
    private float totalSpeed;
    private int index;
    /// <summary>
    /// Form id of the active troop, used as the key (uint)(int)embattleType into
    /// currentEmbattlePos. SetTroop sets it. One-team play stores a single value here and reaches
    /// its five forms by dictionary key instead.
    /// </summary>
    private EmbattleProxy.EmbattleType embattleType;
    /// <summary>
    /// Last settled label totals, written by FightMoveOver and SpeedMoveOver. Each counter tween
    /// starts from these and runs by the difference to the new total. Both start at 0.
    /// </summary>
    private int originalFight;
    private int originalSpeed;
    /// <summary>
    /// Flash durations passed to EffOne. oneTime is used for a slot that was filled, cleared or
    /// swapped. twoTime is used for every slot when the cap is reached.
    /// </summary>
    private float oneTime = 1.0f;
    private float twoTime = 2.0f;
    public GameObject onePar;
    public GameObject morePar;
    /// <summary>
    /// Written by embattleHeroCountMeet. It is true when the hero's job appears in the format's
    /// JoinJob list, and MSGUpBattle reads it after a refusal to choose which message to show.
    /// </summary>
    private bool noEmabttleBl;
    /// <summary>
    /// Built by SetHeroList from every owned hero, keyed by uid. Lineup uids that are missing here
    /// are skipped when slots are drawn.
    /// </summary>
    private Dictionary<ulong, TopArenaProxy.TopArenaHeroBase> heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase>();
    /// <summary>
    /// Hero cap for the active fight type. SetFightType reloads it from the peak arena format
    /// table.
    /// </summary>
    private int MaxSum = 6;
    private Dictionary<TopArenaProxy.FightType, TopArenaType> TopArenateamInfoDic = new Dictionary<TopArenaProxy.FightType, TopArenaType>();
    /// <summary>
    /// Guard-mode server teams keyed by form id, one dictionary per fight type, filled in
    /// TopArenaEmbattleData.
    /// </summary>
    private Dictionary<uint, TopArenaOneTeam> embattleOne = new Dictionary<uint, TopArenaOneTeam>();
    private Dictionary<uint, TopArenaOneTeam> embattleThree = new Dictionary<uint, TopArenaOneTeam>();
    private Dictionary<uint, TopArenaOneTeam> embattleSix = new Dictionary<uint, TopArenaOneTeam>();
    private Dictionary<uint, TopArenaOneTeam> currentEmbattle = new Dictionary<uint, TopArenaOneTeam>();
    /// <summary>
    /// The lineup being edited, keyed by form id. In attack mode it comes from PlayerPrefs; in
    /// guard mode it is a clone of one of the three per-type dictionaries below.
    /// </summary>
    private Dictionary<uint, ulong[]> currentEmbattlePos = new Dictionary<uint, ulong[]>();
    /// <summary>
    /// Guard-mode lineup for each fight type. SetFightType clones one of them into
    /// currentEmbattlePos, MSGFightType clones the edited copy back before a switch, and
    /// SaveEmbattle builds the server request from all three.
    /// </summary>
    private Dictionary<uint, ulong[]> oneEmbattlePosDic = new Dictionary<uint, ulong[]>();
    private Dictionary<uint, ulong[]> threeEmbattlePosDic = new Dictionary<uint, ulong[]>();
    private Dictionary<uint, ulong[]> sixEmbattlePosDic = new Dictionary<uint, ulong[]>();
	/// <summary>
	/// Registers the click handlers once. The handlers read currentEmbattlePos and the mode fields,
	/// so they depend on TopArenaEmbattleData having run first.
	/// </summary>
	void Start () {
        UIEventListener.Get(close).onClick = MSGClose;
        for (int i = 0; i < TypeBtnS.Length; i++)
        {
            UIEventListener.Get(TypeBtnS[i].gameObject).onClick = MSGFightType;
        }
        for (int i = 0; i < TroopBtnS.Length; i++)
        {
            UIEventListener.Get(TroopBtnS[i].gameObject).onClick = MSGTroop;
            GameObject NewSkill = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[i].gameObject, "Troops").gameObject;
        }
        UIEventListener.Get(saveBtn).onClick = MSGSave;
        UIEventListener.Get(nextBtn).onClick = MSGNext;
        UIEventListener.Get(combatBtn).onClick = MSGCombat;
	}
	
	void Update () {
	
	}
    #region Enmity1v1
    /// <summary>
    /// Entry point for the window. `pattern` chooses between attack (lineups are read from and
    /// written to PlayerPrefs, and the enemy preview is shown) and guard (lineups come from the
    /// server copy and are saved back to it).
    /// </summary>
    public void TopArenaEmbattleData(TopArenaProxy.FightType type, EmbattleType pattern, ulong enemy = 0)
    {
        // Stored in the field because CEmbattlePos, called below in attack mode, reads heroproxy
        // to drop uids the player no longer owns. It has to be set before the switch.
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Read later by SetTroop for the enemy preview, by MSGCombat for the fight request and by
        // MSGClose when it reopens the battle window.
        enemyId = enemy;
        // An attack opened without a target falls back to the first key in TargetInfoDic's
        // enumeration order. If that dictionary is empty, ids[0] throws.
        if (pattern == EmbattleType.Attack && enemy == 0)
        {
            topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            List<uint> ids = new List<uint>(topArenaProxy.TargetInfoDic.Keys);
            enemyId = ids[0];
        }
        // Set here before SetFightType, which sets it again. SetTroop and the tap handlers branch
        // on this field.
        embattleFightType = type;
        topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        // This is a copy, so OneEmbattleAmend can still compare against the untouched proxy
        // dictionary when saving.
        TopArenateamInfoDic = new Dictionary<TopArenaProxy.FightType, TopArenaType>(topArenaProxy.TopArenateamInfoDic);
        embattlePattern = pattern;
        // Every container is replaced, so reopening the window on the same component does not
        // carry over lineups from the previous opening. currentEmbattlePos must be new as well,
        // because Dictionary.Add below throws on a key left from an earlier call.
        currentEmbattle = new Dictionary<uint, TopArenaOneTeam>();
        embattleOne = new Dictionary<uint, TopArenaOneTeam>();
        embattleThree = new Dictionary<uint, TopArenaOneTeam>();
        embattleSix = new Dictionary<uint, TopArenaOneTeam>();
        oneEmbattlePosDic = new Dictionary<uint, ulong[]>();
        threeEmbattlePosDic = new Dictionary<uint, ulong[]>();
        sixEmbattlePosDic = new Dictionary<uint, ulong[]>();
        // Only playerBaseInfo.userID is used here, as the prefix of each PlayerPrefs key.
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        currentEmbattlePos = new Dictionary<uint, ulong[]>();
        if (pattern == EmbattleType.Attack)
        {
            attackSp.SetActive(true);
            typePar.SetActive(false);
            enemyEmabttlePar.SetActive(true);
            // Reused for every form of the chosen type.
            string key = string.Empty;
            string value = string.Empty;
            // Each PlayerPrefs key is the user id followed by the form id. For example, user 1234
            // and form 31 give "123431". The form ids listed here must match the ones MSGClose
            // writes back.
            switch (type)
            {
                case TopArenaProxy.FightType.one:
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 31.ToString());
                    // PlayerPrefs.GetString returns an empty string for a missing key, so a form
                    // that was never stored loads as an empty lineup.
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(31, CEmbattlePos(value));
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 32.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(32, CEmbattlePos(value));
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 33.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(33, CEmbattlePos(value));
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 34.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(34, CEmbattlePos(value));
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 35.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(35, CEmbattlePos(value));
                    break;
                case TopArenaProxy.FightType.three:
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 36.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(36, CEmbattlePos(value));
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 37.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(37, CEmbattlePos(value));
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 38.ToString());
                    value = PlayerPrefs.GetString(key);
                    currentEmbattlePos.Add(38, CEmbattlePos(value));
                    break;
                case TopArenaProxy.FightType.six:
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 39.ToString());
                    value = PlayerPrefs.GetString(key);
                    // CEmbattlePos returns a new array on every call, so reusing p does not make
                    // two forms share one array.
                    ulong[] p = CEmbattlePos(value);
                    currentEmbattlePos.Add(39, p);
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 40.ToString());
                    value = PlayerPrefs.GetString(key);
                    p = CEmbattlePos(value);
                    currentEmbattlePos.Add(40, p);
                    key = string.Format("{0}{1}", player.playerBaseInfo.userID, 41.ToString());
                    value = PlayerPrefs.GetString(key);
                    p = CEmbattlePos(value);
                    currentEmbattlePos.Add(41, p);
                    break;
            }
            // This runs only after every form of the chosen type has been loaded, because it
            // checks whether all of them are empty.
            AttackISNULL();
            // Attack mode skips the clone in SetFightType, so the lineup that is drawn and edited
            // is the PlayerPrefs data loaded just above.
            SetFightType(type);
        }
        else
        {
            // Guard mode hides the attack marker and the enemy preview and shows the fight-type
            // buttons, so the player can edit all three fight types before saving.
            attackSp.SetActive(false);
            enemyEmabttlePar.SetActive(false);
            typePar.SetActive(true);
            // Iterates the proxy dictionary itself, not the copy made above. Fight types other
            // than one, three and six are ignored.
            foreach (KeyValuePair<TopArenaProxy.FightType, TopArenaType> Arena in topArenaProxy.TopArenateamInfoDic)
            {
                if (Arena.Key == TopArenaProxy.FightType.one)
                {
                    for (int i = 0; i < Arena.Value.vecTeams.Count; i++)
                    {
                        // Dictionary.Add throws on a duplicate dwFormId.
                        embattleOne.Add(Arena.Value.vecTeams[i].dwFormId, Arena.Value.vecTeams[i]);
                        // Slot order is id1..id6, the same order SaveEmbattle and MSGCombat write
                        // back, so array index k holds id(k+1).
                        oneEmbattlePosDic.Add(Arena.Value.vecTeams[i].dwFormId, new ulong[] { Arena.Value.vecTeams[i].vecTeamHero.id1, Arena.Value.vecTeams[i].vecTeamHero.id2, Arena.Value.vecTeams[i].vecTeamHero.id3, Arena.Value.vecTeams[i].vecTeamHero.id4, Arena.Value.vecTeams[i].vecTeamHero.id5, Arena.Value.vecTeams[i].vecTeamHero.id6 });
                    }
                }
                if (Arena.Key == TopArenaProxy.FightType.six)
                {
                    for (int i = 0; i < Arena.Value.vecTeams.Count; i++)
                    {
                        embattleSix.Add(Arena.Value.vecTeams[i].dwFormId, Arena.Value.vecTeams[i]);
                        sixEmbattlePosDic.Add(Arena.Value.vecTeams[i].dwFormId, new ulong[] { Arena.Value.vecTeams[i].vecTeamHero.id1, Arena.Value.vecTeams[i].vecTeamHero.id2, Arena.Value.vecTeams[i].vecTeamHero.id3, Arena.Value.vecTeams[i].vecTeamHero.id4, Arena.Value.vecTeams[i].vecTeamHero.id5, Arena.Value.vecTeams[i].vecTeamHero.id6 });
                    }
                }
                if (Arena.Key == TopArenaProxy.FightType.three)
                {
                    for (int i = 0; i < Arena.Value.vecTeams.Count; i++)
                    {
                        embattleThree.Add(Arena.Value.vecTeams[i].dwFormId, Arena.Value.vecTeams[i]);
                        threeEmbattlePosDic.Add(Arena.Value.vecTeams[i].dwFormId, new ulong[] { Arena.Value.vecTeams[i].vecTeamHero.id1, Arena.Value.vecTeams[i].vecTeamHero.id2, Arena.Value.vecTeams[i].vecTeamHero.id3, Arena.Value.vecTeams[i].vecTeamHero.id4, Arena.Value.vecTeams[i].vecTeamHero.id5, Arena.Value.vecTeams[i].vecTeamHero.id6 });
                    }
                }
            }
            // SetFightType clones the matching per-type dictionary into currentEmbattlePos, so the
            // three dictionaries above stay untouched until a type switch or a save.
            SetFightType(type);
        }
    
    }
    /// <summary>
    /// If at least one locally stored attack lineup has a hero, nothing changes. Only when every
    /// stored lineup is empty are they filled from the player's own server teams with the same form
    /// id. In that case each array is overwritten in place.
    /// </summary>
    private void AttackISNULL()
    {
        // Becomes true once any stored lineup has at least one hero. The fill below runs only when
        // it stays false.
        bool IsAttackNull = false;
        foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
        {

            if (!IsSixEmbattleNull(item.Value))
            {
                IsAttackNull = true;
            }
        }
        if (! IsAttackNull)
        {
            // Example: three-team forms 36-38 are all stored empty, and the player's server teams
            // hold form 37 with two heroes. Form 37 gets those two uids. Forms 36 and 38 stay
            // zeros because no server team with their form id has a hero.
            foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
            {
                if (IsSixEmbattleNull(item.Value))
                {
                    for (int i = 0; i < topArenaProxy.TopArenaSelfInfo.vecTeams.Count; i++)
                    {
                        // Built only to test whether this server team has a hero. The copy below
                        // reads the fields again.
                        ulong[] ids = new ulong[] { topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1, topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2, topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3, topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4, topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5, topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6 };
                        if (! IsSixEmbattleNull(ids) && topArenaProxy.TopArenaSelfInfo.vecTeams[i].dwFormId == item.Key)
                        {
                            // Writing into item.Value changes the array held by currentEmbattlePos
                            // directly, so no dictionary write is needed. A later server team with
                            // the same form id and a hero would overwrite these values.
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
    /// <summary>
    /// Parses a stored "a,b,c,d,e,f" uid list into six slots. An empty string gives six zeros. A
    /// uid the player no longer owns stays 0 at its index. A non-numeric entry throws
    /// FormatException, and a list longer than six entries throws IndexOutOfRangeException.
    /// </summary>
    private ulong[] CEmbattlePos(string savedPositions)
    {
        ulong[] slots = new ulong[6];
        if (savedPositions != string.Empty)
        {
            // Example: "0,1001,0,0,0,0" splits into six parts. Slot 1 becomes 1001 if HeroDataDic
            // holds that uid, and the zero parts leave 0 in their slots either way.
            string[] value = savedPositions.Split(char.Parse(","));
            for (int i = 0; i < value.Length; i++)
            {
                // The part's position in the list becomes the slot index, so heroes keep their
                // places across a save by MSGClose and a later load.
                if (heroproxy.HeroDataDic.ContainsKey(ulong.Parse(value[i])))
                    slots[i] = ulong.Parse(value[i]);
            }
        }
        return slots;
    }

    /// <summary>
    /// 阵容的类型
    /// </summary>
    /// <param name="troops"></param>
    void SetTroop(EmbattleTroops troops)
    {
       
        // Sets the active troop. It picks the form id (embattleType), shows the enemy preview in
        // attack mode and chooses which of Next/Save/Combat is visible. Troops one and two show
        // Next; troop three shows Save (guard) or Combat (attack).
        embattleTroop = troops;
        // Each case sets embattleType and button visibility, then draws the enemy preview in
        // attack mode. The shared redraw at the end runs after the switch in any case.
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                // One-team play stores a single embattleType. Its five forms are reached by key:
                // SetOneEmbattle, MSGUpBattle and HeroPos walk the whole of currentEmbattlePos
                // instead of using this key.
                embattleType = EmbattleProxy.EmbattleType.kLeagueFormId1;
                // One-team play has no troops to pick, so the troop buttons are hidden.
                troopBtnPar.SetActive(false);
                
                if (embattlePattern == EmbattleType.Attack)
                {
                    enemyEmabttleOnePar.SetActive(true);
                    enemyEmabttleMorePar.SetActive(false);
                    nextBtn.SetActive(false);
                    combatBtn.SetActive(true);
                    saveBtn.SetActive(false);
                    // Old preview icons are destroyed right away so the rebuild below never finds
                    // a stale item in a slot.
                    for (int i = 0; i < efpOneEnemy.Length; i++)
                    {
                        if (efpOneEnemy[i].item != null)
                        {
                            Object.DestroyImmediate(efpOneEnemy[i].item);
                            efpOneEnemy[i].item = null;
                        }
                    }
                    // Indexing throws KeyNotFoundException if the target left TargetInfoDic after
                    // the window opened.
                    TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
                    // targetEmbattleList[i] is enemy team i. Its non-zero template ids are drawn
                    // into preview slot i, and the slot's item field holds the last icon built for
                    // it.
                    for (int i = 0; i < data.targetEmbattleList.Count; i++)
                    {
                        
                        for (int j = 0; j < data.targetEmbattleList[i].form.Count; j++)
                        {
                            // Single-team preview: enemy team i goes into slot i. This assumes
                            // targetEmbattleList has no more entries than efpOneEnemy.
                            GameObject ObjByComponent = PublicFunction.GetComponentByLocalPath<Transform>
                                (efpOneEnemy[i].gameObject, "Question").gameObject;
                            // Enemy heroes are shown only when CUpgradeFight is 1 and
                            // TopArenaTroopsHide returns false for this team (1-based, i + 1). In
                            // every other case the slot shows the "Question" marker.
                            if (topArenaProxy.CUpgradeFight == 1)
                            {
                                if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, i + 1))
                                {
                                    if (data.targetEmbattleList[i].form[j] != 0)
                                    {
                                        GameObject NewHeroIcon = Game.GetResourceManager().GetIconByKey(null, (int)data.targetEmbattleList[i].form[j], IconType.HeroIcon, 10, IconSize.Thick);
                                        // If no hero in `heros` matches the template id, tmp stays
                                        // a default HeroShowInfo. The icon then gets that object's
                                        // default star, level and other values.
                                        HeroShowInfo tmp = new HeroShowInfo();
                                        // The loop does not stop at a match. If several entries
                                        // share the template id, the last one supplies the star,
                                        // level and other details.
                                        for (int z = 0; z < data.targetEmbattleList[i].heros.Count; z++)
                                        {
                                            if (data.targetEmbattleList[i].form[j] == data.targetEmbattleList[i].heros[z].tid)
                                            {
                                                tmp = data.targetEmbattleList[i].heros[z];
                                            }

                                        }
                                        // A non-zero fashion id replaces the template icon with
                                        // the skin icon. The same GameObject is reused because it
                                        // is passed back in.
                                        if (tmp != null && tmp.dwFashionId != 0)
                                        {
                                            NewHeroIcon = Game.GetResourceManager().GetIconByKey(NewHeroIcon, (int)tmp.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                                        }
                                        NewHeroIcon.GetComponent<UIIconManager>().SetStar((int)tmp.star, false);
                                        NewHeroIcon.GetComponent<UIIconManager>().SetNewHeroLv(tmp.level);
                                        NewHeroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)tmp.evolveid);
                                        NewHeroIcon.GetComponent<UIIconManager>().SetHeroAwake((int)tmp.awakeLv);
                                        NewHeroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)tmp.dwFashionId, (int)tmp.armsLv);
                                        NewHeroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)tmp.dwFashionId, data.showInfo.campTitle);
                                        NewHeroIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                        NewHeroIcon.transform.parent = efpOneEnemy[i].transform;
                                        NewHeroIcon.transform.localPosition = Vector3.zero;
                                        NewHeroIcon.transform.localScale = Vector3.one * 1.1f;
                                        efpOneEnemy[i].item = NewHeroIcon;
                                    }
                                    // The marker is hidden once the team may be shown, even when
                                    // this form entry is 0 and no icon was built.
                                    ObjByComponent.SetActive(false);
                                }
                                else
                                {
                                    ObjByComponent.SetActive(true);
                                }
                            }
                            else
                            {
                                ObjByComponent.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    // Guard one-team play goes straight to Save. It has no troops to step through.
                    nextBtn.SetActive(false);
                    combatBtn.SetActive(false);
                    saveBtn.SetActive(true);
                }
                break;
            case TopArenaProxy.FightType.three:
                troopBtnPar.SetActive(true);
                
                // TroopBtn1-3 switch the three tab sprites so that one troop looks selected, and
                // embattleType decides which form SetMoreEmbattle draws.
                if (embattleTroop == EmbattleTroops.one)
                {
                    TroopBtn1(true);
                    TroopBtn2(false);
                    TroopBtn3(false);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId6;
                }
                else if (embattleTroop == EmbattleTroops.two)
                {
                    TroopBtn1(false);
                    TroopBtn2(true);
                    TroopBtn3(false);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId7;
                }
                else if (embattleTroop == EmbattleTroops.three)
                {
                    TroopBtn1(false);
                    TroopBtn2(false);
                    TroopBtn3(true);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId8;
                }

                if (embattlePattern == EmbattleType.Attack)
                {
                    GameObject sentence = PublicFunction.GetComponentByLocalPath<Transform>(morePar, "Sente").gameObject;
                    enemyEmabttleOnePar.SetActive(false);
                    enemyEmabttleMorePar.SetActive(true);   
                    // The previous icons are removed from all preview slots first, because the new
                    // troop may have fewer non-zero entries than the last one shown.
                    for (int i = 0; i < efpMoreEnemy.Length; i++)
                    {
                        if (efpMoreEnemy[i].item != null)
                        {
                            Object.DestroyImmediate(efpMoreEnemy[i].item);
                            efpMoreEnemy[i].item = null;
                        }
                    }
                    // Looked up again on each troop switch, so the preview follows the server data
                    // held at the moment of the switch.
                    TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
                    // Troop enums start at 1, so this converts to a 0-based list index: troop two
                    // reads targetEmbattleList[1].
                    RoleFormInfoWithPowerStar info = data.targetEmbattleList[(int)embattleTroop - 1];
                    // The enemy labels sit at fixed child paths under enemyFight. The six-team
                    // case makes the same lookups.
                    UILabel force = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Fight/Fight");
                    UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Speed/Speed");
                    // Power and speed rows are hidden when the server reports 0 for them.
                    force.transform.parent.gameObject.SetActive(info.dwFormPower != 0);
                    speed.transform.parent.gameObject.SetActive(info.dwFormSpeed != 0);
                    force.text = string.Format("[b]{0}", info.dwFormPower);
                    speed.text = string.Format("[b]{0}", info.dwFormSpeed);
                    // Form entry i goes to efpMoreEnemy[i]. An entry past the end of that array
                    // throws IndexOutOfRangeException.
                    for (int i = 0; i < info.form.Count; i++)
                    {
                        GameObject ObjByComponent = PublicFunction.GetComponentByLocalPath<Transform>
                            (efpMoreEnemy[i].gameObject, "Question").gameObject;
                        if (topArenaProxy.CUpgradeFight == 1)
                        {
                            // Here the hide check uses the troop number (1-3) instead of a loop
                            // index, so one answer applies to every slot in the troop.
                            if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, (int)embattleTroop))
                            {
                                // A 0 entry draws nothing, which leaves the slot empty after the
                                // clean-up above.
                                if (info.form[i] != 0)
                                {
                                    GameObject NewHeroIcon = Game.GetResourceManager().GetIconByKey(null, (int)info.form[i], IconType.HeroIcon, 10, IconSize.Thick);
                                    // Default details are used when no hero in info.heros matches,
                                    // and a later match replaces an earlier one.
                                    HeroShowInfo tmp = new HeroShowInfo();
                                    for (int j = 0; j < info.heros.Count; j++)
                                    {
                                        if (info.form[i] == info.heros[j].tid)
                                        {
                                            tmp = info.heros[j];
                                        }

                                    }
                                    if (tmp != null && tmp.dwFashionId != 0)
                                    {
                                        NewHeroIcon = Game.GetResourceManager().GetIconByKey(NewHeroIcon, (int)tmp.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                                    }
                                    NewHeroIcon.GetComponent<UIIconManager>().SetStar((int)tmp.star, false);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetNewHeroLv(tmp.level);
                                    NewHeroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)tmp.evolveid);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetHeroAwake((int)tmp.awakeLv);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)tmp.tid, (int)tmp.armsLv);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)tmp.dwFashionId, data.showInfo.campTitle);
                                    NewHeroIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                    NewHeroIcon.transform.parent = efpMoreEnemy[i].transform;
                                    NewHeroIcon.transform.localPosition = Vector3.zero;
                                    NewHeroIcon.transform.localScale = Vector3.one * 1.1f;
                                    efpMoreEnemy[i].item = NewHeroIcon;
                                }
                                ObjByComponent.SetActive(false);
                                // The enemy power/speed block follows the same hide decision as
                                // the heroes, so the totals appear together with the icons.
                                enemyFight.SetActive(true);
                            }
                            else
                            {
                                enemyFight.SetActive(false);
                                ObjByComponent.SetActive(true);
                            }
                        }
                        else
                        {
                            enemyFight.SetActive(false);
                            ObjByComponent.SetActive(true);
                        }
                    }
                    saveBtn.SetActive(false);
                    // Troops one and two move on with Next. Only troop three offers the final
                    // Combat button, so an attack always passes through all three troops.
                    if (embattleTroop != EmbattleTroops.three)
                    {
                        nextBtn.SetActive(true);
                        combatBtn.SetActive(false);
                    }
                    else
                    {
                        nextBtn.SetActive(false);
                        combatBtn.SetActive(true);
                    }
                }
                else
                {
                    // Guard mode mirrors attack mode, with Save in place of Combat on troop three
                    // and no enemy preview.
                    combatBtn.SetActive(false);
                    if (embattleTroop != EmbattleTroops.three)
                    {
                        nextBtn.SetActive(true);
                        saveBtn.SetActive(false);
                    }
                    else
                    {
                        nextBtn.SetActive(false);
                        saveBtn.SetActive(true);
                    }
                }
                break;
            case TopArenaProxy.FightType.six:
                // Six-team play works like three-team play, with troops one to three mapped to
                // kLeagueFormId9 to kLeagueFormId11.
                troopBtnPar.SetActive(true);
                if (embattleTroop == EmbattleTroops.one)
                {
                    TroopBtn1(true);
                    TroopBtn2(false);
                    TroopBtn3(false);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId9;

                }
                else if (embattleTroop == EmbattleTroops.two)
                {
                    TroopBtn1(false);
                    TroopBtn2(true);
                    TroopBtn3(false);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId10;

                }
                else if (embattleTroop == EmbattleTroops.three)
                {
                    TroopBtn1(false);
                    TroopBtn2(false);
                    TroopBtn3(true);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId11;
                }

                if (embattlePattern == EmbattleType.Attack)
                {
                    GameObject sentence = PublicFunction.GetComponentByLocalPath<Transform>
                        (morePar, "Sente").gameObject;
                    enemyEmabttleMorePar.SetActive(true);
                    enemyEmabttleOnePar.SetActive(false);
                    for (int i = 0; i < efpMoreEnemy.Length; i++)
                    {
                        if (efpMoreEnemy[i].item != null)
                        {
                            Object.DestroyImmediate(efpMoreEnemy[i].item);
                            efpMoreEnemy[i].item = null;
                        }
                    }
                    TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
                    RoleFormInfoWithPowerStar info = data.targetEmbattleList[(int)embattleTroop - 1];

                    UILabel force = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Fight/Fight");
                    UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Speed/Speed");
                    force.transform.parent.gameObject.SetActive(info.dwFormPower != 0);
                    speed.transform.parent.gameObject.SetActive(info.dwFormSpeed != 0);
                    force.text = string.Format("[b]{0}", info.dwFormPower);
                    speed.text = string.Format("[b]{0}", info.dwFormSpeed);
                    for (int i = 0; i < info.form.Count; i++)
                    {
                        GameObject ObjByComponent = PublicFunction.GetComponentByLocalPath<Transform>
                            (efpMoreEnemy[i].gameObject, "Question").gameObject;
                        if (topArenaProxy.CUpgradeFight == 1)
                        {
                            if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, (int)embattleTroop))
                            {
                                if (info.form[i] != 0)
                                {
                                    GameObject NewHeroIcon = Game.GetResourceManager().GetIconByKey(null, (int)info.form[i], IconType.HeroIcon, 10, IconSize.Thick);
                                    HeroShowInfo tmp = new HeroShowInfo();
                                    for (int j = 0; j < info.heros.Count; j++)
                                    {
                                        if (info.form[i] == info.heros[j].tid)
                                        {
                                            tmp = info.heros[j];
                                        }

                                    }
                                    if (tmp != null && tmp.dwFashionId != 0)
                                    {
                                        NewHeroIcon = Game.GetResourceManager().GetIconByKey(NewHeroIcon, (int)tmp.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                                    }
                                    NewHeroIcon.GetComponent<UIIconManager>().SetStar((int)tmp.star, false);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetNewHeroLv(tmp.level);
                                    NewHeroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)tmp.evolveid);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetHeroAwake((int)tmp.awakeLv);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)tmp.tid, (int)tmp.armsLv);
                                    NewHeroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)tmp.dwFashionId, data.showInfo.campTitle);
                                    NewHeroIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                    NewHeroIcon.transform.parent = efpMoreEnemy[i].transform;
                                    NewHeroIcon.transform.localPosition = Vector3.zero;
                                    NewHeroIcon.transform.localScale = Vector3.one * 1.1f;
                                    efpMoreEnemy[i].item = NewHeroIcon;
                                }
                                enemyFight.SetActive(true);
                                ObjByComponent.SetActive(false);
                            }
                            else
                            {
                                enemyFight.SetActive(false);
                                ObjByComponent.SetActive(true);
                            }
                        }
                        else
                        {
                            enemyFight.SetActive(false);
                            ObjByComponent.SetActive(true);
                        }
                    }
                    saveBtn.SetActive(false);
                    if (embattleTroop != EmbattleTroops.three)
                    {
                        nextBtn.SetActive(true);
                        combatBtn.SetActive(false);
                    }
                    else
                    {
                        nextBtn.SetActive(false);
                        combatBtn.SetActive(true);
                    }
                }
                else
                {
                    combatBtn.SetActive(false);
                    if (embattleTroop != EmbattleTroops.three)
                    {
                        nextBtn.SetActive(true);
                        saveBtn.SetActive(false);
                    }
                    else
                    {
                        nextBtn.SetActive(false);
                        saveBtn.SetActive(true);
                    }
                }
                break;
        }
        // Order matters here. SetHeroList rebuilds heroSortDic, which SetGuard uses to look up
        // slot heroes. SetGuard recounts `sum`, which ShowNoIcon reads.
        SetHeroList();
        SetGuard();
        ShowNoIcon();

    }
    #endregion
    #region EmbattleType
    /// <summary>
    /// Switches between one-, three- and six-team editing. In guard mode it loads that type's saved
    /// lineup, sets MaxSum and refreshes the per-troop "n/max" counters. It always finishes on
    /// troop one.
    /// </summary>
    void SetFightType(TopArenaProxy.FightType type)
    {
        // Set first, because SetTroop at the end branches on it and the counters below belong to
        // this type.
        embattleFightType = type;
        switch (type)
        {
            case TopArenaProxy.FightType.one:
                // TypeBtn1-3 swap the type tab sprites, and onePar or morePar decides which slot
                // layout is visible.
                TypeBtn1(true);
                TypeBtn2(false);
                TypeBtn3(false);
                onePar.SetActive(true);
                morePar.SetActive(false);
                if (embattlePattern != EmbattleType.Attack)
                {
                    // A deep clone, so edits to currentEmbattlePos do not touch the stored
                    // per-type lineup until MSGFightType or SaveEmbattle copies them back.
                    currentEmbattlePos = PublicFunction.Clone<Dictionary<uint, ulong[]>>(oneEmbattlePosDic);
                }
                // The one-team cap is the table value plus 4. For example, a MatchHeroNum of 1
                // allows 5 heroes, one for each of forms 31-35.
                MaxSum = DBStore.instance.getPeakArenaFormat((int)type).MatchHeroNum + 4;
                // This running count is replaced when SetOneEmbattle resets `sum` and recounts
                // during SetTroop.
                foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
                {
                    for (int i = 0; i < item.Value.Length; i++)
                    {
                        if (item.Value[i] != 0)
                        {
                            sum++;
                        }
                    }
                }
                break;
            case TopArenaProxy.FightType.three:
                TypeBtn1(false);
                TypeBtn2(true);
                TypeBtn3(false);
                morePar.SetActive(true);
                onePar.SetActive(false);
                if (embattlePattern != EmbattleType.Attack)
                {
                    // Guard mode edits a clone of the stored three-team lineup. In attack mode the
                    // PlayerPrefs data loaded earlier stays in place.
                    currentEmbattlePos = PublicFunction.Clone<Dictionary<uint, ulong[]>>(threeEmbattlePosDic);
                }
                // No +4 here. In three- and six-team play MatchHeroNum is the cap for each troop.
                MaxSum = DBStore.instance.getPeakArenaFormat((int)type).MatchHeroNum;
                foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
                {
                    // Counted separately for each form, so each troop button shows its own n/max.
                    int type1Sum = 0;
                    for (int j = 0; j < item.Value.Length; j++)
                    {
                        if (item.Value[j] != 0)
                        {
                            type1Sum++;
                        }
                    }
                    // Form ids 36-38 map to troop buttons 0-2. A form id outside that range would
                    // index past TroopBtnS.
                    GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)item.Key - 36].gameObject, "Num").gameObject;
                    // Example: form 37 holding three heroes with MaxSum 6 writes [b]3/6 on
                    // TroopBtnS[1]. [b] is NGUI bold markup.
                    NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", type1Sum, MaxSum);
                }
                break;
            case TopArenaProxy.FightType.six:
                TypeBtn1(false);
                TypeBtn2(false);
                TypeBtn3(true);
                morePar.SetActive(true);
                onePar.SetActive(false);
                if (embattlePattern != EmbattleType.Attack)
                {
                    currentEmbattlePos = PublicFunction.Clone<Dictionary<uint, ulong[]>>(sixEmbattlePosDic);
                }
                MaxSum = DBStore.instance.getPeakArenaFormat((int)type).MatchHeroNum;
                foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
                {
                    int type1Sum = 0;
                    for (int j = 0; j < item.Value.Length; j++)
                    {
                        if (item.Value[j] != 0)
                        {
                            type1Sum++;
                        }
                    }
                    // Form ids 39-41 map to troop buttons 0-2.
                    GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)item.Key - 39].gameObject, "Num").gameObject;
                    NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", type1Sum, MaxSum);
                }
                break;
        }
        
        // SetTroop does all the drawing, so a type switch rebuilds the enemy preview, the hero
        // list, the slots and the markers.
        SetTroop(EmbattleTroops.one);
    }
    /// <summary>
    /// Chooses the slot redraw for the current fight type. One-team play draws the five single-hero
    /// forms. Three- and six-team play draw the active troop.
    /// </summary>
    void SetGuard()
    {
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                SetOneEmbattle();
                break;
            case TopArenaProxy.FightType.three:
            case TopArenaProxy.FightType.six:
                SetMoreEmbattle();
                break;
        }
    }
    #endregion
    void SetAttack()
    {
    }
    /// <summary>
    /// Builds an enemy hero item from the first... last HeroShowInfo whose tid matches; if none
    /// matches a default HeroShowInfo is used.
    /// </summary>
    private GameObject emenyObj(ulong tid, List<HeroShowInfo> heros)
    {
        GameObject HeroItem = EmbattleHeroItem((int)tid);
        HeroItem.gameObject.SetActive(true);
        
        // Starts as a default object, so info is non-null here unless the matched list entry is
        // itself null.
        HeroShowInfo info = new HeroShowInfo();
        for (int i = 0; i < heros.Count; i++)
        {
            if (heros[i].tid == tid)
            {
                info = heros[i];
            }
        }
        if (info != null)
        {
            HeroItem.gameObject.SetActive(true);
            GameObject icon = null;
            // Unity's Destroy takes effect at the end of the frame, so the collider and
            // drag-scroll are still attached while the rest of this method runs.
            Destroy(HeroItem.GetComponent<BoxCollider>());
            Destroy(HeroItem.GetComponent<UIDragScrollView>());
            Transform tras = HeroItem.GetComponent<Transform>();
            
            bool foundBtn = false;
            // A child whose name contains Btn is passed to GetIconByKey for reuse. If none is
            // found, an icon is requested with null.
            for (int i = 0; i < tras.childCount; i++)
            {
                GameObject child = tras.GetChild(i).gameObject;
                if (child.name.Contains("Btn"))
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, (int)info.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                    foundBtn = true;
                }
            }
            if (!foundBtn)
            {
                icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
            }
            // Renamed to Btn so that a later pass over this item finds the same child.
            icon.name = "Btn";
            icon.transform.parent = HeroItem.transform;
            icon.transform.localScale = Vector3.one;
            icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.level);
            HeroItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
            HeroItem.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
            HeroItem.GetComponent<UIIconManager>().SetArmsIcon((int)info.dwFashionId, (int)info.armsLv);
            icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
            icon.GetComponent<BoxCollider>().enabled = false;

            icon.GetComponent<UIIconManager>().SetStar((int)info.star, false);
            
        }
        return HeroItem;
    }
    /// <summary>
    /// Redraws the six slots of the active troop and recomputes sum, total power and total speed
    /// from scratch. Slots with uid 0 lose their item. A uid missing from heroSortDic is neither
    /// drawn nor counted.
    /// </summary>
    void SetMoreEmbattle()
    {
        
        totalForce = 0;
        totalSpeed = 0;
        #region null
        // Handlers and back-references are set on every redraw. Assigning onClick again replaces
        // the handler rather than adding a second one.
        for (int j = 0; j < efpMore.Length; j++)
        {
            // Each slot is given a reference back to this window so drag moves can call
            // SetHeroEnterCamp, MSGSelectItem and MSGCloseItem.
            efpMore[j].GetComponent<TopArenaEmbattleItemMove>().taew = this;
            // A tap on a slot goes to MSGUnBattle, whose slot branch needs a non-zero muid. A slot
            // that holds no hero is therefore not cleared again.
            UIEventListener.Get(efpMore[j].gameObject).onClick = MSGUnBattle; 
        }
        #endregion
        sum = 0;
        // Throws KeyNotFoundException when currentEmbattlePos has no entry for the active form id,
        // for example in guard mode when the server sent no team with that id.
        ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
        for (int j = 0; j < tt.Length;j++)
        {
            if (tt[j] != 0)
            {
                if (heroSortDic.ContainsKey(tt[j]))
                {
                    sum++;
                    // Slot j is redrawn from the hero's data. SetMoreEmbattlePosData destroys the
                    // slot's old item first.
                    SetMoreEmbattlePosData(j, heroSortDic[tt[j]].heroBase);
                    // Example: heroes with MaxFight 1200 and 800 give totalForce 2000, and
                    // moreFightLabel shows [b]2000.
                    totalForce += heroSortDic[tt[j]].heroBase.MaxFight;
                    totalSpeed += heroSortDic[tt[j]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }
            else
            {
                if (efpMore[j].item != null)
                {
                    // Clearing mtid and muid marks the slot as empty for the slot branch of
                    // MSGUnBattle.
                    efpMore[j].mtid = 0;
                    efpMore[j].muid = 0;
                    Object.DestroyImmediate(efpMore[j].item);
                    efpMore[j].item = null;
                }
            }
        }
        moreFightLabel.text = string.Format("[b]{0}", totalForce);
        moreSpeedLabel.text = string.Format("[b]{0}", totalSpeed);
        // The power and speed rows are hidden while the troop totals are 0.
        moreFightLabel.transform.parent.gameObject.SetActive(totalForce > 0);
        moreSpeedLabel.transform.parent.gameObject.SetActive(totalSpeed > 0);
    }
    /// <summary>
    /// 设置英雄的位置与item
    /// </summary>
    /// <param name="i">英雄的位置</param>
    /// <param name="info">英雄的信息</param>
    void SetMoreEmbattlePosData(int i, RecruitHero info)
    {
        // muid and mtid both receive the uid, mtid as an int. MSGUnBattle reads muid to find the
        // slot's hero in heroSortDic.
        efpMore[i].mtid = (int)info.Uid;
        efpMore[i].muid = info.Uid;
        if (efpMore[i].item != null)
        {
            // DestroyImmediate removes the old item within this call, so it is gone before the new
            // item is parented to the slot.
            Object.DestroyImmediate(efpMore[i].item);
        }
        // The prefab copy loses its collider and drag-scroll, so the slot itself receives clicks
        // and drags, not the item.
        GameObject HeroItem = EmbattleHeroItem((int)info.SkinID);
        HeroItem.gameObject.SetActive(true);
        
            Destroy(HeroItem.GetComponent<BoxCollider>());
            Destroy(HeroItem.GetComponent<UIDragScrollView>());
            GameObject icon = null;
        
            Transform tras = HeroItem.GetComponent<Transform>();

            bool foundBtn = false;
            // Reuses a child whose name contains Btn, as emenyObj does. Whether the prefab copy
            // has such a child decides which call builds the icon.
            for (int j = 0; j < tras.childCount; j++)
            {
                GameObject child = tras.GetChild(j).gameObject;
                if (child.name.Contains("Btn"))
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                    foundBtn = true;
                }
            }
            if (!foundBtn)
            {
                icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
            }
            icon.name = "Btn";
            icon.transform.parent = HeroItem.transform;
            icon.transform.localScale = Vector3.one;
            // Level, frame, awake level, arms and the camp-rank icon come from the RecruitHero.
            // The icon's own collider is turned off so that it does not take the slot's taps.
            icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
            icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
            icon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
            icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.SkinID, info.GetHeroArms.GetLevel);
            icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
            icon.GetComponent<BoxCollider>().enabled = false;
            
            icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
        
        // The item gets the lineup background sprite, resized by MakePixelPerfect. Its name label
        // is hidden a few lines below.
        HeroItem.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        HeroItem.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        icon.transform.localPosition = new Vector3(0, 4.0f, 0);
        HeroItem.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        // The slot's drag component gets the hero uid and the slot pos, so a drag that starts from
        // this slot knows which hero and place it carries.
        efpMore[i].GetComponent<TopArenaEmbattleItemMove>().uid = info.Uid;
        efpMore[i].GetComponent<TopArenaEmbattleItemMove>().tid = (int)info.Uid;
        efpMore[i].GetComponent<TopArenaEmbattleItemMove>().pos = efpMore[i].pos;
        HeroItem.GetComponent<UI_EmbattleHeroItem>().pos = efpMore[i].pos;
        HeroItem.transform.parent =efpMore[i].transform;
        HeroItem.transform.localScale = Vector3.one;
        HeroItem.transform.localPosition = Vector3.zero;
        // Stored so that later redraws, removals and MoveOverItem can find the item and destroy or
        // show it.
        efpMore[i].item = HeroItem;
    }
    /// <summary>
    /// Redraws the one-team layout. Every non-empty form contributes the hero to slot (form id -
    /// 31), so form 31 goes to efpOne[0] and form 35 to efpOne[4].
    /// </summary>
    void SetOneEmbattle()
    {
        totalForce = 0;
        totalSpeed = 0;
        #region null
        // Same wiring as SetMoreEmbattle, applied to the five one-team slots.
        for (int j = 0; j < efpOne.Length; j++)
        {
            efpOne[j].GetComponent<TopArenaEmbattleItemMove>().taew = this;
            UIEventListener.Get(efpOne[j].gameObject).onClick = MSGUnBattle; 
        }
        #endregion
        // Recounted over every form, because one-team play counts heroes across forms 31-35
        // against a single MaxSum. Example: forms 31 and 33 filled give sum 2.
        sum = 0; 
        foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
        {
            for (int i = 0; i < item.Value.Length; i++)
            {
                if (item.Value[i] != 0)
                {
                    // A uid not in heroSortDic, such as a hero the player no longer owns, is
                    // skipped and not counted.
                    if (heroSortDic.ContainsKey(item.Value[i]))
                    {
                        sum++;
                        // Only index 1 holds a hero in one-team forms. Any other non-zero index
                        // would still land in the same slot and replace the earlier item.
                        SetOneEmbattlePosData((int)item.Key - 31, heroSortDic[item.Value[i]].heroBase);
                        totalForce += heroSortDic[item.Value[i]].heroBase.MaxFight;
                        totalSpeed += heroSortDic[item.Value[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                    }
                }
            }
        }
        // Unlike SetMoreEmbattle, the one-team rows are not hidden when the totals are 0.
        oneFightLabel.text = string.Format("[b]{0}", totalForce);
        oneSpeedLabel.text =  string.Format("[b]{0}", totalSpeed);
    }

    /// <summary>
    /// 设置英雄位置与对应item的信息
    /// </summary>
    /// <param name="i">英雄位置</param>
    /// <param name="info">英雄信息</param>
    void SetOneEmbattlePosData(int i, RecruitHero info)
    {
        // Same item build as SetMoreEmbattlePosData, for efpOne[i], where i is the form id minus
        // 31.
        efpOne[i].mtid = (int)info.Uid;
        efpOne[i].muid = info.Uid;
        if (efpOne[i].item != null)
        {
            Object.DestroyImmediate(efpOne[i].item);
        }
        GameObject HeroItem = EmbattleHeroItem((int)info.SkinID);
        HeroItem.gameObject.SetActive(true);
        
            Destroy(HeroItem.GetComponent<BoxCollider>());
            Destroy(HeroItem.GetComponent<UIDragScrollView>());
            GameObject icon = null;
        
            Transform tras = HeroItem.GetComponent<Transform>();

            bool foundBtn = false;
            for (int j = 0; j < tras.childCount; j++)
            {
                GameObject child = tras.GetChild(j).gameObject;
                if (child.name.Contains("Btn"))
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                    foundBtn = true;
                }
            }
            if (!foundBtn)
            {
                icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
            }
            icon.name = "Btn";
            icon.transform.parent = HeroItem.transform;
            icon.transform.localScale = Vector3.one;
            icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
            icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
            icon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
            icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
            icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
            icon.GetComponent<BoxCollider>().enabled = false;
            
            icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
       
        HeroItem.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        HeroItem.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();

        icon.transform.localPosition = new Vector3(0, 4.0f, 0);
        HeroItem.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        // The slot's drag component gets uid and pos here too. One-team slot positions are
        // 1-based, matching the fpos and tpos that SetHeroEnterCamp receives.
        efpOne[i].GetComponent<TopArenaEmbattleItemMove>().uid = info.Uid;
        efpOne[i].GetComponent<TopArenaEmbattleItemMove>().tid = (int)info.Uid;
        efpOne[i].GetComponent<TopArenaEmbattleItemMove>().pos = efpOne[i].pos;
        HeroItem.transform.parent = efpOne[i].transform;
        
        GameObject sente = PublicFunction.GetComponentByLocalPath<Transform>(efpOne[i].gameObject, "Sente").gameObject;
        HeroItem.transform.localScale = Vector3.one;
        HeroItem.transform.localPosition = Vector3.zero;
        efpOne[i].item = HeroItem;
    }
    /// <summary>
    /// Rebuilds the scrolling hero list. Every owned hero is sorted with CommonDefine.SortHeroList
    /// and tagged with the form id and slot index of the lineup it is in. A hero that is in no
    /// lineup keeps form id 0 and pos 0.
    /// </summary>
    void SetHeroList()
    {
        #region heroSort
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        List<RecruitHero> list = new List<RecruitHero>(heroproxy.HeroDataDic.Values);
        // Rebuilt on every call, so a hero that has left HeroDataDic drops out of both the list
        // and the lookups made by SetGuard and the tap handlers.
        heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase>();
        // Sorted before the loop, so topArenaHeroBaseList and the wrap rows follow the order given
        // by CommonDefine.SortHeroList.
        list.Sort(CommonDefine.SortHeroList);
        topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase>();
        for (int i = 0; i < list.Count; i++)
        {
            TopArenaProxy.TopArenaHeroBase data = new TopArenaProxy.TopArenaHeroBase();
            data.heroBase = list[i];
            // Tags each hero with its place: embattleType holds the form id and pos the array
            // index. InitHeroItemData turns these into the troop badge and the cell's pos.
            foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
            {
                for (int j = 0; j < item.Value.Length; j++)
                {
                    // If a uid appears in more than one form, the last one enumerated wins.
                    if (item.Value[j] == list[i].Uid)
                    {
                        data.pos = j;
                        data.embattleType = item.Key;
                    }
                }
            }
            topArenaHeroBaseList.Add(data);
            // Dictionary.Add throws if two heroes share a uid.
            heroSortDic.Add(list[i].Uid, data);

        }
        #endregion
        NewShowHeroItem(topArenaHeroBaseList);
    }
    /// <summary>
    /// Heroes in display order. Wrap cell index n binds entry n in InitHeroItemData.
    /// </summary>
    private List<TopArenaProxy.TopArenaHeroBase> topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase>();
    /// <summary>
    /// Sizes the wrap list. Each wrap row holds EachTypeNum heroes, so the row count is the hero
    /// count divided by EachTypeNum and rounded up. For example, 13 heroes at 5 per row gives (13 +
    /// 2) / 5 = 3 rows, and 0 heroes gives 0 rows.
    /// </summary>
    void NewShowHeroItem(List<TopArenaProxy.TopArenaHeroBase> hero)
    {
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        num = hero.Count;
        if (num % EachTypeNum == 0) 
            wrap.maxNum = num / EachTypeNum;
        else 
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        if (num <= EachTypeNum && num > 0)  
            wrap.maxNum = 1;
        wrap.first = 0.0f;
        // The wrap hands InitHeroItemDataMain a row object together with its row index.
        wrap.updateItemCallback = InitHeroItemDataMain;
        wrap.Reset(false);
        // Scrolling is turned off when all rows fit, which is taken to be four rows or fewer.
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Fills one wrap row. Its "Item" child shows hero index*EachTypeNum, and the clones named
    /// Item0..Item(EachTypeNum-2) show the following heroes. For example, row 2 at 5 per row shows
    /// heroes 10-14.
    /// </summary>
    void InitHeroItemDataMain(GameObject item, int index)
    {
        // isTrue[k] records whether clone Itemk is already present in this row.
        List<bool> isTrue = new List<bool>();
        GameObject itemData = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> cloneObjList = new List<GameObject>();
        // A row needs EachTypeNum - 1 clones beside the original "Item".
        for (int i = 0; i < EachTypeNum - 1; i++)
        {

            isTrue.Add(false);
        }
        // Clones are siblings of the original Item under the same parent, so the search walks that
        // parent's children.
        Transform pa = itemData.transform.parent;
        for (int i = 0; i < pa.childCount; i++)
        {
            GameObject child = pa.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                // The original is named exactly Item, so it matches no Item+j test and is not
                // collected as a clone.
                if (child.name.Contains("Item" + j))
                {
                    isTrue[j] = true;
                    cloneObjList.Add(child);
                }
            }
        }
        for (int i = 0; i < isTrue.Count; i++)
        {
            if (!isTrue[i])
            {
                // Missing clones are created once and then reused. Clone i sits (i + 1) *
                // EachTypeSpacing to the right of the original.
                GameObject NewItem = Instantiate(itemData) as GameObject;
                NewItem.transform.parent = itemData.transform.parent;
                // Example: with spacing 110 and the original at x = -200, Item0 goes to -90 and
                // Item1 to 20.
                NewItem.transform.localPosition = new Vector3(itemData.transform.localPosition.x + (i + 1) * EachTypeSpacing, itemData.transform.localPosition.y, itemData.transform.localPosition.z);
                NewItem.transform.localScale = Vector3.one;
                NewItem.name = "Item" + i;
                isTrue[i] = true;
                cloneObjList.Add(NewItem);
            }
        }
        // From here on, index is the hero index of the row's first cell. Row 3 at 5 per row starts
        // at hero 15.
        index *= EachTypeNum;
        InitHeroItemData(itemData, index);
        for (int i = 0; i < cloneObjList.Count; i++)
        {
            // Clones past the end of the hero list are hidden on the last row.
            if (index + i + 1 >= num)
                cloneObjList[i].SetActive(false);
            else
            {
                cloneObjList[i].SetActive(true);
                // Clone i shows hero index + i + 1, one place to the right of the cell before it.
                InitHeroItemData(cloneObjList[i], index + i + 1);
            }
        }
    }
    /// <summary>
    /// Binds one hero from topArenaHeroBaseList to a list cell. It chooses the cell's click handler
    /// and cover state, and it sets `pos` so a tap knows which slot to clear.
    /// </summary>
    void InitHeroItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        bool foundBtn = false;
        GameObject icon = null;

        Transform tras = item.transform;
        item.transform.localScale = Vector3.one * 0.9f;
        TopArenaProxy.TopArenaHeroBase hb = new TopArenaProxy.TopArenaHeroBase();
        hb = topArenaHeroBaseList[index];
        for (int i = 0; i < tras.childCount; i++)
        {
            GameObject child = tras.GetChild(i).gameObject;
            // A cell recycled by the wrap already has a BtnIcon child from an earlier bind. It is
            // passed to GetIconByKey so the cell keeps a single icon.
            if (child.name.Contains("BtnIcon"))
            {
                icon = Game.GetResourceManager().GetIconByKey(child, (int)hb.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                foundBtn = true;
            }
        }
        if (!foundBtn)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)hb.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)hb.heroBase.SkinID, CampProxy.mLastSelfRank);
        icon.transform.parent = item.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        // Named BtnIcon so that the next bind of this cell finds it.
        icon.name = "BtnIcon";
        // The icon's collider is off so that taps reach the cell, whose click handler is chosen
        // below.
        icon.GetComponent<BoxCollider>().enabled = false;
        // The checked frame stays off. SetOneIconItem and SetMoreIconItem mark placed heroes with
        // the cover instead.
        icon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)hb.heroBase.Level);
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)hb.heroBase.EvolutionID);
        icon.GetComponent<UIIconManager>().SetHeroAwake(hb.heroBase.HeroTalentData.AwakeLevel);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int)hb.heroBase.Uid, hb.heroBase.GetHeroArms.GetLevel);
        icon.GetComponent<UIIconManager>().SetStar(hb.heroBase.Star, false);
        icon.GetComponent<UIIconManager>().ActiveIconName(false);
        EmbattleProxy embProxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        UISprite TroopsObj = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Troops");
        // Badge, click handler and pos depend on the fight type. SetOneIconItem and
        // SetMoreIconItem decide the handler and the cover.
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                SetOneIconItem(item, icon, hb);
                // In one-team mode pos is the form id minus 30, giving 1-5, which is the 1-based
                // slot. In more-team modes pos is the slot index plus 1.
                item.GetComponent<UI_EmbattleHeroItem>().pos = (int)hb.embattleType - 30;
                // The troop badge number comes from the form id: one-team 31-35 -> 1-5, three-team
                // 36-38 -> 1-3, six-team 39-41 -> 1-3. Heroes in no lineup get an out-of-range
                // number, but their Troops sprite is hidden by SetOneIconItem/SetMoreIconItem.
                TroopsObj.spriteName = TroopsSprName((int)hb.embattleType - 30);
                break;
            case TopArenaProxy.FightType.six:
                // Example: a hero in six-team form 40 gets the badge sprite SG_UI_BTOPPVP_2.
                TroopsObj.spriteName = TroopsSprName((int)hb.embattleType - 38);
                SetMoreIconItem(item, icon, hb);
                item.GetComponent<UI_EmbattleHeroItem>().pos = hb.pos + 1;
                break;
            case TopArenaProxy.FightType.three:
                SetMoreIconItem(item, icon, hb);
                item.GetComponent<UI_EmbattleHeroItem>().pos = hb.pos + 1;
                TroopsObj.spriteName = TroopsSprName((int)hb.embattleType - 35);
                break;
        }
        TroopsObj.MakePixelPerfect();
        // MSGUpBattle reads uid to find the hero in heroSortDic and tid to read its row from
        // DBStore. MSGUnBattle reads uid.
        item.GetComponent<UI_EmbattleHeroItem>().uid = hb.heroBase.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = hb.heroBase.HeroDB.HeroID;
    }
    string TroopsSprName(int index)
    {
        // Example: troop number 2 gives SG_UI_BTOPPVP_2.
        return string.Format("SG_UI_BTOPPVP_{0}", index);
    }
    /// <summary>
    /// Any hero in any one-team form is covered, and tapping it removes it. Every other hero can be
    /// tapped to add it.
    /// </summary>
    void SetOneIconItem(GameObject go, GameObject icon, TopArenaProxy.TopArenaHeroBase heroBase)
    {
        bool isPlaced = false;
        foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
        {
            for (int i = 0; i < item.Value.Length; i++)
            {
                // Zero entries are skipped, so empty slots match no hero.
                if (item.Value[i] != 0)
                {
                    if (heroBase.heroBase.Uid == item.Value[i])
                    {
                        isPlaced = true;
                        // The scan does not stop at a match. A later match sets the same state
                        // again.
                        UIEventListener.Get(go).onClick = MSGUnBattle;
                        icon.GetComponent<UIIconManager>().EmbattleCover(true);
                        icon.GetComponent<UIIconManager>().ShowIfBattle(false);
                        UISprite TroopSprite = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
                        TroopSprite.gameObject.SetActive(true);
                    }
                }
            }
        }
        if (!isPlaced)
        {

            // Reached when no form holds the hero: a tap adds it, the cover is off and the troop
            // badge is hidden.
            UIEventListener.Get(go).onClick = MSGUpBattle;
            icon.GetComponent<UIIconManager>().EmbattleCover(false);
            icon.GetComponent<UIIconManager>().ShowIfBattle(false);
            UISprite TroopSprite = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
            TroopSprite.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// A hero in the active troop can be tapped to remove it. A hero in another troop of the same
    /// fight type is covered and its click is cleared, so one hero can never be in two troops at
    /// once.
    /// </summary>
    void SetMoreIconItem(GameObject go, GameObject icon, TopArenaProxy.TopArenaHeroBase heroBase)
    {
        bool isPlaced = false;
        foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
        {
            for (int i = 0; i < item.Value.Length; i++)
            {
                if (item.Value[i] == heroBase.heroBase.Uid)
                {
                    isPlaced = true;

                    // The hero is in the troop being edited. It is covered, its badge shows, and a
                    // tap removes it.
                    if (item.Key == (uint)embattleType)
                    {
                        isPlaced = true;
                        UIEventListener.Get(go).onClick = MSGUnBattle;
                        icon.GetComponent<UIIconManager>().EmbattleCover(true);
                        icon.GetComponent<UIIconManager>().ShowIfBattle(false);
                        UISprite TroopSprite = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
                        TroopSprite.gameObject.SetActive(true);
                    }
                    else
                    {
                        isPlaced = true;
                        // Clearing onClick makes the cell ignore taps while the hero belongs to
                        // another troop.
                        UIEventListener.Get(go).onClick = null;
                        icon.GetComponent<UIIconManager>().EmbattleCover(true);
                        icon.GetComponent<UIIconManager>().ShowIfBattle(false);
                        UISprite TroopSprite = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
                        TroopSprite.gameObject.SetActive(true);
                    }
                }
            }
        }
        // The hero is in no troop of this fight type. It is uncovered, its badge is hidden, and a
        // tap adds it.
        if (!isPlaced)
        {
            UIEventListener.Get(go).onClick = MSGUpBattle;
            icon.GetComponent<UIIconManager>().EmbattleCover(false);
            icon.GetComponent<UIIconManager>().ShowIfBattle(false);
            UISprite TroopSprite = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
            TroopSprite.gameObject.SetActive(false);
        }


    }
    



    #region Move
    /// <summary>
    /// Adds the tapped list hero to the active lineup. If the cap is reached, it warns and flashes
    /// every slot instead.
    /// </summary>
    void MSGUpBattle(GameObject go)
    {
        int fightVal = 0;
        int speedVal = 0;
        // The cap is checked before the job rules, so a full lineup gets the cap message even for
        // a hero whose job is not allowed.
        if (sum >= MaxSum)
        {
            Game.GetAudioManager().PlayUIAudio(1002, 0f);  
            // sum is set back to MaxSum, so a count above the cap is pulled back down to it.
            sum = MaxSum;
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormEro000003"));
            // Every slot of the shown layout flashes for twoTime to show that there is no room.
            switch (embattleFightType)
            {
                case TopArenaProxy.FightType.one:
                    for (int i = 0; i < efpOne.Length; i++)
                    {
                        efpOne[i].EffOne(twoTime);
                    }
                    break;
                case TopArenaProxy.FightType.three:
                case TopArenaProxy.FightType.six:
                    for (int i = 0; i < efpMore.Length; i++)
                    {
                        efpMore[i].EffOne(twoTime);
                    }
                    break;
            }
            // Returns before ShowNoIcon and RefreshList, so nothing is redrawn after a refused
            // add.
            return;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700013, 0f);
            // The list cell's tid is the hero template id, which the job check uses.
            Hero heroRow = DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // The template id is passed, and embattleHeroCountMeet uses it with getHero.
            if (embattleHeroCountMeet(heroRow.HeroID))
            {
                if (embattleFightType == TopArenaProxy.FightType.one)
                {
                    // One-team mode: the hero goes into the first form in enumeration order whose
                    // six entries are all 0, and is stored at index 1.
                    foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
                    {
                        // bl becomes true when the form has any hero, so the new hero can go only
                        // into a fully empty form.
                        bool bl = false;
                        for (int i = 0; i < item.Value.Length; i++)
                        {
                            if (item.Value[i] != 0)
                            {
                                bl = true;
                                break;
                            }

                        }
                        if (!bl)
                        {

                            // The slot is drawn before SetMoveEmbattlePos runs, because that
                            // method hides efp.item while a copy flies in from the tapped cell.
                            // MoveOverItem shows the item again.
                            SetOneEmbattlePosData((int)item.Key - 31, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                            SetMoveEmbattlePos(go.transform.position, (int)item.Key - 31, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpOne[(int)item.Key - 31]);
                            // Incremental update: sum and the totals grow by this one hero instead
                            // of being recounted.
                            sum++;
                            totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                            totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                            // Cast to int, so fractional totals are truncated before the
                            // difference is animated.
                            speedVal = (int)(totalSpeed - originalSpeed);
                            fightVal = (int)(totalForce - originalFight);
                            // A running counter tween is stopped before a new one starts. That way
                            // its oncomplete never runs, and originalFight/originalSpeed keep the
                            // base that fightVal and speedVal were measured from.
                            Component[] components = gameObject.GetComponents(typeof(iTween));
                            if (components.Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                            }
                            // The label animates from the last settled total up to the new one.
                            // For example, with originalFight 1000 and a new total of 1500, fightVal is
                            // 500 and the label runs 1000 -> 1500. FightMoveOver then stores 1500
                            // as the new base.
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightVal, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedVal, "time", 0.5, "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
                            // In one-team play the troop buttons are hidden, but the Num label of
                            // the button for the current embattleTroop is still updated.
                            GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                            NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                            // Written after drawing. currentEmbattlePos is the lineup that saving,
                            // closing and combat read.
                            currentEmbattlePos[item.Key][1] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                            efpOne[(int)item.Key - 31].EffOne(oneTime);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = (int)item.Key - 30;
                            // Stops after the first empty form, so one tap places one hero.
                            break;
                        }
                    }
                }
                else
                {
                    #region NextEmbattle
                    // Slot order depends on job. Dragoon and Oracle take the first free slot from
                    // 0-5. Infantry, Archer and Cavalry try slots 3-5 first and fall back to 0-2.
                    switch (heroRow.Job)
                    {
                        case (int)CommonDefine.HeroIndividualType.Dragoon:
                        case (int)CommonDefine.HeroIndividualType.Oracle:
                            for (int i = 0; i <= 5; i++)
                            {
                                // The first empty index in 0-5 wins. Example: with slots 0 and 1
                                // filled, the hero goes to slot 2.
                                if (currentEmbattlePos[(uint)((int)embattleType)][i] == 0)
                                {
                                    SetMoreEmbattlePosData(i, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                                    SetMoveEmbattlePos(go.transform.position, i, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpMore[i]);
                                    sum++;
                                    totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                                    totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                                    fightVal = (int)(totalForce - originalFight);
                                    speedVal = (int)(totalSpeed - originalSpeed);
                                    Component[] components = gameObject.GetComponents(typeof(iTween));
                                    if (components.Length != 0)
                                    {
                                        iTween.StopByName(gameObject, "MoveMaxFightValue");
                                        iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                                    }
                                    iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightVal, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                                    iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedVal, "time", 0.5, "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
                                    GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                                    NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                                    // The uid is stored at the same index as the slot just drawn,
                                    // which keeps currentEmbattlePos and efpMore aligned.
                                    currentEmbattlePos[(uint)((int)embattleType)][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                    efpMore[i].EffOne(oneTime);
                                    // pos i + 1 lets the cell name its slot in 1-based form.
                                    go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;

                                    // Leaves the slot search once one hero is placed.
                                    break;
                                }
                            }
                            break;
                        case (int)CommonDefine.HeroIndividualType.Infantry:
                        case (int)CommonDefine.HeroIndividualType.Archer:
                        case (int)CommonDefine.HeroIndividualType.Cavalry:
                            // Set when one of slots 3-5 took the hero, so the 0-2 search below is
                            // skipped.
                            bool IsNextEmbattle = false;
                            // Example: with slots 3 and 4 filled and 5 empty, the hero goes to 5.
                            // With 3-5 all full and slot 1 the first empty front slot, it goes to
                            // 1.
                            for (int i = 3; i < 6; i++)
                            {
                                if (currentEmbattlePos[(uint)((int)embattleType)][i] == 0)
                                {
                                    IsNextEmbattle = true;
                                    SetMoreEmbattlePosData(i, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                                    SetMoveEmbattlePos(go.transform.position, i, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpMore[i]);
                                    sum++;
                                    totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                                    totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                                    fightVal = (int)(totalForce - originalFight);
                                    speedVal = (int)(totalSpeed - originalSpeed);
                                    Component[] components = gameObject.GetComponents(typeof(iTween));
                                    if (components.Length != 0)
                                    {
                                        iTween.StopByName(gameObject, "MoveMaxFightValue");
                                        iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                                    }
                                    iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightVal, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                                    iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedVal, "time", 0.5, "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
                                    GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                                    NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                                    currentEmbattlePos[(uint)((int)embattleType)][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                    go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                                    efpMore[i].EffOne(oneTime);
                                    break;
                                }
                            }
                            if (!IsNextEmbattle)
                            {
                                // Fallback search of the front slots 0-2, used when slots 3-5 had
                                // no room.
                                for (int i = 0; i < 3; i++)
                                {
                                    if (currentEmbattlePos[(uint)((int)embattleType)][i] == 0)
                                    {
                                        SetMoreEmbattlePosData(i, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                                        SetMoveEmbattlePos(go.transform.position, i, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpMore[i]);
                                        sum++;
                                        totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                                        totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                                        fightVal = (int)(totalForce - originalFight);
                                        speedVal = (int)(totalSpeed - originalSpeed);
                                        Component[] components = gameObject.GetComponents(typeof(iTween));
                                        if (components.Length != 0)
                                        {
                                            iTween.StopByName(gameObject, "MoveMaxFightValue");
                                            iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                                        }
                                        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightVal, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                                        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedVal, "time", 0.5, "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
                                        GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                                        NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                                        currentEmbattlePos[(uint)((int)embattleType)][i] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                        efpMore[i].EffOne(oneTime);
                                        go.GetComponent<UI_EmbattleHeroItem>().pos =i + 1;
                                        break;
                                    }
                                }
                            }
                            break;
                    }
                    #endregion
                }
                // Once placed, the list cell's next tap removes the hero.
                UIEventListener.Get(go).onClick = MSGUnBattle;
            }
            else
            {
                // embattleHeroCountMeet sets noEmabttleBl when the job is in the format but its
                // quota is full. Otherwise the job is not allowed at all. Each case gets its own
                // message.
                if (noEmabttleBl)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDC06"));
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("WuShuang000057"));
                }
                return;

            }
        }
        // Refreshes the empty-slot markers and the list covers after the add.
        ShowNoIcon();
        wrap.RefreshList();
    }
    /// <summary>
    /// Removes a hero. `go` is either a formation slot (EmbattleFormationPos with a non-zero muid)
    /// or a list cell (UI_EmbattleHeroItem). Both branches undo what MSGUpBattle did: clearing the
    /// slot, lowering sum and the totals, and animating the counter.
    /// </summary>
    void MSGUnBattle(GameObject go)
    {
        int fightVal = 0;
        int speedVal = 0;
        // Slot branch: go is a formation slot that currently holds a hero.
        if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700014, 0f);          
            if (embattleFightType == TopArenaProxy.FightType.one)
            {
                // A slot's pos is 1-based, so pos - 1 indexes efpOne/efpMore.
                SetMoveEmbattleOver(efpOne[(go.GetComponent<EmbattleFormationPos>().pos) - 1].transform.position, heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);
            }
            else
            {
                SetMoveEmbattleOver(efpMore[(go.GetComponent<EmbattleFormationPos>().pos) - 1].transform.position, heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);
            }
            // The slot item is destroyed at once, after the removal effect has been started from
            // the slot's position.
            Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
            go.GetComponent<EmbattleFormationPos>().item = null;
            // The uid is saved before muid is cleared, because the power and speed subtraction
            // below still needs it.
            ulong check = go.GetComponent<EmbattleFormationPos>().muid;
            go.GetComponent<EmbattleFormationPos>().muid = 0;
            go.GetComponent<EmbattleFormationPos>().mtid = 0;
            // The slot's drag component is cleared too, so a drag from this now-empty slot carries
            // uid 0.
            if (embattleFightType == TopArenaProxy.FightType.one)
            {
                efpOne[(go.GetComponent<EmbattleFormationPos>().pos) - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                efpOne[(go.GetComponent<EmbattleFormationPos>().pos) - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                // In one-team mode, slot pos belongs to form pos + 30, and the hero sits at index
                // 1.
                currentEmbattlePos[(uint)go.GetComponent<EmbattleFormationPos>().pos + 30][1] = 0;
            }
            else
            {
                efpMore[(go.GetComponent<EmbattleFormationPos>().pos) - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                efpMore[(go.GetComponent<EmbattleFormationPos>().pos) - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                currentEmbattlePos[(uint)((int)embattleType)][go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
            }
            // Decremented before the label is rewritten, so the label shows the new count.
            sum--;
            GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
            NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
            totalForce -= heroSortDic[check].heroBase.MaxFight;
            totalSpeed -= heroSortDic[check].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
            // Example: originalFight 2000 and a removed hero with 800 power give fightVal -800,
            // and the label counts down from 2000 to 1200.
            fightVal = (int)(totalForce - originalFight);
            speedVal = (int)(totalSpeed - originalSpeed);
            Component[] components = gameObject.GetComponents(typeof(iTween));
            if (components.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightVal, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedVal, "time", 0.5, "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
        }
        // List-cell branch: go is a list cell whose hero is in the lineup, and the slot is found
        // through HeroPos.
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().uid);
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().pos + ">>>>>>>>>>>>>" + go.GetComponent<UI_EmbattleHeroItem>().uid);
            if (embattleFightType == TopArenaProxy.FightType.one)
            {
                // A list cell finds its slot through HeroPos. If the hero is in no slot, HeroPos
                // returns 0 and the index becomes -1.
                SetMoveEmbattleOver(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].transform.position, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                // HeroPos rescans currentEmbattlePos on each of these calls. The lineup does not
                // change until the last assignment, so every call finds the same slot.
                Object.DestroyImmediate(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item);
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item = null;
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].muid = 0;
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].mtid = 0;
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].EffOne(oneTime);
                // HeroPos is evaluated inside the index before the store happens, so it still
                // finds the hero. A HeroPos call after this line would return 0.
                currentEmbattlePos[(uint)(HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) + 30)][1] = 0;
            }
            else
            {
                SetMoveEmbattleOver(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].transform.position, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                Object.DestroyImmediate(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item);
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item = null;
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].muid = 0;
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].mtid = 0;
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].EffOne(oneTime);
                currentEmbattlePos[(uint)((int)embattleType)][HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1] = 0;
            }
            // Updates sum and the totals the same way as the slot branch, using the cell's uid.
            sum--;
            totalForce -= heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
            totalSpeed -= heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
            fightVal = (int)(totalForce - originalFight);
            speedVal = (int)(totalSpeed - originalSpeed);
            Component[] components = gameObject.GetComponents(typeof(iTween));
            if (components.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightVal, "time", 0.5, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedVal, "time", 0.5, "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
            GameObject NumObj = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
            NumObj.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
            Game.GetAudioManager().PlayUIAudio(1002, 0f);
        }
        // Markers and list covers are refreshed whether or not either branch ran.
        ShowNoIcon();
        wrap.RefreshList();
    }
    /// <summary>
    /// 判断uid是否在当前阵型
    /// </summary>
    /// <param name="uid">武将uid</param>
    /// <returns></returns>
    int HeroPos(ulong uid)
    {
        // Returns the hero's 1-based slot: form id - 30 in one-team mode, or array index + 1 in
        // the active troop. It returns 0 when the uid is not found.
        int value = 0;
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
                {
                    for (int i = 0; i < item.Value.Length; i++)
                    {
                        // Example: a uid stored in form 33 gives 3. The loop does not stop at a
                        // match, so the last form in enumeration order that holds the uid decides.
                        if (item.Value[i] == uid)
                        {
                            value = (int)item.Key - 30;
                        }
                    }
                }
                break;
            case TopArenaProxy.FightType.three:
            case TopArenaProxy.FightType.six:
                ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
                for (int i = 0; i < tt.Length; i++)
                {
                    if (tt[i] == uid)
                    {
                        // Example: the uid at tt[4] gives 5.
                        value = i + 1;
                    }
                }
                break;
        }

        return value;
    }
    #endregion
    /// <summary>
    /// Heros item
    /// </summary>
    /// <param name="tid">this is hero tid</param>
    GameObject EmbattleHeroItem(int tid)
    {
        GameObject item = null;
        // The tid argument is not used. Every item is a plain copy of the heroItem prefab.
        item = Instantiate(heroItem.gameObject) as GameObject;
        item.SetActive(true);
        return item;
    }
    /// <summary>
    /// 判断阵型数组是否全为0
    /// </summary>
    /// <param name="uids"></param>
    /// <returns></returns>
    bool JudgeNoAllZero(ulong[] uids)
    {
        // Returns true when at least one uid is non-zero. An empty array returns false.
        bool value = false;
        for (int i = 0; i < uids.Length; i++)
        {
            if (uids[i] != 0)
            {
                value = true;
            }
        }
        return value;
    }
    /// <summary>
    /// 判断阵型中是否有主角
    /// </summary>
    /// <param name="uids"></param>
    /// <returns></returns>
    bool JudgeNoMainHero(ulong[] uids)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Returns true when any slot holds player.mainRoleID.
        bool value = false;
        for (int i = 0; i < uids.Length; i++)
        {
            if (uids[i] == player.mainRoleID)
            {
                value = true;
            }

        }
        return value;
    }
    /// <summary>
    /// Slot index and hero of the last SetMoveEmbattlePos call.
    /// </summary>
    int heroNum;
    RecruitHero itemInfo;
    /// <summary>
    /// True when the hero's job appears in the format's JoinJob list and the active troop holds
    /// fewer heroes of that job than its count. One-team mode never counts, so only a zero count
    /// blocks it there. Jobs not in the list always return false.
    /// </summary>
    public bool embattleHeroCountMeet(int uid)
    {
        bool value = false;
        // Reset on each call, so MSGUpBattle reads the result of this check alone.
        noEmabttleBl = false;
        SanGuo.DB.Hero heroRow = DBStore.instance.getHero(uid);
        PeakArenaFormat format = DBStore.instance.getPeakArenaFormat((int)embattleFightType);
         // This local sum hides the field of the same name. It counts same-job heroes in the
         // active troop and leaves the lineup count alone.
         int sum = 0;
        int needSum = 0;
        for (int i = 0; i < format.JoinJob.Count; i++)
        {
            if (heroRow.Job == format.JoinJob[i].id)
            {
                value = true;
                noEmabttleBl = true;
                // If the job appears in more than one JoinJob entry, needSum comes from the last
                // such entry, while sum adds up over all of them.
                needSum = format.JoinJob[i].count;
                if (embattleFightType != TopArenaProxy.FightType.one)
                {
                    ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
                    for (int j = 0; j < tt.Length; j++)
                    {
                        // Slot values are cast to int and looked up with getHero. A slot whose
                        // lookup returns null is not counted.
                        if (DBStore.instance.getHero((int)tt[j]) != null)
                        {
                            if (DBStore.instance.getHero((int)tt[j]).Job == format.JoinJob[i].id)
                            {
                                sum++;
                            }
                        }
                    }
                }
            }
        }
        // Example: JoinJob allows Archer with count 2 and the troop holds one counted Archer, so 1
        // < 2 gives true; a second Archer makes 2 < 2 false. A job not in the list leaves needSum
        // 0, and 0 < 0 is false.
        if (sum < needSum)
        {
            value = true;
        }
        else
        {
            value = false;
        }
        return value;
    }
    /// <summary>
    /// Flies a temporary hero item from the tapped list cell to slot `efp`. The real slot item is
    /// hidden until MoveOverItem shows it again and destroys the copy. The copy's pos is the
    /// 0-based slot index, not the 1-based pos used elsewhere.
    /// </summary>
    void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info, EmbattleFormationPos efp)
    {
        heroNum = i;
        itemInfo = info;
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        GameObject icon = null;
        Transform tras = item.GetComponent<Transform>();
        // Requests the icon with null, without searching the copy for an existing Btn child as the
        // slot builders do.
        icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        icon.transform.parent = item.transform;
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        icon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.SkinID, info.GetHeroArms.GetLevel);
        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        icon.GetComponent<BoxCollider>().enabled = false;
        
        icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
        item.GetComponent<UI_EmbattleHeroItem>().pos = i;
        item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        icon.transform.localPosition = new Vector3(0, 4.0f, 0);
        // Parented under movePar, then placed at the tapped cell's world position so the flight
        // starts there.
        item.transform.parent = movePar.transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;
        // Relies on efp.item being set, which MSGUpBattle arranges by drawing the slot first.
        efp.item.gameObject.SetActive(false);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        // iTween runs with islocal, so the slot's world position is converted into this window's
        // local space.
        hashtable.Add("position", base.transform.InverseTransformPoint(efp.transform.position));
        hashtable.Add("time", 0.3f);
        hashtable.Add("islocal", true);
        // MoveOverItem receives the copy through oncompleteparams, reads its pos and destroys it.
        hashtable.Add("oncomplete", "MoveOverItem");
        hashtable.Add("oncompletetarget", base.gameObject);
        hashtable.Add("oncompleteparams", item);
        iTween.MoveTo(item, hashtable);
        Debug.Log("Oright>>>>" + oright + "Pos>>>>>>>>>>" + efp.transform.localPosition);
    }
    /// <summary>
    /// Plays the removal effect. A temporary copy starts at the slot, fades and shrinks over 0.3 s
    /// while moving to x = 0 at the same height, and is then destroyed in MoveOverItemOver.
    /// </summary>
    void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
    {
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        GameObject icon = null;
        Transform tras = item.GetComponent<Transform>();
        bool flag = false;
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        icon.transform.parent = item.transform;
        icon.transform.localScale = Vector3.one;
        icon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        icon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.SkinID, info.GetHeroArms.GetLevel);
        icon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        icon.GetComponent<BoxCollider>().enabled = false;
       
        icon.GetComponent<UIIconManager>().SetStar(info.Star, false);
        item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        icon.transform.localPosition = new Vector3(0, 4.0f, 0);
        item.transform.parent = movePar.transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;
        // GetComponentsInChildren includes the copy's own Transform, so its widgets fade together
        // with the icon's.
        Transform[] trass = item.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trass.Length; i++)
        {
            if (trass[i].GetComponent<UIWidget>() != null)
            {
                TweenAlpha.Begin(trass[i].gameObject, 0.3f, 0);
            }
        }
        TweenScale.Begin(item, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        // The target is world x = 0 at the slot's height, converted to this window's local space
        // because the tween is local.
        hashtable.Add("position", base.transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
        hashtable.Add("time", 0.3f);
        hashtable.Add("islocal", true);
        hashtable.Add("oncomplete", "MoveOverItemOver");
        hashtable.Add("oncompletetarget", base.gameObject);
        hashtable.Add("oncompleteparams", item);
        iTween.MoveTo(item, hashtable);
    }
    void MoveOverItemOver(GameObject go)
    {
        Debug.Log(">>>>>>>>>>>>>>" + go.name);
        // Completion target of the removal tween, which discards the faded copy.
        Destroy(go);
    }
    /// <summary>
    /// The empty-slot markers show only while the cap is not reached. At the cap, every marker is
    /// hidden.
    /// </summary>
    void ShowNoIcon()
    {
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            if (sum < MaxSum)
            {
                for (int i = 0; i < efpOne.Length; i++)
                {
                    // Below the cap, markers of filled slots are left as they are, and only empty
                    // slots have their marker switched on.
                    if (efpOne[i].item == null)
                    {
                        efpOne[i].noIcon.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < efpOne.Length; i++)
                {
                    efpOne[i].noIcon.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (sum < MaxSum)
            {
                for (int i = 0; i < efpMore.Length; i++)
                {
                    if (efpMore[i].item == null)
                    {
                        efpMore[i].noIcon.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < efpMore.Length; i++)
                {
                    efpMore[i].noIcon.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Runs when the power tween finishes. It stores the final total, which becomes the base for
    /// the next animation.
    /// </summary>
    void FightMoveOver(object value)
    {
        // Convert.ToInt32 rounds the boxed float to the nearest whole number.
        originalFight = System.Convert.ToInt32(value);
    }
    void SpeedMoveOver(object value)
    {
        // Speed counterpart of FightMoveOver. The stored value becomes originalSpeed for the next
        // speed tween.
        originalSpeed = System.Convert.ToInt32(value);
    }
    /// <summary>
    /// pos on this temporary item is the 0-based slot index set by SetMoveEmbattlePos.
    /// </summary>
    void MoveOverItem(GameObject go)
    {
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            // The slot item is shown only if it still exists. A removal or swap during the 0.3 s
            // flight leaves it null.
            if (efpOne[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
            {
                efpOne[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
            }
        }
        else
        {
            if (efpMore[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
            {
                efpMore[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
            }
        }
        // Destroys the flying copy once the real item is visible again.
        Destroy(go);
    }
    void MoveMaxFightValue(float tweenValue)
    {
        // tweenValue runs from 0 to fightVal. Example: originalFight 1000 and a tween value of 250
        // show [b]1250[-].
        int addFight = (int)tweenValue;
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            oneFightLabel.text = string.Format("[b]{0}[-]", originalFight + addFight);
        }
        else
        {
            moreFightLabel.text = string.Format("[b]{0}[-]", originalFight + addFight);
            // In troop play the power row hides while the shown value is 0 or less.
            moreFightLabel.transform.parent.gameObject.SetActive((originalFight + addFight) > 0);
        }
    }
    void MoveMaxSpeedValue(float tweenValue)
    {
        // Same as MoveMaxFightValue, for speed and based on originalSpeed.
        int addSpeed = (int)tweenValue;
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            oneSpeedLabel.text = string.Format("[b]{0}[-]", originalSpeed + addSpeed);
        }
        else
        {
            moreSpeedLabel.text = string.Format("[b]{0}[-]", originalSpeed + addSpeed);
            moreSpeedLabel.transform.parent.gameObject.SetActive((originalSpeed + addSpeed) > 0);
        }
    }
    /// <summary>
    /// 设置技能
    /// </summary>
    public void SetSkillSp(int skill)
    {
    }
    void TypeBtn1(bool bl)
    {
        // Type tab 0 gets the anniu2 sprite when selected and anniu1 otherwise. TypeBtn2 and
        // TypeBtn3 do the same for tabs 1 and 2.
        UISprite SpriteOne = PublicFunction.GetComponentByLocalPath<UISprite>(TypeBtnS[0].gameObject, "Sprite");
        if (bl)
        {
            SpriteOne.spriteName = "SG2_UI_Btoppvp_anniu2";
        }
        else
        {
            SpriteOne.spriteName = "SG2_UI_Btoppvp_anniu1";
        }
    }
    void TypeBtn2(bool bl)
    {
        UISprite SpriteOne = PublicFunction.GetComponentByLocalPath<UISprite>(TypeBtnS[1].gameObject, "Sprite");
        if (bl)
        {
            SpriteOne.spriteName = "SG2_UI_Btoppvp_anniu2";
        }
        else
        {
            SpriteOne.spriteName = "SG2_UI_Btoppvp_anniu1";
        }
    }
    void TypeBtn3(bool bl)
    {
        UISprite SpriteOne = PublicFunction.GetComponentByLocalPath<UISprite>(TypeBtnS[2].gameObject, "Sprite");
        if (bl)
        {
            SpriteOne.spriteName = "SG2_UI_Btoppvp_anniu2";
        }
        else
        {
            SpriteOne.spriteName = "SG2_UI_Btoppvp_anniu1";
        }
    }
    void TroopBtn1(bool bl)
    {
        // Troop tab 0 switches between the tap2 and tap1 sprites, and MakePixelPerfect resizes it
        // to the new sprite. TroopBtn2 and TroopBtn3 handle tabs 1 and 2.
        UISprite SpriteOne = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[0].gameObject, "Sprite");
        if (bl)
        {
            SpriteOne.spriteName = "SG2_UI_Bfriend_tap2";
        }
        else
        {
            SpriteOne.spriteName = "SG2_UI_Bfriend_tap1";
        }
        SpriteOne.MakePixelPerfect();
    }
    void TroopBtn2(bool bl)
    {
        UISprite SpriteOne = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[1].gameObject, "Sprite");
        if (bl)
        {
            SpriteOne.spriteName = "SG2_UI_Bfriend_tap2";
        }
        else
        {
            SpriteOne.spriteName = "SG2_UI_Bfriend_tap1";
        }
        SpriteOne.MakePixelPerfect();
    }
    void TroopBtn3(bool bl)
    {
        UISprite SpriteOne = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[2].gameObject, "Sprite");
        if (bl)
        {
            SpriteOne.spriteName = "SG2_UI_Bfriend_tap2";
        }
        else
        {
            SpriteOne.spriteName = "SG2_UI_Bfriend_tap1";
        }
        SpriteOne.MakePixelPerfect();
    }

    /// <summary>
    /// Attack is 1 and Guard is 2. TopArenaEmbattleData takes one of them as its pattern.
    /// </summary>
    public enum EmbattleType
    {
        Attack = 1, Guard
    }
    /// <summary>
    /// Troops are numbered 1-3, so (int)troop - 1 indexes TroopBtnS and targetEmbattleList, and
    /// MSGNext can step forward by adding 1.
    /// </summary>
    public enum EmbattleTroops
    {
        one = 1, two, three
    }
    /// <summary>
    /// Active troop. SetTroop sets it, and MSGTroop and MSGNext change it only by calling SetTroop.
    /// </summary>
    private EmbattleTroops embattleTroop;
    private TopArenaProxy topArenaProxy;
    /// <summary>
    /// Target key into TargetInfoDic. In attack mode a 0 passed in is replaced by the first target
    /// key.
    /// </summary>
    private ulong enemyId;
    private EmbattleType embattlePattern;
    /// <summary>
    /// Fight type being edited. SetFightType sets it, and most handlers branch on it.
    /// </summary>
    private TopArenaProxy.FightType embattleFightType;
    /// <summary>
    /// Set in TopArenaEmbattleData and read by CEmbattlePos.
    /// </summary>
    private HeroProxy heroproxy;
    /// <summary>
    /// Hides the slot item of the hero with this uid, found through currentEmbattlePos;
    /// MSGCloseItem shows it again. One-team play searches every form, and other modes search the
    /// active troop.
    /// </summary>
    public void MSGSelectItem(ulong uid)
    {
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            foreach (KeyValuePair<uint,ulong[]> item in currentEmbattlePos)
            {
                for (int i = 0; i < item.Value.Length; i++)
                {
                    if (item.Value[i] == uid)
                    {
                        efpOne[item.Key - 31].item.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
            for (int i = 0; i < tt.Length; i++)
            {
                if (uid == tt[i])
                {
                    efpMore[i].item.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Handles a drag from slot fpos to slot tpos, both 1-based. A tid of 0 means the target was
    /// empty, so only the target slot flashes.
    /// </summary>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        if (embattleFightType == TopArenaProxy.FightType.one)
        {

            if (tid != 0)
            {
                efpOne[fpos - 1].EffOne(oneTime);
            }
            efpOne[tpos - 1].EffOne(oneTime);
        }
        else
        {
            if (tid != 0)
                efpMore[fpos - 1].EffOne(oneTime);
            efpMore[tpos - 1].EffOne(oneTime);
        }
        // The lineup is changed first, and then the markers and list covers are refreshed from it.
        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        ShowNoIcon();
        wrap.RefreshList();
    }
    /// <summary>
    /// Swaps the two slots. The moving hero fid goes to tpos, the displaced hero tid (if any) goes
    /// back to fpos, and an empty target leaves fpos cleared. Both items are destroyed first so
    /// SetOne/MoreEmbattlePosData rebuild them.
    /// </summary>
    void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        // Example in one-team play: hero A is dragged from slot 2 onto hero B in slot 4. Form 34
        // index 1 becomes A and form 32 index 1 becomes B. sum and the totals are left alone,
        // since a move keeps the same heroes.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            #region move
            if (efpOne[fpos - 1].item != null)
            {
                Object.DestroyImmediate(efpOne[fpos - 1].item);
                efpOne[fpos - 1].item = null;
            }
            if (efpOne[tpos - 1].item != null)
            {
                Object.DestroyImmediate(efpOne[tpos - 1].item);
                efpOne[tpos - 1].item = null;
            }
            // A zero fid leaves the target slot undrawn after its item was destroyed above.
            if (fid != 0)
            {
                SetOneEmbattlePosData(tpos - 1, heroSortDic[fid].heroBase);
                // One-team slot tpos is form tpos + 30, and the hero is kept at index 1.
                currentEmbattlePos[(uint)tpos + 30][1] = fid;
            }
                if (tid != 0)
                {
                    SetOneEmbattlePosData(fpos - 1, heroSortDic[tid].heroBase);
                    currentEmbattlePos[(uint)fpos + 30][1] = tid;
                }
                else
                {
                    efpOne[fpos - 1].mtid = 0;
                    efpOne[fpos - 1].muid = 0;
                    efpOne[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                    efpOne[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                    currentEmbattlePos[(uint)fpos + 30][1] = 0;
                }
            #endregion
        }
        else
        {
            #region move
            if (efpMore[fpos - 1].item != null)
            {
                Object.DestroyImmediate(efpMore[fpos - 1].item);
                efpMore[fpos - 1].item = null;
            }

            if (efpMore[tpos - 1].item != null)
            {
                Object.DestroyImmediate(efpMore[tpos - 1].item);
                efpMore[tpos - 1].item = null;
            }
            // Example in troop play: fpos 1, tpos 3 and tid 0 store fid at index 2 and clear index
            // 0.
            if (fid != 0)
            {
                SetMoreEmbattlePosData(tpos - 1, heroSortDic[fid].heroBase);
                currentEmbattlePos[(uint)embattleType][tpos - 1] = fid;
            }
            if (tid != 0)
            {
                SetMoreEmbattlePosData(fpos - 1, heroSortDic[tid].heroBase);
                currentEmbattlePos[(uint)embattleType][fpos - 1] = tid;
            }
            else
            {
                efpMore[fpos - 1].mtid = 0;
                efpMore[fpos - 1].muid = 0;
                efpMore[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                efpMore[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                currentEmbattlePos[(uint)embattleType][fpos - 1] = 0;
               
            }
            #endregion
        }
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
    }

    /// <summary>
    /// Shows again the slot item that MSGSelectItem hid for this uid, using the same search.
    /// </summary>
    public void MSGCloseItem(ulong uid)
    {
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
            {
                for (int i = 0; i < item.Value.Length; i++)
                {
                    if (item.Value[i] == uid)
                    {
                        efpOne[item.Key - 31].item.gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
            for (int i = 0; i < tt.Length; i++)
            {
                if (uid == tt[i])
                {
                    efpMore[i].item.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Closing has two paths. Guard mode saves to the server. Attack mode stores each form as
    /// "uid,uid,uid,uid,uid,uid" under the same user id + form id key that TopArenaEmbattleData
    /// reads, then returns to the battle lineup window.
    /// </summary>
    private void MSGClose(GameObject go)
    {
      
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        if (embattlePattern == EmbattleType.Guard)
        {
            SaveEmbattle();
        }
        else
        {
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
            {
                // The six values go in an object array so that string.Format receives them as
                // separate arguments. Example: slots 0, 1001, 0, 0, 0, 0 are written as
                // 0,1001,0,0,0,0, which CEmbattlePos reads back into the same slots.
                object[] ab = new object[] { item.Value[0], item.Value[1], item.Value[2], item.Value[3], item.Value[4], item.Value[5] };
                string key = string.Format("{0}{1}", player.playerBaseInfo.userID, item.Key);
                string value = string.Format("{0},{1},{2},{3},{4},{5}", ab);
                PlayerPrefs.SetString(key, value);
            }
            
           // Reopens the battle lineup window for the same enemyId before closing this one.
           Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME,true, true, enemyId, EUILayer.MaxLayer);
            Game.GetUIManager().CloseWnd(TopArenaEmbattleWnd.NAME,false);
        }
    }
    private void MSGTroop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0f);
        int value = 0;
        // The troop number comes from the button's GameObject name. A name that does not parse
        // gives 0.
        int.TryParse(go.name, out value);
        // Tapping the troop already shown does nothing. Another troop is drawn by SetTroop without
        // any copy step, because edits already live in currentEmbattlePos.
        if (value != (int)embattleTroop)
        {
            ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
            SetTroop((EmbattleTroops)value);
        }
    }
    /// <summary>
    /// The fight type is read from the button name. Before switching, the edited lineup is cloned
    /// back into its per-type dictionary, so changes survive switching away and back.
    /// </summary>
    private void MSGFightType(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038, 0f);
        int value = 0;
        int.TryParse(go.name, out value);
        // Tapping the current type does nothing. These buttons sit under typePar, which is shown
        // only in guard mode.
        if (value != (int)embattleFightType)
        {
            switch (embattleFightType)
            {
                case TopArenaProxy.FightType.one:
                    // A deep clone, so edits made after switching back do not change this stored
                    // copy until the next switch or save.
                    oneEmbattlePosDic =PublicFunction.Clone<Dictionary<uint,ulong[]>>(currentEmbattlePos);
                    break;
                case TopArenaProxy.FightType.three:
                    threeEmbattlePosDic = PublicFunction.Clone<Dictionary<uint, ulong[]>>(currentEmbattlePos);
                    break;
                case TopArenaProxy.FightType.six:
                    sixEmbattlePosDic = PublicFunction.Clone<Dictionary<uint, ulong[]>>(currentEmbattlePos);
                    break;
            }
            SetFightType((TopArenaProxy.FightType)value);
        }
    }
    /// <summary>
    /// Troop n + 1 can be reached only when troop n has at least one hero.
    /// </summary>
    private void MSGNext(GameObject go)
    {

        Game.GetAudioManager().PlayUIAudio(700039, 0f);
        // The check reads the troop being left. An empty troop blocks the step and shows a tip.
        ulong[] tt = currentEmbattlePos[(uint)((int)embattleType)];
        if (!IsEmbattleNull(tt))
        {
            // Enum arithmetic turns troop one into two and two into three. Next is visible only on
            // troops one and two.
            SetTroop(embattleTroop + 1);
        }
        else
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDC0d"));
        }
    }
    private void MSGSave(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0f);
        // Takes the same path as closing in guard mode, including closing the window.
        SaveEmbattle();
    }
    /// <summary>
    /// 修改阵容
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    bool OneEmbattleAmend(TopArenaType type)
    {
        // Returns true when a team in type has a form id also found among the proxy's saved teams
        // of fight type byFightType, and differs from it in any uid or, for code 2, in byGiftId. A
        // team with no matching form id is not compared. Indexing TopArenateamInfoDic throws if
        // the proxy has no entry for that fight type.
        bool value = false;
        for (int i = 0; i < topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams.Count; i++)
        {
            for (int j = 0; j < type.vecTeams.Count; j++)
            {
                if (topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].dwFormId == type.vecTeams[j].dwFormId)
                {
                   
                    // Example: saved form 36 holds a,b and the edited form holds b,a. Index 0
                    // differs, so the result is true.
                    List<ulong> list1 = new List<ulong>() { type.vecTeams[j].vecTeamHero.id1, type.vecTeams[j].vecTeamHero.id2, type.vecTeams[j].vecTeamHero.id3, type.vecTeams[j].vecTeamHero.id4, type.vecTeams[j].vecTeamHero.id5, type.vecTeams[j].vecTeamHero.id6 };
                    List<ulong> list2 = new List<ulong>() { topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].vecTeamHero.id1, topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].vecTeamHero.id2, topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].vecTeamHero.id3, topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].vecTeamHero.id4, topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].vecTeamHero.id5, topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].vecTeamHero.id6 };
                    for (int z = 0; z < list1.Count; z++)
                    {
                        if (list1[z] != list2[z])
                        {
                            value = true;
                            // This break leaves only the z loop. The checks below end the outer
                            // loops once value is true.
                            break;
                        }
                    }
                  
                    // Gift ids are compared only for wire code 2.
                    if (type.byFightType == 2)
                    {
                        if (topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)((int)type.byFightType)].vecTeams[i].byGiftId != type.vecTeams[j].byGiftId)
                        {
                            value = true;
                            break;
                        }
                    }
                  
                }
                if (value == true)
                {
                    break;
                }
            }
            if (value == true)
            {
                break;
            }
        }
        return value;
    }
    /// <summary>
    /// 保存阵容信息
    /// </summary>
    void SaveEmbattle()
    {
        // The type being edited is copied back first. The other two dictionaries hold what
        // MSGFightType stored or what was loaded when the window opened.
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                // This is a shallow copy, so the arrays are shared with currentEmbattlePos.
                oneEmbattlePosDic = new Dictionary<uint, ulong[]>(currentEmbattlePos);
                break;
            case TopArenaProxy.FightType.three:
                threeEmbattlePosDic = new Dictionary<uint, ulong[]>(currentEmbattlePos);
                break;
            case TopArenaProxy.FightType.six:
                sixEmbattlePosDic = new Dictionary<uint, ulong[]>(currentEmbattlePos);
                break;
        }

        List<TopArenaType> vecTeamInfo = new List<TopArenaType>();
        // Each fight type is rebuilt from its whole dictionary and compared with the proxy's saved
        // teams, so changes made on a type before switching away are sent too.
        TopArenaType listOne = new TopArenaType();
        // The wire fight-type codes differ from the editing order: one-team is 3, three-team is 1,
        // six-team is 2. OneEmbattleAmend reads these codes back as TopArenaProxy.FightType.
        listOne.byFightType = 3;
        foreach (KeyValuePair<uint, ulong[]> item in oneEmbattlePosDic)
        {
            TopArenaOneTeam arena = new TopArenaOneTeam();
            arena.dwFormId = item.Key;
            arena.vecTeamHero = new NGReqSaveCamp();
            arena.vecTeamHero.id1 = item.Value[0];
            arena.vecTeamHero.id2 = item.Value[1];
            arena.vecTeamHero.id3 = item.Value[2];
            arena.vecTeamHero.id4 = item.Value[3];
            arena.vecTeamHero.id5 = item.Value[4];
            arena.vecTeamHero.id6 = item.Value[5];
            listOne.vecTeams.Add(arena);
        }
        // A fight type is added only when OneEmbattleAmend reports a change.
        if (OneEmbattleAmend(listOne))
        {
            vecTeamInfo.Add(listOne);
        }
        TopArenaType listThree = new TopArenaType();

        listThree.byFightType = 1;
        foreach (KeyValuePair<uint, ulong[]> item in threeEmbattlePosDic)
        {
            TopArenaOneTeam arena = new TopArenaOneTeam();
            arena.dwFormId = item.Key;
            arena.vecTeamHero = new NGReqSaveCamp();
            arena.vecTeamHero.id1 = item.Value[0];
            arena.vecTeamHero.id2 = item.Value[1];
            arena.vecTeamHero.id3 = item.Value[2];
            arena.vecTeamHero.id4 = item.Value[3];
            arena.vecTeamHero.id5 = item.Value[4];
            arena.vecTeamHero.id6 = item.Value[5];
            listThree.vecTeams.Add(arena);
        }
        if (OneEmbattleAmend(listThree))
        {
            vecTeamInfo.Add(listThree);
        }
        TopArenaType listSix = new TopArenaType();
        listSix.byFightType = 2;
        foreach (KeyValuePair<uint, ulong[]> item in sixEmbattlePosDic)
        {
            TopArenaOneTeam arena = new TopArenaOneTeam();
            arena.dwFormId = item.Key;
            // byGiftId is sent as 0, and OneEmbattleAmend compares gift ids for this code, so a
            // saved non-zero gift id counts as a change.
            arena.byGiftId = 0;
            arena.vecTeamHero = new NGReqSaveCamp();
            arena.vecTeamHero.id1 = item.Value[0];
            arena.vecTeamHero.id2 = item.Value[1];
            arena.vecTeamHero.id3 = item.Value[2];
            arena.vecTeamHero.id4 = item.Value[3];
            arena.vecTeamHero.id5 = item.Value[4];
            arena.vecTeamHero.id6 = item.Value[5];
            listSix.vecTeams.Add(arena);
        }
        if (OneEmbattleAmend(listSix))
        {
            vecTeamInfo.Add(listSix);
        }
        // No request is sent when no fight type changed.
        if (vecTeamInfo.Count != 0)
        {
            TopArenaProxy.SendReqArenaSaveTeamInfo(vecTeamInfo);
        }
        // The window closes whether or not a request was sent.
        Game.GetUIManager().CloseWnd(TopArenaEmbattleWnd.NAME,false);
    }
    /// <summary>
    /// 打
    /// </summary>
    /// <param name="go"></param>
    bool canSendFight = true;
    /// <summary>
    /// Sends the attack. Every form of the current type must hold at least one hero. The button
    /// collider is disabled at once to block repeat taps, and it is re-enabled only when the check
    /// fails.
    /// </summary>
    void MSGCombat(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0f);
        go.GetComponent<BoxCollider>().enabled = false;
        NGTopArenaReqFightTarget fightTarget = new NGTopArenaReqFightTarget();
        // Throws KeyNotFoundException if enemyId is not in TargetInfoDic.
        TopArenaProxy.TopArenaTargetData arenaData =topArenaProxy.TargetInfoDic[(uint)enemyId];
        fightTarget.stFightInfo = new TopArenaType();
        fightTarget.dwTargetUserId = arenaData.targetInfo.dwUserId;
        fightTarget.dwTargetRank = arenaData.targetInfo.dwRank;
        fightTarget.byUpgradeFight = topArenaProxy.CUpgradeFight;
        fightTarget.stFightInfo.byFightType = (byte)embattleFightType;
        bool isTrue = true;
        // One team per form in currentEmbattlePos, in enumeration order, each with its six uids in
        // id1..id6 order.
        foreach (KeyValuePair<uint, ulong[]> item in currentEmbattlePos)
        {
            TopArenaOneTeam obj = new TopArenaOneTeam();
            obj.byGiftId = 0;
            obj.dwFormId = item.Key;
            obj.dwTeamPower = 0;
            if (embattleFightType == TopArenaProxy.FightType.six)
            {
                obj.byGiftId = 0;
            }
            obj.vecTeamHero = new NGReqSaveCamp();
            obj.vecTeamHero.id1 = item.Value[0];
            obj.vecTeamHero.id2 = item.Value[1];
            obj.vecTeamHero.id3 = item.Value[2];
            obj.vecTeamHero.id4 = item.Value[3];
            obj.vecTeamHero.id5 = item.Value[4];
            obj.vecTeamHero.id6 = item.Value[5];
            // An empty form does not stop the loop, but the whole request is dropped after it.
            if (IsEmbattleNull(item.Value))
            {
                isTrue = false;
            }
            fightTarget.stFightInfo.vecTeams.Add(obj);
        }
        if (isTrue)
        {
            if (canSendFight)
            {
                TopArenaProxy.SendReqTopArenaFightTarget(fightTarget);
                canSendFight = false;
            }
        }
        else
        {
            go.GetComponent<BoxCollider>().enabled = true;
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xDC0d"));
        }
    }
    /// <summary>
    /// 判断阵型是否为空
    /// </summary>
    /// <param name="camp"></param>
    /// <returns></returns>
    bool IsEmbattleNull(ulong[] camp)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // True when every uid is 0. The loop stops at the first non-zero uid, and an empty array
        // counts as empty.
        bool allEmpty = true;
        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0 )
            {
                allEmpty = false;
                break;
            }
        }
        return allEmpty;
    }
    /// <summary>
    /// 判断六人吴双阵型是否为空
    /// </summary>
    /// <param name="camp"></param>
    /// <returns></returns>
    bool IsSixEmbattleNull(ulong[] camp)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Gives the same result as IsEmbattleNull but scans all entries without an early exit.
        bool allEmpty = true;
        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                allEmpty = false;
            }
        }
        return allEmpty;
    }
    void MSGSkill(GameObject go)
    {
    }
}
