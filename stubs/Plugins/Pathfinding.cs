// Stand-in for the A* Pathfinding Project (AstarPath and Pathfinding.NodeLink) as the camp map
// calls it. It is plain: no graph is built and no path is searched, so a search never finishes
// with a path (GetObjlist stays empty), which the map treats as "no path found yet".
using System.Collections.Generic;
using UnityEngine;

/// <summary>The pathfinding system of a scene: scans its graph and steps a path search.</summary>
public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    void Awake() { active = this; }
    void OnDestroy() { if (active == this) active = null; }

    /// <summary>Rebuilds the graph from the scene; there is no graph here.</summary>
    public void Scan() { }

    /// <summary>Runs the next step of the path search that is under way; no search runs here.</summary>
    public void DoMoveNext() { }

    /// <summary>The node objects of the path found by the last search (none here).</summary>
    public List<GameObject> GetObjlist() { return new List<GameObject>(); }
}

namespace Pathfinding
{
    /// <summary>A link between two graph nodes; the map cuts links to nodes it does not hold.</summary>
    public class NodeLink : MonoBehaviour
    {
        /// <summary>Cuts the link where an end is a blocked node and not one of the player's own; no
        /// graph is built here, so there is no link to cut.</summary>
        public void DestroySign(Dictionary<uint, GameObject> blocked, Dictionary<int, GameObject> own) { }
    }
}
