/*
 * Fills a guild list grid either with the recommended list, active entries first and then new
 * ones, or with search results. Each row is a copy of a caller-given item template, shown through
 * GuildPreRankItemComponent. The find button strips spaces from the input; empty input redisplays
 * the list cached in GuildProxy, otherwise a find request is sent.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using SanGuo.DB;

public class GuildPreFindComponent : MonoBehaviour {

	public UIInput inputFindName;
	public UIButton findBtn;
	public UIGrid guildListGrid;

	/// <summary>
	/// Template kept from the last Show call; the empty-search path reuses it, so a Show method
	/// must have run before then.
	/// </summary>
	private GameObject rankItem;  //列表子对象

	public bool hasShow = false;

	public void Start()
	{
		UIEventListener.Get(findBtn.gameObject).onClick = OnClickFindBtn;
		if(inputFindName != null)
		{
			inputFindName.keyboardType = UIInput.KeyboardType.Default;
		}
	}


	public void ShowProList(NGAckProLeagueList msg,GameObject rankItem)
	{

		this.rankItem = rankItem;
		BetterList<Transform> childList = guildListGrid.GetChildList();
		// Old rows are detached before Destroy, which is deferred to the end of the frame, so that
		// Reposition no longer lays them out.
		foreach(Transform thisChild in childList)
		{
			thisChild.parent = null;
			Destroy(thisChild.gameObject);
		}
		guildListGrid.Reposition();
		foreach(NGTLeagueSummary info in msg.activeList)
		{
			GameObject child = NGUITools.AddChild(guildListGrid.gameObject,rankItem);
			NGUITools.SetActive(child,true);
			child.GetComponent<GuildPreRankItemComponent>().Show(info,false);
		}
		
		foreach(NGTLeagueSummary info in msg.newList)
		{
			GameObject child = NGUITools.AddChild(guildListGrid.gameObject,rankItem);
			NGUITools.SetActive(child,true);
			child.GetComponent<GuildPreRankItemComponent>().Show(info,false);
		}
		guildListGrid.Reposition();

	}

	public void ShowFindList(NGAckFindLeague msg,GameObject rankItem)
	{

		this.rankItem = rankItem;
		BetterList<Transform> childList = guildListGrid.GetChildList();
		foreach(Transform thisChild in childList)
		{
			thisChild.parent = null;
			Destroy(thisChild.gameObject);
		}
		guildListGrid.Reposition();
		foreach(NGTLeagueSummary info in msg.leagueList)
		{
			GameObject child = NGUITools.AddChild(guildListGrid.gameObject,rankItem);
			NGUITools.SetActive(child,true);
			child.GetComponent<GuildPreRankItemComponent>().Show(info,false);
		}

		guildListGrid.Reposition();
				
	}

	public void OnClickFindBtn(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(UIAudio.COMMON);
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		// Removes every space, including inner ones, so "Red Sun" is searched as "RedSun".
		inputFindName.value = inputFindName.value.Replace(" ",string.Empty);
		if(string.IsNullOrEmpty(inputFindName.value))
		{
			if(guildProxy.proGuildList != null)
			{
				ShowProList(guildProxy.proGuildList, rankItem);
			}else
			{
				Facade.Instance.SendNotification(Guild.NOTICE_ERROR,Game.GetLanguageByKey("GuildCreateUI0032"));
			}
			return;
		}
		guildProxy.SendReqFindGuild(inputFindName.value);
	}
}
