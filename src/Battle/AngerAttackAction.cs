namespace Battle
{
    /// <summary>
    /// Shows the rage-skill banner with the hero's art: bottom left for the player's side, top
    /// right for the enemy. Ends when the banner is done.
    /// </summary>
    public class AngerAttackAction : HudAction
    {
        public string skillName;
        public int skillid;
        public string angerHeroIcon;
        public bool HasSelf;

        public AngerAttackAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleHudSys == null)
            {
                NotifyActionEventHappen(GetEndEvent());
                return;
            }
            if (HasSelf)
            {
                battleHudSys.ShowAttackerAngerAttack(skillName, angerHeroIcon, onBannerFinish, skillid);
            }
            else
            {
                battleHudSys.ShowDefenderAngerAttack(skillName, angerHeroIcon, onBannerFinish, skillid);
            }
        }

        void onBannerFinish(int id)
        {
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
