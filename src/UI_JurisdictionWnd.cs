using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild's permission list: one toggle per permission, in permission order.
/// </summary>
public class UI_JurisdictionWnd : MonoBehaviour
{
    public List<UIToggle> permissionToggles;

    public void SetJurisdictionData(List<bool> permission)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < permissionToggles.Count && i < permission.Count; i++)
        {
            permissionToggles[i].value = permission[i];
        }
    }
}
