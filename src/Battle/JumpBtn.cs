using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The skip-battle button: a click hides it, plays the button sound and raises jumpEvent.
    /// </summary>
    public class JumpBtn : MonoBehaviour
    {
        public delegate void JumpDelegate();

        public UIEventListener jumpBtnEvtListener;

        public event JumpDelegate jumpEvent;

        private void Start()
        {
            jumpBtnEvtListener.onClick = new UIEventListener.VoidDelegate(this.onJumpBtnClick);
        }

        public void onJumpBtnClick(GameObject go)
        {
            // Hidden before the listeners run, so a second click cannot skip twice.
            SetActive(false);
            Game.GetAudioManager().PlayUIAudio((int)AudioManager.SoundIDUI.BT_COMMON);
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
