/*
 * Sets up the login buttons when the window starts. It activates the first channel object whose
 * name begins with the SDK channel string. It then makes each button log in with a type parsed
 * from its name, and shows a button's label only when that type equals the last login type saved
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class DJLoginWndComponent : MonoBehaviour {

    public List<GameObject> loginBtns;
    public List<GameObject> channelObjs;
	void Start () {
        int nLastLoginType = 0;
        nLastLoginType = PlayerPrefs.GetInt("DJLastLoginType", 0);
        for (int i = 0; i < channelObjs.Count; i++)
        {
            if (channelObjs[i].name.StartsWith(SDKProxy.GetSDKChannel()))
            {
                channelObjs[i].SetActive(true);
                break;
            }
        }
        for(int i = 0; i < loginBtns.Count; i++)
        {
            int loginType = (int)SDKMgrMsgDef.LOGIN_TYPE.GUEST;
            int.TryParse(loginBtns[i].name, out loginType);
            // loginType is declared inside the loop, so each click handler captures its own
            // button's type.
            UIEventListener.Get(loginBtns[i]).onClick = (go) =>
            {
                Game.GetSDKProxy().LoginEx(loginType);
            };

            UILabel label = loginBtns[i].GetComponentInChildren<UILabel>();
            if (label != null)
            {
                if (nLastLoginType != loginType)
                {
                    label.gameObject.SetActive(false);
                }
                else
                {
                    label.gameObject.SetActive(true);
                }
            } 
        }
	}
}
