/*
 * Read-mail panel that keeps the mail entity and mail window component passed to ShowReadMail,
 * which does not fill the labels. Start wires three buttons: delete only shows delateWnd, while
 * revert and close each log and hide this panel.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class ReadMailWndComponent : MonoBehaviour
{

	public UILabel senderName;
	public UILabel theme;
	public UILabel content;
	public UIButton delateBtn;
	public UIButton revertBtn;
	public UIButton closeBtn;
	public GameObject delateWnd;
	public SanGuo.Protocol.NGTMailEntity mailInfo = null;
	public PlayerMailWndComponent playerMailWndComponent;
	
	void Start ()
	{
		UIEventListener.Get(delateBtn.gameObject).onClick += OnClickDelateBtn;
		UIEventListener.Get(revertBtn.gameObject).onClick += OnClickRevertBtn;
		UIEventListener.Get(closeBtn.gameObject).onClick += OnClickCloseBtn;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ShowReadMail(SanGuo.Protocol.NGTMailEntity mailInfo, PlayerMailWndComponent playerMailWndComponent)
	{
		this.mailInfo = mailInfo;
		this.playerMailWndComponent = playerMailWndComponent;
	}

	public void OnClickDelateBtn(GameObject obj)
	{
		Debug.Log("OnClickDelateBtn...");
		// No request is sent from this handler; it only activates delateWnd.
		NGUITools.SetActive(delateWnd, true);

	}

	public void OnClickRevertBtn(GameObject obj)
	{
		Debug.Log("OnClickRevertBtn...");
		NGUITools.SetActive(this.gameObject, false);
	}
	
	public void OnClickCloseBtn(GameObject obj)
	{
		Debug.Log("OnClickCloseBtn...");
		NGUITools.SetActive(this.gameObject, false);
	}
}
