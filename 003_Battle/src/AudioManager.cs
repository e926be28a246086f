using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background music and UI sounds outside battle, and the player's sound and display switches
/// (kept in PlayerPrefs). A sound id is a resource key; BattleSoundMgr loads its clip from the
/// client resources.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public enum SoundIDUI
    {
        BT_COMMON = 1001,
        BT_SYS = 1002,
    }

    private const string KeyMusic = "AudioManager_isPlayMusic";
    private const string KeyEffect = "AudioManager_isPlayEffectAudio";
    private const string KeyUIAudio = "AudioManager_isPlayUIAudio";
    private const string KeyMaskPlayer = "AudioManager_isMaskPlayer";
    private const string KeyWeather = "AudioManager_isWeather";

    private bool mInited = false;
    private AudioSource mMusicSource;
    private int mCurMusicID = 0;
    private Dictionary<int, AudioSource> mUIAudioDic = new Dictionary<int, AudioSource>();

    private bool mPlayMusic = true;
    private bool mPlayEffectAudio = true;
    private bool mPlayUIAudio = true;
    private bool mMaskPlayer = false;
    private bool mWeather = true;

    void Awake()
    {
        mPlayMusic = PlayerPrefs.GetInt(KeyMusic, 1) == 1;
        mPlayEffectAudio = PlayerPrefs.GetInt(KeyEffect, 1) == 1;
        mPlayUIAudio = PlayerPrefs.GetInt(KeyUIAudio, 1) == 1;
        mMaskPlayer = PlayerPrefs.GetInt(KeyMaskPlayer, 0) == 1;
        mWeather = PlayerPrefs.GetInt(KeyWeather, 1) == 1;
    }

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
        get { return mPlayMusic; }
        set
        {
            mPlayMusic = value;
            SaveSwitch(KeyMusic, value);
            if (!value)
            {
                SetMusicStop();
            }
            else if (mCurMusicID != 0)
            {
                int id = mCurMusicID;
                mCurMusicID = 0;
                PlayBackgroundMusic(id);
            }
        }
    }

    public bool isPlayEffectAudio
    {
        get { return mPlayEffectAudio; }
        set { mPlayEffectAudio = value; SaveSwitch(KeyEffect, value); }
    }

    public bool isPlayUIAudio
    {
        get { return mPlayUIAudio; }
        set
        {
            mPlayUIAudio = value;
            SaveSwitch(KeyUIAudio, value);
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
        get { return mMaskPlayer; }
        set { mMaskPlayer = value; SaveSwitch(KeyMaskPlayer, value); }
    }

    public bool isWeather
    {
        get { return mWeather; }
        set { mWeather = value; SaveSwitch(KeyWeather, value); }
    }

    private void SaveSwitch(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
        PlayerPrefs.Save();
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
        if (musicID == mCurMusicID && mMusicSource.isPlaying)
        {
            return;
        }
        mCurMusicID = musicID;
        mMusicSource.Stop();
        mMusicSource.clip = Battle.BattleSoundMgr.Instance.GetAudioClip(musicID);
        if (mPlayMusic)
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
        if (!mPlayUIAudio || audioID == 0)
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
