/*
 * Shows one language option and keeps its index; Chinese uses a localized key, and others show
 * their name in bold.
 */
using UnityEngine;

public class LanguageSelectedComponent : MonoBehaviour
{
	public UILabel language;
	public int curIndex =0;

	public void ShowItemDetails(string item, int index)
	{
		curIndex = index;

		if (item == "Chinese")
		{
			language.text = Game.GetLanguageByKey ("LanguageCN");
		}
		else
		{
			language.text = "[b]" + item;
		}
	}
}
