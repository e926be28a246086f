/*
 * Shows one hero's fragment progress: the hero icon with its job, a count label "owned/needed" and
 * a slider filled to owned divided by needed. For example, 30 of 80 fragments gives "30/80" and a
 * slider value of 0.375. The star sprite switches to the full variant once owned reaches
 * CombineCount.
 */
using UnityEngine;

public class UI_FragmentHeroItem : MonoBehaviour
{
	public Transform Heroicon;
	public UILabel sum;
	public UISlider sumSlider;
	public UISprite sliderSp;
	public UISprite ifUpgrade;
	public UISprite nameSp;
	public UILabel nameLabel;
	
	[HideInInspector]
	public bool heroIcon;

	[HideInInspector]
	public DRecruitHero mData;
	[HideInInspector]
	public RecruitHero hData;

	[HideInInspector]
	public int uid = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void SerFragmentHeroData(DRecruitHero info) {
		this.mData = info;
		GameObject heroIcon = Game.GetResourceManager().GetIconByKey(null,info.HeroDB.HeroID,IconType.HeroIcon,10,IconSize.Thick);
		heroIcon.transform.parent = Heroicon.transform;
		heroIcon.transform.localScale = Vector3.one;
		heroIcon.transform.localPosition = Vector3.zero;
		heroIcon.GetComponent<UIIconManager>().SetIconJob(info.HeroDB.Job);
		// The icon's collider is off so clicks reach this item instead.
		heroIcon.GetComponent<BoxCollider>().enabled = false;
		if (info.ItemDB.CombineCount <= info.HeroDebris.count)
		{
			sliderSp.spriteName = "SG2_UI_BGeneral_Starfull";
		}
		else
		{
			sliderSp.spriteName = "SG2_UI_BGeneral_Star";
		}
		sum.text = string.Format("[b]{0}/{1}[-]",info.HeroDebris.count,info.ItemDB.CombineCount);
		sumSlider.value = (float)info.HeroDebris.count/(float)info.ItemDB.CombineCount;
		gameObject.SetActive (true);
	}
}
