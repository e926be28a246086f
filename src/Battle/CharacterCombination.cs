/*
 * Lays out one line of floating combat text from left to right: an optional localized prefix
 * label, a row of per-character sprites for a number, then either an arrow sprite or a localized
 * suffix label. SetText handles these pieces in that order. It moves a shared x cursor and keeps a
 * running total width, hides the sprites it did not use, and finally shifts the whole object from
 * its starting local position by the requested alignment. onInit must run before SetText because
 * it records that starting position and hides every sprite.
 */
using UnityEngine;

namespace Battle
{

    /// <summary>
    /// 字符排列的单位。中文字符、数字、+-符号、['up','down',空为0]
    /// </summary>
    public class CharacterCombination : EntBase
    {
        /// <summary>
        /// Chooses how SetText offsets the object from its starting position using the measured
        /// total width: Left keeps the start, Middle moves it left by half the width and Right
        /// moves it left by the full width.
        /// </summary>
        public enum AlignMode
        {
            Left,
            Middle,
            Right,
        }

        public UILabel mPrefixWorld;
        public UILabel mSuffixWorld;
        /// <summary>
        /// Pool of digit and arrow sprites, filled from index zero. It needs at least as many
        /// entries as the formatted figure has characters, plus one for an Up or Down arrow, or
        /// SetText indexes past its end.
        /// </summary>
        public UISprite[] spriteArr;

        /// <summary>
        /// Local position captured in onInit; each alignment is applied relative to it, so repeated
        /// SetText calls do not pile up offsets.
        /// </summary>
        private Vector3 mStartLocalPos;
        /// <summary>
        /// x cursor shared by every piece SetText places; it is reset to the origin at the start of
        /// each call.
        /// </summary>
        private Vector3 mTmpPos;
        private Vector3 mTmpTranslate;
        private int mDepth;

        /// <summary>
        /// Gradient pairs for the labels. For the prefix label under the Default type, the buff
        /// pair goes with positive figures and the attack pair with zero or negative ones; the
        /// Attack type always uses the attack pair.
        /// </summary>
        private static Color sGradientBuffTop = new Color(0.0f, 1.0f, 0.8705882f);
        private static Color sGradientBuffBottom = new Color(0.5607843f, 0.5411765f, 1.0f);
        private static Color sGradientAttackTop = new Color(1f, 1f, 0);
        private static Color sGradientAttackBottom = new Color(1f, 0.08235294f, 0.01176471f);

        protected override void onInit()
        {
            mDepth = 1;
            mStartLocalPos = cachedTransform.localPosition;
            foreach (var item in spriteArr)
            {
                item.cachedGameObject.SetActive(false);
                item.depth = mDepth;
            }
        }
        protected override void onRelease()
        {
            //do nothing;
        }

        /// <summary>
        /// Skips the loop when the depth is unchanged; onInit starts the cache at 1 to match the
        /// depth it gives every sprite.
        /// </summary>
        public void SetDepth(int depth)
        {
            if (depth != mDepth)
            {
                mDepth = depth;
                foreach (var item in spriteArr)
                {
                    item.depth = depth;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole line on each call. Sprite names are formed from figurePrefix, an
        /// underscore and one character, so the atlas needs a sprite for each digit and for every
        /// '+', '-' or '%' that can appear.
        /// </summary>
        public void SetText(string preWordId, string figurePrefix, int figure, bool showSgn, SgnBeforeZero sgnBeforeZero, bool isPercent, string postWordId, AlignMode alignMode, int closeToPixel,
            FlyWorldGradientType gradientColorType,Color Stroke)
        {

            int idx = 0;
            float totalWidth = 0f;
            mTmpPos.Set(0f, 0f, 0f);

            float tmpWidth;
            if (string.IsNullOrEmpty(preWordId) == false)
            {
                mPrefixWorld.cachedGameObject.SetActive(true);
                // The prefix label carries the figure itself: positive values get an explicit plus
                // and others print as they are, so -5 gives "name -5" and 0 gives "name 0".
                if (figure > 0)
                {
                    mPrefixWorld.text = string.Format("[b]{0} +{1}", Game.GetLanguageByKey(preWordId), figure);
                }
                else
                {
                    mPrefixWorld.text = string.Format("[b]{0} {1}", Game.GetLanguageByKey(preWordId), figure);
                }

                if (isPercent)
                {
                    mPrefixWorld.text += "%";
                }

                // Gradient types other than Default and Attack leave the label's current gradient
                // colors untouched.
                if (gradientColorType == FlyWorldGradientType.Default)
                {
                    if (figure > 0)
                    {
                        mPrefixWorld.gradientTop = sGradientBuffTop;
                        mPrefixWorld.gradientBottom = sGradientBuffBottom;
                    }
                    else
                    {
                        mPrefixWorld.gradientTop = sGradientAttackTop;
                        mPrefixWorld.gradientBottom = sGradientAttackBottom;
                    }
                }
                else if (gradientColorType == FlyWorldGradientType.Attack)
                {
                    mPrefixWorld.gradientTop = sGradientAttackTop;
                    mPrefixWorld.gradientBottom = sGradientAttackBottom;
                }

                mPrefixWorld.MakePixelPerfect();
                mPrefixWorld.cachedTransform.localPosition = mTmpPos;
                // Label width is an int, so the half is truncated before the 10-pixel gap is
                // added: a width of 121 moves the cursor by 70.
                tmpWidth = (float)(mPrefixWorld.width / 2 + 10);
                mTmpPos.x += tmpWidth;
                totalWidth += tmpWidth;
            }
            else
            {
                mPrefixWorld.cachedGameObject.SetActive(false);
            }
            if (string.IsNullOrEmpty(figurePrefix) == false)
            {
                string figureStr;
                // Builds the digit string. Negatives keep their own minus, positives get '+' only
                // with showSgn, and zero takes a sign from sgnBeforeZero only when showSgn is set;
                // for example, figure 0 with showSgn true and Negetive gives "-0".
                if (figure < 0)
                {
                    figureStr = figure.ToString();
                }
                else if (figure > 0)
                {
                    if (showSgn)
                    {
                        figureStr = '+' + figure.ToString();
                    }
                    else
                    {
                        figureStr = figure.ToString();
                    }
                }
                else if (showSgn)
                {
                    switch (sgnBeforeZero)
                    {
                        case SgnBeforeZero.Positive:
                            figureStr = "+0";
                            break;
                        case SgnBeforeZero.Negetive:
                            figureStr = "-0";
                            break;
                        case SgnBeforeZero.None:
                            figureStr = "0";
                            break;
                        default:
                            figureStr = "0";
                            break;
                    }
                }
                else
                {
                    figureStr = "0";
                }

                if (isPercent)
                {
                    figureStr += "%";
                }

                // When a prefix word is shown, the figure is already written into the prefix
                // label, so the digit string is emptied and no digit sprites are drawn.
                if (string.IsNullOrEmpty(preWordId) == false)
                {
                    figureStr = string.Empty;
                }

                int strLen = figureStr.Length;
                for (int i = 0; i < strLen; i++)
                {
                    spriteArr[idx].cachedGameObject.SetActive(true);
                    spriteArr[idx].spriteName = string.Format("{0}_{1}", figurePrefix, figureStr[i]);
                    spriteArr[idx].MakePixelPerfect();
                    spriteArr[idx].cachedTransform.localPosition = mTmpPos;
                    // closeToPixel is taken off each sprite's width to tighten spacing: a 30-pixel
                    // glyph with closeToPixel 4 moves the cursor by 26, so "+12" spans 78.
                    tmpWidth = (float)(spriteArr[idx].width - closeToPixel);
                    mTmpPos.x += tmpWidth;
                    totalWidth += tmpWidth;
                    ++idx;
                }
            }
            // Exactly "Up" or "Down" is drawn as a sprite of that name from the next free pool
            // slot; any other non-empty id is treated as a language key for the suffix label.
            if ((postWordId == "Up") || postWordId == "Down")
            {
                spriteArr[idx].cachedGameObject.SetActive(true);
                spriteArr[idx].spriteName = postWordId;
                spriteArr[idx].MakePixelPerfect();
                spriteArr[idx].cachedTransform.localPosition = mTmpPos;
                tmpWidth = (float)(spriteArr[idx].width - closeToPixel);
                mTmpPos.x += tmpWidth;
                totalWidth += tmpWidth;
                ++idx;
            }
            else if (string.IsNullOrEmpty(postWordId) == false)
            {
                mSuffixWorld.cachedGameObject.SetActive(true);
                mSuffixWorld.text = "[b]"+Game.GetLanguageByKey(postWordId);
                if (gradientColorType == FlyWorldGradientType.Default)
                {
                    mSuffixWorld.gradientTop = sGradientBuffTop;
                    mSuffixWorld.gradientBottom = sGradientBuffBottom;
                }
                else if (gradientColorType == FlyWorldGradientType.Attack)
                {
                    mSuffixWorld.gradientTop = sGradientAttackTop;
                    mSuffixWorld.gradientBottom = sGradientAttackBottom;
                }
                mSuffixWorld.MakePixelPerfect();
                // The suffix is drawn 30 pixels past the cursor, but only its width minus
                // closeToPixel is added to the total used for alignment.
                mSuffixWorld.cachedTransform.localPosition = new Vector3(mTmpPos.x + 30, mTmpPos.y, mTmpPos.z);
                tmpWidth = (float)(mSuffixWorld.width - closeToPixel);
                mTmpPos.x += tmpWidth;
                totalWidth += tmpWidth;
            }
            int arrLen = spriteArr.Length;
            // Hides the pool entries after the last one used, so leftovers from a longer previous
            // figure disappear.
            for (int i = idx; i < arrLen; i++)
            {
                spriteArr[i].cachedGameObject.SetActive(false);
            }

            // The suffix label is only switched on in the text branch above, so it is switched off
            // here in every other case.
            if (postWordId == "Up" || postWordId == "Down" || (string.IsNullOrEmpty(postWordId) == true))
            {
                mSuffixWorld.gameObject.SetActive(false);
            }

            switch (alignMode)
            {
                case AlignMode.Left:
                    cachedTransform.localPosition = mStartLocalPos;
                    break;
                case AlignMode.Middle:
                    // Width is measured in the object's own units, so it is multiplied by the
                    // local x scale before the position moves: a total width of 100 at scale 0.5
                    // shifts Middle by -25 and Right by -50.
                    float f = -totalWidth * 0.5f;
                    Vector3 s = cachedTransform.localScale;
                    mTmpTranslate.x = f * s.x;
                    mTmpTranslate.y = mTmpTranslate.z = 0f;
                    cachedTransform.localPosition = mStartLocalPos + mTmpTranslate;
                    break;
                case AlignMode.Right:
                    mTmpTranslate.x = -totalWidth * cachedTransform.localScale.x;
                    mTmpTranslate.y = mTmpTranslate.z = 0f;
                    cachedTransform.localPosition = mStartLocalPos + mTmpTranslate;
                    break;
            }
        }

        /// <summary>
        /// Sets every pool sprite's depth without updating mDepth, so SetDepth still compares
        /// against the last value it stored.
        /// </summary>
        public int depth
        {
            set
            {
                foreach (var item in spriteArr)
                {
                    item.depth = value;
                }
            }
        }
    }
}
