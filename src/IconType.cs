/// <summary>
/// What an icon made by IconManager shows; decides the table its picture comes from.
/// </summary>
public enum IconType
{
    ItemIcon,
    GemIcon,
    HeroDebrisIcon,
    CoinIcon,
    HeroIcon,
    PlayerIcon,
    MonsterIcon,
    HeroSkillIcon,
    EquipIcon,
}
