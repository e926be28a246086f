/*
 * Shows one required item slot. SetExceedItemData either puts the item's icon and a coloured count
 * into the slot, or shows an empty frame when the data has no icon. The item id is kept in tid so
 * the click handler, which only receives a GameObject, can open the item's get-tips.
 */
using UnityEngine;

public class UI_ExceedItem : MonoBehaviour {
	public Transform icon;
	public UISprite iconBg;
	public UILabel sum;
	public UISprite iconFrame;

	GameObject go;
	[HideInInspector]		
	public int		tid;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SetExceedItemData(ExceedItemData itemData)
	{
		tid = itemData.tid;
		if (itemData.icon != string.Empty) {

			// Items of ItemType 4 use the hero-fragment icon set; all others use the plain item
			// icon set.
			if(SanGuo.DB.DBStore.instance.getItem(itemData.tid).ItemType == 4)
			{
				go = Game.GetResourceManager().GetIconByKey(go,itemData.tid,IconType.HeroDebrisIcon,10,IconSize.Fine);
				go.transform.parent = icon.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			}
			else{
				go = Game.GetResourceManager().GetIconByKey(go,itemData.tid,IconType.ItemIcon,10,IconSize.Fine);
				go.transform.parent = icon.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
				
			}
			
			
			icon.gameObject.SetActive (true);
			// The text is maxSum/sum. It is red when sum is greater than maxSum, otherwise green;
			// for example, maxSum 5 and sum 3 gives green "5/3".
			if (itemData.sum > itemData.maxSum) {
				sum.text = "[fe0100]"+itemData.maxSum.ToString () +"/"+ itemData.sum.ToString ()+"[-]";
			}
			else{
				sum.text = "[65ff01]"+itemData.maxSum.ToString () +"/"+ itemData.sum.ToString ()+"[-]";
			}
			sum.gameObject.SetActive (true);

			iconBg.gameObject.SetActive(false);
			iconFrame.gameObject.SetActive(false);

			UIEventListener.Get (go).onClick = MSGItemTipe;
		} else {
			icon.gameObject.SetActive (false);
			iconBg.gameObject.SetActive(true);
			iconFrame.gameObject.SetActive(true);
			iconFrame.color = new Color32 (255, 255, 255, 255);
			sum.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Stars 1 and 2 share white; any value outside 1 to 5 returns the default Color32.
	/// </summary>
	private Color32 ItemBgColor(int star){
		Color32 color = new Color32();
		switch (star) {
		case 1:
			
			color = new Color32(255,255,255,255);
			break;
		case 2:
			color = new Color32(255,255,255,255);
			break;
		case 3:
			color = new Color32(114,255,000,255);
			break;
		case 4:
			color = new Color32(000,181,255,255);
			break;
		case 5:
			color = new Color32(255,000,255,255);
			break;
		}
		return color;
	}

	/// <summary>
	/// Maps star 1 to 5 to a frame sprite name; any other star returns an empty string.
	/// </summary>
	private string ItemBg(int star) {

		string text = string.Empty;
		switch (star) {
		case 1:
			
			text = "SG_UI_BGeneral_HeadD_bai";
			break;
		case 2:
			text = "SG_UI_BGeneral_HeadD_bai";
			break;
		case 3:
			text = "SG_UI_BGeneral_HeadD_lv";
			break;
		case 4:
			text = "SG_UI_BGeneral_HeadD_lan";
			break;
		case 5:
			text = "SG_UI_BGeneral_HeadD_zi";
			break;
		}
		return text;
	}

	void MSGItemTipe(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
		ErrorCodeWnd.ShowItemGetTips(tid);
	}
}
