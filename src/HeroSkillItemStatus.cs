/// <summary>
/// Bit flags of a hero skill button (combined with | and cleared with &~).
/// </summary>
public enum HeroSkillItemStatus
{
	Normal = 0,
	Selected = 1,
	Anger = 2,
	Forbid = 4,
	Spell = 8,
	Death = 16,
}
