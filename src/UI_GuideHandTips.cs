using System.Globalization;
using UnityEngine;
using SanGuo.DB;

/// <summary>
/// The guide's pointing hand. A sub-step's HandPosAndSize ("x,y,width,height") places the hand and
/// its tap area over the control to press; a forced step also blocks taps elsewhere (with a dark
/// background when the step's ShowBG is 1), and a tap on the area hides the hand and runs the
/// callback. A non-forced hand only points.
/// </summary>
public class UI_GuideHandTips : MonoBehaviour
{
    public delegate void ClickHandCallBack();

    public UISprite hand;
    public UISprite clickArea;
    public UISprite bgSprite;
    public UILabel tipContent;

    private ClickHandCallBack mCallBack;
    private GuideSubStep mSubGuideStep;

    /// <summary>
    /// flip mirrors the hand, offset moves it from the step's position, and force blocks every
    /// tap outside the area.
    /// </summary>
    public void SetSubGuideStep(GuideSubStep subGuideStep, bool flip, Vector2 offset, bool force, ClickHandCallBack callBack)
    {
        mSubGuideStep = subGuideStep;
        mCallBack = callBack;
        PlaceHand(subGuideStep, flip, offset);

        bgSprite.gameObject.SetActive(force);
        // Almost transparent rather than hidden, so the background still catches taps.
        bgSprite.alpha = subGuideStep.ShowBG == 1 ? 1f : 0.01f;

        clickArea.gameObject.SetActive(true);
        UIEventListener.Get(clickArea.gameObject).onClick = OnClickArea;
    }

    /// <summary>
    /// Points at the control without blocking anything or waiting for a tap.
    /// </summary>
    public void SetNonForceSubGuideStep(GuideSubStep subGuideStep)
    {
        mSubGuideStep = subGuideStep;
        mCallBack = null;
        PlaceHand(subGuideStep, false, Vector2.zero);
        bgSprite.gameObject.SetActive(false);
        clickArea.gameObject.SetActive(false);
    }

    /// <summary>
    /// The main screen's hint hand shows only the hand, without the tip text.
    /// </summary>
    public void SetMainSceneFightHand()
    {
        tipContent.gameObject.SetActive(false);
        bgSprite.gameObject.SetActive(false);
    }

    private void PlaceHand(GuideSubStep subGuideStep, bool flip, Vector2 offset)
    {
        string[] posAndSize = subGuideStep.HandPosAndSize.Split(',');
        float x = float.Parse(posAndSize[0], CultureInfo.InvariantCulture) + offset.x;
        float y = float.Parse(posAndSize[1], CultureInfo.InvariantCulture) + offset.y;
        hand.transform.localPosition = new Vector3(x, y, 0f);
        hand.transform.localScale = new Vector3(flip ? -1f : 1f, 1f, 1f);
        clickArea.transform.localPosition = new Vector3(x, y, 0f);
        if (posAndSize.Length >= 4)
        {
            clickArea.width = int.Parse(posAndSize[2]);
            clickArea.height = int.Parse(posAndSize[3]);
        }

        bool hasTips = subGuideStep.Tips != null && subGuideStep.Tips.Count > 0;
        tipContent.gameObject.SetActive(hasTips);
        if (hasTips)
        {
            tipContent.text = Game.GetLanguageByKey(subGuideStep.Tips[0]);
        }
    }

    private void OnClickArea(GameObject go)
    {
        if (mSubGuideStep != null && mSubGuideStep.Sound != 0)
        {
            Game.GetAudioManager().StopUIAudio(mSubGuideStep.Sound);
        }
        gameObject.SetActive(false);
        ClickHandCallBack callBack = mCallBack;
        mCallBack = null;
        if (callBack != null)
        {
            // Runs after the hand is hidden, so a callback that shows the next step keeps it.
            callBack();
        }
    }
}
