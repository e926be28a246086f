using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The renderers under an object, gathered once, so their layer can be switched together when
    /// the scene goes dark around the actors in focus.
    /// </summary>
    public class RendererList : MonoBehaviour
    {
        public class RendererEnt
        {
            public GameObject gameobject;
            public Renderer renderer;
        }

        public RendererEnt[] rendererEntArr = new RendererEnt[0];

        public void Collect()
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
            rendererEntArr = new RendererEnt[renderers.Length];
            for (int i = 0; i < renderers.Length; ++i)
            {
                rendererEntArr[i] = new RendererEnt();
                rendererEntArr[i].renderer = renderers[i];
                rendererEntArr[i].gameobject = renderers[i].gameObject;
            }
        }
    }
}
