/*
 * Runs a support panel whose init shows the user center view, hides the contact view and wires two
 * buttons to SDK proxy calls. One button opens the SDK's center and the other opens its feedback
 * entry; the member center button is hidden right after its handler is attached.
 * ContactCustomerService builds a grid of contact entries from five fixed sprite names and five
 * localized names. It drops entries whose localized text is too short, then creates or refreshes
 * one grid child per remaining entry.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

/// <summary>
/// Support panel; only the user center view is reached from init.
/// </summary>
public class FAQWndComponent : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned into the grid once per contact entry.
	/// </summary>
	public GameObject item;
	public UIGrid grid;
	public UIScrollView scrollView;

    public GameObject ContactCustomerServiceObj;
    public GameObject UserCenterObj;
    public GameObject memberCenterBtn;
    public GameObject customerServiceCenterBtn;

    /// <summary>
    /// Starts at 5 and is replaced by the count of kept entries in InitItemCount.
    /// </summary>
    private int itemCount = 5;
    /// <summary>
    /// Parallel to NameList: entry i uses sprite i and name i.
    /// </summary>
    private List<string> spriteNameList = new List<string>();
    private List<string> NameList = new List<string>();

    public void init()
    {
        showUserCenter();
    }

    void showUserCenter()
    {
        ContactCustomerServiceObj.SetActive(false);
        UserCenterObj.SetActive(true);
        addListenner();
    }

    void addListenner()
    {
        // Handlers are added with +=, so each init adds another and one click runs them again.
        UIEventListener.Get(memberCenterBtn).onClick += OnclickMemcenterBtn;
        UIEventListener.Get(customerServiceCenterBtn).onClick += OnclickCuscenterBtn;
        // Hidden even though its click handler was just attached.
        memberCenterBtn.SetActive(false);
    }

    void OnclickMemcenterBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(SFXID.SFX_UIButtonClick);
        Game.GetSDKProxy().OpenCenter();
    }

    void OnclickCuscenterBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(SFXID.SFX_UIButtonClick);
        Game.GetSDKProxy().EnterFeedback();
    }

   void  ContactCustomerService()
   {
       UserCenterObj.SetActive(false);
       ContactCustomerServiceObj.SetActive(true);
       // Grid and list setup runs in order: the name and sprite lists must both be filled before
       // InitItemCount removes entries from them by the same indexes.
       grid.transform.localPosition = new Vector3(-160, 55, 0);
       InitSpriteNameList();
       InitNameList();
       InitItemCount();
       // Children are created only on the first call; later calls refresh them only when the child
       // count still equals itemCount, and any other count leaves the grid as it is.
       if (grid.transform.childCount == 0)
       {
           for (int i = 0; i < itemCount; i++)
           {
               GameObject obj = NGUITools.AddChild(grid.gameObject, item);
           }
           InitItem();
           grid.Reposition();
       }
       else if (grid.transform.childCount == itemCount)
       {
           InitItem();
       }
    }

    /// <summary>
    /// Drops contact entries whose text is 3 characters or shorter, keeping sprites and names
    /// aligned by removing from the end.
    /// </summary>
    void InitItemCount()
    {
        itemCount = 0;
        List<int> indexList = new List<int>();
        for (int index = 0; index < NameList.Count; index++)
        {
            if (NameList[index].Length > 3)
            {
                itemCount++;
            }
            else
            {
                indexList.Add(index);
            }
        }
        // Removes from the highest index down so the earlier indexes stay valid; e.g. dropping 1
        // and 3 from five entries removes 3 first, then 1.
        for(int index = indexList.Count-1; index>=0; index--)
        {
            spriteNameList.RemoveAt(indexList[index]);
            NameList.RemoveAt(indexList[index]);
        }
    }

    void InitSpriteNameList()
    {
        // Filled only while empty, so entries removed by InitItemCount are not restored on later
        // calls.
        if (spriteNameList.Count != 0)
        {
            return;
        }
        spriteNameList.Add("SG2_UI_BSet_youxiang");
        spriteNameList.Add("SG2_UI_BSet_qq");
        spriteNameList.Add("SG2_UI_BSet_weixin");
        spriteNameList.Add("SG2_UI_BSet_facebook");
        spriteNameList.Add("SG2_UI_BSet_baidutieba");
    }

    void InitNameList()
    {
        if (NameList.Count != 0)
        {
            return;
        }
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000025"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000027"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000026"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000039"));
        NameList.Add(Game.GetLanguageByKey("SystemSettingsID1000040"));
    }

	void InitItem()
	{
		for (int i = 0; i < itemCount; i++)
		{
			// Writes sprite i to the grid's child i and name i to that child's first child label.
			GameObject entry = grid.GetChild(i).gameObject;
			entry.GetComponent<UISprite>().spriteName = spriteNameList[i];
			entry.transform.GetChild(0).GetComponent<UILabel>().text = NameList[i];
		}
    }
}
