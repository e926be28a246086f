using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The HP part of a unit's bar: the HP fill (green for the player's side, red for the enemy),
    /// a fill that trails behind when HP drops, and the absorb-shield fill.
    /// </summary>
    public class BloodHud : MonoBehaviour
    {
        public enum ColorMode
        {
            None,
            Green,
            Red,
        }

        public UISprite mForeGround;
        public UISprite mFade;
        public UISprite mAbsorb;
        public float fadeSpeed = 0.5f;

        private float mPercent = 1f;
        private float mFadePercent = 1f;

        public void SetColor(ColorMode colorMode)
        {
            switch (colorMode)
            {
                case ColorMode.Green:
                    mForeGround.color = Color.green;
                    break;
                case ColorMode.Red:
                    mForeGround.color = Color.red;
                    break;
            }
        }

        /// <summary>
        /// Sets the HP and absorb fills; with hasEffect a drop trails behind, otherwise the trailing
        /// fill jumps too.
        /// </summary>
        public void SetPercent(int hudId, float percent, float hpAbsorbPercent, bool hasEffect)
        {
            mPercent = Mathf.Clamp01(percent);
            mForeGround.fillAmount = mPercent;
            if (!hasEffect || mPercent > mFadePercent)
            {
                mFadePercent = mPercent;
                mFade.fillAmount = mFadePercent;
            }
            AttachAbsorbHPHud(hpAbsorbPercent);
        }

        public void AttachAbsorbHPHud(float hpAbsorbPercent)
        {
            mAbsorb.fillAmount = Mathf.Clamp01(hpAbsorbPercent);
            NGUITools.SetActive(mAbsorb.gameObject, hpAbsorbPercent > 0f);
        }

        public void Restore()
        {
            mPercent = 1f;
            mFadePercent = 1f;
            mForeGround.fillAmount = 1f;
            mFade.fillAmount = 1f;
            AttachAbsorbHPHud(0f);
        }

        void Update()
        {
            if (mFadePercent > mPercent)
            {
                mFadePercent = Mathf.Max(mPercent, mFadePercent - fadeSpeed * Time.deltaTime);
                mFade.fillAmount = mFadePercent;
            }
        }
    }
}
