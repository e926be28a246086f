/*
 * Shows an explanation popup whose tip and body text come from CampProxy fields. Start hooks every
 * collider to the click handler and fills the labels, and Close shuts the window and clears both
 * fields.
 */
using UnityEngine;
using SanGuo.DB;


public class HRSceneExplanationWndComponent : MonoBehaviour
{
    /// <summary>
    /// Fetched when the component is constructed, before Start runs.
    /// </summary>
    CampProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
    // Use this for initialization
    void Start()
    {
        BoxCollider[] colliders = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in colliders)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            listener.onClick = DealClickUIButton;
        }

        InitData();
    }

    void Update()
    {

    }

    public void InitData()
    {
        UILabel text = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelShow/LabelText");
        UILabel labletip = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "LabelTip");
        // A null tip falls back to a localized default.
        if (proxy.mShowTips != null)
        {
            labletip.text = proxy.mShowTips;
        }
        else
        {
            labletip.text = Game.GetLanguageByKey("TrialUI00000011");
        }
        // Literal backslash-n pairs in the text become real line breaks.
        text.text = proxy.mShowTexts.Replace("\\n", "\n");
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("Close"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
			Game.GetUIManager().CloseWnd(PlayerExplanationWnd.NAME, false);
			// Clearing both fields means the next caller has to set them again before opening this
			// window.
			proxy.mShowTips = null;
			proxy.mShowTexts = null;
        }
    }
}
