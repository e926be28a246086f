using UnityEngine;

/// <summary>
/// On a renderer of a main-city model (player, NPC, night particles): draws it only while it is
/// within view distance of the main camera, so far models cost nothing.
/// </summary>
public class SceneObjSetActive : MonoBehaviour
{
    // 可见距离
    private const float VISIBLE_DISTANCE = 150f;

    private Renderer mRenderer;

    void Start()
    {
        mRenderer = GetComponent<Renderer>();
    }

    void Update()
    {
        Camera camera = Camera.main;
        if (mRenderer == null || camera == null)
        {
            return;
        }
        mRenderer.enabled = Vector3.Distance(camera.transform.position, transform.position) <= VISIBLE_DISTANCE;
    }
}
