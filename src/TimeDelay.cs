using UnityEngine;

/// <summary>
/// Calls a callback once, time seconds after Init, then removes itself. Destroying it before
/// then drops the call.
/// </summary>
public class TimeDelay : MonoBehaviour
{
    private float mTime;
    private float mElapsed;
    private TimeManager.DelayCallback mCallback;

    public void Init(float time, TimeManager.DelayCallback callback)
    {
        mTime = time;
        mElapsed = 0f;
        mCallback = callback;
    }

    void Update()
    {
        if (mCallback == null)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        if (mElapsed >= mTime)
        {
            TimeManager.DelayCallback callback = mCallback;
            mCallback = null;
            Destroy(this);
            callback();
        }
    }
}
