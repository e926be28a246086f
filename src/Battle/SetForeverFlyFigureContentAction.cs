/*
 * Copies the action's fields into a new FlyFigureParam and passes it to the HUD system under
 * idWhenForever, so the forever figure of that id takes the new number and words. The action
 * finishes as soon as it runs.
 */
namespace Battle
{
    /// <summary>
    /// Changes the number shown by a forever fly figure (the running total of a multi-hit attack).
    /// </summary>
    public class SetForeverFlyFigureContentAction : HudAction
    {
        public string idWhenForever;
        public string preWordId = string.Empty;
        public string figurePrefix;
        public int figure;
        public bool showSgn = true;
        public SgnBeforeZero sgnBeforeZero = SgnBeforeZero.None;
        public string postWordId = string.Empty;
        public FlyWorldGradientType gradientType = FlyWorldGradientType.Default;
        public CharacterCombination.AlignMode alignMode;

        public SetForeverFlyFigureContentAction()
        {
        }

        /// <summary>
        /// Returning true lets the action end right after onDoAction, since nothing here waits for
        /// a display to finish.
        /// </summary>
        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            // Without a HUD system nothing is changed, but the action still counts as ended.
            if (battleHudSys == null)
            {
                return;
            }
            FlyFigureParam param = new FlyFigureParam();
            param.preWordId = preWordId;
            param.figurePrefix = figurePrefix;
            param.figure = figure;
            param.showSgn = showSgn;
            param.sgnBeforeZero = sgnBeforeZero;
            param.postWordId = postWordId;
            param.gradientColorType = gradientType;
            param.alignMode = alignMode;
            battleHudSys.SetForeverFlyFigureContent(idWhenForever, param);
        }
    }
}
