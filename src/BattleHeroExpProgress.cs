/*
 * Animates a hero's experience bar on the battle result screen, and can also be reused as a health
 * bar. InitAnim stores the start and end fractions and the number of full wraps. PlayAnim then
 * sets a flag that lets Update advance the bar each frame at loopSpeed per second. Each time the
 * bar fills while wraps remain, it resets to zero, counts one wrap down and shows the next level
 * on the icon and, for the leader, on the level label and the level-up window. After the last wrap
 * the bar stops at the end fraction and AnimEnd shows the level-up or max-level label, while
 * SetHPProgress turns the same widgets into a health display.
 */
using UnityEngine;
using System.Collections;

public class BattleHeroExpProgress : MonoBehaviour {

	public UIProgressBar progressBar;
	public GameObject maxLevelLabel;
	public GameObject levelUpLabel;
    public UILabel stateLabel;
    public UILabel curProgressLabel; //经验labelText

    public UILabel leaderLVLabel; //等级labelText
	
	/// <summary>
	/// Fraction of the bar added per second; at 2.0 one full pass from empty to full takes half a
	/// second.
	/// </summary>
	public float loopSpeed = 2.0f;

	private float startProgress;
	private float endProgress;
	/// <summary>
	/// Number of full bar wraps, one per level gained; curLoopCount counts a copy of it down to
	/// zero during the animation.
	/// </summary>
	private int loopCount;

	/// <summary>
	/// Set by PlayAnim and cleared once the final pass reaches endProgress; Update does nothing
	/// while it is false.
	/// </summary>
	private bool startAnim = false;

	private int curLoopCount;
		
	private bool endMaxLevel;
    private GameObject iconObj = null;
    /// <summary>
    /// Level before the animation; the level shown after each wrap is this plus the number of wraps
    /// completed so far.
    /// </summary>
    private int curLevel;
    private bool mIsLeader = false;

    private PVEUIResultWndComponent mPveResultComp = null;

    private PVEProxy.BattleResultInfo.HeroInfo mExpInfo = null;

    /// <summary>
    /// Cleared by SetHPProgress so that Start does not overwrite the health value with
    /// startProgress.
    /// </summary>
    private bool mPlayAnim = true;

	// Use this for initialization
	void Start () 
	{
        // Resets the bar to the stored start only in experience mode; InitAnim has normally set
        // the same values already.
        if (mPlayAnim)
        {
            curLoopCount = loopCount;
            progressBar.value = startProgress;
        }
		

	}
	
	// Update is called once per frame
	void Update ()
	{
		float fDeltaT = Time.deltaTime;
		if (startAnim)
		{
			float curTempValue = 0.0f;
			curTempValue = progressBar.value;
			// The step is scaled by frame time, so the fill rate does not depend on frame rate.
			curTempValue += fDeltaT * loopSpeed;
			if (curLoopCount > 0)//多循环
			{
				if (curTempValue >= 1)
				{
					// A full bar is shown for one frame before wrapping: the first frame that
					// overshoots clamps to 1.0, and only the next frame, seeing a value above
					// 0.99, resets to zero and counts the level.
					if (progressBar.value > 0.99f)
					{
						progressBar.value = 0.0f;
						curLoopCount --;
						// Example: curLevel 10 and loopCount 2. After the first wrap curLoopCount
						// is 1, so 10 + 2 - 1 = 11; after the second wrap it is 12.
						int shownLevel = curLevel + loopCount - curLoopCount;
                        //iconObj
                        if (iconObj != null)
                        {
                            iconObj.GetComponent<UIIconManager>().SetNewHeroLv(shownLevel);
                        }

                        if (mIsLeader && mExpInfo != null)
                        {
                            //局部修改leaderLVLabel
                            leaderLVLabel.text = string.Format("[b]{0}", shownLevel);

                            //弹出升级提示
                            if (mPveResultComp != null)
                            {
                                mPveResultComp.ShowHeroLevelUpWnd();
                            }
                        }
					}
					else
					{
						progressBar.value = 1.0f;
					}
				}
				else
				{
					progressBar.value = curTempValue;
				}
                // During wraps the text scales the previous level's maximum by the bar fraction,
                // e.g. lastMaxExp 200 at 0.5 shows 100/200.
                if (mIsLeader && curProgressLabel != null && mExpInfo != null)
                {
                    curProgressLabel.text = string.Format("[b]{0}/{1}", Mathf.FloorToInt((float)mExpInfo.lastMaxExp * progressBar.value), mExpInfo.lastMaxExp);
                }
			}
			else if (curLoopCount == 0) //最后一次循环了
			{
				// Overshoot is clamped to endProgress, so the bar stops exactly at the new
				// experience fraction.
				if (curTempValue > endProgress)
				{
					progressBar.value = endProgress;
					startAnim = false;
					// AnimEnd runs once, because startAnim is cleared first and Update then skips
					// the whole block.
					AnimEnd();

				}
				else
				{
					progressBar.value = curTempValue;
				}
                if (mIsLeader && curProgressLabel != null && mExpInfo != null)
                {
                    // On the last pass both the current value and the total use the new maximum.
                    curProgressLabel.text = string.Format("[b]{0}/{1}", Mathf.FloorToInt((float)mExpInfo.curMaxExp * progressBar.value), mExpInfo.curMaxExp);
                }
			}

		}

	}

    //动画结束，如果发生升级则弹出升级提示文字，如果升到最大等级，则提示最大等级文字
	public void AnimEnd()
	{
		// loopCount still holds the original wrap count, so any wrap means at least one level was
		// gained.
		if (loopCount > 0 && levelUpLabel != null)
		{
			levelUpLabel.SetActive(true);
		}

		if (endMaxLevel && maxLevelLabel != null)
		{
			// At max level the bar is hidden and the max-level label takes its place.
			NGUITools.SetActive(progressBar.gameObject, false);
			maxLevelLabel.SetActive(true);
		}
	}

    /// <summary>
   /// 初始化
   /// </summary>
   /// <param name="curLevel">当前等级</param>
   /// <param name="startProgress">开始动画的进度</param>
   /// <param name="endProgress">结束动画的进度</param>
   /// <param name="loopCount">循环的次数</param>
   /// <param name="maxLevel">如果达到满进度时是否显示最大等级</param>
   /// <param name="endMaxLevel">动画完成后是否显示最大等级</param>
    /// <param name="go">头像Icon</param>
    /// <param name="isLeader">主角,仅主角有经验数值和等级</param>
    /// <param name="pveResultComp">PVEUIResultWndComponent,用于调用其的ShowHeroLevelUpWnd方法</param>
    /// <param name="expInfo">PVEProxy.BattleResultInfo.HeroInfo队员经验数据信息</param>
    public void InitAnim(GameObject go, int curLevel, float startProgress, float endProgress, int loopCount, bool maxLevel = false, bool endMaxLevel = false, bool isLeader = false, PVEUIResultWndComponent pveResultComp = null, PVEProxy.BattleResultInfo.HeroInfo expInfo = null)
	{
        // Must run before PlayAnim; it resets the counters and the bar and leaves startAnim false,
        // so nothing moves until PlayAnim is called.
        mIsLeader = isLeader;
        mPveResultComp = pveResultComp;
        mExpInfo = expInfo;
        mPlayAnim = true;
		if (stateLabel != null)
		{
			stateLabel.gameObject.SetActive(false);
		}
        
        this.curLevel = curLevel;
        iconObj = go;

        if (isLeader && leaderLVLabel != null && mExpInfo != null)
        {
            // The leader label starts at the level from before the battle; Update raises it on
            // each wrap.
            leaderLVLabel.text = string.Format("[b]{0}", mExpInfo.lastLevel);
            leaderLVLabel.gameObject.SetActive(true);
        }

        if (isLeader && curProgressLabel != null && mExpInfo != null)
        {
            // The initial text uses the stored experience values rather than the bar fraction.
            curProgressLabel.text = string.Format("[b]{0}/{1}", mExpInfo.lastExp, mExpInfo.lastMaxExp);
            curProgressLabel.gameObject.SetActive(true);
        }

        this.startProgress = startProgress;
        this.endProgress = endProgress;
		this.loopCount = loopCount;
		curLoopCount = loopCount;
		progressBar.value = this.startProgress;
        startAnim = false;

		// maxLevel hides the bar at once, before any animation; endMaxLevel defers the same switch
		// to AnimEnd.
		if (maxLevel && maxLevelLabel != null)
		{
			NGUITools.SetActive(progressBar.gameObject, false);
			maxLevelLabel.SetActive(true);
		}
		this.endMaxLevel = endMaxLevel;

	}

	/// <summary>
    /// 开始动画
	/// </summary>
	public void PlayAnim()
	{
		// Only sets the flag; Update performs the animation from the next frame on.
		startAnim = true;
	}

    //该方法用于血条的进度设置
    public bool SetHPProgress(uint totalHP, uint curHP, bool isRelive)
    {
        // Switches the widget to health mode: it hides the level labels, shows the bar and tints
        // its fill sprite green.
        mPlayAnim = false;
        if (maxLevelLabel != null)
        {
            maxLevelLabel.SetActive(false);
        }

        if (levelUpLabel != null)
        {
            levelUpLabel.SetActive(false);
        }
        progressBar.gameObject.SetActive(true);
        UISprite spriteProgress = progressBar.foregroundWidget.gameObject.GetComponent<UISprite>();

        if (spriteProgress != null)
        {
            spriteProgress.color = new Color32(20, 255, 10, 255);
        }

        // A revived hero shows a full bar and the revive text, and the method returns false.
        if (isRelive)
        {
            if (stateLabel != null)
            {
                stateLabel.gameObject.SetActive(true);
                stateLabel.text = "[b][00ff00]" + Game.GetLanguageByKey("TrialUI00000019");
            }
            
            float lastProgress = 1.0f;
            progressBar.value = lastProgress;
        }
        else
        {
            // Multiplying by 1.0f first makes the division floating point; e.g. 30 of 120 HP gives
            // 0.25.
            float lastProgress = 1.0f * curHP / totalHP;

            progressBar.value = lastProgress;
            if (stateLabel != null)
            {
                stateLabel.gameObject.SetActive(false);
            }
            if (curHP == 0)
            {
                Debug.Log("********************");
                if (stateLabel != null)
                {
                    stateLabel.gameObject.SetActive(true);
                    stateLabel.text = "[b][ff0000]" + Game.GetLanguageByKey("HeroUI000075");
                }
                // Returns true only when curHP is zero, after showing the red defeat text.
                return true;
            }
        }
        

        return false;
    }

    public void PlayReLiveTextAnim()
    {
        if (stateLabel != null)
        {
            // Resets the label's position and scale first, so repeated calls start from the same
            // spot.
            stateLabel.transform.localPosition = new Vector3(0.0f, 50.0f, 0.0f);
            stateLabel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            stateLabel.gameObject.SetActive(true);

            Hashtable ht = new Hashtable();
            ht.Add("position", new Vector3(0.0f, 80.0f, 0.0f));
            ht.Add("time", 0.4f);
            ht.Add("islocal", true);
            // When the 0.4 s rise ends, iTween calls StateLabelMoveEnd on this object, which
            // chains the second stage.
            ht.Add("oncomplete", "StateLabelMoveEnd");
            ht.Add("oncompletetarget", this.gameObject);
            ht.Add("oncompleteparams", stateLabel.gameObject);
            ht.Add("looptype", iTween.LoopType.none);
            iTween.MoveTo(stateLabel.gameObject, ht);

            Hashtable ht1 = new Hashtable();
            // The scale-up runs over the same 0.4 s as the rise, so both finish together.
            ht1.Add("scale", new Vector3(2, 2, 2));
            ht1.Add("time", 0.4f);
            ht1.Add("islocal", true);
            ht1.Add("looptype", iTween.LoopType.none);
            iTween.ScaleTo(stateLabel.gameObject, ht1);
        }
    }

    /// <summary>
    /// Second stage: after a 0.5 s pause the label rises another 30 units in 0.2 s while fading out
    /// over 0.4 s.
    /// </summary>
    public void StateLabelMoveEnd(GameObject go)
    {
        if (stateLabel != null)
        {
            Hashtable ht = new Hashtable();
            ht.Add("position", new Vector3(0.0f, 110.0f, 0.0f));
            ht.Add("time", 0.2f);
            ht.Add("delay", 0.5f);
            ht.Add("islocal", true);
            ht.Add("looptype", iTween.LoopType.none);
            iTween.MoveTo(stateLabel.gameObject, ht);

            Hashtable ht1 = new Hashtable();
            ht1.Add("alpha", 0.0f);
            ht1.Add("time", 0.4f);
            ht1.Add("looptype", iTween.LoopType.none);
            ht1.Add("delay", 0.5f);
            iTween.FadeTo(stateLabel.gameObject, ht1);
        }
    }
}
