/*
 * Pulses the sprite's width back and forth between Min and Max in 2-pixel steps while Play is set,
 * and snaps it to Min when Play is off.
 */
using UnityEngine;

public class UIVoiceIcon : MonoBehaviour
{
    public bool Play;
    public int Min;
    public int Max;
	// Use this for initialization
    private UISprite spr;
    private bool add;
    private void Start()
    {
       
        
        spr= GetComponent<UISprite>();
        add = true;
        // fiveSecondRun starts at once and repeats every 0.05 seconds, about 20 steps a second.
        InvokeRepeating("fiveSecondRun", 0.0f, 0.05f);
    }

	// Update is called once per frame
	void Update () {
	
	}
    private void fiveSecondRun()
    {
        if (Play)
        {
            if (add)
            {
                // The direction flips on the tick after a bound is passed: with Min 10 and Max 15,
                // the width goes 10, 12, 14, 16, then turns back.
                if (spr.width < Max)
                {
                    spr.SetDimensions(spr.width + 2, spr.height);
                }
                else
                {
                    add = false;
                }
            }
            else
            {
                if (spr.width > Min)
                {
                    spr.SetDimensions(spr.width - 2, spr.height);
                }
                else
                {
                    add = true;
                }
            }
        }
        else
        {
            spr.SetDimensions(Min, spr.height);
        }
    }

}
