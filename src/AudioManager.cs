/*
 * Plays looped background music on one AudioSource and UI sounds on one cached AudioSource per
 * sound id, all added to this GameObject. Each switch setter writes DjPlayerPrefs and saves
 * PlayerPrefs at once. Init creates the music source and runs on the first play call. Switching
 * music off stops the source but keeps the current id, so switching it back on restarts that
 * music.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background music and UI sounds outside battle, and the player's sound and display switches
/// (kept by DjPlayerPrefs). A sound id is a resource key; BattleSoundMgr loads its clip from the
/// client resources.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public enum SoundIDUI
    {
        BT_COMMON = 1001,
        BT_SYS = 1002,
    }

    /// <summary>
    /// Guards Init, so repeated calls never add a second music source.
    /// </summary>
    private bool mInited = false;
    private AudioSource mMusicSource;
    private int mCurMusicID = 0;
    /// <summary>
    /// A UI sound's source is created on its first play and reused after; entries are never
    /// removed.
    /// </summary>
    private Dictionary<int, AudioSource> mUIAudioDic = new Dictionary<int, AudioSource>();

    public void Init()
    {
        if (mInited)
        {
            return;
        }
        mInited = true;
        mMusicSource = gameObject.AddComponent<AudioSource>();
        mMusicSource.playOnAwake = false;
        mMusicSource.loop = true;
    }

    #region 开关
    public bool isPlayMusic
    {
        get { return DjPlayerPrefs.isPlayMusic; }
        set
        {
            DjPlayerPrefs.isPlayMusic = value;
            PlayerPrefs.Save();
            if (!value)
            {
                // May run before Init, when mMusicSource is still null; SetMusicStop checks for
                // that.
                SetMusicStop();
            }
            else if (mCurMusicID != 0)
            {
                // The remembered id is cleared before the replay, so PlayBackgroundMusic stops the
                // source, fetches the clip again and plays it.
                int id = mCurMusicID;
                mCurMusicID = 0;
                PlayBackgroundMusic(id);
            }
        }
    }

    public bool isPlayEffectAudio
    {
        get { return DjPlayerPrefs.isPlayEffectAudio; }
        set { DjPlayerPrefs.isPlayEffectAudio = value; PlayerPrefs.Save(); }
    }

    public bool isPlayUIAudio
    {
        get { return DjPlayerPrefs.isPlayUIAudio; }
        set
        {
            DjPlayerPrefs.isPlayUIAudio = value;
            PlayerPrefs.Save();
            if (!value)
            {
                SetUIAudioStop();
            }
        }
    }

    /// <summary>
    /// Hide other players in the main city.
    /// </summary>
    public bool isMaskPlayer
    {
        get { return DjPlayerPrefs.isMaskPlayer; }
        set { DjPlayerPrefs.isMaskPlayer = value; PlayerPrefs.Save(); }
    }

    public bool isWeather
    {
        get { return DjPlayerPrefs.isWeather; }
        set { DjPlayerPrefs.isWeather = value; PlayerPrefs.Save(); }
    }
    #endregion

    #region 播放
    /// <summary>
    /// Plays the music looped; asking for the music already playing keeps it going. With music
    /// switched off the id is kept and played when music is switched on.
    /// </summary>
    public void PlayBackgroundMusic(int musicID)
    {
        Init();
        // The early return needs the source playing too: after the switch stopped music, asking
        // for the same id restarts it.
        if (musicID == mCurMusicID && mMusicSource.isPlaying)
        {
            return;
        }
        mCurMusicID = musicID;
        mMusicSource.Stop();
        mMusicSource.clip = Battle.BattleSoundMgr.Instance.GetAudioClip(musicID);
        if (isPlayMusic)
        {
            mMusicSource.Play();
        }
    }

    public void SetMusicStop()
    {
        if (mMusicSource != null)
        {
            mMusicSource.Stop();
        }
    }

    public AudioSource PlayUIAudio(int audioID = (int)SoundIDUI.BT_COMMON, float delay = 0f)
    {
        // The switch and id 0 are checked before Init, and null comes back for them, so callers
        // must accept null.
        if (!isPlayUIAudio || audioID == 0)
        {
            return null;
        }
        Init();
        AudioSource source;
        if (!mUIAudioDic.TryGetValue(audioID, out source))
        {
            source = gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.loop = false;
            source.clip = Battle.BattleSoundMgr.Instance.GetAudioClip(audioID);
            mUIAudioDic.Add(audioID, source);
        }
        // Delay is in seconds; zero or a negative value plays at once.
        if (delay > 0f)
        {
            source.PlayDelayed(delay);
        }
        else
        {
            source.Play();
        }
        return source;
    }

    public void StopUIAudio(int audioID)
    {
        AudioSource source;
        // Does nothing for an id never played.
        if (mUIAudioDic.TryGetValue(audioID, out source))
        {
            source.Stop();
        }
    }

    public void SetUIAudioStop()
    {
        foreach (AudioSource source in mUIAudioDic.Values)
        {
            source.Stop();
        }
    }
    #endregion
}
