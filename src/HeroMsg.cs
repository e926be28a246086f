/// <summary>
/// Notification ids the hero soul and talent windows listen to: the ones HeroProxy and
/// PlayerBagProxy send when the fight soul reply, the bag list and the talent reply arrive.
/// </summary>
public static class HeroMsg
{
	public const int HMSG_HEROFIGHTSOULUP = 45338;
	public const int HMSG_ITEM_LIST = (int)EC2GProtocalID.E_BAG_LIST;
	public const int HMSG_TALENT_UPGRADE = 45355;
}
