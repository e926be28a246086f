/*
 * Floating text widget: it clones a shared prefab, starts the inherited fly animation, then fills
 * its label with localized bold text and optional font, gradient and outline overrides. LoadAsset
 * must run before CreateInstanceFromAsset.
 */
using UnityEngine;
namespace Battle
{
    public class FlyText : FlyWord
    {
        public UILabel mFlyTextWorld;

        private static Object msAsset = null;

        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = (Object)Resources.Load("Prefabs/Battle/BattleHud/FlyText");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                msAsset = null;
            }
        }

        public static FlyText CreateInstanceFromAsset()
        {
            GameObject obj = Object.Instantiate(msAsset) as GameObject;
            return obj.GetComponent<FlyText>();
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
        /// textSpriteName is used as a language key looked up through Game.GetLanguageByKey, and
        /// the result is prefixed with the bold tag.
        /// </summary>
        public void ShowAt3DPos(Camera cam, Transform followTrans, Vector2 offset, string textSpriteName, string flyWordStyle, int spriteDepth, bool alwaysFollow, int frontCustomSize, 
            FontStyle fontStyle, bool applyCustomGradient, Color gradientTopColor, Color gradientBottomColor,bool strokeCustomEffect,UILabel.Effect strokeEffectStyle,Color strokeColor,
            FlyOverDelegate del)
        {
            Fly(cam, followTrans, offset, flyWordStyle, alwaysFollow, del);
            mFlyTextWorld.text = "[b]" + Game.GetLanguageByKey(textSpriteName);
            mFlyTextWorld.depth = spriteDepth;

            // Zero keeps the prefab's font size; any other value replaces it.
            if (frontCustomSize != 0) 
            {
                mFlyTextWorld.fontSize = frontCustomSize;
            }
            // The requested style is always applied to the label.
            mFlyTextWorld.fontStyle = fontStyle;

            // When the flag is false, the label's existing gradient settings stay as they are.
            if (applyCustomGradient) {
                mFlyTextWorld.applyGradient = applyCustomGradient;
                mFlyTextWorld.gradientTop = gradientTopColor;
                mFlyTextWorld.gradientBottom = gradientBottomColor;
            }
            // The outline style and color are set together, and only when strokeCustomEffect is
            // true.
            if(strokeCustomEffect){
                mFlyTextWorld.effectStyle = strokeEffectStyle;
                mFlyTextWorld.effectColor = strokeColor;
            }

        }
    }


}
