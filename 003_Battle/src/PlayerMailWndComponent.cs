using UnityEngine;

/// <summary>
/// View of the mail window; the read-mail panel keeps a reference to it.
/// </summary>
public class PlayerMailWndComponent : MonoBehaviour
{
}
