/*
 * Shows the login notice text held by ServerListProxy in a scrollable panel, and closes the notice
 * window when the confirm button is clicked. Start binds the button and ShowNotice fills the
 * label. Both reset the scroll view so the text starts at its top.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class LoginNoticeComponent : MonoBehaviour
{
	public UIButton sureBtn;
    public UILabel noticeContent;
    public UIScrollView scrollView;
    void Start()
    {
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
        }
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    public void ShowNotice()
    {
        ServerListProxy serverListProxy = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
        if (serverListProxy != null)
        {
            noticeContent.text = serverListProxy.loginNoticeStr;
            // Clearing the flag stops A_ENTERGAME from opening the notice again after it has been
            // shown once.
            serverListProxy.loginNoticeLoaded = false;
        }
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    public void OnClickSureBtn(GameObject go)
    {
        // The notice sound plays first, then the window is closed by name through the UI manager.
        Game.GetAudioManager().PlayUIAudio(SoundIDDefine.UI_LOGINNOTICE);
        Game.GetUIManager().CloseWnd(LoginNoticeWnd.NAME);
    }

    public void OnClose()
    {
        
    }

    public void Update()
    {
        
    }

	
}
