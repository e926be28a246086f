using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A point of a camera move in world space, reached at time seconds after the move starts.
    /// </summary>
    public class AnimCurvePos
    {
        public Vector3 pos;
        public float time;
    }
}
