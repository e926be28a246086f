using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Marks a dummy point of a model or mount (head, hands, hit point...).
    /// </summary>
    public class FixedPositionFlag : MonoBehaviour
    {
        public FixedPosition fixedPosition;
    }
}
