using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Marks an effect renderer that the terrain may hide: it is drawn after the scene meshes.
    /// </summary>
    public class ShieldByTerrain : MonoBehaviour
    {
    }
}
