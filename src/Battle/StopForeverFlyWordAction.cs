/*
 * Asks the HUD system to remove the forever word of flyWordType under idWhenForever and ends at
 * once. Without a HUD system it does nothing.
 */
namespace Battle
{
    /// <summary>
    /// Takes down a forever fly word by its id.
    /// </summary>
    public class StopForeverFlyWordAction : HudAction
    {
        public FlyWordType flyWordType;
        public string idWhenForever;

        public StopForeverFlyWordAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleHudSys != null)
            {
                battleHudSys.StopForeverFlyWord(flyWordType, idWhenForever);
            }
        }
    }
}
