/*
 * A HUD action that ends as soon as it has run, clearing the buff icons shown for the actor whose
 * id is in actorId.
 */
namespace Battle
{
    /// <summary>
    /// Takes every buff icon off an actor's bar.
    /// </summary>
    public class ClearBuffIconAction : HudAction
    {
        public int actorId;

        public ClearBuffIconAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // Without a HUD system, the action still ends but clears nothing.
            if (battleHudSys != null)
            {
                battleHudSys.ClearBuffIcon(actorId);
            }
        }
    }
}
