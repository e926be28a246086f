/*
 * Shows short text tips and item or coin collection animations under the UI root. popTexts holds
 * the text currently shown, so repeats are ignored and only one text tip exists at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ErrorCodeWndComponent : MonoBehaviour
{
	public GameObject textTipsObj;
	
	public GameObject coinBuyAndUseTipsObj;
	
	public GameObject itemAndCoinCollectTipsObj;
	
	public GameObject tempTextTipsObj;
	
	private CoinBuyUseTipsWndComponent coinBuyAndUseTips;
	
	public List<string> popTexts = new List<string>();
	
	/// <summary>
	/// Removing the text lets the same tip be shown again.
	/// </summary>
	public void RemovePopText(string content)
	{
		if(popTexts.Contains(content))
			popTexts.Remove(content);
	}
	
	public void ShowTextTips(string content)
	{
		// A new, different text destroys the previous tip and clears popTexts before adding
		// itself; its depth sits at layer 9 plus 50.
		if(!popTexts.Contains(content))
		{
			Game.GetAudioManager().PlayUIAudio(700012);
			if(tempTextTipsObj != null)
			{
				GameObject.Destroy(tempTextTipsObj);
				tempTextTipsObj = null;
				popTexts.Clear();
			}
			popTexts.Add(content);
			tempTextTipsObj = NGUITools.AddChild(Game.GetUIManager().allUIRoot, textTipsObj);
			if(tempTextTipsObj != null)
			{
				NGUITools.SetActive(tempTextTipsObj, true);
				tempTextTipsObj.GetComponent<TextTipsComponent>().ShowContent(content, this);
				tempTextTipsObj.GetComponent<UIPanel>().depth = 9 * UIManager.ONE_LAYER_DEPTH + 50;
			}
		}
	}
	
	public void ShowItemCoinCollectAnim(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
	{
		// Items whose ItemSave is 7 add their ItemPropValue to the static HeroItem list before the
		// animation starts; unknown ids are skipped, and an empty collection spawns nothing.
		if(itemCoinCollect.collects.Count > 0)
		{
			for(int i = 0; i < itemCoinCollect.collects.Count; i++)
			{
				ErrorCodeWnd.ItemCoinCollectInfo info = itemCoinCollect.collects[i];
				if(SanGuo.DB.DBStore.instance.ItemDic().ContainsKey((int)info.tid))
				{
					if(SanGuo.DB.DBStore.instance.ItemDic()[(int)info.tid].ItemSave == 7)
					{
						ItemCoinCollectComponent.HeroItem.Add(SanGuo.DB.DBStore.instance.ItemDic()[(int)info.tid].ItemPropValue);
					}
				}
			}
			
			GameObject itemCoinCollectTips = NGUITools.AddChild(Game.GetUIManager().allUIRoot, itemAndCoinCollectTipsObj);
			if(itemCoinCollectTips != null)
			{
				NGUITools.SetActive(itemCoinCollectTips, true);
				UIPanel panel = itemCoinCollectTips.GetComponent<UIPanel>();
				if(panel != null)
				{
					// Places the panel one layer above sWndHighLayer, plus 20, and reorders its
					// child panels from that depth.
					panel.depth = ((int)BaseWnd.sWndHighLayer + 1) * UIManager.ONE_LAYER_DEPTH + 20;
					AllPanelReSortDepth resortDepth = itemCoinCollectTips.GetComponent<AllPanelReSortDepth>();
					if(resortDepth != null)
					{
						resortDepth.ReSortPanelDepth(panel.depth);
					}
				}
				itemCoinCollectTips.GetComponent<ItemCoinCollectComponent>().ShowAnim(itemCoinCollect);
			}
		}
	}
	
}
