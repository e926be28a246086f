using UnityEngine;

/// <summary>
/// Camera manager under "Game". The game reaches it only through Game.GetCameraManager(); no
/// caller uses a member of it.
/// </summary>
public class CameraManager : MonoBehaviour
{
}
