/*
 * Lazily created singleton that loads a fixed list of fly-word style prefabs once, keeps them
 * alive across scene loads, and hands them out by name as templates. Load requests the resources
 * through the resource manager, and onLoadFinish fills the dictionary and runs the waiting
 * callback. Calls made after loading has finished run their callback at once. GetMultiSegmentFly
 * and Unload both need a completed Load, since the dictionary stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class FlyWordCfgMgr
    {
        private static FlyWordCfgMgr msInstance = null;
        public static FlyWordCfgMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new FlyWordCfgMgr();
                }
                return msInstance;
            }
        }

        private FlyWordCfgMgr()
        {
        }

        /// <summary>
        /// Null before the first load completes and again after Unload; a non-null value is what
        /// marks the styles as loaded.
        /// </summary>
        private Dictionary<string, MultiSegmentFly> mMultiSegmentFlyDict;

        private FinishDelegate mLoadFinishDel;
        private object mLoadFinishUserData;
        private bool mLoading;
        
        public void Load(FinishDelegate del, object userData)
        {
            if (mMultiSegmentFlyDict != null)
            {
                if (del != null)
                {
                    del(userData);
                }
                return;
            }
            // A Load made while the styles are still loading joins its callback to the pending
            // one and does not request them again.
            if (mLoading)
            {
                mLoadFinishDel = CommonFunc.JoinFinish(mLoadFinishDel, mLoadFinishUserData, del, userData);
                return;
            }
            // Only the first caller starts the request; its callback and user data are kept until
            // onLoadFinish.
            mLoading = true;
            mLoadFinishDel = del;
            mLoadFinishUserData = userData;

            List<string> preloadResKeys = new List<string>();
            preloadResKeys.Add("FlyWordCfg_1");
            preloadResKeys.Add("FlyWordCfg_2");
            preloadResKeys.Add("FlyWordCfg_3");
            preloadResKeys.Add("FlyWordCfg_4");
            preloadResKeys.Add("FlyWordCfg_5");
            preloadResKeys.Add("FlyWordCfg_6");
            preloadResKeys.Add("FlyWordCfg_Crit");
            preloadResKeys.Add("FlyWordCfg_Dodge_CounterAtk");
            preloadResKeys.Add("FlyWordCfg_DoubleHitBigTexture");
            preloadResKeys.Add("FlyWordCfg_DoubleHitCount");
            preloadResKeys.Add("FlyWordCfg_DoubleHitTotalHurt");
            preloadResKeys.Add("FlyWordCfg_multiAtk");
            preloadResKeys.Add("FlyWordCfg_NormalHp");
            preloadResKeys.Add("FlyWordCfg_std");
            Game.GetResourceManager().LoadResListByKeys(preloadResKeys, onLoadFinish, null);
        }

        /// <summary>
        /// Entries are keyed by each loaded GameObject's name, not by the resource key, so
        /// GetMultiSegmentFly must be given the prefab name; two objects with the same name make
        /// Dictionary.Add throw.
        /// </summary>
        private void onLoadFinish(Dictionary<string, Object> objDic, object userData)
        {
            mMultiSegmentFlyDict = new Dictionary<string, MultiSegmentFly>();
            MultiSegmentFly item;
            GameObject itemGameObj;
            foreach (var kvPair in objDic)
            {
                itemGameObj = kvPair.Value as GameObject;
                item = itemGameObj.GetComponent<MultiSegmentFly>();
                // Keeps the template alive across scene changes; Unload destroys it explicitly.
                Object.DontDestroyOnLoad(itemGameObj);

                mMultiSegmentFlyDict.Add(itemGameObj.name, item);
            }

            // The flag is cleared before the callback runs, so a Load made from inside the
            // callback finds the styles present and returns at once.
            mLoading = false;
            if (mLoadFinishDel != null)
            {
                mLoadFinishDel(mLoadFinishUserData);
                mLoadFinishDel = null;
                mLoadFinishUserData = null;
            }
        }

        /// <summary>
        /// Destroys every template object and sets the dictionary to null, so a later Load fetches
        /// the styles again.
        /// </summary>
        public void Unload()
        {
            foreach (var item in mMultiSegmentFlyDict)
            {
                 Object.Destroy(item.Value.gameObject);
            }
            mMultiSegmentFlyDict.Clear();
            mMultiSegmentFlyDict = null;
        }

        public MultiSegmentFly GetMultiSegmentFly(string flyWordStyle)
        {
            MultiSegmentFly value;
            if (mMultiSegmentFlyDict.TryGetValue(flyWordStyle,out value))
            {
                return value;
            }
            // An unknown style name throws instead of returning null.
            throw new UnityException("FlyWordCfg not found! FlyWordStyle = " + flyWordStyle);
        }
    }
}
