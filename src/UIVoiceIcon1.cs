/*
 * Pulses the sprite's height between Min and Max at sd pixels per second while Play is set, and
 * resets it to Min when Play is off. The float fla carries the fractional height between frames,
 * because the sprite only takes whole pixels.
 */
using UnityEngine;

public class UIVoiceIcon1 : MonoBehaviour
{
    public float sd;
    public bool Play;
    public int Min;
    public int Max;
    // Use this for initialization
    private UISprite spr;
    private bool add;
    private float fla;
    private void Start()
    {
        spr = GetComponent<UISprite>();
        add = true;
        fla = Min;
    }

    // Update is called once per frame
    void Update()
    {
        if (Play)
        {
            if (add)
            {
                // The check uses the height set on the last frame, so fla can end one step past
                // Max before the direction flips; with sd 60 at 60 fps, each step is 1 pixel.
                if (spr.height < Max)
                {
                    fla += sd*Time.deltaTime;
                }
                else
                {
                    add = false;
                }
                spr.SetDimensions(spr.width, (int)fla);
            }
            else
            {
                if (spr.height > Min)
                {
                    fla -= sd * Time.deltaTime;
                }
                else
                {
                    add = true;
                }
                spr.SetDimensions(spr.width, (int)fla);
            }
        }
        else
        {
            fla = Min;
            spr.SetDimensions(spr.width, Min);
        }
    }
    /// <summary>
    /// Steps the height by whole 2-pixel amounts per call and leaves fla unchanged.
    /// </summary>
    private void fiveSecondRun()
    {
        if (Play)
        {
            if (add)
            {
                if (spr.height < Max)
                {
                    spr.SetDimensions(spr.width, spr.height + 2);
                }
                else
                {
                    add = false;
                }
            }
            else
            {
                if (spr.height > Min)
                {
                    spr.SetDimensions(spr.width, spr.height - 2);
                }
                else
                {
                    add = true;
                }
            }
        }
        else
        {
            spr.SetDimensions(spr.width, Min);
        }
    }

}
