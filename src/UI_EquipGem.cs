/*
 * Shows one gem slot of a piece of equipment in one of three states: a socketed gem, an empty
 * slot, or a locked slot. SetGemItem is the single entry point. It stores the slot data, then
 * sends an unlocked slot to ShowGemItemTrue and a locked one to ShowGemItemFalse. For a locked
 * slot, EquipID first walks the equipment's PlateNewID chain to find the equipment whose GemSlot
 * entry at this position is non-zero. Both display paths look up the slot's GemCellType again and
 * leave it in the type field. CheckedBg toggles the selection highlight on its own.
 */
using System.Linq;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class UI_EquipGem :MonoBehaviour 
{
	public UISprite icon;
	public UISprite Add;
    public UISprite iconBg;
	public UISprite selectSp;
	public UILabel name;
	public UILabel value;
	[HideInInspector]
	public int pos;
	[HideInInspector]
	public int tid;
    [HideInInspector]
    public bool bl;
	[HideInInspector]
	public bool gemLock;
	[HideInInspector]
	public bool haveBl;
    [HideInInspector]
    public Gem gem;
    [HideInInspector]
    public SanGuo.DB.GemCellType type;
	// Use this for initialization
	void Start () 
	{
			
			
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
	}
	
	/// <summary>
	/// bl picks the display path: true shows tid as a gem (0 meaning an empty slot) and false shows
	/// the slot as locked. equip is read only on the locked path.
	/// </summary>
	public void SetGemItem(int tid,int pos,bool bl,bool haveBl = false,Gem gem = null,int equip = 0, int gemType = 0)
	{

		// These fields must be set before either Show method runs, because ShowGemItemTrue reads
		// the haveBl field rather than a parameter.
		this.gem = gem;
		this.haveBl = haveBl;
		this.pos = pos;
		this.tid = tid;
		
		if(bl)
		{
			ShowGemItemTrue(tid, gemType);
		}
		else
		{
			// Resolves which equipment in the chain is shown in the lock text; 0 when none is
			// found.
			int id = EquipID(equip,pos);
			
			ShowGemItemFalse(id, gemType);
		}
	}

	/// <summary>
	/// Follows PlateNewID links recursively until it reaches an equipment whose GemSlot at pos is
	/// non-zero, then returns that equipment's id. Example: if equip 100 has GemSlot[1] == 0 and
	/// PlateNewID 101, and 101 has GemSlot[1] != 0, a call with (100, 1) returns 101. It returns 0
	/// when an id has no equipment or the list has no entry at pos.
	/// </summary>
	private int EquipID(int tid,int pos)
	{
		int id = 0;
		Equip equip = ((DBStore)DBStore.instance).getEquip(tid);
		if(equip != null && equip.GemSlot.Count > pos)
		{
			
			if(equip.GemSlot[pos] != 0)
			{
				id = tid;
				return id;
			}
			else
			return EquipID(equip.PlateNewID,pos);
		}
		else
		return 0;
	}
	
	/// <summary>
	/// hole ~
	/// </summary>
	/// <param name="tid">宝石ID</param>
	private void ShowGemItemTrue(int tid,int gemType)
	{
        UISprite gemBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG");
        type = ((DBStore)DBStore.instance).getGemCellType(gemType);
        // A non-zero tid means a gem fills the slot; 0 falls through to the empty-slot display.
        if (tid != 0)
        {
            Item item = ((DBStore)DBStore.instance).getItem(tid);
            SanGuo.DB.Gem gem = ((DBStore)DBStore.instance).getGem(tid);
            Add.gameObject.SetActive(false);
            if (Game.GetResourceManager().GetIconAtlasByKey(item.ItemIcon) != null)
            {
                icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(item.ItemIcon);
                icon.spriteName = item.ItemIcon;
                if (gem != null)
                {
                    // The constructor's channels are red, green and blue, so H/360 goes to red,
                    // S/100 goes to green and blue is 0. For example, H 180 and S 50 give (0.5,
                    // 0.5, 0).
                    Color color = new Color(gem.H / 360.0f, gem.S / 100.0f, 0.0f);
                    icon.color = color;
                }
            }
            if (gemBG != null)
            {
                gemBG.gameObject.SetActive(false);
            }
            icon.gameObject.SetActive(true);
            icon.transform.localScale = Vector3.one * 0.7f;
            name.text = string.Format("[b]{0}[-]", CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName)));
            name.color = Color.white;
            name.gameObject.SetActive(true);
            // The gem's Effect values become the format arguments for its localized Des text.
            object[] obj = gem.Effect.ToArray();
            value.text = string.Format("[b][754824]{0}", Game.GetLanguageByKey(gem.Des, obj));
            value.gameObject.SetActive(true);
        }
        else
        {
            // Empty slot: the name label shows the slot type's tips text, and the value label is
            // hidden.
            name.gameObject.SetActive(true);
            name.color = new Color32((byte)155, (byte)141, (byte)122, (byte)255);
            name.text = Game.GetLanguageByKey(type.Tips);
            value.gameObject.SetActive(false);
            Add.spriteName = "SG2_UI_TM_Gemnew";

            // The add marker appears only when haveBl is set and the player's level unlocks the
            // new-equipment gem feature; otherwise it stays hidden.
            if (haveBl)
            {
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM))
                {
                    Add.gameObject.SetActive(true);
                }
                else
                {
                    Add.gameObject.SetActive(false);
                }

                name.gameObject.SetActive(true);
            }
            else
            {
                Add.gameObject.SetActive(false);
                name.gameObject.SetActive(true);
            }
            // The BG sprite follows the slot type only when one was found; otherwise it keeps its
            // current sprite.
            if (gemBG != null)
            {
                if (type != null)
                {
                    gemBG.spriteName = type.UIType;
                }
                gemBG.gameObject.SetActive(true);
            }
            // The add marker's alpha tween runs in the empty state, and ShowGemItemFalse turns it
            // off again.
            Add.GetComponent<TweenAlpha>().enabled = true;
            Add.MakePixelPerfect();
            Add.transform.localScale = Vector3.one * 0.5f;
            icon.gameObject.SetActive(false);
        }
	}
	/// <summary>
	/// lock ~
	/// </summary>
	/// <param name="equipID">装备ID</param>
	private void ShowGemItemFalse(int equipID,int gemType)
	{
		// equipID is the value that EquipID returned. If no equipment matches it, the name text is
		// left unchanged.
		Equip equip = ((DBStore)DBStore.instance).getEquip(equipID);
		type = ((DBStore)DBStore.instance).getGemCellType(gemType);

		if (equip != null)
        {
            // ShowLevel is appended only when non-zero. For example, colour name X with ShowLevel
            // 3 gives "X+3" inside the HeroUI001002 text.
            if (equip.ShowLevel != 0)
            {
                name.text = Game.GetLanguageByKey("HeroUI001002", string.Format("{0}+{1}",Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equip.Colour).colorName), equip.ShowLevel));
            }
            else
            {
                name.text = Game.GetLanguageByKey("HeroUI001002", string.Format("{0}", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equip.Colour).colorName)));
            }
			name.gameObject.SetActive(true);
            name.color = new Color32((byte)155, (byte)141, (byte)122, (byte)255);
		}
        UISprite gemBG = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG");
        // The BG is switched off and then on again, so whenever it exists it ends up active, using
        // the type's sprite when a type was found.
        if (gemBG != null)
        {
            gemBG.gameObject.SetActive(false);
            if (type != null)
            {
                gemBG.spriteName = type.UIType;
            }
        }
        if (gemBG != null)
        {
            gemBG.gameObject.SetActive(true);
        }

        // The lock look: a fixed sprite at 0.8 scale with no alpha tween. The icon and value label
        // are hidden.
        Add.spriteName = "SG2_UI_BGeneral_Lock";
        Add.MakePixelPerfect();
        Add.transform.localScale = Vector3.one * 0.8f;
        Add.GetComponent<TweenAlpha>().enabled = false;
		Add.gameObject.SetActive(true);
		icon.gameObject.SetActive(false);
		value.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only shows or hides the selection sprite; no other slot state changes.
	/// </summary>
	public void CheckedBg(bool bl)
	{
		selectSp.gameObject.SetActive(bl);
		
	}

}
