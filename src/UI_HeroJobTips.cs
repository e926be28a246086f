/*
 * Fills and shows a popup that describes a hero job. SetJobTips maps the job value to a pair of
 * language keys and the first icon name for that job, and a click on bg hides the popup.
 */
using UnityEngine;

public class UI_HeroJobTips : MonoBehaviour {

	public UILabel name;
	public UILabel tips;
	public UISprite job;
	public GameObject bg;

	void Start () {
		UIEventListener.Get(bg).onClick = MSGCloseJobTips;
	}

	void Update () {
	
	}

	public void SetJobTips(int value) {
		switch((CommonDefine.HeroJob)value) {
		// Protagonist, and any value outside the listed jobs, changes nothing and leaves the
		// popup's visibility as it was.
		case CommonDefine.HeroJob.Protagonist:

			break;

		case CommonDefine.HeroJob.Assist:
			name.text = Game.GetLanguageByKey("HeroUI000041");
			tips.text = Game.GetLanguageByKey("HeroUI000042");
			job.spriteName = CommonDefine.jobIcon(value)[0];
			gameObject.SetActive(true);
			break;

		case CommonDefine.HeroJob.Atk:
			name.text = Game.GetLanguageByKey("HeroUI000035");
			tips.text = Game.GetLanguageByKey("HeroUI000036");
			job.spriteName = CommonDefine.jobIcon(value)[0];
			gameObject.SetActive(true);
			break;

		case CommonDefine.HeroJob.Defense:
			name.text = Game.GetLanguageByKey("HeroUI000037");
			tips.text = Game.GetLanguageByKey("HeroUI000038");
			job.spriteName = CommonDefine.jobIcon(value)[0];
			gameObject.SetActive(true);
			break;

		case CommonDefine.HeroJob.MAtk:
			name.text = Game.GetLanguageByKey("HeroUI000043");
			tips.text = Game.GetLanguageByKey("HeroUI000044");
			job.spriteName = CommonDefine.jobIcon(value)[0];
			gameObject.SetActive(true);
			break;

		case CommonDefine.HeroJob.Snipe:
			name.text = Game.GetLanguageByKey("HeroUI000039");
			tips.text = Game.GetLanguageByKey("HeroUI000040");
			job.spriteName = CommonDefine.jobIcon(value)[0];
			gameObject.SetActive(true);
			break;
		}
	}

	private void MSGCloseJobTips(GameObject go) {
		gameObject.SetActive(false);
	}
}
