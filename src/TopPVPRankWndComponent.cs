/*
 * Drives the peak-arena ranking window. It builds paged rank data from TopArenaProxy, feeds it to
 * a recycling wrap list of TopPVPRankItem rows and lets the player switch between three divisions.
 * Awake fixes the formation queue ids for the player's fight type. Init, given a zone id, merges
 * the received page into dicdata keyed by rank and sets up the wrap content. initItemData fills
 * each visible row and, at page boundaries, turns a row into a loading placeholder and requests
 * the next page. Clicking a row requests that player's formations, and ShowDetails opens the rival
 * window from the reply.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using SanGuo.DB;

public class TopPVPRankWndComponent : MonoBehaviour {
    public UIPanel m_panel;
    public UISprite m_background;

    public GameObject m_panelParent;
    public GameObject m_closeBtn;
    public GameObject m_onebtn;
    public GameObject m_twobtn;
    public GameObject m_threebtn;
    public GameObject m_myrank;
    public GameObject m_details;
    public UILabel m_rankTitle;

    public PUIWrapContent m_puiWarp;
    
    /// <summary>
    /// Rank → record for every rank received so far, across pages; row index i reads key i+1.
    /// </summary>
    private Dictionary<int, TopArenaProxy.CTopArenaRankData> dicdata = new Dictionary<int, TopArenaProxy.CTopArenaRankData>();

    /// <summary>
    /// Received records with a non-zero rank, sorted ascending, used only to fill dicdata.
    /// </summary>
    private List<TopArenaProxy.CTopArenaRankData> data = new List<TopArenaProxy.CTopArenaRankData>();

    /// <summary>
    /// Player's own summary record, built on the first Init for the player's zone.
    /// </summary>
    private TopArenaProxy.CTopArenaRankData selfdata;

    private bool isSelfRank = true;

    /// <summary>
    /// Rank of the row to highlight; -1 matches no row because row ranks start at 1.
    /// </summary>
    private int selfRankID = -1;

    /// <summary>
    /// Blocks further division clicks after one request until the next Init resets it.
    /// </summary>
    private bool hasClick;

    /// <summary>
    /// Division type on display, -1 until Init finds the zone's table entry; onClickRank compares
    /// it with the button names.
    /// </summary>
    private int rankType = -1;

    private TopArenaProxy proxy;

    private int fighttype;

    /// <summary>
    /// Page counters from the latest rank reply; initItemData stops requesting pages once the
    /// current page reaches the maximum.
    /// </summary>
    private int maxPag;
    private int cuttentPag;

    /// <summary>
    /// Queue ids sent with each formation request; stays empty for fight types other than 1–3.
    /// </summary>
    private List<uint> queues;

    /// <summary>
    /// Row index that triggered the last page request; Init passes it, less PAGNUMMine, as the
    /// wrap's last argument.
    /// </summary>
    private int currentIndex;

    /// <summary>
    /// Row interval between page requests: 6 when the own-rank row is shown, 8 otherwise.
    /// </summary>
    private int PAGNUMMine;

    private TopArenaProxy.CTopArenaRankData userdata = new TopArenaProxy.CTopArenaRankData();

    void Awake()
    {
        proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        fighttype = proxy.TopArenaSelfInfo.byFightType;
        queues = new List<uint>();     
        switch(fighttype)
        {
            case 3:
                queues.Add(31);
                queues.Add(32);
                queues.Add(33);
                queues.Add(34);
                queues.Add(35);
                break;
            case 1:
                queues.Add(36);
                queues.Add(37);
                queues.Add(38);
                break;
            case 2:
                queues.Add(39);
                queues.Add(40);
                queues.Add(41);
                break;
        }
     
    }
	void Start () 
    {
        UIEventListener.Get(m_onebtn).onClick = onClickRank;
        UIEventListener.Get(m_twobtn).onClick = onClickRank;
        UIEventListener.Get(m_threebtn).onClick = onClickRank;
	}

    /// <summary>
    /// type is a zone id. The own-rank row appears only for the player's own zone, and that also
    /// lowers both row counts by 2.
    /// </summary>
    public void Init(int type)
    {
        hasClick = false;
        int PAGNUM = 0;
        if (proxy.TopArenaSelfInfo.byZoneId == type)
        {
            m_myrank.SetActive(true);
            // Built once; later Inits for the same zone reuse it and do not refresh the summary
            // row.
            if (selfdata == null)
            {
                selfdata = new TopArenaProxy.CTopArenaRankData();
                PlayerProxy p = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                selfdata.showInfo.roleName = p.playerBaseInfo.name;
                selfdata.showInfo.avatarId = p.playerBaseInfo.playerPicID;
                selfdata.showInfo.level = (ushort)p.playerBaseInfo.level;
                selfdata.showInfo.campTitle = (ushort)CampProxy.mLastSelfRank;
                selfdata.showInfo.arenaZoneRank = proxy.TopArenaSelfInfo.dwUserRank;
                m_myrank.GetComponent<TopPVPRankItem>().ShowMainItem(selfdata);
            }

            PAGNUM = 5;

            PAGNUMMine = 6;

        }
        else
        {
            PAGNUM = 7;

            PAGNUMMine = 8;
        }

        // Rank data is merged only when the reply belongs to the requested zone; otherwise the
        // wrap is set up from whatever dicdata already holds.
        if (proxy.CTopArenaRankInfo != null)
        {
            if (type == proxy.CTopArenaRankInfo.byZoneId)
            {
                maxPag = (int)proxy.CTopArenaRankInfo.dwMaxPage;
                cuttentPag = (int)proxy.CTopArenaRankInfo.dwCurrentPage;
                
                PeakArena pk = DBStore.instance.getPeakArena(type);
                if (pk != null)
                {
                    rankType = pk.Divisiontype;
                }

                foreach (var kv in proxy.CTopArenaRankInfo.arenaRankList)
                {
                    // Records with rank 0 are dropped because rows look up data by rank.
                    if (kv.vecRankInfo.dwRank != 0)
                    {
                        data.Add(kv);
                    }
                }

                // data is not cleared between pages, so earlier records are sorted again; writing
                // into dicdata by rank collapses any repeats.
                data.Sort(sortData);

                for (int i = 0; i < data.Count; i++)
                {
                    dicdata[(int)data[i].vecRankInfo.dwRank] = data[i];
                }
            }
        }

        initbtns();

        // One slot more than the ranks held, so the slot after the last rank can serve as the
        // loading row. Example: 14 ranks → 15 slots.
        PublicFunction.SetPUIWrapContent(m_puiWarp, false, dicdata.Count + 1, PAGNUM, itemCallBack, initItemData,currentIndex - PAGNUMMine);
    }

    public void ShowDetails()
    {
        // Combines the record stored by itemCallBack with the proxy's formations reply; the window
        // opens only if that reply contains the selected player.
        TopArenaProxy.TopArenaTargetData targetdata = new TopArenaProxy.TopArenaTargetData();
        targetdata.showInfo = userdata.showInfo;
        targetdata.targetInfo = userdata.vecRankInfo;
        foreach (var kv in proxy.TopArenaForms.vecShowInfoWithForms)
        {
            if (kv.dwUserId == userdata.vecRankInfo.dwUserId)
            {
                m_details.SetActive(true);
                targetdata.targetEmbattleList = kv.vecFormDetial;
                TopPVPRivalWnd.TopArenaDetail t = new TopPVPRivalWnd.TopArenaDetail();
                t.data = targetdata;
                t.fighttype = fighttype;
                t.zoneID = getZoneID();
                Game.GetUIManager().OpenWnd(TopPVPRivalWnd.NAME, true, true, t, EUILayer.MaxLayer);
             }
        }
    
    }

    /// <summary>
    /// The button names "1", "2" and "3" are division types. A click on the division already shown,
    /// or any click while a request is pending, does nothing.
    /// </summary>
    private void onClickRank(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (!hasClick)
        {
            // && binds tighter than ||, so each pair reads as "this button and not the current
            // division".
            if (rankType != 1 && obj.name == "1" || rankType != 2 && obj.name == "2" || rankType != 3 && obj.name == "3")
            {
                // Must come before getZoneID, which looks up the zone by the new rankType.
                int.TryParse(obj.name, out rankType);
                TopArenaProxy.SendReqTopArenaRank(0, (byte)getZoneID());
                TopPVPRankWnd.zoneID = getZoneID();
                hasClick = true;
                // Cleared so the next Init rebuilds the list from page 0 of the new division.
                dicdata.Clear();
                data.Clear();
                currentIndex = 0;
            }
        }

    }

    /// <summary>
    /// Row index is 0-based and maps to rank index+1. Example with PAGNUMMine 6: at index 6, if
    /// rank 7 is missing and more pages exist, the row becomes a placeholder and page cuttentPag+1
    /// is requested instead of filling the row.
    /// </summary>
    private void initItemData(GameObject obj,int index)
    {
        if (index % PAGNUMMine == 0 && index > 0 && cuttentPag < maxPag  && !dicdata.ContainsKey(index+1))
        {
            if (rankType != -1)
            {
                obj.GetComponent<TopPVPRankItem>().ShowItemLoad();
                TopArenaProxy.SendReqTopArenaRank((uint)cuttentPag + 1, (byte)getZoneID());
                currentIndex = index;
            }
        }
        else
        {
            if (dicdata.ContainsKey(index+1))
            {
                obj.SetActive(true);
                bool flag = false;
                if (selfRankID == index + 1)
                {
                    flag = true;
                }
                // Odd rows get grey and even rows white, set before ShowItem so the leader colour
                // can override it.
                if (index % 2 != 0)
                {
                    obj.GetComponent<TopPVPRankItem>().m_backgroud.color = new Color32(238, 238, 238, 255);
                }
                else
                {
                    obj.GetComponent<TopPVPRankItem>().m_backgroud.color = Color.white;
                }

                obj.GetComponent<TopPVPRankItem>().ShowItem(dicdata[index+1],flag, this,rankType);
            }
            else
            {
                // Slots without data are hidden, and the end marker moves by one item height along
                // y for each one.
                obj.SetActive(false);
                float height = m_puiWarp.itemSize.y;
                m_puiWarp.spriteEnd.transform.localPosition = new Vector3(m_puiWarp.spriteEnd.transform.localPosition.x,m_puiWarp.spriteEnd.transform.localPosition.y + height,0);
            }
        }
    }

    /// <summary>
    /// Stores the clicked row's record for ShowDetails and requests that player's formations for
    /// every id in queues.
    /// </summary>
    public void itemCallBack(GameObject obj)
    {
        userdata = obj.GetComponent<TopPVPRankItem>().userdata;
        uint id = userdata.vecRankInfo.dwUserId;
        List<RoleFormReqForms> req = new List<RoleFormReqForms>();
        RoleFormReqForms form = new RoleFormReqForms();
        form.dwUserId = id;
        form.vecForms.AddRange(queues);
        req.Add(form);
        TopArenaProxy.SendReqFormsInfoList((uint)SMsgID.SCE_ASK_PROXY_ARENA_ZONE_RANK_EMBATTLE, req, 0);
    }

    private void initbtns()
    {
        // Puts the arrow sprite on the active division's button and clears the other two; when
        // rankType matches none of the three, the sprites are left unchanged.
        if (rankType == (int)TopArenaDivision.TopArenaDivision_Silver)
        {
            m_onebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_threebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_twobtn.GetComponent<UISprite>().spriteName = "SG2_UI_Btoppvp_jiantou";
        }
        else if (rankType == (int)TopArenaDivision.TopArenaDivision_Gold)
        {
            m_threebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_twobtn.GetComponent<UISprite>().spriteName = string.Empty;

            m_onebtn.GetComponent<UISprite>().spriteName = "SG2_UI_Btoppvp_jiantou";
        }
        else if (rankType == (int)TopArenaDivision.TopArenaDivision_Win)
        {
            m_onebtn.GetComponent<UISprite>().spriteName = string.Empty;
            m_twobtn.GetComponent<UISprite>().spriteName = string.Empty;

            m_threebtn.GetComponent<UISprite>().spriteName = "SG2_UI_Btoppvp_jiantou";
        }

    }

    /// <summary>
    /// Sorts ascending by rank; the equal branch returns the same 0 that CompareTo gives.
    /// </summary>
    private int sortData(TopArenaProxy.CTopArenaRankData a, TopArenaProxy.CTopArenaRankData b)
    {
        if (a.vecRankInfo.dwRank.CompareTo(b.vecRankInfo.dwRank) == 0)
        {
            return 0;
        }
        else
        {
            return a.vecRankInfo.dwRank.CompareTo(b.vecRankInfo.dwRank);
        }
    }

    /// <summary>
    /// The first table entry matching both the fight type and the selected division gives the zone
    /// id; the result is 0 when none matches, for example while rankType is -1.
    /// </summary>
    private int getZoneID()
    {
        Dictionary<int, PeakArena> dic = DBStore.instance.PeakArenaDic();
        foreach (PeakArena p in dic.Values)
        {
            if (p.Formattype == fighttype && p.Divisiontype == rankType)
            {
                return p.ID;
            }
        }
        return 0;
    }

}
