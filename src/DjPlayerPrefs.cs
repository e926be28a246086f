/*
 * Wraps Unity PlayerPrefs for local audio and display settings, giving each one a default when its
 * key has never been written.
 */
using UnityEngine;

/// <summary>
/// 记录本地声音和配置的类，并获取，设置。
/// </summary>
public static class DjPlayerPrefs
{
    /// <summary>
    /// Booleans are stored as int 1 or 0; on read only 1 counts as true, so any other stored number
    /// gives false.
    /// </summary>
    public static bool isPlayMusic
    {
        get
        {
            if (PlayerPrefs.HasKey("PlayMusic"))
                return PlayerPrefs.GetInt("PlayMusic") == 1;
            else
                return true;
        }
        set
        {
            // Setters write through PlayerPrefs but do not call Save; GameAppComponent saves on
            // application quit.
            PlayerPrefs.SetInt("PlayMusic", value ? 1 : 0);
        }
    }

    public static bool isPlayEffectAudio
    {
        get
        {
            if (PlayerPrefs.HasKey("PlayEffectAudio"))
                return PlayerPrefs.GetInt("PlayEffectAudio") == 1;
            else
                return true;
        }
        set
        {
            PlayerPrefs.SetInt("PlayEffectAudio", value ? 1 : 0);
        }        
    }

    public static bool isPlayUIAudio
    {
        get
        {
            if (PlayerPrefs.HasKey("PlayUIAudio"))
                return PlayerPrefs.GetInt("PlayUIAudio") == 1;
            else
                return true;
        }
        set
        {
            PlayerPrefs.SetInt("PlayUIAudio", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Volumes default to 0.5 when unset and are stored and returned without clamping to any range.
    /// </summary>
    public static float  fMusicVolume
    {
        get
        {
            if (PlayerPrefs.HasKey("MusicVolume"))
                return PlayerPrefs.GetFloat("MusicVolume");
            else
                return 0.5f;
        }
        set
        {
            PlayerPrefs.SetFloat("MusicVolume",  value);
        }
    }

    /// <summary>
    /// Each volume has its own key, so the music, UI and effect levels are independent.
    /// </summary>
    public static float fUIAudioVolume
    {
        get
        {
            if (PlayerPrefs.HasKey("UIAudioVolume"))
                return PlayerPrefs.GetFloat("UIAudioVolume");
            else
                return 0.5f;
        }
        set
        {
            PlayerPrefs.SetFloat("UIAudioVolume", value);
        }
    }

    public static float fEffectAudioVolume
    {
        get
        {
            if (PlayerPrefs.HasKey("EffectAudioVolume"))
                return PlayerPrefs.GetFloat("EffectAudioVolume");
            else
                return 0.5f;
        }
        set
        {
            PlayerPrefs.SetFloat("EffectAudioVolume", value);
        }
    }

    /// <summary>
    /// The three audio switches default to true, but MaskPlayer and Weather default to false when
    /// never set.
    /// </summary>
    public static bool isMaskPlayer
    {
        get
        {
            if (PlayerPrefs.HasKey("MaskPlayer"))
                return PlayerPrefs.GetInt("MaskPlayer") == 1;
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt("MaskPlayer", value ? 1 : 0);

        }
    }

    public static bool isWeather
    {
        get
        {
            if (PlayerPrefs.HasKey("Weather"))
                return PlayerPrefs.GetInt("Weather") == 1;
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt("Weather", value ? 1 : 0);
        }
    }
}
