/*
 * Simple popup that shows the "Arms0013" tip text and closes itself when its background is
 * clicked. Init must be called to find the widgets and hook up the click.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_HeroArmsUpgradeWnd : MonoBehaviour {
	
	private UILabel tips;
	private UISprite bg;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void InitObj()
	{
		
		tips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"Tips");
		bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"BG");
		
		tips.text = Game.GetLanguageByKey("Arms0013");
	}
	
	public void	Init(){

		InitObj();
		UIEventListener.Get(bg.gameObject).onClick = MSGClose;
	}
	
	void MSGClose(GameObject go)
	{
		Game.GetUIManager().CloseWnd(HeroArmsUpGradeWnd.NAME,false);
	}
}
