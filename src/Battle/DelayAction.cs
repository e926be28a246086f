namespace Battle
{
    /// <summary>
    /// Ends delayTime seconds after it starts (battle time, or real time when effectByTimeScale is
    /// false).
    /// </summary>
    public class DelayAction : Action
    {
        public float delayTime;
        public bool effectByTimeScale = true;

        public DelayAction()
        {
        }

        public DelayAction(float delayTime)
        {
            this.delayTime = delayTime;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            Timer.Instance.StartDelay(delayTime, effectByTimeScale, onDelayFinish, null);
        }

        void onDelayFinish(object userData)
        {
            NotifyActionEventHappen(GetEndEvent());
        }
    }
}
