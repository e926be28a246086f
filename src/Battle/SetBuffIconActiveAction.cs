/*
 * Passes its actor, icon and on/off flag to the HUD's buff-icon setter, as an immediate HUD
 * action.
 */
namespace Battle
{
    /// <summary>
    /// Shows or takes away one buff icon on an actor's bar.
    /// </summary>
    public class SetBuffIconActiveAction : HudAction
    {
        public int actorId;
        public string iconId;
        public bool active;

        public SetBuffIconActiveAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // With no HUD, or no blood bar in use for actorId, the call is skipped and no icon
            // changes.
            if (battleHudSys != null && battleHudSys.IsOneBloodHudInUsing(actorId))
            {
                battleHudSys.SetBuffIconActive(actorId, iconId, active);
            }
        }
    }
}
