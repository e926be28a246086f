using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Battle music and sound clips by sound id: the resource of key id, loaded once.
    /// </summary>
    public class BattleSoundMgr
    {
        private static BattleSoundMgr msInstance;

        private Dictionary<int, AudioClip> mClipDic = new Dictionary<int, AudioClip>();

        public static BattleSoundMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleSoundMgr();
                }
                return msInstance;
            }
        }

        private BattleSoundMgr()
        {
        }

        /// <summary>
        /// Null for an id with no resource.
        /// </summary>
        public AudioClip GetAudioClip(int soundId)
        {
            AudioClip clip;
            if (!mClipDic.TryGetValue(soundId, out clip))
            {
                string path = Game.GetResourceManager().GetPathByKey(soundId.ToString());
                if (!string.IsNullOrEmpty(path) && path.LastIndexOf(".") > 0)
                {
                    clip = Resources.Load(path.Substring(0, path.LastIndexOf("."))) as AudioClip;
                }
                mClipDic[soundId] = clip;
            }
            return clip;
        }

        /// <summary>
        /// The Sound table gives no volume, so every sound plays at full volume.
        /// </summary>
        public float GetVolume(int soundId)
        {
            return 1.0f;
        }
    }
}
