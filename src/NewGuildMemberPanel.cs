/*
 * Shows the actions a guild officer can take on one selected member: change their title, expel
 * them or hand over leadership. SetGuildMemberData stores the member data, the lobby data and the
 * target uid, wires each button, and then calls SetBtnPos. SetBtnPos chooses which buttons appear,
 * and where, from mdata.colonel and from whether the uid is in the tleaders or brainmans lists.
 * The title handlers send SenReqGuildLeaderOP requests for the stored uid through GuildProxy.
 * Expel hands the member to the reason window, and transfer asks for confirmation before its
 * request.
 */
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class NewGuildMemberPanel : MonoBehaviour
{
	public NewExpelReasonWnd affirmWnd;						//驱逐理由框
	public NewTwoAffirmWnd affirmTwoWnd;					//二次确认

	public UILabel name;									//成员名称～
	public GameObject deputyHeadBtn;						//副团长按钮
	public GameObject brainmanBtn;							//智囊按钮～
	public GameObject memberBtn;							//成员按钮
	public GameObject expelBtn;								//驱逐按钮～
	public GameObject transferBtn;							//转让按钮
	public UISprite bg;										//背景条
	public GameObject close;								//关闭面板按钮

	private GuildLobbyData mdata;							//军团信息
	private ulong uid;										//军团成员ＩＤ
	private GuildProxy.GuildMemberInfo.GuildMemberData minfo;

	/// <summary>
	/// Button slots from top to bottom; the layout methods place their visible buttons into pos1,
	/// pos2 and pos3.
	/// </summary>
	private Vector3 pos1 = new Vector3 (0, 66, 0);
	private Vector3 pos2 = new Vector3 (0, -10, 0);
	private Vector3 pos3 = new Vector3 (0, -90, 0);
	private Vector3 pos4 = new Vector3 (0, -170, 0);

	/// <summary>
	/// First argument to bg.SetDimensions, with 274 as the second: h1 for one visible button, h2
	/// for two, h3 for three.
	/// </summary>
	private int h1 = 170;
	private int h2 = 310;
	private int h3 = 400;
	void Start () {
		UIEventListener.Get (close).onClick = MSGClose;
	}
	
	void Update () {
	
	}
	/// <summary>
	/// [设置玩家军团信息]
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="name">Name.</param>
	/// <param name="uid">Uid.</param>
	public void SetGuildMemberData(GuildProxy.GuildMemberInfo.GuildMemberData info, string name, ulong uid, GuildLobbyData data)
	{
		minfo=info;
		mdata = data;

		// The panel is activated before its fields are filled, and every call overwrites the
		// previous target.
		this.gameObject.SetActive (true);
		this.uid = uid;

		this.name.text = string.Format ("[b]{0}[-]", name);
		//副团长

		UIEventListener.Get (deputyHeadBtn).onClick = MSGDeputyHead;
		//普通成员
		UIEventListener.Get (memberBtn).onClick = MSGMember;
		//将消息体塞入驱逐提示框里面,开放驱逐按钮响应事件
		UIEventListener.Get (expelBtn).onClick = MSGExpel;
		//转让团长
		UIEventListener.Get (transferBtn).onClick = MSGTransfer;
		//设置智囊
		UIEventListener.Get (brainmanBtn).onClick = MSGBrainman;
		// SetBtnPos runs last because it reads the mdata and uid stored above.
		SetBtnPos ();
	}

	/// <summary>
	/// [设置职位按钮显示]
	/// </summary>
	private void SetBtnPos(){
		// With colonel set, a uid in tleaders gets the Tleader layout and one in brainmans gets
		// the Brainman layout. Brainman runs after Tleader, so it wins when the uid is in both
		// lists. A uid in neither list gets Member. Without colonel, only expel shows, in slot
		// pos1 at size h1.
		if (mdata.colonel) {
			if (mdata.serverInfo.tleaders.Count > 0) {
				bool bl = TleaderBl ();
				if (bl) {
					Tleader ();
				}
			}
			if(mdata.serverInfo.brainmans.Count > 0){
				bool bl = BrainmanBl ();
				if (bl) {
					Brainman ();
				}
			}

			if (!TleaderBl() && !BrainmanBl()) {
				Member ();
			}
		} else {
			brainmanBtn.gameObject.SetActive (false);
			deputyHeadBtn.gameObject.SetActive (false);
			memberBtn.gameObject.SetActive (false);
			expelBtn.gameObject.SetActive (true);
			transferBtn.gameObject.SetActive (false);
			expelBtn.transform.localPosition = pos1;
			bg.SetDimensions (h1, 274);
		}
	}

	/// <summary>
	/// Scans the whole tleaders list for uid; an empty list gives false.
	/// </summary>
	private bool TleaderBl(){
		bool bl = false;
		for(int i = 0; i < mdata.serverInfo.tleaders.Count; i++){
			if (mdata.serverInfo.tleaders [i] == uid) {
				bl = true;
			}
		}
		return bl;
	}


	/// <summary>
	/// Same layout as the non-colonel branch of SetBtnPos, except that brainmanBtn keeps whatever
	/// state it had.
	/// </summary>
	private void SetTleader(){
		deputyHeadBtn.gameObject.SetActive(false);
		memberBtn.gameObject.SetActive(false);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(false);
		expelBtn.transform.localPosition = pos1;
		bg.SetDimensions (h1, 274);
	}

	/// <summary>
	/// 是否是副团长
	/// </summary>
	private void Tleader(){
		// Layout for a target in tleaders: the brainman button is relabeled GuildTitle00003, with
		// expel and transfer below it in three slots.
		brainmanBtn.gameObject.SetActive(true);
		deputyHeadBtn.gameObject.SetActive(false);
		memberBtn.gameObject.SetActive(false);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(true);

		UILabel bName = PublicFunction.GetComponentByLocalPath<UILabel>(brainmanBtn, "Label");
		bName.text = Game.GetLanguageByKey ("GuildTitle00003");

		brainmanBtn.transform.localPosition = pos1;
		expelBtn.transform.localPosition = pos2;
		transferBtn.transform.localPosition = pos3;
		bg.SetDimensions (h3, 274);
	}

	/// <summary>
	/// 是否是智囊
	/// </summary>
	private void Brainman(){
		// Layout for a target in brainmans: deputy and member buttons above expel, three slots,
		// transfer hidden.
		brainmanBtn.gameObject.SetActive(false);
		deputyHeadBtn.gameObject.SetActive(true);
		memberBtn.gameObject.SetActive(true);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(false);

		UILabel dName = PublicFunction.GetComponentByLocalPath<UILabel>(deputyHeadBtn, "Label");
		dName.text = Game.GetLanguageByKey ("GuildTitle00002");
		UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(memberBtn, "Label");
		mName.text = Game.GetLanguageByKey ("GuildTitle00003");

		deputyHeadBtn.transform.localPosition = pos1;
		memberBtn.transform.localPosition = pos2;
		expelBtn.transform.localPosition = pos3;
		bg.SetDimensions (h3, 274);
	}

	/// <summary>
	/// 是否是成员
	/// </summary>
	private void Member(){
		// Layout for a target in neither list: the brainman button, labeled GuildTitle00002, above
		// expel, two slots at size h2.
		brainmanBtn.gameObject.SetActive(true);
		deputyHeadBtn.gameObject.SetActive(false);
		memberBtn.gameObject.SetActive(false);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(false);

		UILabel bName = PublicFunction.GetComponentByLocalPath<UILabel>(brainmanBtn, "Label");
		bName.text = Game.GetLanguageByKey ("GuildTitle00002");

		brainmanBtn.transform.localPosition = pos1;
		expelBtn.transform.localPosition = pos2;
		bg.SetDimensions (h2, 274);
	}

	/// <summary>
	/// Scans the whole brainmans list for uid, the same way TleaderBl scans tleaders.
	/// </summary>
	private bool BrainmanBl(){
		bool bl = false;
		for(int i = 0; i < mdata.serverInfo.brainmans.Count; i++){
			if (mdata.serverInfo.brainmans [i] == uid) {
				bl = true;
			}
		}
		return bl;
	}

	/// <summary>
	/// 点击副团长选项按钮触发,调用设置副团长方法
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGDeputyHead(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
        GuildProxy proxy= (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);

		// The cap is read from guild base row 79 on each click. At or above it a tip replaces the
		// request; for example, a cap of 2 with two tleaders already sends nothing.
		if(proxy.lobbyGuildInfo.serverInfo.tleaders.Count>=int.Parse(DBStore.instance.getGuildBase(79).Value))
		{
			Facade.Instance.SendNotification(NotifyTypes.ShowInfoTips, Game.GetLanguageByKey("GuildDes01052"));
			return;
		}

		proxy.SenReqGuildLeaderOP((uint)uid, GuildProxy.Operation.TempColonel, null, 0, 0, GuildProxy.LegionOperation.tleader);
	}

	/// <summary>
	/// [点击普通成员选项按钮触发,取消副团长方法]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGMember(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
        GuildProxy proxy= (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
        // Same operation as MSGDeputyHead but with repeal, and with no cap check.
        proxy.SenReqGuildLeaderOP((uint)uid, GuildProxy.Operation.TempColonel, null, 0, 0, GuildProxy.LegionOperation.repeal);
	}

	/// <summary>
	/// 点击设置智囊方法
	/// 智囊上限检查
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGBrainman(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
		GuildProxy proxy= (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
		// The cap is read from guild base row 133. At the cap, a target marked tleader gets a
		// repeal request and any other target gets a tip. Below the cap the brainman request is
		// sent.
		if (proxy.lobbyGuildInfo.serverInfo.brainmans.Count >= int.Parse(DBStore.instance.getGuildBase (133).Value)) {
			if (!minfo.tleader) {
				Facade.Instance.SendNotification (NotifyTypes.ShowInfoTips, Game.GetLanguageByKey ("GuildDes01051"));
			} else {
				proxy.SenReqGuildLeaderOP ((uint)uid, GuildProxy.Operation.TempColonel, null, 0, 0, GuildProxy.LegionOperation.repeal);
			}
			return;
		}
		proxy.SenReqGuildLeaderOP((uint)uid, GuildProxy.Operation.TempColonel, null, 0, 0, GuildProxy.LegionOperation.brainman);
	}

	/// <summary>
	/// [点击驱逐军团成员按钮触发,开启驱逐原因框]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGExpel(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
		GuildProxy guild = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
		// Permission key 2 gates expel; without it a tip is shown and the reason window is not
		// opened.
		if (!guild.lobbyGuildInfo.tleaderPermissionDic[(uint)2])
		{
			Facade.Instance.SendNotification(NotifyTypes.ShowInfoTips, Game.GetLanguageByKey("PermissionTag007"));
			return;
		}

		//消费金钱
		GuildMember position = DBStore.instance.getGuildMember ((int)mdata.serverInfo.oposition);
		string text = Game.GetLanguageByKey ("GuildHallUI0019", Game.GetLanguageByKey (position.PositionName), position.KickCost);

		// The member is handed to the reason window and this panel hides itself.
		affirmWnd.SetExpelData(minfo);

		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// [点击转让团长按钮触发,js断言提示二次验证框 发送服务器转让请求信息]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGTransfer(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
		GuildProxy guild = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
		// Nothing is sent here; the request goes out only when the confirmation calls MSGConfirm.
		ErrorCodeWnd.OpenSecondaryConfirmation (Game.GetLanguageByKey("GuildLog17"), MSGConfirm);
	}

	void MSGConfirm(){
		GuildProxy guild = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
		// Sends AssignColonel for the stored uid, which is the uid from the last
		// SetGuildMemberData call.
		guild.SenReqGuildLeaderOP ((uint)uid, GuildProxy.Operation.AssignColonel, null, 0, 0, GuildProxy.LegionOperation.repeal);
	}


	/// <summary>
	/// [关闭单个成员信息页面]
	/// </summary>
	/// <param name="go">Go.</param>
	void MSGClose(GameObject go){
		this.gameObject.SetActive(false);
	}
}
