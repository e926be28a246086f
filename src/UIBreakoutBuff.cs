/*
 * Shows the invade buff held by an InvadeProxy in one of three states: active, battle, or any
 * other state, which hides it. InitData picks the sprite, the colour and a description from
 * BarbarianEventDic keyed by the buff ID. It then starts a one-second InvokeRepeating countdown
 * against the matching stop time. The tick methods read the stored proxy, so InitData must run
 * before they fire, and a later InitData replaces the running ticker.
 */
using SanGuo.DB;
using UnityEngine;

public class UIBreakoutBuff : MonoBehaviour {
    /// <summary>
    /// Stored by InitData and read again on each tick, so the countdown follows the proxy's current
    /// stop times.
    /// </summary>
    private InvadeProxy mInvadeProxy;
    public UILabel mLabelUILumberTime;
    public UISprite mSpriteUIBuff;
    public UILabel mLabelLumberText;
    public UILabel mLabelLumberTime;
    public UILabel mLabelLumber;

    // Use this for initialization
    void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
    public void InitData(InvadeProxy proxy)
    {
        mInvadeProxy = proxy;
        // The active and battle branches differ in sprite, in whether mSpriteUIBuff's parent is
        // shown, in the stop time they count to and in which description field they use.
        if (mInvadeProxy.GetInvadeData.GetBuffState == InvadeProxy.InvadeData.BuffState.active)
        {
           
            // Sets the sprite on this object's own UISprite, which is separate from mSpriteUIBuff.
            gameObject.GetComponent<UISprite>().spriteName = "SG2_UI_NM_buff";
            mSpriteUIBuff.transform.parent.gameObject.SetActive(false);

            // Channels are divided by 255 to map them to Unity's 0–1 range: (255, 215, 0, 255)
            // becomes (1, 0.843, 0, 1), a gold tint.
            mLabelLumber.color = new Color(255/255f, 215/255f, 0, 255/255f);
            this.gameObject.SetActive(true);

            // Server time is truncated before subtracting: stop 1000 and server 940.7 give 1000 −
            // 940 = 60 seconds, so the ticker starts.
            int hasTime = mInvadeProxy.GetInvadeData.GetBuffActiveStopTime - (int)Game.GetTimeManager().serverTime;
            if (hasTime > 0)
            {
                // Cancelling first keeps a repeated InitData from stacking a second ticker on this
                // behaviour.
                CancelInvoke();
                // A delay of 0 writes the labels at once, then again every second.
                InvokeRepeating("OneDoInitTime", 0, 1);
            }


            // Without the key the description label keeps whatever text it had before.
            if (DBStore.instance.BarbarianEventDic().ContainsKey(mInvadeProxy.GetInvadeData.GetBuffID))
            {
                mLabelLumberText.text = string.Format(Game.GetLanguageByKey( DBStore.instance.BarbarianEventDic()[mInvadeProxy.GetInvadeData.GetBuffID].OpenEffectDes));
            }
        }
        else if (mInvadeProxy.GetInvadeData.GetBuffState == InvadeProxy.InvadeData.BuffState.battle)
        {
            gameObject.GetComponent<UISprite>().spriteName = "SG2_UI_NM_fmcx"; 
            mSpriteUIBuff.transform.parent.gameObject.SetActive(true);

            mLabelLumber.color = new Color(255 / 255f, 215 / 255f, 0, 255 / 255f);
            this.gameObject.SetActive(true);

            int hasTime1 = mInvadeProxy.GetInvadeData.GetBuffBattleStopTime - (int)Game.GetTimeManager().serverTime;
            if (hasTime1 > 0)
            {
                CancelInvoke();
                InvokeRepeating("OneDoInitTimeBat", 0, 1);
            }

            if (DBStore.instance.BarbarianEventDic().ContainsKey(mInvadeProxy.GetInvadeData.GetBuffID))
            {
                // Battle uses NotOpenEffectDes where the active state uses OpenEffectDes.
                mLabelLumberText.text = string.Format(Game.GetLanguageByKey(DBStore.instance.BarbarianEventDic()[mInvadeProxy.GetInvadeData.GetBuffID].NotOpenEffectDes));
            }
            // The battle ticker writes only mLabelLumberTime, so this label is cleared here.
            mLabelUILumberTime.text = null;
        }
        else
        {
            // Any other state stops the ticker, hides the object, resets the colour to white (1,
            // 1, 1, 1) and blanks all three labels.
            CancelInvoke();
            mSpriteUIBuff.transform.parent.gameObject.SetActive(false);

            mLabelLumber.color = new Color(255/255f, 255/255f, 255/255f, 255/255f);
            this.gameObject.SetActive(false);
            mLabelLumberText.text = null;
            mLabelLumberTime.text = null;
            mLabelUILumberTime.text = null;

        }

     }
    /// <summary>
    /// Shared by both tick methods; it holds only the value from the last tick.
    /// </summary>
    private int lifetime;
    /// <summary>
    /// Clamps to 0, so the labels stop at zero while the ticker keeps running until the next
    /// InitData cancels it.
    /// </summary>
    private void OneDoInitTime()
    {
        if (mLabelLumberTime != null && mLabelUILumberTime != null)
        {
            lifetime = mInvadeProxy.GetInvadeData.GetBuffActiveStopTime - (int)Game.GetTimeManager().serverTime;
            if (lifetime <= 0)
            {
                lifetime = 0;
            }
            // The "[b]" prefix is NGUI bold markup; both labels get the same text.
            mLabelLumberTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(lifetime));
            mLabelUILumberTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(lifetime));
        }
    }
    /// <summary>
    /// Unlike the active tick, at zero this clears mLabelLumberTime instead of showing 0, and it
    /// never writes mLabelUILumberTime.
    /// </summary>
    private void OneDoInitTimeBat()
    {
        if (mLabelLumberTime != null && mLabelUILumberTime != null)
        {
            lifetime = mInvadeProxy.GetInvadeData.GetBuffBattleStopTime - (int)Game.GetTimeManager().serverTime;
            if (lifetime <= 0)
            {
                lifetime = 0;
                mLabelLumberTime.text =null;
            }
            else
            {
                mLabelLumberTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour(lifetime));
            }

        }
    }
}
