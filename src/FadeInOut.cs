/*
 * Fades the alpha of a "BlackMask" child sprite from 0 up to 1 and back down to 0. When alpha
 * passes 1 it is clamped and OnFadeOut fires while the screen is fully covered, and the next frame
 * starts fading out. When alpha drops below 0, OnFadeIn fires, both callbacks are cleared and the
 * object deactivates itself. StartFade resets this cycle and reactivates the object.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    public delegate void FadeFinish();

    public enum FadeStatus
    {
        Paused = 0,
        FadeIn,
        FadeWaiting,
        FadeOut
    }

    public FadeInOut.FadeFinish OnFadeIn;
    public FadeInOut.FadeFinish OnFadeOut;
	private UISprite mFadeSprite ;
    /// <summary>
    /// Alpha units per second, so at 2 each half of the fade takes about 0.5 s.
    /// </summary>
    private float mFadeSpeed = 2f;
    private float mFadeAlpha = 1.0f;
    private float mLastFadeAlpha = 1.0f;

    private FadeInOut.FadeStatus mStatus = FadeInOut.FadeStatus.FadeIn;

    // Use this for initialization
	void Start () {
        StartFade();
	}
	
	// Update is called once per frame
	void Update () {
        switch (mStatus)
        {
            case FadeInOut.FadeStatus.FadeIn:
                mFadeAlpha += mFadeSpeed * Time.deltaTime;
                break;

            case FadeInOut.FadeStatus.FadeWaiting:
                // Holds full black for exactly one frame before fading out.
                mStatus = FadeInOut.FadeStatus.FadeOut;
                break;

            case FadeInOut.FadeStatus.FadeOut:
                mFadeAlpha -= mFadeSpeed * Time.deltaTime;
                break;
        }

        if (mFadeAlpha > 1f)
        {
            mStatus = FadeInOut.FadeStatus.FadeWaiting;
            mFadeAlpha = 1f;
            this.FadeOut();
        }

        if (mFadeAlpha < 0f)
        {
            mFadeAlpha = 0f;
            this.FadeIn();
        }
		
		if(mFadeSprite != null)
		{
			mFadeSprite.alpha = mFadeAlpha;
		}
	}
	
	void FixedUpdate()
	{
		
	}

    public void StartFade()
    {
		if(mFadeSprite == null)
		{
			// StartFade needs a child named BlackMask that carries a UISprite.
			mFadeSprite = this.transform.Find("BlackMask").GetComponent<UISprite>();
		}
        mFadeAlpha = 0f;
        mLastFadeAlpha = 0f;
		mFadeSprite.alpha = 0f;
        mStatus = FadeInOut.FadeStatus.FadeIn;
		
		this.gameObject.SetActive(true);
    }
	
	private void FadeOut()
	{
		if (this.OnFadeOut != null)
        {
            this.OnFadeOut();
        }
	}
	
	private void FadeIn()
	{
		if (this.OnFadeIn != null)
        {
            this.OnFadeIn();
        }
        // Callbacks are cleared here, so each new StartFade needs fresh subscriptions.
        this.OnFadeIn = null;
        this.OnFadeOut = null;
		
		this.gameObject.SetActive(false);
	}
}
