using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the server clock, runs timed callbacks, and steps Game once a frame (Game itself is no
/// MonoBehaviour, so nothing else calls Game.Update).
/// </summary>
public class TimeManager : MonoBehaviour
{
    public delegate void Callback();

    public delegate void DelayCallback();

    /// <summary>
    /// Server time in seconds since 1970 at the moment mBaseRealTime was taken.
    /// </summary>
    private double mBaseServerTime;
    private float mBaseRealTime;

    /// <summary>
    /// True once a keep-alive reply has set the clock; cleared on the way back to the lobby.
    /// </summary>
    public bool initByServer = false;

    /// <summary>
    /// Start of the current server day, as the keep-alive reply gives it.
    /// </summary>
    public int nowDay = 0;

    /// <summary>
    /// Time the role was created (server seconds), from the role buffer or set on creation.
    /// </summary>
    public double roleCreateTime = 0;

    /// <summary>
    /// Each pending callback with the server time at which it runs. Adding a callback again moves
    /// its time; it runs once and is then removed.
    /// </summary>
    public Dictionary<Callback, double> Dicinterval = new Dictionary<Callback, double>();

    private List<Callback> mDueCallbacks = new List<Callback>();

    void Awake()
    {
        // Until the server answers, the device clock stands in for the server clock.
        mBaseServerTime = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        mBaseRealTime = Time.realtimeSinceStartup;
    }

    private double serverTimeExact
    {
        get { return mBaseServerTime + (Time.realtimeSinceStartup - mBaseRealTime); }
    }

    /// <summary>
    /// Current server time in whole seconds since 1970.
    /// </summary>
    public long serverTime
    {
        get { return (long)serverTimeExact; }
    }

    public long serverTimeLkTest
    {
        get { return serverTime; }
    }

    public void UpdateServerTime(double nowTime)
    {
        mBaseServerTime = nowTime;
        mBaseRealTime = Time.realtimeSinceStartup;
        initByServer = true;
    }

    public void UpdateNowDay(int today)
    {
        nowDay = today;
    }

    /// <summary>
    /// Server time as a date on the game's time zone.
    /// </summary>
    public DateTime serverDataTime()
    {
        return CommonDefine.SeverTimeCDate(serverTime);
    }

    /// <summary>
    /// Seconds gone since midnight of the current server day.
    /// </summary>
    public int serverRemainTime()
    {
        return (int)serverDataTime().TimeOfDay.TotalSeconds;
    }

    /// <summary>
    /// Runs callback once, delay seconds of server time from now.
    /// </summary>
    public void AddCallback(Callback callback, double delay)
    {
        if (callback == null)
        {
            return;
        }
        Dicinterval[callback] = serverTimeExact + delay;
    }

    public void RemoveCallback(Callback callback)
    {
        if (callback != null)
        {
            Dicinterval.Remove(callback);
        }
    }

    /// <summary>
    /// Runs callback once after time seconds of game time. param is unused (callers pass null).
    /// </summary>
    public void TimeDelay(float time, DelayCallback callback, object param = null)
    {
        if (callback != null)
        {
            StartCoroutine(_timeDelay(time, callback));
        }
    }

    private IEnumerator _timeDelay(float time, DelayCallback callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }

    void Update()
    {
        if (Dicinterval.Count > 0)
        {
            double now = serverTimeExact;
            mDueCallbacks.Clear();
            foreach (KeyValuePair<Callback, double> pair in Dicinterval)
            {
                if (pair.Value <= now)
                {
                    mDueCallbacks.Add(pair.Key);
                }
            }
            // Removed before running, so a callback may add itself again.
            for (int i = 0; i < mDueCallbacks.Count; i++)
            {
                Dicinterval.Remove(mDueCallbacks[i]);
            }
            for (int i = 0; i < mDueCallbacks.Count; i++)
            {
                mDueCallbacks[i]();
            }
        }

        Game.Instance().Update();
    }
}
