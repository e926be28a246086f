/// <summary>
/// Notification ids of the start and PVE windows. GameStartLoad handles the 0x1000xx ids as
/// literals. Ids that pair only inside this holder take 0x301800+n, a range no other id uses.
/// </summary>
public enum ENotifyType
{
	AckIdcatr = 0x301801,
	AckRolesComp = 0x301802,
	AddChangLevelCount = 0x301803,
	/// <summary>An event's record came (PromotionsProxy): the promotions window shows it again.</summary>
	Gun_Main_Scene_DownModel = 1179650,
	/// <summary>The event list came (PromotionsProxy): the promotions window lists it again.</summary>
	Gun_Main_Scene_QihuoModel = CommandID.NG_ACK_GMT_ACTIVIT_LIST,
	Gun_Main_Scene_numberModel = 0x301806,
	MainSceneShowPveWnd = 0x301807,
	NOticeAchieveGnum = 0x301808,
	NoticeIsFood = 0x301809,
	NoticeStartMatch = 0x30180A,
	ReconnectPVERedDot = 0x30180B,
	RefreshUserInfo = 0x30180C,
	RefreshUserTili = 0x30180D,
	Game_State_Version_Check = 1048577,
	Load_Atlas_Finished = 1048610,
	Game_State_Res_Update = 0x100002,
}
