/*
 * Action that tells the scene system to unfreeze the actors around attackerID.
 */
namespace Battle
{
    /// <summary>
    /// Lets the actors frozen by BattlePauseEffect move again.
    /// </summary>
    public class BattleResumeEffect : SceneAction
    {
        public int attackerID;

        public BattleResumeEffect()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // Without a scene system, nothing is resumed.
            if (battleSceneSys != null)
            {
                battleSceneSys.BattleResumeEffect(attackerID);
            }
        }
    }
}
