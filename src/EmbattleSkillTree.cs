/*
 * Shows a four-slot skill picker and marks one slot as chosen. SelectSkill opens the panel, binds
 * the background click to a close handler picked by type, and fills slots 1 to 4 from
 * SkillGiftDic, unlocking each one whose GiftOpenLv is at most the player's level. It then
 * highlights the requested skill. Clicking an unlocked slot parses the slot's GameObject name as
 * the skill number and re-highlights, while clicking bg hides the panel. The four SetSkill and the
 * four SelectedSkill methods are identical apart from the GameObject they touch.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class EmbattleSkillTree : MonoBehaviour 
{
	public GameObject skill1;
	public GameObject skill2;
	public GameObject skill3;
	public GameObject skill4;
	// 关掉该界面的参数背景地板
	public GameObject bg;

	/// <summary>
	/// Holds the last highlighted skill number and is set on every SelectedSkill call, including to
	/// 0 after a failed parse.
	/// </summary>
	int skillID;
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

    public void SelectSkill(int skill, int type = 0)
    {
		gameObject.SetActive(true);
        // The player's level is read once per call from the PlayerProxy registered with the
        // facade.
        PlayerProxy playerPorxy = (Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
        // type picks the close handler: 0 gives MSGClose, 1 gives MSGTopArenaCloss and 2 gives
        // MSGTowerClose. Any other value leaves the previous handler on bg.
        if (type == 1)
        {
            UIEventListener.Get(bg).onClick = MSGTopArenaCloss;
        }
        else if(type == 0)
        {
            UIEventListener.Get(bg).onClick = MSGClose;
        }
        else if (type == 2)
        {
            UIEventListener.Get(bg).onClick = MSGTowerClose;
        }
		// Only keys 1 to 4 map to a slot, so other entries are skipped. A slot with no entry keeps
		// its previous icon, text and click state.
		foreach(KeyValuePair<int,SkillGift> vInfo in DBStore.instance.SkillGiftDic())
		{
			switch(vInfo.Key)
			{
			case 1:
                // Example: at player level 20, a gift with GiftOpenLv 20 is unlocked and one with
                // 25 is locked.
                if (vInfo.Value.GiftOpenLv <= playerPorxy.level)
                {
					SetSkill1(true,vInfo.Value);
				}
				else
				{
					SetSkill1(false,vInfo.Value);
				}
				break;
			case 2:
                if (vInfo.Value.GiftOpenLv <= playerPorxy.level)
                {
					SetSkill2(true,vInfo.Value);
				}
				else
				{

					SetSkill2(false,vInfo.Value);
				}
				break;
			case 3:
                if (vInfo.Value.GiftOpenLv <= playerPorxy.level)
                {
					SetSkill3(true,vInfo.Value);
				}
				else
				{

					SetSkill3(false,vInfo.Value);
				}
				break;
			case 4:
                if (vInfo.Value.GiftOpenLv <= playerPorxy.level)
                {
					SetSkill4(true,vInfo.Value);
				}
				else
				{
					SetSkill4(false,vInfo.Value);
				}
				break;
			}
		}
		// Highlighting runs after the lock pass and does not check it, so a locked skill passed in
		// is still shown as selected.
		SelectedSkill(skill);

	}
	
	void SelectedSkill(int skill)
	{
		skillID = skill;
		// Exactly one slot is highlighted for 1 to 4. Any other number leaves all four highlights
		// as they were.
		switch(skill)
		{
		case 1:
			SelectedSkill1(true);
			SelectedSkill2(false);
			SelectedSkill3(false);
			SelectedSkill4(false);
			break;
		case 2:
			SelectedSkill1(false);
			SelectedSkill2(true);
			SelectedSkill3(false);
			SelectedSkill4(false);
			break;
		case 3:
			SelectedSkill1(false);
			SelectedSkill2(false);
			SelectedSkill3(true);
			SelectedSkill4(false);
			break;
		case 4:
			SelectedSkill1(false);
			SelectedSkill2(false);
			SelectedSkill3(false);
			SelectedSkill4(true);
			break;
		}
	}
	
	/// <summary>
	/// Selected gives a white label and the O button sprite; unselected gives a tinted label and
	/// the C sprite. Both children are looked up by path on each call, so skill1 needs Name and
	/// NameSpr children.
	/// </summary>
	private void SelectedSkill1(bool bl)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill1, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill1, "NameSpr").gameObject;
		if (bl)
		{
			skillLabel.GetComponent<UILabel>().color = Color.white;
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			skillLabel.GetComponent<UILabel>().color = new Color32(242, 209, 148, 255);
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}

	private void SelectedSkill2(bool bl)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill2, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill2, "NameSpr").gameObject;
		if (bl)
		{
            skillLabel.GetComponent<UILabel>().color = Color.white;
            skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			skillLabel.GetComponent<UILabel>().color = new Color32(242, 209, 148, 255);
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}
	private void SelectedSkill3(bool bl)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill3, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill3, "NameSpr").gameObject;
		if (bl)
		{
			skillLabel.GetComponent<UILabel>().color = Color.white;
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			skillLabel.GetComponent<UILabel>().color = new Color32(242, 209, 148, 255);
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}
	private void SelectedSkill4(bool bl)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill4, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill4, "NameSpr").gameObject;
		if (bl)
		{
			skillLabel.GetComponent<UILabel>().color = Color.white;
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonO";
		}
		else
		{
			skillLabel.GetComponent<UILabel>().color = new Color32(242, 209, 148, 255);
			skillNum.GetComponent<UISprite>().spriteName = "SG_UI_BSkill_ButtonC";
		}
	}

	/// <summary>
	/// Locked slots keep their icon and localized name, but they hide the label, drop the icon and
	/// number to half alpha and clear the click handler, so they cannot be picked by tapping.
	/// </summary>
	private void SetSkill1(bool bl,SkillGift info)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill1, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill1, "NameSpr").gameObject;
		skill1.GetComponent<UISprite>().spriteName = info.Icon;
		if (bl)
		{
			skillLabel.gameObject.SetActive(true);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill1.GetComponent<UISprite>().alpha = 1f;
			skillNum.GetComponent<UISprite>().alpha = 1f;
			// Unlocked slots route clicks to MSGSkill, which relies on this GameObject's name
			// being its skill number.
			UIEventListener.Get(skill1).onClick = MSGSkill;
		}
		else
		{
			skillLabel.gameObject.SetActive(false);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill1.GetComponent<UISprite>().alpha = 0.5f;
			skillNum.GetComponent<UISprite>().alpha = 0.5f;
			UIEventListener.Get(skill1).onClick = null;
		}
	}
	private void SetSkill2(bool bl,SkillGift info)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill2, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill2, "NameSpr").gameObject;
		skill2.GetComponent<UISprite>().spriteName = info.Icon;
		if (bl)
		{
			skillLabel.gameObject.SetActive(true);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill2.GetComponent<UISprite>().alpha = 1f;
			skillNum.GetComponent<UISprite>().alpha = 1f;
			UIEventListener.Get(skill2).onClick = MSGSkill;
		}
		else
		{
			skillLabel.gameObject.SetActive(false);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill2.GetComponent<UISprite>().alpha = 0.5f;
			skillNum.GetComponent<UISprite>().alpha = 0.5f;
			UIEventListener.Get(skill2).onClick = null;
		}
	}
	private void SetSkill3(bool bl,SkillGift info)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill3, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill3, "NameSpr").gameObject;
		skill3.GetComponent<UISprite>().spriteName = info.Icon;
		if (bl)
		{
			skillLabel.gameObject.SetActive(true);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill3.GetComponent<UISprite>().alpha = 1f;
			skillNum.GetComponent<UISprite>().alpha = 1f;
			UIEventListener.Get(skill3).onClick = MSGSkill;
		}
		else
		{
			skillLabel.gameObject.SetActive(false);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill3.GetComponent<UISprite>().alpha = 0.5f;
			skillNum.GetComponent<UISprite>().alpha = 0.5f;
			UIEventListener.Get(skill3).onClick = null;
		}
	}
	private void SetSkill4(bool bl,SkillGift info)
	{
		GameObject skillLabel = PublicFunction.GetComponentByLocalPath<Transform>(skill4, "Name").gameObject;
		GameObject skillNum = PublicFunction.GetComponentByLocalPath<Transform>(skill4, "NameSpr").gameObject;
		skill4.GetComponent<UISprite>().spriteName = info.Icon;
		if (bl)
		{
			skillLabel.gameObject.SetActive(true);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill4.GetComponent<UISprite>().alpha = 1f;
			skillNum.GetComponent<UISprite>().alpha = 1f;
			UIEventListener.Get(skill4).onClick = MSGSkill;
		}
		else
		{
			skillLabel.gameObject.SetActive(false);
			skillLabel.GetComponent<UILabel>().text = Game.GetLanguageByKey(info.Name);
			skill4.GetComponent<UISprite>().alpha = 0.5f;
			skillNum.GetComponent<UISprite>().alpha = 0.5f;
			UIEventListener.Get(skill4).onClick = null;
		}
	}
	private void MSGSkill(GameObject go)
	{
		int skillID = 0;
		// A name that does not parse yields 0, which matches no case in SelectedSkill, so the
		// highlights stay as they were.
		int.TryParse(go.name,out skillID);
		SelectedSkill(skillID);
	}
	/// <summary>
	/// Closing only hides the panel. SelectSkill must be called again to show it and rebind bg.
	/// </summary>
	private void MSGClose(GameObject go)
	{
		NEWEmbattleWndComponent EmbattleSkillTree = this.transform.parent.GetComponent<NEWEmbattleWndComponent>();
		gameObject.SetActive(false);
	}
    /// <summary>
    /// Hides the panel the same way as MSGClose and is bound when type is 1.
    /// </summary>
    private void MSGTopArenaCloss(GameObject go)
    {
        TopArenaEmbattleWndComponent EmbattleSkillTree = this.transform.parent.parent.GetComponent<TopArenaEmbattleWndComponent>();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Bound when type is 2; it only hides the panel.
    /// </summary>
    private void MSGTowerClose(GameObject go)
    {
        TowerEmbattleWndComponent EmbattleSkillTree = this.transform.parent.GetComponent<TowerEmbattleWndComponent>();
        gameObject.SetActive(false);
    }
}
