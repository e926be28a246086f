/*
 * Styles one fight card as active or locked. Active shows the name and icon in normal colours with
 * a tinted effect and the condition label hidden. Locked blacks out the background, icon and
 * effect, and shows the condition text. In both cases the icon is sized to its sprite and then
 * scaled to 0.6.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_FightItem : MonoBehaviour {
	public UILabel name;
	public UISprite Bg;
	public UISprite icon;
	public UILabel condition;
	public UISprite eff;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void SetActivate(bool bl, string text, string namet, string iconSpr){
		if(bl){//激活  
			name.color = new Color32((byte)255, (byte)234, (byte)145, (byte)255);
			name.text = namet;
			eff.color = new Color32((byte)126, (byte)18, (byte)18, (byte)255);
			Bg.color = Color.white;
			icon.color = Color.white;
			icon.spriteName = iconSpr;
			condition.gameObject.SetActive(false);
		}else {
			name.color = Color.white;
			name.text = namet;
			eff.color = Color.black;
			Bg.color = Color.black;
			icon.color = Color.black;
			condition.gameObject.SetActive(true);
			icon.spriteName = iconSpr;
			condition.text = text;
		}
		icon.MakePixelPerfect();
		icon.transform.localScale = Vector3.one * 0.6f;
	}
}
