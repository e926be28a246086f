/*
 * Shows up to three difficulty tiers, keyed 1 to 3 in the guild dungeon table, and lets the player
 * pick one to open. InitData shows each present tier's power and locks or unlocks it by comparing
 * the player's level with the tier's required level. A click on an unlocked tier stores its number
 * in mChooseType and opens a confirmation dialog. Confirming calls OnClickBtnEnter, which sends
 * the open request for that tier through the parent window's proxy.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
public class UILegionCheckpointDifficultChoose : MonoBehaviour
{
	/// <summary>
	/// Set in InitData; OnClickBtnEnter sends the request through its proxy.
	/// </summary>
	private HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;
	/// <summary>
	/// Tier from the most recent difficulty click, 1 to 3; only sent once the player confirms.
	/// </summary>
	private uint mChooseType = 1;
	void Start()
	{
		
	}
	void Update()
	{
		
	}
	/// <summary>
	/// 设置界面数据
	/// </summary>
	public void InitData()
	{
		mHRSceneLegionCheckpointWndComponent = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
		// Passing true also reaches inactive children, so every collider under the panel gets the
		// handler.
		foreach (BoxCollider bx in gameObject.GetComponentsInChildren<BoxCollider>(true))
		{
			UIEventListener.Get(bx.gameObject).onClick = DealClickUIButton;
		}
		
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo PlayerInfo = playerProxy.playerBaseInfo;
		Dictionary<int, GuildDungeon> guildDic = DBStore.instance.GuildDungeonDic();
		
		// Each tier's sprite is named "Difficult", which is how the click handler recognises it;
		// its parent's name tells which tier it is.
		UISprite Dif1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Difficult1/Difficult");
		UISprite Dif2 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Difficult2/Difficult");
		UISprite Dif3 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Difficult3/Difficult");
	
		// A key missing from the table leaves that tier's widgets exactly as the prefab set them.
		if(guildDic.ContainsKey(1))
		{
			UILabel power = PublicFunction.GetComponentByLocalPath<UILabel>(Dif1.transform.parent.gameObject,"pow");
			power.text = string.Format("[b]{0}",guildDic[1].PowerLow);
			UILabel levelLab = PublicFunction.GetComponentByLocalPath<UILabel>(Dif1.gameObject,"ErrorLab");
			UISprite dif1icon = PublicFunction.GetComponentByLocalPath<UISprite>(Dif1.transform.parent.gameObject,"icon");
			

			// The tier unlocks when level reaches the requirement, e.g. required 30 and level 30
			// unlocks it.
			if( PlayerInfo.level >= guildDic[1].LevelRequired)
			{
				Dif1.GetComponent<BoxCollider>().enabled = true;
				Dif1.color = new Color(1,1,1);
				dif1icon.color = new Color(1,1,1);
				// Clears any earlier level-requirement message.
				levelLab.text = null;
			}
			else
			{
				// Locked tiers lose their collider so they can't be clicked, are tinted black, and
				// show the required level in the message.
				Dif1.GetComponent<BoxCollider>().enabled = false;
				Dif1.color = new Color(0,0,0);
				dif1icon.color = new Color(0,0,0);
				levelLab.text = string.Format(Game.GetLanguageByKey("Activity0000001"),guildDic[1].LevelRequired);
				
			}
		}	
		// Tier 2 follows the same rules as tier 1.
		if(guildDic.ContainsKey(2))
		{
			UILabel ur = PublicFunction.GetComponentByLocalPath<UILabel>(Dif2.transform.parent.gameObject,"pow");	
			ur.text = string.Format("[b]{0}",guildDic[2].PowerLow);
			UILabel levelLab = PublicFunction.GetComponentByLocalPath<UILabel>(Dif2.gameObject,"ErrorLab");
			UISprite dif2icon = PublicFunction.GetComponentByLocalPath<UISprite>(Dif2.transform.parent.gameObject,"icon");
			if( PlayerInfo.level >= guildDic[2].LevelRequired)
			{
				Dif2.GetComponent<BoxCollider>().enabled = true;
				Dif2.color = new Color(1,1,1);
				dif2icon.color = new Color(1,1,1);
				levelLab.text = null;
			}
			else
			{
				Dif2.GetComponent<BoxCollider>().enabled = false;
				Dif2.color = new Color(0,0,0);
				dif2icon.color = new Color(0,0,0);
				levelLab.text = string.Format(Game.GetLanguageByKey("Activity0000001"),guildDic[2].LevelRequired);
				
			}
		}	
		// Tier 3 follows the same rules as tier 1.
		if(guildDic.ContainsKey(3))
		{
			UILabel ur = PublicFunction.GetComponentByLocalPath<UILabel>(Dif3.transform.parent.gameObject,"pow");
			ur.text = string.Format("[b]{0}",guildDic[3].PowerLow);
			UILabel levelLab = PublicFunction.GetComponentByLocalPath<UILabel>(Dif3.gameObject,"ErrorLab");
			UISprite dif3icon = PublicFunction.GetComponentByLocalPath<UISprite>(Dif3.transform.parent.gameObject,"icon");
			if( PlayerInfo.level >= guildDic[3].LevelRequired)
			{
				Dif3.GetComponent<BoxCollider>().enabled = true;
				Dif3.color = new Color(1,1,1);
				dif3icon.color = new Color(1,1,1);
				levelLab.text = null;
			}
			else
			{
				Dif3.GetComponent<BoxCollider>().enabled = false;
				Dif3.color = new Color(0,0,0);
				dif3icon.color = new Color(0,0,0);
				levelLab.text = string.Format(Game.GetLanguageByKey("Activity0000001"),guildDic[3].LevelRequired);
				
			}
		}	
	}
	/// <summary>
	/// 按钮响应 
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
	{
		// Closes the whole checkpoint window, not only this panel.
		if(clickBtn.name.Equals("CloseEnter"))
		{
			Game.GetAudioManager().PlayUIAudio(700007,0);
			Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME,false);
		}
		else if(clickBtn.name.Equals("Difficult")) 
		{
			// Each branch stores its tier, then asks for confirmation naming it; nothing is sent
			// until the player confirms.
			if(clickBtn.transform.parent.name.Equals("Difficult1"))
			{
				Game.GetAudioManager().PlayUIAudio(1001,0);
				mChooseType = 1;
				ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00015"),Game.GetLanguageByKey("GuildDungeonUI0001")), OnClickBtnEnter);
			}
			else if(clickBtn.transform.parent.name.Equals("Difficult2"))
		 	{
				Game.GetAudioManager().PlayUIAudio(1001,0);
				mChooseType = 2;
				ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00015"),Game.GetLanguageByKey("GuildDungeonUI0002")), OnClickBtnEnter);
			}
			else if(clickBtn.transform.parent.name.Equals("Difficult3"))
			{
				Game.GetAudioManager().PlayUIAudio(1001,0);
				mChooseType = 3;
				ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00015"),Game.GetLanguageByKey("GuildDungeonUI0003")), OnClickBtnEnter);
			}
		}
	}
	/// <summary>
	/// Confirmation callback; sends whichever tier was stored last.
	/// </summary>
	private void OnClickBtnEnter()
	{
		Game.GetAudioManager().PlayUIAudio(1001,0);
		mHRSceneLegionCheckpointWndComponent.proxy.SendReqOpenPveboss(mChooseType);
	}
}
