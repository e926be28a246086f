/*
 * Fills one member row in the temporary-colonel picker. SetTemPoraryColonelItem copies the
 * member's name, VIP level, battle power and position. It stores the uid, binds the affirm button
 * and activates the row. Pressing the button sends the TempColonel leader operation for that uid.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class GuildTemPoraryColonelItem : MonoBehaviour {
    /// <summary>
    /// This field hides the inherited Component.name, so this.name in SetName refers to the label,
    /// not the object's name.
    /// </summary>
    public UILabel name;
    public UISprite vip;
    public UISprite one;
    public UISprite two;
    public UILabel lv;
    public UILabel fight;
    public UILabel oposition;//成员种类 比如堂主
    public GameObject affirmBtn;
    uint uid;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetTemPoraryColonelItem(GuildProxy.GuildMemberInfo.GuildMemberData info)
    {
        uid = info.serverInfo.uid;
        SetName(info.serverInfo.name);
        SetVip((int)info.serverInfo.vipLevel);
        SetFight((int)info.serverInfo.battlePower);
        SetOposition((int)info.serverInfo.oposition);
        SetTleaderBtn();
        this.gameObject.SetActive(true);
    }

    private void SetName(string name)
    {
        this.name.text = string.Format("[b]{0}[-]", name);
    }

    /// <summary>
    /// VIP 0 hides the VIP badge and both digit sprites; otherwise the sprite list decides whether
    /// one or two digit sprites are shown.
    /// </summary>
    private void SetVip(int value)
    {
        //非VIP情况下 不显示VIP  
        // 判断是不是VIP 
        if (value == 0)
        {
            vip.gameObject.SetActive(false);
            one.gameObject.SetActive(false);
            two.gameObject.SetActive(false);
            return;
        }
        vip.gameObject.SetActive(true);
        System.Collections.Generic.List<string> list = CommonDefine.VipNumSp(value);
        // A list with one entry uses only the first sprite; any other count fills both sprites
        // from its first two entries.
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

    private void SetFight(int value)
    {
        fight.text = string.Format("[b]{0}[-]", value);
    }

    private void SetOposition(int value) //成员头衔 
    {
        // The member's position id is looked up in the guild member table, and its PositionName is
        // used as a language key.
        oposition.text = Game.GetLanguageByKey(DBStore.instance.getGuildMember(value).PositionName);
    }

    #region  各种按钮
    private void SetTleaderBtn()
    {
        UIEventListener.Get(affirmBtn).onClick = MSGTleader;
    }

    #endregion


    #region 发送接口 
    /// <summary>
    /// Sends the temporary-colonel operation for the uid stored by SetTemPoraryColonelItem.
    /// </summary>
    private void MSGTleader(GameObject go)
    {
        GuildProxy proxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        proxy.SenReqGuildLeaderOP(uid, GuildProxy.Operation.TempColonel, null, 0, 0, GuildProxy.LegionOperation.brainman);
    }

    #endregion 

}
