/// <summary>
/// Notification ids of the artifact windows: an artifact inherit (switch) succeeded is the inherit
/// reply that ArtifactProxy passes on.
/// </summary>
public static class DJNotificationType
{
	public const int ARTIFACT_HERO_SWITCH_SUCC = ProtoMsgConst.CS_ACK_EQUIP_INHERIT;
	public const int TIPS_MSGBOX_FRESH = NotifyEnum.ShowTextTips;
}
