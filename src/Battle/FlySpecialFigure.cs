/*
 * Floating image widget that clones a shared prefab and shows one sprite, picked by name, while
 * the inherited fly animation runs. LoadAsset must come before CreateInstanceFromAsset, and
 * UnloadAsset only clears the cached reference.
 */
using UnityEngine;

namespace Battle
{
    public class FlySpecialFigure: FlyWord
    {
        public UISprite mFlySpecialFigure;

        private static Object msAsset = null;

        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = (Object)Resources.Load("Prefabs/Battle/BattleHud/FlySpecialFigure");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                msAsset = null;
            }
        }

        public static FlySpecialFigure CreateInstanceFromAsset()
        {
            GameObject obj = Object.Instantiate(msAsset) as GameObject;
            return obj.GetComponent<FlySpecialFigure>();
        }

        protected override void onInit()
        {
            base.onInit();
        }
        protected override void onRelease()
        {
            base.onRelease();
        }

        /// <summary>
        /// textSpriteName is used directly as a sprite name in the atlas, not as a language key as
        /// in FlyText; the flight is started before the sprite is switched.
        /// </summary>
        public void ShowAt3DPos(Camera cam, Transform followTrans, Vector2 offset,string textSpriteName ,string flyWordStyle, int spriteDepth, bool alwaysFollow,
            FlyOverDelegate del)
        {
            Fly(cam, followTrans, offset, flyWordStyle, alwaysFollow, del);
            mFlySpecialFigure.spriteName = textSpriteName;
        }
    }
}
