/*
 * FadeStop stores the callback and starts the fade. Update then lowers the volume in a straight
 * line each frame. Once fadeTime has passed, it stops the source, restores the starting volume and
 * passes mUserData to the callback.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Fades audioSource out over fadeTime seconds of real time, stops it, puts its volume back and
    /// calls back.
    /// </summary>
    public class SoundFadeStopping : MonoBehaviour
    {
        public AudioSource audioSource;
        public float fadeTime = 1.0f;

        private bool mFading;
        private float mStartVolume;
        private float mFadedTime;
        private FinishDelegate mFinishDel;
        private object mUserData;

        public void FadeStop(FinishDelegate del, object userData)
        {
            mFinishDel = del;
            mUserData = userData;
            // A second FadeStop during a fade only replaces the callback and user data. The fade
            // keeps its starting volume and elapsed time.
            if (!mFading)
            {
                mStartVolume = audioSource.volume;
                mFadedTime = 0f;
                mFading = true;
            }
        }

        void Update()
        {
            if (!mFading)
            {
                return;
            }
            mFadedTime += Time.unscaledDeltaTime;
            if (mFadedTime < fadeTime)
            {
                // With fadeTime 1 and a starting volume of 0.8, the volume at 0.25 s is 0.8 × 0.75
                // = 0.6.
                audioSource.volume = mStartVolume * (1f - mFadedTime / fadeTime);
                return;
            }
            mFading = false;
            audioSource.Stop();
            audioSource.volume = mStartVolume;
            FinishDelegate del = mFinishDel;
            mFinishDel = null;
            if (del != null)
            {
                del(mUserData);
            }
        }
    }
}
