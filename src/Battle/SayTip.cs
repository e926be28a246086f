using UnityEngine;

namespace Battle
{
    /// <summary>
    /// One speech bubble over a battle actor: it shows its text, follows the actor on the HUD
    /// with an offset, and hides itself after its time, then calls its finish delegate with its id.
    /// </summary>
    public class SayTip : MonoBehaviour
    {
        public delegate void ShowFinishDelegate(int id);

        public UILabel label;

        private int mId;
        private float mTimeLeft;
        private Camera mHudCam;
        private Transform mFollowTrans;
        private Vector2 mOffset;
        private ShowFinishDelegate mFinishDel;

        public void Show(int id, string text, float timeSpan, Camera hudCam, Transform followTrans, Vector2 offset, ShowFinishDelegate del)
        {
            mId = id;
            mTimeLeft = timeSpan;
            mHudCam = hudCam;
            mFollowTrans = followTrans;
            mOffset = offset;
            mFinishDel = del;
            label.text = text;
            gameObject.SetActive(true);
            Follow();
        }

        /// <summary>
        /// Hides the bubble without calling the finish delegate.
        /// </summary>
        public void Hide()
        {
            mFinishDel = null;
            gameObject.SetActive(false);
        }

        void Update()
        {
            Follow();
            mTimeLeft -= Time.deltaTime;
            if (mTimeLeft <= 0f)
            {
                ShowFinishDelegate del = mFinishDel;
                Hide();
                if (del != null)
                {
                    del(mId);
                }
            }
        }

        private void Follow()
        {
            Camera sceneCam = Camera.main;
            if (mFollowTrans == null || mHudCam == null || sceneCam == null)
            {
                return;
            }
            Vector3 viewport = sceneCam.WorldToViewportPoint(mFollowTrans.position);
            Vector3 pos = mHudCam.ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, 0f));
            transform.position = pos;
            transform.localPosition += new Vector3(mOffset.x, mOffset.y, 0f);
        }
    }
}
