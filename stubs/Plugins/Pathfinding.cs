// Stand-in for the A* Pathfinding Project (AstarPath and Pathfinding.NodeLink) as the camp map
// calls it. It is plain: no graph is built and no path is searched, so a search never finishes
// with a path (GetObjlist stays empty), which the map treats as "no path found yet".
using System.Collections.Generic;
using UnityEngine;

/// <summary>The pathfinding system of a scene: scans its graph and steps a path search.</summary>
public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    [System.NonSerialized] readonly List<GameObject> mPathObjects = new List<GameObject>();

    void Awake() { active = this; }
    void OnDestroy() { if (active == this) active = null; }

    /// <summary>Rebuilds the graph from the scene; there is no graph here.</summary>
    public void Scan() { mPathObjects.Clear(); }

    /// <summary>Runs the next step of the path search that is under way; no search runs here.</summary>
    public void DoMoveNext() { }

    /// <summary>The node objects of the path found by the last search (none here).</summary>
    public List<GameObject> GetObjlist() { return new List<GameObject>(mPathObjects); }
}

namespace Pathfinding
{
    /// <summary>A link between two graph nodes; the map cuts links to nodes it does not hold.</summary>
    public class NodeLink : MonoBehaviour
    {
        [HideInInspector] public Transform end;
        [System.NonSerialized] public bool cut;

        /// <summary>Marks the link cut when either end is a blocked node and not one of the player's own.</summary>
        public void DestroySign(Dictionary<uint, GameObject> blocked, Dictionary<int, GameObject> own)
        {
            cut = Blocked(transform, blocked, own) || (end != null && Blocked(end, blocked, own));
        }

        static bool Blocked(Transform node, Dictionary<uint, GameObject> blocked, Dictionary<int, GameObject> own)
        {
            int id;
            if (node == null || !int.TryParse(node.name, out id)) return false;
            return blocked.ContainsKey((uint)id) && !own.ContainsKey(id);
        }
    }
}
