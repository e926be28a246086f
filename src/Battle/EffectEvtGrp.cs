namespace Battle
{
    /// <summary>
    /// Events of an effect tree: endEvt when every sub-effect has ended, finishEvt (null when no
    /// sub-effect sets a finish time) when the longest finish time has passed.
    /// </summary>
    public class EffectEvtGrp
    {
        public Event endEvt;
        public Event finishEvt;
    }
}
