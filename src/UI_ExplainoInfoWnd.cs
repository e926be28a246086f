using UnityEngine;

/// <summary>
/// Explanation panel of the hero trial window.
/// </summary>
public class UI_ExplainoInfoWnd : MonoBehaviour
{
}
