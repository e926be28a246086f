/*
 * Renders one hero entry in an equipment hero list. SetHeroData fills the portrait, level and
 * battle marker, and picks the frame, job frame, background and frame tint from star values 1 to
 * 5. It also records the hero uid and clears the checked mark, which ChangeBg later toggles.
 */
using UnityEngine;

public class UI_EquipHeroItem : MonoBehaviour {
    public UISprite icon;
    public UISprite iconFrame;
    public UISprite job;
    public UISprite jobFrame;
    public UISprite iconBg;
    public UISprite ifBattle;

    public UILabel Lv;
    public UISprite checkedSp;
    [HideInInspector]
    public ulong uid;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// The atlas is replaced only when one exists for data.icon, but the sprite name is always set.
    /// </summary>
    public void SetHeroData(EquipHeroData data)
    {
        
        if (Game.GetResourceManager().GetIconAtlasByKey(data.icon) != null)
        {
            icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(data.icon);
        }
        icon.spriteName = data.icon;
        // Star 2 uses its own frame sprite; every other star uses the shared one, tinted by
        // IconFrameName.
        if (data.star == 2)
        {
            iconFrame.spriteName = "SG_UI_BGeneral_EquipBar_BAI";
        }
        else
        {
            iconFrame.spriteName = "SG_UI_BGeneral_EquipBar";
        }
        uid = data.uid;

        // Keyed by star: stars 1 and 2 give white, and stars 3 to 5 give their own colours.
        iconFrame.color = IconFrameName(data.star);
        job.spriteName = data.job;
        jobFrame.spriteName = JobFrame(data.star);
        iconBg.spriteName = HeroBg(data.star);
        ifBattle.gameObject.SetActive(data.ifBattle);
        Lv.text = "Lv." + data.lv;
        checkedSp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Star 1 and any value outside 2 to 5 give an empty sprite name.
    /// </summary>
    private string HeroBg(int star)
    { 
        string str = string.Empty;
        switch (star)
        {
            case 1:
                break;
            case 2:
                str = "SG_UI_BGeneral_HeadD_bai";
                break;
            case 3:
                str = "SG_UI_BGeneral_HeadD_lv";
                break;
            case 4:
                str = "SG_UI_BGeneral_HeadD_lan";
                break;
            case 5:
                str = "SG_UI_BGeneral_HeadD_zi";
                break;
        }

        return str;
    }

    private string JobFrame(int star)
    {
        string str = string.Empty;
        switch (star)
        {
            case 1:
                str = string.Empty;
                break;
            case 2:
                str = "SG_UI_Bfight_Job_w";
                break;
            case 3:
                str = "SG_UI_Bfight_Job_g";
                break;
            case 4:
                str = "SG_UI_Bfight_Job_b";
                break;
            case 5:
                str = "SG_UI_Bfight_Job_v";
                break;
        }

        return str;
    }
    private Color32 IconFrameName(int star)
    {
        // A star outside 1 to 5 keeps the default Color32, which is all zero, transparent black.
        Color32 color = new Color32();
        switch (star)
        {
            case 1:
                color = new Color32(255, 255, 255, 255);
                break;
            case 2:
                color = new Color32(255, 255, 255, 255);
                break;
            case 3:
                color = new Color32(114, 255, 0, 255);
                break;
            case 4:
                color = new Color32(0, 181, 255, 255);
                break;
            case 5:
                color = new Color32(255, 0, 255, 255);
                break;
        }

        return color;
    }
    
    /// <summary>
    /// Shows the checked sprite when bl is true and hides it otherwise.
    /// </summary>
    public void ChangeBg(bool bl)
    {
        checkedSp.gameObject.SetActive(bl?true : false);
    }
    
}
