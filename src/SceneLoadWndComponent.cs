using UnityEngine;

/// <summary>
/// Battle loading screen: the progress slider.
/// </summary>
public class SceneLoadWndComponent : MonoBehaviour
{
    public UISlider slider;
}
