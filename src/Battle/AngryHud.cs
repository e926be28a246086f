using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The rage part of a unit's bar.
    /// </summary>
    public class AngryHud : MonoBehaviour
    {
        public UISprite mForeGround;

        public void SetAngerPercent(float angerPercent)
        {
            mForeGround.fillAmount = Mathf.Clamp01(angerPercent);
        }
    }
}
