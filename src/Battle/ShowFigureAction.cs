using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Flies a number (with words before and after it) over an actor's head. Queued numbers of one
    /// queue id come out one at a time, highest priority first; the action ends when its number
    /// is shown. A forever number stays until StopForeverFlyWordAction removes it.
    /// </summary>
    public class ShowFigureAction : HudAction
    {
        public int actorId;
        public string preWordId = string.Empty;
        public string figurePrefix;
        public int figure;
        public bool showSgn = true;
        public SgnBeforeZero sgnBeforeZero = SgnBeforeZero.None;
        public bool showPercent;
        public string postWordId = string.Empty;
        public CharacterCombination.AlignMode alignMode;
        public FlyWorldGradientType gradientColorType = FlyWorldGradientType.Default;
        public string flyWordStyle;
        public bool isForever;
        public string idWhenForever;
        public bool isQueuedShow;
        public int queueId;
        public int queuePriority;

        private static int msDepth = 0;

        public ShowFigureAction()
        {
        }

        /// <summary>
        /// Each word shown is drawn over the ones shown before it.
        /// </summary>
        public static int NextDepth()
        {
            msDepth = (msDepth + 1) % 10000;
            return msDepth;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (isQueuedShow)
            {
                FlyWordQueueMgr.Instance.GetFlyWordQueue(queueId).Enqueue(Show, queuePriority);
            }
            else
            {
                Show();
            }
        }

        void Show()
        {
            InterCmdCtrl ctrl = InterCmdCtrl.sInstance;
            if (ctrl != null && ctrl.mBattleSceneSys != null && ctrl.mBattleHudSys != null)
            {
                FlyFigureParam param = new FlyFigureParam();
                param.preWordId = preWordId;
                param.figurePrefix = figurePrefix;
                param.figure = figure;
                param.showSgn = showSgn;
                param.sgnBeforeZero = sgnBeforeZero;
                param.isPercent = showPercent;
                param.postWordId = postWordId;
                param.alignMode = alignMode;
                param.gradientColorType = gradientColorType;
                Transform followTrans = ctrl.mBattleSceneSys.GetActorFixedTrans(actorId, FixedPosition.ActorHeadTop);
                ctrl.mBattleHudSys.ShowFigureAt3DPos(param, followTrans, Vector2.zero, flyWordStyle, NextDepth(), isForever, idWhenForever);
            }
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
