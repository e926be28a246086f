namespace Battle
{
    /// <summary>
    /// The actions built for one step: hang them on rootEvt and make it happen; endEvt happens
    /// when they are done.
    /// </summary>
    public class ActionTree
    {
        public Event rootEvt;
        public Event endEvt;
    }
}
