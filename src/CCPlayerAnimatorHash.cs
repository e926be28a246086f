/// <summary>
/// Names of the locomotion states. Each is also the name of the coroutine that plays that state,
/// as the walkers start it with StartCoroutine(state).
/// </summary>
public static class CCPlayerAnimatorHash
{
    public const string State_Locomotion_Stand = "Locomotion_Stand";
    public const string State_Locomotion_Move = "Locomotion_Move";
}
