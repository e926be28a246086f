using UnityEngine;

/// <summary>
/// Sits on the parent of a particle effect shown inside an NGUI window. Once (until mInitFlag is
/// cleared again) it puts the effect's renderers in front of the widgets of the panel that holds
/// them and starts its particle systems from the beginning.
/// </summary>
public class PFixParticle : MonoBehaviour
{
    /// <summary>
    /// Set once the effect is fixed; clearing it makes the effect fixed and restarted again.
    /// </summary>
    [HideInInspector]
    public bool mInitFlag = false;

    // NGUI 面板的起始渲染队列
    private const int PANEL_RENDER_QUEUE = 3000;

    void LateUpdate()
    {
        if (mInitFlag)
        {
            return;
        }
        mInitFlag = true;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        int renderQueue = PANEL_RENDER_QUEUE + (panel != null ? panel.depth : 0) + 1;
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            renderer.material.renderQueue = renderQueue;
        }
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            particle.Clear();
            particle.Play();
        }
    }
}
