namespace Battle
{
    /// <summary>
    /// Freezes every actor but the attacker while a rage skill winds up.
    /// </summary>
    public class BattlePauseEffect : SceneAction
    {
        public int attackerID;

        public BattlePauseEffect()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys != null)
            {
                battleSceneSys.BattlePauseEffect(attackerID);
            }
        }
    }
}
