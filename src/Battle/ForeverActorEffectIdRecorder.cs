using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Which looping effects (buff auras, the brave glow) each actor carries, so they can all be
    /// taken off when it dies.
    /// </summary>
    public class ForeverActorEffectIdRecorder
    {
        private static ForeverActorEffectIdRecorder msInstance;

        private Dictionary<int, List<string>> mActorEffectIdDic = new Dictionary<int, List<string>>();

        public static ForeverActorEffectIdRecorder Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new ForeverActorEffectIdRecorder();
                }
                return msInstance;
            }
        }

        private ForeverActorEffectIdRecorder()
        {
        }

        public void Record(int actorId, string effectId)
        {
            List<string> list;
            if (!mActorEffectIdDic.TryGetValue(actorId, out list))
            {
                list = new List<string>();
                mActorEffectIdDic.Add(actorId, list);
            }
            if (!list.Contains(effectId))
            {
                list.Add(effectId);
            }
        }

        public void Remove(int actorId, string effectId)
        {
            List<string> list;
            if (mActorEffectIdDic.TryGetValue(actorId, out list))
            {
                list.Remove(effectId);
            }
        }

        /// <summary>
        /// A copy of the actor's effects as they are now; null when it has none.
        /// </summary>
        public List<string> GetActorEffectIdList(int actorId)
        {
            List<string> list;
            if (mActorEffectIdDic.TryGetValue(actorId, out list) && list.Count > 0)
            {
                return new List<string>(list);
            }
            return null;
        }

        public void Clear()
        {
            mActorEffectIdDic.Clear();
        }
    }
}
