/*
 * Fills one guild member row from a server record: name, VIP digits, battle power, level and
 * position title. It keeps the member's uid and position id so the member window can read them
 * when the row is clicked for a kick.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class GuildPreCorpsmemberItem : MonoBehaviour
{
    public UILabel name;//名称
    public UISprite vip;//vip等级
    public UISprite one;
    public UISprite two;
    public UILabel lv;//等级
    public UILabel fight;//战力
    public UILabel oposition;//官衔
    /// <summary>
    /// Kept out of the Inspector because it is filled from server data in SetNewApprovalItem.
    /// MSGKick reads it.
    /// </summary>
    [HideInInspector]
    public uint uid;
    [HideInInspector]
    public uint official;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetNewApprovalItem(GuildProxy.GuildMemberInfo.GuildMemberData info)
    {
        uid = info.serverInfo.uid;
        official = info.serverInfo.oposition;
        // The status byte only chooses the name colour.
        SetName(info.serverInfo.name,info.serverInfo.status);
        SetVip((int)info.serverInfo.vipLevel);
        SetFight((int)info.serverInfo.battlePower);
        SetOposition((int)info.serverInfo.oposition);
        SetLv((int)info.serverInfo.level);
        this.gameObject.SetActive(true);
    }

    void SetName(string name,byte bl)
    {
        // Status 0 shows the name in brown 4F392C. Any other value shows it in green 087400.
        if (bl == 0)
        {
            this.name.text = string.Format("[b][4F392C]{0}[-][-]", name);
        }
        else
        {
            this.name.text = string.Format("[b][087400]{0}[-][-]", name);
        }
    }

    void SetVip(int value)
    {
        // VIP 0 hides the badge and both digit sprites.
        if (value == 0)
        {
            vip.gameObject.SetActive(false);
            one.gameObject.SetActive(false);
            two.gameObject.SetActive(false);
        }
        else
        {
            vip.gameObject.SetActive(true);
            // The VIP level is turned into a list of digit sprite names. One entry fills only the
            // first slot. Any other count uses entries 0 and 1, so the list must hold at least two
            // names then.
            List<string> list = CommonDefine.VipNumSp(value);
            if (list.Count != 1)
            {
                one.spriteName = list[0];
                two.spriteName = list[1];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(true);
            }
            else
            {
                one.spriteName = list[0];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(false);
            }   
        }
    }
    void SetFight(int value)
    {
        fight.text = string.Format("[b]{0}[-]", value);
    }
    void SetOposition(int value)
    {
        // The position id must match a GuildMember row. Its PositionName key is localised for
        // display.
        oposition.text = Game.GetLanguageByKey(DBStore.instance.getGuildMember(value).PositionName);
    }

    void SetLv(int value)
    {
        lv.text = string.Format("[b]Lv.{0}[-]", value);
    }
}
