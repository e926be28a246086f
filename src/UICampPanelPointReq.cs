using UnityEngine;

/// <summary>
/// Point request panel of the nation war map.
/// </summary>
public class UICampPanelPointReq : MonoBehaviour
{
}
