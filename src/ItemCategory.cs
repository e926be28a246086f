/// <summary>
/// Item categories of the gift window.
/// </summary>
public enum ItemCategory
{
	GEM = 1,
	MOUNTS_EQUIP_STRENGTHEN = 2,
	SOUL = 3,
}
