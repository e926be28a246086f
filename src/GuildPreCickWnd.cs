/*
 * Shows the kick confirmation panel for a member whose position id is given. The message names
 * that position and the guild funds the kick will cost, from the GuildMember row's KickCost.
 */
using UnityEngine;
using SanGuo.DB;

public class GuildPreCickWnd : MonoBehaviour
{
    public UILabel text;
    public GameObject confirmBtn;
	public GameObject cancelBtn;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowCickWnd(int value)
    {
        GuildMember data = DBStore.instance.getGuildMember(value);
        // The Chinese template says the player holds position {0} and that kicking them deducts
        // {1} guild funds.
        text.text = string.Format("该玩家的官职为{0}，将他提出军团会扣除{1}军团资金", Game.GetLanguageByKey(data.PositionName),data.KickCost);
        this.gameObject.SetActive(true);
    }
}
