using UnityEngine;

/// <summary>
/// Marks an effect that is part of an actor's model; such effects can be switched off.
/// </summary>
public class BodyEffect : MonoBehaviour
{
}
