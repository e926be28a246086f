using UnityEngine;

/// <summary>
/// A countdown on its object: every interval seconds totalTime drops by the interval and the tick
/// callback runs; when totalTime reaches 0 the end callback runs once and the countdown stops.
/// Calling RefreshTimeCutDown again restarts it with the new values.
/// </summary>
public class TimeCutDownComponent : MonoBehaviour
{
    public delegate void Callback();

    public float totalTime;

    private float interval = 1f;
    private float elapsed;
    private bool running;
    private Callback onTick;
    private Callback onEnd;

    public void RefreshTimeCutDown(float totalTime, float interval, Callback onTick, Callback onEnd)
    {
        this.totalTime = totalTime;
        this.interval = interval > 0f ? interval : 1f;
        this.onTick = onTick;
        this.onEnd = onEnd;
        elapsed = 0f;
        running = true;
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        elapsed += Time.deltaTime;
        while (running && elapsed >= interval)
        {
            elapsed -= interval;
            totalTime = Mathf.Max(0f, totalTime - interval);
            if (onTick != null)
            {
                onTick();
            }
            if (totalTime <= 0f)
            {
                running = false;
                if (onEnd != null)
                {
                    onEnd();
                }
            }
        }
    }
}
