/// <summary>
/// How a battle guide is shown.
/// </summary>
public enum BattleGuideType
{
	Tip = 1,
	Strict = 2,
}
