using UnityEngine;

/// <summary>
/// Second confirmation panel of the guild hall and member panel.
/// </summary>
public class NewTwoAffirmWnd : MonoBehaviour
{
}
