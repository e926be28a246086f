/*
 * Fills one guild row from an NGTLeagueSummary and lets the player apply to join that guild. Show
 * must run before a click, because it stores the summary and guildID that OnClickAddBtn reads.
 * Show also writes the labels and picks a join-condition text. It chooses between the apply button
 * and the "applied" label using GuildProxy.applyGuildList, and that is the same list OnClickAddBtn
 * adds to. With showRank it swaps the rank number for a sprite on ranks 1 to 3, and it always sets
 * the flag icon from the league's flag shape.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
public class GuildPreRankItemComponent : MonoBehaviour {
    public UILabel rank;
    public UILabel teamName;
    public UILabel leaderName;
    public UILabel level;
    public UILabel num;
    public UILabel condition;
    public UIButton addBtn;
    public UILabel applyLabel;
    public UISprite activeSprite;
    public UISprite rankSprite;
	public UISprite flagIcon;
	private uint guildID;
	private NGTLeagueSummary leagueSummaryInfo;
	private bool init = false;
	List<string> mFlagShapes = new List<string>();
	List<string> mFlagBadge = new List<string>();
	List<string> mFlagColors = new List<string>();
	List<string> mFlagBadgeColors = new List<string>();
	/// <summary>
	/// Splits guild table entries 23, 24, 25 and 46 on commas into the four flag lists; the init
	/// flag limits this to the first Show of each component.
	/// </summary>
	void InitData()
	{
		if(!init)
		{
			GuildBase GuildBase = DBStore.instance.getGuildBase(23);
			CommonFunc.StringSplitListValue(GuildBase.Value,mFlagColors,',');
			GuildBase = DBStore.instance.getGuildBase(24);
			CommonFunc.StringSplitListValue(GuildBase.Value,mFlagShapes,',');
			GuildBase = DBStore.instance.getGuildBase(25);
			CommonFunc.StringSplitListValue(GuildBase.Value,mFlagBadge,',');
			GuildBase = DBStore.instance.getGuildBase(46);
			CommonFunc.StringSplitListValue(GuildBase.Value,mFlagBadgeColors,',');
			init = true;
		}
	}

	/// <summary>
	/// Checks the player's level against the stored summary's minimum, records the guild in
	/// applyGuildList, sends member operation 1 for guildID and swaps the button for the applied
	/// label.
	/// </summary>
	public void OnClickAddBtn(GameObject go)
	{
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		PlayerProxy playerProxy  = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// leagueSummaryInfo is only set by Show, so a click before any Show has no summary to
		// read.
		if(playerProxy.level < leagueSummaryInfo.condition.lmin)
		{
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildCreateUI0033"));
			return;
		}
		// The list is created on first use and duplicates are skipped, so each guild id appears at
		// most once however often the button is pressed.
		if(guildProxy.applyGuildList == null)
		{
			guildProxy.applyGuildList = new List<uint>();
		}
		if(!guildProxy.applyGuildList.Contains(guildID))
		{
			guildProxy.applyGuildList.Add(guildID);
		}
		guildProxy.SenReqGuildMemberOP(guildID, 1);	
		NGUITools.SetActive(addBtn.gameObject, false);
		applyLabel.gameObject.SetActive(true);
	}

	public void Show(NGTLeagueSummary info, bool showRank = false)
	{
		InitData();
		leagueSummaryInfo = info;
		// Assigning onClick rather than adding to it replaces any earlier handler, so a row shown
		// many times still has one click handler.
		UIEventListener.Get(addBtn.gameObject).onClick = OnClickAddBtn;
		guildID = info.id;
		rank.text = info.rank.ToString();
		teamName.text = info.name;
		leaderName.text = string.Format("[b][887467]{0}[-] [580303]{1}[-]", Game.GetLanguageByKey("GuildHallUI0039"), info.leaderName);
		level.text = info.level.ToString();
		// For example, count 12 and max_count 30 gives "[b]12/30".
		num.text = "[b]"+info.count.ToString()+"/"+info.max_count.ToString();
		uint lmin = info.condition.lmin;
		uint lmax = info.condition.lmax;
		uint battle_power = info.condition.battle_power;
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// The level check wins over the auto-agree flag: a too-low player sees GuildCreateUI0034
		// with the minimum level even when autoAgree is 1.
		if(info.condition.lmin > playerProxy.level)
		{
			condition.text = Game.GetLanguageByKeyValue("GuildCreateUI0034", info.condition.lmin);
		}
		else if(info.autoAgree == 1)
		{
			condition.text = Game.GetLanguageByKey("GuildCreateUI0035");
		}
		else 
		{
			condition.text = Game.GetLanguageByKey("GuildCreateUI0036");
		}

		GuildProxy guild = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		// For guilds already applied to, the rank sprite and text visibility are not touched in
		// this branch, so they keep whatever a previous Show left.
		if(guild.applyGuildList != null && guild.applyGuildList.Contains(info.id))
		{
			NGUITools.SetActive(addBtn.gameObject, false);
			applyLabel.gameObject.SetActive(true);
		}
		else 
		{
			applyLabel.gameObject.SetActive(false);
			NGUITools.SetActive(addBtn.gameObject, true);
			if (showRank)
			{
				// Ranks 1 to 3 show the sprite SG_UI_BPVP_1 to SG_UI_BPVP_3; rank 0 and ranks
				// above 3 fall to the text branch.
				if (info.rank <= 3 && info.rank > 0)
				{
					if (rank != null && rankSprite != null)
					{
						rankSprite.gameObject.SetActive(true);
						rank.gameObject.SetActive(false);
						rankSprite.spriteName = "SG_UI_BPVP_" + info.rank;
					}
				}
				else
				{
					if (rank != null && rankSprite != null)
					{
						rankSprite.gameObject.SetActive(false);
						rank.gameObject.SetActive(true);
						rank.text = "[b]"+info.rank;
					}
					
				}
			}	
		}

		int flagShape = info.leagueFlag.shape;
		ShowIconSprite(flagShape);
	}

	public void ShowIconSprite(int index)
	{
       // The 0-based shape is shifted to 1-based and padded to three digits: shape 0 gives
       // "Flag001", shape 11 gives "Flag012".
       flagIcon.spriteName = string.Format("Flag{0:000}", index + 1);
	}
}
