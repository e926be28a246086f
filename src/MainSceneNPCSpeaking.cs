/*
 * Shows an NPC speech bubble by running a delayed 0.6-second iTween value tween on this object,
 * then hides the bubble and deactivates the object when the tween completes. iTween calls the
 * handlers by their method names on this gameObject, so renaming them breaks these callbacks.
 */
using UnityEngine;
using System.Collections;

public class MainSceneNPCSpeaking : MonoBehaviour {
	public UILabel talkLabel;
	public UISprite talkSprite;
	public TypewriterEffect typewriterEffectScript;
	public float hideTime;

	public void ShowSpeaking() {
		Hashtable data = new Hashtable();
		data.Add("from", 0);
		data.Add("to", 1);
		data.Add("time", 0.6f);
		data.Add("delay", Random.Range(4, 5));
		data.Add("onstart", "showNow");
		data.Add("onstarttarget", gameObject);
		data.Add("oncomplete", "hide");
		data.Add("oncompletetarget", gameObject);
		data.Add("onupdate", "onSpeakingUpdate");
		data.Add("onupdatetarget", gameObject);
		data.Add("easetype", iTween.EaseType.easeInCubic);
		data.Add("looptype", iTween.LoopType.none);
		iTween.ValueTo(gameObject, data);
	}
	/// <summary>
	/// Reached only through the oncomplete entry; zeroing both scales leaves sprite and label
	/// collapsed for the next show.
	/// </summary>
	void hide() {
		Hashtable data = new Hashtable();
		talkSprite.gameObject.transform.localScale = Vector3.zero;
		talkLabel.gameObject.transform.localScale = Vector3.zero;
		typewriterEffectScript.enabled = false;
		gameObject.SetActive(false);
	}
	private void onSpeakingUpdate(float value) {
	}
}
