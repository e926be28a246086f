/// <summary>
/// Shows a floating text tip. ShowContent sets the label and grows the background by the label
/// height beyond 20. When the fadeOut tween hooked up in Start finishes, the object is destroyed.
/// If an ErrorCodeWndComponent was passed, its record of this text and its temporary tip reference
/// are cleared.
/// </summary>
public class TextTipsComponent : UnityEngine.MonoBehaviour
{
	public UILabel contentLabel;
	public UISprite bgSprite;
	private string mContent = string.Empty;
	private ErrorCodeWndComponent mErrorCodeWndComp;
	public TweenAlpha fadeOut;

	private void Start ()
	{
		if (fadeOut != null) {
			fadeOut.AddOnFinished(TweenAlphaFinished);
		}
	}

	private void Update ()
	{
	}

	public void ShowContent (string text, ErrorCodeWndComponent errorCodeWndComp = null)
	{
		mErrorCodeWndComp = errorCodeWndComp;
		mContent = text;
		if (contentLabel != null) {
			contentLabel.text = text;
			if (bgSprite != null) {
				bgSprite.height += contentLabel.height - 20;
			}
		}
	}

	public void TweenAlphaFinished ()
	{
		DestroyImmediate(this.gameObject);
		if (mErrorCodeWndComp != null) {
			mErrorCodeWndComp.RemovePopText(mContent);
			mErrorCodeWndComp.tempTextTipsObj = null;
		}
	}
}
