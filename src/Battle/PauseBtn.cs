using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The pause button of the battle screen, shown and hidden by the HUD.
    /// </summary>
    public class PauseBtn : MonoBehaviour
    {
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}
