using System;
using UnityEngine;

/// <summary>
/// Bottom menu of the campaign and guild war screens. Each button is a child named after its
/// UpdateSytemType and shows once the player's level opens that feature; its "Sprite" child is
/// the red dot.
/// </summary>
public class BottomNavigationComponent : MonoBehaviour
{
    /// <summary>
    /// showAll shows every button regardless of the feature levels.
    /// </summary>
    public void Init(bool showAll)
    {
        foreach (UpdateSytemType type in Enum.GetValues(typeof(UpdateSytemType)))
        {
            Transform button = transform.Find(type.ToString());
            if (button != null)
            {
                button.gameObject.SetActive(showAll || CommonDefine.PlayerLevelSatisfy(type));
            }
        }
    }

    /// <summary>
    /// Shows the buttons that the player's new level opens.
    /// </summary>
    public void ShowNavUpdate(int level)
    {
        Init(false);
    }

    public void NoticeSpriteUpdate(UpdateSytemType type, int count)
    {
        Transform button = transform.Find(type.ToString());
        if (button != null)
        {
            Transform dot = button.Find("Sprite");
            if (dot != null)
            {
                dot.gameObject.SetActive(count != 0);
            }
        }
    }
}
