using UnityEngine;

/// <summary>
/// Marks an object that returns to the previous window; required on the turntable window and the
/// team stronghold scene object.
/// </summary>
public class BackUpToLastWnd : MonoBehaviour
{
}
