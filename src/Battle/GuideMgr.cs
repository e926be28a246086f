using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Holder of the battle guide objects under the scene resources.
    /// </summary>
    public class GuideMgr : MonoBehaviour
    {
    }
}
