using UnityEngine;

/// <summary>
/// View of the camp battle ready window.
/// </summary>
public class HRSceneBattleReadyWndComponent : MonoBehaviour
{
}
