using UnityEngine;

namespace Battle
{
    /// <summary>
    /// On a mount prefab: the points a rider is fitted with. mesh is the mount's body (it holds
    /// the mount's animation), actorMeshPosPoint the seat the rider's body is hung on, dummyRoot
    /// the parent of the mount's dummy points.
    /// </summary>
    public class MountCfg : MonoBehaviour
    {
        public Transform mesh;
        public Transform actorMeshPosPoint;
        public Transform dummyRoot;
    }
}
