/*
 * Shows the icon, name and description of the item whose ID is looked up in DBStore, removing any
 * icon shown before.
 */
using SanGuo.DB;
using UnityEngine;

public class SceneRewardInfoWndCpmponent : MonoBehaviour
{
	public UILabel itemName;

	public UILabel itemDesc;

	public GameObject iconObj;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ShowSceneRewardInfo(int i)
	{
		Item item = DBStore.instance.getItem(i);
		if (iconObj != null)
		{
			// The old icon is removed first, so an ID with no item leaves no icon while the labels
			// keep their previous text.
			UnityEngine.Object.Destroy(iconObj);
			iconObj = null;
		}
		if (item != null)
		{
			GameObject go = null;
			// ItemType 4 is shown with the hero-debris icon type; every other type uses the item
			// icon.
			go = ((item.ItemType != 4) ? IconManager.GetInstance().GetIconByKey(null, i, IconType.ItemIcon, 20, IconSize.Thick) : IconManager.GetInstance().GetIconByKey(null, i, IconType.HeroDebrisIcon, 20, IconSize.Thick));
			// AddChild places a copy under this object, and the object returned by IconManager is
			// then destroyed, so only the copy remains.
			iconObj = NGUITools.AddChild(base.gameObject, go);
			UnityEngine.Object.Destroy(go);
		}
		if (item == null)
		{
			return;
		}
		itemName.text = Game.GetLanguageByKey(item.ItemName);
		itemDesc.text = Game.GetLanguageByKey(item.ItemDes);
	}
}
