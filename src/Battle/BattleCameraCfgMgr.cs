/*
 * Loads the close-up camera config prefab once, keeps one instance of it alive across scenes, and
 * indexes the CameraCfg on each child by the number in the child's name. Load calls back at once
 * when the dictionary already exists; otherwise it starts a single resource request. onLoadFinish
 * then builds the dictionary, clears the loading flag and runs the stored callback. GetCameraCfg
 * depends on that load having finished first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Close-up camera templates. The asset "BattleCameraCfg" is a prefab whose children each hold
    /// one CameraCfg and are named by its camera id.
    /// </summary>
    public class BattleCameraCfgMgr
    {
        private static BattleCameraCfgMgr msInstance = null;

        public static BattleCameraCfgMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleCameraCfgMgr();
                }
                return msInstance;
            }
        }

        private BattleCameraCfgMgr()
        {
        }

        private Dictionary<int, CameraCfg> mCameraCfgDict;

        private FinishDelegate mLoadFinishDel;
        private object mLoadFinishUserData;
        private bool mLoading;

        public void Load(FinishDelegate del, object userData)
        {
            if (mCameraCfgDict != null)
            {
                if (del != null)
                {
                    del(userData);
                }
                return;
            }
            // A Load made while the asset is still loading joins its callback to the pending
            // one and does not request it again, as in the other config managers.
            if (mLoading)
            {
                mLoadFinishDel = CommonFunc.JoinFinish(mLoadFinishDel, mLoadFinishUserData, del, userData);
                return;
            }
            mLoading = true;
            mLoadFinishDel = del;
            mLoadFinishUserData = userData;
            Game.GetResourceManager().LoadResByKey("BattleCameraCfg", onLoadFinish, null);
        }

        private void onLoadFinish(string key, Object obj, object userData)
        {
            // The dictionary is created even when the asset fails to load, so later Load calls
            // return at once instead of retrying, and GetCameraCfg then throws for every id.
            mCameraCfgDict = new Dictionary<int, CameraCfg>();

            GameObject prefab = obj as GameObject;
            if (prefab != null)
            {
                GameObject root = Object.Instantiate(prefab) as GameObject;
                root.name = "BattleCameraCfgRoot";
                // The dictionary holds components of this instance's children, so the root must
                // outlive scene changes or those entries would point at destroyed objects.
                Object.DontDestroyOnLoad(root);

                Transform rootTrans = root.transform;
                for (int i = 0; i < rootTrans.childCount; ++i)
                {
                    Transform child = rootTrans.GetChild(i);
                    int camId;
                    CameraCfg cfg = child.GetComponent<CameraCfg>();
                    // A child is skipped without a CameraCfg or with a non-numeric name such as
                    // "12a"; "12" maps to id 12, and a repeated id keeps the last child.
                    if (cfg != null && int.TryParse(child.name, out camId))
                    {
                        mCameraCfgDict[camId] = cfg;
                    }
                }
            }
            else
            {
                Debug.LogError("BattleCameraCfg not loaded");
            }

            // The flag and the dictionary are set before the callback runs, so a Load made from
            // inside the callback answers at once.
            mLoading = false;
            if (mLoadFinishDel != null)
            {
                mLoadFinishDel(mLoadFinishUserData);
                mLoadFinishDel = null;
                mLoadFinishUserData = null;
            }
        }

        public CameraCfg GetCameraCfg(int camId)
        {
            CameraCfg cfg;
            if (mCameraCfgDict != null && mCameraCfgDict.TryGetValue(camId, out cfg))
            {
                return cfg;
            }
            // Throws both before loading has finished and for an id with no child.
            throw new UnityException("CameraCfg not found! camId = " + camId);
        }
    }
}
