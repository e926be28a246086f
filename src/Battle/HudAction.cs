namespace Battle
{
    /// <summary>
    /// Base of the actions that work on the battle HUD rather than on the scene.
    /// </summary>
    public abstract class HudAction : Action
    {
        protected HudAction()
        {
        }
    }
}
