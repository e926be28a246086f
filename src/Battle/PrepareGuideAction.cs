namespace Battle
{
    /// <summary>
    /// After the first turn of the tutorial fight, shows the hand tip of the battle guide when the
    /// battle has one.
    /// </summary>
    public class PrepareGuideAction : HudAction
    {
        public PrepareGuideAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (InterCmdCtrl.sInstance != null)
            {
                InterCmdCtrl.sInstance.PrepareGuide();
            }
        }
    }
}
