/*
 * Init must run before Play: it adds the sources to this object and registers each with
 * BattleAudioCfgMgr, so the settings switch for its kind enables or disables them later. Play
 * finds the clip and its volume through BattleSoundMgr.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A few audio sources on one object (an actor, a big effect) that play battle sounds by id,
    /// each on the first source that is free.
    /// </summary>
    public class AudioSourceInfo : MonoBehaviour
    {
        private List<AudioSource> mSourceList = new List<AudioSource>();
        private AudioSourceType mType;

        public void Init(int sourceCount, AudioSourceType type)
        {
            mType = type;
            for (int i = 0; i < sourceCount; ++i)
            {
                AudioSource source = gameObject.AddComponent<AudioSource>();
                source.playOnAwake = false;
                source.loop = false;
                mSourceList.Add(source);
                BattleAudioCfgMgr.Instance.InsertAudioSource(source, type);
            }
        }

        public void Play(int soundId, float delay)
        {
            // Nothing plays for sound id 0, when there are no sources (Init has not run or was
            // given 0), or when this kind is switched off.
            if (soundId == 0 || mSourceList.Count == 0 || !BattleAudioCfgMgr.Instance.IsTypeOn(mType))
            {
                return;
            }
            AudioClip clip = BattleSoundMgr.Instance.GetAudioClip(soundId);
            if (clip == null)
            {
                return;
            }
            // If every source is busy, the first one is cut off and reused.
            AudioSource source = mSourceList[0];
            foreach (AudioSource s in mSourceList)
            {
                if (!s.isPlaying)
                {
                    source = s;
                    break;
                }
            }
            source.Stop();
            source.clip = clip;
            source.volume = BattleSoundMgr.Instance.GetVolume(soundId);
            source.PlayDelayed(delay);
        }
    }
}
