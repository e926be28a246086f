using UnityEngine;

/// <summary>
/// Frame rate overlay for test builds (GameEntry.showFPS, desktop only): frames counted over half
/// a second of real time, drawn in the top-left corner.
/// </summary>
public class ShowFPS : MonoBehaviour
{
    private const float UpdateInterval = 0.5f;

    private float mLastInterval;
    private int mFrames = 0;
    private float mFps = 0f;

    void Start()
    {
        mLastInterval = Time.realtimeSinceStartup;
        mFrames = 0;
    }

    void Update()
    {
        ++mFrames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow >= mLastInterval + UpdateInterval)
        {
            mFps = mFrames / (timeNow - mLastInterval);
            mFrames = 0;
            mLastInterval = timeNow;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 200, 20), "FPS: " + mFps.ToString("f1"));
    }
}
