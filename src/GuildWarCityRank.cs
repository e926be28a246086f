/*
 * Shows a guild battle city's league ranking in one of two views: an expanded table of top entries
 * plus the player's own league, or a collapsed view with only the player's own row. Awake caches
 * the guild name and Start wires two click targets that switch between the views. Init must run
 * before either view is drawn: it stores mPlayerProxy and isinside, fills data, selfdata and
 * cityID from the outer or inner city info in LeagueFightProxy, then redraws whichever view
 * currentIsMore names. The click handlers only switch views over the data that Init last loaded.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using Protocol = SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

public class GuildWarCityRank : MonoBehaviour
{
    /// <summary>
    /// Row objects for the expanded view; showMore uses indices 0 to 3 inside and 0 to 4 outside,
    /// and index 4 also receives the own-league row outside, so the list needs at least five
    /// entries then.
    /// </summary>
    public List<GameObject> m_rankitemMore;
    public UISprite m_background;
    public GameObject m_rankitemless;
    public GameObject m_rankLess;
    public GameObject m_rankMore;
    public GameObject m_rankMoreBtn;
    public UILabel m_title;

    List<Protocol.STLeagueRank> data = new List<Protocol.STLeagueRank>();
    Protocol.STLeagueRank selfdata = null;
    string guildName = string.Empty;
    /// <summary>
    /// Starts true, so the first Init shows the expanded view; later Init calls reopen whichever
    /// view was last shown.
    /// </summary>
    bool currentIsMore = true;
    /// <summary>
    /// Set by Init; picks the data source, the title suffix key and the number of table rows (4
    /// inside, 5 outside).
    /// </summary>
    bool isinside;

    int cityID;
    PlayerProxy mPlayerProxy;

    /// <summary>
    /// Leaves guildName empty when the guild proxy or its lobby info is missing; the placeholder
    /// own rows then show no name.
    /// </summary>
    void Awake()
    {
        GuildProxy guildproxy = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
        if (guildproxy != null)
        {
            if (guildproxy.lobbyGuildInfo != null)
            {
                guildName = guildproxy.lobbyGuildInfo.serverInfo.name;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Clicking m_rankLess, the collapsed panel, expands the view, and m_rankMoreBtn collapses
        // it.
        UIEventListener.Get(m_rankLess).onClick = onClickLess;
        UIEventListener.Get(m_rankMoreBtn).onClick = onClickMore;
    }

    /// <summary>
    /// The isInside flag decides whether the outer (handleData) or inner (handleData1) ranking is
    /// loaded.
    /// </summary>
    public void Init(bool isInside)
    {
        mPlayerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        isinside = isInside;
        if (!isInside)
        {
            handleData();
        }
        else
        {
            handleData1();
        }

        if (currentIsMore)
        {
            showMore();
        }
        else
        {
            showLess();
        }
    }

    void onClickLess(GameObject obj)
    {
        showMore();
    }

    void onClickMore(GameObject obj)
    {
        showLess();
    }

    void handleData()
    {
        data.Clear();
        selfdata = null;
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        uint leagueId = 0;
        // Cast to uint so it can be compared with each entry's dwLeagueId.
        leagueId = (uint)playerProxy.playerBaseInfo.leagueID;
        LeagueFightProxy leagueFightProxy = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
        // With an empty ranking, data and selfdata stay empty and only cityID is
        // updated.
        if (leagueFightProxy.cityInfo.wRank.Count > 0)
        {
            foreach (var item in leagueFightProxy.cityInfo.wRank)
            {
                // When several entries match, the last one in list order becomes selfdata.
                if (item.dwLeagueId == leagueId)
                {
                    selfdata = item;
                }
            }
            // This copies the proxy's list, so the sort below leaves the list held by
            // LeagueFightProxy untouched.
            data = new List<Protocol.STLeagueRank>(leagueFightProxy.cityInfo.wRank);
            data.Sort(sortData);
        }
        // Read even when the ranking is empty, so the title can still be set.
        cityID = leagueFightProxy.cityInfo.byCityId;
    }


    void handleData1()
    {
        data.Clear();
        selfdata = null;
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        uint leagueId = 0;
        leagueId = (uint)playerProxy.playerBaseInfo.leagueID;
        LeagueFightProxy leagueFightProxy = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
        // Unlike the outer ranking, every entry is scanned for the own league but only ranks 1 to
        // 4 are kept; a rank of 0 is dropped, so the own row can come from an entry absent from
        // the table.
        if (leagueFightProxy.innerCityInfo.wRank.Count > 0)
        {
            foreach (var item in leagueFightProxy.innerCityInfo.wRank)
            {
                if (item.dwLeagueId == leagueId)
                {
                    selfdata = item;
                }
                if (item.wRank>0 && item.wRank <= 4)
                {
                    data.Add(item);
                }              
            }
            data.Sort(sortData);
        }
        cityID = leagueFightProxy.innerCityInfo.byCityId;
    }

    void showMore()
    {
        currentIsMore = true;
        // A cityID of 0 leaves the title with its previous text.
        if (cityID != 0)
        {
            GuildBattleCity city = ((DBStore)DBStore.instance).getGuildBattleCity(cityID);
            if (isinside)
            {
                m_title.text = "[b]" + Game.GetLanguageByKey(city.CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00040");
            }
            else
            {
                m_title.text = "[b]" + Game.GetLanguageByKey(city.CityNameLangId) + Game.GetLanguageByKey("GuildBattleTitle00041");
            }
        }

        m_rankMore.SetActive(true);
        m_rankLess.SetActive(false);
        int count = 0;
        count = isinside ? 4 : 5;
        // Only the first count entries of the sorted list are drawn; extra entries are skipped.
        for (int i = 0; i < data.Count; i++)
        {
            if (i < count)
            {
                m_rankitemMore[i].SetActive(true);
                PublicFunction.FindChildByNameInTager(m_rankitemMore[i], "rank").GetComponent<UILabel>().text = "[b]" + data[i].wRank.ToString();
                PublicFunction.FindChildByNameInTager(m_rankitemMore[i], "name").GetComponent<UILabel>().text = "[b]" + data[i].wLeagueName;
                // Set prepends a colour tag to the current text, so it must run after the name is
                // assigned here.
                Set(PublicFunction.FindChildByNameInTager(m_rankitemMore[i], "name").GetComponent<UILabel>(), data[i].dwLeagueId);
                PublicFunction.FindChildByNameInTager(m_rankitemMore[i], "score").GetComponent<UILabel>().text = "[b]" + data[i].dwScore.ToString(); ;
            }
        }
        // Inside, only the four table rows are shown; outside, row 4 becomes the own-league row
        // after the loop.
        if (count == 4)
        {
            m_background.SetRect(6.2f, 108, 243, 250);
            m_background.transform.localPosition = new Vector3(-8, 178, 0);
            m_rankMoreBtn.transform.localPosition = new Vector3(0, -54, 0);
        }
        else
        {
            m_background.SetRect(6.2f, 108, 243, 230);
            m_background.transform.localPosition = new Vector3(-8, 178, 0);
            m_rankMoreBtn.transform.localPosition = new Vector3(0, -75, 0);

            // Placeholder own row shown when selfdata is null: the localized label, the cached
            // guild name and a score of 0.
            m_rankitemMore[4].SetActive(true);
            PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "rank").GetComponent<UILabel>().text = "[b]" + Game.GetLanguageByKey("IngameUI0024");
            PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "name").GetComponent<UILabel>().text = "[b][b9f350]" + guildName;
            PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "score").GetComponent<UILabel>().text = "[b]" + 0;
            if (selfdata != null)
            {
                PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "rank").GetComponent<UILabel>().text = "[b]" + selfdata.wRank.ToString();
                // Here Set runs before the name is reassigned, so its tag is replaced; the colour
                // comes from the explicit prefix on the next line.
                Set(PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "name").GetComponent<UILabel>(), selfdata.dwLeagueId);
                PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "name").GetComponent<UILabel>().text = "[b][b9f350]" + selfdata.wLeagueName;
                PublicFunction.FindChildByNameInTager(m_rankitemMore[4], "score").GetComponent<UILabel>().text = "[b]" + selfdata.dwScore.ToString(); ;
            }
        }
    }

    /// <summary>
    /// Reads mPlayerProxy, so it only works after Init has stored it.
    /// </summary>
    void Set(UILabel lab, uint LeagueId)
    {
        if (LeagueId == mPlayerProxy.playerBaseInfo.leagueID)
        {
            lab.text = "[b9f350]" + lab.text;
        }
    }

    /// <summary>
    /// Orders entries by ascending wRank, e.g. ranks 3, 1, 2 sort to 1, 2, 3; equal ranks compare
    /// as 0 and may end up in either order.
    /// </summary>
    int sortData(Protocol.STLeagueRank a, Protocol.STLeagueRank b)
    {
        if (a.wRank.CompareTo(b.wRank) == 0)
        {
            return 0;
        }
        else
        {
            return a.wRank.CompareTo(b.wRank);
        }
    }
    /// <summary>
    /// Draws only the own-league row, with the same placeholder and selfdata rules as row 4 of the
    /// expanded view, but without calling Set.
    /// </summary>
    void showLess()
    {
        currentIsMore = false;


        m_rankMore.SetActive(false);
        m_rankLess.SetActive(true);
        PublicFunction.FindChildByNameInTager(m_rankitemless, "rank").GetComponent<UILabel>().text = "[b]" + Game.GetLanguageByKey("IngameUI0024");
        PublicFunction.FindChildByNameInTager(m_rankitemless, "name").GetComponent<UILabel>().text = "[b][b9f350]" + guildName;
        PublicFunction.FindChildByNameInTager(m_rankitemless, "score").GetComponent<UILabel>().text = "[b]" + 0;
        if (selfdata != null)
        {
            PublicFunction.FindChildByNameInTager(m_rankitemless, "rank").GetComponent<UILabel>().text = "[b]" + selfdata.wRank.ToString();
            PublicFunction.FindChildByNameInTager(m_rankitemless, "name").GetComponent<UILabel>().text = "[b][b9f350]" + selfdata.wLeagueName;
            PublicFunction.FindChildByNameInTager(m_rankitemless, "score").GetComponent<UILabel>().text = "[b]" + selfdata.dwScore.ToString();
        }
    }
}
