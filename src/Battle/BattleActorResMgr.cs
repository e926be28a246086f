/*
 * Actor and mount assets share one loading path but go into separate dictionaries. A load's
 * delegate must have run before the getters return its objects. Until then, and after UnloadAsset,
 * they return null. The shadow prefab is loaded apart from the key lists, on first request.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Loads the actor models and mounts of a battle by resource key and hands them out; keys the
    /// resource list lacks load as nothing. The shadow under every actor is one prefab.
    /// </summary>
    public class BattleActorResMgr
    {
        public delegate void LoadFinishDelegate();

        private const string SHADOW_PATH = "Prefabs/Battle/BattleScene/Shadow";

        private Dictionary<string, Object> mActorAssetDic = new Dictionary<string, Object>();
        private Dictionary<string, Object> mMountAssetDic = new Dictionary<string, Object>();
        private Object mShadowAsset;

        public void LoadActorRes(List<string> actorAssetIdList, LoadFinishDelegate del)
        {
            LoadRes(actorAssetIdList, mActorAssetDic, del);
        }

        public void LoadMountRes(List<string> mountAssetIdList, LoadFinishDelegate del)
        {
            LoadRes(mountAssetIdList, mMountAssetDic, del);
        }

        private void LoadRes(List<string> keys, Dictionary<string, Object> dic, LoadFinishDelegate del)
        {
            // Null and empty keys are dropped and duplicates are removed before the request. For
            // example, "a", "", "a", "b" asks only for "a" and "b".
            List<string> keyList = new List<string>();
            foreach (string key in keys)
            {
                if (!string.IsNullOrEmpty(key) && !keyList.Contains(key))
                {
                    keyList.Add(key);
                }
            }
            Game.GetResourceManager().LoadResListByKeys(keyList, delegate(Dictionary<string, Object> objDic, object userData)
            {
                foreach (KeyValuePair<string, Object> kv in objDic)
                {
                    // Results are merged, not swapped in, so earlier loads stay available. A key
                    // loaded again keeps the newer object.
                    dic[kv.Key] = kv.Value;
                }
                if (del != null)
                {
                    del();
                }
            }, null);
        }

        public Object GetActorAsset(string assetId)
        {
            Object obj;
            if (assetId != null && mActorAssetDic.TryGetValue(assetId, out obj))
            {
                return obj;
            }
            return null;
        }

        public Object GetMountAsset(string mountAssetId)
        {
            Object obj;
            if (mountAssetId != null && mMountAssetDic.TryGetValue(mountAssetId, out obj))
            {
                return obj;
            }
            return null;
        }

        public Object GetShadowAsset()
        {
            if (mShadowAsset == null)
            {
                // This is loaded on first request and then cached. After UnloadAsset clears it,
                // the next call loads it again.
                mShadowAsset = Resources.Load(SHADOW_PATH);
            }
            return mShadowAsset;
        }

        /// <summary>
        /// Whether the model leaves a body on the field when it dies, as its prefab says.
        /// </summary>
        public bool IsActorAssetHasDeadBody(string actorAssetId)
        {
            // This reads the component on the loaded prefab, not on a spawned actor. An asset that
            // is not loaded counts as having no body.
            GameObject go = GetActorAsset(actorAssetId) as GameObject;
            if (go == null)
            {
                return false;
            }
            BattleActor actor = go.GetComponent<BattleActor>();
            return actor != null && actor.hasDeadBody;
        }

        public void UnloadAsset()
        {
            // This clears the references, so the getters return null until the assets are loaded
            // again.
            mActorAssetDic.Clear();
            mMountAssetDic.Clear();
            mShadowAsset = null;
        }
    }
}
