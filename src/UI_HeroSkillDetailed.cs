/*
 * Popup wrapper around one UI_HeroSkill: each Show method fills the card and then activates the
 * popup, and a click on bg hides it again.
 */
using UnityEngine;

public class UI_HeroSkillDetailed : MonoBehaviour {
	
	public UI_HeroSkill skill;
	public GameObject bg;
	
	void Start () {
		UIEventListener.Get(bg).onClick = MSGClose;
	}
	
	void Update () {
	
	}

	public void ShowSkillDetailed(int tid) {
		skill.SetHeroSkillInfo(tid);
		gameObject.SetActive(true);
	}

	public void ShowSkillGiftProp(int id, int gride) {
		skill.SetHeroGiftProp(id, gride);
		gameObject.SetActive(true);
	}
	
	private void MSGClose(GameObject go) {
		gameObject.SetActive(false);
	}
}
