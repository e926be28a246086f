using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The battle's audio sources by kind, so the player's music and sound switches apply to them:
    /// music follows the music switch, effect and model sounds the effect sound switch.
    /// </summary>
    public class BattleAudioCfgMgr
    {
        private static BattleAudioCfgMgr msInstance;

        private Dictionary<AudioSourceType, List<AudioSource>> mSourceDic = new Dictionary<AudioSourceType, List<AudioSource>>();

        public static BattleAudioCfgMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleAudioCfgMgr();
                }
                return msInstance;
            }
        }

        private BattleAudioCfgMgr()
        {
        }

        public void InsertAudioSource(AudioSource source, AudioSourceType type)
        {
            List<AudioSource> list;
            if (!mSourceDic.TryGetValue(type, out list))
            {
                list = new List<AudioSource>();
                mSourceDic.Add(type, list);
            }
            // Sources of objects destroyed since are dropped.
            list.RemoveAll(s => s == null);
            list.Add(source);
            // A switched-off kind keeps its sources disabled, which silences them.
            source.enabled = IsTypeOn(type);
        }

        /// <summary>
        /// The settings switch of a kind: its playing sources are silenced or sound again.
        /// </summary>
        public void EnableVolumeAccordingToType(AudioSourceType type, bool enable)
        {
            List<AudioSource> list;
            if (!mSourceDic.TryGetValue(type, out list))
            {
                return;
            }
            list.RemoveAll(s => s == null);
            foreach (AudioSource source in list)
            {
                source.enabled = enable;
            }
        }

        public bool IsTypeOn(AudioSourceType type)
        {
            AudioManager audioManager = Game.GetAudioManager();
            if (audioManager == null)
            {
                return true;
            }
            if (type == AudioSourceType.BkgMusic)
            {
                return audioManager.isPlayMusic;
            }
            return audioManager.isPlayEffectAudio;
        }
    }
}
