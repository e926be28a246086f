/*
 * Draws the formation counters as digit sprites. The current and maximum hero counts each pick one
 * sprite by number, e.g. maxSum 5 selects "SG_UI_Bfight_round_5". The limit text is localized. The
 * fighting value is split into decimal digits, with one sprite per digit.
 */
using UnityEngine;

public class UI_EmbattleShowLabel : MonoBehaviour 
{
    void Start()
    {
    }

    void Update()
    {

    }

    public void SetLabelData(EmbattleLabelData labelData)
    {
        maxSum.spriteName = "SG_UI_Bfight_round_" + labelData.maxSum.ToString();
        sum.spriteName = "SG_UI_Bfight_round_" + labelData.sum.ToString();
        limitLab.text = Game.GetLanguageByKey(labelData.limitLab);
        JudgeSumLength(labelData.fighting);
        
    }

    /// <summary>
    /// Digits are stored least significant first: 305 gives s = {5,0,3}, and sumNum ends at 2, the
    /// index of the last digit. A value of 0 yields the single digit 0. s has room for 8 digits.
    /// </summary>
    private void JudgeSumLength(ulong sum)
    {
        int[] s = new int[8];

        int num = 0;
        int sumNum = 0;
        while (true)
        {
            num = (int)(sum % 10);
            sum = sum / 10;
            s[sumNum] = num;
            if (sum == 0)
            {
                break;
                
            }
            sumNum++;
        }
        ShowFight(sumNum, s);
        
    }

    private void ShowFight(int sum ,int[] s)
    {

        for (int a = 0; a < fighting.Length; a++)
        {

            // fighting[a] shows s[a], so sprite 0 gets the units digit. For 305, sprites 0, 1 and
            // 2 show 5, 0 and 3, and the rest are hidden.
            if (a <= sum )
            {
                fighting[a].spriteName = "SG_UI_Bfight_round_" + s[a].ToString();
                fighting[a].gameObject.SetActive(true);
            }
            else
            {
                fighting[a].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 英雄上限
    /// </summary>
    public UISprite maxSum;

    /// <summary>
    /// 当前数量
    /// </summary>
    public UISprite sum;

    public UISprite[] fighting;

    public UILabel limitLab;
}
