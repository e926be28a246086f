/*
 * Fills one row of a ranking list from one of four data shapes: ShowItem handles LeagueFightProxy
 * rows in three layouts chosen by ranktype, and showItemGetStar, showItemGuildDamage and
 * showItemGetSnow each write the score into a different label. Each of those three has a branch
 * for null data with isleader set, which builds the row from the local player held by PlayerProxy.
 * Every path sets the same rank widgets, then uses ShowIcon for a hero portrait and
 * ShowPlayerGuild or ShowIconSprite for the guild flag and name. roleID is shared state: the show
 * methods write it and OnClickIcon reads it when the portrait is tapped. ShowItemLoad blanks the
 * row and removes the portrait children.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;


public class GuildWarRankItem : MonoBehaviour
{
    public UILabel m_rank;
    public UILabel m_norank;
    public UILabel m_name;
    public UILabel m_guild;
    public UILabel m_nullLabel;
    public UILabel m_score;
    public GameObject m_icon;
    public UISprite m_rankspr;
    public GameObject m_flagIcon;
    /// <summary>
    /// Id of the role shown in this row, sent by OnClickIcon. ShowItem always sets it, but the
    /// other show methods set it only in their data branch, so a leader row built from PlayerProxy
    /// keeps the id from the previous fill.
    /// </summary>
    uint roleID;
    /// <summary>
    /// These four lists are filled only once per component, by InitData, from comma-separated guild
    /// base values.
    /// </summary>
    List<string> mFlagShapes = new List<string>();
    List<string> mFlagBadge = new List<string>();
    List<string> mFlagColors = new List<string>();
    List<string> mFlagBadgeColors = new List<string>();

    /// <summary>
    /// Guard for InitData, so the four flag lists are loaded and split only on the first guild-row
    /// fill.
    /// </summary>
    bool init = false;
    public UILabel m_layer;
    public UILabel m_jifen;
    public UILabel m_damage;

    public UILabel playerGuild;

    /// <summary>
    /// ranktype 1 shows a player with a portrait, 0 shows a guild with its flag, and 2 shows a
    /// player from showInfo. Any other value updates only the rank, name and score labels, so the
    /// icon and guild widgets keep their previous state.
    /// </summary>
    public void ShowItem(int ranktype, LeagueFightProxy.RankInfoData roleInfo, string guildname, bool isleader = false)
    {
        m_nullLabel.text = string.Empty;
        m_score.gameObject.SetActive(true);
        roleID = roleInfo.dwId;
        int rank = (int)roleInfo.dwRank;
        // Ranks 1 to 3 get a medal sprite and a special name tint, and every other rank hides the
        // medal and uses the plain brown. For example, dwRank 2 gives sprite nb2, name colour (1,
        // 0.31, 0.01) and rank text "[b]2".
        if (rank <= 3 && rank > 0)
        {
            m_rankspr.gameObject.SetActive(true);
            switch (rank)
            {
                case 1:
                    m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
                    m_name.color = new Color(1.0f, 0.61f, 0.01f);
                    break;
                case 2:
                    m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
                    m_name.color = new Color(1.0f, 0.31f, 0.01f);
                    break;
                case 3:
                    m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
                    m_name.color = new Color(0.66f, 0.01f, 0.0f);
                    break;
                default:
                    break;
            }
        }
        else
        {
            m_rankspr.gameObject.SetActive(false);
            m_name.color = new Color(0.31f, 0.21f, 0.16f);
        }

        // A rank of 0 shows "--" in m_norank and blanks m_rank, so only one of the two labels ever
        // has text.
        if (rank == 0)
        {
            m_norank.text = "[b]--";
            m_rank.text = string.Empty;
        }
        else
        {
            m_norank.text = string.Empty;
            m_rank.text = "[b]" + rank.ToString();
        }

        // "[b]" is NGUI bold markup. When wName is empty, the text is exactly "[b]", which the
        // branches below test to fall back to another name source.
        m_name.text = "[b]" + roleInfo.wName;
        m_score.text = "[b]" + roleInfo.dwScore;

        if (ranktype == 1)
        {
            m_flagIcon.SetActive(false);
            if (roleInfo.memberData != null)
            {
                m_icon.SetActive(true);
                if (roleInfo.memberData.serverInfo != null)
                {
                    // The portrait comes from memberData.serverInfo.iconID, and this is the only
                    // path where memberData is read.
                    ShowIcon(m_icon, (int)roleInfo.memberData.serverInfo.iconID, IconType.HeroIcon, 0);
                    m_guild.gameObject.SetActive(false);
                    GuildProxy g_proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

                    if (g_proxy != null && g_proxy.lobbyGuildInfo != null)
                    {
                        // The guild flag and name come from GuildProxy.lobbyGuildInfo, not from
                        // roleInfo, so every type-1 row with serverInfo shows that same guild.
                        ShowPlayerGuild(g_proxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, g_proxy.lobbyGuildInfo.serverInfo.name);
                    }
                    else
                    {
                        // With no guild info loaded, an empty name makes ShowPlayerGuild show its
                        // background and the GuildBattleTitle00070 text.
                        ShowPlayerGuild(0, string.Empty, false);
                    }
                    playerGuild.gameObject.SetActive(true);

                    if (m_name.text == "[b]")
                    {
                        m_name.text = "[b]" + roleInfo.memberData.serverInfo.name;
                    }
                    m_nullLabel.text = string.Empty;

                }
                else
                {
                    // Without serverInfo, the score set above is overwritten with 0, and the guild
                    // area shows the placeholder because the name passed is empty. This path reads
                    // roleInfo.showInfo, so showInfo must be present.
                    m_nullLabel.text = string.Empty;
                    m_name.text = string.Format("[b]{0}", roleInfo.wName);
                    m_score.text = "[b]0";
                    m_guild.gameObject.SetActive(false);
                    ShowPlayerGuild(roleInfo.showInfo.leagueFlag, string.Empty, false);
                    playerGuild.gameObject.SetActive(true);
                }



            }
            else
            {
                // Same fallback as the missing-serverInfo case, used when memberData itself is
                // null.
                m_nullLabel.text = string.Empty;
                m_name.text = string.Format("[b]{0}", roleInfo.wName);
                m_score.text = "[b]0";
                m_guild.gameObject.SetActive(false);
                ShowPlayerGuild(roleInfo.showInfo.leagueFlag, string.Empty, false);
                playerGuild.gameObject.SetActive(true);

            }

        }
        else if (ranktype == 0)
        {
            // Guild rows swap the hero portrait for the flag widget.
            m_icon.SetActive(false);
            m_flagIcon.SetActive(true);
            if (roleInfo.lobbyInfo != null)
            {
                // NGUI colour markup puts the localized caption in 887467, [-] pops that colour,
                // and the leader name follows in 513c4e.
                m_guild.text = "[887467]" + Game.GetLanguageByKey("GuildHallUI0039") + ": [-][513c4e]" + roleInfo.lobbyInfo.leaderName;
                m_guild.gameObject.SetActive(true);
                playerGuild.gameObject.SetActive(false);
                // InitData runs before the flag is drawn, so the lists are loaded on the first
                // guild row.
                InitData();
                ShowIconSprite(roleInfo.lobbyInfo.leagueFlag);
                m_nullLabel.text = string.Empty;
                if (m_name.text == "[b]")
                {
                    m_name.text = "[b]" + roleInfo.lobbyInfo.name;
                }
            }
            else
            {
                // With no lobbyInfo, the row becomes a message row: the name and guild text are
                // blanked, the score is forced to 0, and the guild label is kept visible so the
                // empty text replaces playerGuild.
                m_nullLabel.text = Game.GetLanguageByKey("GuildBattleTitle00049");
                m_guild.text = string.Empty;
                m_name.text = string.Empty;
                m_score.text = "[b]0";
                m_guild.gameObject.SetActive(true);
                playerGuild.gameObject.SetActive(false);
            }


        }
        else if (ranktype == 2)
        {
            m_flagIcon.SetActive(false);
            // If showInfo is null, the portrait, flag and guild widgets are left as they were from
            // the last fill of this item.
            if (roleInfo.showInfo != null)
            {
                m_icon.SetActive(true);
                ShowIcon(m_icon, (int)roleInfo.showInfo.avatarId, IconType.HeroIcon, 0);
                m_guild.gameObject.SetActive(false);
                ShowPlayerGuild(roleInfo.showInfo.leagueFlag, roleInfo.showInfo.leagueName);
                playerGuild.gameObject.SetActive(true);
                if (m_name.text == "[b]")
                {
                    m_name.text = "[b]" + roleInfo.showInfo.roleName;
                }
            }


            m_nullLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Looks up the "Sprite" and "bg" children under playerGuild. A non-empty guildName shows the
    /// flag and the name, while an empty one shows the background and a localized placeholder
    /// chosen by bl, and ignores flagID.
    /// </summary>
    void ShowPlayerGuild (int flagID, string guildName, bool bl = true)
    {
        UISprite flag = PublicFunction.GetComponentByLocalPath<UISprite>(playerGuild.gameObject, "Sprite");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(playerGuild.gameObject, "bg");
        if (!string.IsNullOrEmpty(guildName))
        {
            bg.gameObject.SetActive(false);
            flag.gameObject.SetActive(true);
            // The flag sprite name uses a one-based, zero-padded index, so flagID 4 gives
            // "Flag005".
            flag.spriteName = string.Format("Flag{0:000}", (flagID + 1));
            playerGuild.text = "[b]" + guildName;
        }
        else
        {
            bg.gameObject.SetActive(true);
            flag.gameObject.SetActive(false);
            // bl true shows IngameUI0024 and false shows GuildBattleTitle00070. Callers pass false
            // where the row's guild is not shown, such as damage rows from another guild.
            if (bl)
            {
                playerGuild.text = Game.GetLanguageByKey("IngameUI0024");
            }
            else
            {
                playerGuild.text = Game.GetLanguageByKey("GuildBattleTitle00070");
            }
        }
    }

    /// <summary>
    /// Reads guild base entries 23, 24, 25 and 46 into the colour, shape, badge and badge-colour
    /// lists, splitting each value on commas. It does this at most once per component because of
    /// init.
    /// </summary>
    void InitData()
    {
        if (!init)
        {
            GuildBase baseData;
            baseData = DBStore.instance.getGuildBase(23);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagColors, ',');
            baseData = DBStore.instance.getGuildBase(24);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagShapes, ',');
            baseData = DBStore.instance.getGuildBase(25);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagBadge, ',');
            baseData = DBStore.instance.getGuildBase(46);
            CommonFunc.StringSplitListValue<string>(baseData.Value, mFlagBadgeColors, ',');

            init = true;
        }
    }

    /// <summary>
    /// Draws a guild flag on m_flagIcon from the flag info. Only the shape is applied: the badge
    /// sprite is hidden.
    /// </summary>
    public void ShowIconSprite(SanGuo.Protocol.NGTLeagueFlagInfo info)
    {
        UISprite shape = PublicFunction.FindChildByNameInTager(m_flagIcon, "shapeSprite").GetComponent<UISprite>();
        UISprite badge = PublicFunction.FindChildByNameInTager(m_flagIcon, "badgeSprite").GetComponent<UISprite>();

        // The shape index is one-based and padded to three digits, so shape 0 gives "Flag001".
        shape.spriteName = string.Format("Flag{0:000}", (info.shape+1));
        // MakePixelPerfect resets the sprite to its native size, and the scale of 0.6 is applied
        // after it so the flag ends up at 60% of that size.
        shape.MakePixelPerfect();
        shape.transform.localScale = Vector3.one * 0.6f;

        badge.gameObject.SetActive(false);
        Vector3 tpos = badge.transform.localPosition;
    }
    /// <summary>
    /// Keeps at most one portrait under iconPar. A child named "IconPrefab(Clone)" is handed to the
    /// resource manager to be reused, and every other child is destroyed. If no such child exists,
    /// null is passed so a new icon is made.
    /// </summary>
    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
    {
        GameObject heroIcon = null;
        Transform par = iconPar.transform;
        bool m_have = false;
        for (int i = 0; i < par.childCount; i++)
        {
            GameObject oldIcon = par.GetChild(i).gameObject;
            if (oldIcon.name == "IconPrefab(Clone)")
            {
                heroIcon = Game.GetResourceManager().GetIconByKey(oldIcon, heroId, iconType, 10, IconSize.Fine);
                m_have = true;
            }
            else
            {
                NGUITools.Destroy(oldIcon);
            }
        }
        if (!m_have)
        {
            heroIcon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }
        // The result is re-parented, reset to the parent's origin with no rotation, scaled to
        // 0.55, and renamed so the next call finds and reuses it.
        if (heroIcon != null)
        {
            BoxCollider _collider = heroIcon.GetComponent<BoxCollider>();
            if (_collider != null)
            {
                _collider.enabled = true;
            }

            // Assigning onClick replaces any earlier handler, so repeated fills of the same row do
            // not stack clicks.
            UIEventListener.Get(heroIcon).onClick = OnClickIcon;

            Transform trans = heroIcon.transform;
            trans.parent = iconPar.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = new Vector3(0.55f, 0.55f, 0.55f);
            heroIcon.name = "IconPrefab(Clone)";
        }
    }

    /// <summary>
    /// Opens the player window on the top UI layer, then asks ChatProxy for info on roleID, the
    /// role from the most recent show call on this item.
    /// </summary>
    void OnClickIcon(GameObject obj)
    {
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        ChatProxy cProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        cProxy.SendReqChatInfo(roleID);
    }

    /// <summary>
    /// Puts the row into a message state. Texts are blanked, the localized message goes in
    /// m_nullLabel, the guild label replaces playerGuild, the flag, layer and damage widgets are
    /// hidden, and every portrait child is removed.
    /// </summary>
    public void ShowItemLoad()
    {
        m_name.text = string.Empty;
        m_nullLabel.text = Game.GetLanguageByKey("Des0xDC02");
        m_rank.text = string.Empty;
        m_guild.text = string.Empty;
        m_norank.text = string.Empty;

		m_guild.gameObject.SetActive(true);
		playerGuild.gameObject.SetActive(false);

        m_score.text = string.Empty;
        // Only the medal's sprite name is cleared here; its GameObject keeps whatever active state
        // the last fill gave it.
        m_rankspr.spriteName = string.Empty;
        for (int i = 0; i < m_icon.transform.childCount; i++)
        {
            // Object.Destroy is deferred to the end of the frame, so the children stay in place
            // and counting up to childCount visits each of them.
            Destroy(m_icon.transform.GetChild(i).gameObject);
        }
        m_flagIcon.SetActive(false);
        m_jifen.text = string.Empty;
        m_layer.gameObject.SetActive(false);
        m_damage.gameObject.SetActive(false);
    }


	/// <summary>
	/// With null data and isleader set, this fills the row from the local player with no rank.
	/// Otherwise it reads data.roleRank for the rank and score and data.roleform.showInfo for the
	/// name, portrait and guild. The score goes into m_layer.
	/// </summary>
	public void showItemGetStar(GetStarProxy.GetStarRankInfo data,bool isleader)
	{
		m_nullLabel.text = string.Empty;
		if (data == null && isleader) 
		{
			m_norank.text = "[b]--";
			m_rank.text = string.Empty;
			m_layer.text  = string.Empty;
			PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (player != null)
            {
                m_name.text = "[b]" + player.playerBaseInfo.name;
                ShowIcon(m_icon, (int)player.playerBaseInfo.playerPicID, IconType.HeroIcon, 0);
                // A non-zero leagueID counts as belonging to a guild. The guild shown is then
                // taken from GuildProxy when its lobby info is loaded, and the placeholder text is
                // shown otherwise.
                if (player.playerBaseInfo.leagueID != 0)
                {
                    GuildProxy g_proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    if (g_proxy != null && g_proxy.lobbyGuildInfo != null)
                    {
                        m_guild.gameObject.SetActive(false);
                        ShowPlayerGuild(g_proxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, g_proxy.lobbyGuildInfo.serverInfo.name, true);
                        playerGuild.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_guild.gameObject.SetActive(false);
                        ShowPlayerGuild(0, string.Empty, true);
                        playerGuild.gameObject.SetActive(true);
                    }

                }
                else
                {
                    m_guild.gameObject.SetActive(false);
                    // The empty name makes ShowPlayerGuild ignore the flag id, so passing 1 here
                    // looks the same as passing 0.
                    ShowPlayerGuild(1, string.Empty, true);
                    playerGuild.gameObject.SetActive(true);

                }
            }
			
		}
		else
		{
			roleID = data.roleRank.uid;
			int rank = (int)data.roleRank.rank;

			// m_layer is made visible only on this path; showItemGetSnow hides it, and
			// ShowItemLoad hides it too.
			m_layer.gameObject.SetActive(true);

			if (rank <= 3 && rank > 0)
			{
				m_rankspr.gameObject.SetActive(true);
				switch (rank)
				{
				case 1:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
					m_name.color = new Color(1.0f, 0.61f, 0.01f);
					break;
				case 2:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
					m_name.color = new Color(1.0f, 0.31f, 0.01f);
					break;
				case 3:
					m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
					m_name.color = new Color(0.66f, 0.01f, 0.0f);
					break;
				default:
					break;
				}
			}
			else
			{
				m_rankspr.gameObject.SetActive(false);
				m_name.color = new Color(0.31f, 0.21f, 0.16f);
			}

			if (rank == 0)
			{
				m_norank.text = "[b]--";
				m_rank.text = string.Empty;
			}
			else
			{
				m_norank.text = string.Empty;
				m_rank.text = "[b]" + rank.ToString();
			}
			m_layer.text = "[b]" + data.roleRank.score;
			// A missing showInfo leaves the name as bare "[b]", and the portrait and guild widgets
			// keep their previous state.
			m_name.text = "[b]" + (data.roleform.showInfo != null ? data.roleform.showInfo.roleName : string.Empty);

			if (data.roleform.showInfo != null)
			{
				ShowIcon(m_icon, (int)data.roleform.showInfo.avatarId, IconType.HeroIcon, 0);
				m_guild.gameObject.SetActive(false);
				ShowPlayerGuild(data.roleform.showInfo.leagueFlag, data.roleform.showInfo.leagueName, true);
				playerGuild.gameObject.SetActive(true);
				if (m_name.text == "[b]")
				{
					m_name.text = "[b]" + data.roleform.showInfo.roleName;
				}
			}
		}	
 
	}
    /// <summary>
    /// Same layout as showItemGetStar, but the score goes into m_damage, and a ranked player's
    /// guild is shown only when it matches the local player's guild.
    /// </summary>
    public void showItemGuildDamage(LegionCheckpointProxy.GetStarRankInfo data, bool isleader)
    {
        m_nullLabel.text = string.Empty;
        if (data == null&&isleader)
        {
            m_norank.text = "[b]--";
            m_rank.text = string.Empty;
            m_damage.text = string.Empty;
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (player != null)
            {
                m_name.text = "[b]" + player.playerBaseInfo.name;
                ShowIcon(m_icon, (int)player.playerBaseInfo.playerPicID, IconType.HeroIcon, 0);
                if (player.playerBaseInfo.leagueID != 0)
                {
                    GuildProxy g_proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    if (g_proxy != null && g_proxy.lobbyGuildInfo != null)
                    {
                        m_guild.gameObject.SetActive(false);
                        ShowPlayerGuild(g_proxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, g_proxy.lobbyGuildInfo.serverInfo.name, true);
                        playerGuild.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_guild.gameObject.SetActive(false);
                        ShowPlayerGuild(0, string.Empty, true);
                        playerGuild.gameObject.SetActive(true);
                    }
                }
                else
                {
                    m_guild.gameObject.SetActive(false);
                    // Here, unlike the star list, the no-guild case passes flag id 0, which looks
                    // the same because the name is empty.
                    ShowPlayerGuild(0, string.Empty, true);
                    playerGuild.gameObject.SetActive(true);
                }
            }
           
        }
        else
        {
            roleID = data.roleRank.uid;
            int rank = (int)data.roleRank.rank;

            // m_damage is made visible here for ranked rows; ShowItemLoad hides it again.
            m_damage.gameObject.SetActive(true);

            if (rank <= 3 && rank > 0)
            {
                m_rankspr.gameObject.SetActive(true);
                switch (rank)
                {
                    case 1:
                        m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
                        m_name.color = new Color(1.0f, 0.61f, 0.01f);
                        break;
                    case 2:
                        m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
                        m_name.color = new Color(1.0f, 0.31f, 0.01f);
                        break;
                    case 3:
                        m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
                        m_name.color = new Color(0.66f, 0.01f, 0.0f);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                m_rankspr.gameObject.SetActive(false);
                m_name.color = new Color(0.31f, 0.21f, 0.16f);
            }

            if (rank == 0)
            {
                m_norank.text = "[b]--";
                m_rank.text = string.Empty;
            }
            else
            {
                m_norank.text = string.Empty;
                m_rank.text = "[b]" + rank.ToString();
            }
            m_damage.text = "[b]" + data.roleRank.score;
            m_name.text = "[b]" + (data.roleform.showInfo != null ? data.roleform.showInfo.roleName : string.Empty);
            if (data.roleform.showInfo != null)
            {
                ShowIcon(m_icon, (int)data.roleform.showInfo.avatarId, IconType.HeroIcon, 0);
               GuildProxy gproxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
               if (gproxy != null && gproxy.lobbyGuildInfo != null)
               {
                   // Players from another guild get the GuildBattleTitle00070 placeholder instead
                   // of their flag. If GuildProxy or its lobby info is missing, ShowPlayerGuild is
                   // not called, and playerGuild is still shown with its previous content.
                   if (data.roleform.showInfo.leagueId != gproxy.lobbyGuildInfo.serverInfo.id)
                   {
                       ShowPlayerGuild(0, string.Empty, false);
                   }
                   else
                   {
                       ShowPlayerGuild(data.roleform.showInfo.leagueFlag, data.roleform.showInfo.leagueName, true); 
                   }
               }
                m_guild.gameObject.SetActive(false);
                playerGuild.gameObject.SetActive(true);

                if (m_name.text == "[b]")
                {
                    m_name.text = "[b]" + data.roleform.showInfo.roleName;
                }
            }
        }

    }

    /// <summary>
    /// Hides m_layer first, then fills the row like showItemGetStar, but writes the score into
    /// m_jifen.
    /// </summary>
    public void showItemGetSnow(SnowManProxy.GetStarRankInfo data, bool isleader)
    {
        m_nullLabel.text = string.Empty;
        m_layer.gameObject.SetActive(false);
        if (data == null&&isleader)
        {
            m_norank.text = "[b]--";
            m_rank.text = string.Empty;
            m_jifen.text = string.Empty;

            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (player != null)
            {
                m_name.text = "[b]" + player.playerBaseInfo.name;
                ShowIcon(m_icon, (int)player.playerBaseInfo.playerPicID, IconType.HeroIcon, 0);
                if (player.playerBaseInfo.leagueID != 0)
                {
                    GuildProxy g_proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    if (g_proxy != null && g_proxy.lobbyGuildInfo != null)
                    {
                        m_guild.gameObject.SetActive(false);
                        ShowPlayerGuild(g_proxy.lobbyGuildInfo.serverInfo.leagueFlag.shape, g_proxy.lobbyGuildInfo.serverInfo.name, true);
                        playerGuild.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_guild.gameObject.SetActive(false);
                        ShowPlayerGuild(0, string.Empty, true);
                        playerGuild.gameObject.SetActive(true);
                    }
                }
                else
                {
                    m_guild.gameObject.SetActive(false);
                    ShowPlayerGuild(0, string.Empty, true);
                    playerGuild.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            roleID = data.roleRank.uid;
            int rank = (int)data.roleRank.rank;

            if (rank <= 3 && rank > 0)
            {
                m_rankspr.gameObject.SetActive(true);
                switch (rank)
                {
                    case 1:
                        m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
                        m_name.color = new Color(1.0f, 0.61f, 0.01f);
                        break;
                    case 2:
                        m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
                        m_name.color = new Color(1.0f, 0.31f, 0.01f);
                        break;
                    case 3:
                        m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
                        m_name.color = new Color(0.66f, 0.01f, 0.0f);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                m_rankspr.gameObject.SetActive(false);
                m_name.color = new Color(0.31f, 0.21f, 0.16f);
            }

            if (rank == 0)
            {
                m_norank.text = "[b]--";
                m_rank.text = string.Empty;
            }
            else
            {
                m_norank.text = string.Empty;
                m_rank.text = "[b]" + rank.ToString();
            }
            // The score is drawn in ff7e00, then [-] pops that colour and the localized
            // GuildBattleTitle00040 word follows in 4f392c. For example, a score of 120 gives
            // "[b][ff7e00]120 [-][4f392c]" followed by that word.
            m_jifen.text = string.Format("[b][ff7e00]{0} [-][4f392c]",  data.roleRank.score) + Game.GetLanguageByKey("GuildBattleTitle00040");
            m_name.text = "[b]" + (data.roleform.showInfo != null ? data.roleform.showInfo.roleName : string.Empty);
            if (data.roleform.showInfo != null)
            {
                ShowIcon(m_icon, (int)data.roleform.showInfo.avatarId, IconType.HeroIcon, 0);
                m_guild.gameObject.SetActive(false);
                // A ranked player's own guild is shown here with no check against the local guild,
                // unlike the damage list.
                ShowPlayerGuild(data.roleform.showInfo.leagueFlag, data.roleform.showInfo.leagueName, true);
                playerGuild.gameObject.SetActive(true);
                
                if (m_name.text == "[b]")
                {
                    m_name.text = "[b]" + data.roleform.showInfo.roleName;
                }
            }
        }
       
    }






}
