/*
 * Shows a paged list of localized tip texts over a clickable background. Each click advances one
 * page, and the click after the last page stops the step's sound, hides the object and runs the
 * stored callback. SetContent must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class UI_GuideBottomTips : MonoBehaviour
{
	public UISprite bgSprite;
	public UILabel tipContent;

	public delegate void ClickBGSpriteCallBack();

	private ClickBGSpriteCallBack mCallBack;
	private List<string> mLanKeys;
	private int curTextIndex = 0;
	private GuideSubStep mSubGuideStep;

	public void SetContent(GuideSubStep subGuideStep, List<string> lanKeys, ClickBGSpriteCallBack callBack = null, bool force = false)
	{
		mSubGuideStep = subGuideStep;
		mLanKeys = lanKeys;
		curTextIndex = 0;
		if (tipContent != null)
		{
			tipContent.text = Game.GetLanguageByKey(mLanKeys[curTextIndex]);
		}
		if (bgSprite != null)
		{
			if (force)
			{
				bgSprite.alpha = 1.0f;
			}
			else
			{
				bgSprite.alpha = 0.01f;
			}
			UIEventListener.Get(bgSprite.gameObject).onClick = OnClickBGSprite;
		}

		mCallBack = callBack;
	}

	public void OnClickBGSprite(GameObject go)
	{
		curTextIndex++;
		// With three keys, the first two clicks show pages two and three, and the third click
		// finishes.
		if (curTextIndex < mLanKeys.Count)
		{
			tipContent.text = Game.GetLanguageByKey(mLanKeys[curTextIndex]);
		}
		else
		{
			if ((mSubGuideStep != null) && (mSubGuideStep.Sound != 0))
			{
				Game.GetAudioManager().StopUIAudio(mSubGuideStep.Sound);
			}
			gameObject.SetActive(false);
			if (mCallBack != null)
			{
				mCallBack();
			}
		}
	}
}
