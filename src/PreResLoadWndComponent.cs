/*
 * Holds the label and slider that the resource-load window drives.
 */
using UnityEngine;

public class PreResLoadWndComponent : MonoBehaviour
{
    public UILabel updateDescLabel;
    public UISlider slider;
}
