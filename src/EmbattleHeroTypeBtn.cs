/*
 * Switches a tab button between its selected and unselected look. TypeBtnSp swaps the bg sprite
 * and size (81x80 against 74x74) and shrinks the child Icon to 0.9 when unselected, skipping it if
 * absent. EmbattleBtnSp swaps the sprite and scales bg itself.
 */
using UnityEngine;

public class EmbattleHeroTypeBtn : MonoBehaviour 
{
	public int type;
	public UISprite bg;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	public void TypeBtnSp(bool bl)
	{
		UISprite isSp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject.gameObject,"Icon");
		if(bl)
		{
			if(isSp != null)
			{
				isSp.transform.localScale = Vector3.one;
			}
			bg.spriteName = "SG2_UI_Bfriend_tap2";
			bg.SetDimensions(81,80);
		}else{
            if (isSp != null)
            {
                isSp.transform.localScale = Vector3.one * 0.9f;
            }
            bg.spriteName = "SG2_UI_Bfriend_tap1";
			bg.SetDimensions(74,74);
		}
	}

	public void EmbattleBtnSp(bool bl)
	{
		if(bl)
		{
			bg.spriteName = "SG_UI_BEmbattle_JOBbtn_1";
			bg.transform.localScale = Vector3.one;
		}else{
			bg.spriteName = "SG_UI_BEmbattle_JOBbtn_2";
			bg.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
		}
	}
}
