/*
 * Fills the battle-ready popup for one checkpoint spot. InitData(i) finds the parent window
 * component, wires every collider, takes the i-th spot from the proxy and loads its
 * GuildDungeonSpot row. It stores that row's SpotId as proxy.NowChoosId and fills the stars,
 * texts, power and award list. The wrap content calls InitItemData for each award, which draws the
 * icon through SetPic. The battle button sets NowChooseType to 1 and opens the embattle window in
 * LegionCheckpoint mode.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class UILegionCheckpointBattleReadyPanel : MonoBehaviour {
	private HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent = null;
	private GuildDungeonSpot mGuildDungeonSpot = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitData(int i)
	{
		// The popup must be a direct child of the object that carries
		// HRSceneLegionCheckpointWndComponent.
		mHRSceneLegionCheckpointWndComponent = this.transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent> ();

		
		// Passing true includes inactive children, so hidden buttons are wired as well. Assigning
		// onClick with = replaces any earlier handler, so repeated InitData calls do not stack.
		BoxCollider[] boxCM = gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach(BoxCollider myBC in boxCM)
		{
			UIEventListener lis= UIEventListener.Get(myBC.gameObject);
			lis.onClick =DealClickUIButton;
		}

		// i must be a valid index into the spot list; the spot's row is looked up by spotid.
		TPVEBossSpot mTPVEBossSpot = mHRSceneLegionCheckpointWndComponent.proxy.GetTPVEBossSpotList ()[i];
		mGuildDungeonSpot = DBStore.instance.getGuildDungeonSpot ((int)mTPVEBossSpot.spotid);
		mHRSceneLegionCheckpointWndComponent.proxy.NowChoosId = mGuildDungeonSpot.SpotId;


		//星级
		UISprite starUISprite =  PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/Star1");
		// The sprite is 70 wide per star and 62 high: 3 stars give 210 by 62, and 0 stars hide it.
		if(mTPVEBossSpot.stars >= 1)
		{
			starUISprite.enabled = true;
			starUISprite.SetDimensions(70 * (int)mTPVEBossSpot.stars,62);
		}
		else
		{
			starUISprite.enabled = false;
		}


		//文本
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/LessTime").text =  string.Format(Game.GetLanguageByKey("GuildDungeonTitle00018"));
		//战况
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/Text").text =  string.Format("[b]{0}",Game.GetLanguageByKey(  mGuildDungeonSpot.SpotDes));
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/Tips").text = string.Format("[b]{0}",Game.GetLanguageByKey( mGuildDungeonSpot.SpotName));

		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"PanelBg/fightNun").text = string.Format("[b]{0}",mGuildDungeonSpot.Power);


		//奖励
		PublicFunction.SetPUIWrapContent(PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelShow/PanelShow/Items"), false, mGuildDungeonSpot.AwardReview.Count, 4, DealClickUIButton, InitItemData, 0);
	}

	private void InitItemData(GameObject item, int index)
	{
		// The item's own label shows its index.
		item.GetComponent<UILabel> ().text = index.ToString ();
		
		GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject,"Icon").gameObject;
		
		// An icon is drawn only when GuildDungeonDic has the current pvebosslv; otherwise the slot
		// stays empty.
		if(DBStore.instance.GuildDungeonDic().ContainsKey ((int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().pvebosslv))
		{
			SetPic(icon,mGuildDungeonSpot.AwardReview[index].id,mGuildDungeonSpot.AwardReview[index].count,25,IconType.ItemIcon);
		}

	}

	/// <summary>
	/// Works like the window component's SetPic but sets no rotating light.
	/// </summary>
	GameObject SetPic(GameObject objs ,int id ,int num ,int ph, IconType icon)
	{
		bool has =false;
		GameObject bu=null;
		
		Transform father=objs.transform;
		for (int i = 0; i < father.childCount; i++) 
		{
			GameObject child=father.GetChild(i).gameObject;
			if(child.name =="BtnIcon")
			{
				bu = Game.GetResourceManager().GetIconByKey(child.gameObject,id, icon, ph, IconSize.Fine);
				has=true;
			}
		}
		
		if(!has)
		{
			bu = Game.GetResourceManager().GetIconByKey(bu,id, icon, ph, IconSize.Fine);
		}
		
		bu.transform.parent=objs.transform;
		bu.transform.localPosition=new Vector3(0,0,0);
		bu.transform.localScale=new Vector3(1,1,1);
		bu.name ="BtnIcon";
		
		bu.GetComponent<BoxCollider> ().enabled=true;
		
		if(num>0)
		{
			bu.GetComponent<UIIconManager>().SetIconCount(num);
		}
		
		//注册点击
		UIEventListener lis = UIEventListener.Get(bu.gameObject);
		lis.onClick = DealClickUIButton;
		
		return bu;
	}

	/// <summary>
	/// Dispatches on the clicked object's name; the checks are independent, but each name matches
	/// at most one.
	/// </summary>
	void DealClickUIButton(GameObject clickBtn)
	{
		if(clickBtn.name.Equals("CloseBattleReadyPanel"))
		{
			Game.GetAudioManager().PlayUIAudio (700007, 0f);
			
			gameObject.SetActive(false);
		}
		
		if(clickBtn.name.Equals("BtnIcon"))
		{
			VIPProxy mVIPProxy =Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			int tid=clickBtn.GetComponent<UIIconManager>().tid;
			Game.GetAudioManager().PlayUIAudio(1001);
			mVIPProxy.OpenTipById(tid);
 		}
		
		if(clickBtn.name.Equals("battleBtn"))
		{

			// NowChooseType is set before the embattle window opens.
			mHRSceneLegionCheckpointWndComponent.proxy.NowChooseType = 1;


			//打开布阵的界面
			EmbattleSceneWnd.OpenEmbattleData para = new EmbattleSceneWnd.OpenEmbattleData();
			para.embattleType = EmbattleProxy.EmbattleType.LegionCheckpoint;
			Game.GetUIManager ().OpenWnd (EmbattleSceneWnd.NAME, true , true ,para ); 

			Game.GetAudioManager ().PlayUIAudio (1001);
			gameObject.SetActive(false);
		}
 		
	}

}
