/*
 * Shows one block of ten server numbers as a zero-padded range label and records the block's last
 * number in endNum. A selected and an unselected background sprite mark the chosen block.
 */
using UnityEngine;

public class ServerIntervalOption : MonoBehaviour 
{
    public UISprite backgroud;
    public UILabel intervalNum;
    /// <summary>
    /// Stays 0 until InitInterval runs. The click handler ignores a block whose endNum is 0.
    /// </summary>
    public int endNum = 0;
	void Start () 
    {
	}
	
	void Update () 
    {
	}

    /// <summary>
    /// The index is a 1-based block number. With 23 servers, index 3 shows "021-023" and sets
    /// endNum to 23, while index 2 shows "011-020" and sets endNum to 20.
    /// </summary>
    public void InitInterval(int serverCount, int index)
    {
        if (index * 10 > serverCount)
        {
            intervalNum.text = "[b]" + ZeroAdd(index * 10 - 9) + "-" + ZeroAdd(serverCount);
            endNum = serverCount;
        }
        else
        {
            intervalNum.text = "[b]" + ZeroAdd(index * 10 - 9) + "-" + ZeroAdd(index * 10);
            endNum = index * 10;
        }
    }

    public void ChangeState(bool isSelect)
    {
        if (isSelect)
        {
            backgroud.spriteName = "SG2_UI_List2";
        }
        else
        {
            backgroud.spriteName = "SG2_UI_List1";
        }
    }

    /// <summary>
    /// Pads to three digits by counting tens and hundreds: 7 becomes "007", 45 becomes "045" and 0
    /// becomes "000". Numbers of 1000 or more still count as three digits and come back unpadded.
    /// </summary>
    string ZeroAdd(int num)
    {
        string returnStr = string.Empty;
        int bits_2 = num / 10;
        int bits_3 = num / 100;
        int bits = 1;
        if (bits_2 > 0)
        {
            bits += 1;
        }
        if (bits_3 > 0)
        {
            bits += 1;
        }
        switch (bits)
        {
            case 1:
                returnStr = "00" + num.ToString();
                break;
            case 2:
                returnStr = "0" + num.ToString();
                break;
            case 3:
                returnStr = num.ToString();
                break;
            default:
                break;
        }
        return returnStr;
    }
}
