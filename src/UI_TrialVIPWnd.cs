/*
 * A two-button prompt: confirm opens PlayerVIPWnd on the top layer and hides this panel, while
 * cancel only hides it.
 */
using UnityEngine;
using SanGuo.Protocol;

public class UI_TrialVIPWnd : MonoBehaviour {
    public GameObject confirmBtn;
    public GameObject cancelBtn;

    void Start() {
        UIEventListener.Get(confirmBtn).onClick = MSGConfirm;
        UIEventListener.Get(cancelBtn).onClick = MSGCancel;
    }

    void Update() {

    }


    private void MSGConfirm(GameObject go) {
        Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        gameObject.SetActive(false);
    }

    private void MSGCancel(GameObject go) {
        gameObject.SetActive(false);
    }
}
