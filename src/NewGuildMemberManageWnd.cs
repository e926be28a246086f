/*
 * Shows a guild's members or its pending join applications in one recycled PUIWrapContent list,
 * and sends clicks on rows to member actions. refreshGuildMember and refreshGuildNewMember copy
 * the incoming data into memberList or newMembersList, and SetType then chooses which filler
 * drives the wrap. The wrap calls InitMemberData or InitNewMemberData for each row it builds.
 * Those fillers name each row after its list index, so the click handlers can parse the index back
 * and read the same list. Both refreshes skip the list while the window's GameObject is inactive,
 * and both close the nested NewGuildMemberPanel. The bl flag, set by InitWrap, makes the next fill
 * start at item 0.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

public class NewGuildMemberManageWnd : MonoBehaviour
{
    public GameObject close;
	public NewGuildPreLobbyComponent mainwndComp;
	public NewGuildMemberPanel guildMember;

	/// <summary>
	/// Latest member data; rows and click handlers both index into it with the number stored in
	/// each row's name.
	/// </summary>
	private List<GuildProxy.GuildMemberInfo.GuildMemberData> memberList = new List<GuildProxy.GuildMemberInfo.GuildMemberData>();
	/// <summary>
	/// Latest applications, indexed the same way as memberList by InitNewMemberData, MSGNeglect and
	/// MSGAccept.
	/// </summary>
	private List<NGTApplySummary> newMembersList = new List<NGTApplySummary> ();

	public PUIWrapContent wrap;

	protected int EachTypeNum;
	protected int EachTypeSpacing;

	/// <summary>
	/// Which list SetType last showed: 1 for members, 2 for applications, 0 before any refresh.
	/// </summary>
	private int type = 0;
	private int jurisdiction = 0;
	private GuildLobbyData mdata;
	/// <summary>
	/// Taken from refreshGuildMember's canhandle; a member row click opens the management panel
	/// (MSGMemberPanel) when true and the player info window (MSGMember) when false.
	/// </summary>
	private bool mCanHandle;
	/// <summary>
	/// Set by InitWrap and cleared by the next SetMember or SetNewMember, so only that one fill
	/// starts from item 0; other fills take their start from wrap.GetNowSize().
	/// </summary>
	private bool bl = false;

	void Start () {
		UIEventListener.Get (close).onClick = MSGClose;
	}

	void Update () {

	}

	/// <summary>
	/// 刷新申请列表
	/// </summary>
	/// <param name="newInfo"></param>
	public void refreshGuildNewMember(List<NGTApplySummary> newInfo){
		// While the window is hidden the update is dropped and the old list stays in place.
		if (this.gameObject.activeSelf) {
			// Copying means later changes to the caller's list do not reach the rows.
			newMembersList = new List<NGTApplySummary> (newInfo);
			SetType (2);
			// The nested member panel is hidden after every refresh, so it does not stay open over
			// a rebuilt list.
			CloseMemberPanel (null);
		}
	}

	public void InitWrap(){
		bl = true;
	}

	/// <summary>
	/// 刷新社团成员列表
	/// </summary>
	/// <param name="meminfo"></param>
	public void refreshGuildMember(GuildProxy.GuildMemberInfo meminfo, GuildLobbyData data, bool canhandle = false)
	{
		// mCanHandle and mdata are stored even when the window is inactive, unlike the member
		// list.
		mCanHandle = canhandle;
		mdata = data;
		if (this.gameObject.activeSelf) {
			memberList = new List<GuildProxy.GuildMemberInfo.GuildMemberData> (meminfo.data);
			SetType (1);
			CloseMemberPanel (null);
		}
	}

	/// <summary>
	/// 根据传入数据，使用修改方法，更新数据
	/// </summary>
	/// <param name="type">Type.</param>
	private void SetType(int type){
		this.type = type;
		// Any other value is stored in type but leaves the wrap as it was.
		switch (type) {
		case 1:
			SetMember(memberList);
			break;
		case 2:
			SetNewMember (newMembersList);
			break;
		}
	}

	/// <summary>
	/// 成员预制填充列表
	/// </summary>
	/// <param name="info">Info.</param>
	private void SetMember(List<GuildProxy.GuildMemberInfo.GuildMemberData> info){
		// maxNum is the list length because InitMemberData indexes memberList directly with the
		// row index.
		wrap.maxNum = info.Count;
		if (bl) {
			bl = false;
			wrap.first = 0;
		}else{
			wrap.first = wrap.GetNowSize();
		}
		wrap.updateItemCallback = InitMemberData;
		wrap.Reset(false);

		// With four or fewer entries the parent scroll view is turned off so a short list cannot
		// be dragged; five or more turn it on.
		if (wrap.maxNum <= 4) {
			wrap.transform.parent.GetComponent<UIScrollView> ().enabled = false;
		} else {
			wrap.transform.parent.GetComponent<UIScrollView> ().enabled = true;
		}
	}
		
	/// <summary>
	/// 申请列表预制填充列表
	/// </summary>
	/// <param name="info">Info.</param>
	private void SetNewMember(List<NGTApplySummary> info){
		// Works like SetMember but sizes the wrap from newMembersList and fills rows with
		// InitNewMemberData; both share the wrap, the bl flag and the four-entry scroll threshold.
		wrap.maxNum = info.Count;
		if (bl) {
			bl = false;
			wrap.first = 0;
		}else{
			wrap.first = wrap.GetNowSize();
		}
		wrap.updateItemCallback = InitNewMemberData;
		wrap.Reset(false);

		if (wrap.maxNum <= 4) {
			wrap.transform.parent.GetComponent<UIScrollView> ().enabled = false;
		} else {
			wrap.transform.parent.GetComponent<UIScrollView> ().enabled = true;
		}
	}

	/// <summary>
	/// 成员列表WrapContent设置回调
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="index">Index.</param>
	private void InitMemberData(GameObject item, int index){
		// The row's name holds its list index; MSGMemberPanel and MSGMember read it back from the
		// clicked child's parent.
		item.name = index.ToString ();
		GuildProxy.GuildMemberInfo.GuildMemberData data = memberList [index];
		GameObject member = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Member").gameObject;
		GameObject shenqing = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "New").gameObject;

		// Each row prefab has both a Member and a New section; the member layout shows the first
		// and hides the second.
		member.gameObject.SetActive (true);
		shenqing.gameObject.SetActive (false);

		GameObject iconObj = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Icon").gameObject;		
		GameObject level = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "LevelLb").gameObject;
		GameObject name = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Name").gameObject;
		GameObject office = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Office").gameObject;
		GameObject poName = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Oposition").gameObject;
		GameObject camp = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Camp").gameObject;
		GameObject time = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Time").gameObject;
		GameObject enterTime = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "EnterTime").gameObject;
		GameObject gong = PublicFunction.GetComponentByLocalPath<Transform> (member.gameObject, "Gong").gameObject;
		GameObject icon = null;
		bool isSet = false;
		// A row filled before already has a child renamed BtnIcon further down, so that object
		// goes to GetIconByKey; a fresh row has none, and GetIconByKey gets null instead.
		for(int i = 0; i < iconObj.transform.childCount; i++) {
			GameObject go = iconObj.transform.GetChild (i).gameObject;
			if (go.name == "BtnIcon") {
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)data.serverInfo.iconID);
				icon.GetComponent<BoxCollider> ().enabled = false;
				isSet = true;
			}
		}
		if(!isSet){
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)data.serverInfo.iconID);
			icon.GetComponent<BoxCollider> ().enabled = false;
		}
		//在线状态参数判断
		if (data.serverInfo.status == 1) {
			time.GetComponent<UILabel> ().text = string.Format ("[b][ff5200]{0}[-]", Game.GetLanguageByKey ("GuildHallUI0065"));
		} else {
			// The difference is taken in serverTime's unit, and the code treats 86400 as one day.
			// For example, 200000 gives 200000 / 86400 = 2 whole days for GuildHallUI0064.
			// Anything up to 86400 falls back to GuildHallUI0063.
			long timeDiff = Game.GetTimeManager ().serverTime - data.serverInfo.offline_time;
			if (timeDiff > 60 * 60 * 24) {
				time.GetComponent<UILabel> ().text = string.Format ("[b][88898e]{0}[-]", Game.GetLanguageByKey ("GuildHallUI0064", (timeDiff / (60 * 60 * 24))));
			} else {
				time.GetComponent<UILabel> ().text = string.Format ("[b][88898e]{0}[-]", Game.GetLanguageByKey ("GuildHallUI0063"));
			}
		}
		//赋值参数区
		enterTime.GetComponent<UILabel> ().text = "[b]" + data.serverInfo.battlePower.ToString ();
		gong.GetComponent<UILabel> ().text = string.Format ("[b]{0}{1}", data.serverInfo.league_gong, Game.GetLanguageByKey ("GuildHallUI0067"));

		// Reparenting, zero position, the BtnIcon name and the 0.7 scale are applied on every
		// fill, whether the icon was reused or newly made.
		icon.transform.parent = iconObj.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.name = "BtnIcon";
		icon.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		level.GetComponent<UILabel> ().text = string.Format ("[b]{0}[-]", data.serverInfo.level);
		// Digit count of the level; with digitCount 2 the width below is 14 + 12 * 2 = 38. nameLength is
		// computed but not used.
		int digitCount = NumberLength (int.Parse (data.serverInfo.level.ToString ()));
		int nameLength = (14 + 12 * digitCount);
		name.GetComponent<UILabel> ().text = "[b]" + data.serverInfo.name;

		// Camp 0 hides the flag and 1 to 4 each pick a flag sprite. Any other value leaves the
		// flag as the recycled row last had it.
		switch (data.serverInfo.campid) {
		case 0:
			camp.gameObject.SetActive (false);
			break;
		case 1:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_wei";
			camp.gameObject.SetActive (true);
			break;
		case 2:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_shu";
			camp.gameObject.SetActive (true);
			break;
		case 3:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_wu";
			camp.gameObject.SetActive (true);
			break;
		case 4:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_qun";
			camp.gameObject.SetActive (true);
			break;
		}

		GuildMember o = DBStore.instance.getGuildMember ( (int) data.serverInfo.oposition);
		if (member != null) {
			poName.GetComponent<UILabel> ().text = Game.GetLanguageByKey (o.PositionName);
		}
		// The checks run in order and each can overwrite the label, so brainman shows over
		// colonel, and colonel over tleader.
		if (data.tleader || data.colonel || data.brainman) {
			office.gameObject.SetActive (true);
			if (data.tleader) {
				office.GetComponent<UILabel> ().text = Game.GetLanguageByKey ("GuildHallUI0040");
			} 
			if (data.colonel) {
				office.GetComponent<UILabel> ().text = Game.GetLanguageByKey ("GuildHallUI0039");
			}
			if(data.brainman){
				office.GetComponent<UILabel> ().text = Game.GetLanguageByKey ("GuildTitle00001");
			}
		} else {
			office.gameObject.SetActive (false);
		}
		// The handler is reassigned on every fill, so a recycled row always follows the current
		// mCanHandle.
		if (mCanHandle) {
			UIEventListener.Get (member).onClick = MSGMemberPanel;
		} else {
			UIEventListener.Get (member).onClick = MSGMember;
		}
	}

	/// <summary>
	/// 申请列表WrapContent设置回调
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="index">Index.</param>
	private void InitNewMemberData(GameObject item, int index){
		item.name = index.ToString ();
		NGTApplySummary data = newMembersList [index];
		GameObject member = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Member").gameObject;
		GameObject shenqing = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "New").gameObject;

		// The application layout is the mirror image: New shown, Member hidden.
		member.gameObject.SetActive (false);
		shenqing.gameObject.SetActive (true);

		GameObject iconObj = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "Icon").gameObject;	//头像
		GameObject level = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "LevelLb").gameObject;	//等级
		GameObject name = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "Name").gameObject;	//名字
		GameObject camp = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "Camp").gameObject;		//阵营
		GameObject remove = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "NeglectBtn").gameObject;	//忽略按钮
		GameObject affirm = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "AcceptBtn").gameObject;	//接受按钮
		GameObject fight = PublicFunction.GetComponentByLocalPath<Transform> (shenqing.gameObject, "Fight").gameObject;	//战力
		GameObject icon = null;
		bool isSet = false;
		fight.GetComponent<UILabel> ().text = string.Format ("[b]{0}", data.battlePower);
		// Same icon reuse as the member layout, but keyed by act_id.
		for(int i = 0; i < iconObj.transform.childCount; i++) {
			GameObject go = iconObj.transform.GetChild(i).gameObject;
			if (go.name == "BtnIcon") {
				icon = Game.GetResourceManager ().GetIconByKey (go, (int)data.act_id);
				icon.GetComponent<BoxCollider> ().enabled = false;
				isSet = true;
			}
		}
		if(!isSet){
			icon = Game.GetResourceManager ().GetIconByKey (icon, (int)data.act_id);
			icon.GetComponent<BoxCollider> ().enabled = false;
		}

		icon.transform.parent = iconObj.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.name = "BtnIcon";
		icon.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		level.GetComponent<UILabel> ().text = string.Format ("[b]{0}[-]", data.level);
		int digitCount = NumberLength (int.Parse (data.level.ToString ()));
		int nameLength = (14 + 12 * digitCount);
		name.GetComponent<UILabel> ().text = "[b]" + data.name;

		// Same camp rule as the member rows: 0 hides the flag, 1 to 4 pick a sprite, other values
		// leave it unchanged.
		switch (data.camp_id) {
		case 0:
			camp.gameObject.SetActive (false);
			break;
		case 1:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_wei";
			camp.gameObject.SetActive (true);
			break;
		case 2:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_shu";
			camp.gameObject.SetActive (true);
			break;
		case 3:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_wu";
			camp.gameObject.SetActive (true);
			break;
		case 4:
			camp.GetComponent<UISprite> ().spriteName = "SG_UI_BCAMP_Flag_qun";
			camp.gameObject.SetActive (true);
			break;
		}

		// Both buttons sit two levels below the row, which is why MSGNeglect and MSGAccept read
		// the index from parent.parent.
		UIEventListener.Get (remove).onClick = MSGNeglect;
		UIEventListener.Get (affirm).onClick = MSGAccept;
	}

	void MSGMemberPanel(GameObject go){
		int index=0;
		// The clicked Member object is a direct child of the row, so its parent's name is the
		// index; a failed parse leaves index 0.
		int.TryParse(go.transform.parent.name,out index);
		guildMember.gameObject.SetActive(false);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		// The panel opens only for a member who is not colonel and whose uid differs from the
		// viewer's; otherwise the click just leaves it closed.
		if (memberList[index].colonel == false && playerProxy.playerBaseInfo.userID != memberList [index].serverInfo.uid) {
			Game.GetAudioManager ().PlayUIAudio (1001);
			guildMember.SetGuildMemberData (memberList [index], memberList [index].serverInfo.name, memberList [index].serverInfo.uid, mdata);
		}
	}

	/// <summary>
	/// [点击成员选项所触发方法 去往查看信息界面]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGMember(GameObject go){
		int index=0;
		int.TryParse(go.transform.parent.name,out index);
		// Opens the player window first, then requests that member's info by uid through
		// ChatProxy.
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true);
		ChatProxy chat = Facade.Instance.RetrieveProxy (ChatProxy.NAME) as ChatProxy;
		chat.SendReqChatInfo (memberList [index].serverInfo.uid);
	}

	/// <summary>
	/// [点击申请页面忽略按钮所触发方法 社团管理判断]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGNeglect(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001);
		GuildProxy guild = Facade.Instance.RetrieveProxy (GuildProxy.NAME) as GuildProxy;

		// Permission key 1 gates both refusing and accepting applications; without it a tip is
		// shown and no request is sent.
		if (!guild.lobbyGuildInfo.tleaderPermissionDic[1])
			{
				Facade.Instance.SendNotification(NotifyTypes.ShowInfoTips, Game.GetLanguageByKey("PermissionTag007"));
				return;
			}
		

		int index=0;
		int.TryParse(go.transform.parent.parent.name,out index);

		GuildProxy proxy = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
		// The local list is not edited here; rows change only when refreshGuildNewMember receives
		// new data.
		proxy.SenReqGuildLeaderOP(newMembersList[index].uid, GuildProxy.Operation.Refuse, null, 0, 0,GuildProxy.LegionOperation.repeal);
		CloseMemberPanel (null);
	}

	/// <summary>
	/// [点击申请页面接收按钮所触发方法 社团管理判断]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGAccept(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1001);
		GuildProxy guild = Facade.Instance.RetrieveProxy (GuildProxy.NAME) as GuildProxy;

		if (!guild.lobbyGuildInfo.tleaderPermissionDic[1])
		{
			Facade.Instance.SendNotification(NotifyTypes.ShowInfoTips, Game.GetLanguageByKey("PermissionTag007"));
			return;
		}

		int index=0;
		int.TryParse(go.transform.parent.parent.name,out index);

		GuildProxy proxy = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
		// Accept mirrors MSGNeglect, with the same permission check and index lookup.
		proxy.SenReqGuildLeaderOP(newMembersList[index].uid, GuildProxy.Operation.Accept, null, 0, 0,GuildProxy.LegionOperation.repeal);
		CloseMemberPanel (null);
	}

	/// <summary>
	/// [关闭里面嵌套的成员列表panel]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGClose(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (700007);
		// Hides this window and its nested panel, then shows the main lobby window again.
		this.gameObject.SetActive (false);
		CloseMemberPanel (null);

		mainwndComp.mainWnd.SetActive (true);
	}

	/// <summary>
	/// 计算数字长度
	/// </summary>
	/// <param name="number"></param>
	/// <returns></returns>
	private int NumberLength( int number){
		// Counts decimal digits recursively: 345 gives 1 + NumberLength(34) = 1 + 1 +
		// NumberLength(3) = 3. Zero gives 1. Division truncates toward zero, so -42 gives 2.
		int length = 0;
		int rest= number/10;
		length++;
		if(rest!=0)
		{
			length+= NumberLength(rest);
		}
		return length;
	}

	/// <summary>
	/// 关闭成员信息界面
	/// </summary>
	/// <param name="go"></param>
	private void CloseMemberPanel(GameObject go){
		guildMember.gameObject.SetActive (false);
	}
}
