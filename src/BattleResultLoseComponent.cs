/*
 * Shows the defeat screen. Show activates the lose object, hides the two animated text parts and
 * finds the camera's Move and Rotate tween events. It turns those events off and back on around
 * the shield's Loop animation, shows the background, and then calls the optional callback. The
 * coroutine repeats the second half of that sequence after a given delay plus 0.2 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleResultLoseComponent : MonoBehaviour
{
	public GameObject loseObj;
	public Animation shieldObjAnim;
	public Animation shiAnim;
	public Animation baiAnim;
	public GameObject cameraObj;

	private iTweenEvent moveTweenEvent;
	private iTweenEvent rotateTweenEvent;

	private ShowAnimEndCallBack mCallBack;

	public GameObject bgObj;

	// Use this for initialization
	void Start () 
	{
		// Sets the global time scale back to normal speed when this component starts.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Show(ShowAnimEndCallBack callBack = null)
	{
		loseObj.SetActive(true);
		mCallBack = callBack;
        shiAnim.gameObject.SetActive(false);
        baiAnim.gameObject.SetActive(false);
		foreach (iTweenEvent tmpEvent in cameraObj.GetComponents<iTweenEvent>())
		{
			// Events are matched by tweenName; a name that is not found leaves the field as it
			// was, and a null field is skipped.
			if (tmpEvent.tweenName == "Move")
			{
				moveTweenEvent = tmpEvent;
			}
			if (tmpEvent.tweenName == "Rotate")
			{
				rotateTweenEvent = tmpEvent;
			}
		}
		if (moveTweenEvent != null)
		{
			moveTweenEvent.enabled = false;
		}
		if (rotateTweenEvent != null)
		{
			rotateTweenEvent.enabled = false;
		}

		shieldObjAnim.Play("Loop");
		if (moveTweenEvent != null)
		{
			moveTweenEvent.enabled = true;
		}
		if (rotateTweenEvent != null)
		{
			rotateTweenEvent.enabled = true;
		}

		bgObj.SetActive(true);
		
		// The callback runs within this same call, not when the animations end.
		if (mCallBack != null)
		{
			mCallBack();
		}

	}
	
	IEnumerator _playShieldLoopAnim(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		shieldObjAnim.Play("Loop");
		yield return new WaitForSeconds(0.2f);
		if (moveTweenEvent != null)
		{
			moveTweenEvent.enabled = true;
		}
		if (rotateTweenEvent != null)
		{
			rotateTweenEvent.enabled = true;
		}
		bgObj.SetActive(true);
		
		if (mCallBack != null)
		{
			mCallBack();
		}
	}

	public delegate void ShowAnimEndCallBack();
}
