/// <summary>
/// How the player's rage skills are released in a fight: by the player (Manual), by the battle
/// (Auto), not at all (PVP, watched), or as recorded (RePlay).
/// </summary>
public enum SkillOperatorMode
{
    Manual = 0,
    Auto = 1,
    PVP = 2,
    RePlay = 3,
}
