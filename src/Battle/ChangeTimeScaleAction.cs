/*
 * Changes Unity's global Time.timeScale and ends at once. The stored scale is static, so every
 * instance shares it. A multiply step saves the scale in effect before it, and a later restore
 * step puts that back.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Slows or speeds the battle: UseTimeScaleMultiple stores the current time scale and
    /// multiplies it; UseStoredTimeScale puts the stored one back.
    /// </summary>
    public class ChangeTimeScaleAction : SceneAction
    {
        public enum ChangeTimeScaleMode
        {
            UseTimeScaleMultiple,
            UseStoredTimeScale,
        }

        /// <summary>
        /// Starts at 1, so a restore with no earlier multiply sets normal speed. Each multiply
        /// overwrites it.
        /// </summary>
        private static float msStoredTimeScale = 1f;

        public ChangeTimeScaleMode changeTimeScaleMode;
        public float multiple = 1f;

        public ChangeTimeScaleAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            switch (changeTimeScaleMode)
            {
                case ChangeTimeScaleMode.UseTimeScaleMultiple:
                    msStoredTimeScale = Time.timeScale;
                    // Example: scale 1 with multiple 0.5 stores 1 and sets 0.5. A second multiply
                    // of 0.5 then stores 0.5 and sets 0.25, so a restore gives 0.5.
                    Time.timeScale = msStoredTimeScale * multiple;
                    break;
                case ChangeTimeScaleMode.UseStoredTimeScale:
                    Time.timeScale = msStoredTimeScale;
                    break;
            }
        }
    }
}
