/*
 * Shows a red countdown on the attached label until a server-time deadline passes, then hides the
 * label. SetDieTime sets the deadline, or clears it for a value of zero or less. Update checks it
 * every frame and redraws the remaining seconds through SetShowTime while the deadline is still
 * ahead.
 */
using UnityEngine;

public class UI_DieTime : MonoBehaviour 
{
    void Start()
    {
    }

    void Update()
    {
        // The deadline is compared against server time, not the local clock. Resetting time to 0
        // in the else branch keeps the label hidden until SetDieTime is called again.
        if (time > 0 && Game.GetTimeManager().serverTime < time)
        {
            SetShowTime();
        }
        else
        {
            time = 0;
            gameObject.GetComponent<UILabel>().enabled = false;
        }
    }

    public void SetDieTime(int value)
    {
        if (value > 0)
        {
            time = value;
            die = SanGuo.DB.DBStore.instance.getBarbarianBase(8).Value[0];
        }
        else
        {
            time = 0;
            gameObject.GetComponent<UILabel>().enabled = false;
        }
    }

    private void SetShowTime()
    {
        // Example: time 1000 and serverTime 990.4; the cast truncates to 990, so the label shows
        // 10.
        int value = time - (int)Game.GetTimeManager().serverTime;
        int light = 255 / die;
        gameObject.GetComponent<UILabel>().color = new Color32((byte)255, (byte)0, (byte)0, (byte)255);
        gameObject.GetComponent<UILabel>().text = string.Format("[b]{0}",value);
        gameObject.GetComponent<UILabel>().enabled = true;
    }

    private UILabel timeLabel;

    private int time;

    private bool bl = false;

    private int die;
}
