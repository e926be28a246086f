using UnityEngine;

/// <summary>
/// One material of the god-cast cost: owned count against the count needed.
/// </summary>
public class UI_GodCastMaterialItem : MonoBehaviour
{
    public UILabel countLabel;

    public void SetGCMItemData(GodCastMaterialData data)
    {
        gameObject.SetActive(true);
        // Short materials show in red.
        countLabel.text = data.value >= data.maxValue
            ? string.Format("{0}/{1}", data.value, data.maxValue)
            : string.Format("[ff0000]{0}[-]/{1}", data.value, data.maxValue);
    }
}
