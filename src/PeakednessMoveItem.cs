using UnityEngine;

/// <summary>
/// Holds the formation id and slot position for a movable lineup entry.
/// </summary>
public class PeakednessMoveItem : MonoBehaviour {

    [HideInInspector]
    public uint dwFormId;

    public byte pos;

	// Use this for initialization
    private void Start () {
	
	}
	
	// Update is called once per frame
    private void Update () {
	
	}
}
