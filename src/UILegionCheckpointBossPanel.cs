/*
 * Builds the boss challenge panel from the boss base info held by the parent window component's
 * proxy. InitData looks up the boss config row by boss id and stores that id as the proxy's
 * current choice. It fills the power, remaining-attempt, name, description and HP labels, sizes
 * the HP bar, and fills a wrap list whose rows InitItemData draws through SetPic. Every click goes
 * to DealClickUIButton, which closes the panel, opens an item tip, or checks HP and attempts
 * before opening the embattle window. InitData must run before any click or row callback, because
 * they read the fields it sets.
 */
using UnityEngine;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UILegionCheckpointBossPanel : MonoBehaviour
{
	/// <summary>
	/// Parent window component whose proxy supplies the boss info; assigned in InitData and used by
	/// the click handler.
	/// </summary>
	private HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;
	/// <summary>
	/// Config row for the current boss; its reward list sizes the wrap list and feeds each row.
	/// </summary>
	private GuildDungeonBoss mbossdatadic;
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
		// Passing true also reaches inactive children, so colliders that are hidden now still get
		// the click handler.
		foreach (BoxCollider bx in gameObject.GetComponentsInChildren<BoxCollider>(true))
		{
			UIEventListener.Get(bx.gameObject).onClick = DealClickUIButton;
		}
		
		mbossdatadic = DBStore.instance.getGuildDungeonBoss((int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid);
		mHRSceneLegionCheckpointWndComponent.proxy.NowChoosId = (int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid;
		
		int llCount = 0;
		// Attempt limit from the guild base table; if parsing fails, TryParse leaves llCount at 0.
		int.TryParse(DBStore.instance.GuildBaseDic()[113].Value,out llCount);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/fightNun").text = string.Format("[b]{0}",playerProxy.playerBaseInfo.battlePower);
		// Remaining attempts are the limit minus the attempts used, e.g. 5 - 2 shows 3; the battle
		// button applies the same test.
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/LessTime").text = string.Format("[b]{0}{1}",Game.GetLanguageByKey("GuildDungeonTitle00002"),llCount-mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosscount);	
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/Tips").text = Game.GetLanguageByKey(mbossdatadic.Name);	
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/Text").text = Game.GetLanguageByKey(mbossdatadic.FightDes);	
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/HP").text = string.Format("[b]{0}/{1}",mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp,mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().oribosshp);	
		UISprite hPbg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/StarT");
		
		// A boss with no HP left hides the bar instead of drawing it at its minimum width.
		if(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp > 0)
		{
			hPbg.gameObject.SetActive(true);
			// The bar width is remaining HP over original HP, scaled to 400; casting to float
			// keeps the ratio from truncating, e.g. 3000/12000 gives 100.
			int num = (int)(400*(float)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp/mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().oribosshp);
			// Clamps to 20..400 so a nearly dead boss still shows a sliver, e.g. 10/12000 gives 0,
			// raised to 20.
			if(num<=20)
			{
				num = 20;
			}
			else if(num>=400)
			{
				num = 400;
			}
			hPbg.SetDimensions(num,25);
		}
		else
		{
			hPbg.gameObject.SetActive(false);
		}
		// One entry per reward, with DealClickUIButton and InitItemData passed as callbacks.
		PublicFunction.SetPUIWrapContent(PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject,"PanelShow/PanelShow/Items"),false,mbossdatadic.ChallengeAwardShow.Count,4, DealClickUIButton, InitItemData);
	}
	void InitItemData(GameObject item, int index)
	{
		// The row label shows its index, which also selects the reward entry below.
		UILabel temp = item.GetComponent<UILabel>();
		temp.text = index.ToString();
		GameObject title = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;
		SetPic(title,mbossdatadic.ChallengeAwardShow[index].id,25,IconType.ItemIcon).GetComponent<UIIconManager>().SetIconCount(mbossdatadic.ChallengeAwardShow[index].count);
	}
	/// <summary>
	/// Reuses a child named "BtnIcon" if objs has one, so refilled rows don't stack icons; if none
	/// is found, GetIconByKey receives go while it is still null.
	/// </summary>
	private GameObject SetPic(GameObject objs, int id, int ph, IconType icon)
	{
		bool hasFind = false;
		GameObject go = null;
		Transform trans = objs.transform;
		for (int i = 0; i < trans.childCount; i++)
		{
			GameObject iiii = trans.GetChild(i).gameObject;
			if (iiii.name == "BtnIcon")
			{
				go = Game.GetResourceManager().GetIconByKey(iiii, id, icon, ph, IconSize.Fine);
				hasFind = true;
			}
		}
		if (!hasFind)
		{
			go = Game.GetResourceManager().GetIconByKey(go, id, icon, ph, IconSize.Fine);
		}
		// Attaches the icon under objs at zero offset and unit scale; renaming it "BtnIcon" lets
		// the next SetPic call find it and routes its click to the item tip branch.
		go.transform.parent = objs.transform;
		go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		go.name = "BtnIcon";
		go.GetComponent<BoxCollider>().enabled = true;
		UIEventListener listener = UIEventListener.Get(go.gameObject);
		listener.onClick = DealClickUIButton;
		return go;
	}
	/// <summary>
	/// 按钮响应 
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
	{
		// Dispatch is by the clicked object's name, so renaming these objects in the prefab breaks
		// the matching branch.
		if(clickBtn.name.Equals("CloseBossPanel"))
		{
			Game.GetAudioManager().PlayUIAudio(700007,0);
			gameObject.SetActive(false);
		}
		else if (clickBtn.name.Equals("BtnIcon"))
		{
			VIPProxy vipPro = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			// The icon's tid selects which item tip VIPProxy opens.
			int tid = clickBtn.GetComponent<UIIconManager>().tid;
			Game.GetAudioManager().PlayUIAudio(1001,0);
			vipPro.OpenTipById(tid);
		}
		else if(clickBtn.name.Equals("battleBtn"))
		{
			// A defeated boss cannot be fought; shows a tip and stops.
			if(mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp <= 0f)
			{
				Game.GetAudioManager().PlayUIAudio(1002,0);
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xF20c"));
				return;
			}
			int llCount = 0;
			int.TryParse(DBStore.instance.GuildBaseDic()[113].Value,out llCount);
			// Same attempt limit as InitData; with none left, a tip is shown and the embattle
			// window is not opened.
			if(llCount - mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosscount <= 0)
			{
				Game.GetAudioManager().PlayUIAudio(1002,0);
				Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Arena00000033"));
				return;
			}
			
			//打开布阵界面
			mHRSceneLegionCheckpointWndComponent.proxy.NowChooseType = 2;
			// The proxy's choose type is set just above, then the embattle window opens in boss
			// mode and this panel hides itself.
			EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
			data.embattleType = EmbattleProxy.EmbattleType.LegionCheckpointBOSS;
			Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data,EUILayer.MaxLayer);
			Game.GetAudioManager().PlayUIAudio(1001,0);
			gameObject.SetActive(false);
		}
	}
}
