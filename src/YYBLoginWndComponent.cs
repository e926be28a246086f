/*
 * Wires the two platform login buttons to the SDK's extended login. Each button passes its own
 * fixed integer, 1 for the QQ button and 2 for the WeChat button.
 */
using CALNEREN.Patterns;
using UnityEngine;

public class YYBLoginWndComponent : MonoBehaviour
{
    public UIButton qqBtn;
    public UIButton weixinBtn;

    void Start()
    {
        if (qqBtn != null)
        {
            // Assigning with "=" replaces any earlier click handler on the button.
            UIEventListener.Get(qqBtn.gameObject).onClick = delegate(GameObject go)
            {
                Game.GetSDKProxy().LoginEx(1);
            };
        }
        if (weixinBtn != null)
        {
            UIEventListener.Get(weixinBtn.gameObject).onClick = delegate(GameObject go)
            {
                Game.GetSDKProxy().LoginEx(2);
            };
        }
    }

}
