/*
 * Compose-mail panel. ShowWithID writes a recipient id into the receiver label. Send builds an
 * NGReqSendMail from the three labels, hands it to MailProxy and hides the panel, while cancel and
 * close only hide it.
 */
using System;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class WriteMailWndComponent : MonoBehaviour
{

	public UIButton closeBtn;
	public UIButton cancleBtn;
	public UIButton sendBtn;
	public UILabel receiver;
	public UILabel theme;
	public UILabel content;
	public UIToggle nametog;
	public UIToggle accounttog;
	void Start ()
	{
		UIEventListener.Get(cancleBtn.gameObject).onClick += OnClickCancleBtn;
		UIEventListener.Get(sendBtn.gameObject).onClick += OnClickSendBtn;
		UIEventListener.Get(closeBtn.gameObject).onClick += OnClickCloseBtn;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void ShowWithID(ulong recveID)
	{
		receiver.text = recveID.ToString();
	}

	public void OnClickCancleBtn(GameObject obj)
	{
		Debug.Log("OnClickCancleBtn...");
		NGUITools.SetActive(this.gameObject, false);
	}

	public void OnClickSendBtn(GameObject obj)
	{
		Debug.Log("OnClickSendBtn...");

		// Sending stops silently if receiver, theme or content is empty, and the panel stays open.
		if(receiver.text.Length <= 0)
			return;

		if(theme.text.Length <= 0)
			return;

		if(content.text.Length <= 0)
			return;

		NGReqSendMail reqMail = new NGReqSendMail ();
		reqMail.title = theme.text;
		reqMail.detail = content.text;
		// Receiver text must be a plain unsigned number, as ShowWithID writes it; UInt64.Parse
		// throws on other text before the request is sent.
		UInt64 recver = UInt64.Parse(receiver.text);
		reqMail.recversID.Add (recver);
		
		MailProxy mailProxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
		mailProxy.SendReqSendMail (reqMail);
		NGUITools.SetActive(this.gameObject, false);
	}
	public void OnClickCloseBtn(GameObject obj)
	{
		Debug.Log("OnClickCloseBtn...");
		NGUITools.SetActive(this.gameObject, false);
	}


}
