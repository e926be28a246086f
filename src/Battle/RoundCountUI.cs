/*
 * Drives the HUD round label: Init shows "0/0" and hides it, then the battle shows it with
 * SetActive and fills it with SetRoundCount.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The round counter of the HUD: "current/max".
    /// </summary>
    public class RoundCountUI : MonoBehaviour
    {
        public UILabel roundLabel;

        private GameObject mCachedGameobj;

        public GameObject cachedGameobj
        {
            get
            {
                // The gameObject lookup runs once, and later calls reuse the stored reference.
                if (mCachedGameobj == null)
                {
                    mCachedGameobj = gameObject;
                }
                return mCachedGameobj;
            }
        }

        public void Init()
        {
            SetRoundCount(0, 0);
            SetActive(false);
        }

        public void SetActive(bool active)
        {
            cachedGameobj.SetActive(active);
        }

        public void SetRoundCount(int currRound, int maxRound)
        {
            // For round 3 of 10 the label reads "[b]3/10", the NGUI bold tag before the numbers.
            roundLabel.text = string.Format("[b]{0}/{1}", currRound, maxRound);
        }
    }
}
