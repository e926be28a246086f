/*
 * Shows the detail popup for the other player last clicked in the main scene and handles its
 * buttons. Start binds every box collider's click to one handler that branches on the clicked
 * object's name. It then shows the first panel and fills both panels' icon, name and ID from the
 * mall proxy's cached person info. The lookup parses PlayerOtherPlayersWnd.mOnClickOtherPlayerName
 * as a uint, so that name must be numeric text.
 */
using UnityEngine;
using SanGuo.Protocol;


//主场景的显示附近其他玩家的详情，操作提示框
public class HRSceneOtherPlayersWndComponent : MonoBehaviour {
	/// <summary>
	/// Fetched in Start; InitData and the click handler read its person cache.
	/// </summary>
	private MallProxy mMallProxy;
	public GameObject PanelWnd1;				//点击第一个界面 
	public GameObject PanelWnd2;				//点击第二个界面 
	private const int ShowTipsNotify = NotifyEnum.ShowTextTips;	//显示提示的通知
	// Use this for initialization
	void Start () {
		//dispatcher 中介者 ,AppFacade 门面 ,RetrieveProxy 查找协议
		mMallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
	    // Inactive children are included, so buttons on the hidden second panel are bound too.
	    BoxCollider[] childList = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
	    foreach(BoxCollider mChild in childList)
		{
			UIEventListener mUIEventListener = UIEventListener.Get(mChild.gameObject);
			mUIEventListener.onClick = DealClickUIButton;		
		}
		PanelWnd1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"PanelWnd1").gameObject;
		PanelWnd2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"PanelWnd2").gameObject;
		// The first panel is shown on open and the second stays hidden; nothing shown here
		// switches between them.
		PanelWnd1.SetActive(true);
		PanelWnd2.SetActive(false);
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void InitData() {
		GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"PanelWnd1/Icon").gameObject;
		icon.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		SetPic(icon);
		GameObject icon1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"PanelWnd2/Icon").gameObject;
		icon1.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		SetPic(icon1);
		PersonInfo mPersonInfo = null;
		// uint.Parse throws FormatException for non-numeric text, before the key check is reached.
		if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName))){
			mPersonInfo = mMallProxy.mClientPersonInfoDic[uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)].Info;
		}
		if(mPersonInfo != null){
		//名字
		PublicFunction.GetComponentByLocalPath<UILabel>(PanelWnd1.gameObject,"Name").text = string.Format("[b]{0}",mPersonInfo.name);
		PublicFunction.GetComponentByLocalPath<UILabel>(PanelWnd2.gameObject,"Name").text = string.Format("[b]{0}",mPersonInfo.name);
		//id
		PublicFunction.GetComponentByLocalPath<UILabel>(PanelWnd2.gameObject,"ID").text = string.Format("[b]ID: {0}",mPersonInfo.uid);
		}
		// This sets the GameObject's name, since a component's name is its GameObject's name.
		this.name = null;
	}
	
	//设置头像
	private void SetPic(GameObject obj) {
		// Builds the hero icon from the cached person's modelid and routes clicks on the created
		// object to the same name-based handler.
		if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName))){
			GameObject objs = PublicFunction.SetPic(obj,(int)mMallProxy.mClientPersonInfoDic[uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)].Info.modelid,20,0,0,IconType.HeroIcon);				
			UIEventListener mUIEventListener = UIEventListener.Get(objs);
			mUIEventListener.onClick = DealClickUIButton;		
		}
	}
	
	//按钮点击事件
    void DealClickUIButton(GameObject clickBtn)
    {
		// Branches compare the exact GameObject name, so a renamed button does nothing.
		if(clickBtn.name.Equals("CloseBtn"))									//关闭按钮
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME,false);
		}
		else if(clickBtn.name.Equals("BtnIcon"))								//查看角色
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			//请求对方角色托付系统
			PersonInfo mInfo = null;
			// The role window is opened and the chat info request is sent for the person's uid
			// before this popup closes. On a missing entry it only logs a warning and closes.
			if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName))){
				mInfo = mMallProxy.mClientPersonInfoDic[uint.Parse(PlayerOtherPlayersWnd.mOnClickOtherPlayerName)].Info;
				Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
				ChatProxy mChatProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
				mChatProxy.SendReqChatInfo(mInfo.uid);
				Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME,false);	
			}
			else{
				Debug.LogWarning("获取玩家信息失败 name = "+PlayerOtherPlayersWnd.mOnClickOtherPlayerName);	
				Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME,false);		
			}
		}
		else if(clickBtn.name.Equals("Btn1"))									//聊天
		{
			// Btn1, Btn2 and Btn4 only post a text tip through the facade notification.
			Game.GetAudioManager().PlayUIAudio(1001);	
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(ShowTipsNotify,Game.GetLanguageByKey("[b]此功能暂未开放"));
		}
		else if(clickBtn.name.Equals("Btn2"))									//门派
		{
			Game.GetAudioManager().PlayUIAudio(1001);	
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(ShowTipsNotify,Game.GetLanguageByKey("GuildBattleTitle00053"));
		}
		else if(clickBtn.name.Equals("Btn3"))									//跟随
		{
			//仙侠吧对战模块的将玩家跟随开放
			Game.GetAudioManager().PlayUIAudio(1001);
			// Finds the player's locomotion by scene path with no root object, sets it to follow,
			// and then closes the popup.
			AgentLocomotion mAgentLocomotion = PublicFunction.GetComponentByLocalPath<AgentLocomotion > (null,"MainScene/Player");
			mAgentLocomotion.StartFollow = true;
			Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME,false);
		}
		else if(clickBtn.name.Equals("Btn4"))									//好友
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			((CALNEREN.Interfaces.INotifier)CALNEREN.Patterns.Facade.Instance).SendNotification(ShowTipsNotify,Game.GetLanguageByKey("GuildBattleTitle00053"));
		}
		
    }
}
