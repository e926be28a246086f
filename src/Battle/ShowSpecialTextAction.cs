/*
 * Either shows the word at once or puts Show into the fly-word queue of queueId with
 * queuePriority. Show finds the actor's head-top transform through the shared InterCmdCtrl
 * instance and passes the text key and every style override to the HUD system. The end event is
 * raised from Show, so a queued word keeps the action open until the queue reaches it.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Flies a word (a language key: Dodge, Counter, a buff name...) over an actor's head, with the
    /// font size, gradient and outline it may override. Queued like ShowFigureAction; ends when
    /// the word is shown.
    /// </summary>
    public class ShowSpecialTextAction : HudAction
    {
        public int actorId;
        public string textId;
        public string flyWordStyle;
        public bool isForever;
        public string idWhenForever;
        public bool isQueuedShow;
        public int queueId;
        public int queuePriority;

        public int frontCustomSize;
        public FontStyle frontStyle = FontStyle.Normal;
        public bool applyCustomGradient;
        public Color gradientTopColor = Color.white;
        public Color gradientBottomColor = Color.white;
        public bool strokeCustomEffect;
        public UILabel.Effect strokeEffectStyle;
        public Color strokeColor;

        public ShowSpecialTextAction()
        {
        }

        /// <summary>
        /// Returning false leaves the end of the action to Show, which may run later than
        /// onDoAction when the word is queued.
        /// </summary>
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
            // If the controller or either system is missing, the word is skipped, but the end
            // event below still fires so the action tree does not stall.
            if (ctrl != null && ctrl.mBattleSceneSys != null && ctrl.mBattleHudSys != null)
            {
                Transform followTrans = ctrl.mBattleSceneSys.GetActorFixedTrans(actorId, FixedPosition.ActorHeadTop);
                // ShowFigureAction.NextDepth is one counter shared with the figures, so this word
                // is drawn over figures and words shown before it.
                ctrl.mBattleHudSys.ShowSpecialTextAt3DPos(textId, followTrans, Vector2.zero, flyWordStyle, ShowFigureAction.NextDepth(), isForever, idWhenForever,
                    frontCustomSize, frontStyle, applyCustomGradient, gradientTopColor, gradientBottomColor, strokeCustomEffect, strokeEffectStyle, strokeColor);
            }
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
