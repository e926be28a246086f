using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The banner that names the battle scene (a title and a second line), shown for a while at the
    /// start of a fight.
    /// </summary>
    public class SceneInfo : MonoBehaviour
    {
        public UILabel titleLabel;
        public UILabel subLabel;
        public float showTime = 2.0f;

        private float mShownTime;

        public void SetSceneInfo(string value, string value1)
        {
            titleLabel.text = value;
            subLabel.text = value1;
        }

        /// <summary>
        /// Starts the showing time again.
        /// </summary>
        public void Reset()
        {
            mShownTime = 0f;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        void Update()
        {
            mShownTime += Time.unscaledDeltaTime;
            if (mShownTime >= showTime)
            {
                Hide();
            }
        }
    }
}
