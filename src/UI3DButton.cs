using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buttons made of 3D scene objects: a tap that is not on the UI is cast as a ray from the camera
/// into the scene, and the collider it hits is the object tapped. Objects registered with Add
/// get their callback when tapped (the owner calls Update each frame).
/// </summary>
public static class UI3DButton
{
    // 点击射线长度
    private const float RAY_DISTANCE = 1500f;

    private static Dictionary<GameObject, UIEventListener.VoidDelegate> msButtons = new Dictionary<GameObject, UIEventListener.VoidDelegate>();

    /// <summary>
    /// Whether the touch is on a UI object (other than except).
    /// </summary>
    public static bool isHandClickUI(GameObject except = null)
    {
        GameObject hovered = UICamera.hoveredObject;
        return hovered != null && hovered != except;
    }

    /// <summary>
    /// The scene object under the touch, up to distance away from camera (the main camera when
    /// none is given); null when the ray hits nothing.
    /// </summary>
    public static GameObject GetRayModel(float distance, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        if (camera == null)
        {
            return null;
        }
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, distance) && hit.collider != null)
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    /// <summary>
    /// go becomes a button: a tap on it calls callback with it.
    /// </summary>
    public static void Add(GameObject go, UIEventListener.VoidDelegate callback)
    {
        msButtons[go] = callback;
    }

    /// <summary>
    /// Sends a tap that ends this frame off the UI to the registered object it hits.
    /// </summary>
    public static void Update()
    {
        if (!Input.GetMouseButtonUp(0) || isHandClickUI())
        {
            return;
        }
        GameObject go = GetRayModel(RAY_DISTANCE);
        UIEventListener.VoidDelegate callback;
        if (go != null && msButtons.TryGetValue(go, out callback) && callback != null)
        {
            callback(go);
        }
    }
}
