using UnityEngine;

/// <summary>
/// On a clickable building of a 3D scene: lights the building's materials up while it is
/// pressed, through the shader's "_L" (lightness) value.
/// </summary>
public class MajorShowSelected : MonoBehaviour
{
    // 选中时的亮度
    private const float SELECTED_L = 0.2f;

    private Renderer[] mRenderers;

    /// <summary>
    /// Finds the building's renderers and shows it unlit.
    /// </summary>
    public void InitMy()
    {
        mRenderers = GetComponentsInChildren<Renderer>(true);
        SetLightness(0f);
    }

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
        if (mRenderers == null)
        {
            mRenderers = GetComponentsInChildren<Renderer>(true);
        }
        foreach (Renderer renderer in mRenderers)
        {
            renderer.material.SetFloat("_L", value);
        }
    }
}
