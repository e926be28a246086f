/*
 * Fills one enemy hero slot with an icon placed under iconPar, an optional highlight tinted like
 * the icon frame, a level label and an hp slider that is hidden at zero.
 */
using SanGuo.DB;
using UnityEngine;

public class UI_TrailEnemyHeroItem : MonoBehaviour {

	public Transform iconPar;
	public UISlider hp;
	public UISprite mainSp;
	GameObject heroMolde;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

	public void SetHeroItem( int heroTid, int level,float hp,bool mainSp )
	{
        gameObject.SetActive(true);
		// The previous icon, which is null on the first call, is passed in, and the returned
		// object replaces it.
		heroMolde = Game.GetResourceManager().GetIconByKey( heroMolde, heroTid, IconType.HeroIcon, 10, IconSize.Thick );
		
		heroMolde.transform.parent=iconPar.transform;
		heroMolde.transform.localPosition = Vector3.zero;
		heroMolde.transform.localScale = Vector3.one;
		if( mainSp )
		{
			this.mainSp.color = heroMolde.GetComponent<UIIconManager>().IconFrame.color;
			this.mainSp.gameObject.SetActive( true );
		}
		else
		{
			this.mainSp.gameObject.SetActive( false );
		}

		heroMolde.GetComponent<UIIconManager>().SetItemIconLv(level.ToString());
		// The hp and mainSp parameters shadow the fields, so this. selects the widgets.
		this.hp.value = hp;
		// With hp 0.4 the bar shows at 0.4 with alpha 1, while hp 0 or below gives alpha 0 and
		// hides it.
		this.hp.alpha = hp > 0 ? 1:0;
	}

	public void CloseHeroItem()
	{
        gameObject.SetActive(false);
	}
}
