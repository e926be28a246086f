/*
 * Animates a label as the TopCup00091 text plus one, two or three dots, moving on a step about
 * once a second; Init shows one dot and sets the counter to 1, so the first tick shows two.
 */
using UnityEngine;

public class PeakednessUILabelEff : MonoBehaviour {

    UILabel tips;
    int time;
    float gameTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        gameTime += Time.deltaTime;
        if(gameTime > 1.0f)
        {
            ShowText(time);
            time++;
            gameTime = 0;
        }
	}

    public void Init()
    {
        ShowText(0);
        time ++;
    }


    private void ShowText(int time)
    {
        // time % 3 picks the dots: 0 gives one, 1 gives two, 2 gives three, so a counter of 4
        // shows two.
        if(time % 3 == 0)
        {
            GetComponent<UILabel>().text = string.Format("{0}.", Game.GetLanguageByKey("TopCup00091"));
        }

        if(time % 3 == 1)
        {
            GetComponent<UILabel>().text = string.Format("{0}..", Game.GetLanguageByKey("TopCup00091"));
        }

        if(time % 3 == 2)
        {
            GetComponent<UILabel>().text = string.Format("{0}...", Game.GetLanguageByKey("TopCup00091"));
        }
    }
}
