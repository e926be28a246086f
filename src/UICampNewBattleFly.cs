using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// News ticker of the nation war map: the owner queues an avatar id and a text per event, and
/// they are shown one after the other.
/// </summary>
public class UICampNewBattleFly : MonoBehaviour
{
    private const float SHOW_TIME = 2f;

    public UILabel newsLabel;
    public List<int> mIconList = new List<int>();
    public List<string> mStringList = new List<string>();

    private float mShowLeft = 0f;

    void Update()
    {
        if (mShowLeft > 0f)
        {
            mShowLeft -= Time.deltaTime;
            return;
        }
        if (mStringList.Count > 0)
        {
            newsLabel.text = mStringList[0];
            mStringList.RemoveAt(0);
            if (mIconList.Count > 0)
            {
                mIconList.RemoveAt(0);
            }
            mShowLeft = SHOW_TIME;
        }
        else
        {
            newsLabel.text = string.Empty;
        }
    }
}
