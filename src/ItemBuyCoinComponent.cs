/*
 * Fills one row of the copper purchase result list with price, gold gained and crit rate; curIndex
 * keeps the row's list index.
 */
using UnityEngine;
using SanGuo.Protocol;

public class ItemBuyCoinComponent : MonoBehaviour
{
	public UILabel wingCountLabel;
	public UILabel getCopperCoinCountLabel;
	public UILabel critLabel;
	
	public TBuyGoldList itemInfo;
	
	public int curIndex = 0;
	public void ShowItemDetails(TBuyGoldList item,int index)
	{
		curIndex = index;
		itemInfo = item;
		wingCountLabel.text = itemInfo.price.ToString();
		getCopperCoinCountLabel.text = itemInfo.gold.ToString();
		critLabel.text = string.Format(Game.GetLanguageByKey("MineBought00010"),itemInfo.rate);
	}
}
