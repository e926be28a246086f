/*
 * Runs the create-guild tab. It shows the diamond cost and a flag, and it checks the typed name as
 * the player edits it. On submit it validates the name and sends a create request. Show must run
 * before any click, because it loads the cost, binds the buttons and picks a random starting flag.
 * flagIndex is set by ShowIconSprite, from Show or from the parent window after a flag edit, and
 * is sent as the flag shape on create.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class GuildSimpleCreateComponent : MonoBehaviour
{
	public UILabel createCostLabel;
	public UIInput guildName;
	public UIButton createGuildBtn;
	public UISprite flagIcon;
    public UILabel tips;
    public UIButton editFlagBtn;

	int flagIndex = 0;
	int createCost = 0;
	bool init = false;

    /// <summary>
    /// Overwritten in InitData from role name table entry 2; a failed parse leaves it 0.
    /// </summary>
    private int guildNameLen = 12;

	/// <summary>
	/// Replaces the input's onChange list with one delegate bound by method name, so OnChange must
	/// keep that exact name.
	/// </summary>
	void Start()
	{
		List<EventDelegate> list = new List<EventDelegate>();
		guildName.onChange = list;
		EventDelegate handler = new EventDelegate();
		handler.target = this;
		handler.methodName = "OnChange";
		list.Add(handler);
	}

    /// <summary>
    /// Reads the limit from guild table entry 44, which is a separate value from the guildNameLen
    /// that OnClickCreateGuild checks; the tip only changes while the input is focused.
    /// </summary>
    void OnChange()
    {
        int maxNameLength=0; 
        int.TryParse(DBStore.instance.getGuildBase(44).Value, out maxNameLength);

        if (guildName.isSelected)
        {
            int nameLength = guildName.value.Length;
            if (nameLength > maxNameLength )
            {
                tips.color = new Color(236 / 255f, 0, 0);
                tips.text = Game.GetLanguageByKey("RoleInform0010");
            }
            else
            {
                tips.color = new Color( 79 / 255f,  57 / 255f, 44 / 255f);
                tips.text = Game.GetLanguageByKey("RoleInformCode0008");
            }
        }
      
    }

	void InitData()
	{
		if(guildName != null)
			guildName.keyboardType = UIInput.KeyboardType.Default;

		// The cost is parsed once per component, but the name length is re-read on every Show.
		if(!init)
		{
			GuildBase gb = DBStore.instance.getGuildBase(1);
			int.TryParse(gb.Value, out createCost);
			init = true;
		}

        RoleNameBase rnb = DBStore.instance.getRoleNameBase(2);
        int.TryParse(rnb.Value, out guildNameLen);
	}

	//改变旗帜 
	public void OnClickEditGuildFlag(GameObject go)
	{
        Game.GetAudioManager().PlayUIAudio(700039);
		// The current flagIndex is passed to the flag edit window as a string.
		Game.GetUIManager().OpenWnd(GuildFlagEditWnd.NAME, true, true, flagIndex.ToString(), EUILayer.MaxLayer);
	}

	public void Show()
	{
		InitData();
		UIEventListener.Get(createGuildBtn.gameObject).onClick = OnClickCreateGuild;
        UIEventListener.Get(editFlagBtn.gameObject).onClick = OnClickEditGuildFlag;
        createCostLabel.text = createCost.ToString();
		GuildBase guildBase = DBStore.instance.getGuildBase(24);
		// int.Parse throws if entry 24 is not a number; Random.Range with ints excludes the
		// maximum, so a count of 12 gives flags 0 to 11.
		int count = int.Parse(guildBase.Value);
		int flag = Random.Range(0, count);
		ShowIconSprite(flag);
	}

	public void ShowIconSprite(int flag)
	{
		flagIndex = flag;
       flagIcon.spriteName = string.Format("Flag{0:000}", flag + 1);
	}


	/// <summary>
	/// The name is cleaned and written back to the input, then checked in order: empty, invalid
	/// characters, shielded words, length, and diamonds. The first failure shows its tip and stops.
	/// </summary>
	public void OnClickCreateGuild(GameObject go)
	{
		string strName = CommonFunc.DealNameString(guildName.value);
		guildName.value = strName;
		if(string.IsNullOrEmpty(guildName.value))
		{
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildCreateUI0029"));
			return;
		}

		if(!CommonFunc.IsValidNameString(guildName.value))
		{
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildCreateUI0030"));
			return;
		}

		foreach(KeyValuePair<int,ShieldWord> pair in DBStore.instance.ShieldWordDic())
		{
			if(pair.Value.Words == null)
				continue;
			// Any shielded word that occurs anywhere inside the name rejects it, not only
			// whole-word matches.
			if(guildName.value.IndexOf(pair.Value.Words) != -1)
			{
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildCreateUI0031"));
				return;
			}
		}

        if (guildName.value.Length > guildNameLen)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("RoleInformCode0002"));
            return;
        }

		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, createCost))
		{
			GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			NGTLeagueFlag flag = new NGTLeagueFlag();
			// flagIndex is narrowed to a byte for the protocol flag shape.
			flag.shape = (byte)flagIndex;
			PlayerProxy roleProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			// The diamond use is recorded before the request is sent, and only after
			// PlayerInfoCheck has passed.
			roleProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_CREATE, 1, createCost, 0);
			guildProxy.SendReqCreateGuild(guildName.value, 1, flag);
		}
	}
}
