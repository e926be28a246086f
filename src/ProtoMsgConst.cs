/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// ArtifactProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// A changed equipment is the one-or-more equipment list reply (NGAckEquipListOneOrMore).
/// </summary>
public static class ProtoMsgConst
{
	public const int CS_ACK_EQUIPLIST = (int)NET_ID_DEFINE.ID.AckEquipList;
	public const int CS_ACK_EQUIP_STRENGTH = (int)NET_ID_DEFINE.ID.AckEquipStrength;
	public const int CS_ACK_EQUIP_STAR = (int)NET_ID_DEFINE.ID.AckEquipStar;
	public const int CS_ACK_EQUIP_WASH = (int)NET_ID_DEFINE.ID.AckEquipWash;
	public const int CS_ACK_EQUIP_SAVE_WASH_PROPERTY = (int)NET_ID_DEFINE.ID.AckEquipSaveWashProperty;
	public const int CS_ACK_EQUIP_COMPOUND = (int)NET_ID_DEFINE.ID.AckEquipCompound;
	public const int CS_ACK_DELEQUIP = (int)NET_ID_DEFINE.ID.AckDelEquipOneOrMore;
	public const int CS_ACK_EQUIP_INHERIT = (int)NET_ID_DEFINE.ID.AckEquipInherit;
	public const int CS_ACK_WEAR_EQUIP = (int)NET_ID_DEFINE.ID.AckWearEquip;
	public const int CS_ACK_EQUIP_AUTO_WASH = (int)NET_ID_DEFINE.ID.AckEquipAutoWash;
	public const int CS_ACK_EQUIP_AUTO_STRENGTH = (int)NET_ID_DEFINE.ID.AckEquipAutoStrength;
	public const int CS_ACK_TAKEOFFHEROEQUIP = (int)NET_ID_DEFINE.ID.AckTakeOffTheHeroEquip;
	public const int CS_ACK_WEAR_HERO_ALL_EQUIP = (int)NET_ID_DEFINE.ID.AckWearHeroAllEquip;
	public const int CS_ACK_CHANGE_EQUIP = (int)NET_ID_DEFINE.ID.AckEquipListOneOrMore;
}
