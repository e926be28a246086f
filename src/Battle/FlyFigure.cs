/*
 * Floating number widget. A shared prefab is loaded once into a static field and each instance is
 * cloned from it. Each instance runs the inherited fly animation and lays out its text through a
 * CharacterCombination. LoadAsset must be called before CreateInstanceFromAsset, and ShowAt3DPos
 * starts the flight before it fills in the text and depth.
 */
using UnityEngine;
namespace Battle
{
    public class FlyFigure : FlyWord
    {
        public CharacterCombination chaCombination;

        /// <summary>
        /// Prefab shared by all instances; UnloadAsset only drops this reference.
        /// </summary>
        private static Object msAsset = null;

        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = (Object)Resources.Load("Prefabs/Battle/BattleHud/FlyFigure");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                msAsset = null;
            }
        }

        public static FlyFigure CreateInstanceFromAsset()
        {
            // Needs the prefab to be loaded first; the as-cast gives null when the instantiated
            // object is not a GameObject.
            GameObject obj = Object.Instantiate(msAsset) as GameObject;
            return obj.GetComponent<FlyFigure>();
        }

        /// <summary>
        /// The child combination is initialized after the base class and released before it, in
        /// reverse order.
        /// </summary>
        protected override void onInit()
        {
            base.onInit();
            chaCombination.Init();
        }
        protected override void onRelease()
        {
            chaCombination.Release();
            base.onRelease();
        }

        public void ShowAt3DPos(FlyFigureParam flyFigureParam, Camera cam, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool alwaysFollow,
            FlyOverDelegate del)
        {
            Fly(cam, followTrans, offset, flyWordStyle, alwaysFollow, del);
            chaCombination.SetText(flyFigureParam.preWordId, flyFigureParam.figurePrefix, flyFigureParam.figure, flyFigureParam.showSgn, 
                flyFigureParam.sgnBeforeZero, flyFigureParam.isPercent, flyFigureParam.postWordId, flyFigureParam.alignMode, 
                flyFigureParam.closeToPixel, flyFigureParam.gradientColorType, flyFigureParam.Stroke);
            chaCombination.SetDepth(depth);
        }

        /// <summary>
        /// Changes the text of a figure already in flight without restarting the animation or
        /// touching its depth.
        /// </summary>
        public void SetContent(FlyFigureParam flyFigureParam)
        {
            chaCombination.SetText(flyFigureParam.preWordId, flyFigureParam.figurePrefix, flyFigureParam.figure, flyFigureParam.showSgn,
                flyFigureParam.sgnBeforeZero, flyFigureParam.isPercent, flyFigureParam.postWordId, flyFigureParam.alignMode,
                flyFigureParam.closeToPixel, flyFigureParam.gradientColorType, flyFigureParam.Stroke);
        }
    }

    /// <summary>
    /// 飞字+数字控件
    /// </summary>
    public class FlyFigureParam
    {
        /// <summary>
        /// Carrier for the SetText arguments; showSgn defaults to true and sgnBeforeZero to None,
        /// so a zero figure prints as "0" unless these are changed.
        /// </summary>
        public string preWordId;
        public string figurePrefix;
        public int figure;
        public bool showSgn = true;
        public SgnBeforeZero sgnBeforeZero = SgnBeforeZero.None;
        public bool isPercent;
        public string postWordId;
        public CharacterCombination.AlignMode alignMode;
        public int closeToPixel;
        public Color Stroke;
        public FlyWorldGradientType gradientColorType;
    }
}
