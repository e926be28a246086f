/*
 * A scene action that ends as soon as it runs, playing the sounds the SkillSound table gives for
 * bigEffectId.
 */
using SanGuo.DB;

namespace Battle
{
    /// <summary>
    /// Plays the sounds the SkillSound table lists for an effect.
    /// </summary>
    public class PlayEffectSoundAction : SceneAction
    {
        public string bigEffectId;

        public PlayEffectSoundAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // With no scene system or no effect id, nothing is played and nothing is looked up.
            if (battleSceneSys != null && !string.IsNullOrEmpty(bigEffectId))
            {
                battleSceneSys.PlayEffectAudio(bigEffectId, DBStore.instance.getSkillSound(bigEffectId));
            }
        }
    }
}
