using UnityEngine;

/// <summary>
/// On a region model of the state map: lights the model up while it is pressed, through the
/// shader's "_L" (lightness) value. Disabled on a locked region, whose dimmed lightness it then
/// leaves alone.
/// </summary>
public class MajorShowSelectedEx : MonoBehaviour
{
    // 选中时的亮度
    private const float SELECTED_L = 0.2f;

    public void CheckMouseEnter()
    {
        SetLightness(SELECTED_L);
    }

    public void CheckMouseExit()
    {
        SetLightness(0f);
    }

    private void SetLightness(float value)
    {
        if (!enabled)
        {
            return;
        }
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            renderer.material.SetFloat("_L", value);
        }
    }
}
