/*
 * Skip button that, when clicked, hides itself, plays the common click sound and then raises
 * jumpEvent for whatever subscribed; the click listener is attached in Start.
 */
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;


namespace Battle
{
    /**
     * \ingroup Battle
     * \brief 跳过按钮
     */
    public class StoryLineJumpBtn : MonoBehaviour
    {
		public UIEventListener jumpBtnEvtListener;

        // delegate for StoryLine jump 
        public delegate void StoryLineJumpDelegate();

        public event StoryLineJumpDelegate jumpEvent;

        private void Start()
        {
            jumpBtnEvtListener.onClick = new UIEventListener.VoidDelegate(this.onJumpBtnClick);
        }

        public void onJumpBtnClick(GameObject go)
        {
            SetActive(false);
            AudioManager audioManager = Game.GetAudioManager();
            audioManager.PlayUIAudio((int)AudioManager.SoundIDUI.BT_COMMON);

            // The event is null when nobody has subscribed, so the click then only hides the
            // button.
            if (jumpEvent != null)
            {
                jumpEvent();
            }
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}
