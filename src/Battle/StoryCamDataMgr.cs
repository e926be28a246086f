using System.Collections;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// The camera paths (iTween arguments) of the story scene playing now; null when none plays.
    /// </summary>
    public class StoryCamDataMgr
    {
        private static StoryCamDataMgr msInstance;

        private List<Hashtable> mPlayingStoryItweenLists;

        public static StoryCamDataMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new StoryCamDataMgr();
                }
                return msInstance;
            }
        }

        private StoryCamDataMgr()
        {
        }

        public void SetPlayingStoryItweenLists(List<Hashtable> lists)
        {
            mPlayingStoryItweenLists = lists;
        }
    }
}
