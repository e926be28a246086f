/*
 * Runs the guild entry window, whose three tabs are create, find and rank, with curShowBtn holding
 * the current tab. Show must run first, because it sets lastClickBtn and guildProxy, and the tab
 * handlers use both. Server replies come in through ShowGuildFind, ShowProGuildList and
 * ReturnAckRankList. Each reply is dropped unless its own tab is still the current one. The rank
 * tab scrolls through a PUIWrapContent. Its rows are filled lazily from RankProxy.guildPages,
 * which is keyed by 1-based rank position. A null value there marks a page that has been requested
 * but has not arrived yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
public class GuildPreWndComponent : MonoBehaviour {
    public GuildSimpleCreateComponent createGuildWnd;
    public GuildPreFindComponent findGuildWnd;
    public GameObject rankGuildWnd;
    /// <summary>
    /// 1 is the find tab, 2 the create tab and 3 the rank tab; starting at 1 lets find replies
    /// through before any tab is clicked.
    /// </summary>
    public int curShowBtn = 1;
    public UIButton createGuildBtn;
    public UIButton findGuildBtn;
    public UIButton rankGuildBtn;

    public UILabel createGuildLabel;
    public UILabel findGuildLabel;
    public UILabel rankGuildLabel;

    public UIButton closeBtn;
    /// <summary>
    /// The button currently drawn with the selected sprite; ChangeMenuBtnSprite reads it, so Show
    /// must set it before any tab click.
    /// </summary>
    UIButton lastClickBtn;

    public UIGrid rankGrid;
    public GameObject proItem;
    private GuildProxy guildProxy;

    /// <summary>
    /// The field initializer runs when the component is constructed, so Facade must already hold
    /// the rank proxy by then.
    /// </summary>
    RankProxy proxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;

    private uint curPage;
    GameObject rankNextPage;
	public PUIWrapContent Wrap;

    int rankIndex = 0;
    bool hasShowRank;
	void Start () {

	}
	
	void Update () {
	    
	}

	/// <summary>
	/// Forwards a flag chosen elsewhere to the create tab, which also stores it as the flag sent
	/// with the create request.
	/// </summary>
	public void UpdateCreateFlagIcon(int flag)
	{
		createGuildWnd.ShowIconSprite(flag);
	}

	/// <summary>
	/// Highlights the create label, binds the three tab buttons and the close button, and caches
	/// the guild proxy.
	/// </summary>
	public void Show()
   {
       lastClickBtn = findGuildBtn;
       createGuildLabel.color = new Color32(255, 227, 104, 255);
       rankGuildLabel.color = new Color32(80, 53, 42, 255);
       findGuildLabel.color = new Color32(80, 53, 42, 255);
       UIEventListener.Get(createGuildBtn.gameObject).onClick = OnClickCreateGuildMenuBtn;
       UIEventListener.Get(findGuildBtn.gameObject).onClick = OnClickFindGuildMenuBtn;
       UIEventListener.Get(rankGuildBtn.gameObject).onClick = OnClickRankGuildMenuBtn;
       UIEventListener.Get(closeBtn.gameObject).onClick = OnClickCloseBtn;

       guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
   }

    /// <summary>
    /// hasShow is set before the tab switch, so OnClickFindGuildMenuBtn redraws the cached
    /// recommended list instead of sending a new request; the search result is then drawn over it.
    /// </summary>
    public void ShowGuildFind(NGAckFindLeague msg )
    {
        if (curShowBtn != 1)
        {
            return;
        }

        findGuildWnd.hasShow = true;
        OnClickFindGuildMenuBtn(findGuildBtn.gameObject);
        findGuildWnd.ShowFindList(msg, proItem);
    }

    /// <summary>
    /// With hasShow set, the tab switch draws guildProxy.proGuildList and msg is then drawn in its
    /// place.
    /// </summary>
    public void ShowProGuildList(NGAckProLeagueList msg)
    {
        if (curShowBtn != 1)
        {
            return;
        }

        findGuildWnd.hasShow = true;
        OnClickFindGuildMenuBtn(findGuildBtn.gameObject);
        findGuildWnd.ShowProList(msg, proItem);
    }

   /// <summary>
   /// Steps curPage forward only while it is below totalPage - 1: with totalPage 3, pages 1 and 2
   /// can be requested, and then nothing more.
   /// </summary>
   public void ShowNextPage(GameObject go)
   {
       Debug.Log("ShowNextPage");
       if (curPage < guildProxy.totalPage-1)
       {
            curPage++;
            guildProxy.SendReqGuildList(curPage);
       }
   }

   public void OnClickCloseBtn(GameObject go)
   {
       Game.GetAudioManager().PlayUIAudio(700007);
       Game.GetUIManager().CloseWnd(GuildPreWnd.NAME);
   }

   public void OnClickCreateGuildMenuBtn(GameObject go)//点击创建工会 
   {
       Game.GetAudioManager().PlayUIAudio(700038);
       NGUITools.SetActive(createGuildWnd.gameObject, true);
       NGUITools.SetActive(findGuildWnd.gameObject, false);
       // Each tab handler shows its own panel and hides the other two before setting curShowBtn,
       // so replies meant for another tab are then ignored.
       NGUITools.SetActive(rankGuildWnd, false);
       curShowBtn = 2;

       ChangeMenuBtnSprite(go);

       createGuildLabel.color = new Color32(255, 227, 104, 255);
       rankGuildLabel.color = new Color32(80, 53, 42, 255);
       findGuildLabel.color = new Color32(80, 53, 42, 255);
       createGuildWnd.Show();
   }

   public void OnClickFindGuildMenuBtn(GameObject go)//点击查找工会
   {
       Game.GetAudioManager().PlayUIAudio(700038);
       NGUITools.SetActive(createGuildWnd.gameObject, false);
       NGUITools.SetActive(findGuildWnd.gameObject, true);
       NGUITools.SetActive(rankGuildWnd, false);
       curShowBtn = 1;
       ChangeMenuBtnSprite(go);

       findGuildLabel.color = new Color32(255, 227, 104, 255);
       rankGuildLabel.color = new Color32(80, 53, 42, 255);
       createGuildLabel.color = new Color32(80, 53, 42, 255);
       // The first visit asks the server for the recommended list, which comes back through
       // ShowProGuildList; later visits redraw the list already cached in the proxy.
       if(!findGuildWnd.hasShow)
           guildProxy.SendReqProGuildList();
       else
           findGuildWnd.ShowProList(guildProxy.proGuildList, proItem);
   }

   public void OnClickRankGuildMenuBtn(GameObject go)//点击排行榜
   {
       Game.GetAudioManager().PlayUIAudio(700038);
       NGUITools.SetActive(createGuildWnd.gameObject, false);
       // rankGuildWnd is not shown here; it stays hidden until ReturnAckRankList receives the
       // reply.
       NGUITools.SetActive(findGuildWnd.gameObject, false);
       
       curShowBtn = 3;
       ChangeMenuBtnSprite(go);
	   rankGuildLabel.color = new Color32(255, 227, 104, 255);
       createGuildLabel.color = new Color32(80, 53, 42, 255);
       findGuildLabel.color = new Color32(80, 53, 42, 255);
       // Replacing guildPages drops every cached row and placeholder, so the rank list is reloaded
       // page by page on each visit to this tab.
       proxy.guildPages = new Dictionary<uint, NGTLeagueSummary>();
       proxy.SendReqRankList(10, 0, 0);
   }

   public void ReturnAckRankList()
   {
       // A reply that arrives after the player has left the rank tab is dropped, and the panel
       // stays hidden.
       if (curShowBtn != 3)
       {
           return;
       }
       NGUITools.SetActive(rankGuildWnd, true);
       // The list length comes from maxnum of rank type 10, and InitItemData fills each visible
       // row as it scrolls into view.
       PublicFunction.SetPUIWrapContent(Wrap, true, (int)proxy.mRankDatas[10].maxnum, 5, DealClickUIButton, InitItemData);
   }

   /// <summary>
   /// Re-runs InitItemData on the visible rows, so rows whose guildPages entries have since been
   /// filled are drawn with data.
   /// </summary>
   public void InitData()
   {
       Wrap.RefreshList();
   }

   /// <summary>
   /// index is 0-based and the guildPages keys are 1-based, so row index 0 reads key 1.
   /// </summary>
   private void InitItemData(GameObject item, int index)
   {
       
       IDictionary<int, GuildBase> idic = DBStore.instance.GuildBaseDic();
       int pageSize = 0;
       // pageSize comes from guild table entry 29; a zero or unparsable value would make the
       // modulo and division below throw.
       int.TryParse(idic[29].Value, out pageSize);

       if (proxy.guildPages.ContainsKey((uint)(index + 1)))
       {
           // A null entry means the page was requested but has not arrived: the data item is
           // scaled to near zero and the LabelBG placeholder is shown instead.
           if (proxy.guildPages[(uint)(index + 1)] != null)
           {
               PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(1f, 1f, 1f);
               PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);

               NGTLeagueSummary info = proxy.guildPages[(uint)(index + 1)];
               PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").GetComponent<GuildPreRankItemComponent>().Show(info, true);
           }
           else
           {
               PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
               PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1f, 1f, 1f);

               return;
           }
       }
       else
       {
           // The first row of a page to be shown sends the request for the whole page: with num 10,
           // index 20 asks for page 2.
           if (!proxy.guildPages.ContainsKey((uint)(index - index % pageSize + 1)))
           {
               proxy.SendReqGuildList((uint)(index / pageSize));
           }
           // Every key of the page gets a null placeholder, so the page's other rows find their
           // key and do not request it again; with pageSize 10, index 23 reserves keys 21 to 30.
           for (int i = 0; i < pageSize; i++)
           {
               if (!proxy.guildPages.ContainsKey((uint)(index - index % pageSize + i + 1)))
               {
                   proxy.guildPages.Add((uint)(index - index % pageSize + i + 1), null);
               }
           }

           if (!proxy.guildPages.ContainsKey((uint)(index + 1)))
           {
               proxy.guildPages.Add((uint)(index + 1), null);
           }

           // Until the page arrives this row shows the placeholder; the row is filled when
           // InitItemData runs again for it.
           PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
           PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1f, 1f, 1f);
           return;
       }
   }

   void DealClickUIButton(GameObject clickBtn)
   {
       if (clickBtn.name.Equals("CloseBtn"))
       { }
   }

    /// <summary>
    /// Gives the clicked tab the selected sprite and the previous tab the normal one; clicking the
    /// tab that is already selected, or an object without a UIButton, changes nothing.
    /// </summary>
    public void ChangeMenuBtnSprite(GameObject go)
    {
       UIButton nBtn = go.GetComponent<UIButton>();
		if(nBtn != null && nBtn != lastClickBtn)
		{
			nBtn.normalSprite = "SG2_UI_Bfriend_tap2";
			lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
			lastClickBtn = nBtn;
		}
    }
}
