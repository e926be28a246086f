using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Names the animations during which a FollowPos follows its actor.
    /// </summary>
    public class FollowPosAnimBind : MonoBehaviour
    {
        public string[] bindAnimArr = new string[0];
        public FollowPos followPos;

        public FollowPos GetFollowPos()
        {
            if (followPos == null)
            {
                followPos = GetComponent<FollowPos>();
                if (followPos == null)
                {
                    followPos = gameObject.AddComponent<FollowPos>();
                }
            }
            return followPos;
        }
    }
}
