/*
 * Drives a pick-one reward popup for a box item whose rewards come from DBStore.BoxNDic. InitData
 * must run first: it stores the box ID and quantity, rebuilds one grid entry per reward from the
 * "clone" template, and wires every collider under the popup to DealClickUIButton. Clicks are
 * routed by object name. Choosing an entry records its index and enables the use button, which
 * passes the index to PlayerBagProxy.SendUseItemN and hides the popup; the close button only
 * clears the grid and hides the popup.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class UIItemOpenChoose : MonoBehaviour
{

	private UIGrid mGrid;
	private UISprite mCase;
	private UISprite mCasebg;
	private UILabel mChooseLabel;

	private int mItemid;
	private int mCount;

	/// <summary>
	/// Holds the ItemGet index of the selected reward, or -1 while nothing is chosen; the use
	/// button sends nothing at -1.
	/// </summary>
	public int nowchoose;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void InitData (int itemid, int count)
	{
		mItemid = itemid;
		mCount = count;

	
		gameObject.SetActive (true);

		// Each open starts with no choice: the use button is greyed to half alpha and its collider
		// is disabled until BtnCloose turns them back on.
		nowchoose = -1;

		PublicFunction.GetComponentByLocalPath<BoxCollider> (gameObject, "BboxUse").enabled = false;
		PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "BboxUse").color = new Color (1, 1, 1, 0.5f); 


		mGrid = PublicFunction.GetComponentByLocalPath<UIGrid> (gameObject, "Grid");
		mCasebg = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "Case/bg");
		mCase = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "Case");
		mChooseLabel = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "ChooseLabel");
		mChooseLabel.text = null;

		// Removes entries left over from an earlier open before new clones are made.
		PublicFunction.DestoryTargeAllChildren (mGrid.gameObject);

		if (DBStore.instance.BoxNDic ().ContainsKey (mItemid)) {
				
			// The background widens by 130 for each reward past three: 5 rewards give 500 + 130 *
			// 2 = 760, while 0 to 3 rewards keep a width of 500.
			if (DBStore.instance.BoxNDic () [mItemid].ItemGet.Count > 3) {
					
				PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "SpriteBG").SetDimensions (500 + 130 * (DBStore.instance.BoxNDic () [mItemid].ItemGet.Count - 3), 300);
			} else {
					
				PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "SpriteBG").SetDimensions (500, 300);
			}
				
			for (int i=0; i<DBStore.instance.BoxNDic()[mItemid].ItemGet.Count; i++) {
					
				GameObject ClonePrefab = Instantiate (PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "clone").gameObject)as GameObject;
				ClonePrefab.transform.parent = mGrid.transform;
				ClonePrefab.transform.localScale = Vector3.one;
				// The index name lets BtnCloose map a clicked entry back to its ItemGet index by
				// parsing the parent's name.
				ClonePrefab.name = i.ToString ();
				ClonePrefab.gameObject.SetActive (true);

				GameObject smallicon = null;

				bool find = false;

				Transform tr = ClonePrefab.transform;
				for (int j = 0; j < tr.childCount; j ++) {
					GameObject go = tr.GetChild (j).gameObject;
					if (go.name == "BtnIcon") {
							
						smallicon = Game.GetResourceManager ().GetIconByKey (go, DBStore.instance.BoxNDic () [mItemid].ItemGet [i].id, IconType.ItemIcon, 8, IconSize.Fine);
						find = true;
					}
				}

				if (!find) {

					smallicon = Game.GetResourceManager ().GetIconByKey (smallicon, DBStore.instance.BoxNDic () [mItemid].ItemGet [i].id, IconType.ItemIcon, 8, IconSize.Fine);
				}

				smallicon.GetComponent<BoxCollider> ().enabled = true;

				smallicon.transform.parent = ClonePrefab.transform;
				smallicon.transform.localPosition = Vector3.zero;
				smallicon.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				smallicon.name = "BtnIcon";

				// The shown count is the per-box count times the number of boxes opened; for
				// example, 2 per box with mCount 3 shows 6.
				smallicon.GetComponent<UIIconManager> ().SetIconCount (DBStore.instance.BoxNDic () [mItemid].ItemGet [i].count * mCount);
		
				PublicFunction.GetComponentByLocalPath<UILabel> (ClonePrefab.gameObject, "Label").text = "[b]" + CommonDefine.NameColor (DBStore.instance.ItemDic () [DBStore.instance.BoxNDic () [mItemid].ItemGet [i].id].ItemColor, Game.GetLanguageByKey (DBStore.instance.ItemDic () [DBStore.instance.BoxNDic () [mItemid].ItemGet [i].id].ItemName));

			}


			mCasebg.enabled = false;
			mCase.enabled = false;

			mGrid.Reposition ();
		} else {
			Debug.LogWarning ("BoxNDic have't id = " + mItemid);
		}
	
		// Passing true includes inactive objects, and the search runs after the clones exist, so
		// their buttons get wired too; onClick is assigned rather than added, so calling InitData
		// again does not stack handlers.
		BoxCollider[] boxarray = this.gameObject.GetComponentsInChildren<BoxCollider> (true);
		
		foreach (BoxCollider box in boxarray) {
				
			UIEventListener lis = UIEventListener.Get (box.gameObject);
			lis.onClick = DealClickUIButton;
				
		}
	
	}


	public void DealClickUIButton (GameObject clickBtn)
	{
		if (clickBtn.name.Equals ("CloseNbox")) {
				
			Game.GetAudioManager ().PlayUIAudio (700007, 0f);

			PublicFunction.DestoryTargeAllChildren (mGrid.gameObject);
			gameObject.SetActive (false);
		}


		if (clickBtn.name.Equals ("BboxUse")) {

			Game.GetAudioManager ().PlayUIAudio (1001, 0f);

			if (nowchoose == -1) {
					
				Debug.Log ("请选择一个奖励");
			} else {

				IDCount Idc = DBStore.instance.BoxNDic () [mItemid].ItemGet [nowchoose];

				// The ContainsKey check avoids a KeyNotFoundException for reward IDs that are not
				// in ItemDic.
				if (DBStore.instance.ItemDic ().ContainsKey (Idc.id) && DBStore.instance.ItemDic () [Idc.id].ItemSave == 7) {
				
					ItemCoinCollectComponent.HeroItem.Add (DBStore.instance.ItemDic () [Idc.id].ItemPropValue);
				}
								
				//发送选择
				PlayerBagProxy.SendUseItemN (mItemid, nowchoose, mCount);
				
				PublicFunction.DestoryTargeAllChildren (mGrid.gameObject);
				gameObject.SetActive (false);
			}
		}
	
	
		if (clickBtn.name.Equals ("BtnIcon")) {

			VIPProxy vipproxy = Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;

			int id = clickBtn.GetComponent<UIIconManager> ().tid;

			Game.GetAudioManager ().PlayUIAudio (1001, 0f);

			vipproxy.OpenTipById (id);

		}


		if (clickBtn.name.Equals ("BtnCloose")) {
				
			// The button sits directly under a clone named by its index, so the parent's name
			// parses to that index; a non-numeric parent name throws FormatException.
			int num = int.Parse (clickBtn.transform.parent.name);
			nowchoose = num;

			PublicFunction.GetComponentByLocalPath<BoxCollider> (gameObject, "BboxUse").enabled = true;
			PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "BboxUse").color = new Color (1, 1, 1, 1);

			mCase.enabled = true;
			mCasebg.enabled = true;

			mCase.transform.position = clickBtn.transform.position;

			IDCount Idc = DBStore.instance.BoxNDic () [mItemid].ItemGet [num];

			// The quantity in the label is multiplied by mCount, matching the icon counts set in
			// InitData.
			mChooseLabel.text = string.Format (Game.GetLanguageByKey ("BoxN002"), string.Format (" {0} *{1}", Game.GetLanguageByKey (DBStore.instance.getItem (Idc.id).ItemName), Idc.count * mCount));


		}

	}





}
