using UnityEngine;

/// <summary>
/// A team slot of the top arena formation that a dragged team can be dropped on: its position
/// and the formation id of the team in it.
/// </summary>
public class TopArenaMoveItem : MonoBehaviour
{
    public int pos;

    [HideInInspector]
    public uint dwFormId;
}
