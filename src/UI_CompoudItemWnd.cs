/*
 * Shows a one-item tip popup: SetTipData looks the item up by ID, places its icon, fills the
 * coloured name and description, and shows the window; a click on bg hides it again.
 */
using CALNEREN.Patterns;
using UnityEngine;

public class UI_CompoudItemWnd : MonoBehaviour
{
    public Transform icon;
	public UILabel name;
	public UILabel dise;
	public GameObject bg;
	private GameObject obj;


    void Start()
    {
    }

    void Update()
    {
    }
    


    public void SetTipData(int tid)
    {
		// An ID with no item record leaves the popup untouched, including whether it is visible.
		if(SanGuo.DB.DBStore.instance.getItem(tid) != null)
		{
			SanGuo.DB.Item itemData = SanGuo.DB.DBStore.instance.getItem(tid);

			obj = Game.GetResourceManager().GetIconByKey(obj, tid, IconType.ItemIcon, 10, IconSize.Thick);
			obj.transform.parent = icon.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
			name.text = CommonDefine.NameColor(itemData.ItemColor, Game.GetLanguageByKey(itemData.ItemName));
            dise.text = Game.GetLanguageByKey(itemData.ItemDes);
			this.gameObject.SetActive(true);
			UIEventListener.Get(bg).onClick = MSGCloseTipe;
		}
		
    }

	void MSGCloseTipe(GameObject obj)
	{
		this.gameObject.SetActive(false);
	}
   

    
}
