/*
 * Loads the actor effect table once from a binary text asset, builds a persistent GameObject with
 * an ActorEffectCfg for each entry, and serves lookups by effect id. Load requests the asset and
 * queues callbacks, onLoadFinish parses the bytes into mActorEffectCfgDict and then runs the
 * queued callbacks, and Unload destroys the objects so the next Load fetches the asset again.
 * GetActorEffectCfg needs a finished load, because the dictionary stays null until onLoadFinish
 * runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

namespace Battle
{
    public class ActorEffectCfgMgr
    {
        /// <summary>
        /// Created lazily by Instance on first access; the private constructor means this is the
        /// only instance other code can get.
        /// </summary>
        private static ActorEffectCfgMgr msEffectCfgMgr = null;

        public static ActorEffectCfgMgr Instance
        {
            get
            {
                if (msEffectCfgMgr == null)
                {
                    msEffectCfgMgr = new ActorEffectCfgMgr();
                }

                return msEffectCfgMgr;
            }
        }

        private ActorEffectCfgMgr()
        {
        }

        private Dictionary<string, ActorEffectCfg> mActorEffectCfgDict;
        private ActorEffectCfg mDefaultActorEffectCfg;

        /// <summary>
        /// Callback and user data of the pending load: set by the first Load, extended by later
        /// Loads while mLoading is true, and cleared once onLoadFinish has invoked it.
        /// </summary>
        private FinishDelegate mTmpDel;
        private object mTmpUserData;
        private bool mLoading;

        public void Load(FinishDelegate del, object userData)
        {
            // Already loaded: the callback runs at once and synchronously, before Load returns.
            if (mActorEffectCfgDict != null)
            {
                if (del != null)
                {
                    del(userData);
                }
                return;
            }

            // A Load made while the asset is still loading joins its callback to the pending
            // one and does not request the asset again.
            if (mLoading)
            {
                mTmpDel = CommonFunc.JoinFinish(mTmpDel, mTmpUserData, del, userData);
                return;
            }
            mLoading = true;
            mTmpDel = del;
            mTmpUserData = userData;
            Game.GetResourceManager().LoadResByKey("ActorEffectCfg", onLoadFinish, null);
        }

        private void onLoadFinish(string key, UnityEngine.Object obj, object userData)
        {
            //ActorEffectCfgRoot
            GameObject actorEffectCfgRoot = new GameObject("ActorEffectCfgRoot");
            // All config objects sit under one root, which is parented to the SceneResMgr object;
            // that object is created if the scene has none.
            GameObject sceneResMgrRoot = GameObject.Find("SceneResMgr");
            if (sceneResMgrRoot == null)
            {
                sceneResMgrRoot = new GameObject("SceneResMgr");
            }
            actorEffectCfgRoot.transform.parent = sceneResMgrRoot.transform;
            GameObject.DontDestroyOnLoad(actorEffectCfgRoot);

            Transform actorEffectCfgRootTransform = actorEffectCfgRoot.transform;

            mActorEffectCfgDict = new Dictionary<string, ActorEffectCfg>();
            // The default config has an empty sub-effect array, so code that iterates the
            // sub-effects of a returned default plays nothing.
            mDefaultActorEffectCfg = CreateDefaultActorEffectCfg(actorEffectCfgRootTransform);

            // Format: an int32 entry count, then for each entry a length-prefixed string id
            // followed by its ActorEffectCfg record; a count of 2 reads id, record, id, record.
            TextAsset textAst = obj as TextAsset;
            byte[] buffer = textAst.bytes;
            MemoryStream ms = new MemoryStream(buffer);
            BinaryReader br = new BinaryReader(ms);
            {
                int cfgCount = br.ReadInt32();

                for (int i = 0; i < cfgCount; ++i)
                {
                    string actorEffectAssetId = br.ReadString();
                    GameObject go = new GameObject(actorEffectAssetId);
                    go.transform.parent = actorEffectCfgRootTransform;
                    GameObject.DontDestroyOnLoad(go);
                    ActorEffectCfg cfg = go.AddComponent<ActorEffectCfg>();

                    cfg.Read(br);
                    // Keyed by the id just read, which is also the object's name. Ids must be
                    // unique, since Dictionary.Add throws on a repeat.
                    mActorEffectCfgDict.Add(go.name, cfg);
                }
            }
            br.Close();
            ms.Close();
            mLoading = false;


            // The callbacks run only after parsing, so each sees the complete table; a Load made
            // from inside one finds the dictionary set and runs its own callback at once.
            if (mTmpDel != null)
            {
                mTmpDel(mTmpUserData);
                mTmpDel = null;
                mTmpUserData = null;
            }
        }

        private ActorEffectCfg CreateDefaultActorEffectCfg(Transform parent)
        {
            GameObject go = new GameObject("DefaultActorEffectCfg");
            go.transform.parent = parent;
            GameObject.DontDestroyOnLoad(go);
            ActorEffectCfg cfg = go.AddComponent<ActorEffectCfg>();

            cfg.subEffectInfoArr = new ActorEffectCfg.SubEffectInfo[0];

            return cfg;
        }

        public void Unload()
        {
            // Requires a completed load. Destroys every config object and the default; with the
            // dictionary back to null, the next Load requests the asset again.
            foreach (KeyValuePair<string, ActorEffectCfg> kv in mActorEffectCfgDict)
            {
                GameObject.Destroy(kv.Value.gameObject);
            }
            mActorEffectCfgDict.Clear();
            mActorEffectCfgDict = null;

            GameObject.Destroy(mDefaultActorEffectCfg.gameObject);
            mDefaultActorEffectCfg = null;
        }

        public ActorEffectCfg GetActorEffectCfg(string actorEffectId)
        {
            // The fallback below applies to unmapped ids and to mapped ids whose value is empty.
            string realActorEffectId = BattleGlobal.effectNameAndResNameDic[actorEffectId];
            // Resolution order is the BattleGlobal name table first, then the resource manager's
            // file name for the same key. The resolved name, not the id passed in, is the
            // dictionary key.
            if (string.IsNullOrEmpty(realActorEffectId))
            {
                realActorEffectId = Game.GetResourceManager().GetFileNameByKey(actorEffectId);
            }
            if (string.IsNullOrEmpty(realActorEffectId))
            {
                Debug.LogError(string.Format("ActorEffectCfgMgr.GetActorEffectCfg() , string.IsNullOrEmpty(realActorEffectId) == true , actorEffectId = {0} , realActorEffectId = {1}", actorEffectId, realActorEffectId));
                return null;
            }

            if (mActorEffectCfgDict.ContainsKey(realActorEffectId))
            {
                return mActorEffectCfgDict[realActorEffectId];
            }

            // An id that resolves but has no entry gets the shared empty default instead of null;
            // only an id that cannot be resolved returns null.
            Debug.LogError(string.Format("actorEffectCfg not found! actorEffectId = {0}, realActorEffectId = {1}", actorEffectId, realActorEffectId));

            return mDefaultActorEffectCfg;
        }
    }
}
